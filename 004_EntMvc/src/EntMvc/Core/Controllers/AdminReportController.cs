/*
 * Builds the admin report pages. ProcessRequest picks a handler from the DisplayPage value. On a
 * first visit each handler builds a fresh AdminReportSearchVM, fills its dropdowns and returns the
 * view named after the page. On a postback it binds the form into the model and acts on
 * form_button_Name. The dropdown builders filter code-table dictionaries by the current user's
 * language and location: delivery types drop "P" when the location has no default printer, and
 * application types drop entries whose Constants flag is off. All of this relies on IsPostBack,
 * webContext, Quit and View being available to the controller.
 */
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Options;
using System;
using System.Data;
using System.Data.Common;
using Utility.Core.Extensions;
using Microsoft.AspNetCore.Hosting;
using Utility.Core.Interface;
using EntServiceLayer.Standard.Service.IQuery;
using EntServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.ControllerConstants;
using Microsoft.AspNetCore.Authorization;
using Newtonsoft.Json;
using Microsoft.AspNetCore.Http.Features;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Models;
using Utility.Core.Models.Admin;
using Microsoft.AspNetCore.Http.Extensions;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Utility.Core.Util;
using System.Security.Claims;
using System.Web;

namespace EntMvc.Core.Controllers
{
    public partial class AdminReportController : BaseController
    {
        //----------------------------------------------------------
        // constructor
        //----------------------------------------------------------
        #region AdminBaseController

        private readonly IEntClientQueryService _entClientQueryService;
        /// <summary>
        /// Services and helpers set once in the constructor. The handlers in this file read code
        /// tables through _CodeTableQueryService, locations through _CdLocationQueryService and
        /// printer settings through _ServiceUtil.
        /// </summary>
        private readonly ICashDrawerQueryService _cashDrawerQueryService;
        private readonly ServiceUtil _ServiceUtil;
        private readonly EntGenerateReport _EntGenerateReport;
        private readonly GeneratePrePaidReport _GeneratePrePaidReport;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly ICdTabQueryService _CdTabQueryService;
        private readonly IActivityLogQueryService _ActivityLogQueryService;
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly IMvUserQueryService _MvUserQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly ICorrespondenceCommandService _CorrespondenceCommandService;
        private readonly IMcsInventoryQueryService _McsInventoryQueryService;
        private readonly IHtmlHelper<AdminReportSearchVM> _HtmlHelperAdminReportSearchVM;
        private readonly HtmlHelper<LedgerReportVM> _ledgerReportVMHelper;
        private readonly ICoreUtil _CoreUtil;
        private readonly IPaymentQueryService _PaymentQueryService;
        private readonly ICdAppQueryService _cdAppQueryService;
        private readonly GenerateCreditCardReport _GenerateCreditCardReport;

