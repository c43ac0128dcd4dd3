/*
 * Serves the client select page, where the user picks a reporting customer account and a fleet
 * with its expiry month and year. ProcessRequest sends the ClientSelect display page to
 * HandleClientSelect, which binds the posted form into a ClientSelectVM and dispatches on the
 * pressed button; a first load just renders the page. bindDropdown fills the account and fleet
 * lists from the enterprise and IRP query services, keyed by the service provider CAN or else the
 * session account number, and two JSON actions build the same kind of lists for a given
 * application type or account. Proceed validates the choice and, for external users, runs an
 * OSCARHUT check through the UIC connector, logs it as user activity and then writes the chosen
 * account and fleet into the shared webContext before calling Quit.
 */
namespace EntMvc.Core.Controllers
{
    using EntMvc.Core.ActionFilters;
    using EntServiceLayer.Standard.Service.ICommand;
    using EntServiceLayer.Standard.Service.IQuery;
    using EntUICOutbound.Standard.Service.IQuery;
    using GenOutbound.Standard.Service.IQuery;
    using IIRPQueryService = EntUICOutbound.Standard.Service.IQuery.IIRPQueryService;
    using GenOutbound.Standard.UICService.Service.IQuery;
    using GenServiceLayer.Standard.Interface;
    using GenServiceLayer.Standard.Service.ICommand;
    using GenServiceLayer.Standard.Service.IQuery;
    using GenServiceLayer.Standard.Util;
    using Microsoft.AspNetCore.Hosting;
    using Microsoft.AspNetCore.Http;
    using Microsoft.AspNetCore.Mvc;
    using Microsoft.AspNetCore.Mvc.Filters;
    using Microsoft.AspNetCore.Mvc.Infrastructure;
    using Microsoft.AspNetCore.Mvc.ModelBinding;
    using Microsoft.AspNetCore.Mvc.Rendering;
    using Microsoft.AspNetCore.Mvc.ViewEngines;
    using Microsoft.AspNetCore.Mvc.ViewFeatures;
    using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
    using Microsoft.Extensions.Options;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Security.Claims;
    using Utility.Core.Extensions;
    using Utility.Core.Models;
    using Utility.Core.Models.Client;
    using Utility.Core.Util;
    using Utility.Standard.Dto.Enterprise;
    using Utility.Standard.Dto.IFTA;
    using Utility.Standard.Dto.IRP;
    using Utility.Standard.Dto.UIC;
    using Utility.Standard.Interface;
    using Utility.Standard.Resources;
    using Utility.Standard.Util;
    using Utility.Standard.Vo;

    /// <summary>
    ///     Client Select Controller Class
    /// </summary>
    public class ClientSelectController : BaseController
    {
        /// <summary>
        ///     The Enterprise Client Query Service Instance.
        /// </summary>
        private readonly IEntClientQueryService _entClientQueryService;

        /// <summary>
        ///     The user activity log Command Service instance.
        /// </summary>
        private readonly IUserActivityLogCommandService _userActivityLogCommandService;

        /// <summary>
        ///     Instance of AppLogger Class.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ClientSelectController));

        /// <summary>
        ///     Instance of the session activity command service.
        /// </summary>
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;

        /// <summary>
        ///     Instance of the code table query service.
        /// </summary>
        private readonly ICodeTableQueryService _CodeTableQueryService;

        /// <summary>
        /// IRP query service; supplies the fleets of an account under a service provider, used for
        /// both the page dropdown and the IRP branch of the JSON fleet list.
        /// </summary>
        private readonly IIRPQueryService _irpQueryService;

        /// <summary>
        /// IFTA query service; used only by bindFlNoFlExpYearDropdown when the application code is
        /// "F".
        /// </summary>
        private readonly IIFTAQueryServices _iIFTAQueryServices;

        /// <summary>
        ///     The UIC connector query service.
        /// </summary>
        private readonly IUICConnectorQueryService _iUICConnectorQueryService;

