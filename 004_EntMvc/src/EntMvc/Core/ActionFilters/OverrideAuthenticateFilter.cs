/*
 * Runs the same setup before and after every action for the "ENT" application: it sets `appType`,
 * rebuilds `superRoles` from configuration and then hands the filter context to the base class's
 * `OverrideAuthenticate`. Both hooks assign the two fields before delegating, so the base call
 * sees current values on each pass.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using System.Linq;
using Utility.Core.MVC;
using Utility.Core.Util;
using static Utility.Standard.Util.Constants;

namespace EntMvc.Core.ActionFilters
{
    public class OverrideAuthenticateFilter : BaseOverrideAuthenticateFilter
    {
        public OverrideAuthenticateFilter(IHttpContextAccessor httpContextAccessor, MvUserDao mvUserDao, ActivityLog activityLog, MvUserSecurityDao mvUserSecurityDao, MvUserRoleDao mvUserRoleDao, MvRoleDao mvRoleDao, IMcsEventLogCommandService mcsEventLogCommandService, Authenticator authenticator) : base(httpContextAccessor, mvUserDao, activityLog, mvUserSecurityDao, mvUserRoleDao, mvRoleDao, mcsEventLogCommandService, authenticator)
        {
        }

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            this.appType = "ENT";

            // Splits the comma-separated setting and lowercases each entry without trimming, so
            // "Admin,Root" gives ["admin","root"] while "Admin, Root" gives ["admin"," root"].
            this.superRoles = Utility.Standard.Util.Constants.UtilSettings.SuperRoles.Split(",").Select(a => a.ToLower()).ToList();

            base.OverrideAuthenticate(filterContext);
        }

        /// <summary>
        /// Repeats the pre-action setup so the base check after the action uses the same app type
        /// and role list as before it.
        /// </summary>
        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            this.appType = "ENT";

            this.superRoles = Utility.Standard.Util.Constants.UtilSettings.SuperRoles.Split(",").Select(a => a.ToLower()).ToList();

            base.OverrideAuthenticate(filterContext);
        }
    }
}
