/*
 * Handles the address suggestion page. The posted form is bound into a view model, and for the
 * suggestion display page its ZIP code is sent through the UIC connector as a
 * GetAddressSuggestions call on the VELLENOService interface. The connector's response list fills
 * the model. Connector errors, or a fallback message, are copied into ModelState through the core
 * utility before the named view is rendered. Any other display page yields a null result.
 */
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using IRPMvc.Core.ActionFilters;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Features;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System.Collections.Generic;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models.AddressSuggestion;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.ControllerConstants;

namespace IRPMvc.Core.Controllers
{
    public class AddressSuggestionController : BaseController
    {
        private readonly HtmlHelper<AddressSuggestionVM> _HtmlHelperAddressSuggestionVM;
        private readonly ActivityLog _ActivityLog;
        private readonly ServiceUtil _ServiceUtil;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly CoreUtil _CoreUtil;
        private readonly IMcsEventLogCommandService _McsEventLogCommandService;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;

        private List<string> highlightedProperties = new List<string>();
        /// <summary>
        /// Static, so one logger serves every instance of this controller.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(AddressSuggestionController));
        public static string ControllerName => "AddressSuggestion";

        public AddressSuggestionController(CoreUtil coreUtil, HtmlHelper<AddressSuggestionVM> htmlHelperAddressSuggestionVM,
            IUICConnectorQueryService iUICConnectorQueryService,
            IMcsEventLogCommandService mcsEventLogCommandService,
            ActivityLog activityLog,
            ServiceUtil serviceUtil,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options,
            IWebHostEnvironment webHostEnvironment,
            ViewContext viewContext,
            IMvUserCommandService iMvUserCommandService,
            IMcsSessionActivityCommandService iMcsSessionActivityCommandService, ProgramPredictor programPredictor, IAppUtil appUtil)
         : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings,
                 httpContextAccessor, htmlGenerator, compositeViewEngine,
                 modelMetadataProvider, viewBufferScope, actionContextAccessor,
                 options, webHostEnvironment)
        {
            _CoreUtil = coreUtil;
            _HtmlHelperAddressSuggestionVM = htmlHelperAddressSuggestionVM;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _McsEventLogCommandService = mcsEventLogCommandService;
            _ActivityLog = activityLog;
            _ServiceUtil = serviceUtil;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
        }

        /// <summary>
        /// ServiceFilter resolves OverrideAuthenticateFilter from the service container for this
        /// action.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            ActionResult actionResult = null;
            AddressSuggestionVM addressSuggestionVM = new AddressSuggestionVM();
            logger.debug("Entering AddressSuggestionController.ProcessRequest()");
            // Binds posted values into the view model, blocking on the async call with Wait.
            // Clearing ModelState right after discards binding errors, so only errors added by the
            // lookup reach the view.
            TryUpdateModelAsync(addressSuggestionVM).Wait();
            ModelState.Clear();

            // Only addressSuggestionView is handled; any other display page returns null.
            switch (displayPage)
            {
                case DisplayPage.addressSuggestionView:
                    actionResult = AddressSuggestion(addressSuggestionVM);
                    break;
                default:
                    actionResult = null;
                    break;
            }

            logger.debug("Exiting AddressSuggestionController.ProcessRequest()");
            return actionResult;
        }

        private ActionResult AddressSuggestion(AddressSuggestionVM addressSuggestionVM)
        {
            logger.debug("Entering AddressSuggestionController.AddressSuggestion()");
            AppErrors appErrors = new AppErrors();
            UICInput uicin = null;
            string zipCode = addressSuggestionVM.zip;
            UICOutput uicOut = null;
            // Starts with an empty list so the view gets a non-null list on every error path.
            addressSuggestionVM.addressSuggestionList = new List<AddressSuggestionDto>();

            GetAddressSuggestionsRequest req = new GetAddressSuggestionsRequest()
            {
                zipCode = zipCode,
            };

            // Besides the ZIP request, the call names the interface and operation and carries the
            // current user id; execute also receives the session context built from webContext.
            uicin = new UICInput()
            {
                ParameterDto = req,
                InterfaceName = "VELLENOService",
                UNAME = webContext.UserId,
                OperationName = "GetAddressSuggestions"
            };

            uicOut = _iUICConnectorQueryService.execute(uicin, webContext.ToSessionContext());
            // Connector errors take precedence: when both the extracted errors and their text are
            // non-null, they are copied over and the response is ignored.
            if (Constants.AppUtil.extractErrors(uicOut.AppErrors) != null && Constants.AppUtil.extractString(uicOut.AppErrors) != null)
            {
                appErrors.addAppErrors(uicOut.AppErrors);
            }
            else if (uicOut != null)
            {
                if (uicOut.ResponseDto != null)
                {
                    // ResponseDto must be a List<AddressSuggestionDto> at run time; any other type
                    // makes this cast throw InvalidCastException.
                    addressSuggestionVM.addressSuggestionList = (List<AddressSuggestionDto>)uicOut.ResponseDto;
                }
                else
                {
                    // A response with no payload records the extracted error text as a single
                    // error.
                    appErrors.addAppError(Constants.AppUtil.extractString(uicOut.AppErrors));
                }
            }
            else
            {
                // GEN1309 is formatted with "PCLOOKUP" and an empty string.
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1309, "PCLOOKUP", string.Empty));
            }

            // appErrors is created above and never reassigned, so whatever it holds, possibly
            // nothing, is copied into ModelState.
            if (appErrors != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }
            logger.debug("Entering AddressSuggestionController.AddressSuggestion()");
            // The view name is the enum member's name, addressSuggestionView.
            return View(DisplayPage.addressSuggestionView.ToString(), addressSuggestionVM);
        }
    }
}