        /// <summary>
        /// Shared helper that copies AppErrors into ModelState so the view can show them.
        /// </summary>
        private readonly CoreUtil _CoreUtil;
        /// <summary>
        /// Most dependencies go straight to the base controller; the session activity service is
        /// both passed to the base and kept in a field here.
        /// </summary>
        public ClientSelectController(IEntClientQueryService iEntClientQueryService, IUserActivityLogCommandService userActivityLogCommandService,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService, ICodeTableQueryService codeTableQueryService, IIRPQueryService irpQueryService,
            IIFTAQueryServices iIFTAQueryServices, IUICConnectorQueryService iUICConnectorQueryService, ServiceUtil serviceUtil, IUtilSettings utilSettings,
            IHttpContextAccessor httpContextAccessor, CoreUtil coreUtil,
            IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IWebHostEnvironment webHostEnvironment) : base(serviceUtil, utilSettings, httpContextAccessor,
                                                                                                                                         htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope,
                                                                                                                                         actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _CoreUtil = coreUtil;
            _iIFTAQueryServices = iIFTAQueryServices;
            _CodeTableQueryService = codeTableQueryService;
            _entClientQueryService = iEntClientQueryService;
            _userActivityLogCommandService = userActivityLogCommandService;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _irpQueryService = irpQueryService;
        }

        /// <summary>
        /// Gets return the ControllerName.
        /// </summary>
        public static string ControllerName => "ClientSelect";

