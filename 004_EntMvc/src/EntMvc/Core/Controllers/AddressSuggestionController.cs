using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using System;
using System.Collections.Generic;
using Utility.Core.Models;
using Utility.Core.Models.AddressSuggestion;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Dto.UIC.LCS;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

using EntMvc.Core.ActionFilters;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using static GenServiceLayer.Standard.Util.ActivityLog;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Mvc.ApplicationParts;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using System.Security.Claims;
using Utility.Standard.Interface;

using GenServiceLayer.Standard.Service.IQuery;
using Newtonsoft.Json.Linq;
using Utility.Core.Interface;
using Serilog;
using Utility.Standard.Dto;
using Microsoft.AspNetCore.Mvc.ModelBinding.Validation;

namespace EntMvc.Core.Controllers
{
    public class AddressSuggestionController : BaseController
    {

        private static AppLogger logger = new AppLogger(typeof(AddressSuggestionController));
        #region private members
        private readonly HtmlHelper<AddressSuggestionVM> _HtmlHelperAddressSuggestionVM;

        private readonly ActivityLog _ActivityLog;
        private readonly ServiceUtil _ServiceUtil; 
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;       
        private readonly Utility.Core.Util.CoreUtil _CoreUtil;
        private readonly GenServiceLayer.Standard.Service.ICommand.IMcsEventLogCommandService _McsEventLogCommandService;

        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        #endregion
        #region public static members
        public static string ControllerName
        {
            get { return "AddressSuggestion"; }
        }
        #endregion

        List<string> highlightedProperties = new List<string>();

        public AddressSuggestionController(  

         
            Utility.Core.Util.CoreUtil coreUtil, HtmlHelper<AddressSuggestionVM> htmlHelperAddressSuggestionVM
            , IUICConnectorQueryService iUICConnectorQueryService,
            IMcsEventLogCommandService mcsEventLogCommandService

                , ActivityLog activityLog
            , ServiceUtil serviceUtil
            , IEntClientQueryService iEntClientQueryService, IEntClientCommandService entClientCommandService
            , EntServiceLayer.Standard.IUtilityQueryService utilityQueryService       
            , EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService paymentQueryService         
            , EntServiceLayer.Standard.Service.IQuery.IMcsSelfRegistrationQueryService mcsSelfRegistrationQueryService
            , IMcsSessionActivityCommandService mcsSessionActivityCommandService

             , Utility.Standard.Interface.IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator,
             ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope,
             IActionContextAccessor actionContextAccessor, 
             IOptions<MvcViewOptions> options, IWebHostEnvironment webHostEnvironment

            , ViewContext viewContext
            ):base(serviceUtil,utilSettings, httpContextAccessor, htmlGenerator,compositeViewEngine,modelMetadataProvider,viewBufferScope,actionContextAccessor,options,webHostEnvironment,mcsSessionActivityCommandService)
        {            
            _CoreUtil = coreUtil;
            _HtmlHelperAddressSuggestionVM = htmlHelperAddressSuggestionVM;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _McsEventLogCommandService = mcsEventLogCommandService;

            _ActivityLog = activityLog;
            _ServiceUtil = serviceUtil;            
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
        }

        #region Gen Controller stuff
#if release
			[ValidateAntiForgeryToken]
#endif
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult returnActionResult = null;
            AddressSuggestionVM addressSuggestionVM = new AddressSuggestionVM();
            logger.debug("Entering AddressSuggestionController.ProcessRequest()");
            this.TryUpdateModelAsync(addressSuggestionVM).Wait();
            this.ModelState.Clear();
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.AddressSuggestion:
                    returnActionResult = AddressSuggestion(addressSuggestionVM);
                    break;
                
                default:
                    break;
            }          
            logger.debug("Exiting AddressSuggestionController.ProcessRequest()");
            return returnActionResult;
        }
       
        
        #endregion
        #region private methods
        /// <summary>
        /// Retrieves the address suggestions for a zip code
        /// </summary>
        private ActionResult AddressSuggestion(AddressSuggestionVM addressSuggestionVM)
        {
            logger.debug("Entering AddressSuggestionController.AddressSuggestion()");
            AppErrors appErrors = new AppErrors();
            UICInput uicInput = null;
            string arguments = _ServiceUtil.getCelticDecrypted(addressSuggestionVM.Arguments);
            string zipCode = addressSuggestionVM.zip;
            if (arguments != "" && zipCode == null)
            {
                zipCode = arguments.Split("#")[0];
                addressSuggestionVM.AddressType = arguments.Split("#")[1];
            }
            UICOutput uicOutput = null;
            addressSuggestionVM.addressSuggestionList = new List<AddressSuggestionDto>();
            GetAddressSuggestionsRequest getAddressSuggestionsRequest = new GetAddressSuggestionsRequest { zipCode = zipCode };
            uicInput = new UICInput { ParameterDto = getAddressSuggestionsRequest, InterfaceName = "VELLENOService", UNAME = webContext.UserId, OperationName = "GetAddressSuggestions" };
            uicOutput = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
            if (uicOutput != null && Constants.AppUtil.extractErrors(uicOutput.AppErrors) != null && Constants.AppUtil.extractString(uicOutput.AppErrors) != null)
            {
                appErrors.addAppErrors(uicOutput.AppErrors);
            }
            else
            {
                if (uicOutput != null)
                {
                    if (uicOutput.ResponseDto != null)
                    {
                        addressSuggestionVM.addressSuggestionList = (List<AddressSuggestionDto>)uicOutput.ResponseDto;
                    }
                    else
                    {
                        appErrors.addAppError(Constants.AppUtil.extractString(uicOutput.AppErrors));
                    }
                }
                else
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1309, new string[] { "PCLOOKUP", "" }));
                }
            }
            if (appErrors != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }
            logger.debug("Exiting AddressSuggestionController.AddressSuggestion()");
            return View(ControllerConstants.DisplayPage.AddressSuggestion.ToString(), addressSuggestionVM);
        }
        #endregion
    }
}