        /// <summary>
        /// Passes the shared MVC infrastructure and the session-activity service to the base
        /// constructor and keeps the report services in fields. serviceUtil goes to the base as
        /// IServiceUtil and is also stored as its concrete type, which is the form used for the
        /// DefaultPrinters calls below.
        /// </summary>
        public AdminReportController(
            IEntClientQueryService iEntClientQueryService,
            ICashDrawerQueryService cashDrawerQueryService,
            ServiceUtil serviceUtil,
            EntGenerateReport entGenerateReport,
            GeneratePrePaidReport generatePrePaidReport,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            ICdTabQueryService cdTabQueryService,
            IActivityLogQueryService activityLogQueryService,
            ICodeTableQueryService codeTableQueryService,
            IMvUserQueryService mvUserQueryService,
            ICdLocationQueryService cdLocationQueryService,
            ICorrespondenceCommandService correspondenceCommandService,
            IMcsInventoryQueryService mcsInventoryQueryService,
            IHtmlHelper<AdminReportSearchVM> htmlHelperAdminReportSearchVM,
            IUtilSettings utilSettings, Microsoft.AspNetCore.Http.IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, Microsoft.AspNetCore.Mvc.ViewEngines.ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers.IViewBufferScope viewBufferScope, Microsoft.AspNetCore.Mvc.Infrastructure.IActionContextAccessor actionContextAccessor, IOptions<Microsoft.AspNetCore.Mvc.MvcViewOptions> options
            , HtmlHelper<LedgerReportVM> LedgerReportVMHelper
            , ICoreUtil iCoreUtil
            , IWebHostEnvironment webHostEnvironment
            , IPaymentQueryService PaymentQueryService
            , ICdAppQueryService cdAppQueryServices, ICdAppQueryService cdAppQueryService
            , GenerateCreditCardReport gntCCPaymentReport
                      ) :
            base((IServiceUtil)serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _McsInventoryQueryService = mcsInventoryQueryService;
            _HtmlHelperAdminReportSearchVM = htmlHelperAdminReportSearchVM;
            _ledgerReportVMHelper = LedgerReportVMHelper;
            _CorrespondenceCommandService = correspondenceCommandService;
            _MvUserQueryService = mvUserQueryService;
            _entClientQueryService = iEntClientQueryService;
            _cashDrawerQueryService = cashDrawerQueryService;
            _ServiceUtil = serviceUtil;
            _EntGenerateReport = entGenerateReport;
            _GeneratePrePaidReport = generatePrePaidReport;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _CdTabQueryService = cdTabQueryService;
            _ActivityLogQueryService = activityLogQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _CoreUtil = iCoreUtil;
            _PaymentQueryService = PaymentQueryService;
            _cdAppQueryService = cdAppQueryService;
            _GenerateCreditCardReport = gntCCPaymentReport;
        }

        #endregion

        //----------------------------------------------------------
        // properties
        //----------------------------------------------------------
        public static string ControllerName
        {
            // Fixed controller name, matching the class name without its "Controller" suffix as
            // MVC routing expects.
            get { return "AdminReport"; }
        }

        //----------------------------------------------------------
        // public methods
        //----------------------------------------------------------
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            ActionResult actionResult = null;
            switch (displayPage)
            {
                case DisplayPage.ReportsFTAFuelTaxReports:
                    actionResult = getReportType(incommingFormCollection); // Generate FTA Dashboard Reports
                    break;
                case DisplayPage.TrackApplicationActivity:
                // Both pages fall through to the same ledger handler, so that handler must tell
                // the two cases apart itself.
                case DisplayPage.GeneralLedgerSummaryUpdate:
                    actionResult = HandleLedgerReport(incommingFormCollection); // General Ledger Reports
                    break;
                case DisplayPage.ManualSearchReport:
                    actionResult = HandleReportSearchPage(incommingFormCollection); // Manual Report Search
                    break;
                case DisplayPage.AdminReportsEscrowActivityReport:
                    actionResult = HandleEscrowReportPage(incommingFormCollection);
                    break;
                case DisplayPage.FeeCodesDistributionAR2724Dispersement:
                    actionResult = HandleFeeCodeDistribution(incommingFormCollection);
                    break;
                case DisplayPage.MiscellaneousFeeReportDispersementDistribution:
                    actionResult = HandleMiscellaneousFeeReport(incommingFormCollection);
                    break;
                case DisplayPage.ServiceProviderAccountListReport:
                    actionResult = HandleServiceProviderAccountListReport(incommingFormCollection);
                    break;
                case DisplayPage.CancelPaymentFeecodeDistributionReport:
                    actionResult = HandleCancelPaymentFeeCodeDistribution(incommingFormCollection);
                    break;
                case DisplayPage.CreditCardReport:
                    actionResult = HandleCCPaymentReport(incommingFormCollection);
                    break;
            }
            return actionResult;
        }
        #region Miscellaneous Fee Report
        /// <summary>
        /// First visit shows the Miscellaneous Fee search page with default dropdowns. A postback
        /// first copies the posted form values into the model, then switches on the button that was
        /// pressed.
        /// </summary>
        private ActionResult HandleMiscellaneousFeeReport(IFormCollection incommingFormCollection)
        {
            AdminReportSearchVM model = new AdminReportSearchVM();
            ActionResult emptyResult = null;

            // handle Post Back actions
            if (IsPostBack)
            {
                // Put form control post back values into model
                this.TryUpdateModelAsync(model).Wait();

                // handle button
                switch (model.form_button_Name)
                {
                    // PROCEED hands over the model holding the user's posted criteria.
                    case Buttons.PROCEED:
                        emptyResult = MiscellaneousFeeReportProceedBtn_Click(model);
                        break;
                    case Buttons.QUIT:
                        // QUIT returns at once, so nothing after the switch runs for it.
                        return Quit();
                    case Buttons.UPDATE:
                        // UPDATE throws away the posted values and reloads a new model, so the
                        // page comes back in its default state with freshly bound lists.
                        model = new AdminReportSearchVM();
                        emptyResult = MiscellaneousFeeReportSearchLoad(model);
                        break;
                    case Buttons.PRINT:
                        break;
                }
            }
            else
            {
                emptyResult = MiscellaneousFeeReportSearchLoad(model);
            }

            return emptyResult;
        }
        #endregion