        /// <summary>
        ///     The ProcessRequest.
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <param name="displayPage"></param>
        /// <returns></returns>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            // Only the ClientSelect display page is handled; any other page value yields a null
            // result.
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.ClientSelect:
                    return HandleClientSelect(incommingFormCollection);
                default:
                    return null;
            }
        }

        #region Entry Methods
        /// <summary>
        /// The implicit handler for the ClientSelect.
        /// </summary>
        /// <returns></returns>
        /// <param name="incommingFormCollection">the incommingFormCollection</param>
        [NonAction]
        public ActionResult HandleClientSelect(IFormCollection incommingFormCollection)
        {
            ClientSelectVM model = new ClientSelectVM();
            ActionResult actionResult = null;
            {
                // The posted form values are bound into the fresh model synchronously by blocking
                // on the async binder, so the button name and selections are ready before the
                // switch below.
                TryUpdateModelAsync(model).Wait();
                if (IsPostBack)
                {
                    // The Next buttons fall through with actionResult still null, so those presses
                    // return null; only Proceed, Quit and Refresh produce a result.
                    switch (model.form_button_Name)
                    {
                        case Buttons.Next_1:
                        case Buttons.Next_2:
                        case Buttons.Next_3:
                            break;
                        case Buttons.Proceed:
                            actionResult = ClientSelect_Proceed(model, incommingFormCollection);
                            break;
                        case Buttons.Quit:
                            actionResult = ClientSelect_Quit();
                            break;
                        case Buttons.Refresh:
                            // Refresh hands over a new empty model rather than the bound one, so
                            // posted selections are dropped and the page is rebuilt from scratch.
                            actionResult = ClientSelect_Refresh(new ClientSelectVM(), incommingFormCollection);
                            break;
                    }

                    return actionResult;
                }
                else
                {
                    // A non-postback request is the first load and shows the page with its
                    // dropdowns filled.
                    actionResult = ClientSelect();
                    return actionResult;
                }
            }
        }

        #endregion

        #region View Bag Methods
        /// <summary>
        /// To handle view of ClientSelect Page.
        /// </summary>
        /// <returns>ActionResult.</returns>
        [NonAction]
        public ActionResult ClientSelect()
        {
            ClientSelectVM model = new ClientSelectVM();
            // With a valid ModelState the state is cleared first so stale posted values do not
            // override the freshly bound lists; with an invalid state the view is shown without
            // dropdowns.
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                bindDropdown(model);
            }

            return View("ClientSelect", model);
        }
        #region bindDropdown function
        /// <summary>
        /// To bind dropdowns in UI.
        /// </summary>
        /// <param name="model">Model instance.</param>
        private void bindDropdown(ClientSelectVM model)
        {
            // This AppErrors instance is never filled in this method, so the error check at the
            // end only passes on whatever extractErrors reports for an empty collection.
            AppErrors appErrors = new AppErrors();
            List<String> AccountNoes = new List<String>();
            List<string> Reqprop = new List<string>();
            Reqprop.Add("AccountNo");
            Reqprop.Add("FlNoFlExYr");
            Reqprop.Add("AppType");
            // Marks the account, fleet and application type fields as required on the model.
            model.setRequiredProps(Reqprop);

            // Dropdowns are built only when the session has a service provider CAN or an account
            // number; otherwise the list properties are left as they were on the model.
            if (webContext.SrvcProviderCan > 0 || webContext.AccountNumber > 0)
            {
                // Each access of AppTypeList queries the code table again.
                model.AppTypeList = AppTypeList.ToSelectListItems();
                int svprCAN = 0;
                // The service provider CAN takes priority; a user without one falls back to their
                // own account number, e.g. SrvcProviderCan 0 and AccountNumber 500 gives svprCAN
                // 500.
                if (webContext.SrvcProviderCan > 0)
                {
                    svprCAN = webContext.SrvcProviderCan;
                }
                else
                {
                    svprCAN = webContext.AccountNumber;
                }

                AccountNoes = _entClientQueryService.getReportingServiceCustomers(svprCAN);
                List<SelectListItem> accNos = new List<SelectListItem>();
                SelectListItem emptySelAcc = new SelectListItem();
                emptySelAcc.Text = string.Empty;
                emptySelAcc.Value = string.Empty;
                // A blank first entry is always added, so the list has one item even when the
                // provider has no reporting customers; ClientSelect_Proceed relies on that count.
                accNos.Add(emptySelAcc);
                foreach (String accs in AccountNoes)
                {
                    accNos.Add(new SelectListItem 
                        {
                            Text = accs.ToString(),
                            Value = accs.ToString(),
                            Selected = false
                        });
                }
                model.AccountNos = accNos;

                List<SelectListItem> FlNoFlExpYearList = new List<SelectListItem>();
                SelectListItem emptySelFlExpYear = new SelectListItem();
                emptySelFlExpYear.Text = string.Empty;
                emptySelFlExpYear.Value = string.Empty;
                FlNoFlExpYearList.Add(emptySelAcc);
                // The fleet list only gets fleets when an account is already selected on the
                // model, as on a Proceed postback; on first load it holds only the blank entry.
                if (model.AccountNo != null && model.AccountNo > 0)
                {
                    List<FleetDto> fltDtlList = new List<FleetDto>();
                    fltDtlList = _irpQueryService.getFleetDtosByAccountServiceProvider(Convert.ToInt32(model.AccountNo), svprCAN);
                    foreach(var item in fltDtlList)
                    {
                        var fleetNYears = new SelectListItem();
                        // Each fleet label is the fleet number padded to three digits, the month
                        // description whose key matches the expiry month, and the expiry year,
                        // joined by hyphens; fleet 7 becomes "007-<month text>-<year>". The same
                        // text is used for value and label, and ClientSelect_Proceed splits it
                        // back on '-', so the month text must contain no hyphen.
                        fleetNYears.Value = item.FleetNbr.ToString("000") + "-" + Constants.fltMMDescription.Where(x => x.Key.Equals(item.FltExpMonth)).Select(a => a.Value).LastOrDefault() + "-" + item.FltExpYear.ToString();
                        fleetNYears.Text = item.FleetNbr.ToString("000") + "-" + Constants.fltMMDescription.Where(x => x.Key.Equals(item.FltExpMonth)).Select(a => a.Value).LastOrDefault() + "-" + item.FltExpYear.ToString();
                        FlNoFlExpYearList.Add(fleetNYears);
                    }
                }
                model.FlNoFlExYrs = FlNoFlExpYearList;
            }
            // Any collected errors are moved into ModelState so the view shows them.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }
        }
        #endregion
        /// <summary>
        /// To get list of AppType.
        /// </summary>
        /// <returns>AppType - List value.</returns>
        private List<SelectListItemVo> AppTypeList
        {
            get
            {
                // Reads the APPTYPES code table in the user's preferred language and turns it into
                // select items, with an "all" option appended.
                var appTypeList = Constants.AppUtil.getSelectListItemsWithCode(this._CodeTableQueryService.getAllCodeTable("APPTYPES", webContext.UserLanguagePref), appendAllOption: true);
                return appTypeList;
            }
        }

        #region Button Methods
        /// <summary>
        /// To handle event of 'Next' button in ClientSelect Page.
        /// </summary>
        /// <returns>ActionResult.</returns>
        [NonAction]
        public ActionResult ClientSelect_Proceed(ClientSelectVM model, IFormCollection incommingFormCollection)
        {
            // An invalid ModelState skips every check and redisplays the page with the posted
            // model, without rebuilding the dropdowns.
            if (ModelState.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                // The lists are not posted: they are built for the check below (the account list)
                // and for the page shown again.
                bindDropdown(model);
                // A count of one means only the blank entry was added, i.e. the provider has no
                // reporting customers, which gets its own message (ENTCLT137) instead of the field
                // checks.
                if(model.AccountNos.Count == 1)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT137", new[] { AppResources.lblAccountNo }));
                }
                else
                {
                    // Checks run in order and stop at the first failure: account missing, then
                    // fleet missing, then, for external users only, an account that is not one of
                    // the provider's reporting customers.
                    if (!model.AccountNo.HasValue)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new[] { AppResources.lblAccountNo }));
                    }
                    else if (model.FlNoFlExYr == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new[] { AppResources.lblFlNoFlExpMmYear }));
                    }
                    else if (!webContext.IsInternal && !isReportingServiceCustomer(Convert.ToInt32(model.AccountNo)))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT101", new[] { AppResources.lblAccountNo }));
                    }
                }
                        // Looks up the service provider's enterprise details and compares the bond
                        // expiry date with today; the comparison has no effect on the outcome
                        // here.
                        if (webContext.SrvcProviderCan > 0)
                        {
                            var dto = _entClientQueryService.getEntDetalsByCAN(webContext.SrvcProviderCan);
                            if (dto != null && dto.BondExp_Dt < DateTime.Today)
                            {
                            }
                        }

                        // Any validation error sends the user back to the page with the rebuilt
                        // lists and the messages.
                        if (Constants.AppUtil.extractErrors(appErrors) != null)
                        {
                            _CoreUtil.setModelErrors(appErrors, ModelState);
                            return View(ControllerConstants.DisplayPage.ClientSelect.ToString(), model);
                        }

                        // Internal users skip the OSCARHUT check and the context update and go
                        // straight to Quit.
                        if (!webContext.IsInternal)
                        {
                            int accountNumber = 0;
                            short extFleetNumber = 0;
                            short extFleetExpCCYear = 0;
                            short extFleetExpMonth = 0;
                            accountNumber = Convert.ToInt32(model.AccountNo);

                            // Reverses the label format from bindDropdown: part 0 is the fleet
                            // number, part 1 the month text mapped back to its key, part 2 the
                            // year; "007-<month text>-<year>" gives fleet 7. If no month
                            // description matches, LastOrDefault yields the default key.
                            string[] fleetNYears = model.FlNoFlExYr.Split('-');
                            extFleetNumber = Convert.ToInt16(fleetNYears[0]);
                            extFleetExpMonth = Convert.ToInt16(Constants.fltMMDescription.Where(x => x.Value.Equals(fleetNYears[1])).Select(a => a.Key).LastOrDefault());
                            extFleetExpCCYear = Convert.ToInt16(fleetNYears[2]);

                            //OSCARHUT
                            var txprId = _entClientQueryService.getEntDetalsByCAN(accountNumber);
                            // When the account has no enterprise details, nothing is checked or
                            // stored and the method goes on to Quit.
                            if (txprId != null)
                            {
                                // Parameter list for the OSCARHUT validate operation: an empty
                                // string, the taxpayer's TIN as text, and true, in that order.
                                IList<Object> objectList = new List<Object>
                                {
                                    string.Empty,
                                    txprId.tin.ToString(),
                                    true
                                };

                                var uicInput = new UICInput() { ParameterDto = objectList.ToList(), InterfaceName = Constants.UicConstants.InterfaceName.OSCARHUT, OperationName = Constants.OscarHutOperation.OscarHutValidate, UNAME = webContext.UserId };
                                UICOutput response = null;
                                // The connector is called only when the IsOscarHUTAvailable
                                // setting equals YES or PROXY, ignoring case; otherwise response
                                // stays null and the success branch below runs.
                                if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.IsOscarHUTAvailable, Constants.YES, Constants.PROXY))
                                {
                                    response = _iUICConnectorQueryService.execute(uicInput, webContext.ToSessionContext());
                                    if (response != null)
                                    {
                                        // The logged details record the TIN, a FEIN flag of "Y",
                                        // the response status and the response error text, or an
                                        // empty string when there are no errors.
                                        var dataElements = new Dictionary<string, Object> {
                                            {"TxprID",txprId.tin.ToString()},
                                            {"FEIN","Y"},
                                            {"StatusTCC",response.Status},
                                            {"Message",(Constants.AppUtil.extractErrors(response.AppErrors)!= null) ? Constants.AppUtil.extractString(response.AppErrors):""}
                                    };
                                        // The activity record carries the chosen account and fleet
                                        // with OSCARHUT as its code; supplier, vehicle and fuel
                                        // type are left at zero or empty.
                                        var mcsUserActivityDto = new McsUserActivityDto();
                                        mcsUserActivityDto.AccountNbr = accountNumber;
                                        mcsUserActivityDto.FlExpCcyy = extFleetExpCCYear;
                                        mcsUserActivityDto.FlExpMm = extFleetExpMonth;
                                        mcsUserActivityDto.FlNbr = extFleetNumber;
                                        mcsUserActivityDto.ActivityCode = "OSCARHUT";
                                        mcsUserActivityDto.ApplicationType = AppType.ENTERPRISE;
                                        mcsUserActivityDto.ActivityDetails = SerializationUtil.GiveStringOfParas(dataElements);
                                        mcsUserActivityDto.FuelType = string.Empty;
                                        mcsUserActivityDto.SupNbr = 0;
                                        mcsUserActivityDto.VehId = 0;
                                        mcsUserActivityDto.UserId = webContext.UserId;
                                        this._userActivityLogCommandService.setActivityLogService(Convert.ToChar(AppType.ENTERPRISE), mcsUserActivityDto, webContext.ToSessionContext());

                                    }
                                }
                                // Connector errors are copied into ModelState and the session
                                // context is left untouched; either branch then falls through to
                                // Quit below.
                                if (response != null && Constants.AppUtil.extractErrors(response.AppErrors) != null)
                                {
                                    _CoreUtil.setModelErrors(response.AppErrors, this.ModelState);
                                }
                                else
                                {
                                    // The selected account becomes the session account, while the
                                    // fleet and its expiry are stored only for users in the
                                    // service provider role.
                                    webContext.AccountNumber = accountNumber;
                                    if (StringUtil.equalsIgnoreCase(webContext.Role, CustomRoles.ServiceProvider))
                                    {
                                        webContext.ExtFleetNumber = extFleetNumber;
                                        webContext.ExtFleetExpCcYy = extFleetExpCCYear;
                                        webContext.ExtFleetExpMm = extFleetExpMonth;
                                    }
                                    // Earlier session messages are cleared so that the ENTCLT139
                                    // message, built from account, padded fleet number and year,
                                    // is the only one carried forward.
                                    if (webContext.AppErrors != null)
                                    {
                                        webContext.AppErrors.Clear();
                                    }
                                    webContext.AppErrors?.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT139", new[] { accountNumber.ToString(), extFleetNumber.ToString("000"), extFleetExpCCYear.ToString() }));
                                }
                            }
                        }
                return Quit();
            }
            return View(ControllerConstants.DisplayPage.ClientSelect.ToString(), model);
        }

        /// <summary>
        /// Checks whether the account is one of the service provider's reporting customers.
        /// </summary>
        /// <param name="accountNumber">Account number.</param>
        /// <returns>True when the account belongs to the service provider.</returns>
        private bool isReportingServiceCustomer(int accountNumber)
        {
            // Uses the same CAN choice as bindDropdown; with neither a provider CAN nor an account
            // number the account is treated as not belonging to the provider.
            int svprCAN = webContext.SrvcProviderCan > 0 ? webContext.SrvcProviderCan : webContext.AccountNumber;
            if (svprCAN <= 0)
            {
                return false;
            }
            List<String> customers = _entClientQueryService.getReportingServiceCustomers(svprCAN);
            // The customer list holds strings, so each entry is parsed and non-numeric entries are
            // skipped; a null list also gives false.
            return customers != null && customers.Any(a => int.TryParse(a, out int n) && n == accountNumber);
        }

        /// <summary>
        /// JSON action that returns fleet choices for an account: application "F" reads IFTA
        /// fleets, "I" reads IRP fleets, and any other or empty value returns only the blank entry.
        /// </summary>
        public JsonResult bindFlNoFlExpYearDropdown(string accountNo, string application)
        {
            // An empty account string maps to 0, as does null through Convert.ToInt32; any other
            // non-numeric text throws a FormatException.
            int AccountNo = accountNo == string.Empty ? 0 : Convert.ToInt32(accountNo);
            // Only the session's service provider CAN is used here, with no fallback to the
            // account number as in bindDropdown.
            var selectedFleetCan = webContext.SrvcProviderCan;
            List<FleetDto> details = new List<FleetDto>();
            List<IfFleetDto> ifFlDto = new List<IfFleetDto>();
            if(!string.IsNullOrEmpty(application))
            {
                if(application == "F")
                {
                    ifFlDto = _iIFTAQueryServices.searchFleetAccSerPro(AccountNo, selectedFleetCan).ToList();
                }
                else if(application == "I")
                {
                    details = _irpQueryService.getFleetDtosByAccountServiceProvider(AccountNo, selectedFleetCan);
                }
            }
            // The result always starts with a blank entry, followed by the IRP fleets and then the
            // IFTA fleets; only one of the two source lists is filled per call.
            List<SelectListItemVo> FlNoFlExpYearList = new List<SelectListItemVo>();
            SelectListItemVo emptyFleetNYear = new SelectListItemVo();
            emptyFleetNYear.Text = "";
            emptyFleetNYear.Value = "";
            FlNoFlExpYearList.Add(emptyFleetNYear);
            foreach (var item in details)
            {
                var fleetNYears = new SelectListItemVo();
                fleetNYears.Value = item.FleetNbr.ToString("000") + "-" + Constants.fltMMDescription.Where(x => x.Key.Equals(item.FltExpMonth)).Select(a => a.Value).LastOrDefault() + "-" + item.FltExpYear.ToString();
                fleetNYears.Text = item.FleetNbr.ToString("000") + "-" + Constants.fltMMDescription.Where(x => x.Key.Equals(item.FltExpMonth)).Select(a => a.Value).LastOrDefault() + "-" + item.FltExpYear.ToString();
                FlNoFlExpYearList.Add(fleetNYears);
                 }

            foreach (var item in ifFlDto)
            {
                var fleetNYears = new SelectListItemVo();
                // IFTA fleets have no expiry month in this label, so the description for month key
                // 12 is always used, giving "<fleet>-<month 12 text>-<year>" in the same shape
                // ClientSelect_Proceed splits.
                fleetNYears.Value = item.FlNbr.ToString("000") + "-" + Constants.fltMMDescription.Where(x => x.Key.Equals(12)).Select(a => a.Value).LastOrDefault() + "-" + item.FlExpCcyy.ToString();
                fleetNYears.Text = item.FlNbr.ToString("000") + "-" + Constants.fltMMDescription.Where(x => x.Key.Equals(12)).Select(a => a.Value).LastOrDefault() + "-" + item.FlExpCcyy.ToString();
                FlNoFlExpYearList.Add(fleetNYears);
            }
            JsonResult responseFlNoFlExpYearList = Json(FlNoFlExpYearList);

            return responseFlNoFlExpYearList;
        }

        /// <summary>
        /// JSON action that returns the provider's reporting customer accounts for an application
        /// type, with a blank first entry; without a provider CAN or account number it returns an
        /// empty list.
        /// </summary>
        public JsonResult bindAccNoDropdown(string appType)
        {
            List<String> AccountNoes = new List<String>();
            List<SelectListItemVo> accoNos = new List<SelectListItemVo>();
            if (webContext.SrvcProviderCan > 0 || webContext.AccountNumber > 0)
            {
                int svprCAN = 0;
                if (webContext.SrvcProviderCan > 0)
                {
                    svprCAN = webContext.SrvcProviderCan;
                }
                else
                {
                    svprCAN = webContext.AccountNumber;
                }
                if (appType != "" || appType != string.Empty) 
                { 
                    // Customers are filtered by application type in the query service; the CAN is
                    // chosen the same way as in bindDropdown.
                    AccountNoes = _entClientQueryService.getReportingServiceCustomersOnAppType(svprCAN, appType); 
                }

                SelectListItemVo emptySelAcc = new SelectListItemVo();
                emptySelAcc.Text = string.Empty;
                emptySelAcc.Value = string.Empty;
                accoNos.Add(emptySelAcc);
                foreach (String accs in AccountNoes)
                {
                    accoNos.Add(new SelectListItemVo
                    {
                        Text = accs.ToString(),
                        Value = accs.ToString(),
                        Selected = false
                    });
                }
            }
            JsonResult AppTypeAccNoList = Json(accoNos);
            return AppTypeAccNoList;
        }
        #endregion
        /// <summary>
        /// To handle event of 'Quit' button in ClientSelect Page.
        /// </summary>
        /// <returns>ActionResult.</returns>
        [NonAction]
        public ActionResult ClientSelect_Quit()
        {
            // Leaves the page through the base controller's Quit, the same exit used after a
            // completed Proceed.
            return Quit();
        }

        /// <summary>
        /// To handle event of 'Refresh' button in ClientSelect Page.
        /// </summary>
        /// <returns>ActionResult.</returns>
        [NonAction]
        public ActionResult ClientSelect_Refresh(ClientSelectVM model, IFormCollection incommingFormCollection)
        {
            // Both arguments are ignored; the page is rebuilt exactly as on first load.
            return ClientSelect();
        }
        #endregion
    }
}
