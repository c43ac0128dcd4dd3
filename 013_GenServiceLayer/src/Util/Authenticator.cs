using System;
using System.Collections.Generic;
using System.Web;
using GenDataLayer.Dao;
using GenUtil.Dto.Enterprise;
using GenUtil.Util;

namespace GenServiceLayer.Util
{
    /// <summary>
    /// Who the current user is, as far as the shared services need to know: internal (staff)
    /// or web user, and which menu actions (function URLs) the user may open.
    /// </summary>
    public static class Authenticator
    {
        /// <summary>USER_TYPE of a web (external) user in MV_USER.</summary>
        private const string WEB_USER_TYPE = "W";

        /// <summary>True when the signed-in user of this request is internal staff.</summary>
        public static bool IsInternal()
        {
            if (HttpContext.Current == null)
                return false;
            SessionContext context = UtilSettings.SessionContext;
            return context != null && context.IsInternal;
        }

        /// <summary>True when the user exists in MV_USER and is not a web user.</summary>
        public static bool IsInternal(string userId)
        {
            if (StringUtil.isBlank(userId))
                return false;
            MvUserDto user = GenDaoFactory.getMvUserDao().getMvUserDto(userId.Trim());
            return user != null && !StringUtil.equalsIgnoreCase(StringUtil.trimToEmpty(user.UserType), WEB_USER_TYPE);
        }

        /// <summary>
        /// The actions of an application's menu with the current user's access to each
        /// ("Y"/"N"), keyed by function URL. It starts empty and CanClientAccess fills it as the
        /// menu asks, so one menu rendering reads each URL once.
        /// </summary>
        public static Dictionary<string, string> GiveAllActions(string applicationCode)
        {
            return new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>
        /// True when the current user may open the target: a URL that no function row protects
        /// (CD_FUNCTION) is open to all; otherwise one of the user's roles must be granted it.
        /// </summary>
        public static bool CanClientAccess(string target, Dictionary<string, string> allActionRoles)
        {
            if (StringUtil.isBlank(target))
                return true;
            string access;
            if (allActionRoles != null && allActionRoles.TryGetValue(target, out access))
                return StringUtil.equalsIgnoreCase(access, Constants.YES);

            MvRoleFunctionDao roleFunctionDao = GenDaoFactory.getMvRoleFunctionDao();
            bool allowed = !roleFunctionDao.isFunctionUrlPresent(target);
            if (!allowed)
            {
                SessionContext context = HttpContext.Current == null ? null : UtilSettings.SessionContext;
                allowed = context != null && context.getUserId() != null
                    && roleFunctionDao.isFunctionAssignedToUser(context.getUserId(), target);
            }
            if (allActionRoles != null)
                allActionRoles[target] = allowed ? Constants.YES : Constants.NO;
            return allowed;
        }
    }
}
