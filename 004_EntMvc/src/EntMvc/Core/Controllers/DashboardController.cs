/*
 * Serves the dashboard and customer-360 pages. ProcessRequest picks a handler by DisplayPage. Each
 * handler binds a view model from the posted form, then either switches on the pressed button name
 * (postback) or builds the first view. The customer-360 flow records the chosen account, fleet and
 * widget list in webContext, which the helper methods read and write in turn. Widget choices are
 * saved through the dashboard command service, copied into webContext as a "##"-joined string, and
 * followed by a redirect back into ProcessRequest. The module code "U" goes with the dashboard,
 * and any other code, here "C", goes with the customer-360 page.
 */
using static Utility.Standard.Util.ControllerConstants;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.Extensions.Options;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using EntUICOutbound.Standard.Service.IQuery;
using Utility.Core.Interface;
using Utility.Core.Models.Dashboard;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using GenOutbound.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using static Utility.Standard.Util.Constants;
using Task = System.Threading.Tasks.Task;
using SelectListItem = Microsoft.AspNetCore.Mvc.Rendering.SelectListItem;
using Microsoft.Extensions.DependencyInjection;
using static Utility.Standard.Util.Constants;
using Utility.Core.Extensions;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using IIRPQueryService = EntUICOutbound.Standard.Service.IQuery.IIRPQueryService;

namespace EntMvc.Core.Controllers {
    /// <summary>
    /// The <see cref="DashboardController"/> class allows user to handle all the Dashboard Page.
    /// </summary>    
    public partial class DashboardController : BaseController {
        /// <summary>
        /// Filled in the constructor from the "IFTAXRTSTAT" code table, using the user's preferred
        /// language from webContext.
        /// </summary>
        public Dictionary<string, string> TaxReturnStatusDetails;


        private readonly IWebPaymentCommandService _webPaymentCommandService;
        private readonly IPaymentCommandService _paymentCommandService;
        private readonly IAlertQueryService _alertQueryService;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly IMvWidgetQueryService _mvWidgetQueryService;
        private readonly IMvWidgetCommandService _mvWidgetCommandService;
        private readonly ICartQueryService _CartQueryService;
        private readonly IDashboardCommandService _dashboardCommandService;
        private readonly IEntInvoiceQueryService _EntInvoiceQueryService;
        private readonly HtmlHelper<Customer360ViewVM> _Customer360ViewVMHelper;
        private readonly PageControllerForEnterprise _PageControllerForEnterprise;
        private readonly BasePageController _BasePageController;
        private readonly IOOQueryService _ooQueryService;
        private readonly IWebPaymentQueryService _webPaymentQueryService;
        private readonly ICdTabQueryService _CdTabQueryService;
        private readonly IIFTAQueryServices _iIFTAQueryServices;

        /// <summary>
        /// Each controller instance creates its own logger, tagged with this controller's type.
        /// </summary>
        private readonly AppLogger _logger = new AppLogger(typeof(DashboardController));
        #region Constructors
        /// <summary>
        /// The code-table lookup at the end relies on _CodeTableQueryService being assigned earlier
        /// in this body and on webContext already holding the user's language preference.
        /// </summary>
        public DashboardController(IEntClientQueryService iEntClientQueryService, IWebPaymentCommandService webPaymentCommandService, IPaymentQueryService paymentQueryService, IPaymentCommandService paymentCommandService, ServiceUtil serviceUtil, ICoreUtil coreUtil, IMcsSessionActivityCommandService mcsSessionActivityCommandService, IMvWidgetQueryService mvWidgetQueryService, IMvWidgetCommandService mvWidgetCommandService, ICartQueryService cartQueryService, IDashboardQueryService dashboardQueryService, IDashboardCommandService dashboardCommandService, ICodeTableQueryService codeTableQueryService, HtmlHelper<Customer360ViewVM> Customer360ViewVMHelper,
            IEntInvoiceQueryService entInvoiceQueryService, PageControllerForEnterprise pageControllerForEnterprise, BasePageController basePageController, IIRPQueryService irpQueryService, IOOQueryService ooQueryService, IWebPaymentQueryService webPaymentQueryService, IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, IWebHostEnvironment webHostEnvironment, ICdTabQueryService cdTabQueryService, IIFTAQueryServices iIFTAQueryServices, IAlertQueryService alertQueryService) : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService) {
            _CodeTableQueryService = codeTableQueryService;
            _Customer360ViewVMHelper = Customer360ViewVMHelper;
            _entClientQueryService = iEntClientQueryService;
            _webPaymentCommandService = webPaymentCommandService;
            _paymentQueryService = paymentQueryService;
            _paymentCommandService = paymentCommandService;
            _ServiceUtil = serviceUtil;
            _alertQueryService = alertQueryService;
            _CoreUtil = coreUtil;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mvWidgetQueryService = mvWidgetQueryService;
            _mvWidgetCommandService = mvWidgetCommandService;
            _CartQueryService = cartQueryService;
            _dashboardQueryService = dashboardQueryService;
            _dashboardCommandService = dashboardCommandService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _PageControllerForEnterprise = pageControllerForEnterprise;
            _BasePageController = basePageController;
            _irpQueryService = irpQueryService;
            _ooQueryService = ooQueryService;
            _webPaymentQueryService = webPaymentQueryService;
            _CdTabQueryService = cdTabQueryService;
            _iIFTAQueryServices = iIFTAQueryServices;

            // This runs on every construction, and ASP.NET Core creates a controller per request,
            // so the code table is read on each request.
            TaxReturnStatusDetails = _CodeTableQueryService.getAllCodeTable("IFTAXRTSTAT", webContext.UserLanguagePref);
        }
        #endregion

