/*
 * Serves the client-support administration screens: an exception-log viewer, a screenshot report
 * with view, download and delete, a browser for application log files, and a form that cancels
 * supplements, open supplements or invoices, queues web processing, corrects registrant USDOT and
 * TIN values and updates web payments. ProcessRequest picks a handler from the requested page.
 * Each handler binds its view model from the request and, on a postback, dispatches on the posted
 * button name; otherwise it shows the starting form. The grids are filled by separate JSON actions
 * that return jQuery DataTables fields (sEcho, iTotalRecords, iTotalDisplayRecords, aaData). Rows
 * carry tokens from _ServiceUtil.getZenleVikForUrl that the select, view, download and delete
 * handlers turn back with a decryption call and, except for the log-file token, split on
 * Constants.CmndStrSep, so a token's field order must match what its reader expects.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Text.Json.Serialization;
using System.Text.Json;
using Microsoft.AspNetCore.Mvc;
using Unity;
using System.Data;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Models;
using Utility.Core.Models.Customer;
using Utility.Core.Util;
using EntMvc.Core;
using Utility.Core.Models.Admin;
using Utility.Standard.Resources;
using System.Resources;
using System.IO;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Options;
using Utility.Standard.Vo.IRP;
using Utility.Standard.Dto.IRP;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Utility.Core.Extensions;


namespace EntMvc.Core.Controllers
{
    public class ClientSupportController : BaseController
    {
        /// <summary>
        /// Injected services, assigned once in the constructor and never reassigned.
        /// _CodeTableQueryService and _iCodeTableQueryService share one interface type but arrive
        /// as separate parameters and serve different screens.
        /// </summary>
        private readonly EntServiceLayer.Standard.Util.EntGenerateReport _EntGenerateReport;
        private readonly ServiceUtil _ServiceUtil;
        private readonly GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService _mcsSessionActivityCommandService;


        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsClientSupportQueryService _mcsClientSupportQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.IMcsClientSupportCommandService _mcsClientSupportCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IActivityLogQueryService _ActivityLogQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _CodeTableQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService _CdLocationQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IExceptionLogsQueryService _ExceptionLogsQueryService;

        private readonly EntUICOutbound.Standard.Service.IQuery.IIRPQueryService _iIRPQueryService;
        private readonly GenServiceLayer.Standard.Service.ICommand.IEntInvoiceCommandService _iEntInvoiceCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IMcsIrWebProcessingQueryService _iMcsIrWebProcessingQueryService;
        private readonly EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService _iPaymentQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICartQueryService _iCartQueryService;
        private readonly GenServiceLayer.Standard.Service.IQuery.IEntInvoiceQueryService _iEntInvoiceQueryService;
        private readonly EntServiceLayer.Standard.Service.ICommand.IUserActivityLogCommandService _iUserActivityLogCommandService;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService _iCodeTableQueryService;

        private readonly Utility.Core.Interface.ICoreUtil _CoreUtil;
        private readonly GenServiceLayer.Standard.Service.IQuery.ICdAppQueryService _iCdAppQueryService;

        /// <summary>
        /// Controller-level error list used by btnProceedClick and ClientSupportGrid_Delete.
        /// ExceptionLog_Proceed and fillGridViewJquery declare locals of the same name that hide
        /// it, so their messages never land here.
        /// </summary>
        AppErrors errors = new AppErrors();
        /// <summary>
        /// Static, so one logger serves every instance of the controller.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(ClientSupportController));

        /// <summary>
        /// Takes every service by injection. It hands the MVC rendering services, the settings and
        /// the session activity command service to the base constructor and copies the rest into
        /// fields.
        /// </summary>
        public ClientSupportController(EntServiceLayer.Standard.Util.EntGenerateReport entGenerateReport, ServiceUtil serviceUtil,
            GenServiceLayer.Standard.Service.ICommand.IMcsSessionActivityCommandService mcsSessionActivityCommandService,
            GenServiceLayer.Standard.Service.IQuery.IMcsClientSupportQueryService mcsClientSupportQueryService,
            GenServiceLayer.Standard.Service.ICommand.IMcsClientSupportCommandService  mcsClientSupportCommandService,
            GenServiceLayer.Standard.Service.IQuery.IActivityLogQueryService activityLogQueryService,
            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService codeTableQueryService,
            GenServiceLayer.Standard.Service.IQuery.ICdLocationQueryService cdLocationQueryService,
            GenServiceLayer.Standard.Service.IQuery.IExceptionLogsQueryService exceptionLogsQueryService,
            EntUICOutbound.Standard.Service.IQuery.IIRPQueryService iIRPQueryService,
            GenServiceLayer.Standard.Service.ICommand.IEntInvoiceCommandService iEntInvoiceCommandService,
            GenServiceLayer.Standard.Service.IQuery.IMcsIrWebProcessingQueryService iMcsIrWebProcessingQueryService,
            EntServiceLayer.Standard.Service.IQuery.IPaymentQueryService iPaymentQueryService,
            GenServiceLayer.Standard.Service.IQuery.ICartQueryService iCartQueryService,
            GenServiceLayer.Standard.Service.IQuery.IEntInvoiceQueryService iEntInvoiceQueryService,
            EntServiceLayer.Standard.Service.ICommand.IUserActivityLogCommandService iUserActivityLogCommandService,
            GenServiceLayer.Standard.Service.IQuery.ICodeTableQueryService iCodeTableQueryService,
            Utility.Core.Interface.ICoreUtil coreUtil,
            GenServiceLayer.Standard.Service.IQuery.ICdAppQueryService cdAppQueryService,
              Utility.Standard.Interface.IUtilSettings utilSettings, IHttpContextAccessor httpContextAccessor, IHtmlGenerator htmlGenerator, ICompositeViewEngine compositeViewEngine,
              IModelMetadataProvider modelMetadataProvider, IViewBufferScope viewBufferScope, IActionContextAccessor actionContextAccessor,
              IOptions<MvcViewOptions> options, IWebHostEnvironment webHostEnvironment) : base (serviceUtil, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider,
              viewBufferScope, actionContextAccessor, options, webHostEnvironment, mcsSessionActivityCommandService)
        {
            _CdLocationQueryService = cdLocationQueryService;
            _EntGenerateReport = entGenerateReport;
            _ServiceUtil = serviceUtil;
            _mcsSessionActivityCommandService = mcsSessionActivityCommandService;
            _mcsClientSupportQueryService = mcsClientSupportQueryService;
            _mcsClientSupportCommandService = mcsClientSupportCommandService;
            _ActivityLogQueryService = activityLogQueryService;
            _CodeTableQueryService = codeTableQueryService;
            _ExceptionLogsQueryService = exceptionLogsQueryService;
            _iIRPQueryService = iIRPQueryService;
            _iEntInvoiceCommandService = iEntInvoiceCommandService;
            _iMcsIrWebProcessingQueryService = iMcsIrWebProcessingQueryService;
            _iPaymentQueryService = iPaymentQueryService;
            _iCartQueryService = iCartQueryService;
            _iEntInvoiceQueryService = iEntInvoiceQueryService;
            _iUserActivityLogCommandService = iUserActivityLogCommandService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _CoreUtil = coreUtil;
            _iCdAppQueryService = cdAppQueryService;
        }

        /// <summary>
        /// Route name of the controller, fixed as "ClientSupport" and readable without an instance.
        /// </summary>
        public static string ControllerName
        {
            get { return "ClientSupport"; }
        }

        /// <summary>
        /// ServiceFilter resolves OverrideAuthenticateFilter from the container and runs it around
        /// this action. The requested page selects one of four handlers; a page not listed here
        /// leaves the result null.
        /// </summary>
        [ServiceFilter(typeof(EntMvc.Core.ActionFilters.OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult result = null;
            switch (displayPage)
            {
                case ControllerConstants.DisplayPage.ExceptionReport:
                    result = getExceptionReport(
                            incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.ScreenShotReport:
                    result = getScreenshotReport(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.ApplicationLog:
                    result = HandleApplicationLogView(incommingFormCollection);
                    break;

                case ControllerConstants.DisplayPage.DataDefectManagement:
                    result = HandleDataDefect(
                              incommingFormCollection);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Binds ExceptionViewerVM from the request, blocking on TryUpdateModelAsync with Wait so
        /// the handler stays synchronous. On a postback, Quit leaves the screen and Proceed
        /// validates the search. Clear empties ModelState before rendering a new model, so the
        /// view's helpers do not show the posted values again. Any other button returns null. A
        /// first visit goes to ViewException, which also handles links that carry an id.
        /// </summary>
        [NonAction]
        private ActionResult getExceptionReport(IFormCollection incommingFormCollection)
        {
            ActionResult result = null;
            ExceptionViewerVM model = new ExceptionViewerVM();
            TryUpdateModelAsync(model).Wait(); ;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.CMD_QUIT:
                        result = Quit();
                        break;
                    case Buttons.CMD_CLEAR:
                        ModelState.Clear();
                        model = new ExceptionViewerVM();
                        result = View(ControllerConstants.DisplayPage.ExceptionReport.ToString(), model);
                        break;
                    case Buttons.CMD_PROCEED:
                        result = ExceptionLog_Proceed(model, incommingFormCollection);
                        break;
                }

            }
            else
            {
                result = ViewException(incommingFormCollection, model);
            }

            return result;

        }

        /// <summary>
        /// Opens one logged exception when the query string has an id; otherwise it renders the
        /// blank search page. The id is decrypted and split on Constants.CmndStrSep, and element 1
        /// is read as the log id. That matches the page-name-then-LOG_ID token that
        /// BindExceptionReportGrid builds.
        /// </summary>
        [NonAction]
        private ActionResult ViewException(IFormCollection incommingFormCollection, ExceptionViewerVM model)
        {
            ActionResult result = null;
            string displayPage = Constants.AppUtil.getQueryStringValue("id");

            if (StringUtil.isNotBlank(displayPage))
            {
                string params1 = _ServiceUtil.getCelticDecryptionForUrl(displayPage);
                string[] split1 = params1.Split(Constants.CmndStrSep);
                string str2 = string.Empty;
                EntClientDto dto1 = new EntClientDto();

                if (split1 != null && split1.Length > 0)
                {
                    ErrorVM pageVm = new ErrorVM();
                    // Convert.ToInt32 needs element 1 to be numeric text. When no log is found,
                    // the error page still renders with an empty ErrorVM.
                    ExceptionLogsDto dto = _ExceptionLogsQueryService.getExceptionLogsDto(Convert.ToInt32(split1[1]));
                    if (dto != null)
                    {
                        pageVm.BackLink = dto.LastPageUrl;

                        ExceptionLogDetailVo vo1 = SerializationUtil.DeSerializeObject<ExceptionLogDetailVo>(dto.LogDetail, new ExceptionLogDetailVo());

                        List<ExceptionVo> exceptionList = vo1.ExceptionVos;
                        pageVm.ExceptionList = new List<ExceptionModel>();
                        pageVm.SessionNbr = dto.LogSessionId;
                        pageVm.ExceptionLogID = dto.LogId;
                        // Each ExceptionVo in the deserialized log detail becomes one
                        // ExceptionModel row with the same message, stack trace, help link, source
                        // and target site.
                        foreach (ExceptionVo vo in exceptionList)
                        {
                            ExceptionModel eachError = new ExceptionModel();
                            eachError.Message = vo.Message;
                            eachError.StackTrace = vo.StackTrace;
                            eachError.HelpLink = vo.HelpLink;
                            eachError.Source = vo.Source;
                            eachError.TargetSite = vo.TargetSite;
                            pageVm.ExceptionList.Add(eachError);

                        }


                    }
                    model.isDisplayGrid = true;
                    // Renders the shared error page by its full path rather than a view of this
                    // controller, with the session number and log id taken from the stored log.
                    result = View("~/Views/GeneralPublic/ErrorPage.cshtml", pageVm);
                }


            }
            else
            {
                result = View(ControllerConstants.DisplayPage.ExceptionReport.ToString(), model);
            }
            return result;

        }

        /// <summary>
        /// Validates the exception search and re-renders the same page. GEN1001 with the from-date
        /// label is raised only when from date, to date, log id and user id are all null. With any
        /// one of them present, the two dates are converted and compared. A from date later than
        /// the to date adds ENTADMFEE25, while equal dates pass and set isDisplayGrid. Errors reach
        /// ModelState through _CoreUtil.setModelErrors only when extractErrors finds some.
        /// </summary>
        [NonAction]
        public ActionResult ExceptionLog_Proceed(ExceptionViewerVM model, IFormCollection incommingFormCollection)
        {
            AppErrors errors = new AppErrors();
            // Cleared first so that only the messages added below appear with the re-rendered
            // form.
            ModelState.Clear();
            if ((model.FromDate == null && model.ToDt == null && model.ExceptionLogId == null)
                 && model.UserId == null)
            {
                errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1001,
                        AppResources.lblFromDate));
            }
            else
            {
                DateTime fromDate = StringUtil.ConvertToDateTime(model.FromDate);
                DateTime toDate = StringUtil.ConvertToDateTime(model.ToDt);
                if (fromDate > toDate)
                {
                    errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTADMFEE25"));
                }
                else
                {
                    model.isDisplayGrid = true;
                }

            }
            if (Constants.AppUtil.extractErrors(errors) != null)
            {
                _CoreUtil.setModelErrors(errors, ModelState);
            }
            return View(ControllerConstants.DisplayPage.ExceptionReport.ToString(), model);
        }

        /// <summary>
        /// DataTables callback for the exception grid. Criteria come from the form fields LogId,
        /// FromDate, ToDate and UserID. An empty date string leaves DateTime.MinValue, and that
        /// value is what goes to the query service.
        /// </summary>
        public ActionResult BindExceptionReportGrid(JQueryDataTableParamModel param)
        {
            logger.debug("Entering in ClientSupportController.BindExceptionReportGrid()");
            int totalRows = 0;
            string logId = Request.Form["LogId"].ToString();
            string fromDateStr = Request.Form["FromDate"].ToString();
            DateTime fromDate = new DateTime();
            if (fromDateStr != "")
            {
                fromDate = StringUtil.ConvertToDateTime(fromDateStr);
            }

            string toDateStr = Request.Form["ToDate"].ToString();
            DateTime toDate = new DateTime();
            if (toDateStr != "")
            {
                toDate = StringUtil.ConvertToDateTime(toDateStr);
            }

            string userId = Request.Form["UserID"].ToString();

            int iTotalRecords = -1;
            string sortExp;
            SortDirection direction1 = SortDirection.Descend;
            // Sorting is limited to these three columns. LOG_ID is used when
            // getSortExpressionsForDataTable returns a blank expression, and the direction starts
            // as Descend.
            string[] sortColumns = { "LOG_ID", "LOG_USERID", "LAST_UPD_TS" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortColumns, out sortExp, out direction1);
            if (StringUtil.isBlank(sortExp))
                sortExp = "LOG_ID";

            int displayStart = param.iDisplayStart / param.iDisplayLength + 1;

            DataSet myData = new DataSet();

            // The block number is the row offset divided by BlockSize, plus one: with a block size
            // of 25, a start of 50 asks for block 3. The query reports the full match count
            // through the ref argument iTotalRecords.
            myData = _ExceptionLogsQueryService.getExceptionLogDto(logId, fromDate, toDate, userId, (param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1,
                sortExp.Trim(), direction1, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref iTotalRecords);

            string celticParam = string.Empty;
            // When the returned block holds exactly one row, that row's token is also sent as
            // ReportDisplayGridSelectURL, so the page receives that log's link directly. Otherwise
            // the field is an empty string.
            if (myData.Tables[0].Rows.Count == 1)
            {
                celticParam = _ServiceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.ExceptionReport.ToString() + Constants.CmndStrSep +
                    myData.Tables[0].Rows[0]["LOG_ID"].ToString());
            }
            Dictionary<string, string> locList = _CodeTableQueryService.getAllCodeTable("ENTCLSTS", webContext.UserLanguagePref);
            List<CdAppDto> cdAppDtoList = _iCdAppQueryService.getCdAppDtoList();
            // Each row becomes four strings: a token of the page name and LOG_ID joined by
            // Constants.CmndStrSep (the form ViewException reads back), then the id, user id and
            // last update time. Null columns are shown as 0 or empty. With no rows, aaData is a
            // plain empty object instead of an array.
            object result = (myData.Tables[0].Rows.Count > 0) ? (from t in myData.Tables[0].AsEnumerable()
                                                                 select new[] {
                                                                     _ServiceUtil.getZenleVikForUrl(ControllerConstants.DisplayPage.ExceptionReport.ToString()+ Constants.CmndStrSep+
                                                                     t.Field<object>("LOG_ID").ToString()),
                                                                   (t.Field<object>("LOG_ID") ?? 0).ToString(),
                                                                    (t.Field<object>("LOG_USERID") ?? 0).ToString(),
                                                                    (t.Field<object>("LAST_UPD_TS") ?? string.Empty).ToString()

                                                                   }) : new object();

            // showPrintAll turns true once the total count exceeds CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = result,
                showPrintAll = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),
                ReportDisplayGridSelectURL = System.Web.HttpUtility.UrlDecode(celticParam)
            });

        }

        /// <summary>
        /// Binds AdminReportSearchVM and dispatches the screenshot page's buttons: report-type
        /// change, clear, quit and proceed, plus the grid's select, view, delete and download
        /// commands. Clear rebuilds the page the same way as a first visit, through
        /// UserActivityReport. Unknown buttons give a null result.
        /// </summary>
        [NonAction]
        private ActionResult getScreenshotReport(IFormCollection incommingFormCollection)
        {
            ActionResult result = null;
            AdminReportSearchVM model = new AdminReportSearchVM();
            TryUpdateModelAsync(model).Wait(); ;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.CMD_QUICK_REPORT_TYPE_CHANGE:
                        result = HandleDorpDownListForReport(model);
                        break;
                    case Buttons.CMD_CLEAR:
                        result = UserActivityReport();
                        break;
                    case Buttons.CMD_QUIT:
                        result = Quit();
                        break;
                    case Buttons.CMD_PROCEED:
                        result = btnProceedClick(model);
                        break;
                    case Buttons.CMD_QUICK_USERID_SELECT:
                        result = UserGridForReport_Select(model);
                        break;
                    case Buttons.CMD_QUICK_USERID_VIEW:
                        result = ClientSupportGrid_View(model);
                        break;
                    case Buttons.CMD_QUICK_USERID_DELETE:
                        result = ClientSupportGrid_Delete(model);
                        break;
                    case Buttons.CMD_SCREENSHOT_DOWNLOAD:
                        result = ClientSupportGrid_Download(model);
                        break;
                }
            }
            else
            {
                result = UserActivityReport();
            }
            return result;

        }

        /// <summary>
        /// Builds the starting screenshot page from an empty model with ModelState cleared. Only
        /// when webContext.IrpFunction matches "Screenshots" in any letter case does it preselect
        /// report type CS and fill the visibility flags and drop-downs; otherwise the model goes
        /// out with no lists. IrpFunction must not be null, as ToUpper is called on it.
        /// </summary>
        [NonAction]
        private ActionResult UserActivityReport()
        {
            ModelState.Clear();
            AdminReportSearchVM model = new AdminReportSearchVM();
            if (webContext.IrpFunction.ToUpper().Equals("Screenshots".ToUpper()))
            {
                model.ReportType = "CS";
                showHideDetails(model);
                defaultLoad(model);
            }
            return View(ControllerConstants.DisplayPage.ScreenShotReport.ToString(), model);
        }

        /// <summary>
        /// Sends a screenshot file back as a download. grid_argument is split on '#', and its first
        /// part is URL-decoded, decrypted and split on Constants.CmndStrSep. Element 0 is the
        /// record id and element 1 the full image path, the order in which BindClientSupportGrid
        /// joins UID1 and IMAGE_PATH. The whole file is read into memory before the response is
        /// built.
        /// </summary>
        [NonAction]
        public FileResult ClientSupportGrid_Download(AdminReportSearchVM model)
        {
            logger.debug("Entering in AdminReportController.ClientSupportGrid_Download()");
            AdminReportSearchVM adminReportSearchVM = new AdminReportSearchVM();

            string[] split1 = model.grid_argument.Split('#');
            var test1 = (HttpUtility.UrlDecode(split1[0]));
            string[] split2 = _ServiceUtil.getCelticDecryptionForUrl(test1).Split(Constants.CmndStrSep);

            adminReportSearchVM.uid = StringUtil.ConvertToInt(split2[0]);
            adminReportSearchVM.filePath = split2[1];

            byte[] fileBytes = System.IO.File.ReadAllBytes(adminReportSearchVM.filePath);

            // The download name runs from the last backslash to the end, so the backslash is kept:
            // C:\shots\a.jpg gives \a.jpg.
            string fileName = split2[1].Substring(split2[1].LastIndexOf("\\"), split2[1].Length - split2[1].LastIndexOf("\\"));
            logger.debug("Exiting from AdminReportController.ClientSupportGrid_Download()");
            // The content type is fixed to image/jpeg whatever the file's extension is.
            return File(fileBytes, "image/jpeg", fileName);
        }

        /// <summary>
        /// Validates the screenshot search and fills the model's lists. All of it happens only when
        /// webContext.IrpFunction is "Screenshots" in any case; otherwise the model is rendered
        /// unchanged. The date checks write into the errors field, and nothing in this method adds
        /// to appErrors. ClientSupportGrid_View, ClientSupportGrid_Delete and
        /// UserGridForReport_Select call it for its effects on ModelState, the errors field and the
        /// model they pass, and discard the view it returns.
        /// </summary>
        [NonAction]
        private ActionResult btnProceedClick(AdminReportSearchVM model)
        {
            AppErrors appErrors = new AppErrors();
            if (webContext.IrpFunction.ToUpper().Equals("Screenshots".ToUpper()))
            {
                // ModelState.IsValid is read before the Clear below. Binding or validation errors
                // already in ModelState therefore skip the whole block and leave the lists
                // unfilled.
                if (ModelState.IsValid)
                {
                    ModelState.Clear();
                    model.ReportType = "CS";
                    showHideDetails(model);
                    defaultLoad(model);

                    DateTime Fromdate = StringUtil.ConvertToDateTime(model.FromDate);
                    DateTime Todate = StringUtil.ConvertToDateTime(model.ToDate);
                    string AccNo = string.Empty;

                    // A from date later than the current time adds ENTUSER37 with the from-date
                    // label, and the to date gets the same check below. A date not in the expected
                    // format skips this check.
                    if (model.FromDate != null && model.FromDate.ToString().Trim() != null)
                    {
                        if (StringUtil.isDateInFormat(model.FromDate.ToString().Trim()))
                        {
                            if (StringUtil.ConvertToDateTime(model.FromDate) > DateTime.Now)
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER37", AppResources.lblFromDate));
                            }
                        }
                    }

                    if (model.ToDate != null && model.ToDate.ToString().Trim() != null)
                    {
                        if (StringUtil.isDateInFormat(model.ToDate.ToString().Trim()))
                        {
                            if (StringUtil.ConvertToDateTime(model.ToDate) > DateTime.Now)
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTUSER37", AppResources.lblToDate));
                            }
                        }
                    }

                    // When either date is present the pair is checked. If one is present and the
                    // other null, ENTPAY66 is added. If both are present and the from date is
                    // after the to date, ENTADMFEE25 is added.
                    if ((model.FromDate != null && model.FromDate.ToString().Trim() != null)
                 || (model.ToDate != null && model.ToDate.ToString().Trim() != null))
                    {
                        if ((model.FromDate == null || model.FromDate.ToString().Trim() == null)
                     || (model.ToDate == null || model.ToDate.ToString().Trim() == null))
                        {
                            errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTPAY66"));
                        }
                        else
                        {
                            if (Fromdate > Todate)
                            {
                                errors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTADMFEE25"));
                            }
                        }
                    }


                    if (Constants.AppUtil.extractErrors(errors) == null)
                    {
                        string ServiceLocation = "";
                        if (model.ServiceLocation == null || model.ServiceLocation == "O")
                        {
                            ServiceLocation = "";
                        }
                        else
                        {
                            ServiceLocation = model.ServiceLocation;
                        }
                    }


                    // isCSDisplayGrid is set only when neither list holds an error.
                    if (Constants.AppUtil.extractErrors(errors) == null && Constants.AppUtil.extractErrors(appErrors) == null)
                    {
                        model.isCSDisplayGrid = true;
                    }

                }

                // The appErrors messages are merged into the errors field, so one setModelErrors
                // call carries both. appErrors is also passed on its own when it holds messages.
                if (Constants.AppUtil.extractErrors(appErrors) != null)
                {
                    errors.addAppErrors(appErrors);
                }
                if (Constants.AppUtil.extractMessages(errors) != null || Constants.AppUtil.extractErrors(errors) != null)
                {
                    _CoreUtil.setModelErrors(errors, ModelState);
                }
                if (Constants.AppUtil.extractMessages(appErrors) != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
            }

            return View(ControllerConstants.DisplayPage.ScreenShotReport.ToString(), model);
        }

        /// <summary>
        /// Shows one screenshot through _CoreUtil.ShowOrPrintReport and re-renders the report with
        /// the search restored. grid_argument carries two tokens separated by '#'. The first,
        /// URL-decoded before decryption, gives the record id and image path. The second gives user
        /// id, account number, from date, to date and service location, the order in which
        /// BindClientSupportGrid joins its last column. The decrypted dates go through
        /// Convert.ToDateTime, which uses the current culture.
        /// </summary>
        [NonAction]
        public ActionResult ClientSupportGrid_View(AdminReportSearchVM model)

        {
            // webContext is captured here before any work and written back from this snapshot
            // after the report call.
            SessionContext Sc = webContext.ToSessionContext();
            logger.debug("Entering in AdminReportController.ClientSupportGrid_View()");
            AdminReportSearchVM adminReportSearchVM = new AdminReportSearchVM();

            string[] split1 = model.grid_argument.Split('#');
            string[] split2 = _ServiceUtil.getCelticDecryptionForUrl(HttpUtility.UrlDecode(split1[0])).Split(Constants.CmndStrSep);
            string[] split3 = _ServiceUtil.getCelticDecryptionForUrl(split1[1]).Split(Constants.CmndStrSep);

            adminReportSearchVM.uid = StringUtil.ConvertToInt(split2[0]);
            adminReportSearchVM.filePath = split2[1];
            adminReportSearchVM.UserId = split3[0];
            // An account number of zero or less leaves AccountNO unset, so a search run without an
            // account comes back without one.
            if (StringUtil.ConvertToInt(split3[1]) > 0)
                adminReportSearchVM.AccountNO = StringUtil.ConvertToInt(split3[1]);
            adminReportSearchVM.FromDate = Convert.ToDateTime(split3[2]);
            adminReportSearchVM.ToDate = Convert.ToDateTime(split3[3]);

            adminReportSearchVM.ServiceLocation = split3[4];
            adminReportSearchVM.ReportType = "CS";

            adminReportSearchVM.ElecDevType = model.ElecDevType;
            adminReportSearchVM.SupplementType = model.SupplementType;
            // The posted model's service location replaces the one just read from the token.
            // Device type and supplement type also come from the posted model.
            adminReportSearchVM.ServiceLocation = model.ServiceLocation;
            // Called only for its effects: it validates the rebuilt search, fills its drop-downs
            // and, when the checks pass, sets isCSDisplayGrid on it.
            btnProceedClick(adminReportSearchVM);

            string reportFilePath = null;
            // ShowOrPrintReport receives the image path with mode "D" and the application URL. It
            // returns text through reportFilePath, which ViewBag.JavaScript carries into the view.
            _CoreUtil.ShowOrPrintReport(adminReportSearchVM.filePath, "", "D", Constants.UtilSettings.AppUrl, out reportFilePath, webContext, null);
            webContext.FromSessionContextVO(Sc);
            ViewBag.JavaScript = reportFilePath;
            logger.debug("Exiting from AdminReportController.ClientSupportGrid_View()");
            return View(ControllerConstants.DisplayPage.ScreenShotReport.ToString(), adminReportSearchVM);
        }

        /// <summary>
        /// Removes one screenshot. It parses grid_argument the same way as ClientSupportGrid_View
        /// and rebuilds the search with btnProceedClick. It then deletes the image file if it still
        /// exists, deletes the record by uid and reports IRPBILL49.
        /// </summary>
        [NonAction]
        public ActionResult ClientSupportGrid_Delete(AdminReportSearchVM model)

        {
            logger.debug("Entering in AdminReportController.ClientSupportGrid_Delete()");
            AdminReportSearchVM adminReportSearchVM = new AdminReportSearchVM();

            string[] split1 = model.grid_argument.Split('#');
            string[] split2 = _ServiceUtil.getCelticDecryptionForUrl(HttpUtility.UrlDecode(split1[0])).Split(Constants.CmndStrSep);
            string[] split3 = _ServiceUtil.getCelticDecryptionForUrl(split1[1]).Split(Constants.CmndStrSep);

            adminReportSearchVM.uid = StringUtil.ConvertToInt(split2[0]);
            adminReportSearchVM.filePath = split2[1];
            adminReportSearchVM.UserId = split3[0];
            if (StringUtil.ConvertToInt(split3[1]) > 0)
                adminReportSearchVM.AccountNO = StringUtil.ConvertToInt(split3[1]);
            adminReportSearchVM.FromDate = Convert.ToDateTime(split3[2]);
            adminReportSearchVM.ToDate = Convert.ToDateTime(split3[3]);

            adminReportSearchVM.ServiceLocation = split3[4];
            adminReportSearchVM.ReportType = "CS";

            adminReportSearchVM.ElecDevType = model.ElecDevType;
            adminReportSearchVM.SupplementType = model.SupplementType;
            adminReportSearchVM.ServiceLocation = model.ServiceLocation;
            btnProceedClick(adminReportSearchVM);
            DeleteImageFilefromPath(adminReportSearchVM.filePath);
            _mcsClientSupportCommandService.deleteMcsClientSupportDto(adminReportSearchVM.uid);
            // IRPBILL49 is added to the errors field, which may already hold date messages from
            // btnProceedClick, and all of them go to ModelState together.
            errors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPBILL49));
            _CoreUtil.setModelErrors(errors, ModelState);
            logger.debug("Exiting from AdminReportController.ClientSupportGrid_Delete()");
            return View(ControllerConstants.DisplayPage.ScreenShotReport.ToString(), adminReportSearchVM);
        }

        /// <summary>
        /// Does nothing when the path does not exist, so a record whose image is already gone is
        /// still deleted by the caller.
        /// </summary>
        private void DeleteImageFilefromPath(string FilePath)
        {
            if (System.IO.File.Exists(FilePath))
            {
                System.IO.File.Delete(FilePath);

            }
        }

        /// <summary>
        /// Only the ReportType drop-down has a handler; a change posted from any other drop-down
        /// returns null.
        /// </summary>
        [NonAction]
        private ActionResult HandleDorpDownListForReport(AdminReportSearchVM model)
        {
            ActionResult result = null;
            switch (model.Form_Dropdown_Name)
            {
                case "ReportType":
                    result = OnChange_ReportType(model);
                    break;


            }
            return result;
        }

        /// <summary>
        /// Re-renders the page for a newly chosen report type. showHideDetails must run before
        /// setRequiredProps, which reads ShowHideFieldsDetails and would fail while it is still
        /// null.
        /// </summary>
        [NonAction]
        private ActionResult OnChange_ReportType(AdminReportSearchVM model)
        {
            ModelState.Clear();

            showHideDetails(model);
            defaultLoad(model);
            setRequiredProps(model);
            return View(ControllerConstants.DisplayPage.ScreenShotReport.ToString(), model);

        }

        /// <summary>
        /// Turns on the flag for the selected report type: CS for "CS", and ADO for every other
        /// value, null included. It creates the flag object when it is missing but never clears a
        /// flag that is already set.
        /// </summary>
        private void showHideDetails(AdminReportSearchVM model)
        {

            string reportType = model.ReportType;
            if (model.ShowHideFieldsDetails == null)
                model.ShowHideFieldsDetails = new AdminReportSearchVM.ShowHideDetails();

            switch (reportType)
            {
                case "CS":
                    model.ShowHideFieldsDetails.CS = true;
                    break;
                default:
                    model.ShowHideFieldsDetails.ADO = true;
                    break;
            }
        }

        /// <summary>
        /// Fills every drop-down of the screenshot page from code tables and locations, then trims
        /// the location list to fit the report type. The device list keeps only the D, X and P
        /// codes, with D as the default. The report-type list defaults to ADO.
        /// </summary>
        private void defaultLoad(AdminReportSearchVM model)
        {
            Dictionary<string, string> fsuCodesList = _CodeTableQueryService.getAllCodeTable("DELTYPE", webContext.UserLanguagePref);
            fsuCodesList = fsuCodesList.Where(a => StringUtil.equalsIgnoreCaseOr(a.Key, "D", "X", "P")).ToDictionary(i => i.Key, o => o.Value);
            model.ElecDevTypeList = Constants.AppUtil.getSelectListItemsWithCode(fsuCodesList, false,"D").ToSelectListItems(); ;
            var Userwise = _CodeTableQueryService.getAllCodeTable("USERACTV", webContext.UserLanguagePref);
            model.ReportTypelist = Constants.AppUtil.getSelectListItemsWithCode(Userwise, false, "ADO").ToSelectListItems();

            // Locations returned for the "F" argument are listed as id-name, with the id as the
            // value.
            List<CdLocationDto> locdto = _CdLocationQueryService.getCdLocationDtoList("F");
            model.ServiceLocationList = new List<SelectListItem>();
            foreach (CdLocationDto dto in locdto)
            {
                model.ServiceLocationList.Add(
                new SelectListItem()
                {
                    Text = dto.LocId + "-" + dto.LocName,
                    Value = dto.LocId
                });
            }
            Dictionary<string, string> LocationDropDownByFisalYear = _CodeTableQueryService.getAllCodeTable("LTAPP", webContext.UserLanguagePref);
            // The application list drops IST and is sorted by display text in descending order. It
            // then loses each application that the Constants flags mark as absent.
            LocationDropDownByFisalYear = LocationDropDownByFisalYear.Where(a => a.Key != "IST").OrderByDescending(a => a.Value).ToDictionary(i => i.Key, o => o.Value);
            if (!Constants.IsIRPAppPresent) { LocationDropDownByFisalYear.Remove("IRP"); }
            if (!Constants.IsIFTAAppPresent) { LocationDropDownByFisalYear.Remove("IFTA"); }
            if (!Constants.IsFuelTaxAppPresent) { LocationDropDownByFisalYear.Remove("FTAX"); }
            if (!Constants.IsPermitAppPresent) { LocationDropDownByFisalYear.Remove("PRMT"); }
            model.SupplementTypeList= Constants.AppUtil.getSelectListItemsWithCode(LocationDropDownByFisalYear, false, "").ToSelectListItems(); ;

            // Location choices depend on the report type. SEU keeps only the web user location,
            // SIU removes it and appends All, and any other type appends All. With no report type,
            // All is added only when more than one location exists. Wherever All is added, an
            // empty ServiceLocation defaults to ALL. Inserting at Count appends to the end.
            if (model.ReportType != null)
            {
                if (model.ReportType.Equals("SEU"))
                {
                    model.ServiceLocationList = model.ServiceLocationList.Where(a => a.Value == Constants.UtilSettings.WebUserLocation).ToList();
                }
                else if (model.ReportType.Equals("SIU"))
                {
                    model.ServiceLocationList = model.ServiceLocationList.Where(a => a.Value != Constants.UtilSettings.WebUserLocation).ToList();
                    model.ServiceLocationList.Insert(model.ServiceLocationList.Count, new SelectListItem
                    {
                        Text = AppResources.lblAll,
                        Value = "ALL"
                    });
                    if (StringUtil.isEmpty(model.ServiceLocation))
                    {
                        model.ServiceLocation = "ALL";
                    }
                }
                else
                {
                    model.ServiceLocationList.Insert(model.ServiceLocationList.Count, new SelectListItem
                    {
                        Text = AppResources.lblAll,
                        Value = "ALL"
                    });
                    if (StringUtil.isEmpty(model.ServiceLocation))
                    {
                        model.ServiceLocation = "ALL";
                    }
                }


            }
            else if (model.ServiceLocationList.Count > 1)
            {
                model.ServiceLocationList.Insert(model.ServiceLocationList.Count, new SelectListItem
                {
                    Text = AppResources.lblAll,
                    Value = "ALL"
                });
                if (StringUtil.isEmpty(model.ServiceLocation))
                    model.ServiceLocation = "ALL";
            }
            // The application list always ends with All, whatever the report type.
            model.SupplementTypeList.Insert(model.SupplementTypeList.Count, new SelectListItem
            {
                Text = AppResources.lblAll,
                Value = "ALL"
            });
        }


        /// <summary>
        /// Handles a row picked in the user grid. grid_argument is decrypted whole, with no '#'
        /// split or URL decoding, and read as user id, from date and to date, the order in which
        /// BindUserGridForReport builds its token. The search built from it goes through
        /// btnProceedClick, but the view is rendered with the posted model. That model gets its
        /// flags, required fields and lists rebuilt and isDisplayGrid set.
        /// </summary>
        [NonAction]
        public ActionResult UserGridForReport_Select(AdminReportSearchVM model)
        {
            AdminReportSearchVM adminReportSearchVM = new AdminReportSearchVM();
            string[] split1 = _ServiceUtil.getCelticDecryptionForUrl(model.grid_argument).Split(Constants.CmndStrSep);

            adminReportSearchVM.UserId = split1[0];
            adminReportSearchVM.ReportType = model.ReportType;
            adminReportSearchVM.FromDate = StringUtil.ConvertToDateTime(split1[1]);
            adminReportSearchVM.ToDate = StringUtil.ConvertToDateTime(split1[2]);

            adminReportSearchVM.ElecDevType = model.ElecDevType;
            adminReportSearchVM.SupplementType = model.SupplementType;
            adminReportSearchVM.ServiceLocation = model.ServiceLocation;
            btnProceedClick(adminReportSearchVM);
            showHideDetails(model);
            setRequiredProps(model);
            defaultLoad(model);
            model.isDisplayGrid = true;
            return View(ControllerConstants.DisplayPage.ScreenShotReport.ToString(), model);
        }

        /// <summary>
        /// Marks required fields from the visibility flags. Without DLS, FromDate and ToDate are
        /// required, plus AccountNO when DBC is on; with DLS, only Date is required.
        /// ShowHideFieldsDetails must already exist, and RequiredProps is reset before the new list
        /// is applied.
        /// </summary>
        private void setRequiredProps(AdminReportSearchVM model)
        {
            List<string> propertyList = new List<string>();
            model.RequiredProps = null;
            if (!model.ShowHideFieldsDetails.DLS)
            {
                propertyList.Add("FromDate");
                propertyList.Add("ToDate");
                if (model.ShowHideFieldsDetails.DBC)
                {
                    propertyList.Add("AccountNO");
                }
            }
            else if (model.ShowHideFieldsDetails.DLS)
            {
                propertyList.Add("Date");
            }
            model.setRequiredProps(propertyList);
        }

        /// <summary>
        /// DataTables callback for the user grid of the screenshot report. The AppType form value
        /// is mapped to a one-letter code in any letter case: ENT to E, IFTA to F, IRP to I, FTAX
        /// to T and PRMT to O. Any other value passes through unchanged.
        /// </summary>
        public ActionResult BindUserGridForReport(JQueryDataTableParamModel param)
        {
            string ReportType = this.Request.Form["ReportType"].ToString();
            string userId = this.Request.Form["UserID"].ToString();
            string fromDate = this.Request.Form["FromDate"].ToString();
            string toDate = this.Request.Form["ToDate"].ToString();
            string AppType = this.Request.Form["AppType"].ToString();
            string location = this.Request.Form["LocationId"].ToString();
            int iTotalRecords = -1;

            if (StringUtil.equalsIgnoreCase(AppType, "ENT"))
            {
                AppType = "E";
            }
            else if (StringUtil.equalsIgnoreCase(AppType, "IFTA"))
            {
                AppType = "F";
            }
            else if (StringUtil.equalsIgnoreCase(AppType, "IRP"))
            {
                AppType = "I";
            }
            else if (StringUtil.equalsIgnoreCase(AppType, "FTAX"))
            {
                AppType = "T";
            }
            else if (StringUtil.equalsIgnoreCase(AppType, "PRMT"))
            {
                AppType = "O";
            }

            string sortColmnName = string.Empty;
            // The sort column is taken from the comma-separated sColumns list at the iSortCol_0
            // position, or is USER_ID when no list is sent. The index must fall inside the list.
            int sortColIndex = Convert.ToInt32(this.Request.Form["iSortCol_0"]);

            if (param.sColumns != null)
            {
                sortColmnName = param.sColumns.Split(',')[sortColIndex];

            }
            else
            {
                sortColmnName = "USER_ID";
            }

            var sortDirection = this.Request.Form["sSortDir_0"].ToString();

            SortDirection direction1;
            // Only "asc" sorts ascending; any other value, an empty one included, sorts
            // descending.
            if (sortDirection == "asc" || sortDirection == null)
            {
                direction1 = SortDirection.Ascending;
            }
            else
            {
                direction1 = SortDirection.Descend;
            }
            // The page number comes from offset and length: a start of 50 with a length of 25
            // gives 3. iDisplayLength must not be zero.
            int displayStart = param.iDisplayStart / param.iDisplayLength + 1;
            DataSet myData = new DataSet();

            myData = _ActivityLogQueryService.getUserIdForGrid(StringUtil.ConvertToDateTime(fromDate), StringUtil.ConvertToDateTime(toDate), AppType, location, displayStart, sortColmnName, direction1,
                Constants.UtilSettings.BlockSize, ref iTotalRecords);

            List<string[]> result = new List<string[]>();
            foreach (DataRow dt in myData.Tables[0].Rows)
            {
                // Status and type codes are replaced by their display text when Constants.Status
                // and Constants.UserType know them, and are kept as they are otherwise. The
                // replacement is written into the DataRow itself.
                dt["USER_STATUS_IND"] = Constants.Status.ContainsKey(dt["USER_STATUS_IND"].ToString())
                   ? Constants.Status[dt["USER_STATUS_IND"].ToString()]
                       : dt["USER_STATUS_IND"].ToString();
                dt["USER_TYPE"] = Constants.UserType.ContainsKey(dt["USER_TYPE"].ToString())
                    ? Constants.UserType[dt["USER_TYPE"].ToString()]
                        : dt["USER_TYPE"].ToString();

                List<string> userss = new List<string>();
                userss.Add(Constants.AppUtil.TruncatedUserId((dt["USER_ID"]) + string.Empty));
                userss.Add((dt["USER_NAME"] + string.Empty));
                userss.Add((dt["USER_STATUS_IND"] + string.Empty));
                userss.Add((dt["USER_TYPE"] + string.Empty));
                // The fifth column is a token of the full user id, from date and to date joined by
                // Constants.CmndStrSep, with the date strings as posted. UserGridForReport_Select
                // reads it back in that order.
                userss.Add(_ServiceUtil.getZenleVikForUrl((dt["USER_ID"]) + string.Empty + Constants.CmndStrSep.ToString() + fromDate + Constants.CmndStrSep.ToString() + toDate));

                result.Add(userss.ToArray());

            }

            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = result,
                showPrintAll = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),

            });

        }

        /// <summary>
        /// DataTables callback for the screenshot grid. Criteria come from UserID, FromDate,
        /// AccountNo, ToDate and LocationId. Sorting is limited to the seven listed columns and
        /// falls back to CREATE_USERID.
        /// </summary>
        public ActionResult BindClientSupportGrid(JQueryDataTableParamModel param)
        {

            logger.debug("Entering in AdminReportController.BindClientSupportGrid()");
            string userId = this.Request.Form["UserID"].ToString();
            DateTime Fromdate = StringUtil.ConvertToDateTime(this.Request.Form["FromDate"].ToString());
            int AccountNo = StringUtil.ConvertToInt(this.Request.Form["AccountNo"].ToString());
            DateTime Todate = StringUtil.ConvertToDateTime(this.Request.Form["ToDate"].ToString());
            string ServiceLocation = this.Request.Form["LocationId"].ToString();

            int iTotalRecords = -1;
            string sortExp;
            SortDirection direction = SortDirection.Descend;

            string[] sortColumns = { "CREATE_USERID", "OFFICE_ID", "PROGRAM_TXN_DATA"
                , "BROWSER_INFO", "POPUP_BLOCKER_INFO_F", "ADOBE_READER_INFO", "CREATE_TS" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, sortColumns, out sortExp, out direction);
            if (StringUtil.isBlank(sortExp))
                sortExp = "CREATE_USERID";

            int displayStart = param.iDisplayStart / param.iDisplayLength + 1;
            DataSet myData = new DataSet();

            // Uses the same block arithmetic as the exception grid: the offset divided by
            // BlockSize, plus one.
            myData = _mcsClientSupportQueryService.getMcsClientSupportDto(userId, AccountNo, Fromdate, Todate, ServiceLocation,
                                (param.iDisplayStart / Constants.UtilSettings.BlockSize) + 1,
                                sortExp, direction, Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE), ref iTotalRecords);

            List<string[]> result = new List<string[]>();
            foreach (DataRow v in myData.Tables[0].Rows)
            {
                DataRow dt = v;
                string pupplocker = "POPUP_BLOCKER_INFO_F";
                // A DBNull office id turns into an empty string and skips the lookup. A set id is
                // looked up as of the current time and shown as "id - name".
                var LocName = (dt["OFFICE_ID"] != null) ? dt["OFFICE_ID"].ToString() : "";
                if (StringUtil.isNotBlank(LocName))
                {
                    CdLocationDto cd = _CdLocationQueryService.getCdLocationGivenLocId(LocName, System.DateTime.Now);
                    LocName = cd.LocId + " - " + cd.LocName.ToString();
                }
                // Popup-blocker values are rewritten in the row. A blank stays blank, a code known
                // to ClientSupportPopupBlockerEnabledF.getFullForm becomes its full form, and
                // anything else is kept.
                if (StringUtil.isBlank(dt["POPUP_BLOCKER_INFO_F"].ToString()))
                    dt[pupplocker] = dt["POPUP_BLOCKER_INFO_F"].ToString();
                else if (Constants.ClientSupportPopupBlockerEnabledF.getFullForm[dt["POPUP_BLOCKER_INFO_F"].ToString()] != null)
                    dt[pupplocker] = Constants.ClientSupportPopupBlockerEnabledF.getFullForm[dt["POPUP_BLOCKER_INFO_F"].ToString()].ToString();
                else
                    dt[pupplocker] = dt["POPUP_BLOCKER_INFO_F"];


                // Row layout: truncated creator id, full creator id, location, PROGRAM_TXN_DATA,
                // BROWSER_INFO, popup-blocker text, ADOBE_READER_INFO and creation time, then two
                // tokens. CREATE_TS must hold a value on every row, since Field<DateTime> reads
                // it.
                List<string> userss = new List<string>();
                userss.Add(Constants.AppUtil.TruncatedUserId(v["CREATE_USERID"] + string.Empty));
                userss.Add((v["CREATE_USERID"] + string.Empty));
                userss.Add((LocName + string.Empty));
                userss.Add((v["PROGRAM_TXN_DATA"] + string.Empty));
                userss.Add((v["BROWSER_INFO"] + string.Empty));
                userss.Add((v["POPUP_BLOCKER_INFO_F"] + string.Empty));
                userss.Add((v["ADOBE_READER_INFO"] + string.Empty));
                userss.Add((StringUtil.DateTimeToString(v.Field<DateTime>("CREATE_TS"))));
                // The record token joins UID1 and IMAGE_PATH and is URL-encoded. That is why the
                // view, download and delete handlers URL-decode only the first '#' part of
                // grid_argument.
                userss.Add(HttpUtility.UrlEncode(_ServiceUtil.getZenleVikForUrl(v["UID1"].ToString() + Constants.CmndStrSep + v["IMAGE_PATH"].ToString())));
                // The dates in the invariant form: the request's en-US form puts U+202F before AM/PM (ICU), which the cipher's
                // Latin-1 turns into '?', and the row's View/Delete could not read the date back.
                userss.Add(_ServiceUtil.getZenleVikForUrl(userId + Constants.CmndStrSep + AccountNo + Constants.CmndStrSep + Fromdate.ToString(System.Globalization.CultureInfo.InvariantCulture) + Constants.CmndStrSep + Todate.ToString(System.Globalization.CultureInfo.InvariantCulture) + Constants.CmndStrSep + ServiceLocation));
                result.Add(userss.ToArray());

            }

            logger.debug("Exiting from AdminReportController.BindClientSupportGrid()");
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = result,
                showPrintAll = (iTotalRecords > Convert.ToInt32(Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)),

            });

        }

        /// <summary>
        /// Builds the server list for the application-log page from AppLogFilePath, whose entries
        /// are separated by commas. Each entry is split on ';', with the first part as the label
        /// and the second as the folder value. A setting of Web1;D:\Logs\,Web2;E:\Logs\ gives
        /// Select Server, with an empty value, followed by Web1 and Web2. Each entry needs at least
        /// one ';'.
        /// </summary>
        private void bindDropDowns(ApplicationLog model)
        {
            string LogFilePath = Constants.UtilSettings.AppLogFilePath;

            string LABEL = string.Empty;

            string VALUE = string.Empty;

            model.Serverlist = new List<SelectListItem>();

            model.Serverlist.Add(new SelectListItem
            {
                Text = "Select Server",
                Value = string.Empty
            });

            string[] LOGTYPEPATH = LogFilePath.Split(',');

            for (int i = 0; i <= LOGTYPEPATH.Length - 1; i++)
            {

                string LDAP = LOGTYPEPATH[i];

                string[] FTDATATYPES = LDAP.Split(';');

                for (int j = 0; j <= LOGTYPEPATH.Length - 1; j++)
                {

                    LABEL = FTDATATYPES[0];
                    VALUE = FTDATATYPES[1];

                }
                model.Serverlist.Add(new SelectListItem
                {
                    Text = LABEL,
                    Value = VALUE
                });
            }
        }

        /// <summary>
        /// Dispatches the log page's buttons. Clear rebuilds the page as a first visit does, and
        /// CMD_APPLICATIONLOG_SELECT or any unknown button gives a null result.
        /// </summary>
        [NonAction]
        public ActionResult HandleApplicationLogView(IFormCollection incommingFormCollection)
        {
            ApplicationLog model = new ApplicationLog();
            ActionResult result = null;
            TryUpdateModelAsync(model).Wait(); ;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.CMD_PROCEED:
                        result = ApplicationLog_Proceed(model, incommingFormCollection);
                        break;
                    case Buttons.CMD_CLEAR:
                        result = ApplicationLog_Load(model, incommingFormCollection);
                        break;
                    case Buttons.CMD_QUIT:
                        result = ApplicationLog_Quit(model, incommingFormCollection);
                        break;
                    case Buttons.CMD_APPLICATIONLOG_SELECT:
                        break;
                }
            }
            else
            {
                result = ApplicationLog_Load(model, incommingFormCollection);
            }
            return result;

        }




        [NonAction]
        public ActionResult ApplicationLog_Quit(ApplicationLog model, IFormCollection incommingFormCollection)
        {
            return Quit();
        }

        /// <summary>
        /// Discards the posted model and starts from a new one, so Clear wipes the selection.
        /// ServerName becomes the only required field.
        /// </summary>
        [NonAction]
        public ActionResult ApplicationLog_Load(ApplicationLog model, IFormCollection incommingFormCollection)
        {
            ActionResult result = null;
            ModelState.Clear();
            model = new ApplicationLog();
            bindDropDowns(model);
            setRequiredProp(model);
            result = View("ApplicationLog", model);
            return result;

        }


        /// <summary>
        /// Keeps the posted server choice, rebuilds the server list and re-renders with
        /// isDisplayCustGrid set.
        /// </summary>
        [NonAction]
        public ActionResult ApplicationLog_Proceed(ApplicationLog model, IFormCollection incommingFormCollection)
        {
            ModelState.Clear();
            bindDropDowns(model);
            model.isDisplayCustGrid = true;
            return View("ApplicationLog", model);
        }


        /// <summary>
        /// DataTables callback for the log-file grid. The trimmed Server form value is used only
        /// when isConfiguredLogPath finds it among the configured folders and the folder exists;
        /// otherwise the grid comes back empty. Files are gathered from the folder and all its
        /// subfolders with no paging: every file is returned, and iTotalRecords is set to their
        /// count.
        /// </summary>
        public ActionResult fillGridViewJquery(JQueryDataTableParamModel param)
        {
            int iTotalRecords = -1;
            AppErrors errors = new AppErrors();
            List<FileInfo> ReportFilesList = new List<FileInfo>();
            ApplicationLog model = new ApplicationLog();
            model.ApplogFileList = new List<ApplogFile>();

            string ApplogPath = this.Request.Form["Server"].ToString().Trim();
            string logPath = ApplogPath;

            if (StringUtil.isNotBlank(logPath) && isConfiguredLogPath(logPath))
            {
                DirectoryInfo rootDirectory = new DirectoryInfo(logPath);
                if (rootDirectory.Exists)
                {
                    getFilesJquery(ReportFilesList, rootDirectory);

                }

            }
            FileInfo[] fileInfo = ReportFilesList.ToArray();

            foreach (FileInfo item in fileInfo)
            {
                ApplogFile app = new ApplogFile();
                app.Name = item.Name;
                model.ApplogFileList.Add(app);

            }
            iTotalRecords = model.ApplogFileList.Count;
            if (iTotalRecords > 0)
            {
                model.isDisplayCustGrid = true;
            }
            else
            {
                model.isDisplayCustGrid = false;
            }
            model.ReportFiles = fileInfo;

            int i = 0;
            // Each row holds a URL-encoded token of the folder path and file name joined by plain
            // concatenation, then the name, then a counter starting at 0. The counter advances as
            // the rows are enumerated during JSON serialization. The configured folder needs its
            // trailing separator for the token to name the file.
            var result = model.ApplogFileList.Select(t => new string[]
                            {
                             HttpUtility.UrlEncode(_ServiceUtil.getZenleVikForUrl(logPath + t.Name.ToString())),
                           t.Name.ToString(),(i++).ToString()});

            return Json(new
            {


                sEcho = param.sEcho,
                iTotalRecords = iTotalRecords,
                iTotalDisplayRecords = iTotalRecords,
                aaData = result,
            });
        }


        /// <summary>
        /// Accepts a path only if it equals, ignoring case, the trimmed second ';' part of some
        /// comma-separated AppLogFilePath entry. A blank setting, or entries without a ';', never
        /// match.
        /// </summary>
        private bool isConfiguredLogPath(string logPath)
        {
            string logFilePath = Constants.UtilSettings.AppLogFilePath;
            if (StringUtil.isBlank(logFilePath))
            {
                return false;
            }
            foreach (string entry in logFilePath.Split(','))
            {
                string[] parts = entry.Split(';');
                if (parts.Length > 1 && string.Equals(parts[1].Trim(), logPath, StringComparison.OrdinalIgnoreCase))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Collects files depth first. A folder's own files come first, newest by last write time,
        /// then each subfolder in descending name order, recursively. Every file in the tree is
        /// added, whatever its extension.
        /// </summary>
        private void getFilesJquery(List<FileInfo> reportFilesList, DirectoryInfo dirInfoPdf)
        {

            FileInfo[] fileInfoPdf = null;

            fileInfoPdf = dirInfoPdf.GetFiles("*.*");
            if (fileInfoPdf != null)
            {
                fileInfoPdf = fileInfoPdf.OrderByDescending(a => a.LastWriteTime).ToArray();
                reportFilesList.AddRange(fileInfoPdf);
            }
            DirectoryInfo[] directoryInfo = dirInfoPdf.GetDirectories().OrderByDescending(a => a.Name).ToArray();

            foreach (DirectoryInfo dir in directoryInfo)
            {
                getFilesJquery(reportFilesList, dir);
            }

        }

        /// <summary>
        /// Opens a log file picked in the grid. reportPath is turned back into a full path with
        /// getCelticDecrypted. The file is then copied under CurrentDirectory\ApplicationLogger\
        /// with the user name and a timestamp in its name, and the copy is shown through
        /// ShowOrPrintReport. The script tags are stripped from the returned text before it is sent
        /// as JSON.
        /// </summary>
        public JsonResult ReportDisplayGridSelect(string reportPath)
        {
            string reportFilePath = null;
            SessionContext Sc = webContext.ToSessionContext();
            string TableHeading = "Application Logger File";
            string reportPathLocId = _ServiceUtil.getCelticDecrypted(reportPath);
            string currentdirecorychilecopy = Constants.UtilSettings.CurrentDirectory + "ApplicationLogger\\";
            FileInfo fileInfo = new FileInfo(reportPathLocId);

            string DestinationFilename = string.Empty;
            // A name with three dot parts, or a name ending in a lowercase .log, becomes
            // base_user_stamp.txt, so app.1.log and app.log both give app_user_stamp.txt. Any
            // other name keeps its extension, so trace.xml gives trace_user_stamp.xml. The stamp
            // uses ddMMyyyyHHmmss.
            string[] extensionSplit = fileInfo.Name.Split('.');
            if (extensionSplit.Length == 3)
            {
                DestinationFilename = fileInfo.Name.Split('.')[0] + "_" + webContext.UserName + "_" + System.DateTime.Now.ToString("ddMMyyyyHHmmss") + ".txt";
            }
            else if (extensionSplit.Length == 2 && extensionSplit[1] == "log")
            {
                DestinationFilename = fileInfo.Name.Split('.')[0] + "_" + webContext.UserName + "_" + System.DateTime.Now.ToString("ddMMyyyyHHmmss") + ".txt";
            }
            else
            {
                DestinationFilename = fileInfo.Name.Split('.')[0] + "_" + webContext.UserName + "_" + System.DateTime.Now.ToString("ddMMyyyyHHmmss") + fileInfo.Extension;
            }

            string destinationpath = System.IO.Path.Combine(currentdirecorychilecopy, DestinationFilename);
            // The copy folder is created on first use. The overwrite flag lets a copy with the
            // same name, from the same user within the same second, replace the earlier one.
            if (!(System.IO.Directory.Exists(currentdirecorychilecopy)))
            {
                System.IO.Directory.CreateDirectory(currentdirecorychilecopy);
            }

            System.IO.File.Copy(fileInfo.FullName, destinationpath, true);
            _CoreUtil.ShowOrPrintReport(destinationpath, TableHeading, "D", Constants.UtilSettings.AppUrl, out reportFilePath, webContext, null);
            // webContext is written back from the snapshot taken on entry once the report call is
            // done.
            webContext.FromSessionContextVO(Sc);
            reportFilePath = reportFilePath.Replace("<script language='javascript' type='text/javascript'>", "").Replace("</script>", "");
            return Json(reportFilePath);
        }

        public void setRequiredProp(ApplicationLog model)
        {
            List<string> propertyList = new List<string>();
            propertyList.Add("ServerName");

            model.setRequiredProps(propertyList);
        }

        /// <summary>
        /// Dispatches the data-correction page's buttons. Proceed runs the chosen operation, and
        /// Clear or a first visit shows a fresh form. CMD_APPLICATIONLOG_SELECT or an unknown
        /// button gives a null result.
        /// </summary>
        [NonAction]
        public ActionResult HandleDataDefect(IFormCollection incommingFormCollection)
        {
            DataDefectManagementVM model = new DataDefectManagementVM();
            ActionResult result = null;
            TryUpdateModelAsync(model).Wait(); ;
            if (IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    case Buttons.CMD_PROCEED:
                        result = Datadefect_Proceed(model, incommingFormCollection);
                        break;
                    case Buttons.CMD_CLEAR:
                        result = Datadefect_Load(model, incommingFormCollection);
                        break;
                    case Buttons.CMD_QUIT:
                        result = Datadefect_Quit(model, incommingFormCollection);
                        break;

                    case Buttons.CMD_APPLICATIONLOG_SELECT:
                        break;
                }
            }
            else
            {
                result = Datadefect_Load(model, incommingFormCollection);
            }
            return result;

        }

        /// <summary>
        /// Runs one correction chosen by Operationname and always re-renders
        /// DataDefectManagementSearch with the inputs cleared. The three cancel operations share
        /// lookups and checks, CONV_WEB_PRO inserts a web-process record, UPD_REG replaces a
        /// registrant's USDOT and TIN, and UPD_CRED_PAY updates a web payment. Service messages
        /// travel through sc and webContext.AppErrors into _appErrors. The activity log is written
        /// only when _appErrors holds no error at the end.
        /// </summary>
        [NonAction]
        public ActionResult Datadefect_Proceed(DataDefectManagementVM model, IFormCollection incommingFormCollection)
        {
            ModelState.Clear();
            bindOperationDropDowns(model);
            setRequiredPropsdordatadefect(model);
            AppErrors _appErrors = new AppErrors();
            McsUserActivityDto activitylogdto = new McsUserActivityDto();
            string selObj = model.Operationname;
            string suppportUserid = "";
            // sc is taken once and handed to the cancel and payment services, which leave their
            // messages in sc.AppErrors.
            SessionContext sc = webContext.ToSessionContext();
            if (this.ModelState.IsValid)
            {
                if (StringUtil.equalsIgnoreCaseOr(model.Operationname, "CONV_CAN_SUP", "CONV_CAN_OPN", "CONV_CAN_INV"))
                {
                    // The nullable inputs are cast straight to int and short, so the key fields
                    // must be filled for these operations. The key is also stored in webContext
                    // for the lookups below.
                    webContext.AccountNumber = (int)model.AccountNo;
                    webContext.FleetNumber = (short)model.FleetNbr;
                    webContext.FleetExpCcYy = (short)model.FltExpYear;
                    webContext.FleetExpMm = (short)model.FltExpMonth;
                    webContext.SupplementNbr = (short)model.SupplementNo;
                    AccountDto accountDto = _iIRPQueryService.getAccountDto((int)model.AccountNo);
                    string IssiueID = StringUtil.isNotBlank(model.CitsIssueID_inv) ? model.CitsIssueID_inv + "_" : string.Empty;
                    // The support user id is DD_, then the issue id and an underscore when one is
                    // given, then the date as MMddyyyy, an underscore and the current user id.
                    // Issue 77 for user u1 gives DD_77_, the date, then _u1.
                    suppportUserid = "DD_" + IssiueID + System.DateTime.Now.ToString("MMddyyyy") + "_" + webContext.UserId;

                    SupplementDto suppDto = _iIRPQueryService.getSupplement(StringUtil.ConvertToInt(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    SupplementDto nextYearRenewalSuppDto = _iIRPQueryService.getNextYearRenewalSupplement(StringUtil.ConvertToInt(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
                    // A next-year renewal supplement stops any cancel with IRPSUPP23 and returns
                    // at once, before the supplement state is examined.
                    if (nextYearRenewalSuppDto != null)
                    {
                        _appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPSUPP23));
                        _CoreUtil.setModelErrors(_appErrors, ModelState);
                        webContext.AppErrors.Clear();
                        return View("DataDefectManagementSearch", model);
                    }
                    if (suppDto != null)
                    {
                        List<VehicleSupplementDto> vehicleSupplement = _iIRPQueryService.getVehicleSupplementFor(StringUtil.ConvertToInt(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                        if (vehicleSupplement != null)
                        {
                            // For each vehicle on the supplement, the highest supplement number it
                            // appears on must not exceed this one, or the cancel stops with
                            // GEN1074. Cancelling supplement 3 while a vehicle sits on supplement
                            // 5 is refused.
                            foreach (VehicleSupplementDto vsd in vehicleSupplement)
                            {
                                VehicleSupplementDto vsdMaxSupNbr = _iIRPQueryService.fetchVehicleSupplementWithMaxSupNbrByVEHID(StringUtil.ConvertToInt(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, vsd.VehID);
                                if (vsdMaxSupNbr != null)
                                {
                                    if (vsdMaxSupNbr.SuppNo > suppDto.SuppNbr)
                                    {

                                        _appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1074).getMessage(), true));
                                        _CoreUtil.setModelErrors(_appErrors, ModelState);
                                        webContext.AppErrors.Clear();
                                        return View("DataDefectManagementSearch", model);


                                    }
                                }
                            }
                        }
                        // Replaces _appErrors with the invoice check's result; nothing has been
                        // added to the list yet on this path.
                        _appErrors = Validateinvoicerecord(model, suppDto);
                        if (_appErrors.IrpError == null)
                        {
                            if (model.Operationname == "CONV_CAN_SUP")
                            {

                                if (StringUtil.equalsIgnoreCaseOr(suppDto.SuppStateInd, "I", "C"))
                                {
                                    _iEntInvoiceCommandService.cancelSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, suppportUserid, suppDto, sc);
                                    // Messages the service left in sc are copied into
                                    // webContext.AppErrors, which is merged into _appErrors after
                                    // all operations.
                                    webContext.AppErrors.AddAppErrors(sc.AppErrors);
                                    activitylogdto.AccountNbr = webContext.AccountNumber;
                                    activitylogdto.FlExpCcyy = (int)webContext.FleetExpCcYy;
                                    activitylogdto.FlExpMm = (int)webContext.FleetExpMm;
                                    activitylogdto.FlNbr = webContext.FleetNumber;
                                    activitylogdto.ActivityCode = (model.Operationname);
                                    activitylogdto.ActivityDetails = (("#CITSIssueID:" + model.CitsIssueID_inv));
                                    activitylogdto.SupportUserID = (suppportUserid);
                                }
                                else
                                {
                                    _appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1463).getMessage(), true));
                                }
                            }
                            else if (model.Operationname == "CONV_CAN_OPN")
                            {
                                if (StringUtil.equalsIgnoreCase(suppDto.SuppStateInd, "O"))
                                {
                                    _iEntInvoiceCommandService.cancelOpenSupplement(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, suppportUserid, suppDto, sc);
                                    webContext.AppErrors.AddAppErrors(sc.AppErrors);
                                    activitylogdto.AccountNbr = webContext.AccountNumber;
                                    activitylogdto.FlExpCcyy = (int)webContext.FleetExpCcYy;
                                    activitylogdto.FlExpMm = (int)webContext.FleetExpMm;
                                    activitylogdto.FlNbr = (int)webContext.FleetNumber;
                                    activitylogdto.ActivityCode = (model.Operationname);
                                    activitylogdto.ActivityDetails = (("#CITSIssueID:" + model.CitsIssueID_inv));
                                    activitylogdto.SupportUserID = (suppportUserid);
                                }
                                else
                                {
                                    _appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1463).getMessage(), true));
                                }
                            }
                            else if (model.Operationname == "CONV_CAN_INV")
                            {
                                if (StringUtil.equalsIgnoreCase(suppDto.SuppStateInd, "I"))
                                {
                                    _iEntInvoiceCommandService.cancelInvoice(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, suppportUserid, suppDto, sc);
                                    webContext.AppErrors.AddAppErrors(sc.AppErrors);
                                    activitylogdto.AccountNbr = webContext.AccountNumber;
                                    activitylogdto.FlExpCcyy = (int)webContext.FleetExpCcYy;
                                    activitylogdto.FlExpMm = (int)webContext.FleetExpMm;
                                    activitylogdto.FlNbr = (int)webContext.FleetNumber;
                                    activitylogdto.ActivityCode = (model.Operationname);
                                    activitylogdto.ActivityDetails = (("#CITSIssueID:" + model.CitsIssueID_inv));
                                    activitylogdto.SupportUserID = (suppportUserid);
                                }
                                else
                                {
                                    _appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1463).getMessage(), true));
                                }
                            }
                        }
                    }
                    else
                    {
                        // No supplement for the entered key adds IRPSUPP78.
                        _appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPSUPP78).getMessage(), true));
                    }
                }

                if (model.Operationname == "CONV_WEB_PRO")
                {
                    webContext.AccountNumber = (int)model.AccountNo;
                    webContext.FleetNumber = (short)model.FleetNbr;
                    webContext.FleetExpCcYy = (short)model.FltExpYear;
                    webContext.FleetExpMm = (short)model.FltExpMonth;
                    webContext.SupplementNbr = (short)model.SupplementNo;

                    AccountDto accountDto = _iIRPQueryService.getAccountDto((int)model.AccountNo);
                    string IssiueID = StringUtil.isNotBlank(model.CitsIssueID_inv) ? model.CitsIssueID_inv + "_" : string.Empty;
                    suppportUserid = "DD_" + IssiueID + System.DateTime.Now.ToString("MMddyyyy") + "_" + webContext.UserId;

                    SupplementDto suppDto = _iIRPQueryService.getSupplement(StringUtil.ConvertToInt(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    if (suppDto != null)
                    {
                        // A web-process row is inserted only when none exists yet for this
                        // account, expiry year, fleet and supplement; an existing one adds
                        // GEN1474. The insert receives model.web_userid and a fresh session
                        // context rather than sc.
                        McsIrWebProcessDto mcsIrWebProcessDto = _iMcsIrWebProcessingQueryService.getMcsIrWebProcessDto(webContext.AccountNumber, webContext.FleetExpCcYy, webContext.FleetNumber, webContext.SupplementNbr, string.Empty);
                        if (mcsIrWebProcessDto == null)
                        {
                            _iEntInvoiceCommandService.InsertintoWebProcess(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, suppportUserid, suppDto, model.web_userid, webContext.ToSessionContext());
                            activitylogdto.AccountNbr = webContext.AccountNumber;
                            activitylogdto.FlExpCcyy = (int)webContext.FleetExpCcYy;
                            activitylogdto.FlExpMm = (int)webContext.FleetExpMm;
                            activitylogdto.FlNbr = (int)webContext.FleetNumber;
                            activitylogdto.ActivityCode = (model.Operationname);
                            activitylogdto.ActivityDetails = (("#CITSIssueID:" + model.CitsIssueID_inv));
                            activitylogdto.SupportUserID = (suppportUserid);
                        }
                        else
                        {
                            _appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1474).getMessage(), true));
                        }
                    }
                    else
                    {
                        _appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPSUPP78).getMessage(), true));
                    }


                }
                // 'UPD_REG'
                RegistrantDto regDto = null;
                if (model.Operationname == "UPD_REG")
                {
                    string IssiueID = StringUtil.isNotBlank(model.CitsIssueID_inv) ? model.CitsIssueID_inv + "_" : string.Empty;
                    suppportUserid = "DD_" + IssiueID + System.DateTime.Now.ToString("MMddyyyy") + "_" + webContext.UserId;


                    if (model.RegId != null)
                    {
                        regDto = _iIRPQueryService.fetchRegistrantDetails(StringUtil.ConvertToInt(model.RegId));
                    }

                    if (regDto != null)
                    {
                        // The stored USDOT number and TIN must both equal the old values entered,
                        // compared as text ignoring case, before the new values are written. A
                        // mismatch adds GEN1471, and a registrant that is not found adds GEN1465
                        // naming the RegId.
                        if (StringUtil.equalsIgnoreCase(regDto.UsdotNo.ToString(), model.OldUSDOTNo.ToString()) && StringUtil.equalsIgnoreCase(regDto.TIN.ToString(), model.OldTIN.ToString()))
                        {
                            _iEntInvoiceCommandService.updateRegdto(StringUtil.ConvertToInt(model.RegId), StringUtil.ConvertToInt(model.OldUSDOTNo), StringUtil.ConvertToInt(model.OldTIN), StringUtil.ConvertToInt(model.USDOTNo), StringUtil.ConvertToInt(model.TIN), regDto, suppportUserid, webContext.ToSessionContext());
                            activitylogdto.AccountNbr = regDto.AccountNo;
                            activitylogdto.FlExpCcyy = (int)regDto.FlExpCcYy;
                            activitylogdto.FlExpMm = (int)regDto.FltExpMm;
                            activitylogdto.FlNbr = (int)regDto.FleetNo;
                            activitylogdto.ActivityCode = (model.Operationname);
                            activitylogdto.SupNbr = (int)regDto.SupNo;
                            activitylogdto.VehId = regDto.VehicleID;
                            // Unlike the other operations, this log entry keeps the registrant's
                            // supplement number and vehicle id and records the old values in its
                            // details.
                            activitylogdto.ActivityDetails = (model.Operationname + "#OldUSDOT:" + model.OldUSDOTNo + "#OldTIN:" + model.OldTIN + "#CITSIssueID:" + model.CitsIssueID_inv);
                            activitylogdto.SupportUserID = (suppportUserid);

                        }
                        else
                        {
                            _appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1471).getMessage(), true));
                        }
                    }
                    else
                    {
                        _appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1465, model.RegId.ToString()));
                    }
                }


                MvWebPayDto PayDto = null;
                // Both amounts must be numeric and from 1 to 9999999.99 inclusive, so 0.50 adds
                // GEN05 and a blank adds GEN1226. A payment above the total paid adds GEN1470. The
                // payment record is looked up only when no error has been found.
                if (model.Operationname == "UPD_CRED_PAY")
                {
                    if (!(StringUtil.isBlank(model.PaymentAmt)))
                    {
                        if ((!(StringUtil.IsNumber(model.PaymentAmt))) || ((Convert.ToDecimal(model.PaymentAmt)) > 9999999.99m || (Convert.ToDecimal(model.PaymentAmt)) < 1.0m))
                        {
                            _appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", AppResources.lblpaymentamount, "1", "9999999.99"));
                        }
                    }
                    else
                    {
                        _appErrors.addAppError(string.Format(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1226).getMessage(), AppResources.lblpaymentamount));
                    }
                    if (!(StringUtil.isBlank(model.TotalAmtPaid)))
                    {
                        if ((!(StringUtil.IsNumber(model.TotalAmtPaid))) || ((Convert.ToDecimal(model.TotalAmtPaid)) > 9999999.99m || (Convert.ToDecimal(model.TotalAmtPaid)) < 1.0m))
                        {
                            _appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GEN05", AppResources.lblTotalAmountPaid, "1", "9999999.99"));
                        }
                    }
                    else
                    {
                        _appErrors.addAppError(string.Format(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1226).getMessage(), AppResources.lblTotalAmountPaid));
                    }
                    if (StringUtil.ConvertToDecimal(model.PaymentAmt) > StringUtil.ConvertToDecimal(model.TotalAmtPaid))
                    {
                        _appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1470).getMessage(), true));
                    }
                    if (Constants.AppUtil.extractErrors(_appErrors) == null)
                    {
                        string IssiueID = StringUtil.isNotBlank(model.CitsIssueID_inv) ? model.CitsIssueID_inv + "_" : string.Empty;
                        suppportUserid = "DD_" + IssiueID + System.DateTime.Now.ToString("MMddyyyy") + "_" + webContext.UserId;


                        int widInd = model.WebPayUID;
                        PayDto = _iPaymentQueryService.getMvWebPayDto(model.WebPayUID);
                        if (PayDto != null)
                        {
                            // Payments with status P or V are refused with GEN1472, and a web pay
                            // id that is not found adds GEN1467.
                            if (!StringUtil.equalsIgnoreCaseOr(PayDto.PayStatInd, "P", "V"))
                            {
                                _iEntInvoiceCommandService.updateWebpaydto(StringUtil.ConvertToInt(model.WebPayUID), model.Confirmationno, StringUtil.ConvertToDecimal(model.PaymentAmt), StringUtil.ConvertToDecimal(model.TotalAmtPaid), model.paytype, suppportUserid, sc, PayDto);
                                webContext.AppErrors.AddAppErrors(sc.AppErrors);
                                // The log entry is then filled from the invoices paid under the
                                // same PayRefId. Their supplements are used when any exist;
                                // otherwise each invoice's account is used with the fleet fields
                                // at zero. Each pass overwrites the same object, so the last
                                // item's values are the ones logged.
                                List<MvInvPayDto> cartinvPayDto = _iCartQueryService.getInvPayDtosGivenPayRefId(PayDto.PayRefId);
                                if (cartinvPayDto != null)
                                {
                                    List<int> invIds = cartinvPayDto.Select(a => a.InvId).ToList();
                                    EntInvoiceDto invdto = null;
                                    List<SupplementDto> suplist = _iIRPQueryService.getSupplementByInvoiceNbrs(invIds);
                                    if (suplist.Count > 0)
                                    {
                                        foreach (SupplementDto entIVdto in suplist)
                                        {
                                            activitylogdto.AccountNbr = entIVdto.AccountNbr;
                                            activitylogdto.FlExpCcyy = (int)entIVdto.FltExpCcYy;
                                            activitylogdto.FlExpMm = (int)entIVdto.FltExpMm;
                                            activitylogdto.FlNbr = (int)entIVdto.FltNbr;
                                            activitylogdto.ActivityCode = (model.Operationname);
                                            activitylogdto.SupNbr = (int)entIVdto.SuppNbr;
                                            activitylogdto.VehId = 0;
                                            activitylogdto.ActivityDetails = (model.Operationname + "#WebPay UId:" + model.WebPayUID.ToString() + "#Auth Code:" + model.Confirmationno + "#Payment Amount:" + model.PaymentAmt + "#Total Amount Paid" + model.TotalAmtPaid + "#Pay Type:" + model.paytype + "#CITSIssueID:" + model.CitsIssueID_inv);
                                            activitylogdto.SupportUserID = (suppportUserid);
                                        }
                                    }
                                    else
                                    {
                                        foreach (MvInvPayDto entInvpaydto in cartinvPayDto)
                                        {
                                            invdto = _iEntInvoiceQueryService.fetchInvDtls(entInvpaydto.InvId);
                                            if (invdto != null)
                                            {
                                                activitylogdto.AccountNbr = invdto.AccountNo;
                                                activitylogdto.FlExpCcyy = 0;
                                                activitylogdto.FlExpMm = 0;
                                                activitylogdto.FlNbr = 0;
                                                activitylogdto.ActivityCode = (model.Operationname);
                                                activitylogdto.SupNbr = 0;
                                                activitylogdto.VehId = 0;
                                                activitylogdto.ActivityDetails = (model.Operationname + "#WebPay UId:" + model.WebPayUID.ToString() + "#Auth Code:" + model.Confirmationno + "#Payment Amount:" + model.PaymentAmt + "#Total Amount Paid" + model.TotalAmtPaid + "#Pay Type:" + model.paytype + "#CITSIssueID:" + model.CitsIssueID_inv);
                                                activitylogdto.SupportUserID = (suppportUserid);
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                _appErrors.addAppError(new AppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1472).getMessage(), true));
                            }

                        }
                        else
                        {
                            _appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.GEN1467, model.WebPayUID.ToString()));
                        }
                    }
                }
                // Service messages collected in webContext.AppErrors join the local list before
                // the final error check.
                if (webContext.AppErrors != null)
                {
                    _appErrors.addAppErrors(webContext.AppErrors.Get());
                }
                // With no errors, sc.AppErrors are added for display and the activity is logged
                // under the enterprise application type and the current user.
                if (Constants.AppUtil.extractErrors(_appErrors) == null)
                {
                    _appErrors.addAppErrors(sc.AppErrors);
                    activitylogdto.ApplicationType = AppType.ENTERPRISE;
                    activitylogdto.FuelType = string.Empty;
                    // Supplement number and vehicle id are kept only for UPD_REG, so the values
                    // UPD_CRED_PAY took from a supplement are zeroed here.
                    if (!(model.Operationname == "UPD_REG"))
                    {
                        activitylogdto.SupNbr = 0;
                        activitylogdto.VehId = 0;
                    }
                    activitylogdto.UserId = webContext.UserId;

                    _iUserActivityLogCommandService.setActivityLogService(Convert.ToChar(AppType.ENTERPRISE), activitylogdto, sc);

                }
            }

            // Messages reach ModelState first, and then the shared webContext list is emptied.
            _CoreUtil.setModelErrors(_appErrors, ModelState);
            webContext.AppErrors.Clear();
            // Clearall empties the operation and supplement key and rebuilds the lists, so the
            // form comes back blank after every Proceed, whether it succeeded or not.
            Clearall(model);
            return View("DataDefectManagementSearch", model);
        }

        /// <summary>
        /// Operationname is always required. CONV_CAN_INV also requires the account, fleet, expiry
        /// year, expiry month and supplement number. Other operations get no extra required fields
        /// here.
        /// </summary>
        private void setRequiredPropsdordatadefect(DataDefectManagementVM model)
        {
            List<string> propertyList = new List<string>();
            model.RequiredProps = null;
            propertyList.Add("Operationname");
            if (model.Operationname == "CONV_CAN_INV")
            {
                propertyList.Add("AccountNo");
                propertyList.Add("FleetNbr");
                propertyList.Add("FltExpYear");
                propertyList.Add("FltExpMonth");
                propertyList.Add("SupplementNo");
            }

            if (model.Operationname == "CONV_CAN_INV")
            {
                propertyList.Add("AccountNo");
                propertyList.Add("FleetNbr");
                propertyList.Add("FltExpYear");
                propertyList.Add("FltExpMonth");
                propertyList.Add("SupplementNo");
            }
            model.setRequiredProps(propertyList);

        }

        /// <summary>
        /// Resets the operation, the supplement key fields and the issue id, then rebuilds the
        /// drop-downs and required fields for the now empty operation.
        /// </summary>
        private void Clearall(DataDefectManagementVM model)
        {
            model.Operationname = null;
            model.AccountNo = null;
            model.FleetNbr = null;
            model.FltExpYear = null;
            model.FltExpMonth = null;
            model.SupplementNo = null;
            model.CitsIssueID_inv = null;
            bindOperationDropDowns(model);
            setRequiredPropsdordatadefect(model);
        }

        /// <summary>
        /// Discards the posted model and shows an empty form with its lists and required fields
        /// set.
        /// </summary>
        [NonAction]
        public ActionResult Datadefect_Load(DataDefectManagementVM model, IFormCollection incommingFormCollection)
        {
            ActionResult result = null;
            ModelState.Clear();
            model = new DataDefectManagementVM();
            bindOperationDropDowns(model);
            setRequiredPropsdordatadefect(model);
            result = View("DataDefectManagementSearch", model);
            return result;

        }

        /// <summary>
        /// Builds the operation list from the ENTOPTCODE code table. UPD_REG and UPD_CRED_PAY are
        /// removed unless the user's role equals PreRequisitesDBAndInterfaceInfo, ignoring case;
        /// List.Remove does nothing when an item is absent.
        /// </summary>
        private void bindOperationDropDowns(DataDefectManagementVM model)
        {
            List<SelectListItem> Operation = new List<SelectListItem>();

            Operation = _CoreUtil.getSelectListItemsWithOutCode(_iCodeTableQueryService.getAllCodeTable("ENTOPTCODE", webContext.UserLanguagePref), true, "").ToSelectListItems(); ;
            if (!StringUtil.equalsIgnoreCase(webContext.Role, Constants.UtilSettings.PreRequisitesDBAndInterfaceInfo))
            {
                Operation.Remove(Operation.Where(x => x.Value == "UPD_REG").FirstOrDefault());
                Operation.Remove(Operation.Where(x => x.Value == "UPD_CRED_PAY").FirstOrDefault());
            }
            model.Operationlist = Operation;
            List<SelectListItem> PayType2 = new List<SelectListItem>();
            List<CdPayTypeDto> dtoList = _iCodeTableQueryService.getPayTypeDtos(webContext.ToSessionContext());

            // Only the pay types UICRD and UIECH are offered. index is reset to 0 on every pass,
            // so each match is inserted at the front and the list ends up in the reverse of the
            // service's order.
            for (int i = 0; i < dtoList.Count; i++)
            {
                int index = 0;
                if (StringUtil.equalsIgnoreCaseOr(dtoList[i].PayType, "UICRD", "UIECH"))
                {
                    PayType2.Insert(index, new SelectListItem
                    {
                        Value = dtoList[i].PayType.ToString(),
                        Text = dtoList[i].PayTypeDesc.ToString()
                    });
                    index++;
                }
            }
            model.PayTypeList = PayType2;
        }

        /// <summary>
        /// Refuses a cancel with GENPAY01 when _iCartQueryService finds a cart payment for the
        /// supplement's invoice number as of now. Returns a new list, which is empty when nothing
        /// is found.
        /// </summary>
        public AppErrors Validateinvoicerecord(DataDefectManagementVM model, SupplementDto supplementDto)
        {
            AppErrors _appErrors = new AppErrors();
            DateTime NOW = StringUtil.ConvertToDateTime(DateTime.Now);
            MvCartInvPayDto _MvCartInvPayDto = _iCartQueryService.getMvCartInvPayDtobyInvIdforCurrentDt(supplementDto.InvoiceNbrInd, NOW);
            if (_MvCartInvPayDto != null)
            {
                _appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("GENPAY01"));
            }
            return _appErrors;
        }

        [NonAction]
        public ActionResult Datadefect_Quit(DataDefectManagementVM model, IFormCollection incommingFormCollection)
        {
            return Quit();
        }
    }
}