        /// <summary>
        /// Fills the three Miscellaneous Fee dropdowns: delivery type, fee type and service
        /// location.
        /// </summary>
        private void bindDropdownsforMiscellaneousReport(AdminReportSearchVM model)
        {
            //Electronice Type
            Dictionary<string, string> lookupTable = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            //Removing invalid entries
            lookupTable = lookupTable.Where(a => a.Key.equalsIgnoreCaseOr("D", "E", "P", "X")).ToDictionary(a => a.Key, a => a.Value);

            // The "P" choice only makes sense when the user's location has a default printer. With
            // a blank printer setting it is dropped, so a DELTYPE table holding D, E, P, X and Y
            // ends up as D, E and X (Y is removed by the filter above).
            if (StringUtil.isBlank(_ServiceUtil.DefaultPrinters(webContext.LocId)))
            {
                lookupTable.Remove("P");
            }

            model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(lookupTable, false, "D").ToSelectListItems();


            //Payment Type
            Dictionary<string, string> fee_dict = new Dictionary<string, string>();
            // Builds the payment-type list from service fee types.
            List<CdSrvcFeeTypeDto> cdSrvcFeeTypeList = _CodeTableQueryService.getCdSrvcFeeTypeDtoList();
            //We need to Select Fee type where CD_APP_XREF_IND = 'M', and we must order them by ascending FEE_GL_CD
            cdSrvcFeeTypeList = cdSrvcFeeTypeList.Where(a => a.ApplicationType.contains("M")).OrderBy(a => a.FeeGlCd).ToList();
            if (cdSrvcFeeTypeList != null)
            {
                // Keys are compared case-insensitively, so two fee types whose codes differ only
                // by letter case would make ToDictionary throw an ArgumentException.
                fee_dict = cdSrvcFeeTypeList.ToDictionary(x => x.SrvcFeeType.ToString(), x => x.CdDesc, StringComparer.OrdinalIgnoreCase);
            }
            model.FeeTypeList = Constants.AppUtil.getSelectListItemsWithCode(fee_dict, true, "").ToSelectListItems();

            // Locations of kind "F", minus any whose OffType is "D", make up the service-location
            // list.
            List<CdLocationDto> locationList = _CdLocationQueryService.getCdLocationDtoList("F");
            locationList.RemoveAll(a => a.OffType.Equals("D"));
            model.ServiceLocationList = Constants.AppUtil.getLocationSelectListItemsWithCode(locationList, false, true, "").ToSelectListItems();
        }

