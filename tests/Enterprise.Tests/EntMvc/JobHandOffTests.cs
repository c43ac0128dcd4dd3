/*
 * Checks, without a database, which controller answers each step of a few web-app jobs and what
 * that controller returns. Each test gets its own DefaultHttpContext on a service scope of the
 * shared host, carrying a session. A test either resolves a controller from that scope through
 * controller<T> or runs the CustomAuthorize filter through authorize. Where a step goes on to read
 * data, assertReachesTheDatabase takes the SqlException that ends it as proof the right controller
 * got that far. Dispose ends the scope and writes back the four Constants settings saved when the
 * instance was built.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Abstractions;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Mvc.Filters;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.DependencyInjection;
using Utility.Core;
using Utility.Core.Models.UserManagement;
using Utility.Core.Util;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;
using EntControllers = global::EntMvc.Core.Controllers;
using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;

namespace Enterprise.Tests.EntMvc
{
    /// <summary>
    /// The first steps of the web app's jobs that need no database, each from the page one step hands on to the
    /// controller (built from the Startup container, as a request builds it) that must answer it.
    /// </summary>
    [Collection("EntMvc host")]
    public class JobHandOffTests : IDisposable
    {
        /// <summary>
        /// The four static Constants settings as they stood before the test ran. Dispose assigns
        /// them back, so if a test, or anything it resolves, replaces one of them, later tests in
        /// the collection do not see the change.
        /// </summary>
        private readonly (IUtilSettings, IIrpSettings, IAppUtil, IAppSettings) published =
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings);
        /// <summary>
        /// A scope on the host shared through ControllerResolutionTests. Controllers and the filter
        /// are resolved from it, as they would be from a request's scope, and Dispose ends it.
        /// </summary>
        private readonly IServiceScope scope = ControllerResolutionTests.host().CreateScope();
        private readonly DefaultHttpContext request;

        public JobHandOffTests()
        {
            // RequestServices points at the scope's provider, so anything a controller pulls from
            // HttpContext.RequestServices comes from the same scope as the controller itself.
            request = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            // Installs a session feature so request.Session is usable; the forgot-password test
            // writes its session context through it before authorizing.
            request.Features.Set<ISessionFeature>(new SessionFeature { Session = new ControllerResolutionTests.RequestSession() });
            // HttpContextAccessor keeps its context in a static AsyncLocal, so setting it on a
            // throwaway instance makes request the current context for every accessor used on this
            // test's flow.
            new HttpContextAccessor().HttpContext = request;
        }

        public void Dispose()
        {
            scope.Dispose();
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings) = published;
        }

        /// <summary>
        /// Resolves T from the scope, so T must be registered in the container, and gives it a
        /// ControllerContext built around request with empty route data and the path the job's step
        /// would request.
        /// </summary>
        private T controller<T>(string path) where T : Controller
        {
            request.Request.Path = path;
            T built = scope.ServiceProvider.GetRequiredService<T>();
            built.ControllerContext = new ControllerContext(new ActionContext(request, new RouteData(), new ControllerActionDescriptor()));
            return built;
        }

        /// <summary>The page a redirect names, as the default route binds it ({displayPage}, names compared without case).</summary>
        private static DisplayPage bound(object routeValue) =>
            (DisplayPage)TypeDescriptor.GetConverter(typeof(DisplayPage)).ConvertFrom(routeValue.ToString());

        /// <summary>CustomAuthorize (every signed-in page's filter) on a request for the given page.</summary>
        private IActionResult authorize(string path, DisplayPage page)
        {
            request.Request.Path = path;
            var routeData = new RouteData();
            // CustomAuthorize reads the page from the displayPage route value, written as the enum
            // member's name.
            routeData.Values["displayPage"] = page.ToString();
            var context = new ActionExecutingContext(new ActionContext(request, routeData, new ControllerActionDescriptor()),
                new List<IFilterMetadata>(), new Dictionary<string, object>(), null);
            // A null Result afterwards means the filter let the request through; any other Result
            // replaces the action, such as the redirect the signed-out test checks.
            scope.ServiceProvider.GetRequiredService<CustomAuthorize>().OnActionExecuting(context);
            return context.Result;
        }

        [Fact]
        public void The_sign_in_landing_without_a_menu_item_lands_on_the_home_page_General_answers()
        {
            var menu = controller<EntControllers.PVMenuController>("/PVMenu/ProcessRequest/LEFT_MENU");
            // LEFT_MENU with no item in the query redirects to General. The redirect's displayPage
            // value is then bound to the enum, as routing would bind it, before General is asked
            // for that page.
            var toHome = Assert.IsType<RedirectToActionResult>(menu.ProcessRequest(null, DisplayPage.LEFT_MENU));
            Assert.Equal("General", toHome.ControllerName);

            // The home page reads today's thought first: with no server, reaching that read shows General answers the page.
            var general = controller<EntControllers.GeneralController>("/General/ProcessRequest/" + toHome.RouteValues["displayPage"]);
            assertReachesTheDatabase(() => general.ProcessRequest(null, bound(toHome.RouteValues["displayPage"])));
        }

        [Fact]
        public void A_menu_pick_is_answered_by_PVMenu()
        {
            // BasePageController sends a menu pick as PVMenu/ProcessRequest/PROCESS_REQUEST?item=...; the function is looked up first.
            request.Request.QueryString = new QueryString("?item=" + Uri.EscapeDataString(scope.ServiceProvider.GetRequiredService<global::GenServiceLayer.Standard.Util.ServiceUtil>().getCelticEncrypted("CUSTOMER_INQUIRY")));
            // The item query, set above, carries the function name as
            // ServiceUtil.getCelticEncrypted encodes it, escaped for the URL.
            var menu = controller<EntControllers.PVMenuController>("/PVMenu/ProcessRequest/PROCESS_REQUEST");
            assertReachesTheDatabase(() => menu.ProcessRequest(null, DisplayPage.PROCESS_REQUEST));
        }

        private static void assertReachesTheDatabase(Func<object> step)
        {
            // The step must throw; ThrowsAny also accepts exceptions derived from Exception,
            // whatever wraps the real cause.
            Exception e = Assert.ThrowsAny<Exception>(step);
            while (e.InnerException != null) e = e.InnerException;
            // Only a SqlException at the bottom of the chain passes, so a failure that comes
            // before the data read still fails the test.
            Assert.IsType<System.Data.SqlClient.SqlException>(e);
        }

        [Fact]
        public void Forgot_password_is_let_through_signed_out_and_opens_the_forgot_password_page()
        {
            // Sets the session's function to forgot-password; the null result on the next line
            // shows CustomAuthorize lets a signed-out request for this page through.
            request.Session.GetSessionContext().IrpFunction = Constants.ENTFunctions.FORGET_PASSWORD;
            Assert.Null(authorize("/UserManagement/ProcessRequest/MODIFY_PASS_CINIC_FORGET_PWD_PAGE", DisplayPage.MODIFY_PASS_CINIC_FORGET_PWD_PAGE));

            var users = controller<EntControllers.UserManagementController>("/UserManagement/ProcessRequest/MODIFY_PASS_CINIC_FORGET_PWD_PAGE");
            // The page opens the view named after DisplayPage.ForgotPassword, with a
            // ForgotPasswordVM as its model.
            var page = Assert.IsType<ViewResult>(users.ProcessRequest(null, DisplayPage.MODIFY_PASS_CINIC_FORGET_PWD_PAGE));
            Assert.Equal(nameof(DisplayPage.ForgotPassword), page.ViewName);
            Assert.IsType<ForgotPasswordVM>(page.Model);
        }

        [Fact]
        public void A_signed_out_request_is_sent_to_the_public_timeout_page()
        {
            // A fresh session has no signed-in user, so the filter answers with a redirect to the
            // public HOME page instead of running the deposit action.
            var toHome = Assert.IsType<RedirectResult>(authorize("/CashDrawer/ProcessRequest/CashDrawerDeposit", DisplayPage.CashDrawerDeposit));
            Assert.Contains("/GeneralPublic/ProcessRequest/HOME", toHome.Url);

            // HOME is requested as a full page (IsPopUpPage=false), and the public controller
            // answers it with the Timeout view.
            request.Request.QueryString = new QueryString("?IsPopUpPage=false");
            var pub = controller<EntControllers.GeneralPublicController>("/GeneralPublic/ProcessRequest/HOME");
            var page = Assert.IsType<ViewResult>(pub.ProcessRequest(null, DisplayPage.HOME));
            Assert.Equal("Timeout", page.ViewName);
        }

        [Fact]
        public void The_deposit_confirmation_page_answers_its_own_Save()
        {
            // The compiled DepositCashDrawerView posts its Save to CashDrawer/ProcessRequest/DepositCashDrawerView;
            // with a drawer checked the deposit reads the location's drawers first.
            request.Request.Method = "POST";
            // Method and content type make the request a form post, as the page's Save sends it.
            request.Request.ContentType = "application/x-www-form-urlencoded";
            // These fields are enough to take Save into reading the location's drawers: cmdSave as
            // the button pressed, deposit id 0 and the first listed drawer checked.
            request.Request.Form = new FormCollection(new Dictionary<string, Microsoft.Extensions.Primitives.StringValues>
            {
                ["form_button_Name"] = nameof(Buttons.cmdSave), ["DepId"] = "0", ["ReconcileCashDrawerVOList[0].SelectedFlag"] = "true",
            });
            var drawer = controller<EntControllers.CashDrawerController>("/CashDrawer/ProcessRequest/DepositCashDrawerView");
            // A ControllerContext built by hand starts with no value provider factories. Without
            // the form factory, any binding from the posted fields inside the action would find
            // nothing.
            drawer.ControllerContext.ValueProviderFactories.Add(new Microsoft.AspNetCore.Mvc.ModelBinding.FormValueProviderFactory());
            assertReachesTheDatabase(() => drawer.ProcessRequest(request.Request.Form, DisplayPage.DepositCashDrawerView));
        }

        [Fact]
        public void Register_opens_the_public_registration_guides()
        {
            var pub = controller<EntControllers.GeneralPublicController>("/GeneralPublic/ProcessRequest/RegistrationForm");
            // Register opens the RegistrationForm view. The model must be an MblRegFormVM, and its
            // currentPageType of REGPAGEGUIDES marks the guides page.
            var page = Assert.IsType<ViewResult>(pub.ProcessRequest(null, DisplayPage.RegistrationForm));
            Assert.Equal(nameof(DisplayPage.RegistrationForm), page.ViewName);
            Assert.Equal("REGPAGEGUIDES", Assert.IsType<MblRegFormVM>(page.Model).currentPageType);
        }
    }
}
