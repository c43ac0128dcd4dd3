/*
 * Runs the shared authentication and authorization check both before and after every controller
 * action it is applied to. Each hook first sets the base class's application type and super-role
 * list, then calls the base class's OverrideAuthenticate with the current filter context.
 */
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.Filters;
using System;
using System.Linq;
using System.Web;
using Utility.Core.MVC;

namespace IRPMvc.Core.ActionFilters
{
    public class OverrideAuthenticateFilter : BaseOverrideAuthenticateFilter
    {
        public OverrideAuthenticateFilter(IHttpContextAccessor httpContextAccessor, MvUserDao mvUserDao, ActivityLog activityLog, MvUserSecurityDao mvUserSecurityDao, MvUserRoleDao mvUserRoleDao, MvRoleDao mvRoleDao, IMcsEventLogCommandService mcsEventLogCommandService, Authenticator authenticator)
            : base(httpContextAccessor, mvUserDao, activityLog, mvUserSecurityDao, mvUserRoleDao, mvRoleDao, mcsEventLogCommandService, authenticator)
        {
        }

        public override void OnActionExecuting(ActionExecutingContext filterContext)
        {
            // Both hooks assign these fields before delegating, so the base check always sees the
            // IRP values whichever hook runs first.
            appType = "IRP";
            // Splits the comma-separated setting and lowercases each entry without trimming, so
            // "Admin,Super" gives ["admin","super"] while "Admin, Super" gives ["admin"," super"].
            superRoles = Utility.Standard.Util.Constants.UtilSettings.SuperRoles.Split(',').Select(a => a.ToLower()).ToList();

            base.OverrideAuthenticate(filterContext);
        }

        public override void OnActionExecuted(ActionExecutedContext filterContext)
        {
            appType = "IRP";
            superRoles = Utility.Standard.Util.Constants.UtilSettings.SuperRoles.Split(',').Select(a => a.ToLower()).ToList();

            base.OverrideAuthenticate(filterContext);
        }
    }
}