        #region Properties
        /// <summary>
        /// "Dashboard" matches the MVC routing convention of the class name without its
        /// "Controller" suffix.
        /// </summary>
        public static string ControllerName {
            get {
                return "Dashboard";
            }
        }
        #endregion

        #region Process Request
        /// <summary>
        /// Any DisplayPage other than DASHBOARD or CUSTOMER_360 falls through the switch and
        /// returns null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage) {
            ActionResult actionResult = null;
            switch (displayPage) {
                case DisplayPage.DASHBOARD:
                    actionResult = Handle_Dashboard(incommingFormCollection);
                    break;
                case DisplayPage.CUSTOMER_360:
                    actionResult = Handle_Customer360(incommingFormCollection);
                    break;
            }
            return actionResult;
        }
        #endregion

        #region Private Methods
        #region PageActions
        [NonAction]
        private ActionResult Handle_Dashboard(IFormCollection incommingFormCollection) {
            UserDashboardVM model = new UserDashboardVM();
            // Assign to model after fill form                
            ActionResult actionResult = null;
            // Binding is async but this method is synchronous, so Wait blocks until the form
            // values are in the model. The Clear that follows drops any binding errors so the
            // dashboard view shows no validation messages from the bind.
            TryUpdateModelAsync(model).Wait();
            ModelState.Clear();
            if (IsPostBack) {
                // SEND_PAYMENT_LINK, SEND_EMAIL and any unmatched button name leave actionResult
                // null, and null is what gets returned.
                switch (model.form_button_Name) {
                    case Buttons.ACTION_SEND_PAYMENT_LINK:
                        break;
                    case Buttons.ACTION_REFRESH:
                        actionResult = Pageload();
                        break;
                    case Buttons.ACTION_QUIT:
                        actionResult = Quit();
                        break;
                    case Buttons.ACTION_SEND_EMAIL:
                        break;
                    case Buttons.ACTION_PROOFOFCHARGE:
                        actionResult = GridSelect(model.grid_argument);
                        break;
                    case Buttons.ACTION_SAVE_WIDGET_CONFIGURATION: {
                        var widgetConfigVo = model.addWidgets;
                        // "U" makes SaveWidgetConfiguration redirect to the dashboard and makes
                        // ModelToUserWidgetDto write UserWidgetList rather than
                        // CustomerWidgetList.
                        var module = "U";
                        actionResult = SaveWidgetConfiguration(widgetConfigVo, module);
                        break;
                    }
                }
                return actionResult;
            } else {
                actionResult = Pageload();
                return actionResult;
            }
        }

        private ActionResult Handle_Customer360(IFormCollection incommingFormCollection) {
            Customer360ViewVM model = new Customer360ViewVM();
            // Assign to model after fill form                
            ActionResult actionResult = null;
            // ModelState is not cleared here, unlike in Handle_Dashboard. Only the cases that
            // rebuild the page from an account clear it, so SEARCH keeps binding errors and
            // SelectCustomerFleetForFlow can check ModelState.IsValid.
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack) {
                switch (model.form_button_Name) {
                    case Buttons.ACTION_SEARCH:
                        // The grid is switched on before the page load, which turns it off again
                        // if the search number fails validation.
                        model.isDisplayGrid = true;
                        actionResult = Customer360PageLoad(model);
                        break;
                    case Buttons.ACTION_REFRESH:
                        actionResult = Customer360Refresh();
                        break;
                    case Buttons.ACTION_CONTINUE:
                        ModelState.Clear();
                        actionResult = PopulateCustomer360Info(model.Can.ToString());
                        // The populated view model is pulled back out of the view result, so model
                        // matches what will be rendered.
                        model = (Customer360ViewVM)_CoreUtil.getModelNameFromActionResult(actionResult);
                        break;
                    case Buttons.ACTION_PROOFOFCHARGE:
                        ModelState.Clear();
                        // grid_target picks the path. "CustomerGrid" treats the row argument as an
                        // account to load. The three summary grids go to
                        // SelectCustomerFleetForFlow. "openTransactionsGrid" goes to GridSelect.
                        if (StringUtil.equalsIgnoreCase(model.grid_target, "CustomerGrid")) {
                            string selectedRowArgument = model.grid_argument;
                            actionResult = PopulateCustomer360Info(selectedRowArgument);
                            model = (Customer360ViewVM)_CoreUtil.getModelNameFromActionResult(actionResult);
                        } else if (StringUtil.equalsIgnoreCaseOr(model.grid_target, "IRPSummaryGrid", "IFTASummaryGrid", "PermitSummaryGrid")) {
                            actionResult = SelectCustomerFleetForFlow(model);
                        } else if (StringUtil.equalsIgnoreCase(model.grid_target, "openTransactionsGrid")) {
                            actionResult = GridSelect(model.grid_argument);
                        }
                        break;
                    case Buttons.ACTION_SAVE_WIDGET_CONFIGURATION:
                        ModelState.Clear();
                        var widgetConfigVo = model.addWidgets;
                        var module = "C";
                        // The redirect returned by the save is discarded. Instead, the page is
                        // rebuilt directly for the current account so the new widget set shows at
                        // once.
                        SaveWidgetConfiguration(widgetConfigVo, module);
                        actionResult = PopulateCustomer360Info(model.Can.ToString());
                        model = (Customer360ViewVM)_CoreUtil.getModelNameFromActionResult(actionResult);
                        break;
                }
            } else {
                // On first load, a user with an account number above zero whose role is in the
                // comma-separated WebUserRole setting skips the search and sees that account. For
                // example, a setting of "A,B" is split into {"A","B"}, and the role is compared
                // against each entry without regard to case.
                if (webContext.AccountNumber > 0 && StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.WebUserRole.Split(',')) == true) {
                    ModelState.Clear();
                    actionResult = PopulateCustomer360Info(webContext.AccountNumber.ToString());
                    model = (Customer360ViewVM)_CoreUtil.getModelNameFromActionResult(actionResult);
                } else {
                    actionResult = Customer360PageLoad(model);
                }
            }
            // The model is extracted once more from the final result, so DoWebProLogicForIrpOO
            // receives the model of whichever branch ran.
            model = (Customer360ViewVM)_CoreUtil.getModelNameFromActionResult(actionResult);
            _CoreUtil.DoWebProLogicForIrpOO(false, false, model, webContext);
            return actionResult;
        }

        /// <summary>
        /// A blank SearchBN skips both checks. "12345678" fails the nine-character length check.
        /// "000000000" passes the length check but converts to 0 and fails the 000000001–999999999
        /// range check. "0" fails both, so two errors are added.
        /// </summary>
        private ActionResult Customer360PageLoad(Customer360ViewVM model) {
            AppErrors appErrors = new AppErrors();
            if (!StringUtil.isEmptyTrim(model.SearchBN)) {
                if (!(model.SearchBN.Length == 9)) {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1352, new string[] { AppResources.lblTin }));
                }
                if (StringUtil.ConvertToInt(model.SearchBN) == 0) {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1225, new string[] { AppResources.lblTin, "000000001", "999999999" }));
                }
            }
            // Errors already queued in webContext are moved into this list and then cleared, so
            // they are shown once on this render.
            if (webContext.AppErrors.Size() > 0) {
                appErrors.addAppErrors(webContext.AppErrors.Get());
                webContext.AppErrors.Clear();
            }
            // If there is any error, the grid is hidden so no search results appear beside the
            // messages.
            if (Constants.AppUtil.extractErrors(appErrors) != null) {
                model.isDisplayGrid = false;
            }

            _CoreUtil.setModelErrors(appErrors, ModelState);
            // A positive customer account number becomes the current account in webContext for
            // later steps.
            if (StringUtil.isNotBlank(model.Can.ToString()) && model.Can > 0) webContext.AccountNumber = StringUtil.ConvertToInt(model.Can);
            // The stored list is "##"-separated, and empty pieces are dropped. For example,
            // "A##B##" yields widgets A and B, each marked selected.
            List<string> customerWidgets = webContext.CustomerWidgetList.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            model.addWidgets = customerWidgets.Select(a => new DashBoarWidgetConfigVo() { WidgetType = a, IsSelected = true }).ToList();

            return View(DisplayPage.CUSTOMER_360.ToString(), model);
        }

        /// <summary>
        /// Posted form values are ignored. The page comes back with a fresh model that holds only
        /// the customer widget list.
        /// </summary>
        private ActionResult Customer360Refresh() {
            Customer360ViewVM model = new Customer360ViewVM();
            ModelState.Clear();
            // As in the page load, this split drops empty entries.
            List<string> customerWidgets = webContext.CustomerWidgetList.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries).ToList();
            model.addWidgets = customerWidgets.Select(a => new DashBoarWidgetConfigVo() { WidgetType = a, IsSelected = true }).ToList();
            return View(DisplayPage.CUSTOMER_360.ToString(), model);
        }

        /// <summary>
        /// grid_argument is decrypted through _ServiceUtil and split into positional fields. IRP
        /// rows carry account, fleet number, expiry year and expiry month. IFTA rows carry account,
        /// fleet number and year. Permit rows carry only the account. The values are written to
        /// webContext, an ENTCLT247 message describing the selection is queued, and the user is
        /// redirected through _PageControllerForEnterprise with the encrypted page key "IRP",
        /// "IFTA" or "O/O".
        /// </summary>
        private ActionResult SelectCustomerFleetForFlow(Customer360ViewVM model) {
            ActionResult actionResult = null;
            AppErrors appErrors = new AppErrors();
            if (ModelState.IsValid) {
                int accountNo = 0;
                short extFleetNumber = 0;
                short extFleetExpCcYy = 0;
                short extFleetExpMm = 0;
                string[] messages = null;
                string pageDetailForMessage = string.Empty;
                if (model.grid_argument != null) {
                    string gridRowIds = _ServiceUtil.getCelticDecrypted(model.grid_argument);
                    // StringSplitOptions.None keeps empty fields, so each value stays at its fixed
                    // index.
                    string[] gridArr = gridRowIds.Split(new string[] { " # " }, StringSplitOptions.None);
                    if (gridArr.Count() > 0) {
                        if (StringUtil.equalsIgnoreCase(model.grid_target, "IRPSummaryGrid")) {
                            accountNo = StringUtil.ConvertToInt(gridArr[0]);
                            extFleetNumber = StringUtil.ConvertToShort(gridArr[1]);
                            extFleetExpCcYy = StringUtil.ConvertToShort(gridArr[2]);
                            extFleetExpMm = StringUtil.ConvertToShort(gridArr[3]);
                            webContext.AccountNumber = accountNo;
                            // Only the ServiceProvider role gets fleet number and expiry stored.
                            // Other roles get only the account number.
                            if (StringUtil.equalsIgnoreCase(webContext.Role, CustomRoles.ServiceProvider) == true) {
                                webContext.ExtFleetNumber = extFleetNumber;
                                webContext.ExtFleetExpCcYy = extFleetExpCcYy;
                                webContext.ExtFleetExpMm = extFleetExpMm;
                            }
                            pageDetailForMessage = "IRP";
                            // The "000" format pads the fleet number, so fleet 5 appears as "005"
                            // in the message.
                            messages = new string[] { AppResources.lblAccountNo + " [" + accountNo + "], " + AppResources.lblFltNo + " [" + extFleetNumber.ToString("000") + "] and " + AppResources.lblFltExpYr + " [" + extFleetExpCcYy + "]." };

                        } else if (StringUtil.equalsIgnoreCase(model.grid_target, "IFTASummaryGrid")) {
                            accountNo = StringUtil.ConvertToInt(gridArr[0]);
                            extFleetNumber = StringUtil.ConvertToShort(gridArr[1]);
                            extFleetExpCcYy = StringUtil.ConvertToShort(gridArr[2]);
                            webContext.AccountNumber = accountNo;
                            if (StringUtil.equalsIgnoreCase(webContext.Role, CustomRoles.ServiceProvider) == true) {
                                webContext.ExtFleetExpCcYy = extFleetExpCcYy;
                                // For IFTA the same year is stored both as the fleet expiry year
                                // and as the return year.
                                webContext.ReturnYear = extFleetExpCcYy;
                            }
                            pageDetailForMessage = "IFTA";
                            messages = new string[] { AppResources.lblAccountNo + " [" + accountNo + "] and " + AppResources.lblLicenseYear + " [" + extFleetExpCcYy + "]." };

                        } else if (StringUtil.equalsIgnoreCase(model.grid_target, "PermitSummaryGrid")) {
                            accountNo = StringUtil.ConvertToInt(gridArr[0]);
                            webContext.AccountNumber = accountNo;
                            pageDetailForMessage = "O/O";
                            messages = new string[] { AppResources.lblAccountNo + " [" + accountNo + "]." };
                        }
                        // Existing queued messages are cleared first, so the ENTCLT247 message is
                        // the only one left in webContext.
                        webContext.AppErrors.Clear();
                        webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT247", messages));
                    }
                }
                actionResult = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted(pageDetailForMessage), "ENT", false, false);
            } else {
                // When model binding failed, the posted model is rendered again with its errors
                // and no redirect happens.
                actionResult = View(DisplayPage.CUSTOMER_360.ToString(), model);
            }
            _CoreUtil.setModelErrors(appErrors, ModelState);
            return actionResult;
        }
        #endregion

        #region Widget Configuration Saveupdate

        /// <summary>
        /// ModelToUserWidgetDto runs while the command's arguments are evaluated, so webContext's
        /// widget list is updated before the save call. The save is keyed by the user, office and
        /// workstation IDs from webContext. Afterwards the browser is redirected to ProcessRequest
        /// for the matching page, so a reload does not repost the form.
        /// </summary>
        private ActionResult SaveWidgetConfiguration(List<DashBoarWidgetConfigVo> widgetConfigVo, string module) {
            ActionResult actionResult = null;
            ModelState.Clear();
            _dashboardCommandService.insertUpdateUserWidgetConfiguration(webContext.UserId, webContext.OfficeId, webContext.WorkstationId, ModelToUserWidgetDto(widgetConfigVo, module), module);
            if (StringUtil.equalsIgnoreCase(module, "U")) {
                actionResult = RedirectToAction(nameof(ProcessRequest), new { displayPage = DisplayPage.DASHBOARD.ToString() });
            } else {
                actionResult = RedirectToAction(nameof(ProcessRequest), new { displayPage = DisplayPage.CUSTOMER_360.ToString() });
            }
            return actionResult;
        }
        #endregion

        #region Dto conversion
        /// <summary>
        /// Only widgets with IsSelected true become DTOs, each flagged Visf "Y", and a null list
        /// yields no DTOs. For example, if A and C are selected out of A, B and C, two DTOs are
        /// returned and the stored list becomes "A##C". That is the same "##" format the
        /// customer-360 load splits back into widgets.
        /// </summary>
        private List<MvUserWidgetDto> ModelToUserWidgetDto(List<DashBoarWidgetConfigVo> widgetConfigVo, string module) {
            List<MvUserWidgetDto> dataSet = new List<MvUserWidgetDto>();
            List<string> customerWidgetList = new List<string>();
            if (widgetConfigVo != null) {
                foreach (var widget in widgetConfigVo) {
                    if (widget.IsSelected == true) {
                        MvUserWidgetDto dataRow = new MvUserWidgetDto();
                        dataRow.UserId = webContext.UserId;
                        dataRow.WidgetType = widget.WidgetType;
                        dataRow.Visf = "Y";
                        customerWidgetList.Add(dataRow.WidgetType);
                        dataSet.Add(dataRow);
                    }
                }
            }
            if (StringUtil.equalsIgnoreCase(module, "U")) {
                webContext.UserWidgetList = StringUtil.join(customerWidgetList.ToArray(), "##");
            } else {
                webContext.CustomerWidgetList = StringUtil.join(customerWidgetList.ToArray(), "##");
            }
            return dataSet;
        }
        #endregion
        #endregion
    }
}
