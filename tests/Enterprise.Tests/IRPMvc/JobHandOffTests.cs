using System;
using System.Collections.Generic;
using System.ComponentModel;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Controllers;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Session;
using Microsoft.Extensions.DependencyInjection;
using Utility.Core;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Xunit;
using IrpControllers = global::IRPMvc.Core.Controllers;
using DisplayPage = Utility.Standard.Util.ControllerConstants.DisplayPage;

namespace Enterprise.Tests.IRPMvc
{
    /// <summary>
    /// The IRP app's entry hand-offs that need no database, each from the page a step hands on to the controller
    /// (built from the Startup container, as a request builds it) that must answer it.
    /// </summary>
    public class JobHandOffTests : IDisposable
    {
        private readonly (IUtilSettings, IIrpSettings, IAppUtil, IAppSettings) published =
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings);
        private readonly IServiceScope scope = ControllerResolutionTests.host().CreateScope();
        private readonly DefaultHttpContext request;

        public JobHandOffTests()
        {
            request = new DefaultHttpContext { RequestServices = scope.ServiceProvider };
            request.Features.Set<ISessionFeature>(new SessionFeature { Session = new ControllerResolutionTests.RequestSession() });
            new HttpContextAccessor().HttpContext = request;
        }

        public void Dispose()
        {
            scope.Dispose();
            (Constants.UtilSettings, Constants.IrpSettings, Constants.AppUtil, Constants.AppSettings) = published;
        }

        private T controller<T>(string path) where T : Controller
        {
            request.Request.Path = path;
            T built = scope.ServiceProvider.GetRequiredService<T>();
            built.ControllerContext = new ControllerContext(new ActionContext(request, new RouteData(), new ControllerActionDescriptor()));
            return built;
        }

        /// <summary>A page name as the default route binds it ({displayPage}, names compared without case).</summary>
        private static DisplayPage bound(object routeValue) =>
            (DisplayPage)TypeDescriptor.GetConverter(typeof(DisplayPage)).ConvertFrom(routeValue.ToString());

        private static void assertReachesTheDatabase(Func<object> step)
        {
            Exception e = Assert.ThrowsAny<Exception>(step);
            while (e.InnerException != null) e = e.InnerException;
            Assert.IsType<System.Data.SqlClient.SqlException>(e);
        }

        [Fact]
        public void The_hand_on_from_the_other_apps_goes_on_to_the_page_it_names()
        {
            // With the session in the database (the shipped IsSessionUsingDB Y), 035's RedirectToIrpBydb sends
            // General/ProcessRequest/IRPDASHBOARD the page encrypted and Base64-encoded as the url query value.
            var serviceUtil = scope.ServiceProvider.GetRequiredService<global::GenServiceLayer.Standard.Util.ServiceUtil>();
            var form = new FormCollection(new Dictionary<string, Microsoft.Extensions.Primitives.StringValues>());
            string page = new Base64Encoder().getEncoded(serviceUtil.getCelticEncrypted("http://localhost/IRP/Supplement/ProcessRequest/IrpSupplement"));
            var general = controller<IrpControllers.GeneralController>("/General/ProcessRequest/IRPDASHBOARD");
            request.Request.QueryString = QueryString.Create("url", page);
            var onward = Assert.IsType<RedirectResult>(general.ProcessRequest(form, bound(DisplayPage.IRPDASHBOARD)));
            Assert.Equal("http://localhost/IRP/Supplement/ProcessRequest/IrpSupplement", onward.Url);
        }

        [Fact]
        public void Web_submit_from_the_other_apps_opens_the_web_processing_dashboard()
        {
            // 035's BasePageController hands WEB SUBMIT and IFPENDING on to WebProcessing/ProcessRequest/WEBPROCESSINGDASHBOARD;
            // the dashboard reads its counts first: reaching that read shows WebProcessing answers the page.
            var web = controller<IrpControllers.WebProcessingController>("/WebProcessing/ProcessRequest/WEBPROCESSINGDASHBOARD");
            assertReachesTheDatabase(() => web.ProcessRequest(null, bound(DisplayPage.WEBPROCESSINGDASHBOARD)));
        }

