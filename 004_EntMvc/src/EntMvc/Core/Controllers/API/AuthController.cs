/*
 * Exposes GET endpoints under API/Auth that return plain DTOs for sign-in, menu building, role
 * listing and profile images. authenticateUser runs the user service's authentication into a fresh
 * SessionContext. On the locked-flag branch it copies profile fields back out and joins the user's
 * role assignments with their locations and the role catalogue. getMenus left-joins the role's
 * menu tabs with the functions that role may use, and inner-joins its widget assignments with the
 * widget catalogue. No field is written after construction, and the base class's form-processing
 * entry point is refused.
 */
using EntMvc.Core.Models.API;
using System.Linq;
using System.Security.Cryptography;
using GenServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Html;
using EntMvc.Core.Controllers;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Serilog;
using Utility.Core.Models.UserManagement;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Util;
using Utility.Standard.Dto.UIC;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Interface;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Vo.Enterprise;

namespace EntMvc.Core.Controllers.API
{
    [Route("API/Auth")]
    [Controller]
    public class AuthController : BaseController
    {
        private readonly IMvWidgetQueryService _mvWidgetQueryService;
        private readonly ICdFunctionQueryService _CdFunctionQueryService;
        private readonly ICdTabQueryService _CdTabQueryService;
        private readonly ISessionQueryService _SessionQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IMvUserRoleQueryService _MvUserRoleQueryService;
        private readonly IUserQueryService _userQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly IMvRoleQueryService _MvRoleQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        /// <summary>
        /// This HtmlHelper, typed to CreateUserVM, is used only to render the image source markup
        /// in GetUserProfileImageDetails.
        /// </summary>
        private readonly HtmlHelper<CreateUserVM> _HtmlHelperCreateUSerVMHelper;
        private readonly ServiceUtil _ServiceUtil;

