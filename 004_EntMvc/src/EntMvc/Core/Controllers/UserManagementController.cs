/*
 * Routes user-management pages to their handlers, and carries the change-of-location flow and the
 * create-user entry point. ProcessRequest maps a DisplayPage value to a Handle method. Each
 * handler binds the posted form into a fresh CreateUserVM and clears ModelState. On a postback it
 * then picks an action by form_button_Name; otherwise it shows the first screen. The
 * change-of-location actions read and write the shared webContext session values (role, role id,
 * role description, location, office) and reload the menu through the user query service, putting
 * the earlier role back when the switch fails. Office lists come from the user's locations,
 * without expired ones and checked against the RestrictOffice setting.
 */
using EntMvc.Core.ActionFilters;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using EntUICOutbound.Standard.Service.IQuery;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;

using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ActionConstraints;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Claims;

using Unity;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models.UserManagement;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers
{
    public partial class UserManagementController : BaseController
    {
        #region Properties
        /// <summary>
        /// Static, so other code can name this controller without an instance.
        /// </summary>
        public static string ControllerName { get { return "UserManagement"; } }
        private readonly MvUserSecurityDao _MvUserSecurityDao;
        private readonly IMvRoleQueryService _MvRoleQueryService;
        private readonly IMvUserRoleQueryService _MvUserRoleQueryService;
        private readonly IMvUserCommandService _MvUserCommandService;
        private readonly IEntClientQueryService _entClientQueryService;
        private readonly ServiceUtil _ServiceUtil;
        private readonly EntGenerateReport _EntGenerateReport;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMvUserSessionCommandService _mvUserSessionCommandService;
        private readonly IMvUserSessionQueryService _mvUserSessionQueryService;
        private readonly ICustomerMergeQueryService _customerMergeQueryService;
        private readonly ICommentQueryService _CommentQueryService;
        private readonly ICdJurQueryService _cdJurQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly IMvUserSecurityQueryService _MvUserSecurityQueryService;
        private readonly IUserQueryService _userQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly ICorrespondenceQueryService _CorrespondenceQueryService;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;
        private readonly BasePageController _BasePageController;
        private readonly IIRPQueryService _irpQueryService;
        private readonly Authenticator _Authenticator;

        private readonly ICoreUtil _CoreUtil;
        private readonly HtmlHelper<CreateUserVM> _HtmlHelperCreateUserVM;
        private readonly ICacheManager _CacheManager;
        private readonly IUtilSettings utilSettings;
        /// <summary>
        /// Public field that starts as true.
        /// </summary>
        public bool isUserExistAD = true;
        #endregion
        #region Constructors
        /// <summary>
        /// Every dependency is passed in. The ones BaseController needs are sent on to base, and
        /// the rest are kept in readonly fields. mcsSessionActivityCommandService goes to both.
        /// </summary>
        public UserManagementController(IEntClientQueryService iEntClientQueryService,
            ServiceUtil serviceUtil,
            EntGenerateReport entGenerateReport,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            IMvUserSessionCommandService mvUserSessionCommandService,
            IMvUserSessionQueryService mvUserSessionQueryService,
             ICustomerMergeQueryService customerMergeQueryService,
             ICommentQueryService commentQueryService,
             ICdJurQueryService cdJurQueryService,
             ICodeTableQueryService codeTableQueryService,
             IMvUserQueryService mvUserQueryService,
             IMvUserCommandService mvUserCommandService,
             IMvUserSecurityQueryService mvUserSecurityQueryService,
             IMvUserRoleQueryService mvUserRoleQueryService,
             IUserQueryService userQueryService,
             ICdLocationQueryService cdLocationQueryService,
             ICorrespondenceQueryService correspondenceQueryService,
             ICorrespondenceCommandService correspondenceCommandService,
             IMvRoleQueryService mvRoleQueryService,
             BasePageController basePageController,
             IIRPQueryService irpQueryService,
             IUtilSettings utilSettings,
             IHttpContextAccessor httpContextAccessor,
             Authenticator authenticator,
             IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            ICoreUtil coreUtil,
            HtmlHelper<CreateUserVM> htmlHelperCreateUserVM,
            ICacheManager cacheManager,
            IWebHostEnvironment webHostEnvironment,
            MvUserSecurityDao MvUserSecurityDao) 
            : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _MvRoleQueryService = mvRoleQueryService;
            _CorrespondenceCommandService = correspondenceCommandService;
            _CorrespondenceQueryService = correspondenceQueryService;
            _MvUserSecurityQueryService = mvUserSecurityQueryService;
            _MvUserCommandService = mvUserCommandService;
            _MvUserQueryService = mvUserQueryService;
            _CodeTableQueryService = codeTableQueryService;

            _entClientQueryService = iEntClientQueryService;
            _ServiceUtil = serviceUtil;
            _EntGenerateReport = entGenerateReport;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mvUserSessionCommandService = mvUserSessionCommandService;
            _mvUserSessionQueryService = mvUserSessionQueryService;
            _CommentQueryService = commentQueryService;
            _cdJurQueryService = cdJurQueryService;
            _MvUserRoleQueryService = mvUserRoleQueryService;
            _userQueryService = userQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _BasePageController = basePageController;
            _irpQueryService = irpQueryService;
            _Authenticator = authenticator;
            _CoreUtil = coreUtil;
            _HtmlHelperCreateUserVM = htmlHelperCreateUserVM;
            _customerMergeQueryService = customerMergeQueryService;
            _MvUserSecurityDao = MvUserSecurityDao;
            _CacheManager = cacheManager;
            this.utilSettings = utilSettings;
        }

        #endregion
        /// <summary>
        /// ServiceFilter gets OverrideAuthenticateFilter from the service container. Every listed
        /// page id maps to one handler, and several ids share one: for example DisplayPage168,
        /// RenderResetPasswordPage and CaravanReset all go to HandleResetPassword.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult actionResult;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.DisplayPage147:
                case ControllerConstants.DisplayPage.CreateUser: // UpdateMobileUser, UPDATE_PROFILE
                case ControllerConstants.DisplayPage.CreateUserScreen: // UpdateUser (UPDATE_PROFILE, the user picked)
                    actionResult = HandleCreateUser(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.DisplayPage148:
                    actionResult = HandleCreateUserView(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.DisplayPage164:
                    actionResult = HandleUpdateUser(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.DisplayPage168:
                case ControllerConstants.DisplayPage.RenderResetPasswordPage: // the sign-in's reset on first login (UserQueryService)
                case ControllerConstants.DisplayPage.CaravanReset: // ForgotPassword_Proceed with the secret question
                    actionResult = HandleResetPassword(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.DisplayPage204:
                case ControllerConstants.DisplayPage.MODIFY_PASS_CINIC_FORGET_PWD_PAGE: // LoginController's forgot-password link (the page CustomAuthorize lets a signed-out user open)
                case ControllerConstants.DisplayPage.RenderForgottenPasswordPage: // the sign-in, on an expired password (UserQueryService)
                    actionResult = HandleForgotPassword(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.DisplayPage307:
                case ControllerConstants.DisplayPage.USER_LOC_ID: // LoginController: a user of several locations
                case ControllerConstants.DisplayPage.UserProfile: // GeneralController.Disclaimer_Agree, likewise
                case ControllerConstants.DisplayPage.ChangeLocation: // after a password reset without an office
                    actionResult = HandleChangeLocation(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.DisplayPage350:
                    actionResult = HandleUserReports(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.DisplayPage149:
                case ControllerConstants.DisplayPage.MobileCreateUser: // UpdateMobileUser_Select
                    actionResult = HandleMobileCreateUser(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.DisplayPage150:
                    actionResult = HandleMobileCreateUserView(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.DisplayPage165:
                    actionResult = HandleMobileUpdateUser(incommingFormCollection);
                    break;
                // A page id not listed here gives a null result.
                default:
                    actionResult = null;
                    break;
            }
            return actionResult;
        }

        [NonAction]
        public ActionResult HandleChangeLocation(IFormCollection incommingFormCollection)
        {
            CreateUserVM createUserVM = new CreateUserVM();
            ActionResult actionResult = null;
            // Waits on the async binder so this synchronous action has the posted values,
            // including form_button_Name for the switch below.
            TryUpdateModelAsync(createUserVM).Wait();
            // Drops binding errors so they don't show as validation messages on the page; the
            // actions add their own errors to ModelState later.
            ModelState.Clear();
            if (IsPostBack)
            {
                // A button name not matched here leaves actionResult null.
                switch (createUserVM.form_button_Name)
                {
                    case Buttons.CHANGE_LOCATION_PROCEED:
                        actionResult = ChangeLocation_Proceed(createUserVM);
                        break;
                    case Buttons.CHANGE_LOCATION_INIT:
                        actionResult = ChangeLocation_Init(createUserVM);
                        break;
                    case Buttons.CHANGE_LOCATION_QUIT:
                        actionResult = ChangeLocation_Quit();
                        break;
                }
            }
            else
            {
                // A first request, not a postback, shows the starting screen.
                actionResult = ChangeLocation_Init(createUserVM);
            }
            return actionResult;
        }

        [NonAction]
        public ActionResult ChangeLocation_Proceed(CreateUserVM model)
        {
            ActionResult actionResult = null;
            AppErrors appErrors = new AppErrors();
            // Finds the user's role at the chosen service location as of now. Null means no role
            // there: the page is shown again with the office list rebuilt and no error added.
            MvUserRoleDto mvUserRoleDto = _MvUserRoleQueryService.getUserRoleByUserIdLocIdEffDt(webContext.UserId, model.SrvcLocation, DateTime.Now);
            // Both bound lists are emptied before they are rebuilt. setOfficeLocationsToModel
            // replaces SrvcLocationList, while DefaultLocationList stays empty.
            model.SrvcLocationList.Clear();
            model.DefaultLocationList.Clear();
            setOfficeLocationsToModel(model);
            // Keeps the current role, role id and description so they can be put back if the
            // switch fails.
            string role = webContext.Role;
            var roleId = webContext.RoleId;
            var roleDesc = webContext.RoleDesc;
            // The change-location page is the default result; only a switch with no errors
            // replaces it with Quit().
            actionResult = View(ControllerConstants.DisplayPage.DisplayPage307.ToString(), model);
            if (mvUserRoleDto != null)
            {
                MvRoleDto mvRoleDto = _MvRoleQueryService.getMvRoleDto(mvUserRoleDto.RoleId);
                // A role flagged disabled stops the switch with message ENTCLT63.
                if (mvRoleDto.RoleDisabledF.Equals("Y"))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT63").getMessage());
                }
                else
                {
                    CdLocationDto cdLocationDto = _CdLocationQueryService.getCdLocationDto(mvUserRoleDto.LocId);
                    // A location counts as expired when it has an expiry date (not MinValue) on or
                    // before today, so one expiring today is already refused, just as the office
                    // list leaves it out.
                    if (cdLocationDto != null && cdLocationDto.CdExpDt != DateTime.MinValue && cdLocationDto.CdExpDt <= DateTime.Today)
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN5014)
                            , new[] { cdLocationDto.LocName }));
                    }
                    else if (cdLocationDto != null && cdLocationDto.OffType != "D")
                    {
                        // This is reached only for a location record that is found, not expired,
                        // and whose OffType is not "D". The new role goes onto webContext first so
                        // the SessionContext given to loadMenu carries it.
                        webContext.Role = mvRoleDto.RoleName;
                        webContext.RoleId = mvRoleDto.RoleId;
                        webContext.RoleDesc = mvRoleDto.RoleDesc;
                        SessionContext sesionContext = webContext.ToSessionContext();
                        bool menuLoaded = _userQueryService.loadMenu(sesionContext);
                        if (!menuLoaded)
                        {
                            // When no menu loads, the role is cleared and ENTCLT191 is added; the
                            // saved role is put back further down if one was set.
                            webContext.Role = null;
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT191"));
                        }
                        else
                        {
                            // Copies the session context back onto webContext after a successful
                            // menu load.
                            webContext.FromSessionContextVO(sesionContext);
                        }
                    }
                    else
                    {
                        // A missing location record or an office of type "D" ends here with
                        // ENTUSER45.
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER45"));
                    }
                }
                // A null from extractErrors is taken to mean no errors were collected.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // Commits the switch: the role fields again, plus LocId and OfficeId, which is
                    // the location id as a string.
                    webContext.Role = mvRoleDto.RoleName;
                    webContext.RoleId = mvUserRoleDto.RoleId;
                    webContext.RoleDesc = mvRoleDto.RoleDesc;
                    webContext.LocId = mvUserRoleDto.LocId;
                    webContext.OfficeId = mvUserRoleDto.LocId.ToString();
                    // When the flow did not come from login (compared ignoring case), ENTUSER62,
                    // built with a false flag, is added to the local errors and also to
                    // webContext.AppErrors. Coming from login, no message is added.
                    if (!StringUtil.equalsIgnoreCase(webContext.FromProgram, "Login"))
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTUSER62").Message, false));
                        webContext.AppErrors.AddAppErrors(appErrors);
                    }
                    actionResult = Quit();
                }
                else
                {
                    // Puts back the saved role and reloads its menu, but only if a role was set
                    // before the attempt. Otherwise webContext keeps what the failed branch left,
                    // such as a null Role.
                    if (StringUtil.isNotBlank(role))
                    {
                        webContext.Role = role;
                        webContext.RoleId = roleId;
                        webContext.RoleDesc = roleDesc;
                        _userQueryService.loadMenu(webContext.ToSessionContext());
                    }
                }
            }
            // Copies all collected errors into ModelState on every path, including success with
            // the ENTUSER62 message.
            _CoreUtil.setModelErrors(appErrors, ModelState);
            return actionResult;
        }

        [NonAction]
        public ActionResult ChangeLocation_Init(CreateUserVM model)
        {
            // The model passed in is replaced, so nothing posted carries over to the first screen.
            model = new CreateUserVM();
            List<string> disableList = new List<string>();
            List<string> hiddenList = new List<string>();
            model.UserId = webContext.UserId;
            // UserId is shown disabled, because here it always comes from the session.
            disableList.Add("UserId");
            setOfficeLocationsToModel(model);
            model.setDisableProp(disableList);
            return View(ControllerConstants.DisplayPage.DisplayPage307.ToString(), model);
        }

        private void setOfficeLocationsToModel(CreateUserVM model)
        {
            // Loads the user by the model's UserId. In ChangeLocation_Init that is the session
            // user; in ChangeLocation_Proceed it is the bound form value.
            MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(model.UserId);
            // A missing user yields an empty office list.
            List<CdLocationDto> cdLocationDtos = mvUserDto != null ? _CdLocationQueryService.getCdLocationGivenUserId(mvUserDto.UserId) : new List<CdLocationDto>();
            // RestrictOffice is a comma-separated setting, split into entries that are upper-cased
            // here.
            var setRestrictedOffice = Constants.UtilSettings.RestrictOffice.Split(',').ToList();
            setRestrictedOffice = setRestrictedOffice.Select(x => x.ToUpper()).ToList();
            // Keeps offices with no expiry date (DateTime.MinValue) or whose expiry date is after
            // today; an office expiring today counts as closed, as in the change of location.
            cdLocationDtos = cdLocationDtos.Where(x => x.CdExpDt == DateTime.MinValue || x.CdExpDt.Date > DateTime.Today).Select(x => x).ToList();
            Dictionary<string, string> hshOfficeloc = new Dictionary<string, string>();
            foreach (CdLocationDto cdLocationDto in cdLocationDtos)
            {
                // Each office that matches no restricted entry is added. Dictionary.Add throws
                // ArgumentException if two offices share a LocId.
                if (!setRestrictedOffice.Any(x => x.ToUpper().Equals(cdLocationDto.LocId)))
                {
                    hshOfficeloc.Add(cdLocationDto.LocId.ToString(), cdLocationDto.LocName);
                }
            }
            // The user's DefaultLocation is passed to the list builder when it is not blank;
            // otherwise an empty string is passed. The result replaces SrvcLocationList.
            if (mvUserDto != null && StringUtil.isNotBlank(mvUserDto.DefaultLocation))
            {
                model.SrvcLocationList = Constants.AppUtil.getSelectListItemsWithCode(hshOfficeloc, false, mvUserDto.DefaultLocation).ToSelectListItems();
            }
            else
            {
                model.SrvcLocationList = Constants.AppUtil.getSelectListItemsWithCode(hshOfficeloc, false, "").ToSelectListItems();
            }
        }

        [NonAction]
        public ActionResult ChangeLocation_Quit()
        {
            ActionResult actionResult = null;
            // The key joins the menu pattern, sidebar suffix, current role and language
            // preference, so it finds the sidebar menu cached for this role and language.
            string cacheKey = $"{CacheKey.CachePattern.MenuPattern}{CacheKey.SideBarSuffix}{Underscore}{webContext.Role}{Underscore}{webContext.UserLanguagePref}";
            List<MenuListVo> menus = _CacheManager.GetData<List<MenuListVo>>(cacheKey);
            // A cached, non-empty menu leads to a redirect to the start of LoginPath, cut to
            // EntPath's length minus 30 characters. A missing or empty menu falls back to Quit().
            if(menus != null && menus.Count > 0)
                actionResult = this.Redirect(Constants.UtilSettings.LoginPath.Substring(0,Constants.UtilSettings.EntPath.Length-30));
            else
                actionResult = Quit();
            return actionResult;
        }
        [NonAction]
        public ActionResult HandleCreateUser(IFormCollection incommingFormCollection)
        {
            CreateUserVM createUserVM = new CreateUserVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync(createUserVM).Wait();
            ModelState.Clear();
            // Drop-down lists are bound before the button switch, so every branch and the first
            // screen have them; false is passed as the second argument.
            bindAllDropDowns(createUserVM, false);
            if (IsPostBack)
            {
                switch (createUserVM.form_button_Name)
                {
                    case Buttons.ENT_USERTYPEMASTER_CHANGE:
                        actionResult = Select_User_Type(createUserVM);
                        break;
                    case Buttons.ALL1099_PROCEED:
                        actionResult = CreateUser_Proceed_click(createUserVM);
                        break;
                    case Buttons.CREATE_USER_SAVE:
                        actionResult = CreateUser(createUserVM);
                        break;
                    case Buttons.REGISTER_USER:
                        actionResult = GenerateAndSendRegistrationCode(createUserVM);
                        break;
                    case Buttons.CREATE_USER_QUIT:
                        actionResult = Quit();
                        break;
                    // A button name not matched here leaves actionResult null.
                    default:
                        break;
                }
            }
            else
            {
                // A first request goes straight to CreateUser with the freshly bound model and its
                // drop-downs.
                actionResult = CreateUser(createUserVM);
            }
            return actionResult;
        }
    }
}
