#region NameSpaces (alphabetically sorted)
using GenDataLayer.Standard;
using GenServiceLayer.Standard;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPMvc.Core.Controllers;
using IRPServiceLayer.Standard;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Util;
using IRPUICOutbound.Standard.Service.IQuery;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.Extensions.Configuration;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Web;
using System.Linq;
using System.Linq.Expressions;
using Unity;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Audit;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IFTA;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.UIC;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Serilog;
using Microsoft.AspNetCore.Authentication;
using System.Security.Claims;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Html;
using System.IO;
using System.ComponentModel.Design;
using static Utility.Standard.Util.StringUtil;
using Microsoft.Extensions.Primitives;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.Extensions.Options;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
#endregion

using IAuditQueryService = IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery.IAuditQueryService;
using IAuditCommandService = IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand.IAuditCommandService;
namespace IRPMvc.Core.Controllers
{
    public partial class AuditController : BaseController
    {
        #region PRIVATE FIELD VARIABLES 

        #region Service Variables
        #region NON-Query Variables
        /// <summary>
        /// Used only in AuditLetterProceed, to resolve the GenerateReport instance that builds the
        /// letter of intent.
        /// </summary>
        private Unity.IUnityContainer _iUnityContainer;
        /// <summary>
        /// Asked by AuditFeeAdjustmentViewProceedButton for the page that follows a submitted fee
        /// adjustment, based on the current webContext.
        /// </summary>
        private readonly ErrorProgramPredictor _errorProgramPredictor;
        private readonly ServiceUtil _serviceUtil;
        #endregion
        #region Util Variables
        /// <summary>
        /// Supplies the IRP status check for the audit function code in
        /// AuditProcessSearchProceedButton; any errors it returns block the move to PAGE218.
        /// </summary>
        private readonly MT_Status_Check _MT_Status_Check;
        
        #endregion
        #region Query Variables
        private readonly IAccountQueryService _iAccountQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IIrpTransLogCommandService _iIrpTransLogCommandService;
        private readonly IFleetQueryService _iFleetQueryService;
        private readonly IAuditQueryService _iAuditQueryService;
        private readonly IAuditCommandService _iAuditCommandService;
        private readonly IAuditFeeAdjustmentQueryService _iAuditFeeAdjustmentQueryService;
        private readonly IAuditFeeAdjustmentCommandService _iAuditFeeAdjustmentCommandService;
        private readonly ICustomerQueryService _iCustomerQueryService;
        private readonly IEntCustomerQueryService _iEntCustomerQueryService;
        private readonly IIFTAQueryServices _iIFTAQueryServices;
        private readonly ITransLogQueryService _iTransLogQueryService;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly ICorrespondenceCommandService _iCorrespondenceCommandService;
        private readonly ICdJurQueryService _iCdJurQueryService;
        private readonly IFleetSupplementQueryService _iFleetSupplementQueryService;
        #endregion

        #region utility
        private readonly Utility.Standard.Interface.IAppUtil _AppUtil;
        private readonly ICoreUtil _CoreUtil;

        #endregion

        #region view model helpers
        /// <summary>
        /// These typed helpers go to CelticGenericHtmlHelper.cIdForController with a property
        /// expression, and the resulting string is the key stored in requiredFields or in the
        /// required-property lists, so the keys follow the view model's property names.
        /// </summary>
        private readonly IHtmlHelper<AuditProcessSearchVM> _AuditProcessSearchVmHelper;
        private readonly IHtmlHelper<AuditLetterSearch> _AuditLetterSearchVmHelper;
        private readonly IHtmlHelper<AuditFeeAdjustmentVM> _AuditFeeAdjustmentVmVmHelper;
        private readonly IHtmlHelper<AuditSelectionVM> _AuditSelectionVMHelper;
        private readonly IOnlineBatchProcessQueryService _iOnlineBatchProcessQueryService;
        #endregion

        #endregion

        #region Non-Service variables
        #region List

        /// <summary>
        /// Filled by AuditProcessSearchSetRequiredFields and handed to
        /// AuditProcessSearchVM.setRequiredProps. It is an instance field, so every extra call on
        /// the same controller instance appends the same five keys again.
        /// </summary>
        List<string> requiredProps = new List<string>();
        /// <summary>
        /// Built up by ChangeElectronicDel as the delivery type changes and passed to the letter
        /// model through setDisableProp; entries added earlier on the same instance stay in the
        /// list.
        /// </summary>
        List<string> disablePros = new List<string>();
        #endregion
        private static AppLogger logger = new AppLogger(typeof(AuditController));
        /// <summary>
        /// Static, so both flags are shared by all controller instances and requests;
        /// AuditSelection_ViewReports sets reportBtn to true and logBtn to false.
        /// </summary>
        private static bool reportBtn = false;       //  to check which tab is currently opened
        private static bool logBtn = false;

        #endregion

        #region Batch process command service
        /// <summary>
        /// The null initializer is replaced in the constructor with the injected batch command
        /// service.
        /// </summary>
        private readonly IOnlineBatchProcessCommandService _iOnlineBatchProcessCommandService = null;
        #endregion
        #endregion

        #region constructor

        /// <summary>
        /// Receives every service through dependency injection, passes the shared MVC and session
        /// infrastructure to BaseController, and keeps the rest in the fields above;
        /// iMcsSessionActivityCommandService only goes to the base class.
        /// </summary>
        public AuditController(MT_Status_Check MT_Status_Check, ErrorProgramPredictor errorProgramPredictor, IAccountQueryService iAccountQueryService, ISupplementQueryService iSupplementQueryService
         , IIrpTransLogCommandService iIrpTransLogCommandService, IFleetQueryService iFleetQueryService, IAuditQueryService iAuditQueryService
         , IAuditCommandService iAuditCommandService, IAuditFeeAdjustmentQueryService iAuditFeeAdjustmentQueryService,
         IAuditFeeAdjustmentCommandService iAuditFeeAdjustmentCommandService, Unity.IUnityContainer iUnityContainer,
         ICustomerQueryService iCustomerQueryService, IEntCustomerQueryService iEntCustomerQueryService, IIFTAQueryServices iIFTAQueryServices, ServiceUtil serviceUtil,
         IMcsSessionActivityCommandService iMcsSessionActivityCommandService, ICorrespondenceCommandService iCorrespondenceCommandService,
         ITransLogQueryService iTransLogQueryService, ICodeTableQueryService iCodeTableQueryService, ICdJurQueryService iCdJurQueryService,
         IFleetSupplementQueryService iFleetSupplementQueryService,
        Utility.Standard.Interface.IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor, IOptions<MvcViewOptions> options, Utility.Standard.Interface.IAppUtil appUtil,
        Utility.Core.Interface.ICoreUtil coreUtil, IOnlineBatchProcessCommandService iOnlineBatchProcessCommandService, IHtmlHelper<AuditProcessSearchVM> auditProcessSearchVmHelper, IOnlineBatchProcessQueryService iOnlineBatchProcessQueryService, IHtmlHelper<AuditLetterSearch> auditLetterSearchVmHelper, IHtmlHelper<AuditSelectionVM> auditSelectionVMHelper, IHtmlHelper<AuditFeeAdjustmentVM> auditFeeAdjustmentVmVmHelper, IWebHostEnvironment webHostEnvironment)
             : base(iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment)
        {
            this._iCorrespondenceCommandService = iCorrespondenceCommandService;
            this._iCodeTableQueryService = iCodeTableQueryService;
            this._iTransLogQueryService = iTransLogQueryService;
            this._serviceUtil = serviceUtil;
            this._iIFTAQueryServices = iIFTAQueryServices;
            this._iUnityContainer = iUnityContainer;
            this._iEntCustomerQueryService = iEntCustomerQueryService;
            this._iCustomerQueryService = iCustomerQueryService;
            this._iAuditFeeAdjustmentCommandService = iAuditFeeAdjustmentCommandService;
            this._iAuditFeeAdjustmentQueryService = iAuditFeeAdjustmentQueryService;
            this._iAuditCommandService = iAuditCommandService;
            this._iAuditQueryService = iAuditQueryService;
            this._iFleetQueryService = iFleetQueryService;
            this._MT_Status_Check = MT_Status_Check;
            this._iIrpTransLogCommandService = iIrpTransLogCommandService;
            this._errorProgramPredictor = errorProgramPredictor;
            this._iAccountQueryService = iAccountQueryService;
            this._iSupplementQueryService = iSupplementQueryService;
            this._iCdJurQueryService = iCdJurQueryService;
            this._iFleetSupplementQueryService = iFleetSupplementQueryService;
            this._AppUtil = appUtil;
            this._CoreUtil = coreUtil;
            this._AuditProcessSearchVmHelper = auditProcessSearchVmHelper;
            this._AuditLetterSearchVmHelper = auditLetterSearchVmHelper;
            this._AuditFeeAdjustmentVmVmHelper = auditFeeAdjustmentVmVmHelper;
            this._AuditSelectionVMHelper = auditSelectionVMHelper;
            this._iOnlineBatchProcessCommandService = iOnlineBatchProcessCommandService;
            this._iOnlineBatchProcessQueryService = iOnlineBatchProcessQueryService;
        }
        #endregion

        /// <summary>
        /// Fixed name "AUDIT" under which this controller is identified, exposed as a static
        /// property so it can be read without an instance.
        /// </summary>
        public static string ControllerName
        {
            get
            {
                return "AUDIT";
            }
        }


        #region  Helper Method