        public AuthController(IMvWidgetQueryService mvWidgetQueryService, ICdFunctionQueryService cdFunctionQueryService, ICdTabQueryService cdTabQueryService, ICodeTableQueryService codeTableQueryService, ISessionQueryService sessionQueryService, IMvUserRoleQueryService mvUserRoleQueryService, IUserQueryService userQueryService
            , ICdLocationQueryService cdLocationQueryService
            , IMvRoleQueryService mvRoleQueryService
            , IMvUserQueryService imvUserQueryService
            , HtmlHelper<CreateUserVM> htmlHelperCreateUSerVMHelper
            , ServiceUtil serviceUtil
        )
        {
            _MvRoleQueryService = mvRoleQueryService;
            _mvWidgetQueryService = mvWidgetQueryService;
            _CdFunctionQueryService = cdFunctionQueryService;
            _CdTabQueryService = cdTabQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _SessionQueryService = sessionQueryService;
            _MvUserRoleQueryService = mvUserRoleQueryService;
            _userQueryService = userQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _MvUserQueryService = imvUserQueryService;
            _HtmlHelperCreateUSerVMHelper = htmlHelperCreateUSerVMHelper;
            _ServiceUtil = serviceUtil;
        }
        [HttpGet]
        [Route("authenticateUser")]
        public AuthenticateUserResponseDto authenticateUser(string userId, string password, bool skipPasswordChecking)
        {
            AuthenticateUserResponseDto authenticateUserResponseDto = new AuthenticateUserResponseDto();
            // AuthenticateUser fills this fresh SessionContext, and the profile fields below are
            // read back from it, so they stay at their defaults if the service populates nothing.
            SessionContext context = new SessionContext();
            AppErrors appErrors = new AppErrors();
            bool accountLocked = false;
            bool isPasswordSame = false;
            string token = "";
            // The service reports its outcome through the ref flags and appErrors rather than a
            // return value.
            _userQueryService.AuthenticateUser(context, appErrors, userId, password, ref accountLocked, ref isPasswordSame, ref token, false, string.Empty);
            // Only this branch sets IsSuccess and the profile fields; otherwise the response
            // carries at most the error text.
            if (accountLocked)
            {
                authenticateUserResponseDto.IsSuccess = true;
                authenticateUserResponseDto.Theme = context.UserThemePref;
                authenticateUserResponseDto.UserName = context.UserName;
                authenticateUserResponseDto.PermitIssueLocation = context.PermitIssueLocation;
                authenticateUserResponseDto.BadgeNbr = context.BadgeNbr;
                // The port location description is looked up only when the BaseJuris setting
                // equals "ID" ignoring case and the context has a permit issue location; a missing
                // code-table row yields an empty string.
                if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.isNotBlank(context.PermitIssueLocation))
                {
                    var codeTableDto = _CodeTableQueryService.getCodeTableDtoByCode("PMTLOC", context.PermitIssueLocation);
                    authenticateUserResponseDto.PortLoactionDesc = codeTableDto != null ? codeTableDto.getTableE() : string.Empty;
                }

                var mvUserRoleDtos = _MvUserRoleQueryService.getMvUserRoleDtoListByUserId(userId);

                // With no role assignments, UserRoleList is left unset.
                if (mvUserRoleDtos.Count > 0)
                {
                    // Offices are fetched using the UserId of the first assignment in the list.
                    var offices = _CdLocationQueryService.getCdLocationGivenUserId(mvUserRoleDtos[0].UserId);
                    var roleDtos = _MvRoleQueryService.getMvRoleDtoList();
                    // These are inner joins: an assignment survives only if its LocId matches a
                    // returned office and its RoleId matches a catalogue role, and offices with
                    // OffType "D" are dropped. For example, assignments at locations 10 and 20,
                    // where only 10 is among the returned offices, yield entries for location 10
                    // alone.
                    authenticateUserResponseDto.UserRoleList = mvUserRoleDtos.Join(offices
                        , mvUserRole => mvUserRole.LocId
                        , cdLocation => cdLocation.LocId
                        , (mvUserRole, cdLocation) => new { mvUserRole, cdLocation }).Join(roleDtos
                        , a => a.mvUserRole.RoleId
                        , roles => roles.RoleId
                        , (a, roles) => new { a, roles }).Where(a => a.a.cdLocation.OffType != "D")
                        .Select(a => new AuthenticateUserResponseDto.UserRoleVo
                        {
                            LocationDesc = a.a.cdLocation.LocName,
                            LocationId = a.a.mvUserRole.LocId,
                            RoleDesc = a.roles.RoleName,
                            RoleId = a.a.mvUserRole.RoleId
                        }).ToList();
                }
            }

            // Errors are checked independently of the locked flag, so one response may carry both
            // IsSuccess and an ErrorMessage.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                authenticateUserResponseDto.ErrorMessage = Constants.AppUtil.extractString(appErrors);
            }

