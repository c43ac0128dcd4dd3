/*
 * Picks which transaction tab strip to show for the current IRP page and renders it as a shared
 * partial. Invoke maps the numeric display page to a module name, such as fleet, mileage or
 * vehicle. Pages that belong to a regular transaction go through TabAction. Error-correction pages
 * get their next location and tab action from ErrorTabAction instead. In both paths a TransTab is
 * built for the module from the session context, its links are shown or hidden, and its view model
 * is filled with the target before rendering. The session context is read once, when the component
 * is constructed, and every call works on that same object.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration.UserSecrets;
using Utility.Core;
using Utility.Core.Models;
using Utility.Standard.Util;

namespace IRPMvc.Core.Components.IrpMainTransTab
{
	public class IrpMainTransTabViewComponent : ViewComponent
	{

        private readonly IHttpContextAccessor _HttpContextAccessor;

        private readonly Controllers.TabAction _TabAction;

        private readonly Controllers.ErrorTabAction _ErrorTabAction;

        /// <summary>
        /// Taken from the session in the constructor, so an HTTP context with a session must exist
        /// when the component is created.
        /// </summary>
        private readonly Utility.Core.Util.WebSessionContext webContext;

        public IrpMainTransTabViewComponent(IHttpContextAccessor httpContextAccessor, Controllers.TabAction tabAction, Controllers.ErrorTabAction errorTabAction)
		{
			this._HttpContextAccessor = httpContextAccessor;
			this._TabAction = tabAction;
			this._ErrorTabAction = errorTabAction;
            webContext = _HttpContextAccessor.HttpContext.Session.GetSessionContext();
        }

		public static string ComponentName => "IrpMainTransTab";

		public IViewComponentResult Invoke(ControllerConstants.DisplayPage displayPage, string target)
		{
			// Stays null when no branch matches the display page, so the component renders nothing
			// for unmapped pages.
			IViewComponentResult viewComponentResult = null;
			string ModuleName = string.Empty;
			// A null target becomes an empty string, so the view model never carries null for
			// Target.
			target = target ?? string.Empty;
			// The branches are tested top to bottom and the first match wins. Pages 216 and 481
			// appear twice: they give ERROR_CREDENTIAL when the session's operation level matches
			// the vehicle error-correction module, and otherwise fall through to the later
			// CREDENTIAL_ASSIGNMENT branch. Reordering these two branches would always pick the
			// first one.
			if ( (int)displayPage == 47 || (int)displayPage == 59 )
			{
				viewComponentResult = HandleIRPTransTab("ACCOUNT", target);
			}
			else if ( (int)displayPage == 15 || (int)displayPage == 16 )
                viewComponentResult = HandleIRPTransTab("FLEET", target);
			else if ( (int)displayPage == 30 || (int)displayPage == 81 )
                viewComponentResult = HandleIRPTransTab("MILEAGE", target);
			else if ( (int)displayPage == 35 || (int)displayPage == 40 || (int)displayPage == 34 )
                viewComponentResult = HandleIRPTransTab("WEIGHT_GROUP_DETAILS", target);
			else if ( (int)displayPage == 36 || (int)displayPage == 37 || (int)displayPage == 98 || (int)displayPage == 38 || (int)displayPage == 39 )
                viewComponentResult = HandleIRPTransTab("VEHICLE", target);
			else if ( (int)displayPage == 118 || (int)displayPage == 144 || (int)displayPage == 122 )
                viewComponentResult = HandleIRPTransTab("DELETE_VEHICLE", target);
			else if ( (int)displayPage == 48 )
                viewComponentResult = HandleIRPTransTab("BILLING", target);
			else if ( (int)displayPage == 61 || (int)displayPage == 65 )
                viewComponentResult = HandleIRPTransTab("PAYMENT", target);
			else if ( (int)displayPage == 146 )
                viewComponentResult = HandleIRPTransTab("REPLACETAGVEHICLE", target);
			else if ( (int)displayPage == 163 )
                viewComponentResult = HandleIRPTransTab("VEHICLE_RENEWAL", target);
			else if ( (int)displayPage == 184 || (int)displayPage == 185 )
                viewComponentResult = HandleIRPErroCorrectionTransTab("ERROR_MILEAGE", target);
			else if ( (int)displayPage == 230 || (int)displayPage == 231
                      // the fee adjustment page and its review as their compiled views name them
                      || displayPage == ControllerConstants.DisplayPage.AUDIT_FEE_ADJUSTMENT || displayPage == ControllerConstants.DisplayPage.AUDIT_SUBMIT_FEE_ADJ )
                viewComponentResult = HandleIRPErroCorrectionTransTab("FEE_ADJUSTMENT", target);
			else if ( (int)displayPage == 49 )
                viewComponentResult = HandleIRPErroCorrectionTransTab("ERROR_BILLING", target);
			else if ( (int)displayPage == 238 || (int)displayPage == 239 )
                viewComponentResult = HandleIRPErroCorrectionTransTab("ERROR_PAYMENT", target);
			else if ( (int)displayPage == 214 )
                viewComponentResult = HandleIRPErroCorrectionTransTab("ERROR_VEHICLE", target);
			else if ( StringUtil.equalsIgnoreCaseOr(webContext.OperationLevel, Constants.ErrorCorrectionModule.Vehicle)
                      && ((int)displayPage == 216 || (int)displayPage == 481) )
                viewComponentResult = HandleIRPErroCorrectionTransTab("ERROR_CREDENTIAL", target);
			else if ( (int)displayPage == 305 )
                viewComponentResult = HandleIRPTransTab("FLEET_VEHICLE", target);
			else if ( (int)displayPage == 359 || (int)displayPage == 360 )
                viewComponentResult = HandleIRPErroCorrectionTransTab("ERROR_VEHICLE_CMV", target);
			else if ( (int)displayPage == 216 || (int)displayPage == 481 )
                viewComponentResult = HandleIRPTransTab("CREDENTIAL_ASSIGNMENT", target);

			return viewComponentResult;
		}

		/// <summary>
		/// The calls run in this order on purpose. The next location and the tab action are written
		/// into the session context before TransTab is constructed from that context, and show/hide
		/// runs on the finished TransTab before its view model is read.
		/// </summary>
		private IViewComponentResult HandleIRPTransTab(string ModuleName, string target)
		{
            // The injected instance itself is used rather than a new one, so these calls act on
            // the object the component was given.
            Controllers.TabAction tabAction = _TabAction;
			tabAction.GetNextLocation(webContext, ModuleName);
			tabAction.setTabAction(webContext);
			Controllers.TransTab transTab = new Controllers.TransTab(ModuleName, webContext);
			tabAction.DoShowHide(transTab, webContext);
			IViewComponentResult viewComponentResult = null;
			// The model is read after DoShowHide, so it reflects the links that were enabled or
			// hidden.
			IRPTransectionTabVM gETIRPTransectionTabVM = transTab.GetIRPTransectionTabVM;
			gETIRPTransectionTabVM.Target = target;
			// ModuleName and IrpFunction are set only on this path; the error-correction path sets
			// only Target.
			gETIRPTransectionTabVM.ModuleName = ModuleName;
			gETIRPTransectionTabVM.IrpFunction = webContext.IrpFunction;
			viewComponentResult = View("~/Views/Shared/PartialView/_IrpMainTransTab.cshtml", gETIRPTransectionTabVM);
			return viewComponentResult;
		}

		/// <summary>
		/// The next location and the tab action come from ErrorTabAction, but show/hide is still
		/// done by the regular TabAction.
		/// </summary>
		private IViewComponentResult HandleIRPErroCorrectionTransTab(string ModuleName, string target)
		{
            Controllers.TabAction tabAction = _TabAction;
            Controllers.ErrorTabAction errorTabAction = _ErrorTabAction;
			errorTabAction.GetNextLocation(webContext, ModuleName);
			errorTabAction.setTabAction(webContext);
			Controllers.TransTab transTab = new Controllers.TransTab(ModuleName, webContext);
			tabAction.DoShowHide(transTab, webContext);
			IViewComponentResult viewComponentResult = null;
			IRPTransectionTabVM gETIRPTransectionTabVM = transTab.GetIRPTransectionTabVM;
			gETIRPTransectionTabVM.Target = target;
			// Both paths render the same partial, so the view has to cope with ModuleName and
			// IrpFunction not being set here.
			viewComponentResult = View("~/Views/Shared/PartialView/_IrpMainTransTab.cshtml", gETIRPTransectionTabVM);
			return viewComponentResult;
		}
	}
}
