/*
 * Drives the CustomAuthorize action filter with a hand-built request: an HTTP context with an
 * in-memory session, a route value naming the page, and a WebSessionContext holding the user id
 * and role. Role checks go to a dispatch proxy in which only USER1 holds AD_HOC. Settings go to a
 * proxy that also returns one shared SessionContext, installed in Constants.UtilSettings before
 * each filter is built. The collection attribute keeps these tests from running in parallel with
 * others in the same collection that replace those process-wide settings. The outcome is read from
 * the context's Result: null lets the action run, and a redirect turns it away.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using GenDataLayer.Standard.Dao;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Routing;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;

namespace Enterprise.Tests.UtilityCoreTests
{
    /// <summary>
    /// CustomAuthorize decides from the signed-in user in the session and the functions of the
    /// user's role: a page whose function the user holds runs, another goes to the access-denied
    /// page with GEN41, and no signed-in user goes to the public home page.
    /// </summary>
    [Collection("UtilityCoreSettings")]
    public class CustomAuthorizeTests
    {
        /// <summary>Settings stand-in that also carries the process-wide session context.</summary>
        public class SessionSettingsProxy : SettingsProxy
        {
            /// <summary>
            /// Static, so every proxy instance, and every request in a test, shares one
            /// SessionContext.
            /// </summary>
            private static readonly SessionContext sessionContext = new SessionContext();

            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                // Any other member falls through to SettingsProxy, which answers messages as
                // "code:args".
                return targetMethod.Name == "get_SessionContext" ? sessionContext : base.Invoke(targetMethod, args);
            }
        }

        /// <summary>Role functions: USER1 holds AD_HOC; the menu cache and user lookups are empty.</summary>
        public class DaoProxy : DispatchProxy
        {
            /// <summary>
            /// One proxy class serves three interfaces. Members other than isFunctionAssignedToUser
            /// return default for value types and null otherwise, so the menu cache and user
            /// lookups come back empty.
            /// </summary>
            protected override object Invoke(MethodInfo targetMethod, object[] args)
            {
                // The first argument is the user id and the second the function.
                // SEARCH_TRANSACTION passes for USER1 only if the filter asks for AD_HOC.
                if (targetMethod.Name == "isFunctionAssignedToUser")
                    return (string)args[0] == "USER1" && (string)args[1] == Constants.ENTFunctions.AD_HOC;
                return targetMethod.ReturnType.IsValueType && targetMethod.ReturnType != typeof(void) ? Activator.CreateInstance(targetMethod.ReturnType) : null;
            }
        }

        /// <summary>
        /// Dictionary-backed session. DefaultHttpContext.Session throws unless an ISessionFeature
        /// is set, so request() supplies one per request.
        /// </summary>
        private class MemorySession : ISession
        {
            private readonly Dictionary<string, byte[]> values = new Dictionary<string, byte[]>();
            public bool IsAvailable => true;
            public string Id => "test";
            public IEnumerable<string> Keys => values.Keys;
            public void Clear() => values.Clear();
            public Task CommitAsync(CancellationToken cancellationToken = default) => Task.CompletedTask;
            public Task LoadAsync(CancellationToken cancellationToken = default) => Task.CompletedTask;
            public void Remove(string key) => values.Remove(key);
            public void Set(string key, byte[] value) => values[key] = value;
            public bool TryGetValue(string key, [NotNullWhen(true)] out byte[] value) => values.TryGetValue(key, out value);
        }

        private class SessionFeature : ISessionFeature
        {
            public ISession Session { get; set; }
        }

        /// <summary>
        /// The page name goes into both the request path and the displayPage route value. The
        /// session is returned so the test can read the errors the filter writes into it.
        /// </summary>
        private static (ActionExecutingContext, WebSessionContext) request(string userId, string displayPage)
        {
            DefaultHttpContext httpContext = new DefaultHttpContext();
            httpContext.Features.Set<ISessionFeature>(new SessionFeature { Session = new MemorySession() });
            httpContext.Request.Path = "/Irp/ProcessRequest/" + displayPage;
            WebSessionContext session = new WebSessionContext(httpContext.Session);
            // A null user id leaves no signed-in user in the session.
            session.UserId = userId;
            // The role is CLERK for every request; only the user id and page vary.
            session.Role = "CLERK";
            RouteData routeData = new RouteData();
            routeData.Values["displayPage"] = displayPage;
            return (new ActionExecutingContext(new ActionContext(httpContext, routeData, new ActionDescriptor()),
                new List<IFilterMetadata>(), new Dictionary<string, object>(), null), session);
        }

        [Fact]
        public void RoleFunctionsDecideTheAccess()
        {
            Constants.UtilSettings = DispatchProxy.Create<IUtilSettings, SessionSettingsProxy>();
            // The same DaoProxy class answers the role-function, cache and user lookups.
            CustomAuthorize filter = new CustomAuthorize(null, DispatchProxy.Create<MvRoleFunctionDao, DaoProxy>(), null,
                DispatchProxy.Create<ICacheManager, DaoProxy>(), DispatchProxy.Create<MvUserDao, DaoProxy>());

            (ActionExecutingContext allowed, _) = request("USER1", "SEARCH_TRANSACTION");
            filter.OnActionExecuting(allowed);
            // No result means the filter let the action through.
            Assert.Null(allowed.Result);

            (ActionExecutingContext refused, WebSessionContext refusedSession) = request("USER2", "SEARCH_TRANSACTION");
            filter.OnActionExecuting(refused);
            RedirectToActionResult denied = Assert.IsType<RedirectToActionResult>(refused.Result);
            Assert.Equal(("General", "ProcessRequest", "ACCESSDENIED"), (denied.ControllerName, denied.ActionName, denied.RouteValues["displayPage"]));
            // Exactly one message: code GEN41 with no arguments, in the format SettingsProxy
            // produces.
            Assert.Equal("GEN41:", Assert.Single(refusedSession.AppErrors.Get().AppError).Message);

            (ActionExecutingContext signedOut, _) = request(null, "SEARCH_TRANSACTION");
            filter.OnActionExecuting(signedOut);
            // Only the end of the URL is checked, so whatever precedes the public path does not
            // matter.
            Assert.EndsWith("/GeneralPublic/ProcessRequest/HOME?IsPopUpPage=false", Assert.IsType<RedirectResult>(signedOut.Result).Url);
        }

        [Fact]
        public void UnknownPageNameIsLeftToTheNotFoundHandling()
        {
            Constants.UtilSettings = DispatchProxy.Create<IUtilSettings, SessionSettingsProxy>();
            CustomAuthorize filter = new CustomAuthorize(null, DispatchProxy.Create<MvRoleFunctionDao, DaoProxy>(), null,
                DispatchProxy.Create<ICacheManager, DaoProxy>(), DispatchProxy.Create<MvUserDao, DaoProxy>());

            (ActionExecutingContext unknown, _) = request("USER1", "NO_SUCH_PAGE");
            filter.OnActionExecuting(unknown);
            // A page name the filter does not recognise gets no redirect, so the request goes on
            // to the ordinary not-found handling.
            Assert.Null(unknown.Result);
        }
    }
}
