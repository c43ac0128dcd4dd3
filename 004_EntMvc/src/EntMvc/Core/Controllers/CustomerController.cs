/*
 * Routes the customer pages of the enterprise MVC site. ProcessRequest picks a handler from the
 * DisplayPage value. Each handler binds the request into a fresh view model, then on postback runs
 * the action for the posted button name, or otherwise builds the first render of the page. The
 * customer view decrypts an id query value into an account number (CAN) and an optional history
 * key, loads the record through the enterprise client query service and maps it for display. A
 * reflection-based comparer can append to the instance's highlightedProperties list the paths of
 * fields that differ between two customer models.
 */
using EntMvc.Core.ActionFilters;
using EntServiceLayer.Standard;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenOutbound.Standard.Service.ICommand;
using GenOutbound.Standard.UICService.Service.IQuery;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.Linq;
using Unity;
using Serilog;
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Core.MVC;
using Utility.Standard.Interface;
using Utility.Core.Models.Customer;
using Utility.Core.Util;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Authorization;
using System.Collections;
using System.Linq.Expressions;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Claims;
using System.Transactions;
using Utility.Core.Models;
using Utility.Standard.Dto.Enterprise;
using Microsoft.Extensions.Configuration.UserSecrets;
using Microsoft.AspNetCore.Components;
using Microsoft.AspNetCore.Http.HttpResults;
using static Utility.Standard.Util.ControllerConstants;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;



namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidateAttribute(nameof(DisplayPage.CustomerInquiry))]
    public partial class CustomerController : BaseController
    {
        #region IOC
        /// <summary>
        /// Services and helpers come from dependency injection and are assigned once in the
        /// constructor; readonly keeps them from being reassigned after that.
        /// </summary>
        private readonly IDocumentIndexUpdateCommandService _iDocumentIndexUpdateCommandService;
        private readonly HtmlHelper<CustomerDetailsVM> _HtmlHelperCustomerDetailsVM;
        private readonly IEntClientCommandService _entClientCommandService;
        private readonly IUtilityQueryService _utilityQueryService;

        // ReSharper disable once InconsistentNaming

        private readonly IMcsSelfRegistrationQueryService _mcsSelfRegistrationQueryService;
        private readonly ActivityLog _ActivityLog;
        /// <summary>
        /// _ServiceUtil is the helper that decrypts the customer view's id query value in
        /// HandleCustomerView.
        /// </summary>
        private readonly ServiceUtil _ServiceUtil;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMcsBondQueryService _mcsBondQueryService;
        private readonly ICdAppQueryService _cdAppQueryService;
        private readonly ICViewQueryService _cViewQueryService;
        private readonly ICdJurQueryService _cdJurQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly ICdCountyQueryService _cdCountyQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly IMcsEventLogCommandService _McsEventLogCommandService;
        private readonly PageControllerForEnterprise _PageControllerForEnterprise;
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;
        private readonly IOOQueryService _ooQueryService;

        /// <summary>
        /// Holds paths of properties that differ between an old and a new customer model, such as
        /// "Email" or "Addressess[0].Zip". CompareModelsForHighlightFields only appends to it, and
        /// it starts empty with each controller instance, so it holds every comparison made by that
        /// instance.
        /// </summary>
        private List<string> highlightedProperties = new List<string>();

        /// <summary>
        /// Every dependency is resolved by the container. The view-rendering services (HTML
        /// generator, view engine, metadata provider, view buffers, action context accessor, MVC
        /// view options and hosting environment) go to the base controller together with the
        /// service util, settings, HTTP context accessor and session activity service. The
        /// constructor body stores the remaining arguments in fields.
        /// </summary>
        public CustomerController(IEntClientQueryService iEntClientQueryService,
        IEntClientCommandService entClientCommandService,
        IUtilityQueryService utilityQueryService,
        IPaymentQueryService paymentQueryService,
        IMcsSelfRegistrationQueryService mcsSelfRegistrationQueryService,
        ActivityLog activityLog,
        ICdAppQueryService cdAppQueryService,
        ICommentQueryService commentQueryService,
        ServiceUtil serviceUtil,
        IMcsSessionActivityCommandService mcsSessionActivityCommandService,
        IMcsBondQueryService mcsBondQueryService,
        IDashboardQueryService dashboardQueryService,
        ICViewQueryService cViewQueryService,
        ICdJurQueryService cdJurQueryService,
        ICodeTableQueryService codeTableQueryService,
        IDocumentQueryService documentQueryService,
        CoreUtil coreUtil,
        IMvUserQueryService mvUserQueryService,
        ICdCountyQueryService cdCountyQueryService,
        ICdLocationQueryService cdLocationQueryService,
        IMcsEventLogCommandService mcsEventLogCommandService,
        PageControllerForEnterprise pageControllerForEnterprise,
        IIRPQueryService irpQueryService,
        IUICConnectorQueryService iUICConnectorQueryService,
        IDocumentIndexUpdateCommandService iDocumentIndexUpdateCommandService,
        IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, HtmlHelper<CustomerDetailsVM> htmlHelperCustomerDetailsVM
            , IHtmlGenerator htmlGenerator
            , ICompositeViewEngine compositeViewEngine
            , IModelMetadataProvider modelMetadataProvider
            , IViewBufferScope viewBufferScope
            , IActionContextAccessor actionContextAccessor
            , IOptions<MvcViewOptions> options
            , IWebHostEnvironment webHostEnvironment
            , ViewContext viewContext) : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _CoreUtil = coreUtil;
            _iDocumentIndexUpdateCommandService = iDocumentIndexUpdateCommandService;
            _HtmlHelperCustomerDetailsVM = htmlHelperCustomerDetailsVM;
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _McsEventLogCommandService = mcsEventLogCommandService;
            _CdLocationQueryService = cdLocationQueryService;
            _MvUserQueryService = mvUserQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _entClientCommandService = entClientCommandService;
            _entClientQueryService = iEntClientQueryService;
            _utilityQueryService = utilityQueryService;
            _paymentQueryService = paymentQueryService;
            _mcsSelfRegistrationQueryService = mcsSelfRegistrationQueryService;
            _ActivityLog = activityLog;
            _ServiceUtil = serviceUtil;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mcsBondQueryService = mcsBondQueryService;
            _CommentQueryService = commentQueryService;
            _dashboardQueryService = dashboardQueryService;
            _cViewQueryService = cViewQueryService;
            _cdJurQueryService = cdJurQueryService;
            _DocumentQueryService = documentQueryService;
            _cdCountyQueryService = cdCountyQueryService;
            _PageControllerForEnterprise = pageControllerForEnterprise;
            _irpQueryService = irpQueryService;
            _cdAppQueryService = cdAppQueryService;
        }
        #endregion

        /// <summary>
        /// Returns "Customer", the class name without its Controller suffix, matching the MVC
        /// naming convention.
        /// </summary>
        public static String ControllerName
        {
            get
            {
                return "Customer";
            }
        }

        /// <summary>
        /// ServiceFilter resolves OverrideAuthenticateFilter from the dependency-injection
        /// container for each call, so the filter type must be registered as a service for this
        /// action to run.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]

        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            // Chooses one handler per page, and several DisplayPage values share a handler, as the
            // case comments show. A page with no case here ends with null.
            switch (displayPage)
            {

                case DisplayPage.CustomerSearch:
                    {
                        // The form collection is passed along but this handler binds its model
                        // through TryUpdateModelAsync and does not read the collection itself.
                        return this.HandleCustomerSearch(incommingFormCollection);
                    }
                case DisplayPage.CustomerWithoutTIN_USDOT:
                    {
                        return this.HandleCustomerWithoutTIN_USDOT(incommingFormCollection);
                    }
                case DisplayPage.CustomerSearchGratis:
                case DisplayPage.CustomerGratis: // CustomerSearchGratis_Refresh's redirect
                    {
                        return this.HandleCustomerSearchGratis(incommingFormCollection);
                    }
                case DisplayPage.CustomerInquiry:
                    {
                        return this.HandleCustomerInquiry(incommingFormCollection);
                    }
                case DisplayPage.CustomerView:
                case DisplayPage.CustomerNewUpdate: // the customer grids' row link (getCustListForEnq: CustomerNewUpdate and the CAN)
                case DisplayPage.CustomerHistoryDetails: // the history tree's links (ShowTreeView: the account, or a version by its time stamp)
                    {
                        // With no id, CustomerUpdateSearch_GridSelect's redirect: the customer picked (webContext.AccountNumber) to update.
                        if (displayPage == DisplayPage.CustomerNewUpdate && Utility.Standard.Util.StringUtil.isBlank(Utility.Standard.Util.Constants.AppUtil.getQueryStringValue(nameof(CommonKeys.id))))
                        {
                            return this.HandleCustomerDetail(incommingFormCollection);
                        }
                        // With an id present, the page shows a stored record, and
                        // HandleCustomerView decodes that id.
                        return this.HandleCustomerView(incommingFormCollection);
                    }
                case DisplayPage.CustomerDetail:
                case DisplayPage.CustomerDetails: // the page the controller's own redirects name
                case DisplayPage.PGKSP: // the page the compiled CustomerDetails view posts
                case DisplayPage.EnterCustomerPhase1: // CustomerSearch_Proceed: the new customer's details
                case DisplayPage.CustomerProfileDetails: // CustomerUpdateSearch_Proceed/CustomerNewSearch_Proceed: the customer picked
                    {
                        return this.HandleCustomerDetail(incommingFormCollection);
                    }
                case DisplayPage.CustomerUpdateSearch:
                    {
                        return this.HandleCustomerUpdateSearch(incommingFormCollection);
                    }
            }

            // Reached only for a DisplayPage value that no case above lists.
            return null;
        }

        #region Customer search

        /// <summary>
        /// Binds the request values into a new CustomerSearchVM, then on postback acts on the
        /// posted button name. NewSearch and any unmatched button leave actionResult null, so null
        /// is returned. A first visit is built by CustomerSearch.
        /// </summary>
        private ActionResult HandleCustomerSearch(IFormCollection incommingFormCollection)
        {
            logger.debug("Entering CustomerController.HandleCustomerSearch()");
            var model = new CustomerSearchVM();
            ActionResult actionResult = null;
            // Wait blocks until binding has finished, so form_button_Name is filled before the
            // switch reads it.
            this.TryUpdateModelAsync<CustomerSearchVM>(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {

                    case Buttons.NewSearch:
                        break;

                    case Buttons.Proceed:
                        actionResult = this.CustomerSearch_Proceed(model);
                        break;

                    case Buttons.Quit:
                        actionResult = this.CustomerSearch_Quit();
                        break;

                    case Buttons.Refresh:
                        actionResult = this.CustomerSearch_Refresh(model);
                        break;

                    case Buttons.Grid:
                        // The grid selection runs as the Update Customer function. The value is
                        // stored on webContext before CustomerUpdateSearch_GridSelect is called,
                        // so it is already set when that method runs.
                        webContext.IrpFunction = "Update Customer";
                        actionResult = this.CustomerUpdateSearch_GridSelect(model);
                        break;
                }
            }
            else
            {
                // A non-postback request ignores the bound model and lets CustomerSearch build the
                // page.
                actionResult = this.CustomerSearch();
            }
            logger.debug("Exiting CustomerController.HandleCustomerSearch()");
            return actionResult;
        }

        /// <summary>
        /// Follows the same bind-then-dispatch pattern as HandleCustomerSearch. Proceed, NSFProceed
        /// and SEARCH all go to CustomerNewSearch_Proceed with both the bound model and the raw
        /// form. NewSearch or an unlisted button returns null.
        /// </summary>
        private ActionResult HandleCustomerWithoutTIN_USDOT(IFormCollection incommingFormCollection)
        {
            var model = new CustomerSearchVM();
            ActionResult actionResult = null;
            this.TryUpdateModelAsync<CustomerSearchVM>(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {

                    case Buttons.NewSearch:
                        break;

                    case Buttons.Proceed:
                        actionResult = this.CustomerNewSearch_Proceed(model, incommingFormCollection);
                        break;

                    case Buttons.NSFProceed:
                        actionResult = this.CustomerNewSearch_Proceed(model, incommingFormCollection);
                        break;

                    case Buttons.SEARCH: // CustomerNewSearch_Proceed's SEARCH: a new customer of this name
                        actionResult = this.CustomerNewSearch_Proceed(model, incommingFormCollection);
                        break;

                    case Buttons.Quit:
                        actionResult = this.CustomerSearch_Quit();
                        break;

                    case Buttons.Refresh:
                        actionResult = this.CustomerNewSearch_Refresh(model);
                        break;
                }
                return actionResult;
            }
            else
            {
                // The first visit is built by CustomerSearchWithoutTIN_USDOT and does not use the
                // bound model.
                actionResult = this.CustomerSearchWithoutTIN_USDOT();
                return actionResult;
            }
        }


        // CUSTOMER SEARCH GRATES

        private ActionResult HandleCustomerSearchGratis(IFormCollection incommingFormCollection)
        {
            // The gratis search adds AddNewCustomer and Grid actions to the common buttons.
            var model = new CustomerSearchVM();
            ActionResult actionResult = null;
            this.TryUpdateModelAsync<CustomerSearchVM>(model).Wait();
            // bindDropDown runs before the postback check, so the model's dropdown data is bound
            // on the first visit and on every postback alike.
            bindDropDown(model);
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {

                    case Buttons.NewSearch:
                        break;

                    case Buttons.Proceed:
                        actionResult = this.CustomerSearchGratis_Proceed(model);
                        break;

                    case Buttons.Quit:
                        actionResult = this.CustomerSearch_Quit();
                        break;

                    case Buttons.Refresh:
                        // Refresh starts over without the bound model, unlike the Refresh of the
                        // other search pages.
                        actionResult = this.CustomerSearchGratis_Refresh();
                        break;
                    case Buttons.AddNewCustomer:
                        actionResult = this.CustomerSearchGratis_AddNewCustomer(model);
                        break;
                    case Buttons.Grid:
                        actionResult = this.CustomerSearchGratis_Grid(model);
                        break;
                }
                return actionResult;
            }
            else
            {
                actionResult = this.CustomerSearchGratis();
                return actionResult;
            }
        }

        /// <summary>
        /// Serves the customer details editor for every page value routed here. Both the Proceed
        /// and Refresh buttons have an alternate name posted by the compiled view.
        /// </summary>
        private ActionResult HandleCustomerDetail(IFormCollection incommingFormCollection)
        {
            var model = new CustomerDetailsVM();
            ActionResult actionResult = null;
            this.TryUpdateModelAsync<CustomerDetailsVM>(model).Wait();
            // Clearing ModelState drops the errors recorded while binding, so they do not carry
            // into the rendered page's validation state.
            this.ModelState.Clear();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {

                    case Buttons.AddressOverride:
                        actionResult = this.CustomerDetails_AddrOverride(model);
                        break;

                    case Buttons.Proceed:
                    case Buttons.cmdSubmit: // the compiled CustomerDetails view's submit
                        actionResult = this.CustomerDetails_Proceed(model, incommingFormCollection);
                        break;

                    case Buttons.Quit:
                        actionResult = this.CustomerSearch_Quit();
                        break;

                    case Buttons.Refresh:
                    case Buttons.cmdCancel: // the compiled CustomerDetails view's cancel
                        actionResult = this.CustomerDetails_Refresh();
                        break;

                    case Buttons.RINRefresh:
                        actionResult = this.CustomerDetails_RefreshwithRin(model);
                        break;

                    // Delete and the three NSF buttons have no action in this handler, so they
                    // return null, as an unknown button does.
                    case Buttons.Delete:
                        break;

                    case Buttons.NSFAdd:
                        break;

                    case Buttons.NSFRemove:
                        break;


                    case Buttons.NSFRefresh:
                        break;
                }
                return actionResult;
            }
            else
            {
                // A first visit builds the page from the freshly bound model, which holds whatever
                // values the request's value providers supplied.
                actionResult = this.CustomerDetail(model);
                return actionResult;
            }

        }
        #endregion

        /// <summary>
        /// Returns an empty error set for a null, empty or whitespace-only TIN. Otherwise it adds
        /// GEN1225, formatted with the TIN label and the bounds 000000001 and 999999999, when
        /// StringUtil.ConvertToInt yields 0. For example, "000000000" converts to 0 and gets the
        /// error, while "123456789" converts to a non-zero value and returns no error. Only the
        /// zero result is tested here, and the upper bound appears only in the message text.
        /// </summary>
        public Utility.Standard.Util.AppErrors validateTin(string TIN)
        {
            Utility.Standard.Util.AppErrors errors = new Utility.Standard.Util.AppErrors();
            // Null becomes empty here, so the checks below only ever see a string.
            TIN = TIN ?? string.Empty;
            if (TIN != null)
            {
                if (!Utility.Standard.Util.StringUtil.isEmptyTrim(TIN))
                {
                    if (Utility.Standard.Util.StringUtil.ConvertToInt(TIN) == 0)
                    {
                        errors.addAppError(
                            Utility.Standard.Util.Constants.UtilSettings.ApplicationMessages(
                                    Utility.Standard.Util.Constants.ErrorMessages.GEN1225,
                                    Utility.Standard.Resources.AppResources.lblTin,
                                    "000000001", "999999999"));
                    }
                }
            }
            return errors;
        }

        // For enterprise customer view
        private ActionResult HandleCustomerView(IFormCollection incomingFormCollection)
        {

            // Builds two models: model for the record shown, and oldModel for a prior version that
            // is compared against it for highlighting. Both receive the same dropdown binding and
            // start with the override flag display off.
            CustomerDetailsVM model = new CustomerDetailsVM();
            CustomerDetailsVM oldModel = new CustomerDetailsVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync<CustomerDetailsVM>(model).Wait();
            // The bound model's validation entries are cleared before anything reads ModelState.
            ModelState.Clear();
            bindDdlCustomerDetials(model);
            bindDdlCustomerDetials(oldModel);
            EntClientDto entClientPrevDto = new EntClientDto();
            model.isOverridenFlagDisplay = false;
            oldModel.isOverridenFlagDisplay = false;
            bool IsCustomerHistoryWorksAsExpected = false;
            if (IsPostBack)
            {
                // Only the first two addresses have their zip passed through
                // convertZipCodeForDatabase before the button action runs. Any further addresses
                // keep their posted zip, and a null zip is skipped.
                if (ModelState.IsValid)
                {
                    ModelState.Clear();
                    if (model.Addressess.Count > 0)
                    {
                        if (model.Addressess[0].Zip != null)
                        {
                            model.Addressess[0].Zip = Utility.Standard.Util.Constants.AppUtil.convertZipCodeForDatabase(model.Addressess[0].Zip);
                        }

                        if (model.Addressess.Count > 1)
                        {
                            if (model.Addressess[1].Zip != null)
                            {
                                model.Addressess[1].Zip = Utility.Standard.Util.Constants.AppUtil.convertZipCodeForDatabase(model.Addressess[1].Zip);
                            }
                        }
                    }
                }

                // Back and Proceed are the only actions on this page; any other button name
                // returns null.
                switch (model.form_button_Name)
                {
                    case Buttons.Back:
                        actionResult = this.CustomerView_Back(model, incomingFormCollection);
                        break;
                    case Buttons.Proceed:
                        actionResult = this.CustomerView_Proceed(model, incomingFormCollection);
                        break;
                }
                return actionResult;
            }
            else
            {
                // Retrieve Customer record
                // for history, with  1 to 1 mapping
                String encryptedURL = Utility.Standard.Util.Constants.AppUtil.getQueryStringValue(nameof(CommonKeys.id));
                // A missing id skips the lookup, and the view renders with the empty bound model.
                if (Utility.Standard.Util.StringUtil.isNotBlank(encryptedURL))
                {
                    // The decrypted id is split on CmndStrSep. Component 1 is the CAN. When there
                    // are more than three components, component 3 names the page and component 2
                    // is the history key. For example, components [x, 12345, k,
                    // CustomerHistoryInquiry] give CAN 12345 and load history version k.
                    String decryptedURL = _ServiceUtil.getCelticDecryptionForUrl(encryptedURL);

                    String[] decryptedURLComp = decryptedURL.Split(Utility.Standard.Util.Constants.CmndStrSep, StringSplitOptions.None);
                    String history = string.Empty;
                    int can = 0;
                    EntClientDto entClientDtoTemp = new EntClientDto();
                    // Fewer than two components leave the model unfilled, so an id without a CAN
                    // renders an empty view.
                    if ((decryptedURLComp != null) && (decryptedURLComp.Length > 1))
                    {
                        can =

                            Utility.Standard.Util.StringUtil.ConvertToInt(decryptedURLComp[1]);


                        int canvalue = can;
                        model.Can = Utility.Standard.Util.StringUtil.ConvertToInt(decryptedURLComp[1]);
                        // Loading a record marks the model as an inquiry and turns on the override
                        // flag display for both models.
                        model.IrpFunction = DisplayPage.CustomerInquiry.ToString();
                        model.isOverridenFlagDisplay = true;
                        oldModel.isOverridenFlagDisplay = true;
                        if (decryptedURLComp.Length > 3)
                        {
                            // The page name is compared case-insensitively after trimming. Any
                            // other fourth component loads the current record by CAN, as does an
                            // id with only two or three components.
                            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(DisplayPage.CustomerHistoryInquiry.ToString(), decryptedURLComp[3].Trim()))
                            {
                                history = decryptedURLComp[2];
                                // The history branch looks the record up by CAN and history key.
                                // The other two branches call getEntDetalsByCAN with the CAN
                                // alone.
                                entClientDtoTemp = _entClientQueryService.searchEntClientUsingHistory(canvalue, history);

                                model.IrpFunction = DisplayPage.CustomerInquiry.ToString(); // Till now inquiry button is designed and developed for logic for customer history.
                                if (IsCustomerHistoryWorksAsExpected)
                                {
                                    entClientPrevDto = _entClientQueryService.getEntClientPrevDtoByCANAndLastUpdTs(canvalue, entClientDtoTemp.lastUpdTs);
                                }
                            }
                            else
                            {
                                entClientDtoTemp = _entClientQueryService.getEntDetalsByCAN(canvalue);

                                if (IsCustomerHistoryWorksAsExpected)
                                {
                                    entClientPrevDto = _entClientQueryService.getEntClientPrevDtoByCANAndLastUpdTs(canvalue, entClientDtoTemp.lastUpdTs);
                                }
                            }

                        }
                        else
                        {
                            entClientDtoTemp = _entClientQueryService.getEntDetalsByCAN(canvalue);

                            if (IsCustomerHistoryWorksAsExpected)
                            {
                                entClientPrevDto = _entClientQueryService.getEntClientPrevDtoByCANAndLastUpdTs(canvalue, entClientDtoTemp.lastUpdTs);
                            }

                        }
                        // FillCustomerDetailForView returns the model to use, so its result
                        // replaces model rather than the call filling it in place.
                        model = FillCustomerDetailForView(model, entClientDtoTemp);
                        // Maps the stored application type code to its display label. Both P and O
                        // show O/O, and a code not listed leaves ClientAppType as the fill step
                        // set it.
                        switch (entClientDtoTemp.clientAppType)
                        {
                            case "I":
                                model.ClientAppType = "IRP";
                                break;
                            case "P":
                                model.ClientAppType = "O/O";
                                break;
                            case "O":
                                model.ClientAppType = "O/O";
                                break;
                            case "I,O":
                                model.ClientAppType = "IRP and O/O";
                                break;
                        }

                        if (IsCustomerHistoryWorksAsExpected)
                        {
                            if (entClientPrevDto != null)
                            {
                                oldModel.Can = entClientPrevDto.can;
                                oldModel = FillCustomerDetailForView(oldModel, entClientPrevDto);
                            }

                            if (model != null && oldModel != null)
                            {
                                // Eg: Update Primary Emailid
                                CompareModelsForHighlightFields(oldModel, model);

                                model.setHighlightedProps(highlightedProperties);
                            }
                        }

                    }
                }
                // The CustomerView view is rendered whichever DisplayPage routed here, including
                // CustomerNewUpdate with an id and CustomerHistoryDetails.
                return View(DisplayPage.CustomerView.ToString(), model);
            }
        }

        /// <summary>
        /// Walks every public property of the old model by reflection and records each property
        /// name whose value differs from the new model's. A null on either side is replaced by an
        /// empty string before Equals, so old null against new "" counts as equal, while "a"
        /// against "b" adds the name. Addressess and NsfClient are then also compared element by
        /// element.
        /// </summary>
        private void CompareModelsForHighlightFields(CustomerDetailsVM oldMdlCustomerDetails, CustomerDetailsVM newMdlCustomerDetails)
        {
            int highLightDiff = 0;
            foreach (PropertyInfo pi in oldMdlCustomerDetails.GetType().GetProperties())
            {
                var oldValue = pi.GetValue(oldMdlCustomerDetails);
                var newValue = pi.GetValue(newMdlCustomerDetails);

                if (!(oldValue ?? string.Empty.Trim()).Equals(newValue ?? string.Empty.Trim()))
                {
                    highlightedProperties.Add(pi.Name);
                }

                // For Addressess, each address property is compared index by index up to the
                // shorter list's count, recording paths such as "Addressess[1].Zip". With three
                // old and two new addresses, only indexes 0 and 1 are compared, and the third old
                // address adds no path.
                if (pi.Name == nameof(CustomerDetailsVM.Addressess))
                {
                    // The index loop does not use oldAddress, so each differing path is added once
                    // per old address. With two old addresses, a changed Addressess[0].Zip appears
                    // in the list twice.
                    foreach (var oldAddress in (IEnumerable)oldValue)
                    {
                        foreach (PropertyInfo property in oldAddress.GetType().GetProperties())
                        {
                            // highLightDiff takes the smaller of the two counts, so the index
                            // stays within both lists.
                            if (newMdlCustomerDetails.Addressess.Count < oldMdlCustomerDetails.Addressess.Count)
                            {
                                highLightDiff = newMdlCustomerDetails.Addressess.Count;
                            }
                            else
                            {
                                highLightDiff = oldMdlCustomerDetails.Addressess.Count;
                            }
                            for (int i = 0; i < highLightDiff; i++)
                            {
                                var oldValue1 = property.GetValue(oldMdlCustomerDetails.Addressess[i]);
                                var newValue1 = property.GetValue(newMdlCustomerDetails.Addressess[i]);

                                if (!(oldValue1 ?? string.Empty.Trim()).Equals(newValue1 ?? string.Empty.Trim()))
                                {
                                    highlightedProperties.Add("Addressess[" + i + "]." + property.Name);
                                }
                            }

                        }
                    }
                }
                // NsfClient gets the same indexed comparison, with paths prefixed "NsfClient[i].",
                // but only when the old list is not null.
                if ((pi.Name == nameof(CustomerDetailsVM.NsfClient)) && Utility.Standard.Util.StringUtil.IsNotNull(oldValue))
                {
                    foreach (var oldNsfClient in (IEnumerable)oldValue)
                    {
                        foreach (PropertyInfo property in oldNsfClient.GetType().GetProperties())
                        {
                            // As with addresses, the loop bound is the smaller list count, and
                            // each differing path is added once per old NSF entry.
                            if (newMdlCustomerDetails.NsfClient.Count < oldMdlCustomerDetails.NsfClient.Count)
                            {
                                highLightDiff = newMdlCustomerDetails.NsfClient.Count;
                            }
                            else
                            {
                                highLightDiff = oldMdlCustomerDetails.NsfClient.Count;
                            }
                            for (int i = 0; i < highLightDiff; i++)
                            {
                                var oldValue1 = property.GetValue(oldMdlCustomerDetails.NsfClient[i]);
                                var newValue1 = property.GetValue(newMdlCustomerDetails.NsfClient[i]);

                                if (!(oldValue1 ?? string.Empty.Trim()).Equals(newValue1 ?? string.Empty.Trim()))
                                {
                                    highlightedProperties.Add("NsfClient[" + i + "]." + property.Name);
                                }
                            }

                        }
                    }
                }
            }
        }

        private void CustomerDetailView(CustomerDetailsVM model, EntClientDto clientDto)
        {
        }
    }
}
