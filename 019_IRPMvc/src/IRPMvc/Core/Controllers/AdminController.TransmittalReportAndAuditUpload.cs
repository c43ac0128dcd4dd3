/*
 * Serves several admin pages of the IRP controller: the annual plan activity report, browsing and
 * opening transmittal report files, uploading and deleting audit text files, and dispatching
 * address label requests. Each Handle method binds the posted form into a fresh view model and, on
 * postback, branches on form_button_Name to a click method that returns a view. The grid methods
 * walk report folders recursively and return DataTables-style JSON rows, newest file first. Paths
 * sent back by the browser are decoded and checked with isFileInsideFolder before a file is opened
 * or deleted. Report calls receive webContext, so it is snapshotted as a session context before
 * the call and restored afterwards.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using System.Xml.Serialization;
using GenDataLayer.Standard;
using GenServiceLayer.Standard.Interface;
using IRPDataLayer.Standard;
using IRPServiceLayer.Standard.ErrorCorrection.Service.ICommand;
using IRPUICOutbound.Standard;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.ModelBinding;
using Microsoft.AspNetCore.Mvc.Rendering;
using Microsoft.AspNetCore.WebUtilities;
using Newtonsoft.Json;
using Unity;
using Utility.Core;
using Utility.Core.MVC;
using Utility.Core.Util;
using Utility.Core.Interface;
using Utility.Core.Models;
using Utility.Core.Models.Admin;
using Utility.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo.Enterprise;
using static Utility.Core.MVC.Controller.BaseController;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.StringUtil;
using IRPServiceLayer.Standard.Util;
using GenServiceLayer.Standard.Service.ICommand;
using System.Runtime.ConstrainedExecution;
using static Utility.Standard.Util.ControllerConstants;


namespace IRPMvc.Core.Controllers
{
    public partial class AdminController : BaseController
    {
        #region AnnualActivityPlan_Proceed event   
        /// <summary>
        /// Runs server validation first, and generates or shows a report only when that left no
        /// errors and ModelState is valid. Whatever happens, the ADMIN_REPORT_SEARCH view is
        /// returned with the same model. SetErrors copies appErrors into ModelState after View() is
        /// built, which still works because the view result is only executed after this method
        /// returns.
        /// </summary>
        private ActionResult AnnualActivityPlan_Proceed(AdminReportSearchVM adminReportSearchVM)
        {
            ActionResult actionResult = null;
            #region validations
            AnnualActivityPlan_ServerValidate(adminReportSearchVM);
            #endregion

            // extractErrors returns null when nothing was recorded, so both server validation and
            // model binding must be clean to continue.
            if (appErrors.extractErrors() == null && ModelState.IsValid)
            {
               
                // Cleared so the page re-renders from the model; posted ModelState values would
                // otherwise take precedence in the rendered fields.
                ModelState.Clear();
                // Snapshot of the web context; each ShowOrPrintReport call is passed webContext,
                // and FromSessionContextVO(scPre) puts it back afterwards.
                SessionContext scPre = webContext.ToSessionContext();
                // Set by generateAnualPlanActivityReport through ref; it decides which message
                // accompanies the print path below.
                bool generatePdf = false;
                GenerateReport reportGenerator = _iUnityContainer.Resolve<GenerateReport>();

                List<String> listOfReports = new List<string>();
                String filePath = "";
                String title = "";


                // IrpFunction picks the report. Only the annual report branch produces a file; the
                // other two branches set only a title, so filePath stays "" when the report call
                // below runs.
                if (webContext.IrpFunction == "Annual Report of Plan Activity")
                {

                    string fltType = null;
                    fltType = adminReportSearchVM.FltType;
                    // The year is narrowed with Convert.ToInt16 and passed with the fleet type and
                    // the session context snapshot; the generator returns the path of the produced
                    // report.
                    filePath = reportGenerator.generateAnualPlanActivityReport(Convert.ToInt16(adminReportSearchVM.ReportYear),
                                                                                fltType, scPre, ref generatePdf);

                    title = AppResources.hdrAnnualReptOfPlnActivity;
                }
                else if (webContext.IrpFunction == "Reinstatement Report")
                {

                    title = AppResources.hdrReinstatementRpt;
                }
                else
                {

                    title = AppResources.lblRenewalCalculatedNotPaid;
                }


                String filenameAbsolute;
                listOfReports.Add(filePath);


                // ElecDevType is forwarded as the mode argument of ShowOrPrintReport; a value
                // other than "D" or "P" skips the report call and leaves ViewBag.JavaScript unset.
                if (adminReportSearchVM.ElecDevType == "D")
                {
                    appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(filePath, title, "D", Constants.UtilSettings.AppUrl, out filenameAbsolute, webContext));
                    webContext.FromSessionContextVO(scPre);
                    // The string returned through filenameAbsolute is handed to the view via
                    // ViewBag.JavaScript.
                    ViewBag.JavaScript = filenameAbsolute;
                }
                else if (adminReportSearchVM.ElecDevType == "P")
                {
                    // Both branches make the same report call; they differ only in the message
                    // added first: the generator's own Message when generatePdf is true, otherwise
                    // GEN1355 built with false as its second argument.
                    if (generatePdf)
                    {
                        appErrors.addAppError(reportGenerator.Message);
                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(filePath, title, "P", Constants.UtilSettings.AppUrl, out filenameAbsolute, webContext));
                        webContext.FromSessionContextVO(scPre);
                    }
                    else
                    {
                        appErrors.addAppError(new AppError(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1355), false));
                        appErrors.addAppErrors(_CoreUtil.ShowOrPrintReport(filePath, title, "P", Constants.UtilSettings.AppUrl, out filenameAbsolute, webContext));
                        webContext.FromSessionContextVO(scPre);
                    }

                    ViewBag.JavaScript = filenameAbsolute;
                }

            }
            // The view is built before errors are set; see the method comment for why that order
            // still shows them.
            actionResult = View(DisplayPage.ADMIN_REPORT_SEARCH.ToString(), adminReportSearchVM);
            SetErrors(appErrors);
            return actionResult;
        }

        /// <summary>
        /// Shows the page's errors and messages on the model state.
        /// </summary>
        [NonAction]
        private void SetErrors(AppErrors appErrors)
        {
            _CoreUtil.setModelErrors(appErrors, ModelState);
        }
        #endregion AnnualActivityPlan_Proceed event
        #region HandleViewTransmittalReport event
        /// <summary>
        /// Binds the form into a new model and fills its dropdowns before dispatching, so every
        /// view returned from here has its lists. Quit returns at once; the submit button and
        /// unknown button names leave actionResult null, and null is what the method returns.
        /// </summary>
        [NonAction]
        private ActionResult HandleViewTransmittalReport(IFormCollection incommingFormCollection)
        {
            ViewTransmittalReportVM model = new ViewTransmittalReportVM();
            ActionResult actionResult = null;
            // Blocks on the async binder; binding problems land in ModelState, which
            // ViewTransmittalReport_Proceed_Click checks.
            TryUpdateModelAsync<ViewTransmittalReportVM>(model).Wait();
            bindAllDropdowns(model);
            // A first visit, not a postback, just renders the page with the bound model.
            if (IsPostBack)
            {
                // Is Back ?
                switch (model.form_button_Name)
                {
                    case Buttons.PROCEED_FOR_VIEW_TRANSMITTAL_REPORT_ACTION:
                        actionResult = ViewTransmittalReport_Proceed_Click(model);
                        break;
                    case Buttons.QUIT:
                        return Quit();
                    case Buttons.CANCEL_TRANSMITTAL_REPORT_ACTION:
                        actionResult = ViewTransmittalReport(model);
                        break;
                    case Buttons.SUBMIT_TRANSMITTAL_REPORT_ACTION:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                actionResult = ViewTransmittalReport(model);
            }
            return actionResult;
        }
        #endregion
        #region ViewTransmittalReport
        /// <summary>
        /// On cancel the posted values are thrown away: ModelState is cleared and a new model
        /// replaces the posted one, which then needs its dropdowns bound again because the new
        /// instance has none. Any other button renders the model as posted.
        /// </summary>
        [NonAction]
        public ActionResult ViewTransmittalReport(ViewTransmittalReportVM model)
        {
            ActionResult actionResult = null;
            if (model.form_button_Name == Buttons.CANCEL_TRANSMITTAL_REPORT_ACTION)
            {
                ModelState.Clear();
                model = new ViewTransmittalReportVM();
                bindAllDropdowns(model);
            }
            actionResult = View(DisplayPage.VIEW_TRANSMITTAL_REPORT.ToString(), model);
            return actionResult;
        }
        #endregion
        #region FillViewTransmittalReportGrid
        /// <summary>
        /// Returns every file for the chosen month and report type under the transmittals folder as
        /// one unpaged JSON grid, newest first. Month selects a subfolder and ReportType either a
        /// subfolder name or "All".
        /// </summary>
        public ActionResult FillViewTransmittalReportGrid(JQueryDataTableParamModel param)
        {
            // A missing or blank field gives an empty string; otherwise the trimmed value is used,
            // as with Month on the next line.
            string reportType = this.Request.Form["ReportType"].ToString().Trim().Length == 0 ? string.Empty : this.Request.Form["ReportType"].ToString().Trim();
            string month = this.Request.Form["Month"].ToString().Trim().Length == 0 ? string.Empty : this.Request.Form["Month"].ToString().Trim();
            string reportPath = ReportFolderPath.IRP.TransmittalsPath;
            var reportFilesList = new List<FileInfo>();
            DirectoryInfo reportDirectoryInfo = new DirectoryInfo(reportPath);
            if (reportDirectoryInfo.Exists)
            {
                // Any exception during the folder search is swallowed, so the grid shows whatever
                // files were collected before it, possibly none.
                try
                {
                    // For "All", the latest directory that contains a subfolder named after the
                    // month is searched recursively, and getFiles decides which folders contribute
                    // files.
                    if (reportType == "All")
                    {
                        var dirInfoWithMonth = Constants.AppUtil.getAllDirectoriesContainingPerticularSubDirectory(reportDirectoryInfo, month);
                        if (dirInfoWithMonth.Count > 0)
                        {
                            var latestDir = Constants.AppUtil.getLatestDirectory(dirInfoWithMonth.ToArray());
                            getFiles(reportFilesList, latestDir, reportType);
                        }
                    }
                    else
                    {
                        var dirInfoWithMonth = Constants.AppUtil.getAllDirectoriesContainingPerticularSubDirectory(reportDirectoryInfo, month);
                        if (dirInfoWithMonth.Count > 0)
                        {
                            DirectoryInfo dirInfo = null;
                            // For a single type, the month is used as the search pattern under the
                            // latest matching directory and the first hit is taken, then the
                            // subfolder named after the report type; e.g. Month "Mar" and
                            // ReportType "ClearingHouse" reach latest/Mar/ClearingHouse. No folder
                            // for the month makes [0] throw, which lands in the catch above.
                            dirInfo = Constants.AppUtil.getDirectoryByName(Constants.AppUtil.getLatestDirectory(dirInfoWithMonth.ToArray()).GetDirectories(month)[0], reportType);
                            if (dirInfo != null)
                                getFiles(reportFilesList, dirInfo, reportType);
                        }
                    }

                }
                catch (Exception ex)
                {
                    /*do nothing*/
                }
            }
            FileInfo[] reportFiles = reportFilesList.ToArray();
            var list = new List<string[]>();
            int iDisplayLength = Convert.ToInt32(Constants.UtilSettings.BlockSize);
            int currentIndex = (param.iDisplayStart / Convert.ToInt32(Constants.UtilSettings.BLOCK_SIZE)) + 1;
            int totalRecord = 0;
            if (reportFiles.Length != 0)
            {
                // Sorts by CreationTime in descending order, so the newest report comes first.
                Array.Sort(reportFiles, delegate (FileInfo f1, FileInfo f2)
                { return (f2.CreationTime).CompareTo(f1.CreationTime); });

                foreach (var reportFile in reportFiles)
                {
                    var ie = new List<string>();
                    ie.Add(reportFile.Name + string.Empty);
                    // The second cell holds getZenleVikForUrl of the full path instead of the raw
                    // path.
                    ie.Add(_serviceUtil.getZenleVikForUrl(reportFile.FullName));
                    list.Add(ie.ToArray());
                }
                totalRecord = reportFiles.Length;
            }
            // No paging is applied: all rows are returned and both totals equal the file count;
            // sEcho is echoed back for the grid.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalRecord,
                iTotalDisplayRecords = totalRecord,
                aaData = list,
                versionChanged = false
            });
        }
        #endregion
        #region getFiles
        /// <summary>
        /// Collects files under dirInfoPdf and recurses into every subfolder. For "All", a folder's
        /// own files are added only when IsAllowSepTransFile is set or its name matches one of the
        /// listed names ignoring case; subfolders are still searched either way. For example, with
        /// the flag off, files directly in IRPTransmittal are skipped, but a SummaryReport folder
        /// nested inside it still contributes its files. Any other type adds every file at every
        /// depth.
        /// </summary>
        private void getFiles(List<FileInfo> reportFilesList, DirectoryInfo dirInfoPdf, string ReportType)
        {
            FileInfo[] dirFile = null;
            if (ReportType == "All")
            {
                if (Constants.IsAllowSepTransFile || StringUtil.equalsIgnoreCaseOr(dirInfoPdf.Name, "MergedFiles", "ClearingHouse", "SummaryReport", "RecordsToBeRemitted", "AP"))
                {
                    dirFile = dirInfoPdf.GetFiles("*.*");
                }
            }
            else
            {
                dirFile = dirInfoPdf.GetFiles("*.*");
            }
            if (dirFile != null)
            {
                reportFilesList.AddRange(dirFile);
            }
            DirectoryInfo[] dirArray = dirInfoPdf.GetDirectories();
            foreach (DirectoryInfo subDir in dirArray)
            {
                getFiles(reportFilesList, subDir, ReportType);
            }
        }
        #endregion
        #region ViewTransmittalReport_View_Click event
        /// <summary>
        /// Decodes the path with getCelticDecryptionForUrl and returns an empty JSON string unless
        /// the result lies inside the transmittals folder. It then stores the path in
        /// webContext.CurrentData, asks ShowOrPrintReport for the "D" output with an empty title,
        /// and restores the session context before replying.
        /// </summary>
        public JsonResult ViewTransmittalReport_View_Click(String filePath)
        {
            filePath = _serviceUtil.getCelticDecryptionForUrl(filePath);
            if (!isFileInsideFolder(filePath, ReportFolderPath.IRP.TransmittalsPath))
            {
                return Json(string.Empty);
            }
            SessionContext sessionContext = webContext.ToSessionContext();
            webContext.CurrentData = filePath;
            String jsonData = null;
            string titleHeaderName = string.Empty;
            _CoreUtil.ShowOrPrintReport(filePath, titleHeaderName, "D", Constants.UtilSettings.AppUrl, out jsonData
                                                    , webContext, null);
            webContext.FromSessionContextVO(sessionContext);
            // Only these exact opening and closing tag strings are removed, so the client receives
            // the bare script body; other tag spellings pass through unchanged.
            jsonData = jsonData.Replace("<script language='javascript' type='text/javascript'>", string.Empty);
            jsonData = jsonData.Replace("</script>", string.Empty);
            return Json(jsonData);
        }
        #endregion
        #region ViewTransmittalReport_Proceed_Click
        /// <summary>
        /// A valid ModelState only turns on isDisplayGrid; either way the same page is rendered
        /// with the posted model.
        /// </summary>
        [NonAction]
        public ActionResult ViewTransmittalReport_Proceed_Click(ViewTransmittalReportVM model)
        {
            ActionResult actionResult = null;
            if (ModelState.IsValid)
            {
                model.isDisplayGrid = true;
            }
            actionResult = View(DisplayPage.VIEW_TRANSMITTAL_REPORT.ToString(), model);
            return actionResult;
        }
        #endregion
        #region bindAllDropdowns
        /// <summary>
        /// Builds both dropdowns afresh on every call. Report types are sorted by Text, and their
        /// Values are the folder names the grid search looks for; only ECTransmittalRecap differs
        /// from its Text. Months keep calendar order, and their three-letter Values are the month
        /// folder names.
        /// </summary>
        public void bindAllDropdowns(ViewTransmittalReportVM model)
        {
            List<SelectListItem> lstReport = new List<SelectListItem>();

            lstReport.Add(new SelectListItem() { Text = "All", Value = "All" });
            lstReport.Add(new SelectListItem() { Text = "ClearingHouse", Value = "ClearingHouse" });
            lstReport.Add(new SelectListItem() { Text = "ErrorCorrectionTransmittalRecapReport", Value = "ECTransmittalRecap" });
            lstReport.Add(new SelectListItem() { Text = "IRPTransmittal", Value = "IRPTransmittal" });
            lstReport.Add(new SelectListItem() { Text = "RecordsToBeRemitted", Value = "RecordsToBeRemitted" });
            lstReport.Add(new SelectListItem() { Text = "SummaryReport", Value = "SummaryReport" });
            lstReport.Add(new SelectListItem() { Text = "TransmittalRecap", Value = "TransmittalRecap" });
            lstReport.Add(new SelectListItem() { Text = "UniformTransmittalReport", Value = "UniformTransmittalReport" });
            lstReport.Add(new SelectListItem() { Text = "AuditUniformTransmittalNotice", Value = "AuditUniformTransmittalNotice" });
            lstReport.Add(new SelectListItem() { Text = "IRPRefundReport", Value = "IRPRefundReport" });
            lstReport.Add(new SelectListItem() { Text = "IRPRefundSummaryReport", Value = "IRPRefundSummaryReport" });          
            lstReport.Add(new SelectListItem() { Text = "IRP Notice", Value = "IRP Notice" });
            model.ReportTypeList = lstReport.OrderBy(x => x.Text).ToList();

            List<SelectListItem> lstMonth = new List<SelectListItem>();

            lstMonth.Add(new SelectListItem() { Text = "January", Value = "Jan" });

            lstMonth.Add(new SelectListItem() { Text = "February", Value = "Feb" });

            lstMonth.Add(new SelectListItem() { Text = "March", Value = "Mar" });

            lstMonth.Add(new SelectListItem() { Text = "April", Value = "Apr" });

            lstMonth.Add(new SelectListItem() { Text = "May", Value = "May" });

            lstMonth.Add(new SelectListItem() { Text = "June", Value = "Jun" });

            lstMonth.Add(new SelectListItem() { Text = "July", Value = "Jul" });

            lstMonth.Add(new SelectListItem() { Text = "August", Value = "Aug" });

            lstMonth.Add(new SelectListItem() { Text = "September", Value = "Sep" });

            lstMonth.Add(new SelectListItem() { Text = "October", Value = "Oct" });

            lstMonth.Add(new SelectListItem() { Text = "November", Value = "Nov" });

            lstMonth.Add(new SelectListItem() { Text = "December", Value = "Dec" });
            model.MonthList = lstMonth;
        }
        #endregion
        #region Audit Upload
        #region HandleAuditUpload ActionResult
        /// <summary>
        /// Same dispatch pattern as the transmittal handler, with an added delete button and no
        /// dropdowns. The submit button and unknown names return null.
        /// </summary>
        [NonAction]
        private ActionResult HandleAuditUpload(IFormCollection incommingFormCollection)
        {
            AuditUploadVM model = new AuditUploadVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync<AuditUploadVM>(model).Wait();
            if (IsPostBack)
            {
                // Is Back ?
                switch (model.form_button_Name)
                {
                    case Buttons.PROCEED_FOR_AUDIT_UPLOAD_ACTION:
                        actionResult = AuditUploadProceed_Click(model);
                        break;
                    case Buttons.QUIT:
                        return Quit();
                    case Buttons.CANCEL_AUDIT_UPLOAD_ACTION:
                        actionResult = AuditUpload();
                        break;
                    case Buttons.SUBMIT_AUDIT_UPLOAD_ACTION:
                        break;
                    case Buttons.DELETE_AUDIT_UPLOAD_ACTION:
                        actionResult = AuditUpload_DeleteReports_Click(model);
                        break;
                    default:
                        break;
                }
            }
            else
            {
                actionResult = AuditUpload();
            }
            return actionResult;
        }
        #endregion
        #region AuditUpload Action Result
        /// <summary>
        /// Starts from an empty model and a cleared ModelState, with AuditFilePath marked as
        /// required through setRequiredProps.
        /// </summary>
        [NonAction]
        public ActionResult AuditUpload()
        {
            AuditUploadVM model = new AuditUploadVM();
            ModelState.Clear();
            model.setRequiredProps(new List<string>() { "AuditFilePath" });
            return View(DisplayPage.VIEW_AUDIT_UPLOAD_PAGE.ToString(), model);
        }
        #endregion
        #region AuditUploadProceed_Click
        /// <summary>
        /// With a valid ModelState, it checks that a .txt file was posted, saves it under a new
        /// time-stamped name, passes the saved path to the audit service, records an upload row,
        /// and reports success or failure with the file name and size. Every path ends by rendering
        /// the upload page with the posted model.
        /// </summary>
        [NonAction]
        public ActionResult AuditUploadProceed_Click(AuditUploadVM model)
        {
            ActionResult actionResult = null;
            if (ModelState.IsValid)
            {
                AppErrors appErrors = new AppErrors();
                String path = string.Empty;
                // The upload is read from the request's form files under the key "AuditFilePath",
                // not from the bound model.
                var httpFiles = Request.Form.Files;
                IFormFile irpPdfFile = httpFiles["AuditFilePath"];
                Decimal totalKBSize;
                totalKBSize = 0;
                if (irpPdfFile != null && StringUtil.isNotBlank(irpPdfFile.FileName))
                {
                    // GetExtension keeps the original case and the comparison is exact, so
                    // "audit.TXT" fails this check just like "audit.csv".
                    if (Path.GetExtension(irpPdfFile.FileName) != ".txt")
                    {
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD11, AppResources.fileTypeTXT).Message);
                    }
                }
                else
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPVEH356), AppResources.lblUploadAudit));
                }
                // This local appErrors holds only this method's validation and exception messages;
                // the service's outcome messages go to webContext.AppErrors instead.
                if (appErrors.extractErrors() != null)
                {
                    _CoreUtil.setModelErrors(appErrors, ModelState);
                }
                else
                {
                    BatchLogger logger = new BatchLogger("AuditUpload");
                    BatchResponse batchResponse = new BatchResponse();
                    bool flag = false;
                    try
                    {
                        if (!Directory.Exists(Constants.IrpSettings.AuditUploadFilePath)) Directory.CreateDirectory(Constants.IrpSettings.AuditUploadFilePath);
                        string fileName = Path.GetFileNameWithoutExtension(irpPdfFile.FileName);
                        // The new name is the base name plus "-" and a timestamp in the pattern
                        // "MM-dd-yyyy HHmmss tt", ending in .txt. The folder setting is joined by
                        // plain concatenation, so it must end with a directory separator.
                        string anotherUniqueFileName = fileName + "-" + DateTime.Now.ToString("MM-dd-yyyy HHmmss tt") + ".txt";
                        path = Constants.IrpSettings.AuditUploadFilePath + anotherUniqueFileName;
                        String inputFileName = irpPdfFile.FileName.ToString();
                        // FileMode.Create replaces an existing file, so two uploads with the same
                        // base name in the same second leave one file.
                        using (FileStream newFile = new FileStream(path, FileMode.Create))
                        {
                            irpPdfFile.CopyTo(newFile);
                        }
                        logger.CommonProcess("Start initializeAuditUploadFile()");
                        // The service gets the saved path, the current error list and the user,
                        // office and workstation ids; its SuccessFlag decides which message is
                        // shown below.
                        batchResponse = _iAuditCommandService.initializeAuditUploadFile(path, webContext.AppErrors.Get(),
                            webContext.UserId, webContext.OfficeId, webContext.WorkstationId);
                        /**
                         * Adding data in MCS_FILE_UPLOAD Start
                         */
                        McsFileUploadDto mcsFileUploadDto = new McsFileUploadDto();
                        mcsFileUploadDto.FilePath = path;
                        // The row is stored with status "U", today's date, and a LoadId made of
                        // the user id, the current time's string form and its millisecond count.
                        mcsFileUploadDto.FileStatInd = "U";
                        mcsFileUploadDto.LoadDt = DateTime.Today;
                        mcsFileUploadDto.LoadId = webContext.UserId + DateTime.Now + DateTime.Now.Millisecond;
                        mcsFileUploadDto.LogFilePath = " ";

                        /**
                         * Adding data in MCS_FILE_UPLOAD End
                         */
                        _iAuditCommandServiceGen.insertMcsFileUploadDto(mcsFileUploadDto, webContext.ToSessionContext());

                        // Converts bytes to kilobytes with two decimals; e.g. 1500 bytes gives
                        // 1.46484375, which the format below turns into 1.46, and 2048 bytes gives
                        // 2.00.
                        totalKBSize = Convert.ToDecimal(irpPdfFile.Length.ToString()) / 1024;
                        //to get 2 digits after (.) dot for total kb size
                        totalKBSize = Convert.ToDecimal(String.Format("{0:0.00}", totalKBSize));


                        // Both outcome messages take the trimmed original file name and the size
                        // as arguments: IRPAUD12 on success, IRPAUD34 otherwise.
                        if (batchResponse.SuccessFlag)
                        {
                            flag = true;
                            webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD12, new String[] { inputFileName.Trim(), totalKBSize.ToString() }));
                        }
                        else
                        {
                            flag = false;
                            webContext.AppErrors.AddAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPAUD34, new String[] { inputFileName.Trim(), totalKBSize.ToString() }));
                        }

                    }
                    catch (Exception e)
                    {
                        // Any failure in saving, processing or recording shows IFTAFLT97 on the
                        // page and writes the exception message and stack trace to the batch log.
                        flag = false;
                        appErrors.addAppError(Constants.UtilSettings.ErrorMessages("IFTAFLT97").ToString());
                        _CoreUtil.setModelErrors(appErrors, ModelState);
                        logger.CommonProcess("Exception Message: " + e.Message);
                        logger.CommonProcess("Exception StackTrace: " + e.StackTrace);
                    }
                    finally
                    {
                        // Runs whether or not an exception was thrown: the response's SuccessFlag
                        // is overwritten with flag, then the response and an end marker are logged
                        // and the log is displayed.
                        batchResponse.SuccessFlag = flag;
                        logger.CommonProcess(batchResponse.toString());
                        logger.CommonProcess("End initializeAuditUploadFile()");
                        if (logger != null)
                            logger.DisplayLog();
                    }

                    // On success the page controller is asked to go to the main menu, and the
                    // outcome message stays in webContext.AppErrors. On failure those messages are
                    // copied into ModelState and then cleared from webContext.
                    if (flag)
                    {
                        _pageControllerForIRP.redirectToPage(_serviceUtil.getCelticEncrypted("MAIN MENU"), "IRP", false, false);

                    }
                    else
                    {
                        _CoreUtil.setModelErrors(webContext.AppErrors.Get(), ModelState);
                        webContext.AppErrors.Clear();
                    }
                }
            }

            // An invalid ModelState skips all of the above and just redisplays the page.
            actionResult = View(DisplayPage.VIEW_AUDIT_UPLOAD_PAGE.ToString(), model);
            return actionResult;
        }
        #endregion AuditUploadProceed_Click
        #region fillAuditUploadGridView
        /// <summary>
        /// Lists every non-empty file under OutPutPath + "AuditUpload", at any depth and newest
        /// first, as an unpaged grid. The response also says whether the user may delete files and
        /// whether the row count exceeds the client-side limit.
        /// </summary>
        public ActionResult fillAuditUploadGridView(JQueryDataTableParamModel param)
        {
            string sortColumnName = string.Empty;
            SortDirection sortDirection = SortDirection.ASCENDING;
            // Mapping with Grid Headers
            string[] colHeaderNames = new string[] { "NAME", "FULLNAME", "CHECK TO DELETE" };
            _CoreUtil.getSortExpressionsForDataTable(Request, param, colHeaderNames, out sortColumnName, out sortDirection);
            if (string.IsNullOrWhiteSpace(sortColumnName))
            {
                sortColumnName = "AccountNbr";
            }
            var reportFilesList = new List<FileInfo>();
            String reportPath = "";
            string outputPath = Constants.UtilSettings.OutPutPath;
            // Plain concatenation, so OutPutPath must end with a separator; a folder that does not
            // exist yields an empty grid.
            reportPath = outputPath + "AuditUpload";
            if (reportPath != "")
            {
                DirectoryInfo reportDirectoryInfo = new DirectoryInfo(reportPath);
                if (reportDirectoryInfo.Exists) getFiles(reportFilesList, reportDirectoryInfo);
            }
            // Zero-byte files are dropped before counting, so they neither appear nor count toward
            // the totals.
            reportFilesList.RemoveAll(f => f.Length == 0);

            var reportFiles = reportFilesList.ToArray();
            var list = new List<string[]>();
            int totalCnt = 0;
            bool hasDeleteRights = false;
            Array.Sort(reportFiles, delegate (FileInfo f1, FileInfo f2)
            { return (f2.CreationTime).CompareTo(f1.CreationTime); });
            if (reportFiles.Length != 0)
            {
            foreach (var reportFile in reportFiles)
                {
                    var ie = new List<string>();
                    ie.Add(reportFile.Name + string.Empty);
                    // The third, empty cell lines up with the CHECK TO DELETE column.
                    ie.Add(_serviceUtil.getZenleVikForUrl(reportFile.FullName));
                    ie.Add(string.Empty);
                    list.Add(ie.ToArray());
                }
                totalCnt = reportFiles.Length;
                // Delete rights are granted when the role matches any comma-separated AdminRoles
                // entry, ignoring case; with no files they stay false.
                if (StringUtil.equalsIgnoreCaseOr(webContext.Role, Constants.UtilSettings.AdminRoles.Split(',')))
                {
                    hasDeleteRights = true;
                }
            }
            // maxAllowedExceed is true only when the count is strictly greater than
            // CLIENT_SIDE_MAX_RECORDS.
            return Json(new
            {
                sEcho = param.sEcho,
                iTotalRecords = totalCnt,
                iTotalDisplayRecords = totalCnt,
                aaData = list,
                hasDeleteRights = hasDeleteRights,
                maxAllowedExceed = totalCnt > Convert.ToInt32(Utility.Standard.Util.Constants.UtilSettings.CLIENT_SIDE_MAX_RECORDS)
            });
        }
        #endregion
        #region getFiles
        /// <summary>
        /// Depth first: a folder's own files are added before those of its subfolders, and every
        /// file is taken regardless of name.
        /// </summary>
        private void getFiles(List<FileInfo> reportFilesList, DirectoryInfo dirInfoPdf)
        {
            FileInfo[] dirPdfFile = null;
            dirPdfFile = dirInfoPdf.GetFiles("*.*");
            if (dirPdfFile != null)
            {
                reportFilesList.AddRange(dirPdfFile);
            }
            DirectoryInfo[] dirArray = dirInfoPdf.GetDirectories();
            foreach (DirectoryInfo subDir in dirArray)
            {
                getFiles(reportFilesList, subDir);
            }
        }
        #endregion
        #region AuditUpload_DeleteReports_Click
        /// <summary>
        /// Deletes each selected file after URL-decoding its FullName, passing it through
        /// getCelticDecryptionForUrl and checking that it lies inside the audit upload folder. A
        /// path outside that folder is thrown as UnauthorizedAccessException. That exception, like
        /// any error, adds one GEN1289 message for that file and stops the deleted-count message
        /// from being shown. With no failures, IRPBATCH22 reports the count, e.g. three selected
        /// files give "3".
        /// </summary>
        [NonAction]
        public ActionResult AuditUpload_DeleteReports_Click(AuditUploadVM model)
        {
            AppErrors appErrors = new AppErrors();
            int deletedCnt = 0;
            bool isException = true;
            foreach (AuditFile auditFileList in model.AuditFileList)
            {
                if (auditFileList.isSelect)
                {
                    try
                    {
                        FileInfo file = null;
                        // Change for IRPRegression_381 - Not able to delete the file if it contains path
                        string filePath = _serviceUtil.getCelticDecryptionForUrl(HttpUtility.UrlDecode(auditFileList.FullName));
                        // Checked against the same folder that fillAuditUploadGridView lists.
                        if (!isFileInsideFolder(filePath, Constants.UtilSettings.OutPutPath + "AuditUpload"))
                        {
                            throw new UnauthorizedAccessException();
                        }
                        file = new FileInfo(filePath);
                        deletedCnt++;
                        file.Delete();
                    }
                    catch (Exception ex)
                    {
                        isException = false;
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1289).getMessage());
                    }
                }
            }
            if (isException)
            {
                appErrors.addAppError((new Utility.Standard.Util.AppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.IRPBATCH22), deletedCnt.ToString()), false)));
            }
            // Model errors are set only when there is something to show; the posted model, still
            // holding the file list, is rendered again.
            if (appErrors.extractErrors() != null || appErrors.extractMessages() != null)
            {
                _CoreUtil.setModelErrors(appErrors, ModelState);
            }

            return View(DisplayPage.VIEW_AUDIT_UPLOAD_PAGE.ToString(), model);
        }
        #endregion AuditUpload_DeleteReports_Click

        /// <summary>
        /// Resolves both paths to absolute form, so ".." segments are applied before comparing. The
        /// base always gets a trailing separator, so a file in "AuditUpload2" does not count as
        /// inside "AuditUpload". For example, base "/out/AuditUpload" and file
        /// "/out/AuditUpload/../x.txt" resolve to "/out/x.txt", which gives false. A blank file
        /// path gives false, an empty base means the current directory, and the prefix comparison
        /// ignores case.
        /// </summary>
        private static bool isFileInsideFolder(string filePath, string baseFolder)
        {
            if (string.IsNullOrWhiteSpace(filePath))
                return false;
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region HandleGenerateAddressLabel event
        /// <summary>
        /// Same dispatch pattern for the address label page: search, generate, cancel and quit each
        /// have a branch, while the submit button and unknown names return null.
        /// </summary>
        [NonAction]
        private ActionResult HandleGenerateAddressLabel(IFormCollection incommingFormCollection)
        {
            GenerateAddressLabelVM model = new GenerateAddressLabelVM();
            ActionResult actionResult = null;
            TryUpdateModelAsync<GenerateAddressLabelVM>(model).Wait();
            if (IsPostBack)
            {
                // Is Back ?
                switch (model.form_button_Name)
                {
                    case Buttons.SEARCH_GENERATE_ADDRESS_LABEL:
                        actionResult = GenerateAddressLabel_Search(model);
                        break;
                    case Buttons.GENERATE_GENERATE_ADDRESS_LABEL:
                        actionResult = GenerateAddressLabel_Generate(model);
                        break;
                    case Buttons.CANCEL_ADDRESS_LABEL_ACTION:
                        actionResult = GenerateAddressLabel(model);
                        break;
                    case Buttons.QUIT:
                        return Quit();
                    case Buttons.SUBMIT_ADDRESS_LABEL_ACTION:
                        break;
                    default:
                        break;
                }
            }
            else
            {
                actionResult = GenerateAddressLabel(model);
            }
            return actionResult;
        }
        #endregion
        #region GenerateAddressLabel event
        /// <summary>
        /// Discards both the posted model and ModelState, and passes a new empty model to
        /// returnGenerateAddressLabel.
        /// </summary>
        private ActionResult GenerateAddressLabel(GenerateAddressLabelVM model)
        {
            ModelState.Clear();
            model = new GenerateAddressLabelVM();
            return returnGenerateAddressLabel(model);
        }
        #endregion

    }
}
