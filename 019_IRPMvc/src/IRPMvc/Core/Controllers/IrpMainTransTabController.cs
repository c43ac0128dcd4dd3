/*
 * Serves the IRP transaction tab strip. When the query string carries a commandName, it redirects
 * to the ProcessRequest action of the module controller for that command. Otherwise it maps the
 * incoming displayPage to a module name and renders the shared tab partial view for that module.
 * Both tab handlers follow the same order: update the shared webContext through a tab-action
 * object, build a TransTab from that context, apply show/hide rules, and then copy the route
 * Target into the view model. Target is a per-request field that ProcessRequest fills before
 * either handler reads it.
 */
using System;
using Microsoft.AspNetCore.Mvc;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Extensions;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using static Utility.Standard.Util.ControllerConstants;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.Options;
using IRPMvc.Core.Models;
using Utility.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Rendering;
using Utility.Core.Models;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Routes both regular IRP transaction pages and error-correction pages to one tab partial
    /// view. Error-correction pages use ErrorTabAction for navigation state, and all pages use
    /// TabAction for show/hide rules.
    /// </summary>
    public class IrpMainTransTabController : BaseController
    {
        #region Member Variables

        /// <summary>
        /// Injected tab-action collaborator. HandleIRPTransTab uses it for next location, tab
        /// action and show/hide. HandleIRPErroCorrectionTransTab uses it only for show/hide.
        /// </summary>
        private readonly TabAction _tabAction;
        /// <summary>
        /// Injected collaborator that sets next location and tab action for the error-correction
        /// flows.
        /// </summary>
        private readonly ErrorTabAction _errorTabAction;
        private AppErrors errors = new AppErrors();
        /// <summary>
        /// Route value "Target" for the current request. It is null until ProcessRequest runs and
        /// an empty string when the route has none. Both handlers copy it into the view model, so
        /// they must only run after ProcessRequest has assigned it.
        /// </summary>
        private string Target = null;

        #endregion

        #region Constructor

        /// <summary>
        /// Keeps only the two tab-action objects; the remaining services are passed to
        /// BaseController.
        /// </summary>
        public IrpMainTransTabController(TabAction tabAction, ErrorTabAction errorTabAction, GenServiceLayer.Standard.Util.ServiceUtil serviceUtil, GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService iMcsSessionActivityCommandService, Utility.Standard.Interface.IUtilSettings utilSettings, Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor, Microsoft.AspNetCore.Mvc.ViewFeatures.IHtmlGenerator htmlGenerator, Microsoft.AspNetCore.Mvc.ViewEngines.ICompositeViewEngine compositeViewEngine, Microsoft.AspNetCore.Mvc.ModelBinding.IModelMetadataProvider modelMetadataProvider, Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers.IViewBufferScope viewBufferScope, Microsoft.AspNetCore.Mvc.Infrastructure.IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, Utility.Standard.Interface.IAppUtil appUtil, Utility.Core.Interface.ICoreUtil coreUtil, IWebHostEnvironment webHostEnvironment) : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            _tabAction = tabAction;
            _errorTabAction = errorTabAction;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Controller name without the "Controller" suffix, in the form used for routing and
        /// RedirectToAction.
        /// </summary>
        public static string ControllerName => "IrpMainTransTab";

        #endregion

        #region Methods

        /// <summary>
        /// Entry point for every request. A non-empty commandName means navigation to a module, and
        /// displayPage is then ignored. Without one, the displayPage selects which tab variant to
        /// render. A page not listed in the branches below produces a null result.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            ActionResult actionResult = null;

            string commandName = string.Empty;

            // The missing-parameter case becomes an empty string so the comparison below can test
            // a single value. Otherwise the value is upper-cased, so "billing" and "Billing" both
            // arrive as "BILLING" before getActionResult's switch.
            commandName = Constants.AppUtil.getQueryStringValue("commandName") == null ? string.Empty : Constants.AppUtil.getQueryStringValue("commandName").ToUpper();
            // Read before branching so that either handler sees the current request's Target.
            Target = this.RouteData.Values["Target"] == null ? string.Empty : this.RouteData.Values["Target"].ToString();

            if (commandName != string.Empty)
            {
                // The async flag is set only on the redirect path; tab rendering leaves
                // webContext.IsAync untouched.
                webContext.IsAync = true;
                actionResult = getActionResult(commandName);
            }
            else
            {
                // Several page codes share one module. For example, IRP206_ACCOUNT and
                // IRP208_ACCOUNT both render the Account tab strip through the regular handler.
                if (displayPage == DisplayPage.IRP206_ACCOUNT || displayPage == DisplayPage.IRP208_ACCOUNT)
                {
                    actionResult = HandleIRPTransTab(incommingFormCollection, Constants.IRPTransectionFlow.Account);
                }
                else if (displayPage == DisplayPage.IRP112_FLEET || displayPage == DisplayPage.IRP211_FLEET)
                {
                    actionResult = HandleIRPTransTab(incommingFormCollection, Constants.IRPTransectionFlow.Fleet);
                }
                else if (displayPage == DisplayPage.IRP126_MILEAGE_DATA || displayPage == DisplayPage.IRP212_MILEAGE)
                {
                    actionResult = HandleIRPTransTab(incommingFormCollection, Constants.IRPTransectionFlow.Mileage);
                }
                else if (displayPage == DisplayPage.IRP130_WEIGHTGROUP_DETAILS || displayPage == DisplayPage.IRP131_WEIGHTGROUP_SELECTION || displayPage == DisplayPage.IRP145_WEIGHTGROUP_CONFIRMATION)
                {
                    actionResult = HandleIRPTransTab(incommingFormCollection, Constants.IRPTransectionFlow.Weight_Group_Details);
                }
                else if (displayPage == DisplayPage.IRP223_VEHICLE || displayPage == DisplayPage.IRP224_VEHICLE || displayPage == DisplayPage.IRP265_VEHICLE)
                {
                    actionResult = HandleIRPTransTab(incommingFormCollection, Constants.IRPTransectionFlow.Vehicle);
                }
                else if (displayPage == DisplayPage.IRP299_DELETE_VEHICLE  || displayPage == DisplayPage.IRP240_DELETE_VEHICLE  || displayPage == DisplayPage.IRP300_DELETE_VEHICLE )
                {
                    actionResult = HandleIRPTransTab(incommingFormCollection, Constants.IRPTransectionFlow.Delete_Vehicle);
                }
                else if (displayPage == DisplayPage.IRP136_BILLING)
                {
                    actionResult = HandleIRPTransTab(incommingFormCollection, Constants.IRPTransectionFlow.Billing);
                }
                else if (displayPage == DisplayPage.IRP143_PAYMENT || displayPage == DisplayPage.IRP213_PAYMENT)
                {
                    actionResult = HandleIRPTransTab(incommingFormCollection, Constants.IRPTransectionFlow.Payment);
                }
                else if (displayPage == DisplayPage.IRP336_REPLACE_TAG)
                {
                    actionResult = HandleIRPTransTab(incommingFormCollection, Constants.IRPTransectionFlow.REPLACETAGVEHICLE);
                }
                else if (displayPage == DisplayPage.IRP354_VEHICLE_RENEWAL)
                {
                    actionResult = HandleIRPTransTab(incommingFormCollection, Constants.IRPTransectionFlow.VEHICLE_RENEWAL);
                }
                else if (displayPage == DisplayPage.IRP372_ERROR_MILEAGE_DATA || displayPage == DisplayPage.IRP373_ERROR_MILEAGE_DATA_CONFIRMATION)
                {
                    // From here on, error-correction pages go through
                    // HandleIRPErroCorrectionTransTab, so ErrorTabAction rather than TabAction
                    // decides next location and tab action. The exceptions are FLEET_VEHICLE and
                    // the non-vehicle credential case.
                    actionResult = HandleIRPErroCorrectionTransTab(incommingFormCollection, Constants.IRPTransectionFlow.ERROR_MILEAGE);
                }
                else if (displayPage == DisplayPage.IRP452_FEE_ADJUSTMENT || displayPage == DisplayPage.IRP453_FEE_ADJUSTMENT)
                {
                    actionResult = HandleIRPErroCorrectionTransTab(incommingFormCollection, Constants.IRPTransectionFlow.FEE_ADJUSTMENT);
                }
                else if (displayPage == DisplayPage.IRP430_ERROR_BILLING)
                {
                    actionResult = HandleIRPErroCorrectionTransTab(incommingFormCollection, Constants.IRPTransectionFlow.ERROR_BILLING);
                }
                else if (displayPage == DisplayPage.IRP458_PAYMENT_ERROR_CORRECTION || displayPage == DisplayPage.IRP459_PAYMENT_ERROR_CORRECTION)
                {
                    actionResult = HandleIRPErroCorrectionTransTab(incommingFormCollection, Constants.IRPTransectionFlow.ERROR_PAYMENT);
                }
                else if (displayPage == DisplayPage.IRP436_ERROR_CORRECTION_VEHICLE)
                {
                    actionResult = HandleIRPErroCorrectionTransTab(incommingFormCollection, Constants.IRPTransectionFlow.ERROR_VEHICLE);
                }
                else if (displayPage == DisplayPage.IRP529_FLEET_VEHICLE_SELECTION)
                {
                    // IRP529 is mixed in with the error-correction pages but uses the regular
                    // handler.
                    actionResult = HandleIRPTransTab(incommingFormCollection, Constants.IRPTransectionFlow.FLEET_VEHICLE);
                }
                else if (displayPage == DisplayPage.IRP580_VEHICLE_ERROR_CORRECTION || displayPage == DisplayPage.IRP581_VEHICLE_ERROR_CORRECTION)
                {
                    actionResult = HandleIRPErroCorrectionTransTab(incommingFormCollection, Constants.IRPTransectionFlow.ERROR_VEHICLE_CMV);
                }
                else if (displayPage == DisplayPage.IRP437_ERROR_CORRECTION_CREDENTIAL_ASSIGNMENT && Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(webContext.OperationLevel, Constants.ErrorCorrectionModule.Vehicle))
                {
                    // The module name here is a literal string, not an IRPTransectionFlow
                    // constant.
                    actionResult = HandleIRPErroCorrectionTransTab(incommingFormCollection, "ERROR_CREDENTIAL");
                }
                else if (displayPage == DisplayPage.IRP437_ERROR_CORRECTION_CREDENTIAL_ASSIGNMENT)
                {
                    // Any other operation level on IRP437 renders the regular
                    // credential-assignment tab.
                    actionResult = HandleIRPTransTab(incommingFormCollection, Constants.IRPTransectionFlow.CredentialAssignment);
                }
            }

            return actionResult;
        }

        /// <summary>
        /// Maps a command to a redirect to the "ProcessRequest" action of a module controller,
        /// passing the page to open as the displayPage route value. It upper-cases again because it
        /// is public and may be called without ProcessRequest's normalization. A command with no
        /// matching case returns null.
        /// </summary>
        public ActionResult getActionResult(string commandName)
        {
            ActionResult result = null;
            switch (commandName.ToUpper())
            {
                case Constants.IRPTransectionFlow.Account:
                    result = RedirectToAction( "ProcessRequest", "IRPAccount",new { displayPage = DisplayPage.IRPAccountDetail });
                    break;
                case Constants.IRPTransectionFlow.Fleet:
                    result = RedirectToAction("ProcessRequest", "Fleet", new { displayPage = DisplayPage.IRP112_FLEET });
                    break;
                case Constants.IRPTransectionFlow.Mileage:
                    result = RedirectToAction("ProcessRequest", "MILEAGE", new { displayPage = DisplayPage.MileageDetail });
                    break;
                case Constants.IRPTransectionFlow.Weight_Group_Details:
                    result = RedirectToAction("ProcessRequest", "WeightGroup", new { displayPage = DisplayPage.WeightGroupDetails });
                    break;
                // Weight group selection lands on the same WeightGroupDetails page as
                // Weight_Group_Details.
                case Constants.IRPTransectionFlow.Weight_Group_Selection:
                    result = RedirectToAction("ProcessRequest", "WeightGroup", new { displayPage = DisplayPage.WeightGroupDetails });
                    break;
                case Constants.IRPTransectionFlow.Vehicle:
                    result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.VEHICLE_DETAILS });
                    break;
                case Constants.IRPTransectionFlow.Billing:
                    result = RedirectToAction("ProcessRequest", "BILLING", new { displayPage = DisplayPage.BILLING });
                    break;
                case Constants.IRPTransectionFlow.Payment:
                    result = RedirectToAction("ProcessRequest", "PAYMENT", new { displayPage = DisplayPage.InitPayment });
                    break;
                case Constants.IRPTransectionFlow.CredentialAssignment:
                    result = RedirectToAction("ProcessRequest", "CredentialAssignment", new { displayPage = DisplayPage.CREDENTIAL_ASSIGNMENT_CONTROLLERCONST });
                    break;
                case Constants.IRPTransectionFlow.MainMenu:
                    result = RedirectToAction("ProcessRequest", "General", new { displayPage = DisplayPage.IRP110A_Main_Menu });
                    break;
                case Constants.IRPTransectionFlow.VIN_COR_VEH_SELECTION:
                    result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.VIN_CORRECTION_VEH_SELECTION });
                    break;
                // Several vehicle commands target the VEHICLE controller and differ only in
                // displayPage. For example, Delete_Vehicle opens DELETE_VEHICLE and
                // REPLACETAGVEHICLE opens IRP336_REPLACE_TAG.
                case Constants.IRPTransectionFlow.Delete_Vehicle:
                    result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.DELETE_VEHICLE });
                    break;
                case Constants.IRPTransectionFlow.REPLACETAGVEHICLE:
                    result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.IRP336_REPLACE_TAG });
                    break;
                case Constants.IRPTransectionFlow.VEHICLE_RENEWAL:
                    result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.IRP354_VEHICLE_RENEWAL });
                    break;
                // The ERROR_* commands reuse the regular module controllers with error-correction
                // display pages. For example, ERROR_BILLING goes to BILLING with displayPage
                // ERRORCORRECTION.
                case Constants.IRPTransectionFlow.ERROR_MILEAGE:
                    result = RedirectToAction("ProcessRequest", "MILEAGE", new { displayPage = DisplayPage.ErrorCorrMileageDetail });
                    break;
                case Constants.IRPTransectionFlow.ERROR_BILLING:
                    result = RedirectToAction("ProcessRequest", "BILLING", new { displayPage = DisplayPage.ERRORCORRECTION });
                    break;
                case Constants.IRPTransectionFlow.ERROR_PAYMENT:
                    result = RedirectToAction("ProcessRequest", "PAYMENT", new { displayPage = DisplayPage.ErrorCorrInitPayment });
                    break;
                case Constants.IRPTransectionFlow.ERROR_VEHICLE:
                    result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.ERROR_CORRECTION_VEHICLE });
                    break;
                // Fee adjustment is served by the AUDIT controller rather than BILLING or PAYMENT.
                case Constants.IRPTransectionFlow.FEE_ADJUSTMENT:
                    result = RedirectToAction("ProcessRequest", "AUDIT", new { displayPage = DisplayPage.IRP452_FEE_ADJUSTMENT });
                    break;
                case Constants.IRPTransectionFlow.FLEETL_VEHICLE_SELECTION:
                    result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.FLEET_TO_FLEET_VEHICLE_SELECTION });
                    break;
                case Constants.IRPTransectionFlow.FLEET_VEHICLE:
                    result = RedirectToAction("ProcessRequest", "VEHICLE", new { displayPage = DisplayPage.FLEET_VEHICLE });
                    break;
                // CMV vehicle error correction goes to a separate controller, opening
                // IRP580_VEHICLE_ERROR_CORRECTION.
                case Constants.IRPTransectionFlow.ERROR_VEHICLE_CMV:
                    result = RedirectToAction("ProcessRequest", "IntrastateAuditProcessing", new { displayPage = DisplayPage.IRP580_VEHICLE_ERROR_CORRECTION });
                    break;
            }
            return result;
        }

        /// <summary>
        /// Builds the tab-strip view model for a regular transaction module and renders it as a
        /// partial view. ModuleName is one of the IRPTransectionFlow values chosen in
        /// ProcessRequest, and it is used both to update webContext and to construct TransTab.
        /// </summary>
        private ActionResult HandleIRPTransTab(IFormCollection incommingFormCollection, String ModuleName)
        {
            // Local alias of the injected instance, so these calls act on the same object the
            // controller holds.
            TabAction tabAction = _tabAction;

            // SET NEXT LOCATION FIRST

            tabAction.GetNextLocation(webContext, ModuleName);
            // Runs after GetNextLocation and before TransTab is created. TransTab is built from
            // webContext, so it sees whatever these two calls left there.
            tabAction.setTabAction(webContext);
            TransTab transTab = new TransTab(ModuleName,webContext);

            // Applies show/hide rules to the freshly built transTab using the same webContext.
            tabAction.DoShowHide(transTab,webContext);

            ActionResult actionResult = null;
            IRPTransectionTabVM transectionTabVM = transTab.GetIRPTransectionTabVM;
            transectionTabVM.Target = Target;

            // Only this handler sets ModuleName and IrpFunction on the view model.
            transectionTabVM.ModuleName = ModuleName;
            transectionTabVM.IrpFunction = webContext.IrpFunction;
            // Both handlers render this same partial, so changes to its model affect regular and
            // error-correction tabs alike.
            actionResult = PartialView("~/Views/Shared/PartialView/_IrpMainTransTab.cshtml", transectionTabVM);
            
            return actionResult;
        }
        /// <summary>
        /// Error-correction variant of HandleIRPTransTab. ErrorTabAction updates next location and
        /// tab action in webContext, while show/hide still comes from the regular TabAction.
        /// </summary>
        private ActionResult HandleIRPErroCorrectionTransTab(IFormCollection incommingFormCollection, String ModuleName)
        {
            TabAction tabAction = _tabAction;
            ErrorTabAction errorTabAction = _errorTabAction;            
            // Must run before the TransTab constructor below, which reads the same webContext.
            errorTabAction.GetNextLocation(webContext, ModuleName);
            errorTabAction.setTabAction(webContext);
            TransTab transTab = new TransTab(ModuleName, webContext);

            // Show/hide uses TabAction even in the error-correction flow.
            tabAction.DoShowHide(transTab, webContext);

            ActionResult actionResult = null;
            IRPTransectionTabVM transectionTabVM = transTab.GetIRPTransectionTabVM;
            // Only Target is filled here; ModuleName and IrpFunction keep whatever TransTab
            // produced.
            transectionTabVM.Target = Target;
            actionResult = PartialView("~/Views/Shared/PartialView/_IrpMainTransTab.cshtml", transectionTabVM);
            
            return actionResult;
        }
        /// <summary>
        /// Static, so one logger instance is shared by all requests handled by this controller
        /// type.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PVMenuController));

        #endregion
    }
}
