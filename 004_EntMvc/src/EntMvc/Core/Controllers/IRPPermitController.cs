/*
 * Serves the IRP permit screens: ProcessRequest picks a private handler from the DisplayPage
 * value, and this part of the class implements the bulk renewal flow. The details page loads
 * account and permit header values from webContext, lets the user tick renewal rows and, on
 * Proceed, checks the ticked rows before showing the view page. From the view page, Proceed or
 * Add-to-Ent builds one PermitDetailsVM per row and passes it to AddToEntAndCProceed. Each POST
 * binds a fresh view model from the form, and the instance field appErrors collects messages that
 * the details handler copies into ModelState.
 */
using mvc = Microsoft.AspNetCore.Mvc;
using mvcFilters = Microsoft.AspNetCore.Mvc.Filters;
using http = Microsoft.AspNetCore.Http;
using Utility.Standard.Util;
using Utility.Standard.Interface;

using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Core.Models.Permit;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Options;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using System;
using Utility.Standard.Dto.Enterprise;
using GenDataLayer.Standard.Dao;
using System.Linq;
using Serilog;
using Newtonsoft.Json;
using System.Collections.Generic;
using Utility.Core.Models.Address;
using EntMvc.Core;
using Utility.Core.Models;
using static Utility.Core.Models.Permit.BulkRenewalPermitDetailsVM;

namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidate("PermitInquiry")]
    public partial class IRPPermitController : BaseController
    {
        #region Fields

        private readonly EntServiceLayer.Standard.Service.IQuery.IEntClientQueryService _entClientQueryService;
        private readonly EntServiceLayer.Standard.Service.IQuery.IWIPPermitQueryService _wipPermitQueryService;
        private readonly EntServiceLayer.Standard.IUtilityQueryService _utilityQueryService;
        private readonly GenServiceLayer.Standard.Util.ActivityLog _ActivityLog;
        private readonly EntServiceLayer.Standard.Util.EntGenerateReport _EntGenerateReport;
        private readonly EntServiceLayer.Standard.Util.MT_Status_Check _statusCheck;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdPmtTypeQueryService _cdPmtTypeQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsSessionActivityQueryService _mcsSessionActivityQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IPermitVehSupQueryService _permitVehSupQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.ICommentCommandService _CommentCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICommentQueryService _CommentQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ITransLogQueryService _TransLogQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.ITransLogCommandService _TransLogCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdJurQueryService _cdJurQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IDocumentQueryService _DocumentQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMvUserQueryService _MvUserQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService _CdLocationQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICorrespondenceQueryService _CorrespondenceQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.ICorrespondenceCommandService _CorrespondenceCommandService;
        private readonly GenServiceLayer.Standard.Service.ICommand.IMcsEventLogCommandService _McsEventLogCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsInventoryQueryService _McsInventoryQueryService;


        private readonly EntUICOutbound.Standard.Service.IQuery.ISearchVehForPermitQuery _searchVehForPermitQuery;
        private readonly EntUICOutbound.Standard.Service.IQuery.IIRPQueryService _irpQueryService;
        private readonly EntUICOutbound.Standard.Service.IQuery.IOOQueryService _ooQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICartQueryService _CartQueryService;
        private readonly GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService _iUICConnectorQueryService;
        /// <summary>
        /// Strongly typed HTML helpers for the permit details, search and reprint search view
        /// models, supplied by dependency injection and kept for the life of the controller.
        /// </summary>
        private readonly mvc.ViewFeatures.HtmlHelper<PermitDetailsVM> _PermitDetailsVM;
        private readonly mvc.ViewFeatures.HtmlHelper<PermitSearchVM> _PermitSearchVM;
        private readonly mvc.ViewFeatures.HtmlHelper<PermitReprintSearchVM> _PermitReprintSearchVM;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsIrRegOwnerAddrQueryService _iMcsIrRegOwnerAddrQueryService;
        private readonly GenDataLayer.Standard.Dao.MvInvPayDao _MvInvPayDao;
        private readonly GenDataLayer.Standard.Dao.MvCartDao mvCartDao;
        private readonly EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService _PaymentQueryService;

        private readonly EntUICOutbound.Standard.Service.ICommand.IIRPCancelPaymentCommandService _irpCancelPaymentCommandService;

        /// <summary>
        /// Per-instance error list: BulkRenewalPermitDetails_Load adds the errors queued in
        /// webContext to it, and HandleBulkRenewalPermitDetails copies it into ModelState; methods
        /// that declare a local AppErrors shadow it rather than add to it.
        /// </summary>
        private Utility.Standard.Util.AppErrors appErrors = new Utility.Standard.Util.AppErrors();
        private string buttonPrefix = "btn";

        #endregion Fields
        #region Constructor

        /// <summary>
        /// Receives every dependency by injection; the MVC infrastructure services, serviceUtil,
        /// utilSettings and the session activity command service go to BaseController, and the rest
        /// are stored in fields for the action handlers, with the session activity service also
        /// kept locally.
        /// </summary>
        public IRPPermitController(
            EntServiceLayer.Standard.Service.IQuery.IEntClientQueryService iEntClientQueryService,
            EntServiceLayer.Standard.Service.IQuery.IWIPPermitQueryService wipPermitQueryService,
            EntServiceLayer.Standard.IUtilityQueryService utilityQueryService,
            EntServiceLayer.Standard.Service.ICommand.IPaymentCommandService paymentCommandService,
            GenServiceLayer.Standard.Util.ActivityLog activityLog,
            GenDataLayer.Standard.Dao.MvInvPayDao mvInvPayDao,
            EntServiceLayer.Standard.Util.EntGenerateReport entGenerateReport,
            GenServiceLayer.Standard.Util.ServiceUtil serviceUtil,
            EntServiceLayer.Standard.Util.MT_Status_Check statusCheck,
            GenServiceLayer.Standard.Service.IQuery.ICdPmtTypeQueryService cdPmtTypeQueryService,
            GenServiceLayer.Standard.Service.IQuery.IPermitSupFeeQueryService permitSupFeeQueryService,
            GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            GenServiceLayer.Standard.Service.IQuery.IMcsSessionActivityQueryService mcsSessionActivityQueryService,
            GenServiceLayer.Standard.Service.IQuery.IPermitVehSupQueryService permitVehSupQueryService,
            GenServiceLayer.Standard.Service.ICommand.ICommentCommandService commentCommandService,
            GenServiceLayer.Standard.Service.IQuery.ICommentQueryService commentQueryService,
            GenServiceLayer.Standard.Service.IQuery.ITransLogQueryService transLogQueryService,
            EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService paymentQueryService,
            GenServiceLayer.Standard.Service.ICommand.ITransLogCommandService transLogCommandService,
            GenServiceLayer.Standard.Service.IQuery.ICdJurQueryService cdJurQueryService,
            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService codeTableQueryService,
            GenServiceLayer.Standard.Service.IQuery.IEntInvoiceQueryService entInvoiceQueryService,
            GenServiceLayer.Standard.Service.IQuery.IDocumentQueryService documentQueryService,
            GenServiceLayer.Standard.Service.IQuery.IMvUserQueryService mvUserQueryService,
            GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService cdLocationQueryService,
            GenServiceLayer.Standard.Service.IQuery.IPermitSuppQueryService permitSuppQueryService,
            GenServiceLayer.Standard.Service.IQuery.IPermitQueryService permitQueryService,
            GenServiceLayer.Standard.Service.ICommand.IPermitCommandService permitCommandService,
            GenServiceLayer.Standard.Service.IQuery.ICorrespondenceQueryService correspondenceQueryService,
            GenServiceLayer.Standard.Service.ICommand.ICorrespondenceCommandService correspondenceCommandService,
            GenServiceLayer.Standard.Service.ICommand.IMcsEventLogCommandService mcsEventLogCommandService,
            GenServiceLayer.Standard.Service.IQuery.IMcsIrRegOwnerAddrQueryService iMcsIrRegOwnerAddrQueryService,
           EntUICOutbound.Standard.Service.ICommand.IIRPCancelPaymentCommandService irpCancelPaymentCommandService,
             GenServiceLayer.Standard.Service.IQuery.IMcsInventoryQueryService mcsInventoryQueryService,
            Utility.Core.Util.BasePageController basePageController,
            EntUICOutbound.Standard.Service.IQuery.ISearchVehForPermitQuery searchVehForPermitQuery,
            EntUICOutbound.Standard.Service.IQuery.IIRPQueryService irpQueryService,
            EntUICOutbound.Standard.Service.IQuery.IOOQueryService ooQueryService,
            GenServiceLayer.Standard.Service.IQuery.ICartQueryService cartQueryService,
            GenOutbound.Standard.UICService.Service.IQuery.IUICConnectorQueryService iUICConnectorQueryService,
            IUtilSettings utilSettings,
            http.IHttpContextAccessor httpContextAccessor,
            mvc.ViewFeatures.IHtmlGenerator htmlGenerator,
            mvc.ViewEngines.ICompositeViewEngine compositeViewEngine,
            mvc.ModelBinding.IModelMetadataProvider modelMetadataProvider,
            mvc.ViewFeatures.Buffers.IViewBufferScope viewBufferScope,
            mvc.Infrastructure.IActionContextAccessor actionContextAccessor,
            IOptions<mvc.MvcViewOptions> options,
            ICoreUtil coreUtil,
            mvc.ViewFeatures.HtmlHelper<PermitDetailsVM> permitDetailsVM,
            mvc.ViewFeatures.HtmlHelper<PermitSearchVM> permitSearchVM,
            mvc.ViewFeatures.HtmlHelper<PermitReprintSearchVM> permitReprintSearchVM,
            Microsoft.AspNetCore.Hosting.IWebHostEnvironment webHostEnvironment)
            : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _iUICConnectorQueryService = iUICConnectorQueryService;
            _CoreUtil = coreUtil;
            _PermitDetailsVM = permitDetailsVM;
            _PermitSearchVM = permitSearchVM;
            _PermitReprintSearchVM = permitReprintSearchVM;
            _McsInventoryQueryService = mcsInventoryQueryService;
            _iMcsIrRegOwnerAddrQueryService = iMcsIrRegOwnerAddrQueryService;
            _McsEventLogCommandService = mcsEventLogCommandService;
            _CorrespondenceCommandService = correspondenceCommandService;
            _CorrespondenceQueryService = correspondenceQueryService;
            _PermitCommandService = permitCommandService;
            _PermitQueryService = permitQueryService;
            _PermitSuppQueryService = permitSuppQueryService;
            _CdLocationQueryService = cdLocationQueryService;
            _MvUserQueryService = mvUserQueryService;
            _entClientQueryService = iEntClientQueryService;
            _wipPermitQueryService = wipPermitQueryService;
            _utilityQueryService = utilityQueryService;
            _paymentCommandService = paymentCommandService;
            _ActivityLog = activityLog;
            _MvInvPayDao = mvInvPayDao;
            _EntGenerateReport = entGenerateReport;
            _ServiceUtil = serviceUtil;
            _statusCheck = statusCheck;
            _cdPmtTypeQueryService = cdPmtTypeQueryService;
            _permitSupFeeQueryService = permitSupFeeQueryService;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mcsSessionActivityQueryService = mcsSessionActivityQueryService;
            _permitVehSupQueryService = permitVehSupQueryService;
            _CommentCommandService = commentCommandService;
            _CommentQueryService = commentQueryService;
            _TransLogQueryService = transLogQueryService;
            _TransLogCommandService = transLogCommandService;
            _cdJurQueryService = cdJurQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _EntInvoiceQueryService = entInvoiceQueryService;
            _DocumentQueryService = documentQueryService;
            _BasePageController = basePageController;
            _searchVehForPermitQuery = searchVehForPermitQuery;
            _irpQueryService = irpQueryService;
            _ooQueryService = ooQueryService;
            _CartQueryService = cartQueryService;
            _PaymentQueryService = paymentQueryService;
            _irpCancelPaymentCommandService = irpCancelPaymentCommandService;
        }

        #endregion Constructor

        /// <summary>
        /// Hides the base class's static ControllerName so this controller reports the fixed name
        /// "IRPPermit".
        /// </summary>
        public static new string ControllerName
        {
            get { return "IRPPermit"; }
        }

        /// <summary>
        /// Entry point for every page of this controller; the ServiceFilter runs
        /// OverrideAuthenticateFilter, resolved from the DI container, before the dispatch below.
        /// </summary>
        [mvc.ServiceFilter(typeof(EntMvc.Core.ActionFilters.OverrideAuthenticateFilter))]
        public override mvc.ActionResult ProcessRequest(http.IFormCollection incommingFormCollection, Utility.Standard.Util.ControllerConstants.DisplayPage displayPage)  //ReqBody
        {
            // Several DisplayPage values share one handler, so a page reached from a search
            // screen's choice lands in the same handler as the direct page.
            switch (displayPage)
            {
                case Utility.Standard.Util.ControllerConstants.DisplayPage.PERMITSEARCH:
                    return HandlePermitSearch(incommingFormCollection);

                case Utility.Standard.Util.ControllerConstants.DisplayPage.PERMITAMENDMENTSEARCH:
                    return HandlePermitAmendmentSearch(incommingFormCollection);
                case Utility.Standard.Util.ControllerConstants.DisplayPage.PERMITBULKRENEWALSEARCH:
                    return HandlePermitBulkRenewalSearch(incommingFormCollection);
                case Utility.Standard.Util.ControllerConstants.DisplayPage.PERMITDETAILS:
                case Utility.Standard.Util.ControllerConstants.DisplayPage.PermitIssuance: // the permit search's choice
                case Utility.Standard.Util.ControllerConstants.DisplayPage.PERMITAMENDSEARCHSINGLE: // the amendment search's choice
                    return HandlePermitDetails(incommingFormCollection);
                case Utility.Standard.Util.ControllerConstants.DisplayPage.BULKRENEWALPERMITDETAILS:
                case Utility.Standard.Util.ControllerConstants.DisplayPage.PermitRenewal_df_IRPMULTIPLERENEWALDET: // the bulk renewal search's choice
                    return HandleBulkRenewalPermitDetails(incommingFormCollection);

                case Utility.Standard.Util.ControllerConstants.DisplayPage.PERMITVIEW:
                    return HandlePermitView(incommingFormCollection);
                case Utility.Standard.Util.ControllerConstants.DisplayPage.BULKRENEWALPERMITVIEW:
                    return HandleBulkRenewalPermitView(incommingFormCollection);
                case Utility.Standard.Util.ControllerConstants.DisplayPage.PERMITINQUIRYSEARCHPAGE:
                    return HandlePermitInquirySearchPage(incommingFormCollection);

                case Utility.Standard.Util.ControllerConstants.DisplayPage.PERMITREPRINTSEARCH:
                    return HandlePermitReprint(incommingFormCollection);
                case Utility.Standard.Util.ControllerConstants.DisplayPage.WORKINPROGRESS:
                    return HandleWorkInProgress(incommingFormCollection);
                case Utility.Standard.Util.ControllerConstants.DisplayPage.TRAILERVEHICLE:
                   return ManageTrailerVehicle(incommingFormCollection);

                case Utility.Standard.Util.ControllerConstants.DisplayPage.HANDWRITTENPERMITREPORT:
                    return HandleHandWrittenPermitReport(incommingFormCollection);
                case Utility.Standard.Util.ControllerConstants.DisplayPage.PERMANENTRENEWALNOTICE:
                    return HandlePermitReprintRenewalNoticeSearch(incommingFormCollection);
                case Utility.Standard.Util.ControllerConstants.DisplayPage.CANCELPAYMENT:
                    return HandleCancelPermitpayment(incommingFormCollection);

                // A DisplayPage this controller does not serve produces a null result, which the
                // caller must handle.
                default:
                    return null;

            }
        }

        /// <summary>
        /// Handles the bulk renewal view (confirmation) page: a GET shows the empty view, and a
        /// POST acts on the button that was pressed.
        /// </summary>
        private mvc.ActionResult HandleBulkRenewalPermitView(http.IFormCollection incommingFormCollection)
        {
            mvc.ActionResult actionResult = null;
            BulkRenewalPermitDetailsVM bulkRenewalPermitDetailsVM = new BulkRenewalPermitDetailsVM();
            // The list is created before binding so it is never null even when the form posts no
            // renewal rows; the foreach in SaveBulkRenewalPermits and the ForEach in the Back
            // handler rely on this.
            bulkRenewalPermitDetailsVM.RenewalListVMList = new List<RenewalListVM>();
            // Binds the posted form into the model and blocks on the task with Wait, because this
            // handler is synchronous.
            TryUpdateModelAsync<BulkRenewalPermitDetailsVM>(bulkRenewalPermitDetailsVM).Wait();
            // On a POST the outcome depends only on form_button_Name; a button that is not listed
            // leaves actionResult null, and that null is returned to the caller.
            if (IsPostBack)
            {
                switch (bulkRenewalPermitDetailsVM.form_button_Name)
                {
                    case Buttons.cmdProceed:
                        actionResult = BulkRenewalPermitView_Proceed(bulkRenewalPermitDetailsVM, incommingFormCollection);
                        break;

                    case Buttons.cmdAddtoEnt:
                        actionResult = BulkRenewalPermitView_AddtoEnt(bulkRenewalPermitDetailsVM);
                        break;

                    case Buttons.cmdBack:
                        actionResult = BulkRenewalPermitView_Back(bulkRenewalPermitDetailsVM);
                        break;
                    default:
                        break;

                }
            }
            else
            {
                // Clearing ModelState on the first GET keeps stale validation entries from
                // appearing on the freshly rendered view.
                this.ModelState.Clear();
                return View("BulkRenewalPermitView");
            }

            return actionResult;
        }

        /// <summary>
        /// Proceed saves every row in proceed mode; the form collection is accepted but not used.
        /// </summary>
        private mvc.ActionResult BulkRenewalPermitView_Proceed(BulkRenewalPermitDetailsVM model, http.IFormCollection incommingFormCollection)
        {
            mvc.ActionResult actionResult = null;
            actionResult = SaveBulkRenewalPermits(true, model);
            return actionResult;
        }

        /// <summary>
        /// Add-to-Ent saves every row without proceeding; when the save yields no result, for
        /// example when there are no rows at all, the user is taken out through Quit.
        /// </summary>
        private mvc.ActionResult BulkRenewalPermitView_AddtoEnt(BulkRenewalPermitDetailsVM model)
        {
            mvc.ActionResult actionResult = null;
            actionResult = SaveBulkRenewalPermits(false, model);
            // A null result here means no row produced a page, so Quit is used instead of
            // returning nothing.
            if (actionResult == null)
                actionResult = Quit();
            return actionResult;
        }

        /// <summary>
        /// Renews each row of the bulk list by converting it into a single-permit PermitDetailsVM
        /// and running it through the same AddToEntAndCProceed path used for one permit.
        /// </summary>
        private mvc.ActionResult SaveBulkRenewalPermits(bool isProceed, BulkRenewalPermitDetailsVM model)
        {
            mvc.ActionResult actionResult = null;                        
            model.PermitTypeList = BindDropDownBulkRenewal();
            // actionResult is overwritten on every pass, so only the last row's result is
            // returned, and an empty list returns null.
            foreach (RenewalListVM renewalListVM in model.RenewalListVMList)
            {
                PermitDetailsVM permitDetailsVM = FillPermitDetailsVM(renewalListVM, model);
                // isProceed is passed unchanged to every row, so all rows of one request are
                // handled in the same mode.
                actionResult = AddToEntAndCProceed(isProceed,permitDetailsVM);
            }
            return actionResult;
        }

        /// <summary>
        /// Builds the single-permit model for one renewal row, using shared request state to tell
        /// the fill routine which permit to load.
        /// </summary>
        private PermitDetailsVM FillPermitDetailsVM(RenewalListVM renewalListVM, BulkRenewalPermitDetailsVM model)
        {
            PermitDetailsVM permitDetailsVM = new PermitDetailsVM();
            // The row's permit number is written into webContext before FillMainPnlAmendment,
            // which receives webContext, so this assignment must come first; it overwrites the
            // previous row's value on each call.
            webContext.PermitNo = renewalListVM.PermitNo;
            // The client is looked up from the account number on the bulk model, so every row of
            // one request resolves to the same client; the string is converted with
            // StringUtil.ConvertToInt.
            EntClientDto client = _entClientQueryService.getEntDetalsByCAN(StringUtil.ConvertToInt(model.AccountNo));
            // Address slots are prepared before the fill step so FillMainPnlAmendment works on a
            // model that already has its two address entries.
            SetBlankAddress(permitDetailsVM);
            FillMainPnlAmendment(this.webContext, client, permitDetailsVM);
            return permitDetailsVM;

        }

        /// <summary>
        /// Ensures the permit model has exactly the two standard address entries, and leaves an
        /// existing list untouched.
        /// </summary>
        private void SetBlankAddress(PermitDetailsVM permitDetailsVM)
        {
            // Runs only when the list is null, so calling it again on a filled model changes
            // nothing.
            if (permitDetailsVM.Addressess == null)
            {
                permitDetailsVM.Addressess = new List<AddressVM>();
                // Entry 0 is the "P" type address; its ParentPropertyName and index give its
                // position in the Addressess collection.
                permitDetailsVM.Addressess.Add(new AddressVM() { index = 0, ParentPropertyName = "Addressess", AddressType = "P" });
                permitDetailsVM.Addressess[0].JurList = _cdJurQueryService.getBaseJur().ToSelectListItems();
                // Only the "P" address defaults to the base jurisdiction, and its choice list
                // comes from getBaseJur.
                permitDetailsVM.Addressess[0].Jur = Constants.UtilSettings.BaseJuris;
                // Entry 1 is the "M" type address; it gets the wider getJur(true) list and no
                // default jurisdiction.
                permitDetailsVM.Addressess.Add(new AddressVM() { index = 1, ParentPropertyName = "Addressess", AddressType = "M" });
                permitDetailsVM.Addressess[1].JurList = _cdJurQueryService.getJur(true).ToSelectListItems();
            }
        }

        /// <summary>
        /// Returns from the view page to the details page, carrying the rows that were posted back.
        /// </summary>
        private mvc.ActionResult BulkRenewalPermitView_Back(BulkRenewalPermitDetailsVM model)
        {    
            // ModelState is cleared so the values changed below are rendered rather than the
            // posted ones.
            this.ModelState.Clear();
            model.PermitTypeList = BindDropDownBulkRenewal();
            // Every row coming back is marked selected, since Proceed on the details page kept
            // only the selected rows; a second Proceed will therefore submit the same set again.
            model.RenewalListVMList.ForEach(a => a.SelectFlag = true);                    
            return View("BulkRenewalPermitDetails", model);
        }

        /// <summary>
        /// Handles the bulk renewal details page: a GET loads header values from webContext, and a
        /// POST acts on the button pressed before errors are applied and a default view is chosen.
        /// </summary>
        private mvc.ActionResult HandleBulkRenewalPermitDetails(http.IFormCollection incommingFormCollection)
        {
            mvc.ActionResult actionResult = null;
            var bulkRenewalPermitDetailsVM = new BulkRenewalPermitDetailsVM();                               
            TryUpdateModelAsync<BulkRenewalPermitDetailsVM>(bulkRenewalPermitDetailsVM).Wait();
            bool IsBackExecuted = false;
            // Quit is detected by a case-insensitive string comparison, so the error copying below
            // is skipped when the user is leaving the page.
            if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(bulkRenewalPermitDetailsVM.form_button_Name.ToString(), Buttons.cmdQuit.ToString()))
            {
                IsBackExecuted = true;
            }
            if (IsPostBack)
            {
                switch (bulkRenewalPermitDetailsVM.form_button_Name)
                {
                    case Buttons.cmdProceed:
                        actionResult = BulkRenewalPermitDetails_Proceed(bulkRenewalPermitDetailsVM, incommingFormCollection);
                        break;

                    // Search ignores the posted values and reloads a new model from webContext.
                    case Buttons.cmdSearch:                        
                        var model = new BulkRenewalPermitDetailsVM();
                        actionResult = BulkRenewalPermitDetails_Load(model);
                        break;

                    case Buttons.cmdQuit:
                            actionResult = Quit();
                        break;

                    // Refresh does nothing here, so the fallback below redisplays the posted
                    // model.
                    case Buttons.cmdRefresh:                        
                        break;

                }
            }

            else
            {
                actionResult = BulkRenewalPermitDetails_Load(bulkRenewalPermitDetailsVM);

            }
            // Errors gathered in the instance field, including those moved from webContext by the
            // load step, are shown unless Quit was pressed.
            if(!IsBackExecuted)
            { 
            if (appErrors.size() > 0)
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }
            // Any branch that produced no result, such as Refresh or an unlisted button,
            // redisplays the details page with the bound model.
            if (actionResult == null)
            {
                actionResult = View(Utility.Standard.Util.ControllerConstants.DisplayPage.BULKRENEWALPERMITDETAILS.ToString(), bulkRenewalPermitDetailsVM);
            }
            return actionResult;
        }

        /// <summary>
        /// Checks the ticked rows and shows the view page when the checks pass, or returns to the
        /// details page with the errors.
        /// </summary>
        private mvc.ActionResult BulkRenewalPermitDetails_Proceed(BulkRenewalPermitDetailsVM model, http.IFormCollection incommingFormCollection)
        {
            // This local list shadows the instance field, so errors found here go to ModelState
            // directly and are not seen by the caller's error copying.
            AppErrors appErrors = new AppErrors();            
            model.PermitTypeList = BindDropDownBulkRenewal();
            // When binding or validation already failed, the details page is shown again without
            // filtering rows or running the server checks.
            if (this.ModelState.IsValid)
            {
                ModelState.Clear();
                // Only rows with SelectFlag set are kept; the rest are dropped from the model that
                // moves on to the view page.
                if (model.RenewalListVMList != null)
                    model.RenewalListVMList = model.RenewalListVMList.Where(a => a.SelectFlag == true).ToList();
                // Having no ticked rows is an error of its own, and the per-row server checks are
                // skipped.
                if (model.RenewalListVMList == null || model.RenewalListVMList.Count == 0)
                {
                    appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages("GEN1333")));
                }
                else
                {
                    appErrors = BulkRenewalPermitDetails_ServerValidate(model);
                }
                // A null result from extractErrors is treated as passing, and the user moves on to
                // the view page.
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // Even on that path, any content reported by extractString is still copied
                    // into ModelState so it shows on the view page.
                    if (Constants.AppUtil.extractString(appErrors) != null)
                    {
                        _CoreUtil.setModelErrors(appErrors, this.ModelState);
                    }
                    // The filtered model goes to the view page, so only the ticked rows reach the
                    // save step.
                    return View("BulkRenewalPermitView", model);
                }
                else
                {
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }
            }
            // Failed checks and an invalid ModelState both lead back to the details page with the
            // dropdown rebound.
            return View("BulkRenewalPermitDetails", model);
        }

        /// <summary>
        /// Runs the renewal checks for each selected row and adds at most two combined errors
        /// instead of one error per row.
        /// </summary>
        private AppErrors BulkRenewalPermitDetails_ServerValidate(BulkRenewalPermitDetailsVM model)
        {
            AppErrors appErrors = new AppErrors();
            string permitExpDate = string.Empty;
            List<string> existedVehicles = new List<string>();
            // Each row needs an active permit record; its expiration date is passed to the renewal
            // window check.
            foreach (RenewalListVM renewalListVM in model.RenewalListVMList)
            {
                PermitDto permitDto = _PermitQueryService.getActivePermitDto(renewalListVM.PermitNo);
                // permitExpDate is fed back into ValidateForRenewal on every pass, so it collects
                // a result across all rows, and one PERMIT14 error is added below when it ends up
                // non-empty.
                permitExpDate = ValidateForRenewal(renewalListVM.PermitNo, permitDto.PermitExpDate, permitExpDate);
                // The existence check uses the expiration year plus one; for example, an
                // expiration year field holding N searches for permits of the given type and
                // account for that VIN in year N + 1.
                var permitslist = ValidatePermitExistsOrNot(model.PermitType, StringUtil.ConvertToInt(model.AccountNo), renewalListVM.VIN, StringUtil.ConvertToInt(model.PermitExpYr) + 1);
                if (permitslist.Count > 0)
                    existedVehicles.Add(renewalListVM.VIN);
            }

            // The VINs that already have a permit are joined with commas into one PERMIT13
            // message, along with the permit type and account number.
            if (existedVehicles.Count > 0)
                appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT13"), model.PermitType, model.AccountNo, StringUtil.getCommaSeparatedStringFromList(existedVehicles)));
            // The PERMIT14 message includes the configured renewal month range and the collected
            // expiration date text.
            if (!string.IsNullOrEmpty(permitExpDate))
                appErrors.addAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages("PERMIT14"), Constants.UtilSettings.PermitRenewalMonthRange.ToString(), string.Format("{0}", permitExpDate))));

            return appErrors;

        }

        /// <summary>
        /// Fills the details page header from session-level webContext values and renders it.
        /// </summary>
        private mvc.ActionResult BulkRenewalPermitDetails_Load(BulkRenewalPermitDetailsVM model)
        {
            logger.debug("Entering in BulkRenewalPermitDetails_Load()");
            // Pending errors queued in webContext are moved into the instance list and then
            // cleared, so each message is shown once.
            this.appErrors.addAppErrors(this.webContext.AppErrors.Get());
            this.webContext.AppErrors.Clear();            
            model.AccountNo = Convert.ToString(webContext.AccountNumber);
            model.PermitType = webContext.PermitType;
            model.PermitYear = Convert.ToString(webContext.PermitCcYy);
            model.PermitTypeList = BindDropDownBulkRenewal();
            model.LegalName = webContext.RegistrantName;
            // PermitYear comes from webContext.PermitCcYy and PermitExpYr from
            // webContext.PermitYear; the server checks add one to PermitExpYr when they look for
            // existing permits.
            model.PermitExpYr = Convert.ToString(webContext.PermitYear);
            logger.debug("Ending BulkRenewalPermitDetails_Load");
            return View(Utility.Standard.Util.ControllerConstants.DisplayPage.BULKRENEWALPERMITDETAILS.ToString(), model);
        }

    }
}