            return authenticateUserResponseDto;
        }

        [HttpGet]
        [Route("getMenus")]
        public GetMenusResponseDto getMenus(int roleId, string appType)
        {
            GetMenusResponseDto getMenusResponseDto = new GetMenusResponseDto();
            // The role is reloaded by id, and its stored RoleId is what selects the allowed
            // functions.
            var role = _MvRoleQueryService.getMvRoleDto(roleId);
            var cdFunctions = _CdFunctionQueryService.getAllowedFunctionsForRole(role.RoleId);
            var cdTabSelectVos = _CdTabQueryService.getMenuTabs(roleId, appType);

            getMenusResponseDto.IsSuccess = true;
            // GroupJoin followed by DefaultIfEmpty acts as a left outer join. A tab whose
            // FunctionId matches no allowed function still appears, with null FunctionName,
            // FunctionUrl and Target, and a tab matching two functions appears twice. Text and
            // En_Text both carry TabName.
            getMenusResponseDto.MenuList = cdTabSelectVos.GroupJoin(cdFunctions,
                menu => menu.FunctionId,
                f => (int?)f.FunctionId,
                (menu, tempFunction) => new { menu, tempFunction })
                .SelectMany(a => a.tempFunction.DefaultIfEmpty(), (a, function) => new GetMenusResponseDto.MenuVo
                {
                    En_Text = a.menu.TabName,
                    FunctionName = function?.FunctionTxt,
                    FunctionUrl = function?.FunctionUrl,
                    TabDesc = a.menu.TabDesc,
                    TabId = a.menu.TabId,
                    TabLevel = a.menu.TabLevel,
                    TabParent = a.menu.TabParent,
                    Target = function?.Target,
                    Text = a.menu.TabName
                }
                ).ToList();

            var cdwidgets = _mvWidgetQueryService.getCdWidgetDto();
            var mvRoleWidgets = _mvWidgetQueryService.getMvRoleWidgetDtoList(roleId);
            // WidgetList is left unset when either list is null or empty. Otherwise only pairs
            // with matching WidgetType and VwLoc "W" are kept, each stamped with the requested
            // roleId.
            if (mvRoleWidgets != null && mvRoleWidgets.Count > 0 && cdwidgets != null && cdwidgets.Count > 0)
            {
                getMenusResponseDto.WidgetList = mvRoleWidgets.Join(cdwidgets,
                roleWidget => roleWidget.WidgetType,
                    widget => widget.WidgetType,
                    (roleWidget, widget) => new { roleWidget, widget }).Where(a => a.widget.VwLoc == "W")
                    .Select(a => new GetMenusResponseDto.WidgetVo
                    {
                        RoleId = roleId,
                        WidgetDesc = a.widget.CdDesc,
                        WidgetType = a.widget.WidgetType
                    }
                    ).ToList();
            }

            return getMenusResponseDto;
        }

        [HttpGet]
        [Route("getAllRoles")]
        public GetAllRolesResponseDto getAllRoles()
        {
            GetAllRolesResponseDto getAllRolesResponseDto = new GetAllRolesResponseDto();

            var roles = _MvRoleQueryService.getMvRoleDtoList();

            // IsSuccess becomes true only when at least one role exists; an empty catalogue
            // returns the default response with no RoleList.
            if(roles.Count > 0)
            {
                getAllRolesResponseDto.IsSuccess = true;
                getAllRolesResponseDto.RoleList = roles.Select(a => new GetAllRolesResponseDto.RoleVo
                {
                    RoleDesc = a.RoleName,
                    RoleId = a.RoleId
                })?.ToList();
            }

            return getAllRolesResponseDto;
        }

        [HttpGet]
        [Route("GetUserProfileImageDetails")]
        public string GetUserProfileImageDetails(string Uname, string ApplicationType)
        {
            string UserImage = "";
            string faceImag = "";

            MvUserDto mvUserDto = _MvUserQueryService.getMvUserDto(Uname);

            // An unknown user, or an empty image string from FetchUserProfileImageDetail, makes
            // the method return an empty string.
            if (mvUserDto != null)
            {
                UserImage = _MvUserQueryService.FetchUserProfileImageDetail(Uname, ApplicationType, mvUserDto);

                if (!StringUtil.equalsIgnoreCase(UserImage, string.Empty))
                {
                    // The image value is encrypted by ServiceUtil and passed to the helper with a
                    // base URL of StartUrl + _EntPath + "/", and the resulting HTML content is
                    // returned as text.
                    faceImag =
                       CelticHtmlHelper.cSrcForImageTags(_HtmlHelperCreateUSerVMHelper,
                       _ServiceUtil.getCelticEncrypted(UserImage), Constants.UtilSettings.StartUrl + Constants.UtilSettings._EntPath + "/").ToString();
                }
            }


            return faceImag;
        }

        /// <summary>
        /// Form processing through the base controller is not available here: this override always
        /// throws NotSupportedException.
        /// </summary>
        public override ActionResult ProcessRequest(Microsoft.AspNetCore.Http.IFormCollection incommingFormCollection, Utility.Standard.Util.ControllerConstants.DisplayPage displayPage)
        {
            throw new System.NotSupportedException();
        }
    }
}
