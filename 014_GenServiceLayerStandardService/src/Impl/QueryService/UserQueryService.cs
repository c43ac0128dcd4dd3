/*
 * Signs a user in and builds that user's menus. AuthenticateUser loads the user, security and role
 * records, picks a role and office, and checks dates, credentials and lockout state. It then fills
 * the SessionContext, issues a cookie sign-in and hands off to setSessionContext, which may call
 * loadMenu and sets reset-password redirects. loadMenu and its helpers get per-application menus
 * from the menu query service or a UIC call, keep them in the cache manager under keys built from
 * pattern, suffix, role and language, and prune them for external web users whose account lacks an
 * application. Problems are collected as AppErrors; unexpected exceptions are logged, wrapped and
 * rethrown.
 */
using GenDataLayer.Standard.Dao;
using GenOutbound.Standard.UICService;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Http;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;


namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Apart from the injected collaborators and the HttpContext captured at construction, the
    /// class keeps no state between calls. Every method works on the SessionContext passed in, and
    /// menu data is shared between calls only through _CacheManager.
    /// </summary>
    public class UserQueryService : IUserQueryService
    {
        #region Fields

        /// <summary>
        /// Tab names matched against menu entries. SUBMIT and PENDING are used by GetMenu when
        /// submit-pending menus are kept, and the three pending names are used by GetSideBar when
        /// the matching account is absent. Those comparisons ignore case, so the text must match
        /// apart from case.
        /// </summary>
        public const String SUBMIT = "Submit";
        public const String PENDING = "Pending";
        public const String IRPPENDING = "IRP Web Pending";
        public const String IFTAFTAXENDING = "IFTA/Fuel Web Pending";
        public const String PERMITPENDING = "Permits Web Pending";
        public const String WEBPROCESSING = "Web Processing";

        /// <summary>
        /// Shared by all instances. Messages carry the UserServiceImpl method names, so log
        /// searches must use those names rather than this class name.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(UserQueryService));
        private readonly MvUserDao _MvUserDao;
        private readonly ActivityLog _ActivityLog;
        private readonly MvUserSecurityDao _MvUserSecurityDao;
        private readonly MvUserRoleDao _MvUserRoleDao;
        private readonly CdLocationDao _CdLocationDao;
        private readonly MvRoleDao _MvRoleDao;
        private readonly MvUserWidgetDao _MvUserWidgetDao;
        private readonly MvRoleWidgetDao _MvRoleWidgetDao;
        private readonly CustomerMergeDao _CustomerMergeDao;
        private readonly IApplicationQueryService _applicationQueryService;
        private readonly IUtilSettings utilSettings;
        private readonly IAppUtil appUtil;
        private readonly IHttpContextAccessor httpContextAccessor;
        /// <summary>
        /// Validates directory credentials for authentication type "A" and supplies the date a
        /// directory password was last set, which is used for the expiry warnings given to web
        /// users.
        /// </summary>
        private readonly Authenticator authenticator;
        /// <summary>
        /// Captured once from the accessor in the constructor, so it refers to the request that was
        /// active when this instance was built. It is null if no request was active then, which is
        /// why AuthenticateUser checks it before reading the remote address or calling
        /// setSessionContext.
        /// </summary>
        private readonly HttpContext HttpContext;
        /// <summary>
        /// Holds the per-application menu lists under keys built from the CacheKey patterns, role
        /// and language. loadMenu reads it, and cacheMenus only adds keys that are missing.
        /// </summary>
        private readonly ICacheManager _CacheManager;
        /// <summary>
        /// Used by populateMenuFromCMVSSystem to fetch menus remotely when common users are
        /// allowed.
        /// </summary>
        private readonly IUICConnector _IUICConnector;

        #endregion


        #region Constructor

        /// <summary>
        /// The container supplies every dependency. The four parameters marked Unity.Dependency are
        /// resolved by registration name, so each name must match a registration.
        /// </summary>
        public UserQueryService(ActivityLog activityLog,
                                MvUserDao mvUserDao,
                                MvUserSecurityDao mvUserSecurityDao,
                                MvUserRoleDao mvUserRoleDao,
                                CdLocationDao cdLocationDao,
                                MvRoleDao mvRoleDao,
                                MvUserWidgetDao mvUserWidgetDao,
                                MvRoleWidgetDao mvRoleWidgetDao,
                                CustomerMergeDao customerMergeDao,
                                IApplicationQueryService applicationQueryService,
                                [Unity.Dependency("UtilSettings")] IUtilSettings utilSettings,
                                [Unity.Dependency("AppUtil")] IAppUtil appUtil,
                                IHttpContextAccessor httpContextAccessor,
                                Authenticator authenticator,
                                [Unity.Dependency("CacheManager")] ICacheManager cacheManager,
                                [Unity.Dependency("UICConnector")] IUICConnector uICConnector)
        {
            _ActivityLog = activityLog;
            _MvUserDao = mvUserDao;
            _MvUserSecurityDao = mvUserSecurityDao;
            _MvUserRoleDao = mvUserRoleDao;
            _CdLocationDao = cdLocationDao;
            _MvRoleDao = mvRoleDao;
            _MvUserWidgetDao = mvUserWidgetDao;
            _MvRoleWidgetDao = mvRoleWidgetDao;
            _CustomerMergeDao = customerMergeDao;
            _applicationQueryService = applicationQueryService;
            this.utilSettings = utilSettings;
            this.appUtil = appUtil;
            this.httpContextAccessor = httpContextAccessor;
            this.authenticator = authenticator;
            // Reading HttpContext here rather than per call ties this instance to the request that
            // was current when it was built.
            HttpContext = httpContextAccessor.HttpContext;
            _CacheManager = cacheManager;
            _IUICConnector = uICConnector;
        }

        #endregion

        #region authenticateUser
        /// <summary>
        /// Finds the user, validates the credentials against the database or the active directory,
        /// checks the user's office location and role and loads the session context.
        /// </summary>
        public bool AuthenticateUser(SessionContext context, AppErrors errors, String userName, String password, ref bool loadMenu, ref bool redirect, ref String redirectionUrl, bool skipPasswordChecking, string LocationId)
        {
            logger.debug("Entering in UserServiceImpl.AuthenticateUser().");
            logger.info(string.Format("AuthenticateUser start: userName={0}, skipPasswordChecking={1}, locationId={2}", userName, skipPasswordChecking, LocationId));
            // Stays false on every failure path and becomes true only after the success branch
            // finishes building the session. The caller must therefore read both the return value
            // and the errors list.
            bool isAuthenticated = false;

            try
            {
                // The user and its security record are both loaded before any check. The security
                // record is read later for the stored password, the password expiry date, the
                // secret question and answer, and the LastUpdTs used to encrypt the session
                // password.
                MvUserDto mvUserDto = _MvUserDao.getMvUserDto(userName);
                MvUserSecurityDto mvUserSecurityDto = _MvUserSecurityDao.getMvUserSecurityDtoByUserId(userName);
                // Local error bag that is merged into the caller's errors at the end. On a
                // credential failure, ENTLGN03, ENTLGN02 and ENTLGN04 go straight into errors
                // instead, so they come before the merged local errors.
                AppErrors appErrors = new AppErrors();
                if (mvUserDto != null)
                {
                    logger.info(string.Format("AuthenticateUser user loaded: userId={0}, userType={1}, status={2}, accountNo={3}, firstLogin={4}, loginAttemptCount={5}",
                        mvUserDto.UserId, mvUserDto.UserType, mvUserDto.UserStatusInd, mvUserDto.AccountNo, mvUserDto.IsFirstLoginInd, mvUserDto.LoginAttemptCount));
                    context.UserName = mvUserDto.UserName;
                    // The preference is compared ignoring case, and only AODATheme survives as
                    // chosen. Any other value, blank included, becomes ONMODTheme.
                    // setSessionContext later overwrites this with the stored preference with its
                    // spaces removed.
                    if (StringUtil.equalsIgnoreCase(mvUserDto.UserPrefer, "AODATheme"))
                    {
                        context.UserThemePref = "AODATheme";
                    }
                    else if (StringUtil.equalsIgnoreCase(mvUserDto.UserPrefer, "ONMODTheme"))
                    {
                        context.UserThemePref = "ONMODTheme";
                    }
                    else
                    {
                        context.UserThemePref = "ONMODTheme";
                    }
                    context.UserLanguagePref = mvUserDto.UserLanguagePreference;
                    context.PermitIssueLocation = mvUserDto.PermitIssue;
                    context.BadgeNbr = mvUserDto.ReportingServiceId;
                    // appUtil maps the user type to an authentication type. This method acts on
                    // "A" (a directory check through authenticator) and "T" (a comparison with the
                    // stored password). Any other value leaves the credentials unvalidated, which
                    // leads to the failure branch unless skipPasswordChecking is set.
                    String authType = appUtil.getAuthenticationbyUserType(mvUserDto.UserType);
                    List<MvUserRoleDto> mvUserRoleDtoList = _MvUserRoleDao.getMvUserRoleDtoListByUserId(userName);
                    logger.info(string.Format("AuthenticateUser auth/role setup: userId={0}, authenticationType={1}, totalRoles={2}", mvUserDto.UserId, authType, mvUserRoleDtoList.Count));

                    // A user with no role rows is rejected with ENTCLT71 in the final else branch
                    // below.
                    if (mvUserRoleDtoList.Count > 0)
                    {
                        // Offices are looked up with the UserId of the first role row, so all role
                        // rows are taken to belong to that same user id.
                        List<CdLocationDto> userOffices = _CdLocationDao.getCdLocationGivenUserId(mvUserRoleDtoList[0].UserId);

                        // Keeps the role rows whose LocId matches one of the user's offices that
                        // is not of type D and not expired. An expiry of DateTime.MinValue means
                        // no expiry, and the expiry day itself still counts as active. Example: if
                        // today is the 10th, an office expiring on the 10th passes and one
                        // expiring on the 9th is dropped. A role that matches two office rows
                        // appears twice, which does not change the first-row pick below.
                        List<MvUserRoleDto> validUserRole = (from mvUserRole in mvUserRoleDtoList
                                                             join cdLocation in userOffices on mvUserRole.LocId equals cdLocation.LocId
                                                             where cdLocation.OffType != "D" && (cdLocation.CdExpDt == DateTime.MinValue || DateTime.Compare(cdLocation.CdExpDt, DateTime.Now.Date) >= 0)
                                                             select new
                                                             {
                                                                 cdLocation,
                                                                 mvUserRole

                                                             }).Select(a => a.mvUserRole).ToList();

                        CdLocationDto cdLocationDto = null;
                        // Both stay null when no valid role exists. The location then counts as
                        // inactive, and control goes to the error branches.
                        MvUserRoleDto mvRoleDto = null;
                        // Starts as the requested location. It stays unchanged when no valid role
                        // exists, and the error branches below then report on it.
                        string locid = LocationId;


                        if (validUserRole.Count > 0)
                        {
                            // Users of type W and E who have a valid role always use the
                            // configured web location, whatever location was requested.
                            if (StringUtil.equalsIgnoreCaseOr(mvUserDto.UserType, new[] { "W", "E" }))
                            {
                                locid = utilSettings.WebUserLocation;
                            }

                            // When no location was requested, the first valid role decides both
                            // the role and the location.
                            if (StringUtil.isEmptyTrim(locid))
                            {
                                if (validUserRole.Count > 0)
                                {
                                    mvRoleDto = validUserRole[0];
                                    locid = validUserRole[0].LocId;
                                }
                                else
                                {
                                    locid = string.Empty;
                                }
                            }
                            else
                            {
                                // When a location is given, the role is searched for in the full
                                // role list, not only among the valid roles, comparing trimmed
                                // LocIds ignoring case. Example: locid " 12 " matches a role with
                                // LocId "12". mvRoleDto stays null when no role is at that
                                // location.
                                mvRoleDto = mvUserRoleDtoList.FirstOrDefault(a => StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(a.LocId).ToLower(), StringUtil.trimToEmpty(locid).ToLower()));
                            }
                            // The office is matched by exact, case-sensitive LocId against the
                            // user's offices. A location that is not among them, or that differs
                            // in case or spacing, leaves cdLocationDto null and leads to the
                            // inactive-location errors.
                            cdLocationDto = userOffices.FirstOrDefault(a => a.LocId == locid);

                            logger.info(string.Format("AuthenticateUser location/role selected: userId={0}, requestedLoc={1}, effectiveLoc={2}, selectedRoleId={3}, selectedRoleLoc={4}, cdLocFound={5}",
                                mvUserDto.UserId, LocationId, locid, mvRoleDto?.RoleId, mvRoleDto?.LocId, cdLocationDto != null));
                        }

                        // Applies the same activity rule as the join filter to the chosen office.
                        // A null office counts as inactive.
                        bool isLocationActive = cdLocationDto != null
                            && cdLocationDto.OffType != "D"
                            && (cdLocationDto.CdExpDt == DateTime.MinValue || DateTime.Compare(cdLocationDto.CdExpDt, DateTime.Now.Date) >= 0);

                        // The begin date is compared with today at midnight, including its time
                        // part. Example: a begin date of today at 09:00 is later than today's
                        // midnight, so login fails until tomorrow.
                        if (isLocationActive && mvUserDto.UserBeginDt <= DateTime.Now.Date)
                        {
                            if (HttpContext != null)
                                context.IPAddress = HttpContext.Connection.RemoteIpAddress.ToString();

                            DateTime userEndDt = mvUserDto.UserEndDt;
                            DateTime userSysDate = DateTime.Now.Date;


                            // An end date of DateTime.MinValue means open-ended. Otherwise login
                            // is allowed up to and including the end date.
                            if (userSysDate <= userEndDt || userEndDt.Equals(DateTime.MinValue))
                            {
                                bool isValidatedUser = false;

                                // With skipPasswordChecking set, the credentials are treated as
                                // valid and the stored password replaces the given one. The
                                // encrypted session password set later is then built from the
                                // stored value.
                                if (skipPasswordChecking)
                                {
                                    isValidatedUser = true;
                                    password = mvUserSecurityDto.UserPassword;
                                    logger.info("AuthenticateUser password check bypassed (SSO/debug path). userId=" + mvUserDto.UserId);
                                }
                                else
                                {
                                    //validating user using database or active directory
                                    if (authType == "A")
                                    {
                                        isValidatedUser = authenticator.ValidateUser(userName, password);
                                    }
                                    else if (authType == "T")
                                    {
                                        // Plain string equality, so case and surrounding spaces
                                        // both matter.
                                        isValidatedUser = password.Equals(mvUserSecurityDto.UserPassword);
                                    }
                                }
                                logger.info(string.Format("AuthenticateUser credential validation result: userId={0}, isAuthenticated={1}, authenticationType={2}", mvUserDto.UserId, isValidatedUser, authType));


                                // The status and attempt checks run only after the credentials
                                // match. An inactive or locked-out user who gives the right
                                // password therefore gets ENTLGN23 or ENTLGN02 rather than the
                                // generic failure.
                                if (isValidatedUser)
                                {
                                    if (mvUserDto.UserStatusInd.Equals("I"))
                                    {
                                        // Inactive status "I" blocks login even with correct
                                        // credentials. The lockout below sets this same status.
                                        appErrors.addAppError(utilSettings.ApplicationMessages("ENTLGN23"));
                                    }

                                    // Example: with LoginAttemptCount set to "3", a stored count
                                    // of 3 or more blocks login even when the password is right.
                                    if (mvUserDto.LoginAttemptCount >= (int)StringUtil.ConvertToInt(utilSettings.LoginAttemptCount))
                                    {
                                        appErrors.addAppError(utilSettings.ApplicationMessages("ENTLGN02"));
                                    }

                                    // A null result from extractErrors is taken to mean the two
                                    // checks above found nothing. Only then is the session built.
                                    if (appUtil.extractErrors(appErrors) == null)
                                    {
                                        DateTime passwordExpiryDate = mvUserSecurityDto.PasswordExpDt;
                                        // Loaded before the branch because both the reset-password
                                        // path and the normal path copy its RoleName and RoleId
                                        // into the context.
                                        MvRoleDto mvRoleDatasetted = _MvRoleDao.getMvRoleDto(mvRoleDto.RoleId);
                                        // Users with a stored password whose expiry date is set
                                        // and earlier than today are sent to the reset-password
                                        // page. Directory users never take this branch.
                                        if (authType == "T" && passwordExpiryDate != DateTime.MinValue && passwordExpiryDate < userSysDate)
                                        {
                                            loadMenu = true;
                                            // On this path there is no cookie sign-in and no
                                            // setSessionContext call, and isAuthenticated stays
                                            // false. loadMenu and redirect are still set to true.
                                            context.IrpFunction = "RESETPASSWORD";
                                            context.UserId = userName;
                                            context.UserType = mvUserDto.UserType;
                                            context.OfficeId = mvRoleDto.LocId;
                                            // The session password is encrypted with the security
                                            // row's LastUpdTs and the environment-variable setting
                                            // for user credentials.
                                            context.UserPass = appUtil.getPasswordEncrypted(password, mvUserSecurityDto.LastUpdTs, Utility.Standard.Util.Constants.IrpSettings.EnvironmentVariableForUserCredentials);
                                            if (validUserRole != null)
                                            {
                                                context.LocId = mvRoleDto.LocId;
                                                context.OfficeId = mvRoleDto.LocId.ToString();
                                                context.Role = mvRoleDatasetted.RoleName;
                                                context.RoleId = mvRoleDatasetted.RoleId;
                                            }
                                            redirectionUrl = $"{utilSettings.StartUrl}{utilSettings._EntPath}/UserManagement/ProcessRequest/{ControllerConstants.DisplayPage.RenderResetPasswordPage}";
                                            redirect = true;
                                        }
                                        else
                                        {
                                            // The attempt counter is cleared on the DTO, which is
                                            // the same object as mvUserDto. It is saved only when
                                            // it was above zero, so an ordinary login causes no
                                            // database write.
                                            int wrongLoginAttemptCount = mvUserDto.LoginAttemptCount;
                                            MvUserDto mvUserUpdateDto = mvUserDto;
                                            loadMenu = true;
                                            mvUserUpdateDto.LoginAttemptCount = 0;
                                            if (authType == "T")
                                            {
                                                context.UserPass = appUtil.getPasswordEncrypted(password,
                                                                                                mvUserSecurityDto.LastUpdTs,
                                                                                                Utility.Standard.Util.Constants.IrpSettings
                                                                                                    .EnvironmentVariableForUserCredentials);
                                            }
                                            else
                                            {
                                                // Directory users keep no password in the session.
                                                context.UserPass = "";
                                            }
                                            if (wrongLoginAttemptCount > 0)
                                            {
                                                _MvUserDao.updateMvUserDto(mvUserUpdateDto);
                                            }

                                            List<string> roles = new List<string>();
                                            for (int i = 0; i < mvUserRoleDtoList.Count; i++)
                                            {
                                                roles.Add(_MvRoleDao.getMvRoleDto(mvUserRoleDtoList[i].RoleId)
                                                                    .RoleName);
                                            }

                                            // Set again here and in setSessionContext; every
                                            // successful path leaves ApplicationType as ENT.
                                            context.ApplicationType = "ENT";

                                            #region UI Shell specific code
                                            #region Session Creation Code for UI Shell as they read data from the Session
                                            // The claim type is the standard name-claim URI, the
                                            // same value as ClaimTypes.Name, so the name of the
                                            // cookie principal is the UserId.
                                            var claims = new List<Claim> {
                                            new Claim("http://schemas.xmlsoap.org/ws/2005/05/identity/claims/name", mvUserDto.UserId),
                                           };

                                            var userIdentity = new ClaimsIdentity(claims, "Cookies");
                                            var authProperties = new AuthenticationProperties { };
                                            // Signs in with the Cookies scheme by blocking on the
                                            // task. The sign-in happens before the role, location
                                            // and setSessionContext checks, so it is issued even
                                            // when those checks add errors.
                                            HttpContext.SignInAsync("Cookies", new ClaimsPrincipal(userIdentity), authProperties).Wait();
                                            #endregion
                                            #endregion

                                            // Copies the selected role's location and the loaded
                                            // role record into the context. For W and E users,
                                            // LocId and OfficeId are replaced with the web
                                            // location further down.
                                            if (validUserRole != null)
                                            {
                                                context.LocId = mvRoleDto.LocId;
                                                context.OfficeId = mvRoleDto.LocId.ToString();
                                                context.Role = mvRoleDatasetted.RoleName;
                                                context.RoleId = mvRoleDatasetted.RoleId;

                                                if (cdLocationDto != null)
                                                {
                                                    // A location effective date in the future adds
                                                    // GEN2016 with the office name, and an expiry date
                                                    // already past adds GEN2017. Both are built as
                                                    // AppError objects that carry the context's
                                                    // IsInternal flag.
                                                    if (cdLocationDto.CdEffDt != DateTime.MinValue && DateTime.Compare(cdLocationDto.CdEffDt, DateTime.Now.Date) > 0)
                                                    {
                                                        appErrors.addAppError(new AppError(String.Format(utilSettings.ErrorMessages("GEN2016"),
                                                                                                         cdLocationDto.LocName),
                                                                                           true, true, context.IsInternal));
                                                    }
                                                    else if (cdLocationDto.CdExpDt != DateTime.MinValue && DateTime.Compare(cdLocationDto.CdExpDt, DateTime.Now.Date) < 0)
                                                    {
                                                        appErrors.addAppError(new AppError(String.Format(utilSettings.ErrorMessages("GEN2017"),
                                                                                                          cdLocationDto.LocName),
                                                                                           true, true, context.IsInternal));
                                                    }
                                                }

                                                //check whether the user role is disabled
                                                if (mvRoleDatasetted.RoleDisabledF.Equals("Y"))
                                                {
                                                    // A disabled role clears loadMenu and adds ENTCLT62.
                                                    // The account numbers are not copied in that case.
                                                    loadMenu = false;
                                                    appErrors.addAppError(utilSettings.ApplicationMessages("ENTCLT62"));
                                                }
                                                else
                                                {
                                                    //if user is EA then get the EA account no. for EA and for the Service Provider CAN no.
                                                    if (StringUtil.equalsIgnoreCaseOr(mvUserDto.UserType, new[] { "W", "E" }))
                                                    {

                                                        // ServiceProviderRole is a comma-separated list, and
                                                        // only the whole string is trimmed, so each entry
                                                        // must equal the role name exactly, spaces included.
                                                        // On a match the account number is stored as the
                                                        // service provider CAN; otherwise it is stored as
                                                        // the account number.
                                                        if (Utility.Standard.Util.Constants.UtilSettings.ServiceProviderRole.ToString().Trim().Split(',').Contains(mvRoleDatasetted.RoleName))
                                                        {
                                                            context.SrvcProviderCan = mvUserDto.AccountNo;
                                                        }
                                                        else
                                                        {
                                                            context.AccountNumber = mvUserDto.AccountNo;
                                                        }
                                                        // Web and E users are always placed at the
                                                        // configured web location, whatever role location
                                                        // was chosen.
                                                        context.LocId = utilSettings.WebUserLocation;
                                                        context.OfficeId = utilSettings.WebUserLocation;
                                                    }
                                                    else
                                                    {
                                                        // Other user types keep an account number only when
                                                        // it is neither empty nor "0".
                                                        if (!mvUserDto.AccountNo.Equals("") && !mvUserDto.AccountNo.Equals("0"))
                                                        {
                                                            context.AccountNumber = mvUserDto.AccountNo;
                                                        }
                                                    }
                                                }
                                            }
                                            logger.info(string.Format("AuthenticateUser pre-setSessionContext: userId={0}, role={1}, roleId={2}, locId={3}, officeId={4}, accountNumber={5}, can={6}, srvcProviderCan={7}, loadMenu={8}",
                                                mvUserDto.UserId, context.Role, context.RoleId, context.LocId, context.OfficeId, context.AccountNumber, context.Can, context.SrvcProviderCan, loadMenu));
                                            // setSessionContext reads the remote address from
                                            // HttpContext, so it runs only when a request context
                                            // was captured. Its errors join the local bag.
                                            if (HttpContext != null)
                                            {
                                                appErrors.addAppErrors(setSessionContext(mvUserDto, context, mvUserSecurityDto, userName, password, ref redirect, ref redirectionUrl, mvUserRoleDtoList, cdLocationDto, authType, mvRoleDto));
                                            }
                                            logger.info(string.Format("AuthenticateUser post-setSessionContext: userId={0}, redirect={1}, redirectionUrl={2}, role={3}, can={4}, accountNumber={5}, srvcProviderCan={6}",
                                                mvUserDto.UserId, redirect, redirectionUrl, context.Role, context.Can, context.AccountNumber, context.SrvcProviderCan));
                                            // Reached after the session work, so true is returned
                                            // even when the role, location or setSessionContext
                                            // checks above added errors.
                                            isAuthenticated = true;
                                            // Directory web users are warned when their directory
                                            // password is close to expiry. Expiry is the last-set
                                            // date plus EXTERNAL_USER_INTERVAL days, and the
                                            // warning starts EXTERNAL_USER_INTERVAL_WARNING days
                                            // earlier. Example: with an interval of 90, a warning
                                            // of 10 and a password set 85 days ago, expiry is 5
                                            // days away and the warning began on day 80. ENTUSER55
                                            // with the expiry date goes into context.AppErrors,
                                            // and the user is redirected to the reset page.
                                            if (StringUtil.equalsIgnoreCase(mvUserDto.UserType, "W") && authType == "A")
                                            {
                                                DateTime? PasswordLastSetDate = authenticator.GetUserLastPasswordSet(userName);
                                                if (PasswordLastSetDate.HasValue)
                                                {
                                                    var passwordExpDate = PasswordLastSetDate.Value;
                                                    passwordExpDate = passwordExpDate.AddDays(System.Convert.ToDouble(utilSettings.EXTERNAL_USER_INTERVAL));
                                                    var dayesOfWarningDate = passwordExpDate.AddDays(-System.Convert.ToDouble(utilSettings.EXTERNAL_USER_INTERVAL_WARNING));

                                                    if (DateTime.Today > dayesOfWarningDate)
                                                    {
                                                        context.IrpFunction = "CHANGE PASSWORD";
                                                        context.AppErrors.addAppError(new AppError(
                                            String.Format(utilSettings.ErrorMessages("ENTUSER55"),
                                                Utility.Standard.Util.StringUtil.DateTimeToString(PasswordLastSetDate.Value.AddDays(System.Convert.ToDouble(utilSettings.EXTERNAL_USER_INTERVAL))))
                                             , false));
                                                        redirectionUrl = $"{utilSettings.StartUrl}{utilSettings._EntPath}/UserManagement/ProcessRequest/{ControllerConstants.DisplayPage.RenderResetPasswordPage}";
                                                        redirect = true;
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // The credentials did not match, and ENTLGN03 goes directly
                                    // into the caller's errors.
                                    logger.debug("UserServiceImpl.AuthenticateUser(): ------------Authentication failed for Username from Active Directory: " + userName + ".---------------");
                                    errors.addAppError(utilSettings.ApplicationMessages("ENTLGN03"));
                                    // Failed attempts are counted only when LoginAttemptFail is
                                    // "Y", and only for non-directory users. Example with a limit
                                    // of "3": a stored count of 1 becomes 2, and ENTLGN04 reports
                                    // 3 - 2 = 1 attempt left. A stored count of 2 becomes 3, the
                                    // user is set to status "I", and ENTLGN02 is added. The
                                    // updated DTO is saved in both cases.
                                    if (utilSettings.LoginAttemptFail.Equals("Y"))
                                    {
                                        MvUserDto mvUserUpdateDto = mvUserDto;

                                        if (authType != "A")
                                        {
                                            mvUserUpdateDto.LoginAttemptCount = mvUserDto.LoginAttemptCount + 1;
                                            if (mvUserUpdateDto.LoginAttemptCount >= (int)StringUtil.ConvertToInt(utilSettings.LoginAttemptCount))
                                            {
                                                mvUserUpdateDto.UserStatusInd = "I";
                                                errors.addAppError(utilSettings.ApplicationMessages("ENTLGN02"));
                                            }
                                            else
                                            {
                                                errors.addAppError(utilSettings.ApplicationMessages("ENTLGN04", new[] { (StringUtil.ConvertToInt(utilSettings.LoginAttemptCount) - mvUserUpdateDto.LoginAttemptCount).ToString() }));
                                            }
                                            _MvUserDao.updateMvUserDto(mvUserUpdateDto);
                                        }
                                    }
                                    // Directory web users whose directory password expired before
                                    // today are sent to the forgotten-password page with ENTCLT60,
                                    // in addition to ENTLGN03.
                                    if (StringUtil.equalsIgnoreCase(mvUserDto.UserType, "W") && authType == "A")
                                    {
                                        DateTime? PasswordLastSetDate = authenticator.GetUserLastPasswordSet(userName);
                                        if (PasswordLastSetDate.HasValue)
                                        {
                                            var passwordExpDate = PasswordLastSetDate.Value.AddDays(System.Convert.ToDouble(utilSettings.EXTERNAL_USER_INTERVAL));
                                            if (passwordExpDate < DateTime.Today)
                                            {
                                                context.IrpFunction = "FORGET_PASSWORD";
                                                context.AppErrors.addAppError(utilSettings.ApplicationMessages("ENTCLT60"));
                                                redirectionUrl = $"{utilSettings.StartUrl}{utilSettings._EntPath}/UserManagement/ProcessRequest/{ControllerConstants.DisplayPage.RenderForgottenPasswordPage}";
                                                redirect = true;

                                            }
                                        }
                                    }

                                }
                            }
                            else
                            {
                                // Reached when the end date has already passed.
                                appErrors.addAppError(utilSettings.ApplicationMessages("ENTLGN09"));
                            }
                        }
                        else if (isLocationActive)
                        {
                            logger.debug("UserServiceImpl.AuthenticateUser(): ------------------You cannot log in. User start date is future date " + userName + ".----------------");
                            appErrors.addAppError(utilSettings.ApplicationMessages("ENTLGN06"));
                        }
                        else
                        {
                            // The location is inactive or was not found, and the message depends
                            // on what was found.
                            logger.debug("UserServiceImpl.AuthenticateUser(): ------------------You cannot log in. Office Location is disable for " + userName + ".----------------");
                            if (cdLocationDto != null)
                            {
                                // A found office is reported either as disabled (type D) or as
                                // expired, with its name. A found office that is active cannot
                                // reach this branch.
                                if (cdLocationDto.OffType == "D")
                                {
                                    appErrors.addAppError(utilSettings.ApplicationMessages("ENTUSER42"));
                                }
                                else if (cdLocationDto.CdExpDt != DateTime.MinValue && DateTime.Compare(cdLocationDto.CdExpDt, DateTime.Now.Date) < 0)
                                {
                                    // The expired-office message is formatted from ErrorMessages
                                    // with the office name.
                                    appErrors.addAppError(String.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN5014), cdLocationDto.LocName));
                                }
                            }
                            else if (StringUtil.isEmptyTrim(locid))
                            {
                                // No location was chosen, which happens when no role passed the
                                // office filter and none was requested. A single office is
                                // reported by its own state. With zero offices or several, the
                                // generic GEN2027 is added.
                                if (userOffices.Count == 1)
                                {
                                    if (userOffices[0].OffType == "D")
                                    {
                                        appErrors.addAppError(utilSettings.ApplicationMessages("ENTUSER42"));
                                    }
                                    else if (userOffices[0].CdExpDt != DateTime.MinValue && DateTime.Compare(userOffices[0].CdExpDt, DateTime.Now.Date) < 0)
                                    {
                                        appErrors.addAppError(utilSettings.ApplicationMessages(Constants.ErrorMessages.GEN5014, new[] { userOffices[0].LocName }));
                                    }
                                }
                                else
                                {
                                    appErrors.addAppError(utilSettings.ApplicationMessages("GEN2027"));
                                }
                            }
                            else
                            {
                                // The requested location is not among the user's offices. Its
                                // record is looked up only to show its name in ENTUSER47, and the
                                // raw id is used when it is not found.
                                CdLocationDto requestedLocation = _CdLocationDao.getCdLocationDto(locid);
                                appErrors.addAppError(utilSettings.ApplicationMessages("ENTUSER47", new[] { userName, requestedLocation == null ? locid : requestedLocation.LocName }));
                            }
                        }
                    }
                    else
                    {
                        appErrors.addAppError(utilSettings.ApplicationMessages("ENTCLT71"));
                    }
                }
                else
                {
                    logger.debug("UserServiceImpl.AuthenticateUser(): -------------------User Does not exist in Database: " + userName + ".------------------------");
                    // An unknown user gets the same ENTLGN03 message as a wrong password.
                    appErrors.addAppError(utilSettings.ApplicationMessages("ENTLGN03"));
                }
                // Merges the local errors and marks the context as coming from Login on every path
                // that does not throw.
                errors.addAppErrors(appErrors);
                context.setFromProgram("Login");
                logger.info(string.Format("AuthenticateUser end: userName={0}, authenticated={1}, loadMenu={2}, redirect={3}, redirectionUrl={4}",
                    userName, isAuthenticated, loadMenu, redirect, redirectionUrl));
            }
            catch (Exception e)
            {
                // Any exception is logged and rethrown, wrapped with its message. Changes already
                // made to the context are not undone.
                logger.fatal("Exception in UserServiceImpl.AuthenticateUser():" + e);
                throw new Exception("Exception in UserServiceImpl.AuthenticateUser():" + e.Message, e);
            }
            logger.debug("Exiting UserServiceImpl.AuthenticateUser().");
            return isAuthenticated;
        }

        /// <summary>
        /// sets the session context by collecting the user informations
        /// </summary>
        private AppErrors setSessionContext(MvUserDto userDto, SessionContext context, MvUserSecurityDto mvUserSecurityDto, string username, string password, 
            ref bool redirect, ref string redirectionUrl, List<MvUserRoleDto> userRoleDtoList, CdLocationDto cdLocationDto, string authenticationType, MvUserRoleDto mvUserRoleDtoSelected)
        {
            logger.debug("Entering UserServiceImpl.setSessionContext().");
            // Errors found here are returned rather than thrown, and AuthenticateUser merges them
            // into its bag.
            AppErrors appErrors = new AppErrors();

            context.WorkstationId = string.Empty;
            // The given user name is used; the DTO's UserName is used only when that name is
            // blank.
            context.setUserId(StringUtil.isBlank(username) ? userDto.UserName : username);
            if (authenticationType == "T")
            {
                // Users with a stored password get the encrypted password again. Directory users
                // keep whatever AuthenticateUser set.
                context.UserPass = appUtil.getPasswordEncrypted(password, mvUserSecurityDto.LastUpdTs, Utility.Standard.Util.Constants.IrpSettings.EnvironmentVariableForUserCredentials);
            }
            context.UserName = userDto.UserName.Trim();
            context.MainFrameUserId = userDto.MainframeUserId;
            // WorkstationId and IPAddress both take the remote address, which needs a non-null
            // HttpContext.
            context.WorkstationId = HttpContext.Connection.RemoteIpAddress.ToString();
            // A blank preference becomes ONMODTheme. Otherwise every space is removed and the
            // result is trimmed, which overwrites the theme chosen in AuthenticateUser. Example:
            // "AODA Theme" becomes "AODATheme".
            context.UserThemePref = StringUtil.isBlank(userDto.UserPrefer) ? "ONMODTheme" : StringUtil.trim(StringUtil.replace(userDto.UserPrefer, " ", ""));
            // Only user type "I" counts as internal.
            context.IsInternal = userDto.UserType.Equals("I") ? true : false;
            context.UserType = userDto.UserType;
            // A blank language becomes "E". UserCulture below compares the untrimmed value with
            // LanguagePreferences.FRENCH, so a padded value selects the English culture.
            context.UserLanguagePref = ((userDto.UserLanguagePreference.Trim().Length == 0) ? "E" : userDto.UserLanguagePreference.Trim());
            context.IPAddress = HttpContext.Connection.RemoteIpAddress.ToString();
            context.UserCulture = userDto.UserLanguagePreference.Equals(LanguagePreferences.FRENCH) ? CulturePreferences.FRENCH : CulturePreferences.ENGLISH;

            List<string> roles = new List<string>();
            for (int i = 0; i < userRoleDtoList.Count; i++)
            {
                roles.Add(_MvRoleDao.getMvRoleDto(userRoleDtoList[i].RoleId).RoleName);
            }

            context.ApplicationType = "ENT";
            // The role details come from the role chosen in AuthenticateUser and overwrite the
            // context values set there. RoleDesc is set only here.
            MvRoleDto mvRoleDatasetted = _MvRoleDao.getMvRoleDto(mvUserRoleDtoSelected.RoleId);
            context.LocId = mvUserRoleDtoSelected.LocId;
            context.OfficeId = mvUserRoleDtoSelected.LocId.ToString();
            context.Role = mvRoleDatasetted.RoleName;
            context.RoleId = mvRoleDatasetted.RoleId;
            context.RoleDesc = mvRoleDatasetted.RoleDesc;

            //check whether the user role is disabled
            if (mvRoleDatasetted.RoleDisabledF.Equals("Y"))
            {
                // A disabled role adds ENTCLT62 here as well, and the branches below still run.
                appErrors.addAppError(utilSettings.ApplicationMessages("ENTCLT62"));
            }
            logger.info(string.Format("setSessionContext snapshot: userId={0}, userType={1}, authType={2}, role={3}, roleId={4}, locId={5}, officeId={6}, accountNumber={7}, can={8}, srvcProviderCan={9}, secretQuestionEmpty={10}, secretAnswerEmpty={11}, isFirstLogin={12}",
                userDto.UserId, userDto.UserType, authenticationType, context.Role, context.RoleId, context.LocId, context.OfficeId, context.AccountNumber, context.Can, context.SrvcProviderCan,
                StringUtil.equalsIgnoreCase(mvUserSecurityDto.UserSecretQuestion, ""), StringUtil.equalsIgnoreCase(mvUserSecurityDto.UserSecretAnswer, ""), userDto.IsFirstLoginInd));
            // Exactly one of four outcomes follows, tested in this order. First, users with a
            // stored password and an empty secret question and answer, then first-time logins;
            // both load menus and are redirected to reset password. Next, web users whose CAN and
            // service provider CAN are both zero get ENTCLT293. Otherwise the sign-on is written
            // to the activity log.
            if (authenticationType == "T" && mvUserSecurityDto.UserSecretQuestion.Equals("")
                && mvUserSecurityDto.UserSecretAnswer.Equals(""))
            {
                logger.info("setSessionContext branch=RESET_PASSWORD_EMPTY_SECRET. userId=" + userDto.UserId);
                Base64Encoder ec = new Base64Encoder();
                context.IrpFunction = "RESET_PASSWORD";
                loadMenu(context);
                // The Item query parameter carries "LOGIN" encoded by Base64Encoder, the same
                // value the first-login branch uses.
                redirectionUrl = $"{utilSettings.StartUrl}{utilSettings._EntPath}/UserManagement/ProcessRequest/{ControllerConstants.DisplayPage.RenderResetPasswordPage}" + "?Item=" + ec.getEncoded("LOGIN");
                redirect = true;
            }
            else if (StringUtil.equalsIgnoreCase(userDto.IsFirstLoginInd, "Y"))
            {
                logger.info("setSessionContext branch=RESET_PASSWORD_FIRST_LOGIN. userId=" + userDto.UserId);
                loadMenu(context);
                Base64Encoder ec = new Base64Encoder();
                context.IrpFunction = "RESET_PASSWORD";
                redirectionUrl = $"{utilSettings.StartUrl}{utilSettings._EntPath}/UserManagement/ProcessRequest/{ControllerConstants.DisplayPage.RenderResetPasswordPage}" + "?Item=" + ec.getEncoded("LOGIN");
                redirect = true;
            }

            else if (userDto.UserType == "W" && context.Can == 0 && context.SrvcProviderCan == 0)
            {
                logger.info(string.Format("setSessionContext branch=ENTCLT293. userId={0}, can={1}, srvcProviderCan={2}, accountNumber={3}, role={4}", userDto.UserId, context.Can, context.SrvcProviderCan, context.AccountNumber, context.Role));
                appErrors.addAppError(Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages("ENTCLT293"));
            }
            else
            {
                logger.info(string.Format("setSessionContext branch=SIGNON_ACTIVITY_LOG. userId={0}, can={1}, srvcProviderCan={2}, accountNumber={3}, role={4}", userDto.UserId, context.Can, context.SrvcProviderCan, context.AccountNumber, context.Role));
                // Logs the sign-on with type E, the user id, the address and the internal flag.
                // The zero and blank arguments are passed as given.
                _ActivityLog.addActivityToLog(Convert.ToChar("E"), context.getUserId(), context.IPAddress, "Sign On", 000, 000, 000, 0, 000, " ", 000, context.IsInternal, context);
            }
            logger.debug("Exiting UserServiceImpl.setSessionContext().");

            return appErrors;
        }
       
        #endregion

        #region Load Menu
        /// <summary>
        /// Fills the menu-related fields of the context for its role and language, and returns
        /// whether the role has a usable account menu. With a null Role nothing is done and false
        /// is returned.
        /// </summary>
        public bool loadMenu(SessionContext context)
        {
            logger.debug("Entering UserServiceImpl.loadMenu().");
            bool isAccountPresent = false;

            if (context.Role != null)
            {
                try
                {

                    // Cache keys end with Constants.Underscore, the role, Constants.Underscore and
                    // the language, placed after the pattern and the suffix. Example: role ADMIN
                    // with language E ends in Underscore + ADMIN + Underscore + E.
                    var menuCacheKeyWithRoleLanguageKey = Constants.Underscore + context.Role + Constants.Underscore + context.UserLanguagePref;
                    var sideBarMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.SideBarSuffix + menuCacheKeyWithRoleLanguageKey;

                    // The sidebar entry serves as the marker for the whole menu set. When it is
                    // missing the menus are rebuilt; when it is present the cached lists are
                    // reused.
                    if (_CacheManager.GetData<List<MenuListVo>>(sideBarMenuKey) == null)
                    {
                        // Menus are cached and widgets collected only when an account menu is
                        // present. Otherwise nothing is cached, and the next call rebuilds again.
                        var appMenusTupleList = getAllApplicationMenus(context, ref isAccountPresent);
                        if (isAccountPresent == true)
                        {
                            cacheMenus(appMenusTupleList);
                            AddUserAndCustomerWidgets(context);
                        }
                    }
                    else
                    {
                        // On a cache hit, widgets are collected only when either widget string is
                        // empty, so values already on the context are reused.
                        if (StringUtil.isEmptyTrim(context.UserWidgetList) || StringUtil.isEmptyTrim(context.CustomerWidgetList))
                        {
                            AddUserAndCustomerWidgets(context);
                        }
                        // Rebuilds the menu dictionary from the cached lists and runs the same
                        // account check as the cache-miss path.
                        var applicationMenuDict = getMenuDictFromMenuCache(context.Role, context.UserLanguagePref);
                        isAccountPresent = CheckAppAccountPresentOrNot(context, applicationMenuDict);
                    }
                    // PermitMenu is rebuilt from a fresh O/O menu lookup on every call that has a
                    // role, whether the cache was hit or missed.
                    CelticMap populatedMenus = _applicationQueryService.populateMenuInformation(context.Role, "O/O", false, false);

                    context.PermitMenu = appUtil.generateMenuByRole(populatedMenus, context.UserLanguagePref);
                }
                catch (Exception e)
                {
                    // Logged and rethrown, wrapped with the original message.
                    logger.error("Exception in UserServiceImpl.loadMenu()." + e.Message);
                    throw new Exception("Exception in UserServiceImpl.loadMenu():" + e.Message, e);
                }
            }
            logger.debug("Exiting UserServiceImpl.loadMenu().");
            return isAccountPresent;
        }

        /// <summary>
        /// Returns pairs of cache key and menu list for ENT and for every application that is
        /// switched on. isMenuassigned reports whether an account menu exists.
        /// </summary>
        public List<Tuple<string, List<MenuListVo>>> getAllApplicationMenus(SessionContext context, ref bool isMenuassigned)
        {
            isMenuassigned = false;
            var appMenusTupleList = new List<Tuple<string, List<MenuListVo>>>();

            // When common users are allowed, the menus come from remote UIC calls, and
            // isMenuassigned is set to true without an account check. Otherwise they come from the
            // menu query service, and the account check decides.
            if (Utility.Standard.Util.Constants.IsCommonUserAllowed == true)
            {
                var menuCacheKeyWithRoleLanguageKey = Constants.Underscore + context.Role + Constants.Underscore + context.UserLanguagePref;
                var entMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.EntSuffix + menuCacheKeyWithRoleLanguageKey;
                var irpMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.IrpSuffix + menuCacheKeyWithRoleLanguageKey;
                var iftaMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.IftaSuffix + menuCacheKeyWithRoleLanguageKey;
                var ftaxMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.FuelTaxSuffix + menuCacheKeyWithRoleLanguageKey;
                var permitMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.PermitSuffix + menuCacheKeyWithRoleLanguageKey;
                var auditMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.AuditSuffix + menuCacheKeyWithRoleLanguageKey;
                var licenseMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.LicenseSuffix + menuCacheKeyWithRoleLanguageKey;
                // ENT is fetched unconditionally. Each other application is fetched only when its
                // presence flag in Constants is true.
                var entMenuinformationResponse = populateMenuFromCMVSSystem("ENT", context);
                appMenusTupleList.Add(new Tuple<string, List<MenuListVo>>(entMenuKey, entMenuinformationResponse.MenuListVos));
                if (Utility.Standard.Util.Constants.IsIRPAppPresent == true)
                {
                    var irpMenuinformationResponse = populateMenuFromCMVSSystem("IRP", context);
                    appMenusTupleList.Add(new Tuple<string, List<MenuListVo>>(irpMenuKey, irpMenuinformationResponse.MenuListVos));
                }
                if (Utility.Standard.Util.Constants.IsIFTAAppPresent == true)
                {
                    var iftaMenuinformationResponse = populateMenuFromCMVSSystem("IFTA", context);
                    appMenusTupleList.Add(new Tuple<string, List<MenuListVo>>(iftaMenuKey, iftaMenuinformationResponse.MenuListVos));
                }
                if (Utility.Standard.Util.Constants.IsFuelTaxAppPresent == true)
                {
                    var ftaxMenuinformationResponse = populateMenuFromCMVSSystem("FTAX", context);
                    appMenusTupleList.Add(new Tuple<string, List<MenuListVo>>(ftaxMenuKey, ftaxMenuinformationResponse.MenuListVos));
                }
                if (Utility.Standard.Util.Constants.IsAuditAppPresent == true)
                {
                    var auditMenuinformationResponse = populateMenuFromCMVSSystem("AUDT", context);
                    appMenusTupleList.Add(new Tuple<string, List<MenuListVo>>(auditMenuKey, auditMenuinformationResponse.MenuListVos));
                }
                if (Utility.Standard.Util.Constants.IsLicenseAppPresent == true)
                {
                    var licenseMenuinformationResponse = populateMenuFromCMVSSystem("LIC", context);
                    appMenusTupleList.Add(new Tuple<string, List<MenuListVo>>(licenseMenuKey, licenseMenuinformationResponse.MenuListVos));
                }
                if (Utility.Standard.Util.Constants.IsPermitAppPresent == true)
                {
                    var permitMenuinformationResponse = populateMenuFromCMVSSystem("O/O", context);
                    appMenusTupleList.Add(new Tuple<string, List<MenuListVo>>(permitMenuKey, permitMenuinformationResponse.MenuListVos));
                }
                isMenuassigned = true;
            }
            else
            {
                // The first call feeds the account check. The list is built only when the check
                // passes, from a second call to the same overload.
                var applicationMenuDict = getAllApplicationMenus(context.Role, context.UserLanguagePref);
                isMenuassigned = CheckAppAccountPresentOrNot(context, applicationMenuDict);
                if (isMenuassigned)
                {
                    foreach (var data in getAllApplicationMenus(context.Role, context.UserLanguagePref))
                    {
                        // Each map holds its list under Constants.MAP_MENU, and the cast expects
                        // that entry to be a List<MenuListVo>.
                        var menuListVos = (List<MenuListVo>)data.Value.get(Constants.MAP_MENU);
                        appMenusTupleList.Add(new Tuple<string, List<MenuListVo>>(data.Key, menuListVos));
                    }
                }
            }

            return appMenusTupleList;
        }
                
        /// <summary>
        /// Builds a dictionary from each cache key to the CelticMap returned by
        /// populateMenuInformation, with four ENT entries and one entry per present application.
        /// Dictionary.Add throws on a repeated key, so every suffix must differ.
        /// </summary>
        private Dictionary<string, CelticMap> getAllApplicationMenus(string role, string userLanguagePref)
        {
            logger.debug("Entering UserServiceImpl.getAllApplicationMenus().");

            Dictionary<string, CelticMap> applicationMenuDict = new Dictionary<string, CelticMap>();
            try
            {
                var menuCacheKeyWithRoleLanguageKey = Constants.Underscore + role + Constants.Underscore + userLanguagePref;
                var sideBarMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.SideBarSuffix + menuCacheKeyWithRoleLanguageKey;
                var headerRightMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.HeaderRightSuffix + menuCacheKeyWithRoleLanguageKey;
                var entMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.EntSuffix + menuCacheKeyWithRoleLanguageKey;
                var irpMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.IrpSuffix + menuCacheKeyWithRoleLanguageKey;
                var iftaMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.IftaSuffix + menuCacheKeyWithRoleLanguageKey;
                var ftaxMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.FuelTaxSuffix + menuCacheKeyWithRoleLanguageKey;
                var permitMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.PermitSuffix + menuCacheKeyWithRoleLanguageKey;
                var auditMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.AuditSuffix + menuCacheKeyWithRoleLanguageKey;
                var licenseMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.LicenseSuffix + menuCacheKeyWithRoleLanguageKey;
                var webprocessingMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.WebprocessingSuffix + menuCacheKeyWithRoleLanguageKey;

                CelticMap irpMenuInformation = null;
                CelticMap iftaMenuInformation = null;
                CelticMap ftaxMenuInformation = null;
                CelticMap permitMenuInformation = null;
                CelticMap auditMenuInformation = null;
                CelticMap licenseMenuInformation = null;

                // The four ENT lookups differ only in their two boolean flags: (true, false)
                // twice, then (false, false) and (false, true). The sidebar key gets the first
                // (true, false) result and the header key the second. The ENT key gets the (false,
                // false) result and the web-processing key the (false, true) result.
                CelticMap entMenuInformation = _applicationQueryService.populateMenuInformation(role, "ENT",true, false);
                CelticMap headerRightMenuInformation = _applicationQueryService.populateMenuInformation(role, "ENT", true, false);
                CelticMap sidebarMenuInformation = _applicationQueryService.populateMenuInformation(role, "ENT", false, false);
                CelticMap productMicroAppMenuInformation = _applicationQueryService.populateMenuInformation(role, "ENT", false, true);
                applicationMenuDict.Add(sideBarMenuKey, entMenuInformation);
                applicationMenuDict.Add(headerRightMenuKey, headerRightMenuInformation);
                applicationMenuDict.Add(entMenuKey, sidebarMenuInformation);
                applicationMenuDict.Add(webprocessingMenuKey, productMicroAppMenuInformation);

                if (Utility.Standard.Util.Constants.IsIRPAppPresent == true)
                {
                    irpMenuInformation = _applicationQueryService.populateMenuInformation(role, "IRP", false, false);
                    applicationMenuDict.Add(irpMenuKey, irpMenuInformation);
                }
                if (Utility.Standard.Util.Constants.IsIFTAAppPresent == true)
                {
                    iftaMenuInformation = _applicationQueryService.populateMenuInformation(role, "IFTA", false, false);
                    applicationMenuDict.Add(iftaMenuKey, iftaMenuInformation);
                }
                if (Utility.Standard.Util.Constants.IsFuelTaxAppPresent == true)
                {
                    ftaxMenuInformation = _applicationQueryService.populateMenuInformation(role, "FTAX", false, false);
                    applicationMenuDict.Add(ftaxMenuKey, ftaxMenuInformation);
                }
                if (Utility.Standard.Util.Constants.IsAuditAppPresent == true)
                {
                    auditMenuInformation = _applicationQueryService.populateMenuInformation(role, "AUDT", false, false);
                    applicationMenuDict.Add(auditMenuKey, auditMenuInformation);
                }
                if (Utility.Standard.Util.Constants.IsLicenseAppPresent == true)
                {
                    licenseMenuInformation = _applicationQueryService.populateMenuInformation(role, "LIC", false, false);
                    applicationMenuDict.Add(licenseMenuKey, licenseMenuInformation);
                }
                if (Utility.Standard.Util.Constants.IsPermitAppPresent == true)
                {
                    permitMenuInformation = _applicationQueryService.populateMenuInformation(role, "O/O", false, false);
                    applicationMenuDict.Add(permitMenuKey, permitMenuInformation);
                }
            }
            catch (Exception e)
            {
                logger.error("Exception in UserServiceImpl.getAllApplicationMenus()." + e.Message);
                // Logged and rethrown, wrapped with the original message.
                throw new Exception("Exception in UserServiceImpl.getAllApplicationMenus():" + e.Message, e);
            }

            logger.debug("Exiting UserServiceImpl.getAllApplicationMenus().");
            return applicationMenuDict;
        }

        /// <summary>
        /// Uses the same key set as the private getAllApplicationMenus, but reads each list from
        /// the cache instead of the menu service, so loadMenu can run the account check without new
        /// lookups. A key missing from the cache gives a map whose menu entry is null.
        /// </summary>
        private Dictionary<string, CelticMap> getMenuDictFromMenuCache(string role, string userLanguagePref)
        {
            Dictionary<string, CelticMap> applicationMenuDict = new Dictionary<string, CelticMap>();
            var menuCacheKeyWithRoleLanguageKey = Constants.Underscore + role + Constants.Underscore + userLanguagePref;
            var sideBarMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.SideBarSuffix + menuCacheKeyWithRoleLanguageKey;
            var headerRightMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.HeaderRightSuffix + menuCacheKeyWithRoleLanguageKey;
            var entMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.EntSuffix + menuCacheKeyWithRoleLanguageKey;
            var irpMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.IrpSuffix + menuCacheKeyWithRoleLanguageKey;
            var iftaMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.IftaSuffix + menuCacheKeyWithRoleLanguageKey;
            var ftaxMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.FuelTaxSuffix + menuCacheKeyWithRoleLanguageKey;
            var permitMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.PermitSuffix + menuCacheKeyWithRoleLanguageKey;
            var auditMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.AuditSuffix + menuCacheKeyWithRoleLanguageKey;
            var licenseMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.LicenseSuffix + menuCacheKeyWithRoleLanguageKey;
            var webprocessingMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.WebprocessingSuffix + menuCacheKeyWithRoleLanguageKey;

            applicationMenuDict.Add(sideBarMenuKey, createCelticMapMenuFromCache(sideBarMenuKey));
            applicationMenuDict.Add(headerRightMenuKey, createCelticMapMenuFromCache(headerRightMenuKey));
            applicationMenuDict.Add(webprocessingMenuKey, createCelticMapMenuFromCache(webprocessingMenuKey));
            applicationMenuDict.Add(entMenuKey, createCelticMapMenuFromCache(entMenuKey));
            if (Utility.Standard.Util.Constants.IsIRPAppPresent == true)
            {
                applicationMenuDict.Add(irpMenuKey, createCelticMapMenuFromCache(irpMenuKey)); ;
            }
            if (Utility.Standard.Util.Constants.IsIFTAAppPresent == true)
            {
                applicationMenuDict.Add(iftaMenuKey, createCelticMapMenuFromCache(iftaMenuKey)); ;
            }
            if (Utility.Standard.Util.Constants.IsFuelTaxAppPresent == true)
            {
                applicationMenuDict.Add(ftaxMenuKey, createCelticMapMenuFromCache(ftaxMenuKey)); ;
            }
            if (Utility.Standard.Util.Constants.IsAuditAppPresent == true)
            {
                applicationMenuDict.Add(auditMenuKey, createCelticMapMenuFromCache(auditMenuKey)); ;
            }
            if (Utility.Standard.Util.Constants.IsLicenseAppPresent == true)
            {
                applicationMenuDict.Add(licenseMenuKey, createCelticMapMenuFromCache(licenseMenuKey)); ;
            }
            if (Utility.Standard.Util.Constants.IsPermitAppPresent == true)
            {
                applicationMenuDict.Add(permitMenuKey, createCelticMapMenuFromCache(permitMenuKey)); ;
            }
            return applicationMenuDict;
        }

        private CelticMap createCelticMapMenuFromCache(string menuKey)
        {
            // Wraps the cached list in a map with a successful status, using the same shape as the
            // results of populateMenuInformation: the menu list sits under Constants.MAP_MENU.
            CelticMap map = new CelticHashMap();
            var menuListVo = _CacheManager.GetData<List<MenuListVo>>(menuKey);
            map.put(Constants.MAP_MENU, menuListVo);
            map.setSuccessfulStatus();
            return map;
        }

        /// <summary>
        /// This method is used to check whether the Account present for the applications or not.
        /// </summary>
        private bool CheckAppAccountPresentOrNot(SessionContext context, Dictionary<string, CelticMap> applicationMenuDict)
        {
            // Returns true when the first sidebar entry is a real menu. Before that test, for
            // external users in a web role whose account number is above zero, it asks the
            // customer data whether the account has IRP, IFTA, fuel tax and permits. For each
            // missing one, that application's menu in the dictionary is replaced with only its New
            // Account items, or with an empty list.
            var menuCacheKeyWithRoleLanguageKey = Constants.Underscore + context.Role + Constants.Underscore + context.UserLanguagePref;
            var sideBarMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.SideBarSuffix + menuCacheKeyWithRoleLanguageKey;
            bool isAccountPresent = false;

            // The four New Account flags start as true. One is cleared only for a missing
            // application whose menu has no New Account tab.
            context.isIrpNewAccountAssigned = true;
            context.isIftaNewAccountAssigned = true;
            context.isFtaxNewAccountAssigned = true;
            context.isPermitNewAccountAssigned = true;
            // Outside the web-user branch these keep the global application switches and are
            // passed to GetSideBar unchanged.
            var IsIRPAppPresent = Utility.Standard.Util.Constants.IsIRPAppPresent;
            var IsIFTAAppPresent = Utility.Standard.Util.Constants.IsIFTAAppPresent;
            var IsFuelTaxAppPresent = Utility.Standard.Util.Constants.IsFuelTaxAppPresent;
            var IsPermitAppPresent = Utility.Standard.Util.Constants.IsPermitAppPresent;
            var isSubmitPending = false;

            // WebUserRole is a comma-separated list, and only the whole string is trimmed before
            // it is split. An internal user, a role outside the list or an account number of zero
            // skips the per-application checks.
            if (!context.IsInternal && Utility.Standard.Util.Constants.UtilSettings.WebUserRole.ToString().Trim().Split(',').Contains(context.Role) && context.AccountNumber > 0)
            {
                var irpMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.IrpSuffix + menuCacheKeyWithRoleLanguageKey;
                var iftaMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.IftaSuffix + menuCacheKeyWithRoleLanguageKey;
                var ftaxMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.FuelTaxSuffix + menuCacheKeyWithRoleLanguageKey;
                var permitMenuKey = CacheKey.CachePattern.MenuPattern + CacheKey.PermitSuffix + menuCacheKeyWithRoleLanguageKey;

                foreach (var data in applicationMenuDict)
                {
                    if (StringUtil.equalsIgnoreCase(data.Key, irpMenuKey))
                    {
                        // The IRP check uses the context's AccountNumber. A true result leaves the
                        // IRP menu untouched.
                        IsIRPAppPresent = _CustomerMergeDao.checkIrpClientDto(context.AccountNumber);
                        var menuListVo = (List<MenuListVo>)data.Value.get(Constants.MAP_MENU);
                        if (IsIRPAppPresent == false)
                        {
                            isSubmitPending = false;
                            var updatedMenuListVo = new List<MenuListVo>();

                            // The menu keeps its New Account entries only if some submenu tab is
                            // named New Account, compared ignoring case, and GetMenu then strips
                            // the other submenus. Without such a tab the application gets an empty
                            // menu and its New Account flag is cleared.
                            if (menuListVo.Exists(a => a.MenuList.Exists(b => StringUtil.equalsIgnoreCase(b.TabName, "New Account"))) == true)
                            {
                                GetMenu(menuListVo, updatedMenuListVo, isSubmitPending, "New Account");
                            }
                            else
                            {
                                context.isIrpNewAccountAssigned = false;
                            }
                            // The map inside the dictionary is updated in place, so the caller
                            // sees the trimmed menu through the same dictionary.
                            data.Value.put(Constants.MAP_MENU, updatedMenuListVo);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(data.Key, iftaMenuKey))
                    {
                        IsIFTAAppPresent = _CustomerMergeDao.checkIftaClientDto(context.AccountNumber);
                        var menuListVo = (List<MenuListVo>)data.Value.get(Constants.MAP_MENU);
                        if (IsIFTAAppPresent == false)
                        {
                            isSubmitPending = false;
                            var updatedMenuListVo = new List<MenuListVo>();

                            if (menuListVo.Exists(a => a.MenuList.Exists(b => StringUtil.equalsIgnoreCase(b.TabName, "New Account"))) == true
                                || isSubmitPending == true)
                            {
                                GetMenu(menuListVo, updatedMenuListVo, isSubmitPending, "New Account");
                            }
                            else
                            {
                                context.isIftaNewAccountAssigned = false;
                            }
                            data.Value.put(Constants.MAP_MENU, updatedMenuListVo);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(data.Key, ftaxMenuKey))
                    {
                        // Fuel tax presence is checked with checkAccountDtoFTAX, and the rest
                        // follows the IRP branch.
                        IsFuelTaxAppPresent = _CustomerMergeDao.checkAccountDtoFTAX(context.AccountNumber);
                        var menuListVo = (List<MenuListVo>)data.Value.get(Constants.MAP_MENU);
                        if (IsFuelTaxAppPresent == false)
                        {
                            isSubmitPending = false;
                            var updatedMenuListVo = new List<MenuListVo>();

                            if (menuListVo.Exists(a => a.MenuList.Exists(b => StringUtil.equalsIgnoreCase(b.TabName, "New Account"))) == true)
                            {
                                GetMenu(menuListVo, updatedMenuListVo, isSubmitPending, "New Account");
                            }
                            else
                            {
                                context.isFtaxNewAccountAssigned = false;
                            }
                            data.Value.put(Constants.MAP_MENU, updatedMenuListVo);
                        }
                    }
                    else if (StringUtil.equalsIgnoreCase(data.Key, permitMenuKey))
                    {
                        // Permit presence is checked with checkAccountDtoPermits against the same
                        // account number.
                        IsPermitAppPresent = _CustomerMergeDao.checkAccountDtoPermits(context.AccountNumber);
                        var menuListVo = (List<MenuListVo>)data.Value.get(Constants.MAP_MENU);
                        if (IsPermitAppPresent == false)
                        {
                            isSubmitPending = false;
                            var updatedMenuListVo = new List<MenuListVo>();

                            if (menuListVo.Exists(a => a.MenuList.Exists(b => StringUtil.equalsIgnoreCase(b.TabName, "New Account"))) == true)
                            {
                                GetMenu(menuListVo, updatedMenuListVo, isSubmitPending, "New Account");
                            }
                            else
                            {
                                context.isPermitNewAccountAssigned = false;
                            }
                            data.Value.put(Constants.MAP_MENU, updatedMenuListVo);
                        }
                    }

                }


            }
            // Finds the sidebar map by exact key. The dictionary is expected to contain it, and
            // both builders add it.
            var data1 = applicationMenuDict.Where(a => a.Key == sideBarMenuKey).ToDictionary(a => a.Key, a => a.Value).FirstOrDefault().Value;
            var sideBarMenus = (List<MenuListVo>)data1.get(Constants.MAP_MENU);
            // Removes the pending tabs for applications the account lacks before the first-entry
            // test.
            GetSideBar(sideBarMenus, IsIRPAppPresent, IsIFTAAppPresent, IsFuelTaxAppPresent, IsPermitAppPresent);
            if (sideBarMenus.Count > 0)
            {
                var firstData = sideBarMenus.FirstOrDefault();
                // Example: a first sidebar entry with TabName "SUPPORT" gives false even if it has
                // submenus. An entry with FunctionId 5, or with one submenu, gives true.
                if (firstData.TabName != "SUPPORT" && firstData.TabName != "SIDEBAR_TABS")
                {
                    if ((firstData.FunctionId != null && firstData.FunctionId > 0) || (firstData.MenuList != null && firstData.MenuList.Count > 0))
                    {
                        isAccountPresent = true;
                    }
                }
            }

            return isAccountPresent;
        }

        /// <summary>
        /// Stores each list under its key only when the cache holds nothing there, so existing
        /// entries are never overwritten. The new list for a key that is already cached is
        /// discarded.
        /// </summary>
        public void cacheMenus(List<Tuple<string, List<MenuListVo>>> appMenuTupleList)
        {
            logger.debug("Entering UserServiceImpl.cacheMenus().");
            try
            {
                //Caching the application menus.
                foreach (var data in appMenuTupleList)
                {
                    var appMenu = _CacheManager.GetData<List<MenuListVo>>(data.Item1);
                    if (appMenu == null)
                    {
                        _CacheManager.SetData(data.Item1, data.Item2);
                    }
                }
            }
            catch (Exception e)
            {
                logger.error("Exception in UserServiceImpl.cacheMenus()." + e.Message);
                throw new Exception("Exception in UserServiceImpl.cacheMenus():" + e.Message, e);
            }
            logger.debug("Exiting UserServiceImpl.cacheMenus().");
        }

        /// <summary>
        /// Collects the user and customer widgets assigned to the user's role.
        /// </summary>
        /// <param name="context"></param>
        private void AddUserAndCustomerWidgets(SessionContext context)
        {
            // Clears IsPermitDynamicMenuBind when permits are switched on. It then builds two
            // "##"-joined strings of widget types: the user widgets and the customer widgets that
            // the role offers and the user has chosen.
            if (Utility.Standard.Util.Constants.IsPermitAppPresent == true)
            {
                context.IsPermitDynamicMenuBind = false;
            }
            var allWidgetLists = _MvUserWidgetDao.getCdWidgetDto();
            var roleWidges = _MvRoleWidgetDao.getMvRoleWidgetDtoList(context.RoleId);

            // A role widget counts as a user widget when the widget catalogue has an entry of the
            // same type with VwLoc U, and as a customer widget when it has one with VwLoc C. Both
            // comparisons ignore case, so a type with both entries lands in both lists.
            List<MvRoleWidgetDto> userTagDetails = (from a in roleWidges
                                                    where allWidgetLists.Any(b => StringUtil.equalsIgnoreCase(b.VwLoc, "U")
                                                    && StringUtil.equalsIgnoreCase(b.WidgetType, a.WidgetType))
                                                    select a).ToList();

            List<MvRoleWidgetDto> customerTagDetails = (from a in roleWidges
                                                        where allWidgetLists.Any(b => StringUtil.equalsIgnoreCase(b.VwLoc, "C") && StringUtil.equalsIgnoreCase(b.WidgetType, a.WidgetType))
                                                        select a).ToList();



            var userWidgetList = new List<string>();
            var customerWidgetList = new List<string>();
            foreach (var userTagDetail in userTagDetails)
            {
                // One lookup per role widget, keeping only the widgets the user has a row for.
                // Example: the role offers user widgets A and B and the user has only B, so
                // UserWidgetList becomes "B"; if both are kept it is "A##B".
                var userWidget = _MvUserWidgetDao.getuserWidgetDto(context.UserId, userTagDetail.WidgetType);
                if (userWidget != null)
                {
                    userWidgetList.Add(userWidget.WidgetType);
                }
            }
            context.UserWidgetList = StringUtil.join(userWidgetList.ToArray(), "##");

            foreach (var userTagDetail in customerTagDetails)
            {
                // The same per-user lookup for customer widgets; the joined result goes to
                // CustomerWidgetList.
                var customerWidget = _MvUserWidgetDao.getuserWidgetDto(context.UserId, userTagDetail.WidgetType);
                if (customerWidget != null)
                {
                    customerWidgetList.Add(customerWidget.WidgetType);
                }
            }
            context.CustomerWidgetList = StringUtil.join(customerWidgetList.ToArray(), "##");
        }

        /// <summary>
        /// Get the role based menu and which has sub menu and no sub menu, based on submit and pending 
        /// </summary>
        private static void GetMenu(List<MenuListVo> IrpmenuListVos, List<MenuListVo> menuUpdated, bool isSubmitPending, String newAccountTabName)
        {
            // Appends to menuUpdated the top-level menus that contain the given tab, each cut down
            // to that tab. When isSubmitPending is true, it then appends, unchanged, the menus
            // that contain a Submit or Pending tab. Example: menu X with New Account and Renew
            // becomes X with only New Account, and menu Y with only Renew is dropped. The MenuList
            // of each kept menu is changed in place.
            var menusWithSubMenus = new List<MenuListVo>();
            var menusWithNoSubMenus = new List<MenuListVo>();

            if (isSubmitPending == true)
            {
                menusWithNoSubMenus = IrpmenuListVos.Where(a => a.MenuList.Any(b => StringUtil.equalsIgnoreCaseOr(b.TabName, new[] { UserQueryService.SUBMIT, UserQueryService.PENDING }))).ToList();
            }
            // Selection here compares tab names exactly, case included, while the stripping below
            // ignores case.
            menusWithSubMenus = IrpmenuListVos.Where(a => a.MenuList.Any(b => b.TabName == newAccountTabName)).ToList();

            foreach (var menuItem in menusWithSubMenus)
            {
                // Removals are collected first because a list cannot be changed while it is being
                // enumerated.
                var removeList = new List<MenuListVo>();
                foreach (var subMenu in menuItem.MenuList)
                {
                    if (!StringUtil.equalsIgnoreCase(subMenu.TabName, newAccountTabName))
                    {
                        removeList.Add(subMenu);
                    }
                }

                foreach (var remove in removeList)
                {
                    menuItem.MenuList.Remove(remove);
                }
            }

            menuUpdated.AddRange(menusWithSubMenus);
            menuUpdated.AddRange(menusWithNoSubMenus);
        }

        /// <summary>
        /// Removes pending tabs from every sidebar menu when the matching account is missing. IRP
        /// Web Pending goes when IRP is missing. IFTA/Fuel Web Pending goes only when both IFTA and
        /// fuel tax are missing. Permits Web Pending goes when permits are missing. With all four
        /// present nothing changes.
        /// </summary>
        private static void GetSideBar(List<MenuListVo> sideBarMenus, bool isIrpAccountPresent, bool isIftaAccountPresent, bool isFtAccountPresent, bool isPermitAccountPresent)
        {
            if ((isIrpAccountPresent == false || isIftaAccountPresent == false || isFtAccountPresent == false) || isPermitAccountPresent == false)
            {
                var menusWithNoSubMenus = new List<MenuListVo>();
                foreach (var sideBarMenu in sideBarMenus)
                {
                    foreach (var sideBarSubMenu in sideBarMenu.MenuList)
                    {
                        if ((StringUtil.equalsIgnoreCase(sideBarSubMenu.TabName, IRPPENDING) && !isIrpAccountPresent)
                            || (StringUtil.equalsIgnoreCase(sideBarSubMenu.TabName, IFTAFTAXENDING) && !isIftaAccountPresent && !isFtAccountPresent)
                            || (StringUtil.equalsIgnoreCase(sideBarSubMenu.TabName, PERMITPENDING) && !isPermitAccountPresent))
                        {
                            menusWithNoSubMenus.Add(sideBarSubMenu);
                        }
                    }
                }

                // Removal happens after the scan, and each collected tab is removed from the list
                // of every sidebar menu, not only the one it was found in.
                foreach (var sideBarMenu in menusWithNoSubMenus)
                {
                    foreach (var sub in sideBarMenus)
                    {
                        sub.MenuList.Remove(sideBarMenu);
                    }
                }
            }
        }

        /// <summary>
        /// Requests the menu for one application type, role and language through the UIC connector,
        /// using the CMVSUserService interface, the PopulateMenuInfo operation and the PAYMENT
        /// entity. The response DTO is cast to MenuInformationResponse, so a response of another
        /// type throws InvalidCastException.
        /// </summary>
        private MenuInformationResponse populateMenuFromCMVSSystem(string applicationType, SessionContext context)
        {
            MenuInformationRequest menuInformationRequest = new MenuInformationRequest()
            {
                ApplicationType = applicationType,
                UserRole = context.Role,
                UserLanguagePref = context.UserLanguagePref
            };

            UICInput uicInput = new UICInput
            {
                ParameterDto = menuInformationRequest,
                InterfaceName = "CMVSUserService",
                OperationName = "PopulateMenuInfo",
                UNAME = context.UserId,
                Enitity = Utility.Standard.Util.Constants.Entity.PAYMENT
            };
            UICOutput uICOutput = this._IUICConnector.execute(uicInput, context);

            MenuInformationResponse menuInformationResponse = (MenuInformationResponse)uICOutput.ResponseDto;
            return menuInformationResponse;
        }
        #endregion
        /// <summary>
        /// For IRP cards, narrows the card menu when the CAN is not an IRP client. Menus with a New
        /// Account item keep only their New Account items, and the other menus are dropped.
        /// isIrpNewAccountAssigned ends true when the CAN is an IRP client or a New Account item is
        /// kept. For other application types the menu list is replaced by an unchanged copy.
        /// </summary>
        public void CheckAppAccountforMenuAssignment(SessionContext context, GenMenus cardmenu)
        {
            context.isIrpNewAccountAssigned = false;
            var IsIRPAppPresent = Utility.Standard.Util.Constants.IsIRPAppPresent;
            var submenus = new List<GenMenus.Menu>();
            // Changes go to copies, so the original lists can still be enumerated while items are
            // removed.
            submenus.AddRange(cardmenu.Menus);
            foreach (var data in cardmenu.Menus)
            {
                if (StringUtil.equalsIgnoreCase(context.ApplicationType, "IRP"))
                {
                    // The client check runs once per menu, each time with the same CAN.
                    IsIRPAppPresent = _CustomerMergeDao.checkIrpClientDto(context.Can);

                    if (IsIRPAppPresent == false)
                    {
                        // Menus are picked by En_Text, and items are kept by TabDesc, both
                        // compared with New Account ignoring case.
                        if (data.MenuItems.Exists(a => StringUtil.equalsIgnoreCase(a.En_Text, "New Account")) == true)
                        {
                            var dataMenu = new List<GenMenus.MenuItem>();
                            dataMenu.AddRange(data.MenuItems);

                            foreach (var cardmenuitems in data.MenuItems)
                            {
                                if (!StringUtil.equalsIgnoreCase(cardmenuitems.TabDesc, "New Account"))
                                {
                                    dataMenu.Remove(cardmenuitems);
                                }
                                else
                                {
                                    context.isIrpNewAccountAssigned = true;
                                }
                            }
                            data.MenuItems = dataMenu;
                        }
                        else
                        {
                            // A menu without a New Account item is removed from the copy for a CAN
                            // that is not an IRP client.
                            submenus.Remove(data);
                        }
                    }
                    else
                    {
                        context.isIrpNewAccountAssigned = true;
                    }
                }

                // Assigning inside the loop does not disturb the running foreach, which keeps
                // enumerating the list it started with.
                cardmenu.Menus = submenus;

            }
        }
    }
}
