/*
 * Serves the batch billing and batch credential screens, and every action picks its task name from
 * webContext.IrpFunction. The base controller calls ProcessRequest with a DisplayPage.
 * ProcessRequest routes to a handler that binds the posted form into a fresh
 * BatchBillingCredentialVM and switches on the pressed button: search, validate and proceed with
 * the checked batches, mark them deleted, or reset the screen. Separate JSON actions feed the
 * data-table grids. bindAccountRecordsDisplayGrid pages batch rows, and ReportDisplayGrid lists
 * report and log files gathered from configured folders. ReportDisplayGridSelect and deleteReports
 * act on a listed file only after isInReportFolder accepts its path. Search, proceed, delete and
 * the grid endpoint all query through fetchBatchRecordsForInterface, passing -1 or an empty string
 * for any filter left blank.
 */
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.BatchBillingCredential;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Vo.IRP;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Web;
using static Utility.Standard.Util.ControllerConstants;
using static Utility.Standard.Util.StringUtil;

namespace IRPMvc.Core.Controllers
{
    /// <summary>
    /// Handlers do not share view models; each one binds or builds its own
    /// BatchBillingCredentialVM. The per-instance fields hold the injected services plus
    /// isBatchCredential and logFilePath.
    /// </summary>
    public class BatchBillingCredentialController : BaseController
    {
        /// <summary>
        /// True when webContext.IrpFunction is BATCH_CREDENTIAL when the controller is constructed.
        /// </summary>
        private Boolean isBatchCredential;

        #region Declaration
        private readonly IVehicleQueryService _iVehicleQueryService;
        private readonly IBillingCommandService _iBillingCommandService;
        private readonly IBillingQueryService _iBillingQueryService;
        private readonly ISupplementQueryService _iSupplementQueryService;
        private readonly IBatchQueryService _iBatchQueryService;
        private readonly IBatchCommandService _iBatchCommandService;
        private readonly IBatchProcessesCommandService _iBatchProcessesCommandService;
        private readonly ServiceUtil _serviceUtil;
        private readonly ICodeTableQueryService _iCodeTableQueryService;
        private readonly IMcsIrCredAssignQueryService _iMcsIrCredAssignQueryService;
        private readonly IMcsIrCredAssignCommandService _iMcsIrCredAssignCommandService;
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// Set by ReportDisplayGrid to the configured output path plus a BatchCredential or
        /// BatchBilling folder name, depending on the current IRP function.
        /// </summary>
        private string logFilePath = "";
        private string reportPath = String.Empty;
        private List<string> FilesPath = new List<string>();
        private static List<FileInfo> reportFilesList = new List<FileInfo>();

        #endregion Declaration

        #region Constructor
        /// <summary>
        /// Most dependencies go straight to BaseController. This constructor keeps the query and
        /// command services for batches, billing, supplements, code tables and credential
        /// assignments, and also keeps the settings object.
        /// </summary>
        public BatchBillingCredentialController(IVehicleQueryService iVehicleQueryService, IBillingCommandService iBillingCommandService, IBillingQueryService iBillingQueryService,
            ISupplementQueryService iSupplementQueryService, IBatchQueryService iBatchQueryService,
            IBatchCommandService iBatchCommandService, IBatchProcessesCommandService iBatchProcessesCommandService,
            ServiceUtil serviceUtil, IMcsIrCredAssignCommandService iMcsIrCredAssignCommandService,
            IMcsSessionActivityCommandService iMcsSessionActivityCommandService,
            IMcsIrCredAssignQueryService iMcsIrCredAssignQueryService,
            ICodeTableQueryService iCodeTableQueryService, ICoreUtil coreUtil,
            IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor,
             IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine,
            IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope,
            IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options, IAppUtil appUtil, IWebHostEnvironment webHostEnvironment, com.welvidex.feecalc.util.Settings settings) : base(
            iMcsSessionActivityCommandService, serviceUtil, utilSettings, httpContextAccessor, htmlGenerator,
            compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor,
            options, webHostEnvironment)
        {
            _iCodeTableQueryService = iCodeTableQueryService;
            _CoreUtil = coreUtil;
            _serviceUtil = serviceUtil;
            _iVehicleQueryService = iVehicleQueryService;
            _iBillingQueryService = iBillingQueryService;
            _iSupplementQueryService = iSupplementQueryService;
            _iBillingCommandService = iBillingCommandService;
            _iBatchQueryService = iBatchQueryService;
            _iBatchCommandService = iBatchCommandService;
            _iMcsIrCredAssignQueryService = iMcsIrCredAssignQueryService;
            _iMcsIrCredAssignCommandService = iMcsIrCredAssignCommandService;
            // The base constructor runs before this body, so webContext is already available here;
            // the comparison is against the literal function name.
            isBatchCredential = webContext.IrpFunction == "BATCH_CREDENTIAL";
            _iBatchProcessesCommandService = iBatchProcessesCommandService;
        }

        #endregion Constructor

        /// <summary>
        /// This method is called from Base Contoller after identifying the ControllerName
        /// </summary>
        /// <returns></returns>

        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, DisplayPage displayPage)
        {
            #region Variable
            ActionResult returnActionResult = null;
            #endregion
            // Only the search screen and the account list screen are handled; any other
            // DisplayPage leaves the result null.
            switch (displayPage)
            {
                /// <summary>
                /// Batch Billing /Batch Credential - Search Criteria Screen
                /// </summary>
                case DisplayPage.BatchBillingBatchCredential:
                    returnActionResult = HandleBatchBillingBatchCredential(incommingFormCollection);
                    break;
                /// <summary>
                /// Batch Billing /Batch Credential Q- Account List Screen
                /// </summary>
                case DisplayPage.BatchBillingView:
                    returnActionResult = HandleBatchBillingView(incommingFormCollection);
                    break;
            }
            return returnActionResult;
        }

        #region BatchBillingBatchCredential

        [NonAction]
        public ActionResult HandleBatchBillingBatchCredential(IFormCollection incommingFormCollection)
        {
            BatchBillingCredentialVM batchBillingModel = new BatchBillingCredentialVM();
            ActionResult returnActionResult = null;

            // Wait blocks until model binding fills the model from the posted form by name. The
            // bool returned by binding is ignored, and validity is read from ModelState instead.
            TryUpdateModelAsync<BatchBillingCredentialVM>(batchBillingModel).Wait();

            // Clearing a valid ModelState makes the view render from the model's values, because
            // MVC tag helpers otherwise prefer the posted values kept in ModelState.
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
            }

