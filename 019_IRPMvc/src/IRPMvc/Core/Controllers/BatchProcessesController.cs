/*
 * Serves the batch process pages and their AJAX status updates. ProcessRequest routes a display
 * page to its handler. HandleBatchProcess binds the form into an IRPBatchProcessVM and, on
 * postback, dispatches on the pressed button to helpers of this partial class; on a plain request
 * it returns a file named by the "id" query value or builds the initial page.
 * HandleDorpDownListForReport rebinds the dropdowns and fills defaults for the chosen batch code.
 * BatchProcessStatusUpdate returns JSON after moving a pending batch to a new status, and
 * callTransmittalBatFile runs a configured script and waits for it to finish.
 */
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.ViewEngines;
using Microsoft.AspNetCore.Mvc.ViewFeatures;
using Microsoft.AspNetCore.Mvc.ViewFeatures.Buffers;
using Microsoft.Extensions.Options;
using System;
using System.Collections.Generic;
using System.IO;
using System.Web;
using IRPMvc.Core.ActionFilters;
using GenServiceLayer.Standard.Service.ICommand;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Core.Extensions;
using Utility.Core.Interface;
using Utility.Core.MVC;
using Utility.Core.Models.IRPBatchProcesses;
using Utility.Core.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers
{
    [SecurityURlCopyValidateAttribute("BatchProcessInquiry")]
    public partial class BatchProcessesController : BasePublicController
    {
        private readonly IOnlineBatchProcessQueryService _iOnlineBatchProcessQueryService;
        IOnlineBatchProcessCommandService _iOnlineBatchProcessCommandService = null;
        ICviewDriverDailyQueryService _iCviewDriverDailyQueryService;
        ServiceUtil _serviceUtil;
        PageControllerForIRP _pageControllerForIRP;

        ICodeTableQueryService _iCodeTableQueryService;
        ICdLocationQueryService _iCdLocationQueryService;
        ICdJurQueryService _iCdJurQueryService;
        ICoreUtil _CoreUtil;
        private List<string> FilesPath = new List<string>();
        Dictionary<string, bool> runAsyncronously = new Dictionary<string, bool>();


        /// <summary>
        /// Receives the services from dependency injection, keeps the ones used here in fields, and
        /// passes the view and HTTP infrastructure on to BasePublicController.
        /// </summary>
        public BatchProcessesController(IOnlineBatchProcessCommandService iOnlineBatchProcessCommandService,
            IOnlineBatchProcessQueryService iOnlineBatchProcessQueryService,
            ICviewDriverDailyQueryService iCviewDriverDailyQueryService,
            PageControllerForIRP pageControllerForIRP
            , ServiceUtil serviceUtil
            , IMcsSessionActivityCommandService iMcsSessionActivityCommandService
            , ICdLocationQueryService iCdLocationQueryService
            , ICodeTableQueryService iCodeTableQueryService
            , ICdJurQueryService iCdJurQueryService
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
            , IWebHostEnvironment webHostEnvironment
            )
            :
            base(iMcsSessionActivityCommandService, utilSettings, httpContextAccessor, htmlGenerator, compositeViewEngine, modelMetadataProvider, viewBufferScope, actionContextAccessor, options
                , webHostEnvironment
                )

        {
            _iCdLocationQueryService = iCdLocationQueryService;
            _iCodeTableQueryService = iCodeTableQueryService;
            _pageControllerForIRP = pageControllerForIRP;
            _serviceUtil = serviceUtil;
            _iCviewDriverDailyQueryService = iCviewDriverDailyQueryService;
            _iOnlineBatchProcessQueryService = iOnlineBatchProcessQueryService;
            _iOnlineBatchProcessCommandService = iOnlineBatchProcessCommandService;
            _iCdJurQueryService = iCdJurQueryService;
            _CoreUtil = coreUtil;

        }

        /// <summary>
        /// Static, so the controller's route name can be read without an instance.
        /// </summary>
        public static string ControllerName
        {
            get { return "BatchProcesses"; }
        }

        
        /// <summary>
        /// Any display page other than the three handled here yields a null result.
        /// </summary>
        [ServiceFilter(typeof(OverrideAuthenticateFilter))]
        public override ActionResult ProcessRequest(IFormCollection incommingFormCollection, ControllerConstants.DisplayPage displayPage)
        {
            ActionResult result;
            switch (displayPage)
            {   
                case ControllerConstants.DisplayPage.BatchProcess:
                    result = HandleBatchProcess(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.BatchProcessInquiry:
                    result = HandleBatchProcessInquiry(incommingFormCollection);
                    break;
                case ControllerConstants.DisplayPage.BatchProcessView:
                    result = HandleBatchProcessView(incommingFormCollection);
                    break;
                default:
                    result = null;
                    break;
            }

            return result;
        }

        [NonAction]
        public ActionResult HandleBatchProcess(IFormCollection incommingFormCollection)
        {
            IRPBatchProcessVM model = new IRPBatchProcessVM();
            ActionResult actionResult = null;
            // Blocks on the async binding, copying posted form values into the new model; the
            // returned success flag is not checked.
            base
                .TryUpdateModelAsync<IRPBatchProcessVM>(model).Wait();
            // A postback is handled by form_button_Name, which names the button the user pressed;
            // a button not listed leaves actionResult null.
            if (this.IsPostBack)
            {
                switch (model.form_button_Name)
                {
                    // The dropdown view is built first; for batch code "CLR" it is replaced by the
                    // report view, read with the fromDB flag false.
                    case Buttons.SelectChanged:
                        actionResult = this.HandleDorpDownListForReport(model);
                        if (model.BatchProcess != null)
                        {
                            if (model.BatchProcess.Equals("CLR"))
                                actionResult = BatchProcess_ViewReports(model, incommingFormCollection, false);
                        }
                        break;
                    case Buttons.Proceed:
                        actionResult = BatchProcess_Proceed(model, incommingFormCollection);
                        break;
                    case Buttons.Quit:
                        actionResult = BatchProcess_Quit(model, incommingFormCollection);
                        break;
                    case Buttons.Refresh:
                        actionResult = BatchProcess_Refresh(model, incommingFormCollection);
                        break;
                    // SelectDetail sets no result, so null is returned.
                    case Buttons.SelectDetail:
                        break;
                    case Buttons.ViewReport:
                        actionResult = BatchProcess_ViewReports(model, incommingFormCollection, false);
                        break;
                    case Buttons.ViewReportFromDB:
                        actionResult = BatchProcess_ViewReports(model, incommingFormCollection,true);
                        break;
                    case Buttons.Delete:
                        // Dropdown lists are filled before the delete so the view it returns has
                        // its select lists.
                        bindAllDropDowns(model);                        
                        actionResult = BatchProcess_Delete(model, incommingFormCollection);
                        break;
                    default:
                        break;
                }
                
            }
            else
            {
                // On a non-postback request, an "id" query value is treated as a file path and
                // streamed back as "application/text"; a blank id only re-renders the page.
                if (Constants.AppUtil.getQueryStringValue("id") != null)
                {
                    string fileName = Constants.AppUtil.getQueryStringValue("id");
                    // Binds again from the current request values before the file or view is
                    // returned.
                    base.TryUpdateModelAsync<IRPBatchProcessVM>(model).Wait();
                    if (StringUtil.isNotBlank(fileName))
                        return File(fileName, "application/text");
                    else
                        return View("IRPBatchProcess", model);
                }
                else
                    actionResult = BatchProcess(model);

            }


            return actionResult;
        }
    
        /// <summary>
        /// Only a batch whose stored status is "P" can be changed, and only to a status that does
        /// not begin with "P". For example, batchCode "XYZ - Some batch" is reduced to "XYZ" and,
        /// together with the numeric batchId, used to look the batch up.
        /// </summary>
        public JsonResult BatchProcessStatusUpdate(string status, string batchId, string batchCode)
        {
            AppErrors appErrors = new AppErrors();
            string textToDisplay = string.Empty;
            bool updatestatus = false;
            string batchProcessEndTs = "";
            OnlineBatchProcessDto batchProcessDto = new OnlineBatchProcessDto();
            try
            {
                // An empty status makes Substring throw and a null one throws too; both land in
                // the catch below and come back as error text.
                if (status.Substring(0, 1) != "P")
                {
                    batchProcessDto.BatchId = StringUtil.ConvertToInt(batchId);
                    batchProcessDto.BatchCode = batchCode.Split('-')[0].Trim();


                    // Finds the batches matching the id and code; only the first match is
                    // examined.
                    List<OnlineBatchProcessDto> batchProcessDtoList = _iOnlineBatchProcessQueryService
                       .getBatchProcessDtos(batchProcessDto);

                    // A matching record still at "P" takes the new status and is saved under the
                    // current user. A record in any other state adds GEN1422 with its current
                    // status description. No match adds no error and leaves updatestatus false.
                    if (batchProcessDtoList.Count > 0 && batchProcessDtoList[0].Status == "P")
                    {
                        batchProcessDtoList[0].Status = status;
                        _iOnlineBatchProcessCommandService.updateBatchProcessDto(batchProcessDtoList[0], webContext.UserId);
                        // The display text is the "BATCSTAT" code table entry for the new status
                        // in the user's language, in its hyphenated form.
                        textToDisplay = _iCodeTableQueryService.getCodeTableDescWithHyphen("BATCSTAT", status, webContext.UserLanguagePref);
                        // The end timestamp comes from the record as fetched, formatted with
                        // FullDateFormat.
                        batchProcessEndTs = batchProcessDtoList[0].EndTs.ToString(Utility.Standard.Util.Constants.FullDateFormat);
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1412));
                        updatestatus = true;
                    }
                    else if (batchProcessDtoList.Count > 0)
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1422, _iCodeTableQueryService.getCodeTableDesc("BATCSTAT", batchProcessDtoList[0]
                            .Status, webContext.UserLanguagePref)));
                    }
                        
                }
                else
                {
                    // A requested status starting with "P" is rejected with GEN1422, naming that
                    // status.
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1422, _iCodeTableQueryService.getCodeTableDesc("BATCSTAT", status, webContext.UserLanguagePref)));
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported as its full text in the error field instead of failing
                // the request.
                appErrors.addAppError(new AppError(ex.ToString()));
            }

            // The page reads this object: updatestatus tells whether a change was saved, and
            // updateStatusText and batchEndDatetime stay empty strings when it was not.
            return Json(new
            {
                updatestatus = updatestatus,
                updateStatusText = textToDisplay,
                error = Constants.AppUtil.extractString(appErrors),
                batchEndDatetime = batchProcessEndTs
            });
        }

        /// <summary>
        /// Re-renders the batch page after the batch selection changes, with defaults for the
        /// selected code.
        /// </summary>
        [NonAction]
        private ActionResult HandleDorpDownListForReport(IRPBatchProcessVM model)
        {
            // Clearing ModelState makes the view render the values set below instead of the posted
            // values, which MVC's helpers would otherwise prefer.
            ModelState.Clear();
            bindAllDropDowns(model);
            this.setRequiredfields(model);

            // For "CDL" the start date comes from the daily data service. If it lies before today,
            // the end date is now; otherwise it equals the start date. A start two days ago gives
            // an end of now, while a start of today gives the same day for both.
            if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, "CDL"))
            {
                model.OperationCode = CviewOperationCodes.InitializeData;
                model.hfFromDate = StringUtil.DateToString(_iCviewDriverDailyQueryService.getFromDateforCviewDaily("CDL"));
                model.FrmDate = StringUtil.ConvertToDateTime(model.hfFromDate);
                if (model.FrmDate.HasValue && model.FrmDate.GetValueOrDefault() < DateTime.Today)
                    model.hfToDate = StringUtil.DateToString(DateTime.Now);
                else
                    model.hfToDate = model.hfFromDate;
                model.ToDate = StringUtil.ConvertToDateTime(model.hfToDate);

                List<string> disabledFields = new List<string>();
                // OperationCode was set to InitializeData just above, so this adds nothing and an
                // empty list is passed, leaving ToDate enabled.
                if (model.OperationCode != CviewOperationCodes.InitializeData)
                    disabledFields.Add("ToDate");
                model.setDisableProp(disabledFields);
            }
            else if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, "CBL"))
            {
                // "CBL" defaults the operation to BaseLineALL.
                model.OperationCode = CviewOperationCodes.BaseLineALL;
            }
            else if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, "CDB"))
            {
                // "CDB" defaults the report year to the current year as a string.
                model.ReportYear = DateTime.Now.Year.ToString();
            }
            else if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, IRPBatchProcessCode.TRANSMITTAL))
            {
                // For a transmittal the operation list comes from the "TRANSOP" code table in the
                // user's language, with the current OperationCode marked as selected.
                model.OperationCodeList = Constants.AppUtil.getSelectListItemsWithCode(_iCodeTableQueryService.getAllCodeTable("TRANSOP", webContext.UserLanguagePref),
                    false, model.OperationCode).ToSelectListItems();
            }
            else if (StringUtil.equalsIgnoreCaseOr(model.BatchProcess, "IPN"))
            {
                // "IPN" defaults the run date to the current moment.
                model.RunDate = DateTime.Now;
            }
            // Every branch, including an unmatched code, renders the same IRPBatchProcess view.
            return View("IRPBatchProcess", model);
        }


        /// <summary>
        /// Runs the transmittal script whose full path is in the IRP settings, splitting it into
        /// file name and working directory. The calling thread blocks until the process exits.
        /// Failures are logged as fatal and not rethrown, so callers get no sign that the run
        /// failed.
        /// </summary>
        public void callTransmittalBatFile(object obj)
        {
            try
            {
                logger.debug("Starting callTransmittalBatFile()");
                string paramString = Utility.Standard.Util.Constants.IrpSettings.TransmittalBatFilePath;
                System.Diagnostics.ProcessStartInfo process = new System.Diagnostics.ProcessStartInfo(paramString);
                process.FileName = Path.GetFileName(paramString);
                process.WorkingDirectory = Path.GetDirectoryName(paramString);
                using System.Diagnostics.Process proc = System.Diagnostics.Process.Start(process);
                // Waiting keeps the end log entry and the process disposal after the script has
                // actually finished.
                proc.WaitForExit();
                logger.debug("Ending callTransmittalBatFile()");
            }
            catch (Exception exception)
            {
                logger.fatal("Exception in Batch Process.callTransmittalBatFile(). Exception: " + exception.Message);

            }
        }
        


    }
}
