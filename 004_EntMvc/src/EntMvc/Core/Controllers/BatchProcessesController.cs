/*
 * Serves three batch-process screens: a run page (the EntBatchProcesses view over BatchProcessVM),
 * an inquiry page (BatchProcessInquiry) and a detail view (BatchProcessView). ProcessRequest picks
 * a handler from the DisplayPage value. Each handler binds the posted form into a fresh view model
 * and branches on the pressed button in form_button_Name, or builds the default page on a first
 * load. The view models are recreated on every request, so drop-down lists and the required and
 * disabled field lists are rebuilt on every round trip by the bind and set helpers. Grid rows come
 * from separate JSON actions that return DataTables-style payloads (sEcho, totals, aaData), and
 * file grids are built by walking output folders chosen by batch code.
 */
#nullable enable

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using EntMvc.Core.ActionFilters;
using EntServiceLayer.Standard.Service.ICommand;
using EntServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Mvc.TagHelpers;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.AspNetCore.Razor.Runtime.TagHelpers;
using Microsoft.Extensions.Options;
using Unity;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.EntBatchProcesses;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.ControllerConstants;

namespace EntMvc.Core.Controllers
{
    [SecurityURlCopyValidateAttribute("BatchProcessInquiry")]
    public partial class BatchProcessesController : BaseController
    {
        #region Variables
        /// <summary>
        /// Services and helpers injected through the constructor and held for the life of the
        /// controller instance. Of the batch services shown here, the command service is used only
        /// to update a batch's status. The query service supplies batch headers, batch detail rows
        /// and the paged inquiry data set.
        /// </summary>
        private readonly IEntOnlineBatchProcesssCommandService _entOnlineBatchProcesssCommandService;
        private readonly IEntOnlineBatchProcesssQueryService _entOnlineBatchProcesssQueryService;
        /// <summary>
        /// Used only when the PERMIT_CVIEW_DAILY batch is picked, to fetch the starting date that
        /// pre-fills the From/To range.
        /// </summary>
        private readonly IPermitDriverDailyQueryService _permitDriverDailyQueryService;
        private readonly ServiceUtil _ServiceUtil;
        private readonly IMcsSessionActivityCommandService _mcsSessionActivityCommandService;
        /// <summary>
        /// Supplies both single descriptions and whole code tables, keyed by table name (ENTBATCH,
        /// BATCSTAT, OPRMODE and so on) and the user's language preference. Every drop-down and
        /// every code-to-text conversion in this controller goes through it.
        /// </summary>
        private readonly ICodeTableQueryService _CodeTableQueryService;
        private readonly ICdLocationQueryService _CdLocationQueryService;
        private readonly PageControllerForEnterprise _PageControllerForEnterprise;
        private readonly ICoreUtil _CoreUtil;
        /// <summary>
        /// Used only to compute client element ids from model property expressions, for the inquiry
        /// page's focus target and its list of required fields.
        /// </summary>
        private readonly IHtmlHelper<BatchProcessInquiryVM> _HtmlHelperBatchProcessInquiryVM;
        private static AppLogger logger = new AppLogger(typeof(BatchProcessesController));
        /// <summary>
        /// Hides the base class's static ControllerName with the route name of this controller.
        /// Because static members are resolved by the type named in the call, code that reads
        /// BaseController.ControllerName still gets the base value, not this one.
        /// </summary>
        public static new string ControllerName
        {
            get
            {
                return "BatchProcesses";
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Most arguments are forwarded to BaseController. serviceUtil and
        /// mcsSessionActivityCommandService go both to the base and into this class's own fields,
        /// so either reference reaches the same instances.
        /// </summary>
        public BatchProcessesController(IEntOnlineBatchProcesssCommandService entOnlineBatchProcesssCommandService,
            IEntOnlineBatchProcesssQueryService entOnlineBatchProcesssQueryService,
            IPermitDriverDailyQueryService permitDriverDailyQueryService,
            ServiceUtil serviceUtil,
            IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            ICodeTableQueryService codeTableQueryService,
            ICdLocationQueryService cdLocationQueryService,
            PageControllerForEnterprise pageControllerForEnterprise,
            IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator,
            ICompositeViewEngine compositeViewEngine, IModelMetadataProvider modelMetadataProvider,
            IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor,
            IOptions<MvcViewOptions> options, ICoreUtil coreUtil
            , IHtmlHelper<BatchProcessInquiryVM> htmlHelperBatchProcessInquiryVM, IWebHostEnvironment webHostEnvironment)
           : base(serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _CodeTableQueryService = codeTableQueryService;
            _entOnlineBatchProcesssCommandService = entOnlineBatchProcesssCommandService;
            _entOnlineBatchProcesssQueryService = entOnlineBatchProcesssQueryService;
            _permitDriverDailyQueryService = permitDriverDailyQueryService;
            _ServiceUtil = serviceUtil;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _CdLocationQueryService = cdLocationQueryService;
            _PageControllerForEnterprise = pageControllerForEnterprise;
            _CoreUtil = coreUtil;
            _HtmlHelperBatchProcessInquiryVM = htmlHelperBatchProcessInquiryVM;
        }
        #endregion

        /// <summary>
        /// Backing table for RunAsyncronously, keyed by batch process code. It starts empty and is
        /// filled lazily by the property getter.
        /// </summary>
        private Dictionary<string, bool> runAsyncronously = new Dictionary<string, bool>();

        public Dictionary<string, bool> RunAsyncronously
        {
            get
            {
                // Filled on the first read while empty, so each controller instance builds its own
                // table once. Dictionary.Add throws ArgumentException on a repeated key, so two
                // EntBatchProcessCode constants sharing a value would make the first read fail.
                // Codes not listed (for example INTERNET_CASH_DRAWER) are absent, so look them up
                // with TryGetValue; the indexer throws KeyNotFoundException.
                if (runAsyncronously.Count == 0)
                {
                    runAsyncronously.Add(EntBatchProcessCode.PEOPLESOFT_BATCH, true);
                    runAsyncronously.Add(EntBatchProcessCode.UPLOAD_CENSUS_FILE, true);
                    runAsyncronously.Add(EntBatchProcessCode.UPLOAD_CARRIER_AND_VEHICLE_FILE, true);
                    runAsyncronously.Add(EntBatchProcessCode.AP_BATCH, true);
                    runAsyncronously.Add(EntBatchProcessCode.IFTA_CRDT_RMV, true);
                    // ALERT_NOTIFICATION is the only listed code mapped to false; every other
                    // entry is true.
                    runAsyncronously.Add(EntBatchProcessCode.ALERT_NOTIFICATION, false);
                    runAsyncronously.Add(EntBatchProcessCode.CREATE_EXTERNAL_USER, true);
                    runAsyncronously.Add(EntBatchProcessCode.MINIMUM_ESCROW_NOTIFICATION, true);
                    runAsyncronously.Add(EntBatchProcessCode.INTERNET_CARD_PAYMENT_COMPLETION, true);
                    runAsyncronously.Add(EntBatchProcessCode.PAYMENT_RECEIPT_FINANCIAL_INTERFACE, true);
                    runAsyncronously.Add(EntBatchProcessCode.PERMIT_RENEWAL_NOTICE, true);
                    runAsyncronously.Add(EntBatchProcessCode.PERMIT_CVIEW_DAILY, true);
                    runAsyncronously.Add(EntBatchProcessCode.PERMIT_CVIEW_BASELINE, true);
                    runAsyncronously.Add(EntBatchProcessCode.EMAIL_BLAST, true);
                    runAsyncronously.Add(EntBatchProcessCode.RESUBMIT_PAID_TRANSACTION, true);
                    runAsyncronously.Add(EntBatchProcessCode.REFUND_BATCH_PROCESS, true);
                    runAsyncronously.Add(EntBatchProcessCode.REFUND_OSS_BATCH_PROCESS, true);
                    runAsyncronously.Add(EntBatchProcessCode.CART_CLEANUP_PREVIOUS_DT, true);
                }
                return runAsyncronously;
            }
        }

        /// <summary>
        /// Single entry point for the three pages. The filter type is resolved from the dependency
        /// injection container for each request. The switch sends each DisplayPage to exactly one
        /// handler, and any other page value makes the method return null.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection
           , DisplayPage displayPage)
        {
            switch (displayPage)
            {
                case DisplayPage.BatchProcessInquiry:
                    return HandleBatchProcess(incommingFormCollection);
                case DisplayPage.InqBatchProcess:
                    return HandleBatchProcessInquiry(incommingFormCollection);
                case DisplayPage.BatchProcessView:
                    return HandleBatchProcessView(incommingFormCollection);
                default:
                    return null;
            }
        }

        #region Controller Actions
        /// <summary>
        /// Detail page for one batch. On a post back only the Close button produces a result. On a
        /// first load the encrypted "id" query value is decrypted into a batch id, and the header
        /// and activity rows for that batch fill a read-only model.
        /// </summary>
        [NonAction]
        private ActionResult HandleBatchProcessView(IFormCollection incomingFormCollection)
        {
            BatchProcessInquiryVM model = new BatchProcessInquiryVM();
            ActionResult actionResult = null;
            // Blocks on the asynchronous model binder to fill the new model from the request. The
            // boolean result is discarded, so binding problems surface only in ModelState.
            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    // Back leaves actionResult null, and so does any button not listed. In those
                    // cases the method returns null.
                    case Buttons.Back:
                        break;
                    case Buttons.Close:
                        actionResult = BatchProcessView_Close(model, incomingFormCollection);
                        break;
                }
                return actionResult;
            }
            else
            {
                string encryptId = Constants.AppUtil.getQueryStringValue("id");
                string search = Constants.AppUtil.getQueryStringValue("search");

                TryUpdateModelAsync(model).Wait();
                if (StringUtil.isNotBlank(encryptId))
                {
                    // The decrypted text is split on "##" with empty pieces dropped, and the first
                    // piece is taken as the batch id. For example, a decrypted value of "57##x"
                    // gives the pieces "57" and "x", so batchId is 57. A non-numeric first piece
                    // makes Convert.ToInt32 throw FormatException.
                    string getKeyVale = _ServiceUtil.getCelticDecryptionForUrl(encryptId);
                    var getKeyArray = getKeyVale.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
                    if (getKeyArray != null && getKeyArray.Length > 0)
                    {
                        int batchId = Convert.ToInt32(getKeyArray[0]);
                        OnlineBatchProcessDto onlineBatchProcessDto = new OnlineBatchProcessDto();
                        onlineBatchProcessDto.setBatchId(batchId);
                        // Only the id is meant to select the batch here. The code is set to an
                        // empty string rather than left at its default value.
                        onlineBatchProcessDto.setBatchCode("");
                        List<OnlineBatchProcessDto> allBatcDetails = _entOnlineBatchProcesssQueryService.getBatchProcessDtos(onlineBatchProcessDto);
                        var batchDetailDto = _entOnlineBatchProcesssQueryService.getBatchProcessDetailDtos(batchId);
                        model.BatchId = batchId;
                        // Indexing the first element assumes the batch exists: an empty result
                        // list throws ArgumentOutOfRangeException here. The shown code is the raw
                        // code, a hyphen and its ENTBATCH description; for example code "AB" with
                        // description "Cart" becomes "AB-Cart".
                        model.BatchCode = allBatcDetails[0].getBatchCode().ToString() + "-" + _CodeTableQueryService.getCodeTableDesc("ENTBATCH", allBatcDetails[0].getBatchCode().ToString(), webContext.UserLanguagePref);
                        model.Status = _CodeTableQueryService.getCodeTableDesc("BATCSTAT", allBatcDetails[0].getStatus(), webContext.UserLanguagePref);
                        Dictionary<string, string> allBatchStatus = _CodeTableQueryService.getAllCodeTable("BATCSTAT", webContext.UserLanguagePref);
                        // The full status list is bound even though this page only displays one
                        // status. Status itself holds the description text, not the code.
                        model.StatusList = Constants.AppUtil.getSelectListItemsWithCode(allBatchStatus, true, "").ToSelectListItems();
                        model.RunFrmDate = StringUtil.DateTimeToString(allBatcDetails[0].getStartTs());
                        model.RunToDate = StringUtil.DateTimeToString(allBatcDetails[0].getEndTs());
                        // The header's workstation id fills the model's IPAddress. The header's IP
                        // address field is read separately below and treated as the processing
                        // mode.
                        model.IPAddress = allBatcDetails[0].getWorkStationId();
                        model.CreateUserId = allBatcDetails[0].getCreateUserId();
                        model.LastUpdUserId = allBatcDetails[0].getLastUpdUserId();
                        model.LastUpdTimestamp = StringUtil.DateTimeToString(allBatcDetails[0].getLastUpdTs());
                        // The value is treated as "subProcess#mode". It must not be null, because
                        // Contains is called on it directly.
                        string procMode = allBatcDetails[0].getIPAddress();
                        if (procMode.Contains('#'))
                        {
                            // For codes other than EMAIL_BLAST, the value is split on '#' into sub
                            // process (part 0) and mode (part 1). For example, "S1#M2" gives
                            // subBatchProcess "S1" and procesMode "M2", and with "S1#M2#X" the
                            // third part is ignored. EMAIL_BLAST keeps the whole string as the
                            // mode and no sub process.
                            if (!StringUtil.equalsIgnoreCase(allBatcDetails[0].getBatchCode().ToString(), EntBatchProcessCode.EMAIL_BLAST))
                            {
                                model.subBatchProcess = procMode.Split('#')[0];
                                model.procesMode = procMode.Split('#')[1];
                            }
                            else
                            {
                                model.subBatchProcess = string.Empty;
                                model.procesMode = procMode;
                            }
                        }
                        else
                        {
                            // Without a '#' separator, both the sub process and the mode are left
                            // empty, whatever the stored value was.
                            model.subBatchProcess = string.Empty;
                            model.procesMode = string.Empty;
                        }

                        // The activity rows are attached to the model here. The same rows are also
                        // served as JSON by fillViewGrid, which the page can call with the batch
                        // id.
                        model.BatchProcessDetailList = batchDetailDto;
                    }
                }
                // Reached as well when the id is blank or decrypts to no pieces; the view then
                // shows only what binding put into the model.
                return View(DisplayPage.BatchProcessView.ToString(), model);
            }
        }