        [Fact]
        public void The_error_correction_billing_tab_is_answered_by_Billing()
        {
            // A transaction's next step (ProgramPredictor) and its tab bar go through IrpMainTransTab's commands.
            request.Request.QueryString = new QueryString("?commandName=" + Constants.IRPTransectionFlow.ERROR_BILLING);
            var tabs = controller<IrpControllers.IrpMainTransTabController>("/IrpMainTransTab/ProcessRequest/ERRORCORRECTION");
            var toBilling = Assert.IsType<RedirectToActionResult>(tabs.ProcessRequest(null, DisplayPage.ERRORCORRECTION));
            Assert.Equal("BILLING", toBilling.ControllerName);

            // A signed-in user has a language (for the tab images); the page's form binding then needs the message files this
            // run lacks: that the request gets into the error-correction billing shows Billing answers the page.
            request.Session.GetSessionContext().UserLanguagePref = Constants.LanguagePreferences.ENGLISH;
            var billing = controller<IrpControllers.BillingController>("/BILLING/ProcessRequest/" + toBilling.RouteValues["displayPage"]);
            Exception stopped = Assert.ThrowsAny<Exception>(() => billing.ProcessRequest(null, bound(toBilling.RouteValues["displayPage"])));
            Assert.Contains("BillingController.HandleErrorCorrBilling", stopped.ToString());
        }

        [Fact]
        public void A_transaction_tab_goes_to_the_program_it_names()
        {
            // The tab bar (HandleIRPTransTab) and ProgramPredictor name the programs as getProgramIndex does (BILLING, PAYMENT, ...).
            var tabs = controller<IrpControllers.IrpMainTransTabController>("/IrpMainTransTab/ProcessRequest/BILLING");
            var toBilling = Assert.IsType<RedirectToActionResult>(tabs.getActionResult(Constants.IRPTransectionFlow.Billing));
            Assert.Equal("BILLING", toBilling.ControllerName);
        }

        [Fact]
        public void The_default_route_page_opens_the_IRP_landing()
        {
            // 035's ConfigurePipelineForMvc(..., "IRP") maps "/" to Login/ProcessRequest/ContactInformation.
            var login = controller<IrpControllers.LoginController>("/Login/ProcessRequest/ContactInformation");
            var page = Assert.IsType<ViewResult>(login.ProcessRequest(null, bound("ContactInformation")));
            Assert.Equal("~/Views/Login/GeneralIRPView.cshtml", page.ViewName);
        }

        [Fact]
        public void A_menu_pick_is_answered_by_PVMenu()
        {
            // BasePageController sends a menu pick as PVMenu/ProcessRequest/PROCESS_REQUEST?item=...; the function is looked up first.
            request.Request.QueryString = new QueryString("?item=VEHICLE%20INQUIRY");
            var menu = controller<IrpControllers.PVMenuController>("/PVMenu/ProcessRequest/PROCESS_REQUEST");
            assertReachesTheDatabase(() => menu.ProcessRequest(null, DisplayPage.PROCESS_REQUEST));
        }

        [Fact]
        public void A_return_home_lands_on_the_IRP_main_menu_General_answers()
        {
            // Audit selection, billing, supplement and batch billing return to General/ProcessRequest/Home (bound as HOME);
            // the main menu reads the user's menus first: with no server, reaching that read shows General answers the page.
            var general = controller<IrpControllers.GeneralController>("/General/ProcessRequest/Home");
            assertReachesTheDatabase(() => general.ProcessRequest(null, bound(DisplayPage.Home)));
        }

        [Fact]
        public void The_Reprint_Cab_Card_quick_link_opens_the_cab_card_reprint()
        {
            // 004's Dashboard sends the Reprint Cab Card quick link to Reprint/ProcessRequest/IrpReprint.
            // The cab card page binds its delivery types from the code tables first: reaching that read shows Reprint answers it.
            var reprint = controller<IrpControllers.ReprintController>("/Reprint/ProcessRequest/IrpReprint");
            assertReachesTheDatabase(() => reprint.ProcessRequest(null, bound(DisplayPage.IrpReprint)));
        }

        [Fact]
        public void The_supplement_quick_links_open_the_supplement_search()
        {
            // 004's Dashboard sends add/replace vehicle, replace plate and renewal to Supplement/ProcessRequest/IrpSupplement.
            // The search binds its document types from the code tables first: reaching that read shows Supplement answers it.
            var supplement = controller<IrpControllers.SupplementController>("/Supplement/ProcessRequest/IrpSupplement");
            assertReachesTheDatabase(() => supplement.ProcessRequest(null, bound(DisplayPage.IrpSupplement)));
        }
    }
}