        #region Service Provider Account List Report
        /// <summary>
        /// Same flow as the Miscellaneous Fee handler: the initial load and UPDATE both show a
        /// fresh page, PROCEED uses the posted model and QUIT leaves at once.
        /// </summary>
        private ActionResult HandleServiceProviderAccountListReport(IFormCollection incommingFormCollection)
        {
            AdminReportSearchVM model = new AdminReportSearchVM();
            ActionResult emptyResult = null;

            // handle Post Back actions
            if (IsPostBack)
            {
                // Put form control post back values into model
                this.TryUpdateModelAsync(model).Wait();

                // handle button
                switch (model.form_button_Name)
                {
                    case Buttons.PROCEED:
                        emptyResult = ServiceProviderAccountReportProceedBtn_Click(model);
                        break;
                    case Buttons.QUIT:
                        return Quit();
                    case Buttons.UPDATE:
                        model = new AdminReportSearchVM();
                        emptyResult = ServiceProviderAccountListReport(model);
                        break;
                    case Buttons.PRINT:
                        break;
                }
            }
            else
            {
                emptyResult = ServiceProviderAccountListReport(model);
            }

            return emptyResult;
        }
        #endregion

        /// <summary>
        /// ModelState is cleared so the view renders the values set on the model, not stale posted
        /// values that MVC helpers would otherwise prefer.
        /// </summary>
        private ActionResult MiscellaneousFeeReportSearchLoad(AdminReportSearchVM model)
        {
            // clear model state
            ModelState.Clear();

            // Creates the show/hide holder when it is missing, so the flag below can always be
            // set. Only the Miscellaneous Fee section is switched on here.
            if (model.ShowHideFieldsDetails == null)
                model.ShowHideFieldsDetails = new AdminReportSearchVM.ShowHideDetails();
            model.ShowHideFieldsDetails.MiscellaneousFeeReport = true;

            //New property to reflect what fill needs to show 
            setRequiredProps(model);
            bindDropdownsforMiscellaneousReport(model);

            // The view name is the DisplayPage member's name, so renaming that enum member means
            // renaming the view.
            return View(DisplayPage.MiscellaneousFeeReportDispersementDistribution.ToString(), model);
        }

        /// <summary>
        /// Unlike the Miscellaneous Fee load, this sets no show/hide flags and binds only the
        /// delivery-type list.
        /// </summary>
        private ActionResult ServiceProviderAccountListReport(AdminReportSearchVM model)
        {
            // clear model state
            ModelState.Clear();

            bindDropdownsforElectronicTypeReport(model);

            return View(DisplayPage.ServiceProviderAccountListReport.ToString(), model);
        }
        /// <summary>
        /// Instance fields, so each controller instance starts with an empty list and its own
        /// AppErrors.
        /// </summary>
        private List<string> disablePropListNew = new List<string>();
        AppErrors errors = new AppErrors();
        #region Cancel Payment FeeCode Distribution Report2724
        /// <summary>
        /// Same delivery-type rules as the Miscellaneous Fee report (D, E, P and X kept, P dropped
        /// without a default printer), plus the supplement-type list.
        /// </summary>
        private void bindDropdownsforCancelPaymentFeeCode(AdminReportSearchVM model)
        {
            //Electronic Type
            Dictionary<string, string> lookupTable = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            //Removing invalid entries
            lookupTable = lookupTable.Where(a => a.Key.equalsIgnoreCaseOr("D", "E", "P", "X")).ToDictionary(a => a.Key, a => a.Value);

            if (StringUtil.isBlank(_ServiceUtil.DefaultPrinters(webContext.LocId)))
            {
                lookupTable.Remove("P");
            }

            model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(lookupTable, false, "D").ToSelectListItems();

            LoadAppTypeDropdown(model);
        }

        /// <summary>
        /// Builds the supplement-type list from the LTAPP code table in the user's language,
        /// leaving out applications that are switched off.
        /// </summary>
        private void LoadAppTypeDropdown(AdminReportSearchVM model)
        {
            Dictionary<string, string> lookupTable = _CodeTableQueryService.getAllCodeTable("LTAPP", webContext.UserLanguagePref);

            // Dictionary.Add throws if the table already returned a "PMT" key. The Remove at the
            // end drops "PMT" whether it came from the table or from this Add, so the final list
            // never contains it.
            lookupTable.Add("PMT", "PERMIT");


            //Description: ACTIVE Flag for showing the Applications on SUPPLEMENT TYPE dropdown list.
            if (!Constants.IsIRPAppPresent)
            {
                lookupTable.Remove("IRP");
            }
            if (!Constants.IsIFTAAppPresent)
            {
                lookupTable.Remove("IFTA");
            }
            if (!Constants.IsFuelTaxAppPresent)
            {
                lookupTable.Remove("FTAX");
            }
            if (!Constants.IsPermitAppPresent)
            {
                lookupTable.Remove("O/O");
            }
            if (!Constants.IsIntrastateAppPresent)
            {
                lookupTable.Remove("IST");
            }
            lookupTable.Remove("PMT");
            model.SupplementTypeList = Constants.AppUtil.getSelectListItemsWithCode(lookupTable, false, "").ToSelectListItems();
        }

