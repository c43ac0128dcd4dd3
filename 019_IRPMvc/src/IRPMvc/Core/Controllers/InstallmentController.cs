/*
 * Serves the installment payment search screen. ProcessRequest routes the Installment_Search page
 * to HandleInstallmentSearch, which either renders the empty form or acts on the posted button
 * name. Proceed checks the criteria against quarterly payment data, or against quarterly cancel
 * data when webContext.IrpFunction is INSTALLMENT_CANCEL, and two JSON actions fill the result
 * grids with zero-padded rows. Choosing a grid row runs payment or cancellation validation. When
 * that passes, the account, fleet, supplement and plan values are written into the shared
 * webContext before a redirect to the PAYMENT controller's payment entry page. Every validation
 * gathers messages in an AppErrors list, which is copied into ModelState when the form is shown
 * again.
 */
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Util;

using IRPUICOutbound.Standard.Service.IQuery;

using IRPMvc.Core.ActionFilters;


using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.ICommand;

using GenOutbound.Standard.Service.ICommand;

using GenServiceLayer.Standard.Util;

using Utility.Core;
using Utility.Core.MVC;
using Utility.Core.Models;
using Utility.Core.Util;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

using Utility.Standard;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;

using Utility.Standard.Interface;
using Utility.Core.Interface;

using Serilog;

using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Web;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Http.Extensions;

using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Net.Http.Headers;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.Options;

using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

using Fees;


using C = Utility.Standard.Util.ControllerConstants;
using B = Utility.Core.Util.Buttons;


namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Controller for the installment search screen. Its row-selection actions read and write the
    /// shared webContext, which is how a chosen grid row reaches the payment entry page.
    /// </summary>
    [SecurityURlCopyValidateAttribute("InstallmentPaymentSearch")]
    public class InstallmentController : BaseController
    {
        private readonly WebUserUtilityIRP _webUserUtilityIRP;
        
        /// <summary>
        /// Query services used for lookups during search and validation. Each one is readonly, so
        /// it is set once in the constructor and never reassigned.
        /// </summary>
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IBillingQueryService _iBillingQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly IIRPUICPaymentQueryService _iIRPUICPaymentQueryService;
        private readonly ICartQueryService _iCartQueryService;
        private readonly IEntInvoiceQueryService _iEntInvoiceQueryService;
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly IMcsPaymentPlanQueryService _iMcsPaymentPlanQueryService;
        /// <summary>
        /// Supplies the quarter dropdown items, parses DataTables sort parameters and copies
        /// AppErrors entries into ModelState.
        /// </summary>
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// Typed HTML helper used only to build the element ids that installmentSearch passes to
        /// setRequiredProps.
        /// </summary>
        private readonly HtmlHelper<InstallmentSearchViewModel> _InstallmentSelectionVMHelper;


        /// <summary>
        /// Initializes a new instance of the <see cref="InstallmentController"/> class.
        /// </summary>
        /// <param name="webUserUtilityIRP">The web user utility irp.</param>
        /// <param name="iVehicleQueryService">The i vehicle query service.</param>
        /// <param name="iBillingQueryService">The i billing query service.</param>
        /// <param name="iSupplementQueryService">The i supplement query service</param>
        /// <param name="iFleetQueryService">The i fleet query service.</param>
        /// <param name="iCustomerQueryService">The i customer query service.</param>
        /// <param name="iRPUICPaymentQueryService">The RPUIC payment query service.</param>
        /// <param name="serviceUtil">The service util.</param>
        /// <param name="iCartQueryService">The i cart query service.</param>
        /// <param name="iMcsSessionActivityCommandService">The i MCS session activity command service.</param>
        /// <param name="iEntInvoiceQueryService">The i ent invoice query service.</param>
        /// <param name="iAccountQueryService">The i account query service.</param>
        /// <param name="iMcsPaymentPlanQueryService">The i MCS payment plan query service.</param>
        /// <param name="utilSettings">The util settings.</param>
        /// <param name="httpContextAccessor">The http context accessor.</param>
        /// <param name="htmlGenerator">The HTML generator.</param>
        /// <param name="compositeViewEngine">The composite view engine.</param>
        /// <param name="modelMetadataProvider">The model metadata provider.</param>
        /// <param name="viewBufferScope">The view buffer scope.</param>
        /// <param name="actionContextAccessor">The action context accessor.</param>
        /// <param name="options">The options.</param>
        /// <param name="appUtil">The application util.</param>
        /// <param name="coreUtil">The core util.</param>
        public InstallmentController(
            WebUserUtilityIRP webUserUtilityIRP
            , IVehicleQueryService iVehicleQueryService
            , IBillingQueryService iBillingQueryService
            , ISupplementQueryService iSupplementQueryService
            , IFleetQueryService iFleetQueryService
            , ICustomerQueryService iCustomerQueryService
            , IIRPUICPaymentQueryService iRPUICPaymentQueryService
            , ServiceUtil serviceUtil
            , ICartQueryService iCartQueryService
            , IMcsSessionActivityCommandService iMcsSessionActivityCommandService
            , IEntInvoiceQueryService iEntInvoiceQueryService
            , IAccountQueryService iAccountQueryService
            , IMcsPaymentPlanQueryService iMcsPaymentPlanQueryService
            , IUtilSettings utilSettings
            , IHttpContextAccessor httpContextAccessor
            , IHtmlGenerator htmlGenerator
            , ICompositeViewEngine compositeViewEngine
            , IModelMetadataProvider modelMetadataProvider
            , IViewBufferScope viewBufferScope
            , IActionContextAccessor actionContextAccessor
            , IOptions<MvcViewOptions> options
            , IAppUtil appUtil
            , ICoreUtil coreUtil
            , HtmlHelper<InstallmentSearchViewModel> InstallmentSelectionVMHelper
            , IWebHostEnvironment webHostEnvironment
            )
            : base(iMcsSessionActivityCommandService, serviceUtil
                , utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine,
                modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {

            // Only the services this controller calls are kept in fields. The session, settings
            // and view-rendering dependencies go to the base constructor.
            _iEntInvoiceQueryService = iEntInvoiceQueryService;
            _iAccountQueryService = iAccountQueryService;
            _iCartQueryService = iCartQueryService;
            _iIRPUICPaymentQueryService = iRPUICPaymentQueryService;
            _iCustomerQueryService = iCustomerQueryService;
            _webUserUtilityIRP = webUserUtilityIRP;
            _iFleetQueryService = iFleetQueryService;
            _iVehicleQueryService = iVehicleQueryService;
            _iBillingQueryService = iBillingQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iMcsPaymentPlanQueryService = iMcsPaymentPlanQueryService;
            _CoreUtil = coreUtil;
            _InstallmentSelectionVMHelper = InstallmentSelectionVMHelper;

        }

        /// <summary>
        /// Processes a request
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <param name="displayPage"></param>
        /// <returns></returns>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(
            IFormCollection incommingFormCollection,
            C.DisplayPage displayPage
        )
        {
            ActionResult ar = null;

            // Only Installment_Search is handled here. Any other display page falls through, so
            // the method returns null.
            switch (displayPage)
            {
                case C.DisplayPage.Installment_Search: return HandleInstallmentSearch(incommingFormCollection);

                default: break;
            }
            return ar;
        }


        #region Handle Actions
        //

        /// <summary>
        /// Handles installment search
        /// </summary>
        /// <param name="incommingFormCollection"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult HandleInstallmentSearch(
            IFormCollection incommingFormCollection
        )
        {
            InstallmentSearchViewModel model = new InstallmentSearchViewModel();
            ActionResult ar = null;
            // The quarter list is filled before binding, so the dropdown has its items even when
            // the model comes from a post.
            fillInstallmetDDl(model);
            // Binding runs synchronously through Wait and fills the model, form_button_Name
            // included, from the request. Its result is not checked here; binding problems show up
            // later through ModelState.IsValid in installmentSearchProceed.
            TryUpdateModelAsync(model).Wait();

            if (IsPostBack)
            {
                // Acts on the button that submitted the form. install_selected,
                // cancel_group_select, all_select, cancel and any unknown name do nothing and
                // leave ar null, so the method returns null for them.
                switch (model.form_button_Name)
                {
                    case B.install_selected:
                        break;
                    case B.cancel_group_select:
                        break;
                    case B.all_select:
                        break;
                    case B.proceed:
                        ar = installmentSearchProceed(model, incommingFormCollection);
                        break;
                    case B.back:
                        // Queued errors on webContext are cleared before leaving through Quit, so
                        // they do not appear on the next page.
                        webContext.AppErrors.Clear();
                        return Quit();
                    case B.clear:
                        // Clear throws away every posted value and every ModelState entry so the
                        // form shows empty. The dates are reset and the dropdown is refilled on
                        // the new model, and installmentSearch then sets both dates to today
                        // again.
                        model = new InstallmentSearchViewModel();
                        ModelState.Clear();
                        model.suppEffectiveDate = StringUtil.ConvertToDateTime(DateTime.Now.Date.ToShortDateString());
                        model.PaymentReceiptDate = StringUtil.ConvertToDateTime(DateTime.Today);
                        fillInstallmetDDl(model);
                        ar = installmentSearch(model);
                        break;
                    case B.grid_select:
                        // The client names the clicked grid in grid_target. CancelGrid, compared
                        // case-insensitively, takes the cancellation path; any other value, empty
                        // included, takes the payment path.
                        if (StringUtil.equalsIgnoreCase(incommingFormCollection["grid_target"], "CancelGrid"))
                        {
                            ar = CancelGridSelect(model);
                        }
                        else
                        {
                            ar = GridSelect(model);
                        }
                        break;
                    case B.cancel:
                        break;
                    default: break;
                }
            }
            else
            {
                // A first request that is not a postback just renders the search form.
                ar = installmentSearch(model);
            }


            return ar;
        }

        /// <summary>
        /// Initial load
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        [NonAction]
        public ActionResult installmentSearch(InstallmentSearchViewModel model)
        {
            BaseViewModel BaseModel = new BaseViewModel();
            // Both dates are always set to today, so any bound dates are replaced whenever this
            // method renders the form.
            model.suppEffectiveDate = StringUtil.ConvertToDateTime(DateTime.Today);
            model.PaymentReceiptDate = StringUtil.ConvertToDateTime(DateTime.Today);
            List<string> requiredPropList = new List<string>();
            // The required-field list holds the generated element ids of AccountNo, FleetNbr,
            // FltExpYear and PaymentReceiptDate, built by cIdForController from the typed helper.
            // The model carries the list to the view.
            requiredPropList.Add(_InstallmentSelectionVMHelper.cIdForController(m => m.AccountNo).ToString());
            requiredPropList.Add(_InstallmentSelectionVMHelper.cIdForController(m => m.FleetNbr).ToString());
            requiredPropList.Add(_InstallmentSelectionVMHelper.cIdForController(m => m.FltExpYear).ToString());
            requiredPropList.Add(_InstallmentSelectionVMHelper.cIdForController(m => m.PaymentReceiptDate).ToString());
            model.setRequiredProps(requiredPropList);
            return View(C.DisplayPage.Installment_Search.ToString(), model);
        }

        /// <summary>
        /// fillInstallmetDDl
        /// </summary>
        /// <param name="model"></param>
        public void fillInstallmetDDl(InstallmentSearchViewModel model)
        {
            // A new list is assigned on each call, so calling this again replaces the quarter
            // items instead of adding to them.
            model.QuarterList = new List<Microsoft.AspNetCore.Mvc.Rendering.SelectListItem>();
            _CoreUtil.FillInstallmentDdl(model.QuarterList);
        }

        /// <summary>
        /// Installment Search Proceed Method. Takes appropriate action when validated.
        /// </summary>
        [NonAction]
        public ActionResult installmentSearchProceed(InstallmentSearchViewModel model, IFormCollection formCollection)
        {
            ActionResult rv = null;
            // If ModelState is invalid after binding, nothing is rendered and the method returns
            // null. Otherwise ModelState is cleared, so the view shows only the errors gathered
            // below.
            if (ModelState.IsValid)
            {
                this.ModelState.Clear();
                fillInstallmetDDl(model);
                AppErrors appErrors = new AppErrors();

                // For external users, grid visibility is first set from appErrors before any check
                // below has added to it. The data checks that follow can set it back to false.
                if (webContext.IsInternal == false)
                {
                    if (Constants.AppUtil.extractErrors(appErrors) != null) { model.isDisplayCustGrid = false; }
                    else { model.isDisplayCustGrid = true; }


                }

                //BEGIN Fill VisIS information values 


                var accountNo = StringUtil.ConvertToInt(model.AccountNo);
                // Nullable model values are converted for the query. A missing expiry month
                // becomes -1, a blank supplement number becomes -1 and a blank quarter becomes an
                // empty code; the query services receive these values as they are.
                var fleetNo = StringUtil.ConvertToShort(model.FleetNbr);
                var fleetExpYr = StringUtil.ConvertToShort(model.FltExpYear);
                var fleetExpMn = StringUtil.ConvertToShort(model.FltExpMonth ?? -1);
                short supNbr = StringUtil.isNotBlank(model.SupplementNo) ? StringUtil.ConvertToShort(model.SupplementNo) : (short)-1;
                string quarCode = StringUtil.isNotBlank(model.selectedQuarter) ? model.selectedQuarter : string.Empty;
                // The IRP function on webContext picks the data source. INSTALLMENT_CANCEL
                // (case-insensitive) queries cancellable payments and also filters by expiry month
                // and quarter code. Any other function queries payable installments by account,
                // fleet, expiry year and supplement only.
                if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, "INSTALLMENT_CANCEL"))
                {

                    DataSet ds = _iSupplementQueryService.getDataForQuarterlyCancelPayment(accountNo, fleetNo, fleetExpYr, fleetExpMn, supNbr, quarCode);
                    // A null DataSet or an empty first table hides the customer grid and adds
                    // message ENTCLT239.
                    if (ds == null || ds.Tables[0].Rows.Count == 0)
                    {
                        model.isDisplayCustGrid = false;
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT239")));
                    }
                }
                else
                {

                    DataSet ds = _iSupplementQueryService.getDataForQuarterlyPayment(accountNo, fleetNo, fleetExpYr, supNbr);
                    if (ds == null || ds.Tables[0].Rows.Count == 0)
                    {
                        model.isDisplayCustGrid = false;
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("ENTCLT239")));
                    }
                }

                
                ////Hidden value fill
                model.hfAccountNo = accountNo.ToString();
                // These hidden fields, with hfAccountNo above, echo the converted criteria back to
                // the view. A blank supplement is therefore rendered as -1, not as an empty
                // string.
                model.hfFleetNo = fleetNo.ToString();
                model.hfFleetExpYr = fleetExpYr.ToString();
                model.hfFleetExpMn = fleetExpMn.ToString();
                model.hfsupplementNo = supNbr.ToString();

                var sortCol = Convert.ToInt32(Request.Form["iSortCol_0"]);


                //END Fill VisIS information values 

                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    // Any gathered error is copied into ModelState. Both branches render
                    // Installment_Search; they differ only in the errors shown and in whether the
                    // grid is visible.
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                    rv = View(C.DisplayPage.Installment_Search.ToString(), model);
                }
                else
                {
                    model.isDisplayCustGrid = true;
                    rv = View(C.DisplayPage.Installment_Search.ToString(), model);
                }
            }
            return rv;
        }

        /// <summary>
        /// Gets the Fleets from the specified AccountNo and SupplementNo for the CustomerSearch.
        /// </summary>
        /// <returns></returns>
        public ActionResult getFeetList(JQueryDataTableParamModel param)
        {
            // Binds the search criteria that are posted with the DataTables request.
            InstallmentSearchViewModel model = new InstallmentSearchViewModel();
            TryUpdateModelAsync(model).Wait();

            // Missing numeric criteria default to -1, which the query receives as a real value.
            // For example, a request with only AccountNo 1234 queries fleet -1, expiry year -1 and
            // supplement -1.
            if (!model.AccountNo.HasValue) { model.AccountNo = -1; }
            if (!model.FleetNbr.HasValue) { model.FleetNbr = -1; }
            if (!model.FltExpYear.HasValue) { model.FltExpYear = -1; }
            if (!model.FltExpMonth.HasValue) { model.FltExpMonth = -1; }

            short supplementNo = StringUtil.isNotBlank(model.SupplementNo) ? StringUtil.ConvertToShort(model.SupplementNo) : (short)-1;


            int BLOCK_SIZE = StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE);
            int count = -1;

            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.ASC;

            // One column name per grid column, in the same order as the row arrays built below,
            // used to turn the requested sort column into a name.
            string[] columns = new string[] {
                            "Fl_EXP_CCYY"
                            , "ACCOUNT_NBR"
                            , "FL_NBR"
                            , "FL_EXP_CCYY"
                            , "FL_EXP_MM"
                            , "SUP_TYPE_IND"
                            , "SUP_NBR"
                            , "INVOICE_AMT_DUE_USD"
                        };

            _CoreUtil.getSortExpressionsForDataTable(Request, param, columns, out sortExpression, out sortDirection);

            // If no sort column can be found, the sort name defaults to ACCOUNT_NBR.
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "ACCOUNT_NBR";
            }


            //Need to get the data for the View
            DataSet ds = _iSupplementQueryService.getDataForQuarterlyPayment(model.AccountNo.Value, model.FleetNbr.Value, model.FltExpYear.Value, supplementNo);

            // Each row becomes a string array whose first cell is empty, followed by values
            // zero-padded to fixed widths. Fleet 7 becomes 007, the year has four digits, month 3
            // becomes 03 and the supplement has three digits. The amount is padded to three
            // characters, so 5 becomes 005 and 12.50 stays as it is. The month criterion is not
            // part of this query.
            var eligibleToPay = (from x in ds.Tables[0].AsEnumerable()
                                 select new string[] {"",
				                                x.Field<object>("ACCOUNT_NBR").ToString() ,
				                                x.Field<object>("FL_NBR").ToString().PadLeft(3, '0') ,
				                                x.Field<object>("FL_EXP_CCYY").ToString().PadLeft(4, '0'),
				                                x.Field<object>("FL_EXP_MM").ToString().PadLeft(2 , '0'),
				                                x.Field<object>("SUP_TYPE_IND").ToString() ,
				                                x.Field<object>("SUP_NBR").ToString().PadLeft(3, '0'),
				                                x.Field<object>("INVOICE_AMT_DUE_USD").ToString().PadLeft(3, '0')

            }).ToList().AsEnumerable();


            // The reply uses the legacy DataTables shape. sEcho is sent back unchanged, and both
            // record counts come from count, which stays -1 in this method.
            return Json(
                       new
                       {
                           sEcho = param.sEcho,
                           iTotalRecords = count,
                           iTotalDisplayRecords = count,
                           aaData = eligibleToPay,
                           OverRideClientSide = (count > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
                       });
        }

        /// <summary>
        /// Gets the Fleets from the specified AccountNo and fleetNo and asYr and asMn and supplementNo for the CustomerSearch.
        /// </summary>
        /// <returns></returns>
        public ActionResult getInstallmentCancelList(JQueryDataTableParamModel param)
        {
            InstallmentSearchViewModel model = new InstallmentSearchViewModel();
            TryUpdateModelAsync(model).Wait();

            // Uses the same -1 defaults as getFeetList. Here the expiry month also goes to the
            // query, with the trimmed quarter code, which is empty when no quarter was chosen.
            if (!model.AccountNo.HasValue) { model.AccountNo = -1; }
            if (!model.FleetNbr.HasValue) { model.FleetNbr = -1; }
            if (!model.FltExpYear.HasValue) { model.FltExpYear = -1; }
            if (!model.FltExpMonth.HasValue) { model.FltExpMonth = -1; }

            short supplementNo = StringUtil.isNotBlank(model.SupplementNo) ? StringUtil.ConvertToShort(model.SupplementNo) : (short)-1;
            string selectedQuarter = StringUtil.trimToEmpty(model.selectedQuarter);


            int BLOCK_SIZE = StringUtil.ConvertToInt(Constants.UtilSettings.BLOCK_SIZE);
            int count = -1;

            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.ASC;

            // PLAN_NBR and INVOICE_NBR take the place of the amount column, matching the row
            // arrays below.
            string[] columns = new string[] {
                            "Fl_EXP_CCYY"
                            , "ACCOUNT_NBR"
                            , "FL_NBR"
                            , "FL_EXP_CCYY"
                            , "FL_EXP_MM"
                            , "SUP_TYPE_IND"
                            , "SUP_NBR"
                            , "PLAN_NBR"
                            , "INVOICE_NBR"
                        };

            _CoreUtil.getSortExpressionsForDataTable(Request, param, columns, out sortExpression, out sortDirection);

            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "ACCOUNT_NBR";
            }


            //Need to get the data for the View
            DataSet ds = _iSupplementQueryService.getDataForQuarterlyCancelPayment(StringUtil.ConvertToInt(model.AccountNo),
                                                                                    StringUtil.ConvertToShort(model.FleetNbr),
                                                                                    StringUtil.ConvertToShort(model.FltExpYear),
                                                                                    StringUtil.ConvertToShort(model.FltExpMonth),
                                                                                    supplementNo, selectedQuarter);


            // Rows use the same zero-padding as getFeetList, with the plan number and invoice
            // number added at the end without padding.
            var eligibleToPay = (from x in ds.Tables[0].AsEnumerable()
                                 select new string[] {"",
				                                x.Field<object>("ACCOUNT_NBR").ToString() ,
				                                x.Field<object>("FL_NBR").ToString().PadLeft(3, '0') ,
				                                x.Field<object>("FL_EXP_CCYY").ToString().PadLeft(4, '0'),
				                                x.Field<object>("FL_EXP_MM").ToString().PadLeft(2 , '0'),
				                                x.Field<object>("SUP_TYPE_IND").ToString() ,
				                                x.Field<object>("SUP_NBR").ToString().PadLeft(3, '0'),
				                                x.Field<object>("PLAN_NBR").ToString(),
				                                x.Field<object>("INVOICE_NBR").ToString()
            }).ToList().AsEnumerable();


            // Uses the same DataTables response shape as getFeetList.
            return Json(
                       new
                       {
                           sEcho = param.sEcho,
                           iTotalRecords = count,
                           iTotalDisplayRecords = count,
                           aaData = eligibleToPay,
                           OverRideClientSide = (count > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS))
                       });
        }

        /// <summary>
        /// Gets the Fleets from the specified AccountNo and fleetNo and asYr and asMn for the CustomerSearch's Selection
        /// </summary>
        /// <returns></returns>
        [NonAction]
        public ActionResult GridSelect(InstallmentSearchViewModel Model, int can = 0)
        {
            ActionResult ar = null;
            // ModelState is cleared so that only errors from this selection are shown.
            ModelState.Clear();
            AppErrors appErrors = new AppErrors();

            // grid_argument is split on #. Segment 0 is the account, 1 the fleet, 2 the expiry
            // month, 3 the expiry year and 4 the supplement; the month comes before the year.
            // Fewer than five segments, or a segment that is not numeric, throws, because Convert
            // and short.Parse are used.
            var cols = Request.Form["grid_argument"].ToString().Split('#');
            var accountNo = Convert.ToInt32(cols[0].ToString());
            var fleetNo = Convert.ToInt16(cols[1].ToString());
            var fleetExpYr = Convert.ToInt16(cols[3].ToString());
            var fleetExpMn = Convert.ToInt16(cols[2].ToString());
            var supplmentNo = short.Parse(cols[4].ToString());



            // validateQp runs only when nothing has been gathered yet. If it reports errors, the
            // search view is shown again with the grid still visible.
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                validateQp(appErrors, Model, accountNo, fleetNo, fleetExpYr, fleetExpMn, supplmentNo);
            }

            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                Model.isDisplayCustGrid = true;
                return View(C.DisplayPage.Installment_Search.ToString(), Model);
            }


            // The intrastate flag changes only when the fleet is found. Otherwise webContext keeps
            // the value it already had.
            FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(accountNo, fleetNo, fleetExpYr, fleetExpMn);
            if (fleetDto != null)
            {
                webContext.IsIntrastateFleet = StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE);
            }
            //Set the WebContext for Route
            webContext.AccountNumber = accountNo;
            // The redirect below passes only displayPage. These webContext values are therefore
            // what carries the chosen account, fleet, supplement, receipt date and quarterly flag
            // to the payment entry page.
            webContext.FleetNumber = fleetNo;
            webContext.FleetExpCcYy = fleetExpYr;
            webContext.FleetExpMm = fleetExpMn;
            webContext.SupplementNbr = supplmentNo;
            webContext.SubmitDate = StringUtil.ConvertToDateTime(Model.PaymentReceiptDate);
            webContext.IsQuarterlyPayment = true;


            // If AllInstallment is checked, the plan becomes the all-quarter code. Otherwise the
            // plan number already on webContext is left as it is.
            webContext.PlanNo = Model.AllInstallment ? Constants.PlanNos.AllQuarter : (webContext.PlanNo);


            // Nothing is added to appErrors after the earlier check, so this point leads to the
            // redirect to PAYMENT's ProcessRequest with Payment_Entry_5000.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                Model.isDisplayCustGrid = true;
                return View(C.DisplayPage.Installment_Search.ToString(), Model);
            }
            else
            {
                ar = RedirectToAction("ProcessRequest", "PAYMENT", new { displayPage = C.DisplayPage.Payment_Entry_5000 } );
            }


            return ar;
        }

        /// <summary>
        /// Gets the Fleets from the specified AccountNo and fleetNo and asYr and asMn for the CustomerSearch's Selection
        /// </summary>
        /// <returns></returns>
        [NonAction]
        public ActionResult CancelGridSelect(InstallmentSearchViewModel Model, int can = 0)
        {
            ActionResult ar = null;
            ModelState.Clear();
            AppErrors appErrors = new AppErrors();
            McsPaymentPlanDto mcsPaymentPlanDto = null;

            // Uses the same segment layout as GridSelect, plus segment 5, the quarter number, and
            // segment 6, the invoice number. The conversions here go through StringUtil instead of
            // Convert.
            var cols = Request.Form["grid_argument"].ToString().Split('#');
            var accountNo = StringUtil.ConvertToInt(cols[0].ToString());
            var fleetNo = StringUtil.ConvertToShort(cols[1].ToString());
            var fleetExpYr = StringUtil.ConvertToShort(cols[3].ToString());
            var fleetExpMn = StringUtil.ConvertToShort(cols[2].ToString());
            var supplmentNo = StringUtil.ConvertToShort(cols[4].ToString());
            var quarNbr = StringUtil.ConvertToShort(cols[5].ToString());
            var invoiceNo = StringUtil.ConvertToInt(cols[6].ToString());

            // Finds the payment plan for the chosen quarter, then follows its invoice, its
            // financial payment and that payment's cash drawer in turn. Any lookup that returns
            // null ends the chain without adding an error.
            mcsPaymentPlanDto = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDto(accountNo, fleetExpYr, fleetExpMn, fleetNo, quarNbr, supplmentNo);

            if (mcsPaymentPlanDto != null)
            {
                EntInvoiceDto entInvoice = _iEntInvoiceQueryService.fetchInvDtls(mcsPaymentPlanDto.InvoiceNbr);
                if (entInvoice != null)
                {
                    MvFinPayDto mvFinPay = _iIRPUICPaymentQueryService.getMvFinPayDtoByFinancialTrans(mcsPaymentPlanDto.FinancialTrans);
                    if (mvFinPay != null)
                    {
                        MvCashDrDto mvCashDr = _iIRPUICPaymentQueryService.getCasgDrDtoByCashDrId(mvFinPay.CashDrId);
                        if (mvCashDr != null)
                        {
                            // A cash drawer with status O blocks the cancellation with message
                            // IRPPAY68.
                            if (mvCashDr.DrStat == "O")
                            {
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY68));
                            }
                        }
                    }
                }
            }

            // The detailed cancellation checks run for every base jurisdiction except MO
            // (case-insensitive), and only if the drawer check added nothing.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO") == false)
            {
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    validateCancelPayment(appErrors, accountNo, fleetNo, fleetExpYr, fleetExpMn, supplmentNo, invoiceNo, quarNbr);
                }
            }
           

            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                Model.isDisplayCustGrid = true;
                return View(C.DisplayPage.Installment_Search.ToString(), Model);
            }


            // As in GridSelect, the intrastate flag is updated only when the fleet is found.
            FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(accountNo, fleetNo, fleetExpYr, fleetExpMn);
            if (fleetDto != null)
            {
                webContext.IsIntrastateFleet = StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE);
            }
            //Set the WebContext for Route
            webContext.AccountNumber = accountNo;
            webContext.FleetNumber = fleetNo;
            webContext.FleetExpCcYy = fleetExpYr;
            webContext.FleetExpMm = fleetExpMn;
            webContext.SupplementNbr = supplmentNo;
            // A cancellation passes exactly one invoice, the one from the chosen row. It uses the
            // row's quarter number as the plan number, whatever AllInstallment holds.
            List<int> invoiceNos = new List<int> { invoiceNo };
            webContext.InvoiceNbrs = invoiceNos;
            webContext.IsQuarterlyPayment = true;
            webContext.PlanNo = quarNbr.ToString();


            // No error is added after the earlier check, so this point leads to the same payment
            // entry redirect as GridSelect.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
                Model.isDisplayCustGrid = true;
                return View(C.DisplayPage.Installment_Search.ToString(), Model);
            }
            else
            {
                ar = RedirectToAction("ProcessRequest", "PAYMENT", new { displayPage = C.DisplayPage.Payment_Entry_5000 });
            }


            return ar;
        }



        /// <summary>
        /// Gathers cancellation errors into appErrors. It starts with whatever checkCancelQuarter
        /// reports for the invoice. Then, for a positive invoice that has payment plans but no
        /// supplement of its own, it adds IRPVEH345 for each qualifying vehicle deleted inside a
        /// plan's window.
        /// </summary>
        void validateCancelPayment(AppErrors appErrors
            , int accountNo, short fleetNo, short fltExpYear,
            short fltExpMonth, short suppNo, int invoiceNo, short planNo)
        {

            appErrors.addAppErrors(_iMcsPaymentPlanQueryService.checkCancelQuarter(invoiceNo));


            // An invoice number of zero or less skips the vehicle checks completely.
            if (invoiceNo > 0)
            {
                SupplementDto supp = _iSupplementQueryService.getSupplement(invoiceNo);
                EntInvoiceDto inv = _iEntInvoiceQueryService.fetchInvDtls(invoiceNo);
                List<McsPaymentPlanDto> plans = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDto(invoiceNo);

                // Vehicle checks apply only when no supplement is found for the invoice and at
                // least one plan exists. Each plan is checked against its own fleet and
                // supplement.
                if (supp == null && plans.Count > 0)
                {

                    foreach (var plan in plans)
                    {
                        FleetDto fleet = _iFleetQueryService.getFleet(plan.AccountNbr, plan.FlNbr, plan.FlExpCcyy, plan.FlExpMm);


                        // The window runs from the day after the due date to the last day of the
                        // month three months later, and both ends count. For example, a due date
                        // on the 15th of month M gives a window from the 16th of M to the end of
                        // month M+3.
                        DateTime payStrat = plan.PayDueDate.AddDays(1);
                        DateTime payEnd = Constants.AppUtil.LastDayOfMonthFromDateTime(plan.PayDueDate.AddMonths(3));


                        // Annual, logo, permanent and rental trailer fleets are exempt, so none of
                        // their vehicles is checked.
                        if (StringUtil.equalsIgnoreCaseOr(fleet.FltType,
                                                                                    Constants.CMVTrailerFleetTypes.Annual_Trailer_Fleet
                                                                                    , Constants.CMVTrailerFleetTypes.Logo_Fleet_Type
                                                                                    , Constants.CMVTrailerFleetTypes.Permanent_Trailer_Fleet
                                                                                    , Constants.CMVTrailerFleetTypes.Rental_Trailer_Fleet))
                        { }
                        else
                        {

                            List<VehicleSupplementDto> vehicleList =
                                                _iVehicleQueryService.fetchVehicleSuppDetails(
                                                plan.AccountNbr
                                                , plan.FlNbr
                                                , plan.FlExpCcyy
                                                , plan.FlExpMm
                                                , plan.SupNbr).ToList();

                            if (vehicleList != null)
                            {
                                foreach (var vehicle in vehicleList)
                                {
                                    // A vehicle in an intrastate fleet is left out when its
                                    // registrant's getGrossWgtQ value is below
                                    // MinimumWeightForInstallment. Vehicles in other fleet types
                                    // are always checked.
                                    bool blIncludeinwgtgrp = true;
                                    RegistrantDto registrantDto =
                                        _iVehicleQueryService.fetchRegistrantDetails(vehicle.RegId);

                                    if (StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)
                                        && registrantDto.getGrossWgtQ() < Constants.MinimumWeightForInstallment)
                                    {
                                        blIncludeinwgtgrp = false;
                                    }

                                    if (blIncludeinwgtgrp)
                                    {
                                        DateTime? deleteDate = _iVehicleQueryService.getDeleteDateForInstallment(vehicle.AccountNo, vehicle.FleetNo, vehicle.FltExpYr, vehicle.FltExpM, vehicle.VehID);
                                        // A MinValue delete date adds no error. A null date passes
                                        // this test, but the range comparisons with null are
                                        // false, so it adds nothing either. Each vehicle deleted
                                        // inside the window adds its own IRPVEH345 entry.
                                        if (deleteDate != DateTime.MinValue)
                                        {
                                            if ((deleteDate >= payStrat && deleteDate <= payEnd))
                                            {
                                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPVEH345));
                                            }
                                        }
                                    }

                                }
                            }

                        }// End intrastate fleet type validation
                    }


                }

            }

        }

        /// <summary>
        /// Gathers errors for a row chosen for payment and sets webContext.QuartPenaltyCharged. The
        /// checks cover a receipt date after fleet expiry, an NSF customer, a supplement whose
        /// plans are all paid, an installment already in a cart, and a receipt date past the due
        /// date of the plan picked by the payment-total query.
        /// </summary>
        public void validateQp(AppErrors appErrors, InstallmentSearchViewModel model, 
            int accountNo, short fleetNo, short fltExpYear, short fltMonth, short suppNo)
        {
            FleetDto fleetDto = _iFleetQueryService.fetchFleetDto(accountNo, fleetNo, fltExpYear, fltMonth);
            SupplementDto supplementDto = _iSupplementQueryService.getSupplement(accountNo, fleetNo, fltExpYear, fltMonth , suppNo);
            if (fleetDto != null)
            {
                // The expiry date is built from the fleet's year, month and day. A later receipt
                // date fails with IRPPAY40, except when no supplement is found or its type is AUD.
                DateTime fleetExpiry = new DateTime((int)fleetDto.FltExpYear, (int)fleetDto.FltExpMonth, (int)fleetDto.FltExpDay);

                if ((StringUtil.ConvertToDateTime(model.PaymentReceiptDate).CompareTo(fleetExpiry) > 0) && supplementDto != null && !StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, "AUD"))
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPPAY40)));
                }
            }

            // The account's CAN leads to the customer record. An NSF flag of Y adds ENTCLT257 for
            // that CAN, with the [W] marker in the message text changed to [E].
            int can = _iAccountQueryService.getCan(StringUtil.ConvertToInt(accountNo));

            EntClientDto clientSimpleDto = _iCustomerQueryService.getEntClientDtoByCan(can);

            //check if account is NSF account

            if (clientSimpleDto != null && StringUtil.equalsIgnoreCase(clientSimpleDto.NSFFlag, "Y"))
            {

                appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages("ENTCLT257", clientSimpleDto.can.ToString()).Message.Replace("[W]", "[E]"), true));
            }

            // The plan checks run only if neither check above failed.
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                //NoEligiblePlans  GEN1365
                List<McsPaymentPlanDto> plansForSuppelment = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDtos(accountNo, fltExpYear, fltMonth, fleetNo, suppNo);
                if (plansForSuppelment.Count > 0)
                {

                    // GEN1365 is raised only when plans exist and every trimmed status equals the
                    // PAID code. A supplement with no plans passes this check.
                    if ( plansForSuppelment.All(p => p.PayPlanStatus.Trim() == Constants.InvoiceStatus.PAID))
                    {
                        appErrors.addAppError( new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1365)));
                    }
                }

                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    string hiddenPlanNo = string.Empty;
                    List<VehicleFeeDto> feelist = new List<VehicleFeeDto>();
                    DateTime paymentReceiptDt = StringUtil.ConvertToDateTime(model.PaymentReceiptDate).Date;
                    // Only the ref outputs of this call are read here: the plan number in
                    // hiddenPlanNo and the filled fee list. The penalty flag is reset first so a
                    // value from an earlier selection cannot carry over.
                    decimal quarAmt = _iMcsPaymentPlanQueryService.getQuarterPaymentTotalDue(accountNo, fltExpYear, fltMonth, fleetNo, suppNo, webContext.ToSessionContext(), ref hiddenPlanNo, ref feelist);
                    webContext.QuartPenaltyCharged = false;
                    // A null or empty plan number ends validation here. Plans with status P or
                    // SrvcTransId 0 are dropped, and the first remaining plan whose invoice
                    // already has a cart payment entry adds GENPAY01. The method returns in every
                    // case, so the due-date check is skipped.
                    if (StringUtil.equalsIgnoreCaseOr(hiddenPlanNo, null, string.Empty))
                    {
                        List<McsPaymentPlanDto> plans = _iMcsPaymentPlanQueryService.getMcsPaymentPlanDtos(accountNo, fltExpYear, fltMonth, fleetNo, suppNo);

                        if (plans.Count > 0)
                        {
                            plans = plans.Where(a => (a.PayPlanStatus.Trim() != "P")).ToList();
                            plans = plans.Where(a => (a.SrvcTransId != 0)).ToList();

                        }
                        foreach (var plan in plans)
                        {
                            MvCartInvPayDto chkeq = _iCartQueryService.getMvCartInvPayDtobyInvId(plan.InvoiceNbr);
                            if (chkeq != null)
                            {
                                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("GENPAY01")));
                                break;
                            }
                        }

                        return;
                    }

                    // For a single plan (not the all-quarter code), the receipt date is compared
                    // with that plan's due date. First requires a plan with that number among
                    // plansForSuppelment.
                    if (hiddenPlanNo != null && hiddenPlanNo != Constants.PlanNos.AllQuarter)
                    {
                        short planNo = StringUtil.ConvertToShort(hiddenPlanNo);
                        DateTime payDueDt = plansForSuppelment.Where(a => a.PlanNo == planNo).First().PayDueDate;
                        if (paymentReceiptDt.CompareTo(payDueDt) > 0)
                        {
                            // The late message is filled with the quarter name looked up by plan
                            // number, lowered and then title-cased in the current culture so each
                            // word starts with a capital. The penalty flag is set only if billing
                            // reports a penalty for these two dates.
                            appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1374), System.Threading.Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(Constants.getQuarterName[hiddenPlanNo].ToLower())), false));

                            if (_iBillingQueryService.isPenaltyCharged(paymentReceiptDt, payDueDt))
                            {
                                webContext.QuartPenaltyCharged = true;
                            }
                        }
                    }
                }
            }

        }

        #endregion
    }
}
