/*
 * Defines serializable response objects for user authentication, menu lookup and role listing.
 * Each response pairs an IsSuccess flag and an ErrorMessage with its payload lists. The item types
 * (user roles, menu entries, widgets, roles) are nested inside the response that owns them, so
 * code outside names them as, for example, GetMenusResponseDto.MenuVo.
 */
using System;
using System.Collections.Generic;

namespace EntMvc.Core.Models.API
{
    /// <summary>
    /// Answer of API/Auth/authenticateUser and API/Enterprise/authenticateUserKMTravel: the user's
    /// profile and the roles the user holds per office, or the error text.
    /// </summary>
    [Serializable]
    public class AuthenticateUserResponseDto
    {
        /// <summary>
        /// Callers should check this flag before reading the payload. Nothing here initializes the
        /// lists, so they stay null until a producer assigns them.
        /// </summary>
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
        public string UserName { get; set; }
        public string Theme { get; set; }
        public string PermitIssueLocation { get; set; }
        public string PortLoactionDesc { get; set; }
        public string BadgeNbr { get; set; }
        /// <summary>
        /// Each entry pairs one role with one location, so a user holding the same role at two
        /// locations appears as two entries.
        /// </summary>
        public List<UserRoleVo> UserRoleList { get; set; }

        [Serializable]
        public class UserRoleVo
        {
            public int RoleId { get; set; }
            public string RoleDesc { get; set; }
            public string LocationId { get; set; }
            public string LocationDesc { get; set; }
        }
    }

    /// <summary>
    /// Answer of API/Auth/getMenus: the menu tabs of a role with their functions, and the role's
    /// dashboard widgets.
    /// </summary>
    [Serializable]
    public class GetMenusResponseDto
    {
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
        public List<MenuVo> MenuList { get; set; }
        public List<WidgetVo> WidgetList { get; set; }

        [Serializable]
        public class MenuVo
        {
            public int TabId { get; set; }
            public int TabLevel { get; set; }
            public int TabParent { get; set; }
            public string TabDesc { get; set; }
            public string Text { get; set; }
            public string En_Text { get; set; }
            public string FunctionName { get; set; }
            public string FunctionUrl { get; set; }
            public string Target { get; set; }
        }

        [Serializable]
        public class WidgetVo
        {
            public int RoleId { get; set; }
            public string WidgetType { get; set; }
            public string WidgetDesc { get; set; }
        }
    }

    /// <summary>
    /// Answer of API/Auth/getAllRoles.
    /// </summary>
    [Serializable]
    public class GetAllRolesResponseDto
    {
        public bool IsSuccess { get; set; }
        public string ErrorMessage { get; set; }
        public List<RoleVo> RoleList { get; set; }

        /// <summary>
        /// Repeats the id and description pair of UserRoleVo without the location fields.
        /// </summary>
        [Serializable]
        public class RoleVo
        {
            public int RoleId { get; set; }
            public string RoleDesc { get; set; }
        }
    }
}