        /// <summary>
        /// Maps the posted display page to its handler. Several page codes share one handler, for
        /// example PAGE230, IRP452_FEE_ADJUSTMENT and AUDIT_ADJUSTMENT all open the fee adjustment
        /// entry. A page not listed here leaves url null.
        /// </summary>
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult url = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.PAGE217: url = HandleAuditProcessSearch(incommingFormCollection); break;
                case ControllerConstants.DisplayPage.PAGE218: url = HandleAuditProcessSearchView(incommingFormCollection); break;
                case ControllerConstants.DisplayPage.PAGE230:
                case ControllerConstants.DisplayPage.IRP452_FEE_ADJUSTMENT:   // the audit's step after its distance, as the step's redirect names it
                case ControllerConstants.DisplayPage.AUDIT_ADJUSTMENT:        // as WIP and the correction's step API name it
                    url = HandleAuditFeeAdjustment(incommingFormCollection); break;
                case ControllerConstants.DisplayPage.PAGE231:
                case ControllerConstants.DisplayPage.AUDIT_SUBMIT_FEE_ADJ:    // the review page's form (AuditFeeAdjustmentView)
                    url = HandleAuditFeeAdjustmentView(incommingFormCollection); break;
                case ControllerConstants.DisplayPage.PAGE258: url = HandleAuditLetterIntent(incommingFormCollection); break;
                case ControllerConstants.DisplayPage.PAGE222: url = HandleAuditSelection(incommingFormCollection); break;
                case ControllerConstants.DisplayPage.PAGE224: url = HandleAuditGenerateDetailFile(incommingFormCollection); break;
                case ControllerConstants.DisplayPage.PAGE223: url = HandleAuditProcess(incommingFormCollection); break;
            }
            return url;
        }

        #endregion


        /*
            title :   AuditSelection
            Description:This method handles many buttons like 'Search' 'Proceed' etc
        */

        #region private ActionResult HandleAuditSelection(IFormCollection incommingFormCollection)
        private void setRequiredfields(AuditSelectionVM model)
        {
            // Marks the fleet expiry year and the run date as required, keyed by the id that
            // cIdForController derives from each property expression.
            this.requiredFields[CelticGenericHtmlHelper.cIdForController<AuditSelectionVM, int?>(this._AuditSelectionVMHelper, m => m.FleetExpYear).ToString()] = true;
            this.requiredFields[CelticGenericHtmlHelper.cIdForController<AuditSelectionVM, string>(this._AuditSelectionVMHelper, m => m.RunDate).ToString()] = true;

        }
        /// <summary>
        /// Entry for the audit selection page (PAGE222). On a postback it runs the handler for the
        /// pressed button; on first arrival it renders an empty model through
        /// AuditSelectionPageLoad.
        /// </summary>
        [NonAction]
        private ActionResult HandleAuditSelection(IFormCollection incommingFormCollection)
        {
            ActionResult url = null;
            AuditSelectionVM auditSelectionVm = new AuditSelectionVM();
            // Wait blocks until model binding finishes, so form_button_Name and the fleet list are
            // filled before the switch reads them.
            this.TryUpdateModelAsync(auditSelectionVm).Wait();
            this.setRequiredfields(auditSelectionVm);
            if (IsPostBack)
            {
                // On a postback the pre-UI state is bound before the button handler runs; on first
                // load BindPostUIState runs on the bound model and the model is then replaced by
                // an empty one.
                BindPreUIState(auditSelectionVm);

                switch (auditSelectionVm.form_button_Name)
                {
                    case Buttons.SEARCH: url = AuditSelectionSearchButton(auditSelectionVm, incommingFormCollection); break;
                    case Buttons.PROCEED: url = AuditSelectionProceedButton(auditSelectionVm, incommingFormCollection); break;
                    case Buttons.VIEW_REPORTS: url = AuditSelection_ViewReports(auditSelectionVm, incommingFormCollection, isReport: true); break;
                    // VIEW_LOGS and PRINT produce no result here, so url stays null for them.
                    case Buttons.VIEW_LOGS: break;
                    case Buttons.NEW: auditSelectionVm = new AuditSelectionVM(); url = AuditSelectionPageLoad(auditSelectionVm, incommingFormCollection); break;
                    case Buttons.QUIT: url = Quit(); break;
                    case Buttons.PRINT: break;
                }
            }
            else
            {
                this.BindPostUIState(auditSelectionVm);
                auditSelectionVm = new AuditSelectionVM();
                url = AuditSelectionPageLoad(auditSelectionVm, incommingFormCollection);
            }

            // Runs the shared post-request logic with the model name taken from the chosen result,
            // so it sees which view the request ended on.
            this._CoreUtil.DoWebProLogicForIrpOO(false, false, this._CoreUtil.getModelNameFromActionResult(url), this.webContext);
            return url;
        }
        /// <summary>
        /// Renders PAGE222 with a fresh model and any messages left in the session by an earlier
        /// request.
        /// </summary>
        private ActionResult AuditSelectionPageLoad(AuditSelectionVM auditSelectionhVm, IFormCollection incommingFormCollection)
        {
            ActionResult url = null;
            var appErrors = new AppErrors();
            // Clearing ModelState drops posted values and binding errors, so the page renders from
            // the model object and not from the last form post.
            this.ModelState.Clear();
            this.BindPostUIState(auditSelectionhVm);
            // FromProgram is kept when the flow came from the intrastate audit header and
            // otherwise overwritten with the current IRP function;
            // AuditProcessSearchViewProceedButton later reads it to choose its redirect.
            if (!StringUtil.equalsIgnoreCase(webContext.FromProgram, AppResources.hdrIntastateAudit))
            {
                webContext.FromProgram = webContext.IrpFunction;
            }

            // Moves the messages queued in the session into a local list and clears the session
            // list, so each message shows once on this page and not again on the next one.
            if (this.webContext.AppErrors != null)
            {
                appErrors.addAppErrors(this.webContext.AppErrors.Get());
                this.webContext.AppErrors.Clear();

            }

            this._CoreUtil.setModelErrors(appErrors, this.ModelState);
            url = View(ControllerConstants.DisplayPage.PAGE222.ToString(), auditSelectionhVm);
            return url;
        }
        private void BindAuditSelectionGrid(AuditSelectionVM auditSelectionhVm)
        {
            // Year and month arrive as strings from the form and are converted before the fleet
            // query.
            int yearExp = StringUtil.ConvertToInt(auditSelectionhVm.FleetExpYear);
            int monthExp = StringUtil.ConvertToInt(auditSelectionhVm.FltExpMm);
            DataSet ds = null;
            int totalCount = -1;

            // Asks for page 1 with BlockSize rows, sorted by ACCOUNT_NBR ascending; the service
            // reports the full match count through the ref totalCount argument.
            ds = this._iFleetQueryService.GetDtosByFlExpYrandFlExpMnth(yearExp, monthExp, 1, Constants.UtilSettings.BlockSize, "ACCOUNT_NBR", SortDirection.ASCENDING, ref totalCount);

            for (int i = 0; i < ds.Tables.Count; i++)
            {
                if (ds.Tables[0].Rows.Count > 0)
                {
                    auditSelectionhVm.isDisplayGrid = true;
                }
                else
                {
                    auditSelectionhVm.isDisplayGrid = true;
                }

                if (ds.Tables[0].Rows.Count > 0)
                {
                    // The list is rebuilt from the first table, mapping each row's ACCOUNT_NBR,
                    // FL_NBR, FL_EXP_CCYY, FL_EXP_MM and REGISTRANT_NAME columns into a FleetDto.
                    auditSelectionhVm.Fleetlist = new List<FleetDto>();
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        var fleet = new FleetDto();
                        fleet.AccountNbr = Convert.ToInt32(row["ACCOUNT_NBR"]);
                        fleet.FleetNbr = StringUtil.ConvertToShort((row["FL_NBR"]).ToString());
                        fleet.FltExpYear = StringUtil.ConvertToShort((row["FL_EXP_CCYY"]).ToString());
                        fleet.FltExpMonth = StringUtil.ConvertToShort((row["FL_EXP_MM"]).ToString());
                        fleet.RegistrantName = row["REGISTRANT_NAME"].ToString();
                        auditSelectionhVm.Fleetlist.Add(fleet);
                    }
                }
            }
        }
        /// <summary>
        /// Server-side source for the fleet data table on the selection page. It reads the year and
        /// month from the posted form, pages and sorts through the fleet query, and answers in the
        /// sEcho, iTotalRecords and aaData shape the table expects.
        /// </summary>
        public ActionResult getListforAuditSelection(JQueryDataTableParamModel param)
        {
            var sessionContext = this.webContext.ToSessionContext();

            AuditSelectionVM model = new AuditSelectionVM();

            DataSet ds = new DataSet();
            short year = 0;
            short month = 0;

            // The filter values come straight from the posted form fields FleetExpYear and
            // FleetExpMonth and are converted to short before the query.
            year = StringUtil.ConvertToShort(Request.Form["FleetExpYear"].ToString() ?? "-1");
            month = StringUtil.ConvertToShort(Request.Form["FleetExpMonth"].ToString() ?? "-1");

            int totalCount = -1;
            int pageSize = Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE);
            SortDirection sortStyle = SortDirection.ASCENDING;
            string sortExp = String.Empty;
            // Lists the database columns in the order the grid shows them, so
            // getSortExpressionsForDataTable can turn the sorted column into a column name and a
            // direction.
            string[] expressions = { "ACCOUNT_NBR", "FL_NBR", "FL_EXP_CCYY", "FL_EXP_MM", "REGISTRANT_NAME" };
            this._CoreUtil.getSortExpressionsForDataTable(Request, param, expressions, out sortExp, out sortStyle);
            // With no usable sort column from the table request, the grid falls back to account
            // number order.
            if (StringUtil.isBlank(sortExp))
            {
                sortExp = "ACCOUNT_NBR";
            }
            // Turns the table's row offset into a one-based page number. With a block size of 10,
            // an iDisplayStart of 20 gives 20 / 10 + 1 = page 3.
            int pageNo = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1;
            ds = this._iFleetQueryService.GetDtosByFlExpYrandFlExpMnth(year, month, pageNo, pageSize, sortExp, sortStyle, ref totalCount);

            if (ds.Tables[0].Rows.Count > 0)
            {
                model.isDisplayGrid = true;
            }
            else
            {
                model.isDisplayGrid = false;
            }
            // Each row becomes an array with a leading empty cell followed by the five columns in
            // the same order as expressions.
            var result = from x in ds.Tables[0].AsEnumerable()
                         select new object[]
                     {
                        "",
                      x.Field<object>("ACCOUNT_NBR"),
                      x.Field<object>("FL_NBR"),
                      x.Field<object>("FL_EXP_CCYY"),
                      x.Field<object>("FL_EXP_MM"),
                      x.Field<object>("REGISTRANT_NAME"),
                     };

            // Both totals carry the full match count, since no separate filtered count exists.
            // isGridExportable is true only when that count exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCount,
                iTotalDisplayRecords = totalCount,
                aaData = result,
                isGridExportable = totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });
        }
        /// <summary>
        /// Search button: re-marks the required fields, then fills the fleet grid for the chosen
        /// expiry year and month and redisplays the AuditSelection view.
        /// </summary>
        [NonAction]
        private ActionResult AuditSelectionSearchButton(AuditSelectionVM auditSelectionhVm, IFormCollection incommingFormCollection)
        {
            var appErrors = new AppErrors();
            this.setRequiredfields(auditSelectionhVm);
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                return View("AuditSelection", auditSelectionhVm);
            }
            else
            {
                this.BindAuditSelectionGrid(auditSelectionhVm);
                return View("AuditSelection", auditSelectionhVm);
            }
        }
        /// <summary>
        /// Proceed button. It checks that no audit selection batch is already listed as processing,
        /// copies the posted fleets, hands them to the audit selection batch and reports its
        /// outcome on the page.
        /// </summary>
        [NonAction]
        private ActionResult AuditSelectionProceedButton(AuditSelectionVM auditSelectionhVm, IFormCollection incommingFormCollection)
        {
            // The default result, returned unchanged when ModelState is invalid, is PAGE222 with
            // the posted model.
            ActionResult url = View(ControllerConstants.DisplayPage.PAGE222.ToString(), auditSelectionhVm);
            var appErrors = new AppErrors();
            this.setRequiredfields(auditSelectionhVm);
            if (this.ModelState.IsValid)
            {
                var sessionContext = this.webContext.ToSessionContext();
                var batchResponse = new BatchResponse();
                var batchLogger = new BatchLogger("AuditSelection");
                // The batch query returns a message when audit selection batches are found in the
                // "P" state; a non-blank message is shown and the batch is not started.
                string errorMsg = _iOnlineBatchProcessQueryService.getAllProcessingBatchProcessDtos(Constants.AuditBatchProcessCode.Audit_Selection, "P");
                if (StringUtil.isNotBlank(errorMsg))
                {
                    appErrors.addAppError(errorMsg);
                    this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                    return View("AuditGenerateDetailFile", auditSelectionhVm);
                }

                // Each posted fleet is copied into a new FleetDto, with the numeric fields run
                // through Convert, before the list goes to the command service.
                var selectedFleets = new List<FleetDto>();
                foreach (FleetDto fleet in auditSelectionhVm.Fleetlist)
                {
                    var selectedFleet = new FleetDto();
                    selectedFleet.AccountNbr = Convert.ToInt32(fleet.AccountNbr);
                    selectedFleet.FleetNbr = Convert.ToInt16(fleet.FleetNbr);
                    selectedFleet.FltExpMonth = Convert.ToInt16(fleet.FltExpMonth);
                    selectedFleet.FltExpYear = Convert.ToInt16(fleet.FltExpYear);
                    selectedFleet.RegistrantName = fleet.RegistrantName;
                    selectedFleets.Add(selectedFleet);
                }
                if (selectedFleets.Count == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL48));
                }

                // Runs the selection batch for the copied fleets under the current session; the
                // response reports success and the number of records handled.
                batchResponse = this._iAuditCommandService.auditSelection(sessionContext, selectedFleets);

                // Picks one outcome message: success with zero records gives ENTCLT104, success
                // with records gives ENTBATCH1, and failure gives ENTBATCH2.
                if (batchResponse.SuccessFlag == true)
                {
                    if (batchResponse.TotalRecords == 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT104"));
                    }
                    else
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH1"));
                }
                else
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH2"));

                if (Constants.AppUtil.extractErrors(appErrors) != null)
                    this._CoreUtil.setModelErrors(appErrors, this.ModelState);

                // Messages queued in the session are copied into ModelState and the session list
                // is cleared, so they appear on this response only.
                if (Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
                {
                    this._CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                    webContext.AppErrors.Clear();
                }

                // When any message text was collected, the AuditSelection view is returned with
                // the posted model so the outcome shows beside the grid.
                if (Constants.AppUtil.extractString(appErrors) != null)
                {
                    this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                    return View("AuditSelection", auditSelectionhVm);
                }

            }

            return url;
        }
        #endregion

        /*
            title :   Audit Generate Detail File
            Description:This method handles the report view
        */
        #region Report View 
        [NonAction]
        public ActionResult AuditSelection_ViewReports(AuditSelectionVM model, IFormCollection incommingFormCollection, bool isReport)
        {
            // Switches the selection page to its report grid. PrevButton records which button
            // opened the grid, and the grid itself is filled later by fillGridViewJquery.
            this.ModelState.Clear();
            setRequiredfields(model);
            model.PrevButton = Buttons.VIEW_REPORTS.ToString();
            var appErrors = new AppErrors();
            // These two static flags mark that the report tab, not the log tab, was the last one
            // opened.
            reportBtn = true;
            logBtn = false;

            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                return View("AuditSelection", model);
            }
            else
            {
                // The grid is shown in both cases; isReport only decides whether PrevButton reads
                // VIEW_REPORTS or VIEW_LOG.
                if (isReport == true)
                {
                    model.isDisplayLogReportGrid = true;
                    model.PrevButton = Buttons.VIEW_REPORTS.ToString();
                }
                else
                {
                    model.isDisplayLogReportGrid = true;
                    model.PrevButton = Buttons.VIEW_LOG.ToString();
                }

            }

            return View("Auditselection", model);
        }
        /// <summary>
        /// Lists the audit selection output files for the report and log grid. It picks a folder
        /// from the clicked button, collects files recursively, drops empty ones, sorts newest
        /// first, keeps only .txt files and returns each file's name with two path tokens.
        /// </summary>
        public ActionResult fillGridViewJquery(JQueryDataTableParamModel param)
        {
            AuditSelectionVM model = new AuditSelectionVM();
            List<FileInfo> slist = new List<FileInfo>();
            FileInfo[] retdFiles = null;
            // btnClick names the button that opened the grid and decides which folder is listed.
            string clickbtn = Request.Form["btnClick"].ToString() ?? "-1";
            string filepath = string.Empty;
            String mergeFilePathReport = String.Empty;
            String mergeFilePathLog = String.Empty;
            string AppPath = Constants.UtilSettings.OutPutPath;
            // The log folder is the AuditSelection subfolder of the output path, for example
            // "C:\out\AuditSelection\" if OutPutPath were "C:\out\"; the report folder comes from
            // the configured audit selection result path.
            mergeFilePathLog = AppPath + "AuditSelection\\";
            mergeFilePathReport = Constants.ReportFolderPath.IRP.AuditSelectionResultFilePath;

            // PROCEED, VIEW_REPORTS and VIEW_LOG list the report folder, VIEW_LOGS lists the log
            // folder, and any other value leaves filepath blank, which gives an empty grid.
            if (StringUtil.equalsIgnoreCaseOr(clickbtn, Buttons.PROCEED.ToString(), Buttons.VIEW_REPORTS.ToString(), Buttons.VIEW_LOG.ToString()) && StringUtil.isNotBlank(mergeFilePathReport))
            {
                filepath = mergeFilePathReport; model.PrevButton = Buttons.VIEW_REPORTS.ToString();
            }
            else if (StringUtil.equalsIgnoreCaseOr(clickbtn, Buttons.VIEW_LOGS.ToString()) && StringUtil.isNotBlank(mergeFilePathLog))
            { filepath = mergeFilePathLog; model.PrevButton = Buttons.VIEW_LOGS.ToString(); }

            if (StringUtil.isNotBlank(filepath))
            {

                DirectoryInfo pdfdir = new DirectoryInfo(filepath);

                // A folder that does not exist adds nothing, so the grid comes back empty rather
                // than failing.
                if (pdfdir.Exists)
                    getFiles(slist, pdfdir);
            }
            // Zero-length files are dropped before sorting, so a file that is still empty does not
            // appear as a row.
            slist.RemoveAll(f => f.Length == 0);
            retdFiles = slist.ToArray();
            // The comparer compares f2 to f1, which reverses the order: a file created today sorts
            // ahead of one created yesterday.
            Array.Sort(retdFiles, (f1, f2) => f2.CreationTime.CompareTo(f1.CreationTime));
            // The log branch matches ".txt" case-sensitively on the name, while the other branch
            // compares the extension ignoring case; "run.TXT" is kept in the report list but
            // dropped from the log list.
            if (StringUtil.equalsIgnoreCaseOr(clickbtn, Buttons.VIEW_LOGS.ToString()))
            { retdFiles = retdFiles.Where(a => a.Name.EndsWith(".txt")).ToArray(); }
            else
            { retdFiles = retdFiles.Where(a => StringUtil.equalsIgnoreCase(a.Extension, ".txt")).ToArray(); }

            // Each row carries the file name, the URL-encoded getZenleVikForUrl token and the same
            // token unencoded. deleteReports URL-decodes the tokens it receives and passes them to
            // getCelticDecryptionForUrl to get the path back.
            var result = from x in retdFiles
                         select new[]
                     {
                      x.Name,
                      HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(x.FullName)).ToString(),
                      _serviceUtil.getZenleVikForUrl(x.FullName).ToString()
                     };

            // The totals are sent as 0, and every matching file is returned in this single
            // response.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = 0,
                iTotalDisplayRecords = 0,
                aaData = result
            });
        }
        /// <summary>
        /// Collects the files of dirInfoPdf and then of each subfolder in turn, so a parent's files
        /// come before those of its children. Subfolders named "SFTP" are skipped at every level.
        /// </summary>
        private void getFiles(List<FileInfo> reportFilesList, DirectoryInfo dirInfoPdf)
        {
            FileInfo[] pdfFiles = null;
            // The "*.*" pattern takes all files of this folder only; deeper files are reached
            // through the recursion below.
            pdfFiles = dirInfoPdf.GetFiles("*.*");
            if (pdfFiles != null)
                reportFilesList.AddRange(pdfFiles);

            if (dirInfoPdf.FullName != "MergedFiles")
            {
                DirectoryInfo[] pdffileDirs = dirInfoPdf.GetDirectories();
                foreach (DirectoryInfo pdffileDir in pdffileDirs)
                {
                    if (pdffileDir.Name != "SFTP")
                    {
                        getFiles(reportFilesList, pdffileDir);
                    }
                }
            }
            else {
                DirectoryInfo[] pdffileDirs = dirInfoPdf.GetDirectories();
                foreach (DirectoryInfo pdffileDir in pdffileDirs)
                {
                    if (pdffileDir.Name != "SFTP")
                    {
                        getFiles(reportFilesList, pdffileDir);
                    }
                }
            }
        }
        /// <summary>
        /// Shows one report chosen in the grid. The path token is passed through getCelticDecrypted
        /// and then to ShowOrPrintReport in display mode "D", which writes the markup into
        /// htmlcode.
        /// </summary>
        public JsonResult ReportDisplayGridSelect(string reportPath)
        {
            string displayType = "Batch Process Logger File";
            string htmlcode = null;
            string decryptedPath = _serviceUtil.getCelticDecrypted(reportPath);

            _CoreUtil.ShowOrPrintReport(decryptedPath, displayType, "D", Constants.UtilSettings.AppUrl, out htmlcode, this.webContext);

            // Only the opening and closing script tags are removed, and the code between them
            // stays as text: "<script language='javascript' type='text/javascript'>x()</script>"
            // becomes "x()".
            htmlcode = htmlcode.Replace("<script language='javascript' type='text/javascript'>", "");
            htmlcode = htmlcode.Replace("</script>", "");
            return Json(htmlcode);
        }
        /// <summary>
        /// Deletes the files picked in the grid. reportPath holds one or more tokens joined by '#',
        /// and the JSON answer carries the combined message text.
        /// </summary>
        public JsonResult deleteReports(String reportPath)
        {
            int removedFiles = 0;
            bool flag = true;
            var appErrors = new AppErrors();
            if (StringUtil.isNotBlank(reportPath))
            {
                // "tokenA#tokenB" splits into two entries, and each entry is URL-decoded and
                // turned back into a path on its own.
                string[] multipleSelectedItems = reportPath.Split('#');
                foreach (string singleRow in multipleSelectedItems)
                {
                    FileInfo singleFile = null;

                    string decodeselectedReport = HttpUtility.UrlDecode(singleRow);
                    string decrypted_singleRow = _serviceUtil.getCelticDecryptionForUrl(decodeselectedReport);
                    singleFile = new FileInfo(decrypted_singleRow);

                    try
                    {
                        // A file is deleted only when its full path lies inside one of the audit
                        // output folders; any other path, like a failed delete, adds GEN1289 and
                        // clears flag.
                        if (singleFile != null && IsInReportFolder(singleFile.FullName))
                        {
                            removedFiles++;
                            singleFile.Delete();
                        }
                        else
                        {
                            flag = false;
                            appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1289));
                        }

                    }
                    catch
                    {
                        flag = false;
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1289));
                    }
                }
            }
            else {
                flag = false;
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL48));
            }
            // The count message IRPBATCH22 is added only when every entry succeeded: two tokens
            // that both delete give IRPBATCH22 with "2", while one failure leaves only the GEN1289
            // message.
            if (flag)
            {
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH22, removedFiles.ToString()));
            }
            // returnValue is the combined message text built from appErrors, which the grid's
            // caller receives as JSON.
            var data = new
            {
                returnValue = Constants.AppUtil.extractString(appErrors)
            };
            return Json(data);
        }
        /// <summary>
        /// Decides whether a path lies inside one of the audit output folders, which deleteReports
        /// requires before it deletes a file.
        /// </summary>
        private bool IsInReportFolder(string fullPath)
        {
            string appPath = Constants.UtilSettings.OutPutPath;
            // Four roots are accepted: the configured selection result and detail file folders,
            // and the AuditSelection and AuditDetailFile subfolders of the output path.
            string[] folders = { Constants.ReportFolderPath.IRP.AuditSelectionResultFilePath, appPath + "AuditSelection\\",
                                 Constants.ReportFolderPath.IRP.AuditGenerateDetailFile, appPath + "AuditDetailFile\\" };
            foreach (string folder in folders)
            {
                // A blank configured folder is skipped, because an empty prefix would match every
                // path.
                if (StringUtil.isBlank(folder))
                    continue;
                // The folder is normalised to end with exactly one separator, so
                // "C:\out\AuditSelection" becomes "C:\out\AuditSelection\" and accepts
                // "C:\out\AuditSelection\a.txt" but not "C:\out\AuditSelectionX\a.txt". The
                // comparison ignores case.
                string baseDir = Path.TrimEndingDirectorySeparator(Path.GetFullPath(folder)) + Path.DirectorySeparatorChar;
                if (fullPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
        #endregion



        #region HandleAuditGenerateDetailFile

        /// <summary>
        /// Entry for the generate detail file page (PAGE224). It follows the same pattern as
        /// HandleAuditSelection but only handles Proceed, New and Quit, and shares AuditSelectionVM
        /// and its required fields.
        /// </summary>
        private ActionResult HandleAuditGenerateDetailFile(IFormCollection incommingFormCollection)
        {

            ActionResult url = null;
            AuditSelectionVM auditSelectionhVm = new AuditSelectionVM();
            this.TryUpdateModelAsync(auditSelectionhVm).Wait();
            setRequiredfields(auditSelectionhVm);
            if (IsPostBack)
            {
                BindPreUIState(auditSelectionhVm);

                switch (auditSelectionhVm.form_button_Name)
                {
                    case Buttons.PROCEED: url = AuditGenerateDetailFileProceedButton(auditSelectionhVm, incommingFormCollection); break;
                    // VIEW_DETAIL_RESULTS and PRINT produce no result here, so url stays null.
                    case Buttons.VIEW_DETAIL_RESULTS: break;
                    case Buttons.NEW: auditSelectionhVm = new AuditSelectionVM(); url = AuditGenerateDetailFile(auditSelectionhVm, incommingFormCollection); break;
                    case Buttons.QUIT: url = Quit(); break;
                    case Buttons.PRINT: break;
                }
            }
            else
            {
                this.BindPostUIState(auditSelectionhVm);
                auditSelectionhVm = new AuditSelectionVM();
                url = AuditGenerateDetailFile(auditSelectionhVm, incommingFormCollection);
            }

            this._CoreUtil.DoWebProLogicForIrpOO(false, false, this._CoreUtil.getModelNameFromActionResult(url), this.webContext);
            return url;
        }
        /// <summary>
        /// Renders PAGE224 with a fresh model after clearing ModelState, setting FromProgram the
        /// same way as the selection page and moving queued session messages onto the page.
        /// </summary>
        private ActionResult AuditGenerateDetailFile(AuditSelectionVM auditSelectionhVm, IFormCollection incommingFormCollection)
        {
            ActionResult url = null;
            var appErrors = new AppErrors();
            this.ModelState.Clear();
            this.BindPostUIState(auditSelectionhVm);
            if (!StringUtil.equalsIgnoreCase(webContext.FromProgram, AppResources.hdrIntastateAudit))
            {
                webContext.FromProgram = webContext.IrpFunction;
            }

            if (this.webContext.AppErrors != null)
            {
                appErrors.addAppErrors(this.webContext.AppErrors.Get());
                this.webContext.AppErrors.Clear();

            }

            this._CoreUtil.setModelErrors(appErrors, this.ModelState);
            url = View(ControllerConstants.DisplayPage.PAGE224.ToString(), auditSelectionhVm);
            return url;
        }
        /// <summary>
        /// Runs the audit detail file batch. appErrors is handed to the service, which may add
        /// entries before the outcome message below.
        /// </summary>
        [NonAction]
        private ActionResult AuditGenerateDetailFileProceedButton(AuditSelectionVM auditSelectionhVm, IFormCollection incommingFormCollection)
        {
            // The PAGE224 view is returned unchanged when ModelState is invalid.
            ActionResult url = View(ControllerConstants.DisplayPage.PAGE224.ToString(), auditSelectionhVm);
            var appErrors = new AppErrors();
            this.setRequiredfields(auditSelectionhVm);
            if (this.ModelState.IsValid)
            {
                var batchResponse = this._iAuditCommandService.AuditGenerateDetailFile(this.webContext.ToSessionContext(), appErrors);
                if (batchResponse.SuccessFlag == true)
                {
                    if (batchResponse.TotalRecords == 0)
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT104"));
                    else
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH1"));
                }
                else
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH2"));

                // Session messages reach ModelState before the local outcome message, and the
                // session list is cleared so they do not repeat.
                if (Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
                {
                    this._CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                    webContext.AppErrors.Clear();
                }
                // Returning the view named AuditGenerateDetailFile shows the collected messages
                // with the posted model.
                if (Constants.AppUtil.extractString(appErrors) != null)
                {
                    this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                    return View("AuditGenerateDetailFile", auditSelectionhVm);
                }
            }
            return url;
        }
        /// <summary>
        /// Grid source for the detail file page. It works like fillGridViewJquery but lists the
        /// configured detail file folder or the AuditDetailFile subfolder of the output path.
        /// </summary>
        public ActionResult fillAuditgeneratefileGridViewJquery(JQueryDataTableParamModel param)
        {
            AuditSelectionVM model = new AuditSelectionVM();
            List<FileInfo> slist = new List<FileInfo>();
            FileInfo[] retdFiles = null;
            string clickbtn = Request.Form["btnClick"].ToString() ?? "-1";
            string filepath = string.Empty;
            String mergeFilePathReport = String.Empty;
            String mergeFilePathLog = String.Empty;
            string AppPath = Constants.UtilSettings.OutPutPath;
            // For example "C:\out\AuditDetailFile\" if OutPutPath were "C:\out\"; IsInReportFolder
            // accepts the same folder, so files listed here can be deleted.
            mergeFilePathLog = AppPath + "AuditDetailFile\\";
            mergeFilePathReport = Constants.ReportFolderPath.IRP.AuditGenerateDetailFile;

            // As in the selection grid, PROCEED, VIEW_REPORTS and VIEW_LOG list the report folder,
            // VIEW_LOGS lists the log folder, and any other value lists nothing.
            if (StringUtil.equalsIgnoreCaseOr(clickbtn, Buttons.PROCEED.ToString(), Buttons.VIEW_REPORTS.ToString(), Buttons.VIEW_LOG.ToString()) && StringUtil.isNotBlank(mergeFilePathReport))
            {
                filepath = mergeFilePathReport; model.PrevButton = Buttons.VIEW_REPORTS.ToString();
            }
            else if (StringUtil.equalsIgnoreCaseOr(clickbtn, Buttons.VIEW_LOGS.ToString()) && StringUtil.isNotBlank(mergeFilePathLog))
            { filepath = mergeFilePathLog; model.PrevButton = Buttons.VIEW_LOGS.ToString(); }

            if (StringUtil.isNotBlank(filepath))
            {

                DirectoryInfo pdfdir = new DirectoryInfo(filepath);

                if (pdfdir.Exists)
                    getFiles(slist, pdfdir);
            }
            slist.RemoveAll(f => f.Length == 0);
            retdFiles = slist.ToArray();
            // Newest files first, as in the selection grid.
            Array.Sort(retdFiles, (f1, f2) => f2.CreationTime.CompareTo(f1.CreationTime));

            if (StringUtil.equalsIgnoreCaseOr(clickbtn, Buttons.VIEW_LOGS.ToString()))
            {
                retdFiles = retdFiles.Where(a => a.Name.EndsWith(".txt")).ToArray();
            }
            else
            {
                retdFiles = retdFiles.Where(a => StringUtil.equalsIgnoreCase(a.Extension, ".txt")).ToArray();
            }

            // Same row shape as the selection grid: name, URL-encoded token, plain token.
            var result = from x in retdFiles
                         select new[]
                     {
                      x.Name,
                      HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(x.FullName)).ToString(),
                      _serviceUtil.getZenleVikForUrl(x.FullName).ToString()
                     };

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = 0,
                iTotalDisplayRecords = 0,
                aaData = result
            });
        }

        #endregion

        #region Process Audit Process Started Here

        /// <summary>
        /// Entry for the audit process page (PAGE223). On a postback it runs the pressed button's
        /// handler; on first arrival it shows an empty model.
        /// </summary>
        private ActionResult HandleAuditProcess(IFormCollection incommingFormCollection)
        {

            ActionResult url = null;
            AuditSelectionVM auditSelectionhVm = new AuditSelectionVM();
            this.TryUpdateModelAsync(auditSelectionhVm).Wait();
            setRequiredfields(auditSelectionhVm);
            if (IsPostBack)
            {
                BindPreUIState(auditSelectionhVm);

                switch (auditSelectionhVm.form_button_Name)
                {
                    case Buttons.PROCEED: url = AuditProcessProceedButton(auditSelectionhVm, incommingFormCollection); break;
                    // VIEW_DETAIL_RESULTS and PRINT leave url null.
                    case Buttons.VIEW_DETAIL_RESULTS: break;
                    case Buttons.NEW: auditSelectionhVm = new AuditSelectionVM(); url = AuditProcess(auditSelectionhVm, incommingFormCollection); break;
                    case Buttons.QUIT: url = Quit(); break;
                    case Buttons.PRINT: break;
                }
            }
            else
            {
                this.BindPostUIState(auditSelectionhVm);
                auditSelectionhVm = new AuditSelectionVM();
                url = AuditProcess(auditSelectionhVm, incommingFormCollection);
            }

            this._CoreUtil.DoWebProLogicForIrpOO(false, false, this._CoreUtil.getModelNameFromActionResult(url), this.webContext);
            return url;
            
        }
        /// <summary>
        /// Renders PAGE223 with a fresh model and the messages queued in the session.
        /// </summary>
        private ActionResult AuditProcess(AuditSelectionVM auditSelectionhVm, IFormCollection incommingFormCollection)
        {
            ActionResult url = null;
            var appErrors = new AppErrors();
            this.ModelState.Clear();
            this.BindPostUIState(auditSelectionhVm);
            if (!StringUtil.equalsIgnoreCase(webContext.FromProgram, AppResources.hdrIntastateAudit))
            {
                webContext.FromProgram = webContext.IrpFunction;
            }

            if (this.webContext.AppErrors != null)
            {
                appErrors.addAppErrors(this.webContext.AppErrors.Get());
                this.webContext.AppErrors.Clear();

            }

            this._CoreUtil.setModelErrors(appErrors, this.ModelState);
            url = View(ControllerConstants.DisplayPage.PAGE223.ToString(), auditSelectionhVm);
            return url;
        }
        [NonAction]
        private ActionResult AuditProcessProceedButton(AuditSelectionVM auditSelectionhVm, IFormCollection incommingFormCollection)
        {
            // The PAGE223 view is the result when ModelState is invalid.
            ActionResult url = View(ControllerConstants.DisplayPage.PAGE223.ToString(), auditSelectionhVm);
            var appErrors = new AppErrors();
            var sessionContext = this.webContext.ToSessionContext();
            this.setRequiredfields(auditSelectionhVm);
            if (this.ModelState.IsValid)
            {
                var batchResponse = new BatchResponse();
                var batchLogger = new BatchLogger("AuditProcess");
                // Runs the audit processing batch under the current session; the service may add
                // its own entries to appErrors before the outcome message below.
                batchResponse = this._iAuditCommandService.auditProcessing(sessionContext, appErrors);

                // The message is chosen by outcome: ENTCLT104 when the run succeeded with no
                // records, ENTBATCH1 when it handled records, ENTBATCH2 when it failed.
                if (batchResponse.SuccessFlag == true)
                {
                    if (batchResponse.TotalRecords == 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTCLT104"));
                    }
                    else
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH1"));
                }
                else
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH2"));

                if (Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
                {
                    this._CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                    webContext.AppErrors.Clear();
                }
                if (Constants.AppUtil.extractString(appErrors) != null)
                {
                    this._CoreUtil.setModelErrors(appErrors, this.ModelState);
                    // The view is returned by its name, AuditProcess, with the collected messages
                    // attached.
                    return View("AuditProcess", auditSelectionhVm);
                }

            }

            return url;
        }
        #endregion

        /*
              title :   AUDIT PROCESS SEARCH
              Description:This method handles many buttons like 'Search' 'Proceed' etc
          */

        #region HandleAuditProcessSearch
        [NonAction]
        private ActionResult HandleAuditProcessSearch(IFormCollection incommingFormCollection)
        {
            // Entry for the audit process search page (PAGE217), where one fleet is picked for an
            // audit. No UI-state binding happens on this page; first arrival starts from an empty
            // model.
            ActionResult url = null;
            AuditProcessSearchVM auditProcessSearchVm = new AuditProcessSearchVM();
            this.TryUpdateModelAsync(auditProcessSearchVm).Wait();
            if (IsPostBack)
            {
                switch (auditProcessSearchVm.form_button_Name)
                {
                    case Buttons.PROCEED: url = AuditProcessSearchProceedButton(auditProcessSearchVm, incommingFormCollection); break;
                    case Buttons.NEW: auditProcessSearchVm = new AuditProcessSearchVM(); url = AuditProcessSearchPageLoad(auditProcessSearchVm, incommingFormCollection); break;
                    case Buttons.QUIT: url = Quit(); break;
                    case Buttons.PRINT: break;
                }
            }
            else
            {
                auditProcessSearchVm = new AuditProcessSearchVM();
                url = AuditProcessSearchPageLoad(auditProcessSearchVm, incommingFormCollection);
            }
            this._CoreUtil.DoWebProLogicForIrpOO(false, false, this._CoreUtil.getModelNameFromActionResult(url), this.webContext);
            // This runs after the view result is built, but the result holds the same model
            // object, so the required list still reaches the page when it renders.
            auditProcessSearchVm.setRequiredProps(requiredProps);
            return url;
        }
        [NonAction]
        private ActionResult AuditProcessSearchProceedButton(AuditProcessSearchVM auditProcessSearchVm, IFormCollection incommingFormCollection)
        {
            // The search page is the default result: it stays in place unless every check passes
            // and PAGE218 is chosen below.
            ActionResult url = View(ControllerConstants.DisplayPage.PAGE217.ToString(), auditProcessSearchVm);
            var appErrors = new AppErrors();
            var mTStatusCheck = this._MT_Status_Check;
            var auditProcessSearchVmForRENEWAL = auditProcessSearchVm;
            IAccountQueryService iAccountQueryService = this._iAccountQueryService;
            // The account is looked up before validation, and the result is null when no account
            // number was entered.
            var account = auditProcessSearchVmForRENEWAL.AccountNo.HasValue ? iAccountQueryService.getAccount(auditProcessSearchVmForRENEWAL.AccountNo.Value) : null;
            // The account, fleet and expiry year are read as numbers below, so a blank one is refused here.
            appErrors.addAppErrors(Constants.AppUtil.ValidateForRequiredFields(new Dictionary<string, string> { { AppResources.lblAccountNo, auditProcessSearchVm.AccountNo.ToString() }, { AppResources.lblFleetNo, auditProcessSearchVm.FleetNo.ToString() }, { AppResources.lblFleetExpirationYear, auditProcessSearchVm.FleetExpCcYy.ToString() } }, webContext.ApplicationType));
            // The search continues only when binding succeeded and the account, fleet and expiry
            // year were all filled.
            if (this.ModelState.IsValid && Constants.AppUtil.extractErrors(appErrors) == null)
            {
                // A missing account adds ENTCLT89 with the entered number, and an account whose
                // privacy indicator is Y adds GEN1390 with the delinquent tax hold label.
                if (account == null)
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages("ENTCLT89"), new string[] { auditProcessSearchVmForRENEWAL.AccountNo.ToString() }));
                }
                else if (StringUtil.equalsIgnoreCase(account.AcPrivacyInd, Constants.CommonConstants.INDICATOR_Y))
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1390), new string[] { AppResources.lblDelinquentTaxHold }));
                }
                // These keys go into the session even when the account checks above added errors,
                // because they sit outside those branches.
                this.ModelState.Clear();
                webContext.AccountNumber = auditProcessSearchVm.AccountNo.Value;
                webContext.FleetNumber = auditProcessSearchVm.FleetNo.Value;
                webContext.FleetExpCcYy = auditProcessSearchVm.FleetExpCcYy.Value;
                webContext.FleetExpMm = auditProcessSearchVm.FleetExpMm.Value;
                var sessionContext = this.webContext.ToSessionContext();

                // The search fields become a CorrectionDto that the audit query service validates,
                // and then the IRP status check for the audit function runs; either one can add
                // blocking errors.
                CorrectionDto auditProcessSearch = this.AuditProcessConvertVmToDto(auditProcessSearchVm);
                appErrors.addAppErrors(this._iAuditQueryService.validateForAuditProcessSearch(auditProcessSearch, sessionContext));
                appErrors.addAppErrors(mTStatusCheck.getStatusForIRP(sessionContext, Constants.MT_Status_CHECK_CODE.IRP_AUDIT_FUN_CODE));
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    // The session is switched to the audit function: IrpFunction becomes "AUD",
                    // the supplement description is the "AUD" entry of the SUPPTYPE code table,
                    // and the operation level is Mileage.
                    webContext.IrpFunction = "AUD";
                    this.webContext.SupplementDesc = this._iCodeTableQueryService.getAllCodeTable("SUPPTYPE", this.webContext.UserLanguagePref)["AUD"];
                    this.webContext.OperationLevel = Constants.ErrorCorrectionModule.Mileage;
                    FleetDto fleetDto = null;
                    if (!auditProcessSearchVm.FleetExpMm.HasValue)
                    {
                        fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(this.webContext.AccountNumber), this.webContext.FleetNumber, this.webContext.FleetExpCcYy, this.webContext.FleetExpMm);
                    }
                    else
                    {
                        fleetDto = _iFleetQueryService.getFleet(Convert.ToInt32(this.webContext.AccountNumber), this.webContext.FleetNumber, this.webContext.FleetExpCcYy, Convert.ToInt16(auditProcessSearchVm.FleetExpMm.Value));
                    }

                    if (!auditProcessSearchVm.FleetExpMm.HasValue)
                    {
                        auditProcessSearchVm.FleetExpMm = fleetDto.getFltExpMonth();
                    }

                    // The intrastate flag is only ever set to true here; this method never resets
                    // it.
                    if (fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        webContext.IsIntrastateFleet = true;
                    }

                    this.webContext.FleetExpMm = Convert.ToInt16(fleetDto.getFltExpMonth());

                    this.webContext.FleetExpMm = auditProcessSearchVm.FleetExpMm.Value;
                    // The DBA and registrant names are kept in the session;
                    // AuditFeeAdjustmentSetDataFromSession later reads RegistrantName from here.
                    this.webContext.DbaName = fleetDto.DBA;
                    this.webContext.RegistrantName = fleetDto.RegistrantName;
                    bool flgIsFRPFlt = this._iFleetSupplementQueryService.isFRPFleet(fleetDto);
                    this.webContext.IsFRPFleet = flgIsFRPFlt;

                    // checking open edits
                    string errorCorrSessionType = "";
                    // Looks for open edits on the account with an empty session type and the base
                    // jurisdiction; any errors returned block the move to PAGE218.
                    string jurisdiction = Constants.UtilSettings.BaseJuris;
                    AppErrors openEditErrors = this._iAuditQueryService.checkOpenEditForAudit(sessionContext, errorCorrSessionType, jurisdiction);
                    appErrors.addAppErrors(openEditErrors);

                    var authAlerts = new List<string>();
                    // The account number is mapped to the customer number, which selects the
                    // enterprise client record used by the comparisons below.
                    int acctNbr = _iAccountQueryService.getCan(this.webContext.AccountNumber);

                    var ent_ClientDto = this._iCustomerQueryService.getEntClientDtoByCan(acctNbr);

                    bool isMatching = true;
                    // When the common customer setting is on, the fleet is compared with the
                    // client found by customer number; otherwise it is compared with the client
                    // DTO directly. Both fill authAlerts with the fields that differ.
                    if (Constants.IsCommonCustomerAllowed)
                    {
                        isMatching = this._iSupplementQueryService.compareInfoWithCMVSClient(ent_ClientDto.can, fleetDto, ref authAlerts, sessionContext);
                    }
                    else
                    {
                        isMatching = this._iSupplementQueryService.compareInfoWithClient(ent_ClientDto, fleetDto, ref authAlerts);
                    }
                    if (!isMatching)
                    {
                        // The mismatch goes to the session list, not appErrors, so it does not
                        // stop the move to PAGE218. The differences fill IRPFLT143's placeholder
                        // joined with ", ": alerts "A" and "B" give "...in: A, B.".
                        webContext.AppErrors.AddAppError(new AppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT143), String.Join(", ", authAlerts.ToArray())), false));
                    }

                    // NSF check results also go to the session list, so they show as messages
                    // without blocking the search.
                    if (ent_ClientDto != null)
                    {
                        webContext.AppErrors.AddAppErrors(_iSupplementQueryService.CheckCustomerforCurrentNSFCheck(ent_ClientDto));

                    }
                    // PAGE218 is chosen only when no blocking error was collected; otherwise the
                    // default search view stays the result.
                    if (Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        url = View(ControllerConstants.DisplayPage.PAGE218.ToString(), auditProcessSearchVm);
                    }
                }
                else
                {
                    url = AuditProcessSearchPageLoad(auditProcessSearchVm, incommingFormCollection);
                }
            }

            // Blocking errors and queued session messages both end up in ModelState, so they
            // appear on whichever page was chosen.
            if (Constants.AppUtil.extractErrors(appErrors) != null)
                this._CoreUtil.setModelErrors(appErrors, this.ModelState);
            if (Constants.AppUtil.extractMessages(webContext.AppErrors.Get()) != null)
            {
                this._CoreUtil.setModelErrors(webContext.AppErrors.Get(), this.ModelState);
                webContext.AppErrors.Clear();
            }
            return url;
        }
        /// <summary>
        /// Loads the search page: it clears ModelState, registers the required fields, sets
        /// FromProgram and fills in the assign date when it is blank.
        /// </summary>
        private ActionResult AuditProcessSearchPageLoad(AuditProcessSearchVM auditProcessSearchVm, IFormCollection incommingFormCollection)
        {
            ActionResult url = null;
            var appErrors = new AppErrors();
            this.ModelState.Clear();
            this.AuditProcessSearchSetRequiredFields();
            if (!StringUtil.equalsIgnoreCase(webContext.FromProgram, AppResources.hdrIntastateAudit))
            {
                webContext.FromProgram = webContext.IrpFunction;
            }

            // A blank assign date becomes today's date as a string, so a first visit opens with
            // the date already filled in.
            if (StringUtil.isBlank(auditProcessSearchVm.AuditAssignDate))
                auditProcessSearchVm.AuditAssignDate = StringUtil.DateToString(DateTime.Now);
            if (this.webContext.AppErrors != null)
            {
                appErrors.addAppErrors(this.webContext.AppErrors.Get());
                this.webContext.AppErrors.Clear();

            }

            this._CoreUtil.setModelErrors(appErrors, this.ModelState);
            url = View(ControllerConstants.DisplayPage.PAGE217.ToString(), auditProcessSearchVm);
            return url;
        }
        /// <summary>
        /// Builds the CorrectionDto for an audit from the search model. It sets the "N" flags for
        /// approval, full fee and refund recommendation, correction type "A", the dates converted
        /// from strings, the current user and time for create and update, and the workstation.
        /// </summary>
        [NonAction]
        private CorrectionDto AuditProcessConvertVmToDto(AuditProcessSearchVM auditProcessSearchVm)
        {
            var auditProcessSearch = new CorrectionDto();
            auditProcessSearch.setAccountNbr(auditProcessSearchVm.AccountNo.Value);
            auditProcessSearch.setFltNbr(auditProcessSearchVm.FleetNo.Value);
            auditProcessSearch.setFltExpCcYy(auditProcessSearchVm.FleetExpCcYy.Value);
            // FleetExpMm is a nullable short and goes through ConvertToShort before being set on
            // the DTO.
            auditProcessSearch.setFltExpMm(StringUtil.ConvertToShort(auditProcessSearchVm.FleetExpMm));
            auditProcessSearch.AuditApprovalF = "N";
            auditProcessSearch.setFullFeeF("N");
            auditProcessSearch.setCorPerson(StringUtil.trimToEmpty(auditProcessSearchVm.Auditor));
            auditProcessSearch.setComment(StringUtil.trimToEmpty(auditProcessSearchVm.ReasonForAudit));
            auditProcessSearch.setMlgFromDt(StringUtil.ConvertToDateTime(auditProcessSearchVm.DistanceFromDate));
            auditProcessSearch.setMlgToDt(StringUtil.ConvertToDateTime(auditProcessSearchVm.DistanceToDate));
            auditProcessSearch.setCorDt(StringUtil.ConvertToDateTime(auditProcessSearchVm.AuditAssignDate));
            // The result entry date is set only when the page supplied one, so an audit just being
            // assigned carries none.
            if (StringUtil.isNotBlank(auditProcessSearchVm.AuditResultDate))
                auditProcessSearch.setCorResultEntryDt(StringUtil.ConvertToDateTime(auditProcessSearchVm.AuditResultDate));
            auditProcessSearch.setCorTypeInd("A");
            auditProcessSearch.setRecommendRefundF("N");
            // A blank case number is stored as an empty string; otherwise the trimmed value is
            // stored.
            if (StringUtil.isNotBlank(auditProcessSearchVm.CaseNo))
            {
                auditProcessSearch.setCaseNbr(StringUtil.trimToEmpty(auditProcessSearchVm.CaseNo));
            }
            else
            {
                auditProcessSearch.setCaseNbr("");
            }
            auditProcessSearch.setLastUpdTs(DateTime.Now);
            auditProcessSearch.setCreateTS(DateTime.Now);
            auditProcessSearch.setLastUpdUserId(webContext.UserId);
            auditProcessSearch.setCreateUserId(webContext.UserId);
            // Intrastate fleets are corrected at the Vehicle level, all others at the Mileage
            // level, based on the flag set during the search.
            auditProcessSearch.setOperationType(webContext.IsIntrastateFleet ? Constants.ErrorCorrectionModule.Vehicle : Constants.ErrorCorrectionModule.Mileage);
            auditProcessSearch.WorkStationId = this.webContext.WorkstationId;
            return auditProcessSearch;
        }
        /// <summary>
        /// Adds the ids of account, fleet, expiry year, expiry month and assign date to
        /// requiredProps. Repeated calls on one instance append the same five ids again.
        /// </summary>
        [NonAction]
        private void AuditProcessSearchSetRequiredFields()
        {
            requiredProps.Add(CelticGenericHtmlHelper.cIdForController<AuditProcessSearchVM, int?>(this._AuditProcessSearchVmHelper, m => m.AccountNo).ToString());
            requiredProps.Add(CelticGenericHtmlHelper.cIdForController<AuditProcessSearchVM, short?>(this._AuditProcessSearchVmHelper, m => m.FleetNo).ToString());
            requiredProps.Add(CelticGenericHtmlHelper.cIdForController<AuditProcessSearchVM, short?>(this._AuditProcessSearchVmHelper, m => m.FleetExpCcYy).ToString());
            requiredProps.Add(CelticGenericHtmlHelper.cIdForController<AuditProcessSearchVM, short?>(this._AuditProcessSearchVmHelper, m => m.FleetExpMm).ToString());
            requiredProps.Add(CelticGenericHtmlHelper.cIdForController<AuditProcessSearchVM, string>(this._AuditProcessSearchVmHelper, m => m.AuditAssignDate).ToString());

        }
        #endregion

        /*
            title :   PROCESS SEARCH VIEW
            Description:This method handles many buttons like 'Search' 'Proceed' etc
        */

        #region HandleAuditProcessSearchView
        [NonAction]
        private ActionResult HandleAuditProcessSearchView(IFormCollection incommingFormCollection)
        {
            // Entry for the search review page (PAGE218), with Proceed to start the audit and Back
            // to return to the search page.
            ActionResult url = null;
            AuditProcessSearchVM auditProcessSearchVm = new AuditProcessSearchVM();
            this.TryUpdateModelAsync(auditProcessSearchVm).Wait();
            if (IsPostBack)
            {
                switch (auditProcessSearchVm.form_button_Name)
                {
                    case Buttons.PROCEED: url = AuditProcessSearchViewProceedButton(auditProcessSearchVm, incommingFormCollection); break;
                    // Back reloads PAGE217 with the posted model, so the fields stay filled and
                    // only a blank assign date is defaulted again.
                    case Buttons.BACK: url = AuditProcessSearchPageLoad(auditProcessSearchVm, incommingFormCollection); break;
                }
            }
            else
            {
                auditProcessSearchVm = new AuditProcessSearchVM();
                url = AuditProcessSearchPageLoad(auditProcessSearchVm, incommingFormCollection);
            }
            auditProcessSearchVm.setRequiredProps(requiredProps);
            return url;
        }
        [NonAction]
        private ActionResult AuditProcessSearchViewProceedButton(AuditProcessSearchVM auditProcessSearchVm, IFormCollection incommingFormCollection)
        {
            // The review page stays the result if ModelState is invalid.
            ActionResult url = View(ControllerConstants.DisplayPage.PAGE218.ToString(), auditProcessSearchVm);
            var appErrors = new AppErrors();
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                CorrectionDto auditSearch = this.AuditProcessConvertVmToDto(auditProcessSearchVm);
                SessionContext sessionContext = this.webContext.ToSessionContext();
                // initialisedAudit works on sessionContext, and FromSessionContextVO copies it
                // back into webContext, so anything the service set there is kept for the next
                // pages.
                this._iAuditCommandService.initialisedAudit(auditSearch, sessionContext);
                webContext.FromSessionContextVO(sessionContext);
                // Coming from intrastate audit leads to IntrastateAuditProcessing PAGE359;
                // everything else goes to the distance entry of the correction (MILEAGE ErrorCorrMileageDetail; PAGE184 was named).
                if (StringUtil.equalsIgnoreCase(webContext.FromProgram, AppResources.hdrIntastateAudit))
                {
                    url = this.RedirectToAction("ProcessRequest", "IntrastateAuditProcessing", new { displayPage = ControllerConstants.DisplayPage.PAGE359 });
                }
                else
                {
                    url = this.RedirectToAction("ProcessRequest", "MILEAGE", new { displayPage = ControllerConstants.DisplayPage.ErrorCorrMileageDetail });
                }
            }

            if (Constants.AppUtil.extractErrors(appErrors) != null)
                this._CoreUtil.setModelErrors(appErrors, this.ModelState);
            return url;
        }
        #endregion


        #region HandleAuditFeeAdjustment

        /// <summary>
        /// Entry for the fee adjustment page (PAGE230). Several button names map to the same
        /// action, since older and newer page versions post different names.
        /// </summary>
        [NonAction]
        private ActionResult HandleAuditFeeAdjustment(IFormCollection incommingFormCollection)
        {
            ActionResult url = null;
            AuditFeeAdjustmentVM auditFeeAdjustmentVm = new AuditFeeAdjustmentVM();
            this.TryUpdateModelAsync(auditFeeAdjustmentVm).Wait();
            if (IsPostBack)
            {
                switch (auditFeeAdjustmentVm.form_button_Name)
                {
                    case Buttons.PROCEED:
                    case Buttons.btnSave:   // the fee adjustment page's (PAGE230) buttons: Save, Quit, Clear
                        url = AuditFeeAdjustmentProceedButton(auditFeeAdjustmentVm, incommingFormCollection); break;
                    case Buttons.CANCEL:
                    case Buttons.btnBack:   // the page's Back
                        url = AuditFeeAdjustmentCancelButton(auditFeeAdjustmentVm, incommingFormCollection); break;
                    case Buttons.QUIT:
                    case Buttons.btnQuit:
                        url = Quit(); break;
                    case Buttons.NEW:
                    case Buttons.btnClear:
                        auditFeeAdjustmentVm = new AuditFeeAdjustmentVM(); url = AuditFeeAdjustmentPageLoad(auditFeeAdjustmentVm, incommingFormCollection); break;
                    // VIEW, REVIEW_DEDUCTION and PRINT produce no result, so url stays null.
                    case Buttons.VIEW: break;
                    case Buttons.REVIEW_DEDUCTION: break;
                    case Buttons.PRINT: break;
                }
            }
            else
            {
                // On first arrival the page loads with an empty model, and its rows are then
                // fetched from the database.
                auditFeeAdjustmentVm = new AuditFeeAdjustmentVM();
                url = AuditFeeAdjustmentPageLoad(auditFeeAdjustmentVm, incommingFormCollection);
            }

            return url;
        }
        /// <summary>
        /// Loads PAGE230: the header fields come from the session and the fleet, the rows come from
        /// the database unless the model already has them, and queued session messages are added.
        /// </summary>
        [NonAction]
        private ActionResult AuditFeeAdjustmentPageLoad(AuditFeeAdjustmentVM auditFeeAdjustmentVm, IFormCollection incommingFormCollection)
        {
            ActionResult url = null;
            var appErrors = new AppErrors();
            this.ModelState.Clear();
            this.AuditFeeAdjustmentSetDataFromSession(auditFeeAdjustmentVm);

            // Rows are fetched only when the model has none, so coming Back from the review page
            // keeps the rows the user posted rather than the stored ones.
            if (auditFeeAdjustmentVm.FeeAdjustmentDetailsRows == null)
                auditFeeAdjustmentVm.FeeAdjustmentDetailsRows = this.AuditFeeAdjustmentFetchFeeAdjustmentRows();
            if (this.webContext.AppErrors != null)
            {
                appErrors.addAppErrors(this.webContext.AppErrors.Get());
                this.webContext.AppErrors.Clear();

            }

            this._CoreUtil.setModelErrors(appErrors, this.ModelState);
            url = View(ControllerConstants.DisplayPage.PAGE230.ToString(), auditFeeAdjustmentVm);
            return url;
        }
        /// <summary>
        /// Fills the page header from the session keys and the fleet record and attaches the
        /// drop-down lists.
        /// </summary>
        [NonAction]
        private void AuditFeeAdjustmentSetDataFromSession(AuditFeeAdjustmentVM auditFeeAdjustmentVm)
        {
            FleetDto fleetDto = this._iFleetQueryService.getFleet(this.webContext.AccountNumber,
                                                                 this.webContext.FleetNumber,
                                                                 this.webContext.FleetExpCcYy,
                                                                 this.webContext.FleetExpMm);
            auditFeeAdjustmentVm.AccountNo = this.webContext.AccountNumber.ToString();
            // The fleet number is padded to three digits (7 becomes "007"), the supplement number
            // is formatted as "000" (5 becomes "005") and the expiry month as "00" (3 becomes
            // "03").
            auditFeeAdjustmentVm.FleetNo = this.webContext.FleetNumber.ToString().PadLeft(3, '0');
            auditFeeAdjustmentVm.SupplementNo = this.webContext.SupplementNbr.ToString("000");
            auditFeeAdjustmentVm.RegistrantName = this.webContext.RegistrantName;
            auditFeeAdjustmentVm.DbaName = fleetDto.DBA;
            auditFeeAdjustmentVm.FltExpMonth = this.webContext.FleetExpMm.ToString("00");
            auditFeeAdjustmentVm.FltExpYear = this.webContext.FleetExpCcYy.ToString();
            // A USDOT number of 0 shows as blank; any other value is padded to nine digits, so
            // 12345 becomes "000012345".
            auditFeeAdjustmentVm.UsdotNbr = fleetDto.UsdotNbr == 0 ? string.Empty : fleetDto.UsdotNbr.ToString("000000000");
            auditFeeAdjustmentVm.Tin = fleetDto.TinNbr;
            auditFeeAdjustmentVm.SupplementDesc = this.webContext.SupplementDescHeader.ToUpper();

            // The registrant type shown is the REGTYP code table description, with hyphen, of the
            // enterprise client found by the account number.
            EntClientDto entClientDto = this._iEntCustomerQueryService.getEntClientDtoByCan(Convert.ToInt32(this.webContext.AccountNumber));
            auditFeeAdjustmentVm.RegistrantType = this._iCodeTableQueryService.getCodeTableDescWithHyphen("REGTYP", entClientDto.regType, this.webContext.UserLanguagePref);

            this.AuditFeeAdjustmentSetSelectListItems(auditFeeAdjustmentVm);
        }
        /// <summary>
        /// Reads the saved adjustment rows for the fleet and supplement held in the session and
        /// maps each stored value object to a grid row field by field.
        /// </summary>
        [NonAction]
        private List<AuditFeeAdjustmentVM.FeeAdjustmentDetailRowVM> AuditFeeAdjustmentFetchFeeAdjustmentRows()
        {
            List<FeeAdjustmentVo> FADvos = this._iAuditFeeAdjustmentQueryService.getFeeAdjustmentVos(this.webContext.AccountNumber,
                                                                                                     this.webContext.FleetNumber,
                                                                                                     this.webContext.FleetExpCcYy,
                                                                                                     this.webContext.FleetExpMm,
                                                                                                     this.webContext.SupplementNbr);

            var fleetAdjRows = FADvos.Select(a => new AuditFeeAdjustmentVM.FeeAdjustmentDetailRowVM()
            {
                AdjustmentReason = a.AdjReason,
                Jurisdiction = a.Jur,
                DistanceQty = a.Distance,
                DistancePercentage = a.DistPercentage,
                FeeDue = a.FeeDue,
                Comment = a.Comment
            }).ToList();

            return fleetAdjRows;
        }
        /// <summary>
        /// Attaches the reason and jurisdiction drop-downs; every handler that may redisplay
        /// PAGE230 calls this, since the lists are not posted back.
        /// </summary>
        [NonAction]
        private void AuditFeeAdjustmentSetSelectListItems(AuditFeeAdjustmentVM auditFeeAdjustmentVm)
        {
            auditFeeAdjustmentVm.AdjustmentReasonList = this.AdjustmentReasonList;
            auditFeeAdjustmentVm.JurisdictionList = this.JurisdictionList;
        }
        /// <summary>
        /// Cancel or Back on the fee adjustment page. It backs out the correction transaction
        /// opened for this session and quits; if the back-out reports errors, the page stays on
        /// PAGE230 with them.
        /// </summary>
        [NonAction]
        private ActionResult AuditFeeAdjustmentCancelButton(AuditFeeAdjustmentVM auditFeeAdjustmentVm, IFormCollection incommingFormCollection)
        {
            // The drop-downs are attached before anything else, so PAGE230 can render if the
            // back-out fails.
            this.AuditFeeAdjustmentSetSelectListItems(auditFeeAdjustmentVm);

            ActionResult url = View(ControllerConstants.DisplayPage.PAGE230.ToString(), auditFeeAdjustmentVm);
            var appErrors = new AppErrors();
            var sessionContext = this.webContext.ToSessionContext();
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                // Looks up the earlier service transaction id for the session number; it is
                // converted to an int because irpCorrBackOut takes the id as a number.
                string oldServiceTransId = this._iTransLogQueryService.getOldServiceTransId(this.webContext.SessionNbr).ToString();
                int int_tran_id = Convert.ToInt32(oldServiceTransId);
                AppErrors Service_Errors = new AppErrors();
                Service_Errors.addAppErrors(this._iIrpTransLogCommandService.irpCorrBackOut(int_tran_id, "", sessionContext, "", Constants.UtilSettings.BaseJuris, null));

                // With no errors, any messages from the back-out are queued in the session for the
                // page Quit leads to; with errors, they go to ModelState and PAGE230 is shown
                // again.
                if (Constants.AppUtil.extractErrors(Service_Errors) == null)
                {
                    this.webContext.AppErrors.AddAppErrors(Service_Errors);
                    url = Quit();
                }
                else
                {
                    this._CoreUtil.setModelErrors(Service_Errors, this.ModelState);
                }

            }

            if (Constants.AppUtil.extractErrors(appErrors) != null)
                this._CoreUtil.setModelErrors(appErrors, this.ModelState);
            return url;
        }
        /// <summary>
        /// Save or Proceed on the fee adjustment page. It validates the posted rows with the query
        /// service and, when they pass, shows the review page PAGE231 with the same model.
        /// </summary>
        [NonAction]
        private ActionResult AuditFeeAdjustmentProceedButton(AuditFeeAdjustmentVM auditFeeAdjustmentVm, IFormCollection incommingFormCollection)
        {
            ActionResult url = View(ControllerConstants.DisplayPage.PAGE230.ToString(), auditFeeAdjustmentVm);
            var appErrors = new AppErrors();
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                this.AuditFeeAdjustmentSetSelectListItems(auditFeeAdjustmentVm);
                List<FeeAdjustmentVo> FADvos = this.AuditFeeAdjustmentGetFeeAdjustmentVos(auditFeeAdjustmentVm);
                appErrors.addAppErrors(this._iAuditFeeAdjustmentQueryService.validateFeeAdjustmentVos(FADvos));
                if (Constants.AppUtil.extractErrors(appErrors) == null)
                {
                    url = View(ControllerConstants.DisplayPage.PAGE231.ToString(), auditFeeAdjustmentVm);
                }
            }
            if (Constants.AppUtil.extractErrors(appErrors) != null)
                this._CoreUtil.setModelErrors(appErrors, this.ModelState);
            return url;
        }
        #endregion

        #region HandleAuditFeeAdjustmentView
        /// <summary>
        /// Entry for the review page (PAGE231). Submit saves the adjustments and Back returns to
        /// the entry page with the posted rows.
        /// </summary>
        private ActionResult HandleAuditFeeAdjustmentView(IFormCollection incommingFormCollection)
        {
            ActionResult url = null;
            AuditFeeAdjustmentVM auditFeeAdjustmentVm = new AuditFeeAdjustmentVM();
            this.TryUpdateModelAsync(auditFeeAdjustmentVm).Wait();
            if (IsPostBack)
            {
                switch (auditFeeAdjustmentVm.form_button_Name)
                {
                    case Buttons.PROCEED:
                    case Buttons.btn_71:   // the review page's Submit
                        url = AuditFeeAdjustmentViewProceedButton(auditFeeAdjustmentVm, incommingFormCollection); break;
                    case Buttons.BACK:
                    case Buttons.btn_34:   // and its Back
                        // Back goes through AuditFeeAdjustmentPageLoad, which refetches rows only
                        // when the posted model has none.
                        url = AuditFeeAdjustmentPageLoad(auditFeeAdjustmentVm, incommingFormCollection); break;
                }
            }
            else
            {
                auditFeeAdjustmentVm = new AuditFeeAdjustmentVM();
                url = AuditFeeAdjustmentViewPageLoad(auditFeeAdjustmentVm, incommingFormCollection);
            }


            return url;
        }
        /// <summary>
        /// Submit on the review page. It saves the posted rows, keeps the returned transaction and
        /// session numbers and moves to the page chosen by the edit program predictor, queueing
        /// IRPAUD37 for that page.
        /// </summary>
        private ActionResult AuditFeeAdjustmentViewProceedButton(AuditFeeAdjustmentVM auditFeeAdjustmentVm, IFormCollection incommingFormCollection)
        {
            ActionResult url = View(ControllerConstants.DisplayPage.PAGE231.ToString(), auditFeeAdjustmentVm);
            var appErrors = new AppErrors();
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                List<FeeAdjustmentVo> FADvos = this.AuditFeeAdjustmentGetFeeAdjustmentVos(auditFeeAdjustmentVm);
                SessionContext sessionContext = this.webContext.ToSessionContext();
                // The insert runs on sessionContext, and the transaction id and session number it
                // carries afterwards are copied into webContext for the pages that follow.
                this._iAuditFeeAdjustmentCommandService.insertToAuditFeeAdjustment(FADvos, sessionContext);

                this.webContext.TransectionId = sessionContext.TransectionId;
                this.webContext.SessionNbr = sessionContext.SessionNbr;

                ErrorProgramPredictor editProgramPredictor = this._errorProgramPredictor;
                // The next page is not fixed here; ErrorProgramPredictor picks it from the current
                // webContext.
                url = editProgramPredictor.getEditForwardErrorCorr(this.webContext);

                // IRPAUD37 is added with the false flag, like the mismatch alert in the search,
                // and put in the session list so the next page shows it.
                appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPAUD37), false));
                webContext.AppErrors.AddAppErrors(appErrors);
            }
            if (Constants.AppUtil.extractErrors(appErrors) != null || Constants.AppUtil.extractMessages(appErrors) != null)
                this._CoreUtil.setModelErrors(appErrors, this.ModelState);
            return url;
        }
        /// <summary>
        /// Maps the posted grid rows back to value objects field by field; a model with no rows
        /// gives an empty list, so the validation and the insert get an empty list rather than
        /// null.
        /// </summary>
        private List<FeeAdjustmentVo> AuditFeeAdjustmentGetFeeAdjustmentVos(AuditFeeAdjustmentVM auditFeeAdjustmentVm)
        {
            return auditFeeAdjustmentVm.FeeAdjustmentDetailsRows == null ? new List<FeeAdjustmentVo>() : auditFeeAdjustmentVm.FeeAdjustmentDetailsRows.Select(a => new FeeAdjustmentVo()
            {
                AdjReason = a.AdjustmentReason,
                Jur = a.Jurisdiction,
                Distance = a.DistanceQty,
                DistPercentage = a.DistancePercentage,
                FeeDue = a.FeeDue,
                Comment = a.Comment
            }).ToList();

        }
        private ActionResult AuditFeeAdjustmentViewPageLoad(AuditFeeAdjustmentVM auditFeeAdjustmentVm, IFormCollection incommingFormCollection)
        {
            ActionResult url = null;
            var appErrors = new AppErrors();
            this.ModelState.Clear();
            this.AuditProcessSearchSetRequiredFields();
            if (this.webContext.AppErrors != null)
            {
                appErrors.addAppErrors(this.webContext.AppErrors.Get());
                this.webContext.AppErrors.Clear();

            }

            this._CoreUtil.setModelErrors(appErrors, this.ModelState);
            return url;

        }
        #endregion

        #region Properties
        #region List of all the Drop Downs
        /// <summary>
        /// Builds a new list on every read with two fixed reasons, JURA and FFVA, none of them
        /// preselected.
        /// </summary>
        public List<SelectListItem> AdjustmentReasonList
        {
            get
            {
                var items = new List<SelectListItem>();
                items.Add(new SelectListItem() { Text = "Jurisdiction Adjustment", Value = "JURA", Selected = false });
                items.Add(new SelectListItem() { Text = "Full Fee Vehicle Assessment", Value = "FFVA", Selected = false });
                return items;
            }
        }
        /// <summary>
        /// Reads all jurisdictions, keeps only those with IrpJurF "Y" unless non-IRP jurisdictions
        /// are allowed, and moves the base jurisdiction to the top of the list.
        /// </summary>
        public List<SelectListItem> JurisdictionList
        {
            get
            {
                List<CdJurDto> jurs = this._iCdJurQueryService.getAllJurisdiction();
                if (!Constants.IsAllowNonIrpJuris)
                {
                    jurs = jurs.Where(x => StringUtil.equalsIgnoreCase(x.IrpJurF, "Y")).Select(x => x).
                                ToList();
                }
                // The base jurisdiction is removed and inserted at index 0, so a list like [A,
                // BASE, C] becomes [BASE, A, C].
                var result = jurs.Find(a => a.Jur == Constants.UtilSettings.BaseJuris);
                jurs.Remove(result);
                jurs.Insert(0, result);

                return Constants.AppUtil.getJurisdictionSelectListItemsWithCode(jurs.ToArray(), true, "").ToSelectListItems();
            }
        }
        #endregion
        #region Copy Values to Supplement VM.
        /// <summary>
        /// Returns the model's existing supplement view model when there is one; otherwise it
        /// builds one from the fee adjustment header with the module set to VEHICLE.
        /// </summary>
        public static SupplementVM CopySupplementVMData(AuditFeeAdjustmentVM model)
        {
            if (model.supplementVM != null)
            {
                return model.supplementVM;
            }
            SupplementVM supplementVM = new SupplementVM();

            // String header values are converted back to numbers, so a fleet number shown as "007"
            // becomes 7.
            supplementVM.AccountNO = StringUtil.ConvertToInt(model.AccountNo);
            supplementVM.FleetNo = StringUtil.ConvertToShort(model.FleetNo);
            supplementVM.FleetExpiryMonth = StringUtil.ConvertToShort(model.FltExpMonth);
            supplementVM.FleetExpiryYear = StringUtil.ConvertToShort(model.FltExpYear);
            supplementVM.SupplementNo = StringUtil.ConvertToShort(model.SupplementNo);
            supplementVM.Tin = model.Tin;
            supplementVM.USDOTNo = StringUtil.ConvertToInt(model.UsdotNbr);
            supplementVM.DBA = model.DbaName;
            supplementVM.FleetType = model.FltType;
            supplementVM.SupplementEffDate = StringUtil.DateToString(model.SupplementEffDate);
            supplementVM.SupplementDesc = model.SupplementDesc;
            supplementVM.RegistrantName = model.RegistrantName;
            supplementVM.ModulesName = "VEHICLE";

            return supplementVM;
        }
        #endregion
        #endregion

        #region HandleAuditLetterIntent
        /// <summary>
        /// Entry for the audit letter of intent page (PAGE258). Proceed generates and delivers the
        /// letter, New resets the form, and Electronic Delivery redraws the page for a changed
        /// delivery type.
        /// </summary>
        [NonAction]
        private ActionResult HandleAuditLetterIntent(IFormCollection incommingFormCollection)
        {
            ActionResult url = null;
            AuditLetterSearch auditLetterSearch = new AuditLetterSearch();
            this.TryUpdateModelAsync(auditLetterSearch).Wait();
            if (IsPostBack)
            {
                switch (auditLetterSearch.form_button_Name)
                {
                    case Buttons.PROCEED: url = this.AuditLetterProceed(incommingFormCollection, auditLetterSearch); break;
                    // Quit returns at once, skipping the shared return below.
                    case Buttons.QUIT: return Quit();
                    case Buttons.NEW: auditLetterSearch = new AuditLetterSearch(); url = this.AuditLetterRefresh(incommingFormCollection, auditLetterSearch); break;
                    // Changing the delivery method clears ModelState and redraws the page with the
                    // contact fields for the chosen type.
                    case Buttons.ELECTRONIC_DELIVERY: this.ModelState.Clear(); url = AuditElectronicDel(incommingFormCollection, auditLetterSearch); break;
                }
            }
            else
            {
                // First arrival binds the form, fills the defaults and renders PAGE258.
                this.pageLoadAuditLetterIntent(auditLetterSearch);
                url = View(ControllerConstants.DisplayPage.PAGE258.ToString(), auditLetterSearch);
            }
            return url;

        }
        /// <summary>
        /// Prepares the letter page: it binds the form, sets the required fields and the delivery
        /// options, and fills the default period and the auditor.
        /// </summary>
        public void pageLoadAuditLetterIntent(AuditLetterSearch model)
        {
            this.TryUpdateModelAsync(model).Wait();
            this.ModelState.Clear();
            this.setRequiredProps(model);
            ChangeElectronicDel(model);
            // After ChangeElectronicDel has removed X, C and P, these removals also drop E, F and
            // M, so the options left are the other DELTYPE codes.
            model.elecDevTypeList.Remove("E");
            model.elecDevTypeList.Remove("F");
            model.elecDevTypeList.Remove("C");
            model.elecDevTypeList.Remove("M");

            // The default period runs from month 07 day 01 to month 06 day 30.
            model.frmMonth = "07";
            model.frmDate = "01";
            model.toMonth = "06";
            model.toDate = "30";
            model.Auditor = webContext.UserId;
        }
        /// <summary>
        /// New button: resets the page the same way as the first load, but without binding the form
        /// again.
        /// </summary>
        [NonAction]
        private ActionResult AuditLetterRefresh(IFormCollection incommingFormCollection, AuditLetterSearch model)
        {
            this.ModelState.Clear();
            this.setRequiredProps(model);
            ChangeElectronicDel(model);
            model.elecDevTypeList.Remove("E");
            model.elecDevTypeList.Remove("F");
            model.elecDevTypeList.Remove("C");
            model.elecDevTypeList.Remove("M");

            model.frmMonth = "07";
            model.frmDate = "01";
            model.toMonth = "06";
            model.toDate = "30";
            model.Auditor = webContext.UserId;

            return View(ControllerConstants.DisplayPage.PAGE258.ToString(), model);
        }

        // This method is responsible to Generate Audit Intent
        [NonAction]
        private ActionResult AuditLetterProceed(IFormCollection incommingFormCollection, AuditLetterSearch model)
        {
            // Builds the letter of intent for an account. It validates the IRP and IFTA period
            // pairs and the delivery details, generates the report and delivers it by display,
            // email or fax, and then rebuilds the form's lists and defaults for PAGE258.
            GenerateReport generateReport = this._iUnityContainer.Resolve<GenerateReport>();

            SessionContext sessionContext = this.webContext.ToSessionContext();

            AppErrors appErrors = new AppErrors();

            // At least one of the four period fields must be given; with all four empty, only
            // IRPAUD40 is reported.
            if (model.IrpRegYearFrom == null && model.IrpRegYearTo == null && model.IftaAuditPrdFrmdt == null && model.IftaAuditPrdTodt == null)
            {
                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPAUD40));
            }
            else
            {

                if (model.IrpRegYearFrom != null && model.IrpRegYearTo != null)
                {
                    // From must fall strictly before To: 07/01/2023 to 07/01/2023 fails with
                    // IRPFLT119, as does any later From.
                    if (StringUtil.ConvertToDateTime(model.IrpRegYearFrom) >= StringUtil.ConvertToDateTime(model.IrpRegYearTo))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPFLT119, AppResources.lblIrpRegYrTo, AppResources.lblIrpRegYrFrm));
                    }
                    // Both years must fall within 1900 to 2100, so a From date in 1899 adds
                    // GEN1125 with the From label.
                    if (StringUtil.ConvertToDateTime(model.IrpRegYearFrom).Year > 2100 || StringUtil.ConvertToDateTime(model.IrpRegYearFrom).Year < 1900)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1125, AppResources.lblIrpRegYrFrm));
                    }
                    if (StringUtil.ConvertToDateTime(model.IrpRegYearTo).Year > 2100 || StringUtil.ConvertToDateTime(model.IrpRegYearTo).Year < 1900)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1125, AppResources.lblIrpRegYrTo));
                    }



                }

                if (model.IftaAuditPrdFrmdt != null && model.IftaAuditPrdTodt != null)
                {
                    if (StringUtil.ConvertToDateTime(model.IftaAuditPrdFrmdt) >= StringUtil.ConvertToDateTime(model.IftaAuditPrdTodt))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPREP38));
                    }
                    if (StringUtil.ConvertToDateTime(model.IftaAuditPrdFrmdt).Year > 2100 || StringUtil.ConvertToDateTime(model.IftaAuditPrdFrmdt).Year < 1900)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPREP39));
                    }
                    if (StringUtil.ConvertToDateTime(model.IftaAuditPrdTodt).Year > 2100 || StringUtil.ConvertToDateTime(model.IftaAuditPrdTodt).Year < 1900)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPREP40));
                    }

                }
                // A half-filled IRP pair names the missing end in GEN1226: a To date with no From
                // reports the From label.
                if ((model.IrpRegYearFrom == null && model.IrpRegYearTo != null) || (model.IrpRegYearTo == null && model.IrpRegYearFrom != null))
                {
                    if (model.IrpRegYearFrom == null)
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1226), AppResources.lblIrpRegYrFrm));
                    }
                    else
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1226), AppResources.lblIrpRegYrTo));
                    }
                }
                if ((model.IftaAuditPrdFrmdt == null && model.IftaAuditPrdTodt != null) || (model.IftaAuditPrdTodt == null && model.IftaAuditPrdFrmdt != null))
                {
                    if (model.IftaAuditPrdFrmdt == null)
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1226), AppResources.lblIftaAuditPrdFrmdt));
                    }
                    else
                    {
                        appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1226), AppResources.lblIftaAuditPrdTodt));
                    }
                }

                // The IRP account is looked up only when both IRP dates are given; a missing
                // account adds IRPACC17.
                if (model.IrpRegYearFrom != null && model.IrpRegYearTo != null)
                {
                    AccountDto irpAccount = _iAccountQueryService.fetchAccount(Convert.ToInt64(model.AccountNo));
                    if (irpAccount == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPACC17));      // ACCOUNT NOT FOUND
                    }
                }
                // The IFTA account is checked only when both IFTA dates are given and the IFTA
                // application is present.
                if (model.IftaAuditPrdFrmdt != null && model.IftaAuditPrdTodt != null && Constants.IsIFTAAppPresent)
                {
                    IfClientDto ifTaAccount = _iIFTAQueryServices.getCANAccount(Convert.ToInt32(model.AccountNo));
                    if (ifTaAccount == null)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPFLT139));
                    }
                }

            }
            // With a valid ModelState and an IRP From date, the IRP period is also copied into the
            // distance dates.
            if (this.ModelState.IsValid)
            {

                if (model.IrpRegYearFrom != null)
                {
                    model.DistanceFromDate = model.IrpRegYearFrom;
                    model.DistanceToDate = model.IrpRegYearTo;
                }

            }


            // Email delivery needs an address: a blank one adds GEN01 with the email label,
            // otherwise the address goes through the email validation.
            if (StringUtil.equalsIgnoreCase(model.ElecDevType, "E"))
            {
                String fromEmail = StringUtil.trimToEmpty(model.Email);
                if (fromEmail == "")
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblEmail));
                    model.Email = String.Empty;

                }
                else
                {
                    appErrors.addAppErrors(Constants.AppUtil.ValidateEmailId(AppResources.lblEmail, fromEmail));
                }
            }
            // For fax, the underscores and dashes of the input mask are removed before counting:
            // "555-123-4567" leaves 10 digits and passes, while 9 digits add GEN1440.
            if (StringUtil.equalsIgnoreCase(model.ElecDevType, "F"))
            {
                model.Fax = model.Fax ?? String.Empty;
                String fax = model.Fax.Replace("_", "").Replace("-", "").Trim();
                if (fax.Trim().Length == 0)
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN01", AppResources.lblFaxNo));
                }
                else
                {
                    if (!(fax.Trim().Length == 10))
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1440));
                    }
                }
            }
            // The letter is generated only when no blocking error was collected; reportPath is the
            // file the chosen delivery then uses.
            if (Constants.AppUtil.extractErrors(appErrors) == null)
            {
                var reportPath = generateReport.generateAuditintent(model.ToAuditLetterSearchVo(), webContext.ToSessionContext());
                string url = null;
                // Display ("D") asks ShowOrPrintReport for the markup to show the report, written
                // into url.
                if (model.ElecDevType == "D")
                {
                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(reportPath, AppResources.lblAuditLetter
                       , "D", Constants.UtilSettings.AppUrl, out url, this.webContext));
                }
                else if (model.ElecDevType == "E")
                {
                    EmailVo emailVo = new EmailVo();
                    emailVo.Subject = "Audit Letter of Intent";
                    string template = Constants.EmailTemplateTxt.Template;
                    emailVo.MtUrl = Constants.UtilSettings.AppUrlPathForEmailNotification;
                    // The email service's result becomes appErrors, and the generated report is
                    // sent to the entered address through the IRP correspondence channel.
                    appErrors = _iCorrespondenceCommandService.sendEmailForAllApp(sessionContext, "IRP", new List<string>() { reportPath }, emailVo
                , model.Email, template, "Email", null);

                }
                else if (model.ElecDevType == "F")
                {
                    // A fax is tried only when a report path was produced; the result picks
                    // GEN1261 with the fax number for success or GEN1262 for failure.
                    bool flag = false;
                    String faxNbr = model.Fax;
                    PhoneFaxForm form = new PhoneFaxForm(faxNbr);

                    if (reportPath.Trim().Length > 0)
                    {
                        flag = FaxSender.doFax(faxNbr, reportPath);
                    }
                    if (flag)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1261, AppResources.lblAuditLetter, model.Fax));
                    }
                    else
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1262, AppResources.lblAuditLetter));
                    }
                }
                // ViewBag.JavaScript receives the markup from the display branch; for email and
                // fax it stays null.
                ViewBag.JavaScript = url;

            }
            // The delivery options are loaded again from DELTYPE and X, P, E, F, C and M are
            // removed, so the page returns with the same shortened list as on first load.
            setRequiredProps(model);
            model.elecDevTypeList = this._iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            model.elecDevTypeList.Remove("X");
            model.elecDevTypeList.Remove("P");
            model.elecDevTypeList.Remove("E");
            model.elecDevTypeList.Remove("F");
            model.elecDevTypeList.Remove("C");
            model.elecDevTypeList.Remove("M");

            model.frmMonth = "07";
            model.frmDate = "01";
            model.toMonth = "06";
            model.toDate = "30";
            // All collected text, errors and delivery messages alike, goes into ModelState before
            // the page is shown again.
            if (Constants.AppUtil.extractString(appErrors) != null)
            {
                this._CoreUtil.setModelErrors(appErrors, this.ModelState);
            }



            return View(ControllerConstants.DisplayPage.PAGE258.ToString(), model);
        }
        /// <summary>
        /// Builds a new required list for the letter page: account number and auditor always, plus
        /// the IRP registration year range when the IFTA application is not present.
        /// </summary>
        private void setRequiredProps(AuditLetterSearch model)
        {
            List<string> requiredProps = new List<string>();
            model.RequiredProps = null;
            requiredProps.Add("AccountNo");
            requiredProps.Add("Auditor");
            // Without the IFTA application only the IRP period can be entered, so both of its ends
            // become required.
            if (!Constants.IsIFTAAppPresent)
            {
                requiredProps.Add(CelticGenericHtmlHelper.cIdForController<AuditLetterSearch, string>(this._AuditLetterSearchVmHelper, m => m.IrpRegYearFrom).ToString());
                requiredProps.Add(CelticGenericHtmlHelper.cIdForController<AuditLetterSearch, string>(this._AuditLetterSearchVmHelper, m => m.IrpRegYearTo).ToString());
            }
            requiredProps.Add("Auditor");
            model.setRequiredProps(requiredProps);
        }
        /// <summary>
        /// Redraws PAGE258 after the delivery type changes, resetting or prefilling the email and
        /// fax fields through ChangeElectronicDel.
        /// </summary>
        [NonAction]
        private ActionResult AuditElectronicDel(IFormCollection incommingFormCollection, AuditLetterSearch model)
        {
            this.ChangeElectronicDel(model);
            return View(ControllerConstants.DisplayPage.PAGE258.ToString(), model);
        }
        /// <summary>
        /// Loads the DELTYPE delivery options without X, C and P, then sets the email and fax
        /// fields and their disabled state for the chosen type, and passes the disabled list to the
        /// model.
        /// </summary>
        public void ChangeElectronicDel(AuditLetterSearch model)
        {
            model.DisableProp = null;
            model.elecDevTypeList = this._iCodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            model.elecDevTypeList.Remove("X");
            model.elecDevTypeList.Remove("C");
            model.elecDevTypeList.Remove("P");

            // With no type chosen, display ("D") is assumed, and both contact fields are cleared
            // and disabled.
            if (model.ElecDevType == null)
            {
                model.ElecDevType = "D";
                model.Email = String.Empty;
                model.Fax = String.Empty;
                this.disablePros.Add("Email");
                this.disablePros.Add("Fax");

            }
            else
            {
                if (model.ElecDevType == "D")
                {
                    model.Email = String.Empty;
                    model.Fax = String.Empty;
                    this.disablePros.Add("Email");
                    this.disablePros.Add("Fax");
                }
                else if (model.ElecDevType == "E")
                {
                    model.Fax = String.Empty;
                    this.disablePros.Remove("Email");
                    this.disablePros.Add("Fax");

                    // The fleet's email address is prefilled only when account, fleet, expiry year
                    // and expiry month are all present; a fleet that is not found leaves the field
                    // blank.
                    if (model.AccountNo != null && model.FleetNo != null && model.FleetExpCcYy != null
                        && model.FleetExpMm != null)
                    {
                        FleetDto fleetDto = this._iFleetQueryService.getFleet(Convert.ToInt32(model.AccountNo),
                                                                Convert.ToInt16(model.FleetNo),
                                                                Convert.ToInt16(model.FleetExpCcYy.Value),
                                                                Convert.ToInt16(model.FleetExpMm));
                        if (fleetDto != null)
                        {
                            model.Email = fleetDto.EMailID;
                        }
                    }
                }
                else if (model.ElecDevType == "F")
                {
                    model.Email = String.Empty;
                    this.disablePros.Add("Email");

                    if (model.AccountNo != null && model.FleetNo != null && model.FleetExpCcYy != null
                    && model.FleetExpMm != null)
                    {
                        FleetDto fleetDto = this._iFleetQueryService.getFleet(Convert.ToInt32(model.AccountNo),
                                                                Convert.ToInt16(model.FleetNo),
                                                                Convert.ToInt16(model.FleetExpCcYy.Value),
                                                                Convert.ToInt16(model.FleetExpMm));
                        if (fleetDto != null)
                        {
                            model.Fax = fleetDto.FaxNo;
                        }
                    }
                }
            }
            // Passes the accumulated disabled list to the model; the fax branch adds Email to it
            // but does not add Fax.
            model.setDisableProp(this.disablePros);


        }
        #endregion
    }
}