        /// <summary>
        /// Run page. Every request first binds the model and works out IsAdminRole. A post back
        /// then dispatches on the button; a first load either shows the default page or, when an
        /// "id" query value is present, returns a file.
        /// </summary>
        [NonAction]
        public ActionResult HandleBatchProcess(IFormCollection incommingFormCollection)
        {
            BatchProcessVM model = new BatchProcessVM();
            ActionResult actionResult = null;

            TryUpdateModelAsync(model).Wait();
            // IsAdminRole is true when the user's role matches any entry of the comma-separated
            // AdminRoles setting. For example, with the setting "ADM,SUP" and role "SUP", the flag
            // is true.
            if (StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.AdminRoles.Split(',').ToArray()))
                model.IsAdminRole = true;
            else
                model.IsAdminRole = false;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    // SuspendCheck is the post made when the batch drop-down changes. The page is
                    // rebuilt for the newly selected code. For the two upload codes the result is
                    // replaced by the file view (isreport false), which leaves PrevButton set to
                    // ViewFiles.
                    case Buttons.SuspendCheck:
                        actionResult = HandleDorpDownListForReport(model);
                        if (model.BatchProcess != null)
                        {
                            if (model.BatchProcess.Equals(EntBatchProcessCode.UPLOAD_CENSUS_FILE) ||
                                model.BatchProcess.Equals(EntBatchProcessCode.UPLOAD_CARRIER_AND_VEHICLE_FILE))
                            {
                                actionResult = BatchProcess_ViewReports(model, incommingFormCollection, false);
                            }
                        }
                        break;
                    case Buttons.Save:
                        actionResult = BatchProcess_Proceed(model, incommingFormCollection);
                        break;
                    case Buttons.Quit:
                        actionResult = BatchProcess_Quit(model, incommingFormCollection);
                        break;
                    case Buttons.Refresh:
                        // Refresh ignores everything that was posted and builds the page from an
                        // empty model. The default batch code and the user's location come back.
                        actionResult = BatchProcess_Refresh(new BatchProcessVM(), incommingFormCollection);
                        break;
                    // Print has no handling, so like any unlisted button it falls through and the
                    // method returns null.
                    case Buttons.Print:
                        break;
                    case Buttons.Report:
                        actionResult = BatchProcess_ViewReports(model, incommingFormCollection, true);
                        break;
                    case Buttons.DeleteFile:
                        actionResult = BatchProcess_Delete(model, incommingFormCollection);
                        break;
                    case Buttons.UpdateMachine:
                        actionResult = serviceProviderProcessChange(model);
                        break;
                }
            }
            else
            {

                // A first load without an "id" query value shows the default page with
                // CART_CLEANUP_PREVIOUS_DT selected.
                if (Constants.AppUtil.getQueryStringValue("id") == null)
                {

                    actionResult = BatchProcess(model);
                    return actionResult;

                }
                else
                {

                    string batchecryptId = Constants.AppUtil.getQueryStringValue("id");


                    TryUpdateModelAsync(model).Wait();
                    // When the value is not blank, it is handed to File unchanged as a virtual
                    // file path with content type application/text. A blank value falls through to
                    // the plain page view below.
                    if (StringUtil.isNotBlank(batchecryptId))
                    {

                        return this.File(batchecryptId, "application/text");
                    }
                }
                return View("EntBatchProcesses", model);
            }
            return actionResult;
        }
        /// <summary>
        /// Reacts to a change of the service-provider process. "RN" (listed as Reminder Notice)
        /// forces report mode "REP" and "US" (Update Status) forces "UPD", and both lock the
        /// report-mode field. Any other value, including none, resets the mode to "REP" with the
        /// field enabled.
        /// </summary>
        [NonAction]
        public ActionResult serviceProviderProcessChange(BatchProcessVM model)
        {
            // Clearing ModelState makes the HTML helpers render the values assigned below instead
            // of the posted ones. Without it the forced reportMode would not show.
            ModelState.Clear();
            bindAllDropDowns(model);
            setRequiredProp(model);
            List<string> _disabledProp = new List<string>();
            if (model.srvcProcess == "RN")
            {
                model.reportMode = "REP";
                _disabledProp.Add("reportMode");
                model.setDisableProp(_disabledProp);
            }
            else if (model.srvcProcess == "US")
            {
                model.reportMode = "UPD";
                _disabledProp.Add("reportMode");
                model.setDisableProp(_disabledProp);
            }
            else
            {
                model.reportMode = "REP";
                // _disabledProp is a new, empty list at this point, so Remove does nothing. The
                // list passed on is empty and no field is disabled.
                _disabledProp.Remove("reportMode");
                model.setDisableProp(_disabledProp);
            }
            // The service location is always reset to the signed-in user's location on this path.
            model.SrvLocation = webContext.LocId;
            return View("EntBatchProcesses", model);
        }
        /// <summary>
        /// Inquiry page: a post back dispatches on the button to search, report, log, delete or
        /// quit, and a first load shows the default inquiry form.
        /// </summary>
        [NonAction]
        public ActionResult HandleBatchProcessInquiry(IFormCollection incommingFormCollection)
        {
            BatchProcessInquiryVM model = new BatchProcessInquiryVM();
            ActionResult actionResult = null;

            TryUpdateModelAsync(model).Wait();
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.Save:
                        actionResult = BatchProcessInquiry_Proceed(model, incommingFormCollection);
                        break;
                    case Buttons.Quit:
                        actionResult = BatchProcessInquiry_Quit();
                        break;
                    case Buttons.Refresh:
                        actionResult = BatchProcessInquiry_Refresh(model, incommingFormCollection);
                        break;
                    case Buttons.Report:
                        actionResult = BatchProcessInquiry_ViewReports(model, incommingFormCollection, true);
                        break;
                    case Buttons.Log:
                        actionResult = BatchProcessInquiry_ViewLog(model, incommingFormCollection);
                        break;
                    case Buttons.DeleteFile:
                        actionResult = BatchProcessInquiry_Delete(model, incommingFormCollection);
                        break;
                }
            }
            else
            {
                // The bound model is discarded here because BatchProcessInquiry always builds a
                // fresh default model.
                actionResult = BatchProcessInquiry(model);
                return actionResult;
            }
            return actionResult;
        }

        /// <summary>
        /// Sends the user to the batch inquiry page through the enterprise page controller. The
        /// target page key is encrypted with _ServiceUtil before it is passed on.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcess_BatchInquiry(BatchProcessInquiryVM model, IFormCollection incommingFormCollection)
        {
            ActionResult actionResult = null;
            actionResult = _PageControllerForEnterprise.redirectToPage(_ServiceUtil.getCelticEncrypted("~BATCH INQUIRY"), "ENT", false, false);
            return actionResult;
        }

        #endregion

        #region Private Methods

        #region Actions

        #region BatchProcess_Delete

        /// <summary>
        /// Deletes the files checked in the run page's file grid. Each checked row posts a key
        /// containing "BatchFileList" and "isSelect" and a matching "FullName" key. For example,
        /// "BatchFileList[2].isSelect" pairs with "BatchFileList[2].FullName", whose value is
        /// URL-decoded twice and then decrypted to get the path.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcess_Delete(BatchProcessVM model, IFormCollection incommingFormCollection)
        {
            ModelState.Clear();
            AppErrors errors = new AppErrors();
            int count = 0;
            foreach (string key in incommingFormCollection.Keys)
            {
                if (key.Contains("BatchFileList") && key.Contains("isSelect"))
                {
                    bool IsCheked = Convert.ToBoolean(incommingFormCollection[key]);
                    if (IsCheked)
                    {
                        string replaceKey = key.Replace("isSelect", "FullName");
                        string path = Convert.ToString(incommingFormCollection[replaceKey]);
                        string encryptFilePath = _ServiceUtil.getCelticDecryptionForUrl(HttpUtility.UrlDecode(HttpUtility.UrlDecode(path)));
                        try
                        {
                            FileInfo fileInfo = null;
                            fileInfo = new FileInfo(encryptFilePath);
                            // count is raised before Delete and lowered again in the catch, so
                            // after the loop it equals the deletes that did not throw.
                            // FileInfo.Delete does not throw for a file that is already gone, so
                            // such rows are still counted.
                            count = count + 1;
                            fileInfo.Delete();
                        }
                        catch
                        {
                            count = count - 1;
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTBATCH4));

                        }
                    }
                }
            }
            bindAllDropDowns(model);
            // PrevButton records which grid the user was looking at, and the same grid is refilled
            // after the delete. After a report grid, PrevButton moves to DeleteFile; a log grid
            // keeps Log; any other state refills with DeleteFile.
            if (model.PrevButton == Buttons.Report.ToString())
            {

                fillGridView(Buttons.Report, model);
                model.PrevButton = Buttons.DeleteFile.ToString();
            }
            else if (model.PrevButton == Buttons.Log.ToString())
            {

                fillGridView(Buttons.Log, model);
                model.PrevButton = Buttons.Log.ToString();
            }
            else {
                fillGridView(Buttons.DeleteFile, model);
            }
               
            // A non-zero count adds ENTBATCH10 with the number deleted, otherwise ENTPAY184 is
            // added. For example, three checked files with one failure give count 2, one ENTBATCH4
            // message and ENTBATCH10 with "2".
            if (count != 0)
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTBATCH10, new string[] { count.ToString() }));
            else
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY184));
            // When something was deleted, the collected messages are copied into ModelState here
            // and the list is replaced by an empty one. Otherwise they are copied by the next
            // check. Either way the same view is returned.
            if (count > 0)
            {
                if (errors != null && errors.size() > 0)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                    errors = new AppErrors();
                }
            }
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
                return View("EntBatchProcesses", model);
            }
            else
                return View("EntBatchProcesses", model);
        }

        /// <summary>
        /// Inquiry-page twin of BatchProcess_Delete. It uses the grid keys "isGridSelect" and
        /// "FullNameGrid", the inquiry drop-downs and fillReportLogsGridView, and returns the
        /// BatchProcessInquiry view; the counting and messages follow the same rules.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcessInquiry_Delete(BatchProcessInquiryVM inqModel, IFormCollection incommingFormCollection)
        {
            ModelState.Clear();
            AppErrors errors = new AppErrors();
            int count = 0;
            foreach (string key in incommingFormCollection.Keys)
            {
                if (key.Contains("BatchFileList") && key.Contains("isGridSelect"))
                {
                    bool IsCheked = Convert.ToBoolean(incommingFormCollection[key]);
                    if (IsCheked)
                    {
                        string replaceKey = key.Replace("isGridSelect", "FullNameGrid");
                        string path = Convert.ToString(incommingFormCollection[replaceKey]);
                        string encryptFilePath = _ServiceUtil.getCelticDecryptionForUrl(HttpUtility.UrlDecode(HttpUtility.UrlDecode(path)));
                        try
                        {
                            FileInfo fileInfo = null;
                            fileInfo = new FileInfo(encryptFilePath);
                            count = count + 1;
                            fileInfo.Delete();
                        }
                        catch
                        {
                            count = count - 1;
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTBATCH4));

                        }
                    }
                }
            }
            bindAllInquiryDropDowns(inqModel);
            if (inqModel.PrevButton == Buttons.Report.ToString())
            {

                fillReportLogsGridView(Buttons.Report, inqModel);
                inqModel.PrevButton = Buttons.DeleteFile.ToString();
            }
            else if (inqModel.PrevButton == Buttons.Log.ToString())
            {

                fillReportLogsGridView(Buttons.Log, inqModel);
                inqModel.PrevButton = Buttons.Log.ToString();
            }
            else {
                fillReportLogsGridView(Buttons.DeleteFile, inqModel);
            }
              
            if (count != 0)
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTBATCH10, new string[] { count.ToString() }));
            else
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY184));
            if (count > 0)
            {
                if (errors != null && errors.size() > 0)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                    errors = new AppErrors();
                }
            }
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
                return View("BatchProcessInquiry", inqModel);
            }
            else
                return View("BatchProcessInquiry", inqModel);
        }
        #endregion

        #region ValidateBatchProcess

        /// <summary>
        /// Checks the run page's inputs for the selected batch code and returns every message
        /// found; an empty result means the run may proceed. The first chain handles at most one
        /// code group. The PEOPLESOFT_BATCH and EMAIL_BLAST checks at the end are separate ifs, so
        /// they run after that chain.
        /// </summary>
        public AppErrors ValidateBatchProcess(BatchProcessVM model)
        {
            AppErrors errors = new AppErrors();
            if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.EntBatchProcessCode.CART_CLEANUP_PREVIOUS_DT))
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblRunDate, model.RunDate));
                // The range check runs only when extractErrors reports nothing so far. An
                // unparseable run date therefore yields one message, not two.
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    // Strictly greater than today fails, so today itself is accepted. For example,
                    // with today the 10th, a run date of the 11th adds ENTPAY26 and the 10th
                    // passes.
                    if (StringUtil.ConvertToDateTime(model.RunDate) > StringUtil.ConvertToDateTime(DateTime.Today))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY26, new string[] { AppResources.lblRunDate }));
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.EntBatchProcessCode.REFUND_BATCH_PROCESS))
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblRunDate, model.RunDate));
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    if (StringUtil.ConvertToDateTime(model.RunDate) > StringUtil.ConvertToDateTime(DateTime.Today))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTPAY26, new string[] { AppResources.lblRunDate }));
                    }

                }
            }
            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, Constants.EntBatchProcessCode.REFUND_OSS_BATCH_PROCESS))
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblFromDate, model.FromDate));
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblToDate, model.ToDate));

                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    // From and To may be the same day; only a From later than To adds IRPREP19.
                    if (StringUtil.ConvertToDateTime(model.FromDate) > StringUtil.ConvertToDateTime(model.ToDate))
                    {
                        errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPREP19,
                            new string[] { AppResources.lblFromDate, AppResources.lblToDate }));
                    }
                }
            }
            else if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, new string[] { EntBatchProcessCode.INTERNET_CASH_DRAWER, EntBatchProcessCode.OPEN_BUSINESS_PERIOD }))
            {
                // The cash-drawer and open-business-period processes need at least one execution
                // mode. A null array and an empty array both add the ENTCLT101 required-field
                // message.
                if (model.ExecutionMode == null || model.ExecutionMode.Length == 0)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT101,
                        new string[] { AppResources.lblExecutionMode }));
                }
                else
                {
                    if (model.BatchProcess == EntBatchProcessCode.INTERNET_CASH_DRAWER)
                    {
                        // The opening business date is required as soon as any selected mode is
                        // MANAGE_BUSINESSDAY or ALL, even if other modes are also selected.
                        if (model.ExecutionMode != null && model.ExecutionMode.Length > 0
                            && model.ExecutionMode.Any(a => StringUtil.equalsIgnoreCaseOr(a, new string[] {
                                InternetCashDrawerExecutionModes.MANAGE_BUSINESSDAY,
                                InternetCashDrawerExecutionModes.ALL
                                })))
                        {
                            if (StringUtil.isBlank(model.OpeningBusinessDate))
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT101,
                                    new string[] { AppResources.lblOpeningBusinessDay }));
                            }
                        }
                    }
                    else if (model.BatchProcess == EntBatchProcessCode.OPEN_BUSINESS_PERIOD)
                    {
                        if (model.ExecutionMode != null && model.ExecutionMode.Length > 0
                            && model.ExecutionMode.Any(a => StringUtil.equalsIgnoreCaseOr(a, new string[] {
                                OpenBusinessPeriodModes.MANAGE_BUSINESSDAY,
                                OpenBusinessPeriodModes.ALL
                                })))
                        {
                            if (StringUtil.isBlank(model.OpeningBusinessDate))
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT101,
                                    new string[] { AppResources.lblOpeningBusinessDay }));
                            }
                        }
                    }
                }
                // A date that was entered is format-checked whether or not the chosen modes need
                // it.
                if (StringUtil.isNotBlank(model.OpeningBusinessDate))
                {
                    errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblOpeningBusinessDay, model.OpeningBusinessDate));
                }
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    if (StringUtil.isNotBlank(model.OpeningBusinessDate))
                    {
                        // The accepted window is today through two days ahead, both ends included.
                        // For example, with today the 10th, the 12th passes, the 13th adds
                        // ENTCASH71 and the 9th adds ENTCLT84.
                        if (StringUtil.ConvertToDateTime(model.OpeningBusinessDate) > StringUtil.ConvertToDateTime(DateTime.Today.AddDays(2)))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCASH71,
                                new string[] { AppResources.lblOpeningBusinessDay }));
                        }
                        if (StringUtil.ConvertToDateTime(model.OpeningBusinessDate) < StringUtil.ConvertToDateTime(DateTime.Today))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT84,
                                new string[] { AppResources.lblOpeningBusinessDay }));
                        }
                    }
                }
                if (Constants.AppUtil.extractErrors(errors) == null)
                {
                    if (model.BatchProcess == EntBatchProcessCode.OPEN_BUSINESS_PERIOD)
                    {
                        // ALL cannot be combined with other choices. For example, modes {ALL, X}
                        // add ENTBATCH14, while {ALL} alone passes. The open-business-period
                        // process applies the same rule to a service location of "ALL".
                        if (model.ExecutionMode != null && model.ExecutionMode.Length > 1 &&
                                            model.ExecutionMode.Any(a => StringUtil.equalsIgnoreCase(a, OpenBusinessPeriodModes.ALL)))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTBATCH14,
                                new string[] { AppResources.lblExecutionMode }));
                        }

                        if (model.SrvLocationAry != null && model.SrvLocationAry.Length > 1 &&
                           model.SrvLocationAry.Any(a => StringUtil.equalsIgnoreCase(a, "ALL")))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTBATCH14,
                                new string[] { AppResources.lblServiceLocation }));
                        }


                    }

                    if (model.BatchProcess == EntBatchProcessCode.INTERNET_CASH_DRAWER)
                    {
                        if (model.ExecutionMode != null && model.ExecutionMode.Length > 1 &&
                            model.ExecutionMode.Any(a => StringUtil.equalsIgnoreCase(a, InternetCashDrawerExecutionModes.ALL)))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTBATCH14,
                                new string[] { AppResources.lblExecutionMode }));
                        }
                    }
                }
            }
            // PEOPLESOFT_BATCH needs only a valid deposit date.
            if (StringUtil.equalsIgnoreCase(model.BatchProcess, EntBatchProcessCode.PEOPLESOFT_BATCH))
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblDepoDate, model.DepositDate));
            }
            if (StringUtil.equalsIgnoreCase(model.BatchProcess, EntBatchProcessCode.EMAIL_BLAST))
            {
                // EMAIL_BLAST needs at least one audience flag (customer, IFTA or IRP) plus a
                // subject line and a body. Each missing item adds its own message.
                if (model.isForCust == false && model.isForIFTA == false && model.isForIRP == false)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTBATCH15));
                }
                if (StringUtil.isBlank(model.sublectLineEB))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT101,
                            new string[] { AppResources.lblSubjectEB }));
                }
                if (StringUtil.isBlank(model.bodyEB))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.ENTCLT101,
                            new string[] { AppResources.lblBodyEB }));
                }
            }

            
            return errors;
        }

        /// <summary>
        /// Checks the inquiry date range. A null bound adds GEN01 for each missing field. Only null
        /// counts as missing, so an empty string goes on to ValidateDate instead. When both are
        /// present, the order check runs whatever the format checks found.
        /// </summary>
        public AppErrors ValidateBatchProcessInquiry(BatchProcessInquiryVM model)
        {

            AppErrors errors = new AppErrors();
            if (model.RunFrmDate == null || model.RunToDate == null)
            {
                if (model.RunFrmDate == null)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN01,
                                new string[] { AppResources.lblRunFromDate }));
                }
                if (model.RunToDate == null)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN01,
                                new string[] { AppResources.lblRunToDate }));
                }
            }
            else
            {
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblRunFromDate, model.RunFrmDate));
                errors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblRunToDate, model.RunToDate));
                if (StringUtil.ConvertToDateTime(model.RunFrmDate) > StringUtil.ConvertToDateTime(model.RunToDate))
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN10,
                        new string[] { AppResources.lblRunFromDate, AppResources.lblRunToDate }));
                }
            }
            return errors;
        }
        #endregion

        #region HandleBaseSearch

        /// <summary>
        /// Search button. With a valid ModelState it validates the date range and rebuilds the
        /// lists. If no errors are reported it sets isDisplayGrid; no rows are loaded here.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcessInquiry_Proceed(BatchProcessInquiryVM model, IFormCollection incommingFormCollection)
        {
            if (ModelState.IsValid)
            {
                ModelState.Clear();
                AppErrors errors = new AppErrors();
                errors = ValidateBatchProcessInquiry(model);
                bindAllInquiryDropDowns(model);
                if (Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                    return View("BatchProcessInquiry", model);
                }
                model.isDisplayGrid = true;

                return View("BatchProcessInquiry", model);
            }
            else
            {
                // On this path the drop-down lists are not rebuilt, so they hold only what binding
                // produced.
                return View("BatchProcessInquiry", model);
            }
        }

        #endregion

        #region HandleBatchDetails

        /// <summary>
        /// Default run page. The lists and required fields are built from whatever BatchProcess was
        /// bound, usually nothing on a first load, so the PROCESSMODE list is used. Only then is
        /// CART_CLEANUP_PREVIOUS_DT selected and the user's location set.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcess(BatchProcessVM model)
        {
            ModelState.Clear();
            bindAllDropDowns(model);
            setRequiredProp(model);
            model.BatchProcess = EntBatchProcessCode.CART_CLEANUP_PREVIOUS_DT;
            model.SrvLocation = webContext.LocId;
            return View("EntBatchProcesses", model);
        }

        /// <summary>
        /// Works out which run-page fields are locked for the selected code. For the cash drawer
        /// and open business period, the opening date is locked when no mode is chosen or any
        /// chosen mode is outside MANAGE_BUSINESSDAY/ALL. For example, {MANAGE_BUSINESSDAY, X}
        /// locks it. For IFTA_CRDT_RMV the run date is forced to today and locked.
        /// </summary>
        private void setDisableProps(BatchProcessVM model)
        {

            List<string> disabledProp = new List<string>();
            if (model.BatchProcess == EntBatchProcessCode.INTERNET_CASH_DRAWER)
            {
                if (model.ExecutionMode == null || model.ExecutionMode.Length == 0 ||
                    model.ExecutionMode.Any(a => !StringUtil.equalsIgnoreCaseOr(a, new string[] {
                        InternetCashDrawerExecutionModes.MANAGE_BUSINESSDAY,
                        InternetCashDrawerExecutionModes.ALL
                        })))
                {
                    disabledProp.Add("OpeningBusinessDate");
                }
            }
            else if (model.BatchProcess == EntBatchProcessCode.OPEN_BUSINESS_PERIOD)
            {
                if (model.ExecutionMode == null || model.ExecutionMode.Length == 0 ||
                    model.ExecutionMode.Any(a => !StringUtil.equalsIgnoreCaseOr(a, new string[] {
                        OpenBusinessPeriodModes.MANAGE_BUSINESSDAY,
                        OpenBusinessPeriodModes.ALL
                        })))
                {
                    disabledProp.Add("OpeningBusinessDate");
                }
            }
            else if (model.BatchProcess == EntBatchProcessCode.IFTA_CRDT_RMV)
            {
                model.RunDate = DateTime.Now.Date;
                disabledProp.Add("RunDate");
            }
            model.setDisableProp(disabledProp);
        }

        /// <summary>
        /// Same as BatchProcess, but it keeps the bound batch code and location instead of
        /// resetting them.
        /// </summary>
        public ActionResult BatchProcessInq(BatchProcessVM model)
        {
            ModelState.Clear();
            bindAllDropDowns(model);
            setRequiredProp(model);
            return View("EntBatchProcesses", model);
        }

        /// <summary>
        /// The incoming model is replaced by a new default one, so anything passed in is ignored.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcessInquiry(BatchProcessInquiryVM model)
        {
            model = setDefaultPageInquiry();

            return View("BatchProcessInquiry", model);
        }
        /// <summary>
        /// Returns an empty run-page model with its lists bound, after clearing ModelState so that
        /// posted values do not override it in the view.
        /// </summary>
        private BatchProcessVM setDefaultPage()
        {
            ModelState.Clear();
            BatchProcessVM model = new BatchProcessVM();
            bindAllDropDowns(model);
            return model;
        }

        /// <summary>
        /// Default inquiry form: CART_CLEANUP_PREVIOUS_DT is preselected and the focus is set to
        /// the element id of AppType.
        /// </summary>
        private BatchProcessInquiryVM setDefaultPageInquiry()
        {
            ModelState.Clear();
            BatchProcessInquiryVM model = new BatchProcessInquiryVM();
            bindAllInquiryDropDowns(model);
            model.BatchCode = EntBatchProcessCode.CART_CLEANUP_PREVIOUS_DT;
            model.Form_Focus_Ele = Utility.Core.Util.CelticGenericHtmlHelper.cIdForController<BatchProcessInquiryVM, string>(_HtmlHelperBatchProcessInquiryVM,
                m => m.AppType).ToString();
            return model;
        }
        /// <summary>
        /// Required fields are named by model property name. RunDate, BatchProcess, OperationMode,
        /// SrvLocation and DepositDate are listed for every code. For example, OPEN_BUSINESS_PERIOD
        /// with modes {ALL} adds OpeningBusinessDate, ExecutionMode and SrvLocationAry.
        /// </summary>
        public void setRequiredProp(BatchProcessVM model)
        {
            List<string> requiredProp = new List<string>();
            requiredProp.Add("RunDate");
            requiredProp.Add("BatchProcess");
            requiredProp.Add("OperationMode");
            requiredProp.Add("SrvLocation");
            requiredProp.Add("DepositDate");

            if (model.BatchProcess == EntBatchProcessCode.INTERNET_CASH_DRAWER)
            {
                if (model.ExecutionMode != null && model.ExecutionMode.Any(a => StringUtil.equalsIgnoreCaseOr(a, new string[] {
                        InternetCashDrawerExecutionModes.MANAGE_BUSINESSDAY,
                        InternetCashDrawerExecutionModes.ALL
                        })))
                    requiredProp.Add("OpeningBusinessDate");

                requiredProp.Add("ExecutionMode");
            }
            else if (model.BatchProcess == EntBatchProcessCode.OPEN_BUSINESS_PERIOD)
            {
                if (model.ExecutionMode != null && model.ExecutionMode.Any(a => StringUtil.equalsIgnoreCaseOr(a, new string[] {
                        OpenBusinessPeriodModes.MANAGE_BUSINESSDAY,
                        OpenBusinessPeriodModes.ALL
                        })))
                    requiredProp.Add("OpeningBusinessDate");

                requiredProp.Add("ExecutionMode");
                requiredProp.Add("SrvLocationAry");
            }
            else if (model.BatchProcess == EntBatchProcessCode.PERMIT_RENEWAL_NOTICE)
            {
                requiredProp.Add("RenewalYear");
            }
            else if (model.BatchProcess == EntBatchProcessCode.SERVICE_PROVIDER)
            {

            }
            // This is a separate if, not part of the chain above. PERMIT_CVIEW_DAILY and
            // REFUND_OSS_BATCH_PROCESS therefore add From/To dates in addition to anything the
            // chain added.
            if (model.BatchProcess == EntBatchProcessCode.PERMIT_CVIEW_DAILY || model.BatchProcess == EntBatchProcessCode.REFUND_OSS_BATCH_PROCESS)
            {
                requiredProp.Add("FromDate");
                requiredProp.Add("ToDate");
            }
            model.setRequiredProps(requiredProp);
        }

        /// <summary>
        /// Rebuilds every run-page list for the currently selected batch code and fills default
        /// selections where none were posted. It ends by setting the required fields. Callers must
        /// set model.BatchProcess first, because most branches depend on it.
        /// </summary>
        private void bindAllDropDowns(BatchProcessVM model)
        {
            var allBatchProcessCodes = _CodeTableQueryService.getAllCodeTable("ENTBATCH", webContext.UserLanguagePref);
            // ALERT_NOTIFICATION is offered only when mobile integration is on, and the two upload
            // codes only when the IRP application is present.
            if (!Constants.UtilSettings.MobileIntegration)
                allBatchProcessCodes.Remove(Constants.EntBatchProcessCode.ALERT_NOTIFICATION);
            if (!Constants.IsIRPAppPresent)
            {
                allBatchProcessCodes.Remove(Constants.EntBatchProcessCode.UPLOAD_CENSUS_FILE);
                allBatchProcessCodes.Remove(Constants.EntBatchProcessCode.UPLOAD_CARRIER_AND_VEHICLE_FILE);
            }
            Dictionary<string, string> DriverLicenseTypeCodes = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            model.BatchProcessList = Constants.AppUtil.getSelectListItemsWithCode(allBatchProcessCodes, false, "").ToSelectListItems();

            Dictionary<string, string> allBatchProcessModes = new Dictionary<string, string>();
            // PEOPLESOFT_BATCH gets an empty mode list. AP_BATCH gets APMODE, IFTA_CRDT_RMV gets
            // OPRMODE and every other code gets PROCESSMODE.
            if (model.BatchProcess == Constants.EntBatchProcessCode.PEOPLESOFT_BATCH)
            {
            }
            else if (model.BatchProcess == Constants.EntBatchProcessCode.AP_BATCH)
            {
                allBatchProcessModes = _CodeTableQueryService.getAllCodeTable("APMODE", webContext.UserLanguagePref);
            }
            else if (model.BatchProcess == Constants.EntBatchProcessCode.IFTA_CRDT_RMV)
            {
                allBatchProcessModes = _CodeTableQueryService.getAllCodeTable("OPRMODE", webContext.UserLanguagePref);
            }
            else
            {
                allBatchProcessModes = _CodeTableQueryService.getAllCodeTable("PROCESSMODE", webContext.UserLanguagePref);
            }
            model.ProcessModeList = Constants.AppUtil.getSelectListItemsWithCode(allBatchProcessModes, false, "").ToSelectListItems();

            Dictionary<string, string> tmpAllLocations = new Dictionary<string, string>();
            List<CdLocationDto> allLocations = _CdLocationQueryService.getCdLocationDtoList("F");
            // Only locations with office type I, B or O are kept, listed in descending location id
            // order.
            allLocations = allLocations.Where(a => a.OffType == "I" || a.OffType == "B" || a.OffType == "O").OrderByDescending(a => a.LocId).ToList();
            model.SrvLocationList = Constants.AppUtil.getLocationSelectListItemsWithCode(allLocations, false, true, "").ToSelectListItems();

            Dictionary<string, string> allOperationModes = _CodeTableQueryService.getAllCodeTable("OPRMODE", webContext.UserLanguagePref);
            model.OperationModeList = Constants.AppUtil.getSelectListItemsWithCode(allOperationModes, false, "").ToSelectListItems();

            // Six license types are removed before the list is bound, and "D" is passed as the
            // default value.
            DriverLicenseTypeCodes.Remove("F");
            DriverLicenseTypeCodes.Remove("E");
            DriverLicenseTypeCodes.Remove("X");
            DriverLicenseTypeCodes.Remove("P");
            DriverLicenseTypeCodes.Remove("C");
            DriverLicenseTypeCodes.Remove("M");
            model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(DriverLicenseTypeCodes, false, "D").ToSelectListItems();

            if (model.BatchProcess == Constants.EntBatchProcessCode.INTERNET_CASH_DRAWER)
            {
                model.ExecutionModeList = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable(
                    "INETCD", webContext.UserLanguagePref), false,
                        InternetCashDrawerExecutionModes.ALL).ToSelectListItems();
                // With no execution mode posted, ALL is preselected so that the first view of the
                // cash drawer process starts from the all-modes choice.
                if (model.ExecutionMode == null || model.ExecutionMode.Length == 0)
                {
                    model.ExecutionMode = new string[] { InternetCashDrawerExecutionModes.ALL };
                }
            }
            if (model.BatchProcess == Constants.EntBatchProcessCode.OPEN_BUSINESS_PERIOD)
            {
                Dictionary<string, string> tmpSrcLoc = new Dictionary<string, string>();
                List<CdOBPSrvcLocDto> onlyOBPSrvLocList = _CdLocationQueryService.getCdOBPServiceLocationDtoList();
                // Service locations come from the open-business-period table. If that table is
                // empty or null, the code falls back to all field units. Dictionary.Add throws on
                // a repeated location id, so each source must list every id once.
                if (onlyOBPSrvLocList != null && onlyOBPSrvLocList.Count > 0)
                {
                    foreach (CdOBPSrvcLocDto cdLoc in onlyOBPSrvLocList)
                    {
                        tmpAllLocations.Add(cdLoc.LocId, cdLoc.LocName);
                        // The web-user location and the batch-office location are shown in the
                        // "all" set but never offered as a selectable service location.
                        if (!StringUtil.equalsIgnoreCaseOr(cdLoc.LocId,
                                        new string[] {
                                        Constants.UtilSettings.WebUserLocation,
                                        Constants.UtilSettings.BatchOfficeLocation
                                        }))
                            tmpSrcLoc.Add(cdLoc.LocId, cdLoc.LocName);
                    }
                }
                else
                {
                    List<CdLocationDto> allFieldUnits = _CdLocationQueryService.getCdLocationDtoList("F");
                    foreach (CdLocationDto cdLoc in allFieldUnits)
                    {
                        tmpAllLocations.Add(cdLoc.LocId, cdLoc.LocName);
                        if (!StringUtil.equalsIgnoreCaseOr(cdLoc.LocId,
                                        new string[] {
                                        Constants.UtilSettings.WebUserLocation,
                                        Constants.UtilSettings.BatchOfficeLocation
                                        }))
                            tmpSrcLoc.Add(cdLoc.LocId, cdLoc.LocName);
                    }
                }
                // "ALL" is offered only when at least two selectable locations remain. For
                // example, three locations with one being the web-user location leave two, so
                // "ALL" is added; with only one left there is no "ALL" entry.
                if (tmpSrcLoc.Count > 1)
                {
                    tmpSrcLoc.Add("ALL", "ALL");
                }

                model.SrvLocationList = Constants.AppUtil.getSelectListItemsWithCode(tmpSrcLoc, false, "ALL").ToSelectListItems();
                // This mode table is always read in English, not in the user's language.
                Dictionary<string, string> allOBPModeCodes = _CodeTableQueryService.getAllCodeTable(
                    "OBPCD",
                    LanguagePreferences.ENGLISH);
                model.ExecutionModeList = Constants.AppUtil.getSelectListItemsWithCode(allOBPModeCodes, false,
                        InternetCashDrawerExecutionModes.ALL).ToSelectListItems();
                if (model.ExecutionMode == null || model.ExecutionMode.Length == 0)
                {
                    model.ExecutionMode = new string[] { OpenBusinessPeriodModes.ALL };
                }
                // With nothing posted, the defaults are mode ALL and service location "MCS".
                if (model.SrvLocationAry == null || model.SrvLocationAry.Length == 0)
                {
                    model.SrvLocationAry = new string[] { "MCS" };
                }
            }
            if (model.BatchProcess == Constants.EntBatchProcessCode.PERMIT_CVIEW_DAILY)
            {
                // For the two permit CVIEW codes, the general operation-mode list built above is
                // replaced by their own table. INITIALIZE is the default when nothing was posted.
                model.OperationModeList = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable(
                    "PRMTDAILY", webContext.UserLanguagePref), false,
                        PermitCviewDailyModes.ALL).ToSelectListItems();
                if (model.OperationMode == null || model.OperationMode.Length == 0)
                {
                    model.OperationMode = PermitCviewDailyModes.INITIALIZE;
                }
            }
            if (model.BatchProcess == Constants.EntBatchProcessCode.PERMIT_CVIEW_BASELINE)
            {
                model.OperationModeList = Constants.AppUtil.getSelectListItemsWithCode(_CodeTableQueryService.getAllCodeTable(
                    "PRMTBSLN", webContext.UserLanguagePref), false,
                        PermitCviewDailyModes.ALL).ToSelectListItems();
                if (model.OperationMode == null || model.OperationMode.Length == 0)
                {
                    model.OperationMode = PermitCviewDailyModes.INITIALIZE;
                }
            }
            // Called here so that every caller of this method also gets the required fields for
            // the selected code.
            setRequiredProp(model);
            if (model.BatchProcess == Constants.EntBatchProcessCode.SERVICE_PROVIDER)
            {
                // The service-provider lists are fixed in code rather than read from a code table.
                // Their keys RN/US and REP/UPD are the values tested by
                // serviceProviderProcessChange.
                Dictionary<string, string> srcPrcs = new Dictionary<string, string>();
                srcPrcs.Add("RN", "Reminder Notice");
                srcPrcs.Add("US", "Update Status");
                model.srvcProcessList = Constants.AppUtil.getSelectListItemsWithCode(srcPrcs, true, "").ToSelectListItems();

                Dictionary<string, string> mdrPrcs = new Dictionary<string, string>();
                mdrPrcs.Add("REP", "Report");
                mdrPrcs.Add("UPD", "Update");
                model.reportModeList = Constants.AppUtil.getSelectListItemsWithCode(mdrPrcs, false, "").ToSelectListItems();
            }

        }

        /// <summary>
        /// Rebuilds the inquiry form's lists. Required fields are given as element ids from the
        /// HTML helper rather than property names. AppTypeList is appended to, so calling this
        /// twice on one model lists the "E" entry twice.
        /// </summary>
        private void bindAllInquiryDropDowns(BatchProcessInquiryVM model)
        {

            Dictionary<string, string> allStatusCodes = _CodeTableQueryService.getAllCodeTable("BATCSTAT", webContext.UserLanguagePref);
            model.StatusList = Constants.AppUtil.getSelectListItemsWithCode(allStatusCodes, true, "").ToSelectListItems();

            List<string> reqProps = new List<string>();
            reqProps.Add(CelticGenericHtmlHelper.cIdForController<BatchProcessInquiryVM, string>(_HtmlHelperBatchProcessInquiryVM,
                       m => m.RunFrmDate).ToString());
            reqProps.Add(CelticGenericHtmlHelper.cIdForController<BatchProcessInquiryVM, string>(_HtmlHelperBatchProcessInquiryVM,
                       m => m.RunToDate).ToString());
            model.setRequiredProps(reqProps);

            SelectListItem item = new SelectListItem();

            item.Value = "E";
            item.Text = "E-" + AppResources.lblEnterprise.ToUpper();
            model.AppTypeList.Add(item);

            Dictionary<string, string> allBatchProcessCodes = _CodeTableQueryService.getAllCodeTable("ENTBATCH", webContext.UserLanguagePref);
            if (!Constants.UtilSettings.MobileIntegration)
                allBatchProcessCodes.Remove(Constants.EntBatchProcessCode.ALERT_NOTIFICATION);
            if (!Constants.IsIRPAppPresent)
            {
                allBatchProcessCodes.Remove(Constants.EntBatchProcessCode.UPLOAD_CENSUS_FILE);
                allBatchProcessCodes.Remove(Constants.EntBatchProcessCode.UPLOAD_CARRIER_AND_VEHICLE_FILE);
            }
            model.BatchCodeList = Constants.AppUtil.getSelectListItemsWithCode(allBatchProcessCodes, true, "").ToSelectListItems();
        }
        /// <summary>
        /// Sets both run-date bounds to today's date, formatted by StringUtil.
        /// </summary>
        private void bindRunDate(BatchProcessInquiryVM model)
        {
            model.RunFrmDate = StringUtil.DateTimeToString(DateTime.Now.Date);
            model.RunToDate = StringUtil.DateTimeToString(DateTime.Now.Date);
        }
        #endregion

        #region HandleReport

        /// <summary>
        /// Shows the run page's report files. PrevButton is set to Report before the lists and grid
        /// are built, then set to Report or ViewFiles depending on isreport. BatchProcess_Delete
        /// later reads that value, and ViewFiles leads it to refill with the DeleteFile grid.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcess_ViewReports(BatchProcessVM model, IFormCollection incommingFormCollection, bool isreport)
        {
            ModelState.Clear();
            model.PrevButton = Buttons.Report.ToString();
            bindAllDropDowns(model);
            fillGridView(Buttons.Report, model);
            if (isreport)
            {
                model.PrevButton = Buttons.Report.ToString();
            }
            else
            {
                model.PrevButton = Buttons.ViewFiles.ToString();
            }

            return View("EntBatchProcesses", model);
        }

        /// <summary>
        /// Inquiry report button. The date range is validated first, and on errors the form comes
        /// back without the grid. The filters are then packed into SearchDataForInquiry as six
        /// '#'-joined fields. For example, code "A", status "C", dates d1 and d2, no IP and user
        /// "U" give "A#C#d1#d2##U", since a null string concatenates as empty.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcessInquiry_ViewReports(BatchProcessInquiryVM inqModel, IFormCollection incommingFormCollection, bool isreport)
        {
            ModelState.Clear();
            inqModel.PrevButton = Buttons.Report.ToString();
            bindAllInquiryDropDowns(inqModel);
            AppErrors errors = new AppErrors();
            errors = ValidateBatchProcessInquiry(inqModel);
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
                return View("BatchProcessInquiry", inqModel);
            }
            inqModel.SearchDataForInquiry = inqModel.BatchCode + "#" + inqModel.Status + "#" + inqModel.RunFrmDate + "#"
               + inqModel.RunToDate + "#" + inqModel.IPAddress + "#" + inqModel.CreateUserId;

            if (isreport)
            {
                inqModel.isDisplayLogReportGrid = true;

                inqModel.PrevButton = Buttons.Report.ToString();
            }
            else
            {
                inqModel.isDisplayLogReportGrid = true;
                inqModel.PrevButton = Buttons.ViewFiles.ToString();
            }


            return View("BatchProcessInquiry", inqModel);
        }
        #endregion

        #region HandleLog

        /// <summary>
        /// Run-page log view: rebuilds the lists, fills the grid in Log mode and leaves PrevButton
        /// set to Log for a later delete.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcess_ViewLog(BatchProcessVM model, IFormCollection incommingFormCollection)
        {
            ModelState.Clear();
            model.PrevButton = Buttons.Log.ToString();
            bindAllDropDowns(model);
            fillGridView(Buttons.Log, model);
            model.PrevButton = Buttons.Log.ToString();
            return View("EntBatchProcesses", model);
        }

        /// <summary>
        /// Inquiry log button. It follows the same validate-then-pack steps as the report button
        /// and differs only in leaving PrevButton set to Log.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcessInquiry_ViewLog(BatchProcessInquiryVM inqModel, IFormCollection incommingFormCollection)
        {
            ModelState.Clear();
            bindAllInquiryDropDowns(inqModel);
            inqModel.PrevButton = Buttons.Log.ToString();
            AppErrors errors = new AppErrors();
            errors = ValidateBatchProcessInquiry(inqModel);
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
                return View("BatchProcessInquiry", inqModel);
            }
            inqModel.SearchDataForInquiry = inqModel.BatchCode + "#" + inqModel.Status + "#" + inqModel.RunFrmDate + "#"
               + inqModel.RunToDate + "#" + inqModel.IPAddress + "#" + inqModel.CreateUserId;
            inqModel.isDisplayLogReportGrid = true;
            inqModel.PrevButton = Buttons.Log.ToString();

            return View("BatchProcessInquiry", inqModel);
        }


        #endregion

        #region Grid Logics : fillGridView

        /// <summary>
        /// JSON source for the file grids of both pages. pageFrom decides which form fields are
        /// read. The batch code picks a log folder (path) and a report folder (pathPdf). The
        /// clicked button picks one of the two, and the files found beneath it are listed newest
        /// first. On the inquiry page only files created inside the From/To dates are kept.
        /// </summary>
        public ActionResult fillGridViewJquery(JQueryDataTableParamModel param)
        {
            int count = -1;
            string batchCode = string.Empty;
            string batchProcess = string.Empty;
            string midButtons = string.Empty;
            DateTime fromDate = DateTime.MinValue;
            DateTime toDate = DateTime.MinValue;
            string pageFrm = string.Empty;
            pageFrm = this.Request.Form["pageFrom"].ToString().Trim() == string.Empty ?
               "" : Convert.ToString(this.Request.Form["pageFrom"]);
            if (StringUtil.equalsIgnoreCase(pageFrm, "ENT_BATCH_PROCESS"))
            {
                // A missing form key gives empty StringValues whose text is "", so absent fields
                // end up as empty strings rather than null.
                batchCode = this.Request.Form["BatchProcess"].ToString().Trim() == string.Empty ?
                 "" : Convert.ToString(this.Request.Form["BatchProcess"]);

                midButtons = this.Request.Form["btnClick"].ToString().Trim() == string.Empty ?
                 "" : Convert.ToString(this.Request.Form["btnClick"]);

            }
            else
            {
                batchCode = this.Request.Form["BatchCode"].ToString().Trim() == string.Empty ?
                       "" : Convert.ToString(this.Request.Form["BatchCode"]);
                // A blank date becomes DateTime.MinValue. On the inquiry page a blank ToDate
                // therefore filters out every file, since no creation date is on or before
                // MinValue.
                fromDate = this.Request.Form["FromDate"].ToString().Trim().Length == 0
                           ? DateTime.MinValue
                           : StringUtil.ConvertToDateTime(this.Request.Form["FromDate"]);
                toDate = this.Request.Form["ToDate"].ToString().Trim().Length == 0
                                     ? DateTime.MinValue
                                     : StringUtil.ConvertToDateTime(this.Request.Form["ToDate"]);
                midButtons = this.Request.Form["btnClick"].ToString().Trim() == string.Empty ?
                  "" : Convert.ToString(this.Request.Form["btnClick"]);
            }
            List<FileInfo> reportFilesList = new List<FileInfo>();
            string path = "";
            string pathPdf = "";
            string pathDisplayFile = "";
            string rootFolder = Utility.Standard.Util.Constants.UtilSettings.OutPutPath;
            if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.CART_CLEANUP_PREVIOUS_DT))
            {
                path = rootFolder + @"DeletedAllCarts\";
                pathPdf = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.DeletedCartInfoBatchFilePath;

            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.REFUND_BATCH_PROCESS))
            {
                
                path = rootFolder + @"ApprovedRefunds\";
                pathPdf = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.IRPRefundNoticeReportPath;
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.REFUND_OSS_BATCH_PROCESS))
            {
                
                path = rootFolder + @"AppPaidOSSRefunds\";
                pathPdf = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.IRPRefundSmmOSSeReportPath;
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.SERVICE_PROVIDER))
            {
                path = rootFolder + @"ServiceProvider\";
                pathPdf = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.ServiceProviderPath;
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.INTERNET_CASH_DRAWER))
            {
                // For the cash drawer, the Report button points at the close-drawer report folder.
                // Any other button points at the batch log folder.
                if (midButtons == Buttons.Report.ToString())
                {
                    
                    pathPdf = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.CloseCashDrawerReport;
                }
                else
                {
                    path = rootFolder + @"BatchInternetCashDrawer\";
                }
                
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.NOTIFICATION))
            {
                path = rootFolder + @"Notification\";
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.PEOPLESOFT_BATCH))
            {
                
                path = rootFolder + @"PeopleSoftBatch\";
                pathPdf = Utility.Standard.Util.Constants.UtilSettings.PeopleSoftBatchFilePath;
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.UPLOAD_CENSUS_FILE))
            {
                
                path = rootFolder + @"CensusFileDetails\";
                pathPdf = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.UploadCensusFilePath;
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.AP_BATCH))
            {
                
                path = rootFolder + @"AccountsPayable\";
                pathPdf = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.APBatchFilePath;
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.IFTA_CRDT_RMV))
            {
                
                path = rootFolder + @"IFTACreditRemove\";
                pathPdf = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.IFTACrdRemoveFilePath;
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.UPLOAD_CARRIER_AND_VEHICLE_FILE))
            {
                
                path = rootFolder + @"CarrierNVehicleFileDetails\";
                pathPdf = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.UploadCarrierNVehiclePath;
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.OPEN_BUSINESS_PERIOD))
            {
                // For open business period, reports live in a subfolder named by the
                // btnCashDrawerReport resource string, so changing that resource text changes the
                // folder that is searched.
                if (midButtons == Buttons.Report.ToString())
                {
                    pathPdf = rootFolder +
                            @"OpenBusinessPeriod\" + AppResources.btnCashDrawerReport + @"\";
                }
                else
                {
                    path = rootFolder + @"OpenBusinessPeriod\";
                }

            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.ALERT_NOTIFICATION))
            {
                if (midButtons == Buttons.Report.ToString())
                {
                    pathPdf = rootFolder + @"SendAllAlertNotification\";
                }
                else
                {
                    path = rootFolder + @"SendAllAlertNotification\";
                }
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.CREATE_EXTERNAL_USER))
            {
                if (midButtons == Buttons.Report.ToString())
                {
                    pathPdf = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.CreateExternalUserBatchFilePath;
                }
                else
                {
                    path = rootFolder + @"CreateExternalUser\";
                }
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.MINIMUM_ESCROW_NOTIFICATION))
            {
                
                path = rootFolder + @"MinimumEscrowNotification\";
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.INTERNET_CARD_PAYMENT_COMPLETION))
            {
                if (midButtons == Buttons.Report.ToString())
                {
                    pathPdf = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.InternetCardPaymentCompletion;
                }
                else
                {
                    path = rootFolder + @"InternetCardPaymentCompletion\";
                }
                
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.PAYMENT_RECEIPT_FINANCIAL_INTERFACE))
            {
                
                path = rootFolder + @"PayReceiptFinancialInterface\";
                pathPdf = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.PaymentReceiptFianancialBatchFilePath;
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.PERMIT_RENEWAL_NOTICE))
            {
                
                path = rootFolder + @"PermitRenewalNotice\";
                pathPdf = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.PermitRenewalNoticeBatchProcessFiles;
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.PERMIT_CVIEW_DAILY))
            {
                
                // The permit CVIEW codes take both folders from settings: log files for path and
                // XML files for pathPdf.
                path = rootFolder + @"PermitCviewDaily\ENT\" + Constants.UtilSettings.LogFilesFolderName + @"\";
                pathPdf = rootFolder + @"PermitCviewDaily\ENT\" + Constants.UtilSettings.XmlFileFolderName + @"\";
            }
            else if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.RESUBMIT_PAID_TRANSACTION))
            {
                
                pathPdf = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise.ResubmitPaidTransactionReportPath;
                path = rootFolder + @"ResubmitPaidTransaction\";
            }
            else if (batchCode == EntBatchProcessCode.PERMIT_CVIEW_BASELINE)
            {
                path = rootFolder + @"PermitCviewBaseline\ENT\" + Constants.UtilSettings.LogFilesFolderName + @"\";
                pathPdf = rootFolder + @"PermitCviewBaseline\ENT\" + Constants.UtilSettings.XmlFileFolderName + @"\";
            }
            else if (batchCode == EntBatchProcessCode.EMAIL_BLAST)
            {
                // EMAIL_BLAST sets folders only for the Log button, without a trailing separator,
                // so the other buttons find nothing for it.
                if (midButtons == Buttons.Log.ToString())
                {
                    path = rootFolder + "EmailBlast";
                    pathPdf = rootFolder + "EmailBlast";
                }
            }

            // Save, DeleteFile, Report and ViewFiles use the report folder when one is set. Log
            // and DeleteFile fall back to the log folder. For example,
            // INTERNET_CARD_PAYMENT_COMPLETION with DeleteFile has no report folder, so its log
            // folder is listed.
            if (StringUtil.equalsIgnoreCaseOr(midButtons, new string[] { Buttons.Save.ToString(), Buttons.DeleteFile.ToString(),
                    Buttons.Report.ToString(),Buttons.ViewFiles.ToString()})
                   && StringUtil.isNotBlank(pathPdf))
            {
                pathDisplayFile = pathPdf;

            }
            else if (StringUtil.equalsIgnoreCaseOr(midButtons, new string[] { Buttons.Log.ToString(), Buttons.DeleteFile.ToString() })
                && StringUtil.isNotBlank(path))
            {
                pathDisplayFile = path;
            }

            if (StringUtil.isNotBlank(pathDisplayFile))
            {
                // Only an existing folder is scanned. A missing one simply yields an empty grid.
                DirectoryInfo itm = new DirectoryInfo(StringUtil.resolvePath(pathDisplayFile));
                if (itm.Exists)
                {
                    getFilesJquery(reportFilesList, itm, midButtons);
                }
            }
            reportFilesList.OrderByDescending(a => a.Directory.Name);


            var array = reportFilesList.ToArray();
            // Open business period, outside the Report button, shows only .txt files. The refund
            // batch, for Report and DeleteFile, shows only PDF files.
            if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.OPEN_BUSINESS_PERIOD) && midButtons != Buttons.Report.ToString())
            {
                array = array.Where(a => StringUtil.equalsIgnoreCase(a.Extension, ".txt")).ToArray();
            }
            if (StringUtil.equalsIgnoreCase(batchCode, EntBatchProcessCode.REFUND_BATCH_PROCESS) && StringUtil.equalsIgnoreCaseOr(midButtons, new string[] { Buttons.Report.ToString(), Buttons.DeleteFile.ToString() }))
            {
                array = array.Where(a => StringUtil.equalsIgnoreCase(a.Extension, ".PDF")).ToArray();
            }
            // The comparison takes f2 against f1, which sorts by creation time newest first.
            Array.Sort(array, (f1, f2) => f2.CreationTime.CompareTo(f1.CreationTime));


            BatchProcessVM model = new BatchProcessVM();
            model.BatchFileList = new List<BatchFile>();
            if (StringUtil.equalsIgnoreCase(pageFrm, "ENT_BATCH_PROCESS"))
            {
                foreach (var itmFile in array)
                {
                    BatchFile batchFile = new BatchFile();
                    batchFile.Name = itmFile.Name;
                    batchFile.FullName = itmFile.FullName;
                    batchFile.isSelect = false;
                    // Only the year of the creation time is kept in creteTime.
                    batchFile.creteTime = itmFile.CreationTime.Year;
                    model.BatchFileList.Add(batchFile);
                }
            }
            else
            {
                foreach (FileInfo itmFile in array)
                {
                    if (itmFile.CreationTime.Date >= fromDate && itmFile.CreationTime.Date <= toDate)
                    {
                        BatchFile batchFile = new BatchFile();
                        batchFile.Name = itmFile.Name;
                        batchFile.FullName = itmFile.FullName;
                        batchFile.isSelect = false;
                        batchFile.creteTime = itmFile.CreationTime.Year;
                        model.BatchFileList.Add(batchFile);
                    }
                }
            }

            count = model.BatchFileList.Count;
            model.ReportFiles = array;

            int index = 0;
            // Each row holds five strings: the select flag, the file name, the URL-encoded result
            // of getZenleVikForUrl on the full path, the select flag again and a running index.
            // The query is deferred, so index is advanced when the JSON serializer enumerates it,
            // giving 0, 1, 2 and so on.
            var data = from t in model.BatchFileList
                       select new string[] { t.isSelect.ToString(), t.Name.ToString(), HttpUtility.UrlEncode(_ServiceUtil.getZenleVikForUrl(t.FullName.ToString())), t.isSelect.ToString(), (index++).ToString() };
            // Both totals equal the number of listed files. Every matching file is returned in one
            // response, whatever paging values param carries.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = count,
                iTotalDisplayRecords = count,
                aaData = data
            });
        }

        /// <summary>
        /// Renders a selected log or report file for display. The path posted by the grid is
        /// decrypted with getCelticDecrypted and passed to ShowOrPrintReport in "D" mode. A null
        /// HTML result would make the Replace calls throw NullReferenceException.
        /// </summary>
        public JsonResult ReportDisplayGridSelect(string reportPath)
        {
            string reportName = "Batch Process Logger File";
            // The session context is taken before the report call and written back into webContext
            // afterwards.
            SessionContext sessionContext = webContext.ToSessionContext();
            string htmlToReturn = null;
            string appFestPath = _ServiceUtil.getCelticDecrypted(reportPath);
            _CoreUtil.ShowOrPrintReport(appFestPath, reportName, "D", Constants.UtilSettings.AppUrl, out htmlToReturn, webContext);

            webContext.FromSessionContextVO(sessionContext);

            // Only this exact opening script tag and every closing script tag are removed, so the
            // markup is returned to the caller without those script wrappers.
            htmlToReturn = htmlToReturn.Replace("<script language='javascript' type='text/javascript'>", "").Replace("</script>", "");

            return Json(htmlToReturn);


        }

        /// <summary>
        /// JSON source for the inquiry grid. Filters are read from the form, the data table's sort
        /// and paging are turned into a page request, and each row's codes are converted into their
        /// descriptions.
        /// </summary>
        public ActionResult fillInquiryGridView(JQueryDataTableParamModel param)
        {
            var batchCode = this.Request.Form["BatchCode"].ToString().Trim() == string.Empty ? "" : Convert.ToString(this.Request.Form["BatchCode"]);
            var status = this.Request.Form["Status"].ToString().Trim() == string.Empty ? "" : Convert.ToString(this.Request.Form["Status"]);
            DateTime fromDate = this.Request.Form["FromDate"].ToString().Trim().Length == 0
                               ? DateTime.MinValue
                               : StringUtil.ConvertToDateTime(this.Request.Form["FromDate"]);
            DateTime toDate = this.Request.Form["ToDate"].ToString().Trim().Length == 0
                                 ? DateTime.MinValue
                                 : StringUtil.ConvertToDateTime(this.Request.Form["ToDate"]);
            var ipaddress = this.Request.Form["IPAddress"].ToString().Trim() == string.Empty ? "" : Convert.ToString(this.Request.Form["IPAddress"]);
            var createUserId = this.Request.Form["UserID"].ToString().Trim() == string.Empty ? "" : Convert.ToString(this.Request.Form["UserID"]);

            OnlineBatchProcessDto searcDtls = new OnlineBatchProcessDto();

            searcDtls.setBatchCode(batchCode);
            searcDtls.setStatus(status);
            searcDtls.setStartTs(fromDate);
            searcDtls.setEndTs(toDate);
            searcDtls.setIPAddress(ipaddress);
            searcDtls.setCreateUserId(createUserId);

            DataSet dataSet = null;
            int count = -1;
            string sortExpression = string.Empty;
            SortDirection sortDirection = SortDirection.ASC;
            string[] aaSortColsName = { "WORKSTATION_ID", "END_TS", "START_TS", "STATUS", "BATCH_CD", "BATCH_ID", "CREATE_USERID" };
            // The candidate sort columns go to getSortExpressionsForDataTable together with the
            // request and param. When no sort expression comes back, BATCH_ID is used.
            _CoreUtil.getSortExpressionsForDataTable(this.Request, param, aaSortColsName, out sortExpression, out sortDirection);
            if (StringUtil.isBlank(sortExpression))
            {
                sortExpression = "BATCH_ID";
            }
            // Converts the grid's starting row into a 1-based page number. For example, with a
            // BlockSize of 10 and iDisplayStart 20, the request asks for page 3 with 10 rows per
            // page.
            int pageFrom = param.iDisplayStart / Constants.UtilSettings.BlockSize + 1;
            int pageTo = StringUtil.ConvertToInt(Constants.UtilSettings.BlockSize);
            // count is passed by ref and receives the total matching rows, which the response
            // reports as both totals.
            dataSet = _entOnlineBatchProcesssQueryService.getBatchProcessDtosForInquiry(searcDtls, Utility.Standard.Util.AppType.ENTERPRISE, pageFrom, sortExpression, sortDirection, pageTo, ref count);
            Dictionary<string, string> allBatchCodes = _CodeTableQueryService.getAllCodeTable("ENTBATCH", webContext.UserLanguagePref);
            Dictionary<string, string> allStatusCodes = _CodeTableQueryService.getAllCodeTable("BATCSTAT", webContext.UserLanguagePref);

            var data = from t in dataSet.Tables[0].Rows.Cast<DataRow>()
                       select new List<string>()
                           {
                           _ServiceUtil.getZenleVikForUrl(t["BATCH_ID"].ToString()) + string.Empty,
                           t["BATCH_ID"]?.ToString() + string.Empty,
                           Constants.AppUtil.getSelectListItemsWithCode(allBatchCodes, false, "").Where(x => x.Value == t["BATCH_CD"]?.ToString() + string.Empty).FirstOrDefault().Text,
                           Constants.AppUtil.getSelectListItemsWithCode(allStatusCodes, false, "").Where(x => x.Value == t["STATUS"]?.ToString() + string.Empty).FirstOrDefault().Text,
                           StringUtil.DateTimeToString(Convert.ToDateTime(t["START_TS"])),
                         ((StringUtil.isEmpty(t["END_TS"].ToString())) ?
                              string.Empty : StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(t["END_TS"]))),
                              t["WORKSTATION_ID"]?.ToString() + string.Empty,
                              t["CREATE_USERID"]?.ToString() + string.Empty,

                           };

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = count,
                iTotalDisplayRecords = count,
                aaData = data
            });
        }

        /// <summary>
        /// JSON rows for the detail page's activity grid. The batch id is read from the form key
        /// named by the hdrBatchId resource string, and 0 is used when that key is absent. Each row
        /// is a blank cell, the activity and its timestamp, and both totals are reported as -1.
        /// </summary>
        public ActionResult fillViewGrid(JQueryDataTableParamModel param)
        {

            int batchId = this.Request.Form[AppResources.hdrBatchId].Count == 0 ? 0 : Convert.ToInt32(this.Request.Form[AppResources.hdrBatchId]);
            OnlineBatchProcessDto onlineBatchProcessDto = new OnlineBatchProcessDto();
            onlineBatchProcessDto.setBatchId(batchId);
            onlineBatchProcessDto.setBatchCode("");


            var batchDetailDto = _entOnlineBatchProcesssQueryService.getBatchProcessDetailDtos(batchId);
            int count = -1;
            var data = from t in batchDetailDto
                       select new string[] { "", t.Activity.ToString(), t.ActivityTs.ToString() };
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = count,
                iTotalDisplayRecords = count,
                aaData = data
            });
        }
        #endregion

        #region BindGrid
        /// <summary>
        /// Loads the first page of the inquiry result, sorted by BATCH_ID ascending, straight into
        /// the model. The filter strings are converted to search values, with nulls turned into
        /// empty strings first.
        /// </summary>
        [NonAction]
        private void BindGrid(BatchProcessInquiryVM inquiryModel)
        {
            string batchCode = inquiryModel.BatchCode == null ? string.Empty : inquiryModel.BatchCode;
            string status = inquiryModel.Status == null ? string.Empty : inquiryModel.Status;
            string fromDate = inquiryModel.RunFrmDate == null ? string.Empty : inquiryModel.RunFrmDate;
            string toDate = inquiryModel.RunToDate == null ? string.Empty : inquiryModel.RunToDate;
            string ipAddress = inquiryModel.IPAddress == null ? string.Empty : inquiryModel.IPAddress;
            string createdUserId = inquiryModel.CreateUserId == null ? string.Empty : inquiryModel.CreateUserId;

            OnlineBatchProcessDto searcDtls = new OnlineBatchProcessDto();

            searcDtls.setBatchCode(batchCode);
            searcDtls.setStatus(status);
            searcDtls.setStartTs(StringUtil.ConvertToDateTime(fromDate));
            searcDtls.setEndTs(StringUtil.ConvertToDateTime(toDate));
            searcDtls.setIPAddress(ipAddress);
            searcDtls.setCreateUserId(createdUserId);

            DataSet dataSet = null;
            int count = -1;
            dataSet = _entOnlineBatchProcesssQueryService.getBatchProcessDtosForInquiry(searcDtls, Utility.Standard.Util.AppType.ENTERPRISE, 1,
                "BATCH_ID", SortDirection.ASC, Constants.UtilSettings.BlockSize, ref count);

            for (int iCount = 0; iCount < dataSet.Tables.Count; iCount++)
            {
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    inquiryModel.isDisplayGrid = true;
                }
                else
                {
                    inquiryModel.isDisplayGrid = true;
                }
                if (dataSet.Tables[0].Rows.Count > 0)
                {
                    inquiryModel.BatchProcessList = new List<OnlineBatchProcessDto>();

                    OnlineBatchProcessDto _dto = null;

                    foreach (DataRow dr in dataSet.Tables[0].Rows)
                    {

                        _dto = new OnlineBatchProcessDto();
                        _dto.BatchId = Convert.ToInt32(dr["BATCH_ID"]);
                        _dto.BatchCode = dr["BATCH_CD"].ToString();
                        _dto.Status = dr["STATUS"].ToString();
                        _dto.StartTs = StringUtil.ConvertToDateTime(dr["START_TS"]);
                        // A null END_TS becomes DateTime.MinValue, and IP_ADDR (not
                        // WORKSTATION_ID) fills IPAddress.
                        _dto.EndTs = dr["END_TS"] == DBNull.Value ? DateTime.MinValue : StringUtil.ConvertToDateTime(dr["END_TS"]);
                        _dto.IPAddress = dr["IP_ADDR"].ToString();
                        _dto.CreateUserId = dr["CREATE_USERID"].ToString();

                        inquiryModel.BatchProcessList.Add(_dto);
                    }
                }

            }
        }
        #endregion

        #region Construct File List
        /// <summary>
        /// Depth-first walk that adds the files of each folder to reportFilesList and then descends
        /// into its subfolders. For CART_CLEANUP_PREVIOUS_DT, only Log, Save and Report collect
        /// files. Other buttons collect none, but the walk still visits every subfolder.
        /// </summary>
        private void getFiles(List<FileInfo> reportFilesList, DirectoryInfo dirInfoPdf, Buttons buttons, BatchProcessVM model)
        {
            FileInfo[] pdfFiles = null;
            if (StringUtil.equalsIgnoreCase(model.BatchProcess, EntBatchProcessCode.CART_CLEANUP_PREVIOUS_DT))
            {
                if (buttons == Buttons.Log)
                {
                    pdfFiles = dirInfoPdf.GetFiles("*.*");
                }
                else if (new Buttons[] { Buttons.Save, Buttons.Report }.Any(a => buttons.Equals(a)))
                {
                    pdfFiles = dirInfoPdf.GetFiles("*.*");
                }
            }
            else
            {
                pdfFiles = dirInfoPdf.GetFiles("*.*");
            }
            if (pdfFiles != null)
            {
                reportFilesList.AddRange(pdfFiles);
                reportFilesList.OrderByDescending(a => a.CreationTime);
            }
            var drArry = dirInfoPdf.GetDirectories();
            foreach (DirectoryInfo diritm in drArry)
            {
                getFiles(reportFilesList, diritm, buttons, model);
                reportFilesList.OrderByDescending(a => a.CreationTime);
            }
        }


        /// <summary>
        /// Inquiry-page twin of getFiles, taking the batch code from the inquiry model's
        /// BatchProcess property.
        /// </summary>
        private void getReportLogsFiles(List<FileInfo> reportFilesList, DirectoryInfo dirInfoPdf, Buttons buttons, BatchProcessInquiryVM inqModel)
        {
            FileInfo[] pdfFiles = null;
            if (StringUtil.equalsIgnoreCase(inqModel.BatchProcess, EntBatchProcessCode.CART_CLEANUP_PREVIOUS_DT))
            {
                if (buttons == Buttons.Log)
                {
                    pdfFiles = dirInfoPdf.GetFiles("*.*");
                }
                else if (new Buttons[] { Buttons.Save, Buttons.Report }.Any(a => buttons.Equals(a)))
                {
                    pdfFiles = dirInfoPdf.GetFiles("*.*");
                }
            }
            else
            {
                pdfFiles = dirInfoPdf.GetFiles("*.*");
            }
            if (pdfFiles != null)
            {
                reportFilesList.AddRange(pdfFiles);
                reportFilesList.OrderByDescending(a => a.CreationTime);
            }
            var drArry = dirInfoPdf.GetDirectories();
            foreach (DirectoryInfo diritm in drArry)
            {
                getReportLogsFiles(reportFilesList, diritm, buttons, inqModel);
                reportFilesList.OrderByDescending(a => a.CreationTime);
            }
        }

        /// <summary>
        /// Collects every file under dirInfoPdf, visiting subfolders newest-created first.
        /// fillGridViewJquery sorts the final list again by creation time, so this visiting order
        /// does not show in the grid.
        /// </summary>
        private void getFilesJquery(List<FileInfo> reportFilesList, DirectoryInfo dirInfoPdf, string buttons)
        {
            FileInfo[] pdfFiles = null;

            pdfFiles = dirInfoPdf.GetFiles("*.*");

            if (pdfFiles != null)
            {
                reportFilesList.AddRange(pdfFiles);
                reportFilesList.OrderByDescending(a => a.Name);
            }



            DirectoryInfo[] dirInfos = dirInfoPdf.GetDirectories().OrderByDescending(a => a.CreationTime).ToArray();
            dirInfos.OrderByDescending(a => a.Name);
            foreach (DirectoryInfo diritm in dirInfos)
            {
                getFilesJquery(reportFilesList, diritm, buttons);
            }

        }
        #endregion

        /// <summary>
        /// Quit, inquiry Quit and detail Close all return the base class's Quit result, whatever
        /// model is passed.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcess_Quit(BatchProcessVM model, IFormCollection incommingFormCollection)
        {
            return Quit();
        }
        [NonAction]
        public ActionResult BatchProcessInquiry_Quit()
        {
            return Quit();
        }

        /// <summary>
        /// Refresh rebuilds the default run page, which resets the selection to
        /// CART_CLEANUP_PREVIOUS_DT.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcess_Refresh(BatchProcessVM model, IFormCollection incommingFormCollection)
        {
            return BatchProcess(model);
        }

        [NonAction]
        public ActionResult BatchProcessInquiry_Refresh(BatchProcessInquiryVM model, IFormCollection incommingFormCollection)
        {
            return BatchProcessInquiry(model);
        }

        [NonAction]
        public ActionResult BatchProcessView_Close(BatchProcessInquiryVM model, IFormCollection incommingFormCollection)
        {
            return Quit();
        }
        #region Update status from "P" BatchProcessStatusUpdate

        /// <summary>
        /// Moves a batch out of status "P" from the inquiry grid and reports the outcome as JSON.
        /// isSucc is true only when a stored batch in status "P" was updated. Its new status
        /// description and formatted end time are then returned.
        /// </summary>
        public JsonResult BatchProcessStatusUpdate(string status, string batchId, string batchCode)
        {
            AppErrors errorsData = new AppErrors();
            string _statusDesc = string.Empty;
            bool isSucc = false;
            string lastUpde = "";
            OnlineBatchProcessDto _dto = new OnlineBatchProcessDto();
            try
            {
                // A target status beginning with "P" is rejected with GEN1422. An empty or null
                // status throws inside this try, and the catch turns that into an error message.
                if (status.Substring(0, 1) != "P")
                {
                    _dto.BatchId = StringUtil.ConvertToInt(batchId);
                    // Only the part before the first hyphen is used as the code. For example,
                    // "AB-Cart cleanup" becomes "AB", which undoes the "code-description" form
                    // shown on the grid.
                    _dto.BatchCode = batchCode.Split('-')[0].Trim();
                    List<OnlineBatchProcessDto> OnlineBatchProcessDto = _entOnlineBatchProcesssQueryService.getBatchProcessDtos(_dto);
                    // Only a batch currently in "P" is changed. End and last-update times are set
                    // to now and the user is recorded. A batch in another status gets GEN1422 with
                    // that status's description. No matching batch adds no message at all.
                    if (OnlineBatchProcessDto.Count > 0 && OnlineBatchProcessDto[0].Status == "P")
                    {
                        OnlineBatchProcessDto[0].Status = status;
                        OnlineBatchProcessDto[0].LastUpdTs = DateTime.Now;
                        OnlineBatchProcessDto[0].LastUpdUserId = webContext.UserId;
                        OnlineBatchProcessDto[0].EndTs = DateTime.Now;
                        _entOnlineBatchProcesssCommandService.updateBatchProcessStatus(webContext.ToSessionContext(), OnlineBatchProcessDto[0]);
                        _statusDesc = _CodeTableQueryService.getCodeTableDescWithHyphen("BATCSTAT", status, webContext.UserLanguagePref);
                        lastUpde = OnlineBatchProcessDto[0].EndTs.ToString(Constants.FullDateFormat);
                        errorsData.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1412));
                        isSucc = true;
                    }
                    else if (OnlineBatchProcessDto.Count > 0)
                    {
                        errorsData.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1422, new string[] { _CodeTableQueryService.getCodeTableDesc("BATCSTAT", OnlineBatchProcessDto[0].Status, webContext.UserLanguagePref) }));
                    }
                }
                else
                {
                    errorsData.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1422, new string[] { _CodeTableQueryService.getCodeTableDesc("BATCSTAT", status, webContext.UserLanguagePref) }));
                }


            }
            catch (Exception ex)
            {
                // Any exception becomes an error built from the exception text, and isSucc stays
                // false.
                errorsData.addAppError(new AppError(ex.ToString()));
            }

            return Json(new
            {
                isSucc = isSucc,
                statusDesc = _statusDesc,
                errors = Constants.AppUtil.extractString(errorsData),
                lastUpde = lastUpde
            });
        }

        #endregion
        #endregion
        #endregion

        /// <summary>
        /// Rebuilds the run page after the batch drop-down changes. Lists and locked fields are set
        /// first. Then code-specific defaults are applied, and the required fields are recomputed
        /// last so they match those defaults.
        /// </summary>
        [NonAction]
        private ActionResult HandleDorpDownListForReport(BatchProcessVM model)
        {
            ModelState.Clear();
            bindAllDropDowns(model);
            setDisableProps(model);
            if (model.BatchProcess == EntBatchProcessCode.INTERNET_CASH_DRAWER)
            {
                // For the cash drawer, the opening date is cleared when any chosen mode is outside
                // MANAGE_BUSINESSDAY/ALL, which matches the modes for which setDisableProps locks
                // the field.
                if (model.ExecutionMode != null &&
                    model.ExecutionMode.Any(a => !StringUtil.equalsIgnoreCaseOr(a, new string[] {
                        InternetCashDrawerExecutionModes.MANAGE_BUSINESSDAY,
                        InternetCashDrawerExecutionModes.ALL
                        })))
                {

                    model.OpeningBusinessDate = "";
                }
            }
            else if (model.BatchProcess == Constants.EntBatchProcessCode.UPLOAD_CENSUS_FILE || model.BatchProcess == Constants.EntBatchProcessCode.UPLOAD_CARRIER_AND_VEHICLE_FILE)
            {
                // The two upload codes turn on the file grid. HandleBatchProcess then replaces
                // this result with the file view for them.
                model.isDisplayFlGrid = true;
            }
            else if (model.BatchProcess == Constants.EntBatchProcessCode.PAYMENT_RECEIPT_FINANCIAL_INTERFACE)
            {
                model.DepositDate = System.DateTime.Now.Date;
            }
            else if (model.BatchProcess == Constants.EntBatchProcessCode.PERMIT_CVIEW_DAILY)
            {
                model.OperationMode = CviewOperationCodes.InitializeData;
                // The starting date comes from the service and is round-tripped through its string
                // form into the hidden field and FromDate. If it is before today, ToDate becomes
                // today; otherwise ToDate equals FromDate. For example, a From of yesterday gives
                // a To of today.
                model.hfFromDate = StringUtil.DateToString(_permitDriverDailyQueryService.getFromDateforPermitCviewDaily(Constants.EntBatchProcessCode.PERMIT_CVIEW_DAILY));
                model.FromDate = StringUtil.ConvertToDateTime(model.hfFromDate);
                if (model.FromDate < DateTime.Today)
                {
                    model.hfToDate = StringUtil.DateToString(System.DateTime.Now);
                }
                else
                {
                    model.hfToDate = model.hfFromDate;
                }
                model.ToDate = StringUtil.ConvertToDateTime(model.hfToDate);
                List<string> _disabledProp = new List<string>();
                // ToDate is locked only when the operation mode differs from InitializeData, and
                // the list replaces the one set by setDisableProps.
                if (model.OperationMode != Constants.CviewOperationCodes.InitializeData)
                {
                    _disabledProp.Add("ToDate");
                }
                model.setDisableProp(_disabledProp);
            }
            else if (model.BatchProcess == Constants.EntBatchProcessCode.PERMIT_CVIEW_BASELINE)
            {
                model.OperationMode = CviewOperationCodes.InitializeData;
            }
            setRequiredProp(model);
            return View("EntBatchProcesses", model);   // the batch page (BatchProcessVM), as the other handlers of this page return it
        }


    }
}