            if (IsPostBack)
            {
                // form_button_Name carries the pressed button. Most branches rebuild the drop-down
                // lists first, because the bound model arrives without option lists.
                switch (batchBillingModel.form_button_Name)
                {
                    //Search
                    case Buttons.SEARCH:
                        // Search re-queries with the model's filters and only decides whether the
                        // account grid is shown.
                        bindDropDown(batchBillingModel);
                        returnActionResult = batchBillingBatchCredentialSearch_Click(batchBillingModel, incommingFormCollection);
                        break;
                    //Proceed
                    case Buttons.PROCEED:
                        bindDropDown(batchBillingModel);
                        // The grid flag is raised before validation, so the account grid stays
                        // visible even if proceed fails and returns the same screen with errors.
                        batchBillingModel.isAccountGridDisplayed = true;
                        returnActionResult = batchBillingBatchCredentialProceed_Click(batchBillingModel, incommingFormCollection);
                        break;
                    //Delete
                    case Buttons.DELETE:
                        bindDropDown(batchBillingModel);
                        // Delete takes the checked rows from the bound model and marks the
                        // matching batches as deleted.
                        returnActionResult = batchBillingBatchCredentialDelete_Click(batchBillingModel);
                        break;
                    //ViewLog
                    case Buttons.VIEW_LOG:
                        // View log, clear, VIEWLOG and delete-temp-reports all reset the screen to
                        // a blank search form through the page-load path.
                        returnActionResult = batchBillingBatchCredentialPageLoad(batchBillingModel);
                        break;
                    //Quit
                    case Buttons.QUIT:
                        // Quit returns directly and skips the shared return below.
                        return Quit();
                    //Clear
                    case Buttons.CLEAR:
                        returnActionResult = batchBillingBatchCredentialPageLoad(batchBillingModel);
                        break;

                    case Buttons.BACK:
                        // Back leaves the result null, so ProcessRequest returns null for this
                        // button on this screen.
                        break;

                    case Buttons.VIEWLOG:
                        returnActionResult = batchBillingBatchCredentialPageLoad(batchBillingModel); ;
                        break;

                    case Buttons.DELETETEMPREPORTS:
                        returnActionResult = batchBillingBatchCredentialPageLoad(batchBillingModel); ;
                        break;

                    // An unrecognised button re-renders the search screen with the posted values
                    // and fresh drop-downs.
                    default:
                        bindDropDown(batchBillingModel);
                        returnActionResult = View(DisplayPage.BatchBillingBatchCredential.ToString(), batchBillingModel);
                        break;
                }
                return returnActionResult;
            }
            else
            {
                // The first, non-postback request always gets a blank model.
                returnActionResult = batchBillingBatchCredentialPageLoad(batchBillingModel);

                return returnActionResult;
            }

        }

       #endregion

        #region BatchBillingView

        [NonAction]
        public ActionResult HandleBatchBillingView(IFormCollection incommingFormCollection)
        {
            BatchBillingCredentialVM batchBillingModel = new BatchBillingCredentialVM();
            ActionResult returnActionResult = null;
            /// <summary>
            /// Binding will map the incomming form collection to ViewModel based on name
            /// </summary>
            /// <param name=""></param>
            TryUpdateModelAsync<BatchBillingCredentialVM>(batchBillingModel).Wait();
            /// <summary>
            /// Check the Postback.postback will be true when user perform any button in the screen otherwise false
            /// </summary>
            /// <param name=""></param>
            /// <returns></returns>
            if (IsPostBack)
            {
                /// <summary>
                /// form_button_Name will return the button performed by user
                /// </summary>
                /// <param name=""></param>
                switch (batchBillingModel.form_button_Name)
                {
                    //Proceed
                    case Buttons.PROCEED:
                        // Proceed on the account list screen re-renders that screen with the
                        // posted model and fresh drop-downs.
                        bindDropDown(batchBillingModel);
                        returnActionResult = View(DisplayPage.BatchBillingView.ToString(), batchBillingModel);
                        break;
                    //ReturnToMain
                    case Buttons.RETURN_TO_MAIN:
                        bindDropDown(batchBillingModel);
                        // Returning to the main screen keeps the posted rows and forces the
                        // account grid to show.
                        batchBillingModel.isAccountGridDisplayed = true;
                        returnActionResult = View(DisplayPage.BatchBillingBatchCredential.ToString(), batchBillingModel);
                        break;

                    case Buttons.BACK:
                        // Back on the account list ends the flow: a success message is queued and
                        // the browser is redirected to the home page.
                        returnActionResult = setMessageAfterSuccesfullyCalledPerformingBatchBilling(batchBillingModel);
                        break;
                    //Quit
                    case Buttons.QUIT:
                        return Quit();
                    default:
                        // Any other button falls back to the search screen with the posted model;
                        // no drop-downs are rebuilt on this path.
                        returnActionResult = View(DisplayPage.BatchBillingBatchCredential.ToString(), batchBillingModel);
                        break;
                }
            }
            else
            {
                /// <summary>
                /// Page Load 
                /// if Postback is false then Page Load event will be executed
                /// </summary>        
            }
            // On a first, non-postback request this stays null, because the page-load block does
            // nothing.
            return returnActionResult;
        }

        #endregion

        #region Screen Panel

        /// <summary>
        /// Assigning a new model to the parameter discards everything bound from the form, so the
        /// search screen comes back empty with the grid hidden. Clearing ModelState keeps posted
        /// values and errors from reappearing in the inputs.
        /// </summary>
        [NonAction]
        //Batch Billing page load
        private ActionResult batchBillingBatchCredentialPageLoad(BatchBillingCredentialVM batchBillingModel)
        {
            //Intialize all fields as blank/n for page load
            batchBillingModel = new BatchBillingCredentialVM();
            batchBillingModel.isAccountGridDisplayed = false;
            bindDropDown(batchBillingModel);
            this.ModelState.Clear();
            return View(DisplayPage.BatchBillingBatchCredential.ToString(), batchBillingModel);
        }

        /// <summary>
        /// Produces exactly the same blank search screen as the page-load method.
        /// </summary>
        [NonAction]
        //Batch Billing ViewLog Button functionality
        private ActionResult batchBillingViewLog_Click(BatchBillingCredentialVM batchBillingModel)
        {
            //Intialize all fields as blank/n for page load
            batchBillingModel = new BatchBillingCredentialVM();
            batchBillingModel.isAccountGridDisplayed = false;
            bindDropDown(batchBillingModel);
            this.ModelState.Clear();
            return View(DisplayPage.BatchBillingBatchCredential.ToString(), batchBillingModel);
        }

        //Batch Billing Search Button Click
        private ActionResult batchBillingBatchCredentialSearch_Click(BatchBillingCredentialVM batchBillingModel, IFormCollection incommingFormCollection)
        {
            #region Variable
            // -1 is what the batch query receives for a numeric filter left empty or not positive;
            // the fields below replace it only when the model holds a value above zero.
            Int32 accNo = -1;
            Int16 fltNbr = -1, fltExp = -1, suppno = -1;
            string queueStatus = "", suppStatus = "";
            string taskName = string.Empty;
            int totalCount = 0;
            // Only the first page of blockSize rows is requested, because this query is used just
            // to test whether anything matches.
            int blockSize = Constants.UtilSettings.BlockSize;
            AppErrors appErrors = new AppErrors();
            // The task name selects credential or billing batches in the query, and it follows the
            // IRP function under which the user opened the screen.
            if (webContext.IrpFunction == "BATCH_CREDENTIAL")
            {
                taskName = Constants.BATCH_CREDENTIAL_ACTION;
            }
            else
            {
                taskName = Constants.BATCH_BILLING_ACTION;
            }
            List<BatchDto> batchDto;
            #endregion Variable
            #region(All Accounts)
            /*----ACCOUNT---*/

            if ((batchBillingModel.AccountNo != null && batchBillingModel.AccountNo > 0))
                accNo = Convert.ToInt32(batchBillingModel.AccountNo.ToString());

            /*----FLEET NBR---*/

            if ((batchBillingModel.FleetNo != null && batchBillingModel.FleetNo > 0))
                fltNbr = Convert.ToInt16(batchBillingModel.FleetNo.ToString());

            /*----FLEET EXP YEAR---*/

            if ((batchBillingModel.FleetExpiryYear != null && batchBillingModel.FleetExpiryYear > 0))
                fltExp = Convert.ToInt16(batchBillingModel.FleetExpiryYear.ToString());

            /*----SUPPLEMENT NUMBER---*/

            if ((batchBillingModel.SuppNo != null && batchBillingModel.SuppNo > 0))
                suppno = Convert.ToInt16(batchBillingModel.SuppNo.ToString());

            //passing Billing status as filter value for query
            if (!StringUtil.equalsIgnoreCaseOr(batchBillingModel.BillingQueueStatusSelected, new string[] { "S", "A" }))
                queueStatus = batchBillingModel.BillingQueueStatusSelected;

            //passing supplement status as filter value for query
            if (batchBillingModel.SupplementStatusSelected != null && !StringUtil.equalsIgnoreCaseOr(batchBillingModel.SupplementStatusSelected, new string[] { "A" }))
                suppStatus = batchBillingModel.SupplementStatusSelected;

            // The grid rows are set to an empty list here; this action does not fill them from the
            // query result.
            batchBillingModel.BatchBillCredGridRows = new List<BatchBillingCredentialVM.BatchBillCredGridVM>();
            // The last bool argument is false here, while proceed and delete pass true. totalCount
            // is filled by reference, but this action only looks at how many rows came back.
            batchDto = _iBatchQueryService.fetchBatchRecordsForInterface("BATCH_ID", SortDirection.Ascending, accNo, fltNbr, fltExp, suppno,
               queueStatus, suppStatus, 1, blockSize, taskName, false, ref totalCount);

            // Both select-all check boxes are reset on each search.
            batchBillingModel.allCheckBoxAccGrid = false;
            batchBillingModel.allCheckBoxReportGrid = false;
            // With no matching batch, the grid is hidden and GEN1100 is copied into ModelState so
            // the view shows it.
            if (batchDto.Count > 0)
            {
                batchBillingModel.isAccountGridDisplayed = true;
            }
            else
            {
                batchBillingModel.isAccountGridDisplayed = false;
                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1100));
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
            }
            #endregion(All Accounts)
            return View(DisplayPage.BatchBillingBatchCredential.ToString(), batchBillingModel);
        }

        //Batch Billing Proceed Button Click
        private ActionResult batchBillingBatchCredentialProceed_Click(BatchBillingCredentialVM batchBillingModel, IFormCollection incommingFormCollection)
        {
            #region Variables
            // Validates the batches checked on the account grid. When every rule passes, it moves
            // to the BatchBillingView confirmation screen with only those rows; otherwise it
            // returns the search screen with a single error. Filters are read from hidden hdf form
            // fields rather than from the model's own filter properties.
            int accNo = -1;
            short fltNbr = -1, fltExp = -1, suppno = -1;
            string queueStatus = "", suppStatus = "";
            int totalCount = 0;
            string taskName = string.Empty;
            int blockSize = Constants.UtilSettings.BlockSize;
            AppErrors appErrors = new AppErrors();
            ActionResult actionResult = null;
            bool isStatusReceived = true, isStatusOther = true;
            int noOfSelectedBatches = 0;
            int noOfSelectedInvalidStatusBatches = 0;
            int noOfSelectedProcessedBatches = 0;
            int noOfSelectedBatchPriorityBlank = 0;
            int noOfSelectedZeroPriorityBatches = 0;
            bool isSamePriorityBatchNumber = false;
            string proceedBatchIds = string.Empty;
            // Default result: the search screen with the posted model. It is kept when ModelState
            // is invalid or when validation fails.
            actionResult = View(DisplayPage.BatchBillingBatchCredential.ToString(), batchBillingModel);
            #endregion
            // With an invalid ModelState nothing is queried, and the screen returns with the
            // binding errors.
            if (this.ModelState.IsValid)
            {
                if (webContext.IrpFunction == "BATCH_CREDENTIAL")
                {
                    taskName = Constants.BATCH_CREDENTIAL_ACTION;
                }
                else
                {
                    taskName = Constants.BATCH_BILLING_ACTION;
                }
                /*Starts Hiding Value to the IFormCollection*/
                if (StringUtil.isNotBlank(this.Request.Form["hdfAccountNo"]))
                {
                    // Convert.ToInt32 throws FormatException for a non-numeric value. A blank
                    // hidden field instead clears the matching model property, so the search field
                    // shows empty.
                    accNo = Convert.ToInt32(this.Request.Form["hdfAccountNo"].ToString());
                }
                else
                {
                    batchBillingModel.AccountNo = null;
                }
                if (StringUtil.isNotBlank(this.Request.Form["hdfFleetNo"]))
                {
                    fltNbr = Convert.ToInt16(this.Request.Form["hdfFleetNo"]);
                }
                else
                {
                    batchBillingModel.FleetNo = null;
                }
                if (StringUtil.isNotBlank(this.Request.Form["hdfFleetExpiryYear"]))
                {
                    fltExp = Convert.ToInt16(this.Request.Form["hdfFleetExpiryYear"].ToString());
                }
                else
                {
                    batchBillingModel.FleetExpiryYear = null;
                }
                if (StringUtil.isNotBlank(this.Request.Form["hdfSuppNo"]))
                {
                    suppno = Convert.ToInt16(this.Request.Form["hdfSuppNo"].ToString());
                }
                else
                {
                    batchBillingModel.SuppNo = null;
                }
                // A queue status of S or A (any case) means no status filter, so queueStatus stays
                // empty. The raw value is still copied back to the model so the drop-down keeps
                // its selection.
                if (!StringUtil.equalsIgnoreCaseOr((string)this.Request.Form["hdfBillingQueueStatusSelected"], new string[] { "S", "A" }))
                {
                    queueStatus = this.Request.Form["hdfBillingQueueStatusSelected"].ToString();
                }
                batchBillingModel.BillingQueueStatusSelected = this.Request.Form["hdfBillingQueueStatusSelected"].ToString();
                // The supplement status A means all statuses, and it is handled the same way as
                // the queue status above.
                if (!StringUtil.equalsIgnoreCaseOr((string)this.Request.Form["hdfSupplementStatusSelected"], new string[] { "A" }))
                {
                    suppStatus = this.Request.Form["hdfSupplementStatusSelected"].ToString();
                }
                batchBillingModel.SupplementStatusSelected = this.Request.Form["hdfSupplementStatusSelected"].ToString();
                /*Ends Hiding Value to the IFormCollection*/

                List<BatchDto> batchDto = _iBatchQueryService.fetchBatchRecordsForInterface("BATCH_ID", SortDirection.Ascending, accNo, fltNbr, fltExp, suppno,
                    queueStatus, suppStatus, 1, blockSize, taskName, true, ref totalCount);
                // GEN1100 is queued when nothing matches, and it reaches ModelState through the
                // extractErrors check at the end.
                if (batchDto.Count == 0)
                {
                    batchBillingModel.isAccountGridDisplayed = false;

                    appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.GEN1100));
                }
                else
                {
                    // The query result is merged into the posted rows, but only rows whose check
                    // box was ticked receive fresh data.
                    batchBillingModel.BatchBillCredGridRows = getBatchBillCredGridVMRows(batchDto, batchBillingModel);
                    // Rows are sorted by numeric priority, so the checks below and the BatchIds
                    // string follow priority order. For example, rows with priorities 3, 1 and 2
                    // are visited as 1, 2, 3.
                    batchBillingModel.BatchBillCredGridRows = batchBillingModel.BatchBillCredGridRows.OrderBy(a => StringUtil.ConvertToInt(a.Priority)).ToList();
                    // Collects the supplements of checked rows for the fee inserts that follow. A
                    // row that fails a check below has already been added.
                    List<SupplementDto> suppDtos = new List<SupplementDto>();

                    // Each failing check below breaks out of the loop, so only the first offending
                    // checked row, in priority order, decides the error.
                    foreach (BatchBillingCredentialVM.BatchBillCredGridVM bll in batchBillingModel.BatchBillCredGridRows)
                    {
                        batchBillingModel.isAccountGridDisplayed = true;

                        if (bll.allCheckBox)
                        {
                            string batchStatus = bll.SuppStatus;
                            string appName = bll.BillingType;
                            SupplementDto test2Dto = new SupplementDto();
                            // The supplement is looked up by account, fleet, expiry year, expiry
                            // month and supplement number, in that argument order.
                            test2Dto = _iBillingQueryService.searchSupplementsFor(bll.AccountNo.Value, bll.FleetNo.Value, bll.FltExpYear.Value, bll.FltExpMonth.Value, bll.SuppNo.Value);

                            suppDtos.Add(test2Dto);

                            // For billing, a checked row whose SuppStatus is not O (any case) sets
                            // isStatusOther to false and stops the scan.
                            if (!StringUtil.equalsIgnoreCase(bll.SuppStatus.ToString(), "O") && webContext.IrpFunction != "BATCH_CREDENTIAL")
                            {
                                isStatusOther = false;
                                break;
                            }

                            /*Added for Battch Credential  for issue 3502*/
                            if (StringUtil.equalsIgnoreCaseOr(bll.SuppStatus.ToString(), new string[] { "O", "I" }) && webContext.IrpFunction == "BATCH_CREDENTIAL")
                            {
                                isStatusReceived = false;
                                break;
                            }

                            // Counts checked rows that passed the two status gates above. The
                            // later checks can still stop the loop after this increment.
                            noOfSelectedBatches++;

                            // batchStatus is the same SuppStatus value. Under the billing task a
                            // value other than O counts as an invalid-status batch.
                            if (!StringUtil.equalsIgnoreCase(batchStatus, "O") && taskName == Constants.BATCH_BILLING_ACTION)
                            {
                                noOfSelectedInvalidStatusBatches++;
                                break;
                            }

                            // Under the credential task, a checked row must have SuppStatus P,
                            // otherwise it counts as invalid status.
                            if (!StringUtil.equalsIgnoreCase(batchStatus, "P") && taskName == Constants.BATCH_CREDENTIAL_ACTION)
                            {
                                noOfSelectedInvalidStatusBatches++;
                                break;
                            }

                            if (appName != "")
                            {
                                // BillingType holds the label made by getBatchBillingStatus.
                                // DELETED, COMPLETED and RUNNING mark a batch as already
                                // processed.
                                if (StringUtil.equalsIgnoreCaseOr(appName.ToUpper(), new string[] { "DELETED", "COMPLETED", "RUNNING" }))
                                {
                                    noOfSelectedProcessedBatches++;
                                    break;
                                }
                            }

                            // Blank priorities and zero priorities are counted separately because
                            // each has its own error message. A single row may add to both
                            // counters.
                            if (bll.Priority == null || (bll.Priority != null && bll.Priority.ToString() == ""))
                                noOfSelectedBatchPriorityBlank++;

                            if (StringUtil.ConvertToInt(bll.Priority) == 0)
                                noOfSelectedZeroPriorityBatches++;

                            // Builds a comma-separated list of batch id and restart flag. For
                            // example, batch 15 restartable and batch 22 not give "15-Y,22-N".
                            if (isNotBlank(proceedBatchIds))
                            {
                                proceedBatchIds += ",";
                            }
                            proceedBatchIds += bll.BatchId + "-" + (bll.Restartable.ToString().ToUpper() == "TRUE" ? "Y" : "N");
                        }
                    }
                    // Fee rows are written only for batch billing, for every supplement collected
                    // above, and before the validation result is examined below.
                    if (StringUtil.equalsIgnoreCase(taskName, Constants.BATCH_BILLING_ACTION))
                    {
                        foreach (SupplementDto supp in suppDtos)
                        {
                            // FeesOverrideReason is a '#'-separated list. Empty pieces, such as
                            // those made by a leading or trailing '#', are skipped.
                            var binText = supp.FeesOverrideReason.Split(new char[] { '#' });
                            var keyValueRates = new List<Tuple<string, string, string>>();
                            foreach (string bin in binText)
                            {
                                if (bin != "")
                                {
                                    // Each piece is split at '_' into a fee type and a remainder,
                                    // and the remainder is split at ':'. For example,
                                    // "R1_A:12.50#R2_B" yields (R1, A, 12.50) and (R2, B, 0.00),
                                    // because a piece without ':' gets 0.00.
                                    var split1 = bin.Split(new char[] { '_' });
                                    var split2 = split1[1].Split(new char[] { ':' });
                                    if (split2.Length == 1)
                                    {
                                        var kvp1 = Tuple.Create(split1[0], split2[0], "0.00");
                                        keyValueRates.Add(kvp1);
                                    }
                                    else
                                    {
                                        var kvp2 = Tuple.Create(split1[0], split2[0], split2[1]);
                                        keyValueRates.Add(kvp2);
                                    }

                                }
                            }
                            if (keyValueRates.Count > 0)
                            {
                                foreach (var kvp in keyValueRates)
                                {
                                    // One SuppFeeDto is inserted for each parsed piece. It copies
                                    // the supplement key, office and creating user, sets WaiveFlag
                                    // to N, and stamps the current time.
                                    SuppFeeDto suppFeeDto = new SuppFeeDto();
                                    suppFeeDto.AccountNbr = supp.AccountNbr;
                                    suppFeeDto.FltExpCcyy = supp.FltExpCcYy;
                                    suppFeeDto.FltExpMm = supp.FltExpMm;
                                    suppFeeDto.FltNbr = supp.FltNbr;
                                    suppFeeDto.SuppNbr = supp.SuppNbr;
                                    suppFeeDto.WaiveFlag = "N";
                                    // OriFeeM and AdmFeeM both get the amount from the third part,
                                    // and AdmFeeType gets the fee type from the first part.
                                    suppFeeDto.OriFeeM = kvp.Item3.ConvertToDecimal();
                                    suppFeeDto.AdmFeeM = kvp.Item3.ConvertToDecimal();
                                    suppFeeDto.AdmFeeType = kvp.Item1;
                                    suppFeeDto.OfficeId = supp.OfficeId;
                                    suppFeeDto.LastUpdTs = DateTime.Now;
                                    suppFeeDto.LastUpdUserid = supp.CreateUserId;
                                    suppFeeDto.WorkStationId = supp.WorkStationId;
                                    _iBillingCommandService.insertSupplementFee(suppFeeDto);
                                }
                            }
                        }
                    }
                    // Duplicate priorities are checked only when at least one checked row passed
                    // the status gates.
                    if (noOfSelectedBatches > 0)
                    {
                        /* get total number of batches selected based on same priority number*/

                        var totalSameBatchPriorityNumberCount = batchBillingModel.BatchBillCredGridRows.Where(x => x.allCheckBox == true).GroupBy(x => x.Priority).ToList();
                        // Checked rows are grouped by their Priority text; any group with more
                        // than one row means two batches share a priority. For example, priorities
                        // 1, 2 and 2 set the flag, and so do two null priorities.
                        if (totalSameBatchPriorityNumberCount.Count() > 0)
                        {
                            foreach (var tempItem in totalSameBatchPriorityNumberCount)
                            {
                                if (tempItem.Count() > 1)
                                {
                                    isSamePriorityBatchNumber = true;
                                    break;
                                }
                            }
                        }
                    }
                    // Proceeding requires at least one checked row, no counted failure, no shared
                    // priority, and both status flags still true.
                    if (noOfSelectedBatches > 0 && noOfSelectedInvalidStatusBatches == 0 && noOfSelectedProcessedBatches == 0 && noOfSelectedBatchPriorityBlank == 0 && !isSamePriorityBatchNumber && isStatusOther && isStatusReceived && noOfSelectedZeroPriorityBatches == 0)
                    {
                        batchBillingModel.BatchIds = proceedBatchIds;
                        // Only checked rows go on to the confirmation screen, and BatchIds carries
                        // their ids and restart flags in priority order.
                        batchBillingModel.BatchBillCredGridRows = batchBillingModel.BatchBillCredGridRows.Where(x => x.allCheckBox == true).ToList<BatchBillingCredentialVM.BatchBillCredGridVM>();

                        foreach (BatchBillingCredentialVM.BatchBillCredGridVM tempGridRow in batchBillingModel.BatchBillCredGridRows)
                        {

                            // The code kept in SuppStatus is replaced by its SUPPSTS description
                            // in the user's language for display.
                            tempGridRow.SuppStatus = _iCodeTableQueryService.getCodeTableDesc("SUPPSTS",
                                                       tempGridRow.SuppStatus, base.webContext.UserLanguagePref);
                        }

                        actionResult = View(DisplayPage.BatchBillingView.ToString(), batchBillingModel);
                    }
                    else
                    {
                        // Exactly one error is reported, chosen in this precedence order: blank
                        // priority, zero priority, invalid status, already processed, shared
                        // priority, credential status, billing status. The last branch covers the
                        // case where no row was checked, reported with IRPBILL48, the same code
                        // the delete paths use when nothing is selected.
                        if (noOfSelectedBatchPriorityBlank > 0)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL47));
                        }
                        else if (noOfSelectedZeroPriorityBatches > 0)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL72));
                        }
                        else if (noOfSelectedInvalidStatusBatches > 0)
                        {
                            // The billing or credential variant of the message is chosen by
                            // comparing the IRP function with the billing action constant.
                            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, Constants.BATCH_BILLING_ACTION))
                                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL45));
                            else
                                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCRED20));
                        }
                        else if (noOfSelectedProcessedBatches > 0)
                        {
                            if (StringUtil.equalsIgnoreCase(webContext.IrpFunction, Constants.BATCH_BILLING_ACTION))
                                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL44));
                            else
                                appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPCRED21));
                        }
                        else if (isSamePriorityBatchNumber)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL46));
                        }
                        else if (!isStatusReceived)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL64));
                        }
                        else if (!isStatusOther)
                        {
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL62));
                        }
                        else
                            appErrors.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL48));
                    }
                }
                // Errors are copied into ModelState only when extractErrors finds any, so a clean
                // pass adds nothing.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }
            }
            return actionResult;
        }


        /// <summary>
        /// Refreshes every checked posted row from the query result, matched by UniqueKey. The key
        /// is the account, the fleet padded to three digits, the expiry year, the unpadded month
        /// and the supplement. For example, account 1234, fleet 7, month 3 and supplement 2 give
        /// "1234007" + year + "32". Unchecked rows keep their posted values, and the same list
        /// instance is returned.
        /// </summary>
        private List<BatchBillingCredentialVM.BatchBillCredGridVM> getBatchBillCredGridVMRows(List<BatchDto> batchDtos,
            BatchBillingCredentialVM batchBillingModel)
        {
            foreach (var tempGridRow in batchBillingModel.BatchBillCredGridRows.Where(x => x.allCheckBox))
            {
                if (tempGridRow.allCheckBox)
                {
                    BatchDto matchingDto = batchDtos.Where(y => tempGridRow.UniqueKey == y.ACCOUNT_NBR.ToString() + y.FL_NBR.ToString("000") + y.FL_EXP_CCYY.ToString() + y.FL_EXP_MM.ToString() + y.SUP_NBR.ToString()).FirstOrDefault();
                    tempGridRow.AccountNo = matchingDto.ACCOUNT_NBR;
                    tempGridRow.FleetNo = matchingDto.FL_NBR;
                    tempGridRow.FltExpYear = matchingDto.FL_EXP_CCYY;
                    tempGridRow.FltExpMonth = matchingDto.FL_EXP_MM;
                    tempGridRow.SuppNo = matchingDto.SUP_NBR;
                    // Status and action indicator are stored as the display labels from
                    // getBatchBillingStatus and getApplicationType; ReadFromMainBatchGrid turns
                    // the status label back into a single character.
                    tempGridRow.BillingType = getBatchBillingStatus(matchingDto.STATUS.ToString());
                    tempGridRow.ApplicationType = getApplicationType(matchingDto.BATCH_ACTION_IND);
                    tempGridRow.SuppStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS",
                                                    matchingDto.SUP_STATUS, base.webContext.UserLanguagePref).Split('-')[0].Trim();
                    // The vehicle count for the supplement is stored as text for the grid.
                    tempGridRow.NoOfVehicle = _iSupplementQueryService.GetNoOfVehicleInSup(matchingDto.ACCOUNT_NBR,
                                                                                            matchingDto.FL_NBR,
                                                                                            matchingDto.FL_EXP_CCYY,
                                                                                            matchingDto.FL_EXP_MM,
                                                                                            matchingDto.SUP_NBR).ToString();

                    /*Shipping Preference*/
                    tempGridRow.electronicDeliveryType = _iCodeTableQueryService.getCodeTableDesc("DELTYPE", matchingDto.electronicDeliveryType, base.webContext.UserLanguagePref);
                    // The delivery type is shown as its DELTYPE description in the user's
                    // language, and the printer name is copied as is.
                    tempGridRow.printerName = matchingDto.printerName;
                }
            }

            return batchBillingModel.BatchBillCredGridRows;
        }



        //Batch Billing Delete Button Click
        private ActionResult batchBillingBatchCredentialDelete_Click(BatchBillingCredentialVM batchBillingModel)
        {


            // Drop-downs are rebuilt first, so the returned screen has option lists whether or not
            // the delete runs.
            bindDropDown(batchBillingModel);
            // With an invalid ModelState nothing is deleted, and the screen comes back with the
            // binding errors.
            if (this.ModelState.IsValid)
            {
                this.ModelState.Clear();
                #region Variables
                // Filters are read from the bound model here, with the same -1 and positive-value
                // rules as the search.
                Int32 accNo = -1;
                Int16 fltNbr = -1, fltExp = -1, suppno = -1;
                string queueStatus = "", suppStatus = "";
                int totalCount = 0;
                int blockSize = Constants.UtilSettings.BlockSize;
                AppErrors appErrors = new AppErrors();
                string taskName = string.Empty;
                #endregion Variables

                #region(AccountGrid)
                /*----ACCOUNT---*/

                if ((batchBillingModel.AccountNo != null && batchBillingModel.AccountNo > 0))
                    accNo = Convert.ToInt32(batchBillingModel.AccountNo.ToString());

                /*----FLEET NBR---*/

                if ((batchBillingModel.FleetNo != null && batchBillingModel.FleetNo > 0))
                    fltNbr = Convert.ToInt16(batchBillingModel.FleetNo.ToString());

                /*----FLEET EXP YEAR---*/

                if ((batchBillingModel.FleetExpiryYear != null && batchBillingModel.FleetExpiryYear > 0))
                    fltExp = Convert.ToInt16(batchBillingModel.FleetExpiryYear.ToString());

                /*----SUPPLEMENT NUMBER---*/

                if ((batchBillingModel.SuppNo != null && batchBillingModel.SuppNo > 0))
                    suppno = Convert.ToInt16(batchBillingModel.SuppNo.ToString());

                // Chooses the credential or billing task for the query from the IRP function, as
                // in search.
                if (webContext.IrpFunction == "BATCH_CREDENTIAL")
                    taskName = Constants.BATCH_CREDENTIAL_ACTION;
                else
                    taskName = Constants.BATCH_BILLING_ACTION;

                //passing Billing status as filter value for query
                if (!StringUtil.equalsIgnoreCaseOr(batchBillingModel.BillingQueueStatusSelected, new string[] { "S", "A" }))
                    queueStatus = batchBillingModel.BillingQueueStatusSelected;

                // suppStatus stays empty on this path, so the query never filters by supplement
                // status.
                List<BatchDto> batchDto = _iBatchQueryService.fetchBatchRecordsForInterface("BATCH_ID", SortDirection.Ascending, accNo, fltNbr, fltExp, suppno,
                    queueStatus, suppStatus, 1, blockSize, taskName, true, ref totalCount);
                // The checked rows get fresh status and key values from the query before they are
                // turned into batch records.
                batchBillingModel.BatchBillCredGridRows = getBatchBillCredGridVMRows(batchDto, batchBillingModel);
                batchBillingModel.allCheckBoxAccGrid = false;
                #endregion(AccountGrid)

                #region(After all Selected Grid)
                // Only checked rows become batch records, sorted by priority with zero priorities
                // last.
                List<BatchDto> batcDto = ReadFromMainBatchGrid(batchBillingModel);
                AppErrors appError = new AppErrors();

                int noOfSelectedInProcessBatches = 0;
                int noOfSelectedDeletedBatches = 0;

                if (batcDto.Count > 0)
                {
                    // The scan stops at the first row that is running (R) or already deleted (X),
                    // so at most one of the two counters becomes 1. The earliest such row in
                    // sorted order picks the message.
                    for (int i = 0; i < batcDto.Count; i++)
                    {
                        if (batcDto[i].STATUS == 'R')
                        {
                            noOfSelectedInProcessBatches++;
                            break;
                        }
                        if (batcDto[i].STATUS == 'X')
                        {
                            noOfSelectedDeletedBatches++;
                            break;
                        }
                    }
                    // Only when no selected batch is running or deleted is every selected batch
                    // marked X and saved.
                    if ((noOfSelectedInProcessBatches == 0) && (noOfSelectedDeletedBatches == 0))
                    {
                        //any state Delete Operation
                        for (int i = 0; i < batcDto.Count; i++)
                        {
                            // Each record is saved with its own SessionContext built from
                            // webContext.
                            batcDto[i].STATUS = 'X';
                            //Calling Update Batch SQL
                            SessionContext localSessionContext = webContext.ToSessionContext();

                            _iBatchCommandService.updateBatchJobStatusByBatchId(batcDto[i], localSessionContext);

                            // The session number and transaction id set during the update are
                            // copied back into webContext, so the next record and later requests
                            // use them.
                            webContext.SessionNbr = localSessionContext.SessionNbr;
                            webContext.TransectionId = localSessionContext.TransectionId;
                        }
                        //Message Status that the job has been deleted successfully
                        appError.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL49));
                    }
                    else if (noOfSelectedInProcessBatches > 0)
                    {
                        // A running batch blocks the whole delete and only shows IRPBILL50; a
                        // deleted one shows IRPBILL51.
                        appError.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL50));
                    }
                    else if (noOfSelectedDeletedBatches > 0)
                    {
                        appError.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL51));
                    }

                }
                else
                {
                    // No checked row means nothing to delete.
                    appError.addAppError(Constants.UtilSettings.ErrorMessages(Constants.ErrorMessages.IRPBILL48));
                }
                // Messages and errors both reach ModelState through setModelErrors, so the success
                // message shows the same way as an error.
                if (Constants.AppUtil.extractMessages(appError) != null || Constants.AppUtil.extractErrors(appError) != null)
                {
                    _CoreUtil.setModelErrors(appError, this.ModelState);
                }
                #endregion(After Reject or Approve)
            }
            // The search screen is returned with the rows refreshed above, including their updated
            // check state.
            return View(DisplayPage.BatchBillingBatchCredential.ToString(), batchBillingModel);
        }

        /// <summary>
        /// Turns each checked grid row back into a BatchDto. The status label is mapped back to a
        /// single character; for example, RUNNING becomes R and DELETED becomes X, which are the
        /// values the delete checks test. A label not listed, such as ALL, leaves a blank status.
        /// </summary>
        private List<BatchDto> ReadFromMainBatchGrid(BatchBillingCredentialVM batchBillingModel)
        {
            List<BatchDto> batcDto = new List<BatchDto>();
            foreach (BatchBillingCredentialVM.BatchBillCredGridVM allRows in batchBillingModel.BatchBillCredGridRows)
            {
                BatchDto batchDtoObj = null;
                if (allRows.allCheckBox == true)
                {

                    batchDtoObj = new BatchDto();

                    batchDtoObj.BATCH_ID = Convert.ToInt32(allRows.BatchId);
                    batchDtoObj.ACCOUNT_NBR = Convert.ToInt32(allRows.AccountNo);
                    batchDtoObj.FL_NBR = Convert.ToInt16(allRows.FleetNo);
                    batchDtoObj.FL_EXP_CCYY = Convert.ToInt16(allRows.FltExpYear);
                    batchDtoObj.FL_EXP_MM = Convert.ToInt16(allRows.FltExpMonth);
                    batchDtoObj.SUP_NBR = Convert.ToInt16(allRows.SuppNo);
                    string stat = allRows.BillingType;
                    char statstat = ' ';
                    switch (stat)
                    {
                        case "PENDING":
                            statstat = 'N';
                            break;
                        case "FAILED":
                            statstat = 'F';
                            break;
                        case "COMPLETED":
                            statstat = 'D';
                            break;
                        case "DELETED":
                            statstat = 'X';
                            break;
                        case "RUNNING":
                            statstat = 'R';
                            break;
                        case "CANCEL BILL":
                            statstat = 'B';
                            break;
                    }
                    batchDtoObj.STATUS = statstat;
                    batchDtoObj.BATCH_ACTION_IND = allRows.ApplicationType;
                    batchDtoObj.SUP_STATUS = allRows.SuppStatus;
                    batchDtoObj.RESTARTABLE = allRows.Restartable ? "Y" : "N";
                    // An empty priority is stored as 0, which the comparer places after all
                    // numbered priorities.
                    if (allRows.Priority != "")
                    {
                        batchDtoObj.PRIORITY = Convert.ToInt32(allRows.Priority);
                    }
                    else
                    {
                        batchDtoObj.PRIORITY = Convert.ToInt32("0");
                    }
                    batcDto.Add(batchDtoObj);
                }
            }
            // List.Sort uses compareBatchDto, so zero priorities sort after numbered ones.
            batcDto.Sort(compareBatchDto);
            return batcDto;
        }

        /// <summary>
        /// Any batch with priority 0 sorts after batches with a numbered priority, and numbered
        /// priorities sort ascending. For example, priorities 3, 0 and 1 come out as 1, 3, 0.
        /// </summary>
        private int compareBatchDto(BatchDto a, BatchDto b)
        {
            if (a.PRIORITY == 0)
            {
                return 1;
            }
            else if (b.PRIORITY == 0)
            {
                return -1;
            }
            else
            {
                return a.PRIORITY.CompareTo(b.PRIORITY);
            }
        }

        [NonAction]
        public ActionResult HandleBatchCredential(IFormCollection incommingFormCollection)
        {
            BatchBillingCredentialVM batchBillingModel = new BatchBillingCredentialVM();
            ActionResult returnActionResult = null;
            /// <summary>
            /// Binding will map the incomming form collection to ViewModel based on name
            /// </summary>
            /// <param name=""></param>
            TryUpdateModelAsync<BatchBillingCredentialVM>(batchBillingModel).Wait();
            /// <summary>
            /// Check the Postback.postback will be true when user perform any button in the screen otherwise false
            /// </summary>
            /// <param name=""></param>
            /// <returns></returns>
            if (IsPostBack)
            {

                /// <summary>
                /// form_button_Name will return the button performed by user
                /// </summary>
                /// <param name=""></param>
                switch (batchBillingModel.form_button_Name)
                {

                    default:

                        break;

                }
            }
            else
            {

                /// <summary>
                /// Page Load 
                /// if Postback is false then Page Load event will be executed
                /// </summary>

            }

            return returnActionResult;
        }

        #endregion Screen Panel

        #region Methods

        /// <summary>
        /// Fills both drop-downs from code tables in the user's language: the billing queue status
        /// from BCSTAT, and the supplement status from SUPPSTS.
        /// </summary>
        private void bindDropDown(BatchBillingCredentialVM batchCredentialgModel)
        {
            //  Get Status 

            Dictionary<string, string> aCodeTable = _iCodeTableQueryService.getAllCodeTable("BCSTAT", base.webContext.UserLanguagePref);
            batchCredentialgModel.BillingQueueStatus = Constants.AppUtil.getSelectListItemsWithOutCode(aCodeTable, false).
                                                                                    ToSelectListItems();



            Dictionary<string, string> aCodeTableSppStatus = _iCodeTableQueryService.getAllCodeTable("SUPPSTS", webContext.UserLanguagePref);
            // Only codes P and C are kept from SUPPSTS, so adding the A entry below cannot collide
            // with an existing key.
            aCodeTableSppStatus = aCodeTableSppStatus.Where(x => StringUtil.equalsIgnoreCaseOr(x.Key, new string[] { "P", "C" })).ToDictionary(x => x.Key, x => x.Value);
            // A is the all-statuses choice, which the search and grid actions translate to an
            // empty filter.
            aCodeTableSppStatus.Add("A", "ALL");
            // Sorting by key gives the order A, C, P, so ALL comes first.
            aCodeTableSppStatus = aCodeTableSppStatus.OrderBy(x => x.Key).ToDictionary(x => x.Key, x => x.Value);
            batchCredentialgModel.SupplementStatus = Constants.AppUtil.getSelectListItemsWithOutCode(aCodeTableSppStatus, false).
                                                                                   ToSelectListItems();

        }


        /// <summary>
        /// JSON endpoint for a server-side DataTables grid. It reads its filters from form fields
        /// named AccountNo, FleetNo, FleetExpYear, SupplementNo, AppType and SupplementStatus, and
        /// returns one page of batch rows.
        /// </summary>
        public ActionResult bindAccountRecordsDisplayGrid(JQueryDataTableParamModel param)
        {
            BatchBillingCredentialVM batchBillingModel = new BatchBillingCredentialVM();

            // Converts the DataTables row offset to a one-based page number. For example, an
            // iDisplayStart of 50 with a BLOCK_SIZE of 25 gives 50 / 25 + 1 = 3.
            int iPageSize = param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE) + 1; // last start / page size + 1
            // Empty form values become -1, and any other value is parsed; Int16.Parse and
            // Convert.ToInt32 throw on non-numeric text.
            int accNo = this.Request.Form["AccountNo"] == "" ? -1 : Convert.ToInt32(this.Request.Form["AccountNo"].ToString());
            short fltNbr = this.Request.Form["FleetNo"] == "" ? Int16.Parse("-1") : Int16.Parse(this.Request.Form["FleetNo"].ToString());
            short fltExp = this.Request.Form["FleetExpYear"] == "" ? Int16.Parse("-1") : Int16.Parse(this.Request.Form["FleetExpYear"].ToString());
            short suppno = this.Request.Form["SupplementNo"] == "" ? Int16.Parse("-1") : Int16.Parse(this.Request.Form["SupplementNo"].ToString());
            string appType = this.Request.Form["AppType"] == "" ? string.Empty : this.Request.Form["AppType"].ToString();
            string suppStatus = this.Request.Form["SupplementStatus"] == "" ? string.Empty : this.Request.Form["SupplementStatus"].ToString();
            string batchType = string.Empty;

            int totalCount = 0;
            int filteredDisplayCount = 0;
            if (webContext.IrpFunction == "BATCH_CREDENTIAL")
            {
                batchType = Constants.BATCH_CREDENTIAL_ACTION;
            }
            else
            {
                batchType = Constants.BATCH_BILLING_ACTION;
            }
            // App type S or A and supplement status A stand for all, so each is sent to the query
            // as an empty filter.
            if (StringUtil.equalsIgnoreCaseOr(appType, new string[] { "S", "A" }))
                appType = "";
            if (StringUtil.equalsIgnoreCaseOr(suppStatus, new string[] { "A" }))
                suppStatus = "";


            // The page number is passed together with the configured block size, and totalCount
            // receives the full match count for the pager.
            List<BatchDto> batchDtos = _iBatchQueryService.fetchBatchRecordsForInterface("BATCH_ID", SortDirection.Ascending, accNo, fltNbr, fltExp, suppno,
               appType, suppStatus, iPageSize, Constants.UtilSettings.BlockSize, batchType, false, ref totalCount);

            filteredDisplayCount = batchDtos.Count;
            // The query is deferred, so the code-table lookup, vehicle count and view-link check
            // run for each row while the JSON result is written.
            IEnumerable<string[]> result =
                from x in batchDtos
                select new string[]{
                    /* set check box as false for the First time*/
                     "",
                     x.ACCOUNT_NBR.ToString(),
                     x.FL_NBR.ToString("000"),
                     x.FL_EXP_CCYY.ToString(),
                     x.FL_EXP_MM.ToString(),
                     x.SUP_NBR.ToString(), 
                     getBatchBillingStatus(x.STATUS.ToString()), 
                     getApplicationType(x.BATCH_ACTION_IND),
                     _iCodeTableQueryService.getCodeTableDesc("SUPPSTS", x.SUP_STATUS, base.webContext.UserLanguagePref), //Support Status
                     _iSupplementQueryService.GetNoOfVehicleInSup(x.ACCOUNT_NBR,x.FL_NBR,x.FL_EXP_CCYY,x.FL_EXP_MM,x.SUP_NBR).ToString(),// No.Of.Vehicle
                     x.STATUS.ToString()=="D" || showViewLink(batchType,x) ?"Y":"N",
                     x.BATCH_ID.ToString()
                };
            // sEcho is echoed back so DataTables can match the response to its request.
            // ClientPaging is true when the total exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                recordsTotal = totalCount,
                recordsFiltered = totalCount,
                aaData = result,
                ClientPaging = totalCount > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });
        }

        /// <summary>
        /// A view link is offered only for credential batches with status F, and only when at least
        /// one vehicle of the supplement has a cab card assigned.
        /// </summary>
        private bool showViewLink(string batchType, BatchDto x)
        {
            bool bResult = false;
            if (batchType == Constants.BATCH_CREDENTIAL_ACTION && x.STATUS.ToString() == "F")
            {
                bResult = _iVehicleQueryService.checkIfAtleastOneVehicleHasBeenAssignedCabcard(x.ACCOUNT_NBR, x.FL_NBR, x.FL_EXP_CCYY, x.FL_EXP_MM, x.SUP_NBR);
            }
            return bResult;
        }

        /// <summary>
        /// BB and BC both display as IRP, and any other non-blank indicator displays as "App Type".
        /// A blank or whitespace-only value is returned unchanged.
        /// </summary>
        private string getApplicationType(string batchActionIndicator)
        {
            if (batchActionIndicator.Trim() != "")
            {
                switch (batchActionIndicator.ToUpper())
                {
                    case "BB":
                        batchActionIndicator = "IRP";
                        break;

                    case "BC":
                        batchActionIndicator = "IRP";
                        break;

                    default:
                        batchActionIndicator = "App Type";
                        break;
                }
            }
            return batchActionIndicator;
        }

        /// <summary>
        /// Maps a single status letter to the grid label, for example R to RUNNING and X to
        /// DELETED. An unknown letter becomes "BILLING TYPE", and a blank value is returned
        /// unchanged.
        /// </summary>
        private string getBatchBillingStatus(string billingStatus)
        {
            if (billingStatus.Trim() != "")
            {
                switch (billingStatus.ToUpper())
                {
                    case "A":
                        billingStatus = "ALL";
                        break;
                    case "P":
                        billingStatus = "PENDING";
                        break;
                    case "F":
                        billingStatus = "FAILED";
                        break;
                    case "C":
                        billingStatus = "COMPLETED";
                        break;
                    case "X":
                        billingStatus = "DELETED";
                        break;
                    case "R":
                        billingStatus = "RUNNING";
                        break;
                    case "B":
                        billingStatus = "CANCEL BILL";
                        break;

                    default:
                        billingStatus = "BILLING TYPE";
                        break;
                }
            }
            return billingStatus;
        }

        /// <summary>
        /// Lists report files for the grid. The IPAddress form field holds either "ViewLog" or a
        /// '#'-separated supplement key of account, fleet, expiry year, expiry month and supplement
        /// number, the same order searchSupplementsFor receives. For a key, the file list is
        /// narrowed to names built from it; for ViewLog, only .txt logs are listed.
        /// </summary>
        public ActionResult ReportDisplayGrid(JQueryDataTableParamModel param)
        {
            string data = this.Request.Form["IPAddress"].ToString();
            string[] splittedData = data.Split('#');
            string logPath = string.Empty;
            #region CabCard
            string filelocation = Constants.ReportFolderPath.IRP.CabCardPdf;
            string shippingDocument = Constants.ReportFolderPath.IRP.ShippingDocument;
            string tearSheetPath = Constants.ReportFolderPath.IRP.TaPdf;
            string mergePdfFile = string.Empty;
            string mergeTearPdfFile = string.Empty;

            #endregion CabCard
            // A local list collects the files for this request.
            List<FileInfo> reportFilesList = new List<FileInfo>();
            FileInfo[] reportFilesArray = null;
            string Reportpath = Constants.UtilSettings.OutPutPath;
            string printFileResult = string.Empty;
            List<McsIrCredAssignDto> lstMcsIrCredAssignDto = null;
            // The log folder is chosen by IRP function, and both logFilePath and logPath start
            // with it.
            if (webContext.IrpFunction == "BATCH_CREDENTIAL")
            {
                logFilePath = Reportpath + "BatchCredential";
                logPath = logFilePath;
            }
            else
            {
                logFilePath = Reportpath + "BatchBilling";
                logPath = logFilePath;
            }



            // Everything in this block runs only for a supplement key; in ViewLog mode the
            // credential list stays null and logPath keeps the log folder.
            if (splittedData[0] != "ViewLog")
            {
                #region Cabcard
                // fetch cabinet
                lstMcsIrCredAssignDto = _iMcsIrCredAssignQueryService.getMcsIrCredAssignDtoList(StringUtil.ConvertToInt(splittedData[0]), (Int16)StringUtil.ConvertToInt(splittedData[1]), (Int16)StringUtil.ConvertToInt(splittedData[2]), (Int16)StringUtil.ConvertToInt(splittedData[3]), (Int16)StringUtil.ConvertToInt(splittedData[4]), 0);
                // Only cab card documents with a document reference and an active, intermediate or
                // not-eligible-to-print status are kept.
                if (lstMcsIrCredAssignDto != null)
                {
                    lstMcsIrCredAssignDto = lstMcsIrCredAssignDto.Where(a => StringUtil.equalsIgnoreCaseOr(a.Status, new string[] { Constants.CredentialDocumentStatus.Active, Constants.CredentialDocumentStatus.Intermediate, Constants.CredentialDocumentStatus.NotEligibleToPrint })
                        && StringUtil.isNotBlank(a.DocRefNbr) && a.DocType.Equals(Constants.CredentialDocumentTypes.CABCARD)).ToList();
                }

                // Merged cab card PDFs are read from the MergedFiles folder under the current
                // directory.
                string pdfFilesLocation = Constants.UtilSettings.CurrentDirectory + "/BatchCredential" + "/MergedFiles/";
                List<string> lstCabinetDocumentId = lstMcsIrCredAssignDto.Select(x => x.DocRefNbr).ToList();
                SupplementDto supplementDto = _iBillingQueryService.searchSupplementsFor(StringUtil.ConvertToInt(splittedData[0]), (Int16)StringUtil.ConvertToInt(splittedData[1]), (Int16)StringUtil.ConvertToInt(splittedData[2]), (Int16)StringUtil.ConvertToInt(splittedData[3]), (Int16)StringUtil.ConvertToInt(splittedData[4]));
                if (webContext.IrpFunction == "BATCH_CREDENTIAL")
                {
                    // Builds a merge file name from the key with leading zeros trimmed, the
                    // supplement's FinancialTrans and the current time, then passes it with the
                    // document references to mergePdfFiles.
                    string mergedFileExpectedFromCabinet = "IRP_CAB_CARDS_" + splittedData[0].TrimStart('0') + "." + splittedData[1].TrimStart('0') + "." + splittedData[2].TrimStart('0') + "." + splittedData[3].TrimStart('0') + "." + (splittedData[4].TrimStart('0') == String.Empty ? "0" : splittedData[4].TrimStart('0')) + "." + supplementDto.FinancialTrans.ToString() + "." + DateTime.Now.ToString("dd-MM-yyyy-HH-mm-ss");
                    mergedFileExpectedFromCabinet = Constants.AppUtil.getReportFileName(mergedFileExpectedFromCabinet, IFTAConstants.CredentialFileSuffix.PDF);
                    // Leading zeros are trimmed from each key part, and an all-zero supplement
                    // becomes "0". For example, parts 0123, 007, year, 03 and 000 give "123.7.",
                    // then the year, then ".3.0.", then the FinancialTrans value.
                    mergePdfFile = splittedData[0].TrimStart('0') + "." + splittedData[1].TrimStart('0') + "." + splittedData[2].TrimStart('0') + "." + splittedData[3].TrimStart('0') + "." + (splittedData[4].TrimStart('0') == String.Empty ? "0" : splittedData[4].TrimStart('0')) + "." + supplementDto.FinancialTrans.ToString();
                    printFileResult = Constants.AppUtil.mergePdfFiles(lstCabinetDocumentId, pdfFilesLocation, mergedFileExpectedFromCabinet, false);
                }
                else
                {
                    // For billing, the name filter ends with InvoiceNbrInd, with its leading zeros
                    // trimmed, instead of FinancialTrans.
                    mergePdfFile = splittedData[0].TrimStart('0') + "." + splittedData[1].TrimStart('0') + "." + splittedData[2].TrimStart('0') + "." + splittedData[3].TrimStart('0') + "." + (splittedData[4].TrimStart('0') == String.Empty ? "0" : splittedData[4].TrimStart('0')) + "." + supplementDto.InvoiceNbrInd.ToString().TrimStart('0');
                }

                if (webContext.IrpFunction == "BATCH_CREDENTIAL" && !Constants.IsTAGenerateFromInvoice)
                {
                    // The tear sheet filter is the same key without the trailing value, so it also
                    // matches names carrying any financial transaction.
                    mergeTearPdfFile = splittedData[0].TrimStart('0') + "." + splittedData[1].TrimStart('0') + "." + splittedData[2].TrimStart('0') + "." + splittedData[3].TrimStart('0') + "." + (splittedData[4].TrimStart('0') == String.Empty ? "0" : splittedData[4].TrimStart('0'));
                }


                // Billing keeps reading the log folder; credential reads the MergedFiles folder
                // instead.
                if (webContext.IrpFunction != "BATCH_CREDENTIAL" && logFilePath != "")
                {
                    logPath = logFilePath;
                }
                else if (webContext.IrpFunction == "BATCH_CREDENTIAL" && pdfFilesLocation != "")
                {
                    logPath = pdfFilesLocation;
                }
                #endregion
            }


            // Files are gathered recursively, and only when the folder exists.
            if (logPath != "")
            {
                DirectoryInfo dirInfoPdf = new DirectoryInfo(logPath);
                if (dirInfoPdf.Exists)
                    getFiles(reportFilesList, dirInfoPdf, data);
            }
            // Credential requests for a supplement also read the shipping document folder.
            if (webContext.IrpFunction == "BATCH_CREDENTIAL" && !StringUtil.equalsIgnoreCase(splittedData[0], "ViewLog"))
            {

                if (shippingDocument != "")
                {
                    DirectoryInfo dirInfoPdf = new DirectoryInfo(shippingDocument);
                    if (dirInfoPdf.Exists)
                        getFiles(reportFilesList, dirInfoPdf, data);
                }
            }
            // Tear sheet PDFs are added only when TA documents are not generated from the invoice.
            if (webContext.IrpFunction == "BATCH_CREDENTIAL" && !StringUtil.equalsIgnoreCase(splittedData[0], "ViewLog") && !Constants.IsTAGenerateFromInvoice)
            {
                if (tearSheetPath != "")
                {
                    DirectoryInfo dirInfoPdf = new DirectoryInfo(tearSheetPath);
                    if (dirInfoPdf.Exists)
                        getFiles(reportFilesList, dirInfoPdf, data);
                }
            }
            // Empty files are dropped before sorting and filtering.
            reportFilesList.RemoveAll(f => f.Length == 0);
            reportFilesArray = reportFilesList.ToArray();
            // The comparison runs f2 before f1, so the newest files come first.
            Array.Sort(reportFilesArray, (f1, f2) => f2.CreationTime.CompareTo(f1.CreationTime));
            if (!StringUtil.equalsIgnoreCase(splittedData[0], "ViewLog") && !Constants.IsTAGenerateFromInvoice && webContext.IrpFunction == "BATCH_CREDENTIAL")
            {
                // Credential without invoice-generated TA keeps PDFs whose names contain either
                // the merge key or the tear sheet key.
                reportFilesArray = reportFilesArray.Where(a => (a.Name.Contains(mergePdfFile) || a.Name.Contains(mergeTearPdfFile)) && a.Name.EndsWith(".pdf")).ToArray();
            }
            else if (!StringUtil.equalsIgnoreCase(splittedData[0], "ViewLog"))
            {
                // Every other supplement request keeps files whose names contain the merge key.
                reportFilesArray = reportFilesArray.Where(a => a.Name.Contains(mergePdfFile)).ToArray();
            }
            else
            {
                // ViewLog keeps only .txt files, compared without regard to case.
                reportFilesArray = reportFilesArray.Where(a => StringUtil.equalsIgnoreCase(a.Extension, ".txt")).ToArray();
            }
            if (lstMcsIrCredAssignDto != null)
            {
                foreach (McsIrCredAssignDto mcsIrCredAssign in lstMcsIrCredAssignDto)
                {
                    // Every filtered credential document is marked Printed and stamped with the
                    // current user and time. This update runs each time a supplement's list is
                    // requested.
                    mcsIrCredAssign.LastUpdUserid = webContext.UserId;
                    mcsIrCredAssign.LastUpdTs = DateTime.Now;
                    mcsIrCredAssign.Status = Constants.CredentialDocumentStatus.Printed;
                    _iMcsIrCredAssignCommandService.updateMcsIrCredAssignDto(mcsIrCredAssign);
                }
            }
            // Each row holds the file name, the URL-encoded result of getZenleVikForUrl for the
            // full path, and the same result unencoded. This query is also deferred until the JSON
            // is written.
            var result = from x in reportFilesArray
                         select new string[]{
                    x.Name,

                    HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(x.FullName)).ToString(),
                     _serviceUtil.getZenleVikForUrl(x.FullName).ToString()
                };
            // Both record counts are sent as zero, and all matching files go in aaData in one
            // response.
            return Json(new
            {
                sEcho = param.sEcho,
                recordsTotal = 0,
                recordsFiltered = 0,
                aaData = result

            });
        }
        /// <summary>
        /// Accepts a path only if its full form lies inside one of the report folders this
        /// controller lists from. Empty or unresolvable paths and any exception give false.
        /// </summary>
        private bool isInReportFolder(string filePath)
        {
            if (string.IsNullOrEmpty(filePath))
                return false;
            try
            {
                // GetFullPath resolves relative segments such as "..", so the prefix test below
                // sees the real target.
                string fullPath = Path.GetFullPath(filePath);
                // These are the same folders ReportDisplayGrid reads: both log folders, the
                // MergedFiles folder, shipping documents and TA PDFs.
                string[] folders = { Constants.UtilSettings.OutPutPath + "BatchCredential", Constants.UtilSettings.OutPutPath + "BatchBilling",
                    Constants.UtilSettings.CurrentDirectory + "/BatchCredential" + "/MergedFiles/",
                    Constants.ReportFolderPath.IRP.ShippingDocument, Constants.ReportFolderPath.IRP.TaPdf };
                foreach (string folder in folders)
                {
                    if (string.IsNullOrEmpty(folder))
                        continue;
                    string root = Path.GetFullPath(folder);
                    // Adding a trailing separator stops a sibling such as BatchBilling2 from
                    // matching the BatchBilling root.
                    if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
                        root += Path.DirectorySeparatorChar;
                    // The prefix test ignores case.
                    if (fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase))
                        return true;
                }
            }
            catch
            {
                return false;
            }
            return false;
        }

        /// <summary>
        /// Adds every file in the folder, then walks each subfolder depth-first. A folder named
        /// exactly SFTP is skipped, and the name comparison is case-sensitive.
        /// </summary>
        private void getFiles(List<FileInfo> reportFilesList, DirectoryInfo dirInfoPdf, string data)
        {
            FileInfo[] files = null;

            files = dirInfoPdf.GetFiles("*.*");
            if (files != null)
                reportFilesList.AddRange(files);
            DirectoryInfo[] subDirs = dirInfoPdf.GetDirectories();
            foreach (DirectoryInfo dir in subDirs)
            {
                if (dir.Name != "SFTP")
                {
                    getFiles(reportFilesList, dir, data);
                }
            }

        }
        /// <summary>
        /// Opens one report from the grid. The posted path goes through getCelticDecryptionForUrl,
        /// and an empty JSON string is returned when the result lies outside the report folders.
        /// </summary>
        public JsonResult ReportDisplayGridSelect(string reportPath)
        {
            string title = "IRP Batch Reports";
            string fileName = null;
            string filePath = _serviceUtil.getCelticDecryptionForUrl(reportPath);
            if (!isInReportFolder(filePath))
                return Json(string.Empty);
            // ShowOrPrintReport is called in mode D and sets fileName through its out parameter.
            _CoreUtil.ShowOrPrintReport(filePath, title, "D", Constants.UtilSettings.AppUrl, out fileName, webContext);
            // The opening and closing script tags are removed, so the JSON carries only the inner
            // text.
            fileName = fileName.Replace("<script language='javascript' type='text/javascript'>", "").Replace("</script>", "");
            return Json(fileName);
        }

        /// <summary>
        /// The message goes on webContext.AppErrors instead of ModelState, because the response is
        /// a redirect and not a rendered view.
        /// </summary>
        public ActionResult setMessageAfterSuccesfullyCalledPerformingBatchBilling(BatchBillingCredentialVM batchBillingModel)
        {
            if (webContext.IrpFunction == "BATCH_CREDENTIAL")
            {
                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPCRED23));
            }
            else
            {
                webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL58));
            }
            // Redirects to the General controller's ProcessRequest with the Home page.
            return RedirectToAction("ProcessRequest", "General", new { displayPage = DisplayPage.Home });
        }

        /// <summary>
        /// Deletes one or more listed reports. The input is '#'-separated, and each entry is
        /// URL-decoded and passed through getCelticDecryptionForUrl before the folder check.
        /// </summary>
        public JsonResult deleteReports(string reportPath)
        {
            int fileCount = 0;
            bool irpStatus = true;
            AppErrors appErrors = new AppErrors();
            if (isNotBlank(reportPath))
            {
                string[] reportPathSplit = reportPath.Split('#');
                foreach (string path in reportPathSplit)
                {
                    FileInfo file = null;
                    string decodedReportPath = HttpUtility.UrlDecode(path);
                    string finalPath = _serviceUtil.getCelticDecryptionForUrl(decodedReportPath);
                    // A path outside the report folders adds GEN1289, is skipped, and keeps the
                    // success message from being added.
                    if (!isInReportFolder(finalPath))
                    {
                        irpStatus = false;
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1289));
                        continue;
                    }
                    file = new FileInfo(finalPath);
                    try
                    {
                        if (file != null)
                        {
                            // The count goes up before Delete, for each path that passed the
                            // folder check.
                            fileCount++;
                            file.Delete();
                        }
                    }
                    catch
                    {
                        // A failed delete adds GEN1289, and processing carries on with the next
                        // path.
                        irpStatus = false;
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1289));
                    }
                }
            }
            else
            {
                // An empty request deletes nothing and reports IRPBILL48.
                irpStatus = false;
                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL48));
            }
            // The success message carries the file count and is added only when every entry
            // passed.
            if (irpStatus) appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBATCH22, new string[] { fileCount.ToString() }));

            // All collected messages are returned as one string under output.
            return Json(new { output = Constants.AppUtil.extractString(appErrors) });
        }
        #endregion Methods
    }
}
