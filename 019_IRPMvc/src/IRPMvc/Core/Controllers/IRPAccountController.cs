/*
 * Routes the IRP account pages through one entry point: ProcessRequest switches on the requested
 * DisplayPage and hands the posted form to the matching handler. The search handler binds the
 * posted form into a view model and chooses an action from the pressed button's name, or builds a
 * fresh search page when the request is not a postback. After any search path, including those
 * that produce no result, the model name of the outcome is passed to the core utility together
 * with the web context. All services arrive through constructor injection and are held in readonly
 * fields.
 */
using IRPMvc.Core.ActionFilters;
using System.Collections.Generic;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using IRPServiceLayer.Util;
using IRPUICOutbound.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Options;
using Microsoft.Extensions.Primitives;
using Newtonsoft.Json.Linq;
using Serilog;
using System.Net.Http.Headers;
using Utility.Core;
using Utility.Core.Interface;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Core.Models.IRPAccount;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
	[SecurityURlCopyValidate(nameof(DisplayPage.AccountInquiry))]
	public partial class IRPAccountController : BaseController
	{
		/// <summary>
		/// The injected services are only assigned in the constructor, so each controller instance
		/// keeps the same set for its lifetime.
		/// </summary>
		private readonly WebUserUtilityIRP _webUserUtilityIRP;
		private readonly ProgramPredictor _programPredictor;

		private readonly Suspension _suspension;
		private readonly IAccountQueryService _iAccountQueryService;
		private readonly IAccountCommandService _iAccountCommandService;
		private readonly ISupplementQueryService _iSupplementQueryService;
		private readonly ISuspensionCommandService _iSuspensionCommandService;
		private readonly IIrpTransLogCommandService _iIrpTransLogCommandService;
		private readonly IIrpTransLogQueryService _iIrpTransLogQueryService;
		private readonly IAuditFeeAdjustmentQueryService _iAuditFeeAdjustmentQueryService;
		private readonly ICustomerQueryService _iCustomerQueryService;
		private readonly ActivityLog _activityLog;
		private readonly PageControllerForIRP _pageControllerForIRP;
		private readonly ServiceUtil _serviceUtil;
		private readonly ICdTabQueryService _iCdTabQueryService;
		private readonly ICdFunctionQueryService _iCdFunctionQueryService;
		private readonly ICommentQueryService _iCommentQueryService;
		private readonly IMvUserQueryService _iMvUserQueryService;
		private readonly IMvUserCommandService _iMvUserCommandService;
		private readonly ITransLogQueryService _iTransLogQueryService;
		private readonly ICodeTableQueryService _iCodeTableQueryService;
		private readonly IMcsEventLogCommandService _iMcsEventLogCommandService;
		private readonly ICdJurQueryService _iCdJurQueryService;
		private readonly ICoreUtil _CoreUtil;
		private readonly IHtmlHelper<AccountDetailVM> _AccountDetailVMHelper1;
		private readonly IDocumentQueryService _iDocumentQueryService;
		private readonly ICdCountyQueryService _cdCountyQueryService;
		private readonly IUICConnectorQueryService _iUICConnectorQueryService;
		private readonly IFleetQueryService _iFleetQueryService;
		/// <summary>
		/// Starts empty for each controller instance; unlike the injected fields it is not
		/// readonly, so it can be reassigned as well as filled.
		/// </summary>
		private List<string> highlightedProperties = [];

		public IRPAccountController(WebUserUtilityIRP webUserUtilityIRP,
									Suspension suspension,
									IAccountQueryService iAccountQueryService,
									IAccountCommandService iAccountCommandService,
									ISupplementQueryService iSupplementQueryService,
									ISuspensionCommandService iSuspensionCommandService,
									IIrpTransLogCommandService iIrpTransLogCommandService,
									IIrpTransLogQueryService iIrpTransLogQueryService,
									IAuditFeeAdjustmentQueryService iAuditFeeAdjustmentQueryService,
									ICustomerQueryService iCustomerQueryService,
									ActivityLog activityLog,
									PageControllerForIRP pageControllerForIRP,
									ServiceUtil serviceUtil,
									ICdTabQueryService iCdTabQueryService,
									ICdFunctionQueryService iCdFunctionQueryService,
									ICommentQueryService iCommentQueryService,
									IMvUserQueryService iMvUserQueryService,
									IMcsEventLogCommandService iMcsEventLogCommandService,
									IMvUserCommandService iMvUserCommandService,
									IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
									ITransLogQueryService iTransLogQueryService,
									ICodeTableQueryService iCodeTableQueryService,
									IDocumentQueryService iDocumentQueryService,
									ProgramPredictor programPredictor,
									ICdJurQueryService iCdJurQueryService,
									IUtilSettings utilSettings,
									IHttpContextAccessor httpContextAccessor,
									IHtmlGenerator htmlGenerator,
									ICompositeViewEngine compositeViewEngine,
									IModelMetadataProvider modelMetadataProvider,
									IViewBufferScope viewBufferScope,
									IActionContextAccessor actionContextAccessor,
									IOptions<MvcViewOptions> options,
									IAppUtil appUtil,
									ICoreUtil coreUtil,
									IHtmlHelper<AccountDetailVM> accountDetailVMHelper,
									Microsoft.AspNetCore.Hosting.IWebHostEnvironment webHostEnvironment,
									ICdCountyQueryService cdCountyQueryService,
									IUICConnectorQueryService iUICConnectorQueryService,
									IFleetQueryService iFleetQueryService)
				 : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
		{
			// The session activity service, settings, HTTP and view-engine services go only to the
			// base constructor; only the services this class calls itself are stored here.
			_iMcsEventLogCommandService = iMcsEventLogCommandService;
			_iMvUserCommandService = iMvUserCommandService;
			_iMvUserQueryService = iMvUserQueryService;
			_iCodeTableQueryService = iCodeTableQueryService;
			_iTransLogQueryService = iTransLogQueryService;
			_iDocumentQueryService = iDocumentQueryService;
			_programPredictor = programPredictor;
			_iCdFunctionQueryService = iCdFunctionQueryService;
			_iCdTabQueryService = iCdTabQueryService;
			_pageControllerForIRP = pageControllerForIRP;
			_serviceUtil = serviceUtil;
			_activityLog = activityLog;
			_iCustomerQueryService = iCustomerQueryService;
			_iAuditFeeAdjustmentQueryService = iAuditFeeAdjustmentQueryService;
			_iSupplementQueryService = iSupplementQueryService;
			_iSuspensionCommandService = iSuspensionCommandService;
			_iIrpTransLogCommandService = iIrpTransLogCommandService; 
			_iIrpTransLogQueryService = iIrpTransLogQueryService;
			_webUserUtilityIRP = webUserUtilityIRP;
			_suspension = suspension;
			_iAccountQueryService = iAccountQueryService;
			_iAccountCommandService = iAccountCommandService;
			_iCommentQueryService = iCommentQueryService;
			_iCdJurQueryService = iCdJurQueryService;
			_CoreUtil = coreUtil;
			_AccountDetailVMHelper1 = accountDetailVMHelper;
			_cdCountyQueryService = cdCountyQueryService;
			_iUICConnectorQueryService = iUICConnectorQueryService;
			_iFleetQueryService = iFleetQueryService;
		}

		/// <summary>
		/// Returns the class name without its "Controller" suffix, which is the name MVC routing
		/// uses for this controller.
		/// </summary>
		public static string ControllerName
		{
			get
			{
				return "IRPAccount";
			}
		}

		/// <summary>
		/// ServiceFilter resolves OverrideAuthenticateFilter from the dependency container, so that
		/// filter runs before every dispatch through this method.
		/// </summary>
		[ServiceFilter(typeof(OverrideAuthenticateFilter))]
		public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
		{
			// Stays null for Videos and for any DisplayPage without a case, so the caller gets
			// null back in those cases.
			ActionResult response = null;
			switch (displayPage)
			{
                case DisplayPage.IRPAccountSearch:
                    response = HandleIRPAccountSearch(incommingFormCollection);
                    break;
                // Three display pages share one detail handler, so any change to
                // HandleIRPAccountDetail affects all of them.
                case DisplayPage.IRPAccountDetail:
                case DisplayPage.MainMenu: // the update-account search's onward step: the account page of the account it chose
                case DisplayPage.AccountDetail: // where the renewal (RWC) sends the fleet it picked: the account page its function fills
                    response = HandleIRPAccountDetail(incommingFormCollection);
                    break;
                case DisplayPage.IRPAccountView:
                case DisplayPage.AccountView: // the account inquiry grid's view link (AccountView?id=...)
                    response = HandleIRPAccountView(incommingFormCollection);
                    break;
                case DisplayPage.AccountInquiry:
                    response = HandleAccountInquiry(incommingFormCollection);
                    break;
                case DisplayPage.IRPAccountUpdateSearch:
                    response = HandleIRPAccountUpdateSearch(incommingFormCollection);
                    break;
                case DisplayPage.Videos:
                    break;
            }
            return response;
		}

		/// <summary>
		/// Handles both the first visit and postbacks of the account search page; the posted button
		/// decides which helper produces the result.
		/// </summary>
		public ActionResult HandleIRPAccountSearch(IFormCollection incommingFormCollection)
		{
            AccountSearchVM irpacountVM = new();
            AccountDetailVM accountDetailVM = new();
            ActionResult response = null;

            if (IsPostBack)
            {
                // Binds the posted form values onto the new search model and blocks until binding
                // ends; the bool result is ignored, so fields that fail to bind keep their
                // defaults.
                TryUpdateModelAsync(irpacountVM).GetAwaiter().GetResult();
				
                // TOP_HIDDEN_INQUIRY, TOP_CAMERA and any button name with no case leave response
                // null.
                switch (irpacountVM.form_button_Name)
                {
                    case Buttons.TOP_HIDDEN_INQUIRY:
						break;

                    case Buttons.TOP_CAMERA:
						break;

                    case Buttons.TBL_FOOT_SEARCH:
                        response = IRPAccountSearch_Proceed(irpacountVM);
                        break;

                    case Buttons.BOTTOM_CANCEL:
                        response = IRPAccountSearch_Quit();
                        break;

                    case Buttons.TOP_COPY:
                        response = IRPAccountSearch_Refresh();
                        break;

                    case Buttons.TBL_SORT_ASC:
                        response = GridSelect();
						break;
                }
            }
            else
            {
                response = IRPAccountSearch();
            }
            // Runs on every path, GET or POST, even when response is still null, and passes the
            // model name taken from the result.
            _CoreUtil.DoWebProLogicForIrpOO(false, false, _CoreUtil.getModelNameFromActionResult(response), this.webContext);
            return response;
		}
		
        
		/// <summary>
		/// Builds the initial search page for the signed-in user, with an account number filled in
		/// where the rules allow and with any queued errors shown.
		/// </summary>
		public ActionResult IRPAccountSearch()
		{
			List<string> requiredProps = [];
			AccountSearchVM model = new();

            // Clears posted values and errors so the view renders from the fresh model instead of
            // values left over from the request.
            ModelState.Clear();

            // The largest CAN tied to the user becomes the single key for both the client lookup
            // and the account lookup below.
            int identityId = _iCustomerQueryService.getMaxCan(webContext.UserId);
            EntClientDto ent_client_dto = _iCustomerQueryService.getEntClientDtoByCan(identityId);

          
            AccountDto account = _iAccountQueryService.getAccount(identityId);

#pragma warning disable CS8604 // Possible null reference argument.
            // Fills the account number only when all four conditions hold. For example, an
            // internal user whose CAN has a client record of a type other than ServiceProvider,
            // but no account yet, sees that CAN prefilled; an external user, or a ServiceProvider
            // client matched in any letter case, gets an empty field.
            if (webContext.IsInternal && account == null && ent_client_dto != null && !StringUtil.equalsIgnoreCase(ent_client_dto.clientType, Constants.ClientType.ServiceProvider))
                model.AccountNo = ent_client_dto.can;
#pragma warning restore CS8604 // Possible null reference argument.

            // The list is empty, so the page marks no field as required.
            model.setRequiredProps(requiredProps);

            
            // Copies the queued application errors into a local collection, then clears the queue
            // so the same errors do not reappear on the next page.
            AppErrors appErrors = new();
            appErrors.addAppErrors(webContext.AppErrors.Get());
            webContext.AppErrors.Clear();
            // External users always get the GENWEBP13 message added, so the later check finds at
            // least one error for them.
            if (!webContext.IsInternal)
            {
                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GENWEBP13), false));
            }
            // Errors move into ModelState only when extracting their messages returns a value;
            // otherwise ModelState stays empty after the clear above.
            if ((Constants.AppUtil.extractMessages(appErrors)) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
            // The view name comes from the enum member's text, so renaming
            // DisplayPage.IRPAccountSearch also changes which view file is looked up.
            return View(DisplayPage.IRPAccountSearch.ToString(), model);
		}
    }
}