        /// <summary>
        /// Same application filtering for the credit card report, but from the APPLTYPE table. An
        /// "ALL" item is then placed first and preselected. For example, with IFTA switched off and
        /// a table holding IRP, IFTA and FTAX, the result is ALL, IRP, FTAX.
        /// </summary>
        private void AppTypeDropdownLoad(CCPaymentReportVM model)
        {
            Dictionary<string, string> lookupTable = _CodeTableQueryService.getAllCodeTable("APPLTYPE", webContext.UserLanguagePref);

            //Description: ACTIVE Flag for showing the Applications on SUPPLEMENT TYPE dropdown list.
            if (!Constants.IsIRPAppPresent)
            {
                lookupTable.Remove("IRP");
            }
            if (!Constants.IsIFTAAppPresent)
            {
                lookupTable.Remove("IFTA");
            }
            if (!Constants.IsFuelTaxAppPresent)
            {
                lookupTable.Remove("FTAX");
            }
            if (!Constants.IsPermitAppPresent)
            {
                lookupTable.Remove("O/O");
            }
            if (!Constants.IsIntrastateAppPresent)
            {
                lookupTable.Remove("IST");
            }
            lookupTable.Remove("PMT");
            model.ApplicationTypeList = Constants.AppUtil.getSelectListItemsWithCode(lookupTable, false, AppResources.lblAll.ToUpper()).ToSelectListItems();
            // The insert runs after the list is built, so "ALL" leads the list whatever order the
            // other items come in. Its text and value are the upper-cased lblAll resource.
            model.ApplicationTypeList.Insert(0, new SelectListItem { Text = AppResources.lblAll.ToUpper(), Value = AppResources.lblAll.ToUpper(), Selected = true });
        }

        /// <summary>
        /// Payment statuses come from the PMTSTS code table in the user's language, with the same
        /// leading, preselected "ALL" item as the application list.
        /// </summary>
        private void PaymentStatusDropdownLoad(CCPaymentReportVM model)
        {
            Dictionary<string, string> lookupTable = new Dictionary<string, string>();
            lookupTable = _CodeTableQueryService.getAllCodeTable("PMTSTS", webContext.UserLanguagePref);
            model.PaymentStatusList = Constants.AppUtil.getSelectListItemsWithCode(lookupTable, false, AppResources.lblAll.ToUpper()).ToSelectListItems();
            model.PaymentStatusList.Insert(0, new SelectListItem { Text = AppResources.lblAll.ToUpper(), Value = AppResources.lblAll.ToUpper(), Selected = true });
        }
        #endregion

        /// <summary>
        /// Delivery-type list for the Service Provider Account List report. Only D, X and P are
        /// kept here, so "E" never appears, unlike in the other two delivery-type builders.
        /// </summary>
        private void bindDropdownsforElectronicTypeReport(AdminReportSearchVM model)
        {
            //Electronic Type
            Dictionary<string, string> lookupTable = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            //Removing invalid entries
            lookupTable = lookupTable.Where(a => a.Key.equalsIgnoreCaseOr("D", "X", "P")).ToDictionary(a => a.Key, a => a.Value);

            // The same printer rule applies here: without a default printer for the location, only
            // D and X remain.
            if (StringUtil.isBlank(_ServiceUtil.DefaultPrinters(webContext.LocId)))
            {
                lookupTable.Remove("P");
            }

            model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(lookupTable, false, "D").ToSelectListItems();
        }
    }


}
