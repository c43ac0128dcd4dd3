/*
 * Lists batch report and log files from disk and drives the batch process inquiry and single-batch
 * view screens. fillReportLogsGridView maps a batch code to a report folder and a log folder, then
 * picks one from the clicked button and the controller's reportBtn and logBtn flags. It walks that
 * folder recursively through getReportFiles and publishes the result twice: as a BatchFile list
 * and as an array sorted newest first. The Handle methods bind the posted model and route on
 * form_button_Name, while GET requests build a fresh page. Validation, required-field marking and
 * code-table dropdown binding are shared by these handlers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Diagnostics;

using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using GenServiceLayer.Standard.Util;
using Utility.Core.Models;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using System.IO;
using Utility.Core.Extensions;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Core.MVC;
using Utility.Standard.Dto.Enterprise;
using Utility.Core.Models.EntBatchProcesses;
using Utility.Core.Models.IRPBatchProcesses;
using Utility.Standard.Resources;

using GenServiceLayer.Standard.Service.ICommand;
using IRPDataLayer.Standard;
using Fees;
using Microsoft.AspNetCore.Http.Features;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using Serilog;
using Utility.Core.Util;
using Unity;
using System.Numerics;
using BatchFile = Utility.Core.Models.EntBatchProcesses.BatchFile;

namespace IRPMvc.Core.Controllers
{
    public partial class BatchProcessesController : BasePublicController
    {
        /// <summary>
        /// Fills inqModel.BatchFileList, inqModel.ReportFiles and isDisplayLogReportGrid. A batch
        /// code that matches no branch leaves both folder names empty, so nothing is listed and the
        /// grid is hidden.
        /// </summary>
        private void fillReportLogsGridView(string btn, BatchProcessInquiryVM inqModel)
        {
            List<FileInfo> reportFilesList = new List<FileInfo>();
            string directoryPath = "";
            string reportFolderPath = string.Empty;
            string folderName = "";
            string logFolderName = "";
            // Log folders are built by appending a subfolder to this configured output root.
            // Report folders come from ReportFolderPath or IrpSettings values, or are bare
            // relative names.
            string strOutPutPath = Constants.UtilSettings.OutPutPath;
            if (StringUtil.equalsIgnoreCase(inqModel.BatchCode, IRPBatchProcessCode.ESTIMATED_DISTANCE))
            {
                logFolderName = strOutPutPath + "AVDChart\\";
                folderName = ReportFolderPath.IRP.EstimatedDistanceLogFilePath;
            }
            else if (StringUtil.equalsIgnoreCase(inqModel.BatchCode, IRPBatchProcessCode.TRANSMITTAL))
            {
                logFolderName = strOutPutPath + "IRPTransmittal\\";
                folderName = ReportFolderPath.IRP.TransmittalsPath;
            }
            else if (StringUtil.equalsIgnoreCase(inqModel.BatchCode, IRPBatchProcessCode.RMS_BATCH_PROCESS))
            {
                logFolderName = strOutPutPath + "RmsBatchProcessDetails\\";
                folderName = ReportFolderPath.IRP.RMSBatchProcessFilePath;
            }
            else if (StringUtil.equalsIgnoreCase(inqModel.BatchCode, IRPBatchProcessCode.MAINFRAME_UPDATE))
            {
                logFolderName = strOutPutPath + "MainframeUpdate\\";
                folderName = ReportFolderPath.Enterprise.MainframeUpdateReportPath;
            }
            else if (StringUtil.equalsIgnoreCase(inqModel.BatchCode, IRPBatchProcessCode.RENEWAL_NOTICE_BATCH))
            {
                // Only today's renewal run folder is searched, because the dd-MM-yyyy date stamp
                // is part of the path. Earlier runs are not listed from this screen.
                logFolderName = strOutPutPath + "IRPRenewalNotice\\" + DateTime.Now.ToString("dd-MM-yyyy") + "/";
                folderName = ReportFolderPath.IRP.RenewalBatchFilePath;
            }
            else if (StringUtil.equalsIgnoreCase(inqModel.BatchCode, IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_INTRASTATE))
            {
                logFolderName = strOutPutPath + "IntrastateRenewalNotice\\";
                folderName = ReportFolderPath.IRP.RenewalIntrastateBatchFilePath;
            }
            else if (StringUtil.equalsIgnoreCase(inqModel.BatchCode, "PSR"))
            {
                logFolderName = strOutPutPath + "PRISM\\";
                // The PRISM and suspension report paths point at a "Merged" subfolder under the
                // configured base rather than at the base itself.
                folderName = ReportFolderPath.IRP.PrismSuspensionFile + "Merged\\";
            }
            else if (StringUtil.equalsIgnoreCase(inqModel.BatchCode, IRPBatchProcessCode.SUSPENSION))
            {
                logFolderName = strOutPutPath + "Suspension\\";
                folderName = ReportFolderPath.IRP.SuspensionFile + "Merged\\";
            }
            else if (StringUtil.equalsIgnoreCase(inqModel.BatchCode, "IFD"))
            {
                logFolderName = strOutPutPath + "IFTADistance\\";
                // IFD and GBU report folders are bare relative names. DirectoryInfo resolves them
                // against the process's current working directory.
                folderName = "IFTADistanceMerged\\";
            }
            else if (StringUtil.equalsIgnoreCase(inqModel.BatchCode, "GBU"))
            {
                logFolderName = strOutPutPath + "GratisBatchUpdate\\";
                folderName = "GratisBatchUpdateMerged\\";
            }
            else if (StringUtil.equalsIgnoreCase(inqModel.BatchCode, "CDL"))
            {
                logFolderName = strOutPutPath + "CviewDaily\\";
                // CviewDaily and CviewBaseline have no report folder. The report branch below is
                // therefore always skipped for them, and only their logs can be listed.
                folderName = string.Empty;
            }
            else if (StringUtil.equalsIgnoreCase(inqModel.BatchCode, "CBL"))
            {
                logFolderName = strOutPutPath + "CviewBaseline\\";
                folderName = string.Empty;
            }
            else if (StringUtil.equalsIgnoreCase(inqModel.BatchCode, "VIN"))
            {
                logFolderName = strOutPutPath + "VINAChecking\\";
                folderName = Constants.IrpSettings.VINAChecking;
            }
            else if (StringUtil.equalsIgnoreCase(inqModel.BatchCode, "ESR"))
            {
                logFolderName = strOutPutPath + "ExportStagRateFees\\";
                folderName = ReportFolderPath.IRP.ExportStagRateFeePath;
            }
            
            // The report folder takes priority. DELETE appears in both lists, so with reportBtn
            // true and a report folder present, DELETE lists reports. It falls back to logs only
            // when that first condition fails.
            if (StringUtil.equalsIgnoreCaseOr(btn, new string[] { Buttons.PROCEED.ToString(), Buttons.DELETE.ToString(), Buttons.VIEW_REPORT.ToString() }) && !string.Empty.Equals(folderName) && reportBtn.Equals(true))
            {
                directoryPath = folderName;
            }
            else if (StringUtil.equalsIgnoreCaseOr(btn, new string[] { Buttons.DELETE.ToString(), Buttons.VIEW_LOG.ToString() }) && !string.Empty.Equals(logFolderName) && logBtn.Equals(true))
            {
                directoryPath = logFolderName;
            }
            // directoryPath stays empty when no branch qualified. A folder that does not exist on
            // disk is also skipped rather than throwing, which leaves the list empty.
            if (StringUtil.isNotBlank(directoryPath))
            {
                var dir = new DirectoryInfo(directoryPath);
                if (dir.Exists)
                {
                    getReportFiles(reportFilesList, dir, inqModel);
                }
            }
           
            // Zero-length files are dropped before the count. A folder holding only empty files is
            // treated as having no files.
            reportFilesList.RemoveAll(f=>f.Length==0);
            if (reportFilesList.Count > 0)
            {
                inqModel.isDisplayLogReportGrid = true;
            }
            else
            {
                inqModel.isDisplayLogReportGrid = false;
                // The "no files" message is raised only for the explicit view buttons. PROCEED and
                // DELETE with no files just hide the grid without an error.
                if(StringUtil.equalsIgnoreCaseOr(btn, new string[] { Buttons.VIEW_LOG.ToString(), Buttons.VIEW_REPORT.ToString() }))
                {
                    AppErrors appErrors = new AppErrors();
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH3"));
                    _CoreUtil.setModelErrors(appErrors, this.ModelState);
                }
            }
            // The array snapshot is taken here, and only the array is sorted below. BatchFileList
            // keeps the directory-walk order, so its order can differ from ReportFiles.
            var reportFilesRecords = reportFilesList.ToArray();

            inqModel.BatchFileList = new List<BatchFile>();
            foreach (FileInfo fileinfo in reportFilesList)
            {
                // Every entry starts unselected. Name is the bare file name and FullName the
                // absolute path used to locate the file.
                BatchFile batchFile=new BatchFile();
                batchFile.Name=fileinfo.Name;
                batchFile.FullName=fileinfo.FullName;
                batchFile.isSelect=false;

                inqModel.BatchFileList.Add(batchFile);
            }

            // The comparator compares f2 to f1, so the order is descending by creation time. For
            // example, a file created at 10:00 sorts before one created at 09:00.
            Array.Sort(reportFilesRecords, (f1, f2) => f2.CreationTime.CompareTo(f1.CreationTime));
            inqModel.ReportFiles = reportFilesRecords;
        }

        /// <summary>
        /// Depth-first walk: each folder's files are added before its subfolders are visited. For
        /// the cart-cleanup batch process, files are collected only when reportBtn is set, but
        /// subfolders are still traversed either way.
        /// </summary>
        private void getReportFiles(List<FileInfo> reportFilesList, DirectoryInfo dirInfoPdf, BatchProcessInquiryVM inqModel)
        {
            FileInfo[] reportFiles = null;
            if (StringUtil.equalsIgnoreCase(inqModel.BatchProcess, EntBatchProcessCode.CART_CLEANUP_PREVIOUS_DT))
            {
                if (reportBtn)
                {
                    reportFiles = dirInfoPdf.GetFiles("*.*");
                }
            }
            else
            {
                reportFiles = dirInfoPdf.GetFiles("*.*");
            }
            if (reportFiles != null)
            {
                reportFilesList.AddRange(reportFiles);
            }
           

            DirectoryInfo[] dirArray = dirInfoPdf.GetDirectories();
            foreach (DirectoryInfo dir in dirArray)
            {
                    getReportFiles(reportFilesList, dir, inqModel);
            }
        }


        /// <summary>
        /// Same depth-first collection as getReportFiles, keyed on an IRPBatchProcessVM instead of
        /// the inquiry model. Files from every level are appended into the one shared list.
        /// </summary>
        private void getFiles(List<FileInfo> reportFilesList, DirectoryInfo dirInfoPdf, IRPBatchProcessVM model)
        {
           
            FileInfo[] reportFiles = null;
            if (StringUtil.equalsIgnoreCase(model.BatchProcess, EntBatchProcessCode.CART_CLEANUP_PREVIOUS_DT))
            {
                if (reportBtn)
                {
                    reportFiles = dirInfoPdf.GetFiles("*.*");
                }
            }
            else
            {
                reportFiles = dirInfoPdf.GetFiles("*.*");
            }
            if (reportFiles != null)
            {
                reportFilesList.AddRange(reportFiles);
            }


            DirectoryInfo[] dirArray = dirInfoPdf.GetDirectories();
            foreach (DirectoryInfo dir in dirArray)
            {
                    getFiles(reportFilesList, dir, model);
            }
        }


        /// <summary>
        /// Chooses which files in each folder to collect based on the batch process and button,
        /// then recurses. TRANSMITTAL and REMITTAL use a case-sensitive == comparison, while the
        /// other codes are compared ignoring case.
        /// </summary>
        private void getFilesJquery(List<FileInfo> reportFilesList, DirectoryInfo dirInfoPdf, string buttons,string batchprocess)
        {
            FileInfo[] reportFiles = null;
            if (batchprocess == IRPBatchProcessCode.TRANSMITTAL)
            {
                // For transmittals with reportBtn, only the four named output folders contribute
                // files. In any other folder, the code falls through to the logBtn test, and with
                // neither flag nothing is collected there.
                if (reportBtn && StringUtil.equalsIgnoreCaseOr(dirInfoPdf.Name, new string[] { "MergedFiles", "ClearingHouse", "SummaryReport","RecordsToBeRemitted" }))
                {
                    reportFiles = dirInfoPdf.GetFiles("*.*");
                }
                else if (logBtn)
                {
                    reportFiles = dirInfoPdf.GetFiles("*.*");
                }
            }
            else if(batchprocess == IRPBatchProcessCode.REMITTAL_BATCH_PROCESS)
            {
                // Remittal runs list only .txt files, at every depth.
                reportFiles = dirInfoPdf.GetFiles("*.txt");
            }
            else if(StringUtil.equalsIgnoreCaseOr(batchprocess, new string[] { IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_INTRASTATE,IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_IRP, IRPBatchProcessCode.RENEWAL_NOTICE_BATCH}) && StringUtil.equalsIgnoreCase(buttons, Buttons.VIEW_LOG.ToString()))
            {
                // Renewal-notice log views also list only .txt files. Other buttons for these
                // codes fall to the final all-files branch.
                reportFiles = dirInfoPdf.GetFiles("*.txt");
            }
            else if(StringUtil.equalsIgnoreCase(batchprocess, "BMA"))
            {
                reportFiles = dirInfoPdf.GetFiles("*.*");
            }
            else
            {
                reportFiles = dirInfoPdf.GetFiles("*.*");
            }
            if (reportFiles != null)
            {
                reportFilesList.AddRange(reportFiles);
            }


            DirectoryInfo[] dirArray = dirInfoPdf.GetDirectories();
            foreach (DirectoryInfo dir in dirArray)
            {
                // The SFTP, JSONArchived and JSONBadFiles folders are pruned at every depth, so
                // nothing beneath them is listed.
                if (!StringUtil.equalsIgnoreCaseOr(dir.Name, new string[] { "SFTP", "JSONArchived", "JSONBadFiles" }))
                {
                    getFilesJquery(reportFilesList, dir, buttons, batchprocess);
                }
            }
        }



        #region Shared Button Handler

            /// <summary>
            /// Leaves the screen through the shared Quit handling; the model and form are not used.
            /// </summary>
            [NonAction]
        public ActionResult BatchProcess_Quit(IRPBatchProcessVM model, IFormCollection incommingFormCollection)
        {

             return Quit();
        }

        /// <summary>
        /// Refreshes by rebuilding the batch process page from the posted model.
        /// </summary>
        [NonAction]
        public ActionResult BatchProcess_Refresh(IRPBatchProcessVM model, IFormCollection incommingFormCollection)
        {
            return BatchProcess(model);
        }

        #endregion

        //***********BATCH PROCESS VIEW *************
        #region BatchProcessView

        [NonAction]
        private ActionResult HandleBatchProcessView(IFormCollection incomingFormCollection)
        {
            // The model is bound from the current request. On a postback, only CLOSE produces a
            // result.
            BatchProcessInquiryVM model = new BatchProcessInquiryVM();
            ActionResult ar = null;

            this.TryUpdateModelAsync<BatchProcessInquiryVM>(model).Wait();
            if (IsPostBack)
            {
                // SUBMIT and any unlisted button leave ar null, so the postback returns null.
                switch (model.form_button_Name)
                {
                    case Buttons.SUBMIT:
                        break;
                    case Buttons.CLOSE:
                        ar = BatchProcessView_Close(model, incomingFormCollection);
                        break;
                }
                return ar;
            }
            else
            {
                // On GET, the screen is driven by the encrypted "id" query value. Without it, an
                // empty model is shown.
                var id = Constants.AppUtil.getQueryStringValue("id");
                var search = Constants.AppUtil.getQueryStringValue("search");
                this.TryUpdateModelAsync<BatchProcessInquiryVM>(model).Wait();
                if (StringUtil.isNotBlank(id))
                {
                    // The id is URL-decoded and then decrypted. The payload segments are separated
                    // by "##", and the first segment is the batch id, so a payload of "57##..."
                    // loads batch 57.
                    string payload = _serviceUtil.getCelticDecryptionForUrl(HttpUtility.UrlDecode(id));
                    string[] spltPayload = payload.Split(new string[] { "##" }, StringSplitOptions.RemoveEmptyEntries);
                    if (spltPayload != null && spltPayload.Length > 0)
                    {
                        // Convert.ToInt32 throws a FormatException when the first segment is not
                        // numeric.
                        int batchid = Convert.ToInt32(spltPayload[0]);

                        OnlineBatchProcessDto dto = new OnlineBatchProcessDto();
                        dto.setBatchId(batchid);
                        dto.setBatchCode("");
                        IOnlineBatchProcessQueryService qryService = _iOnlineBatchProcessQueryService;
                        IOnlineBatchProcessCommandService cmdservice = _iOnlineBatchProcessCommandService;


                        List<OnlineBatchProcessDto> returnDto = qryService.getBatchProcessDtos(dto);
                        List<OnlineBatchProcessDetailDto> dtoForDetails = qryService.getBatchProcessDetailDtos(batchid);
                        model.BatchId = batchid;
                        // Each displayed code is shown as "code - description", with the
                        // description looked up in the user's preferred language.
                        model.BatchCode = returnDto[0].getBatchCode().ToString() + " - " + _iCodeTableQueryService.getCodeTableDesc("IRPBATCH", returnDto[0].getBatchCode().ToString(),webContext.UserLanguagePref);
                        model.Status = returnDto[0].getStatus() + " - " + _iCodeTableQueryService.getCodeTableDesc("BATCSTAT", returnDto[0].getStatus(),webContext.UserLanguagePref);

                        var StatusDictionary = _iCodeTableQueryService.getAllCodeTable("BATCSTAT",webContext.UserLanguagePref);
                        model.StatusList = Constants.AppUtil.getSelectListItemsWithCode(StatusDictionary, true, "").ToSelectListItems();

                        model.RunFrmDate = StringUtil.DateTimeToString(returnDto[0].getStartTs());
                        string EndDate = StringUtil.DateTimeToString(returnDto[0].getEndTs());
                        model.RunToDate = EndDate != string.Empty ? EndDate : string.Empty;
                        model.IPAddress = returnDto[0].getWorkStationId();
                        ViewBag.CreateUserId = returnDto[0].getCreateUserId();
                        ViewBag.LastUpdUserId = returnDto[0].getLastUpdUserId();

                        // Only the part before '@' is shown, so "user@domain" becomes "user". The
                        // full values remain in ViewBag.
                        model.CreateUserId = returnDto[0].getCreateUserId().Split('@')[0];
                        model.LastUpdUserId = returnDto[0].getLastUpdUserId().Split('@')[0];
                        model.LastUpdTimestamp = StringUtil.DateTimeToString(returnDto[0].getLastUpdTs());
                        model.BatchProcessDetailList = dtoForDetails;
                        var ipAddress = returnDto[0].getIPAddress();
                        // The IP address field can carry "subprocess#mode". For example, "A#B"
                        // gives subBatchProcess "A" and procesMode "B"; any text after a second
                        // '#' is ignored.
                        if (ipAddress.Contains('#'))
                        {
                            model.subBatchProcess = ipAddress.Split('#')[0];
                            model.procesMode = ipAddress.Split('#')[1];
                        }
                        else
                        {
                            model.subBatchProcess = string.Empty;
                            model.procesMode = string.Empty;
                        }
                    }
                }

                return View("BatchProcessView", model);
            }
        }

        #endregion

        //**********BATCH PROCESS INQUIRY***********
        #region BatchProcessInquiry
        [NonAction]
        public ActionResult HandleBatchProcessInquiry(IFormCollection incommingFormCollection)
        {
            // Central dispatcher for the inquiry screen. Postbacks are routed by form_button_Name,
            // and GET shows the default page.
            BatchProcessInquiryVM inqModel = new BatchProcessInquiryVM();
            ActionResult ar = null;

            this.TryUpdateModelAsync<BatchProcessInquiryVM>(inqModel).Wait();
            if (IsPostBack)
            {
                switch (inqModel.form_button_Name)
                {
                    case Buttons.PROCEED:
                        ar = BatchProcessInquiry_Proceed(inqModel, incommingFormCollection);
                        break;
                    case Buttons.QUIT:
                        ar = BatchProcessInquiry_Quit(inqModel, incommingFormCollection);
                        break;
                    case Buttons.REFRESH:
                        ar = BatchProcessInquiry_Refresh(inqModel, incommingFormCollection);
                        break;
                    case Buttons.VIEW_REPORT:
                        ar = BatchProcessInquiry_ViewReports(inqModel, incommingFormCollection,true);
                        break;
                    case Buttons.VIEW_LOG:
                        ar = BatchProcessInquiry_ViewLog(inqModel, incommingFormCollection);
                        break;
                    case Buttons.DELETE:
                        // Dropdowns are rebound before the delete runs, so the lists are populated
                        // for the view the delete handler returns.
                        bindAllInquiryDropDowns(inqModel);
                        ar = BatchProcessInquiry_Delete(inqModel, incommingFormCollection);
                        break;
                    case Buttons.AGENCY:
                        // AGENCY only rebinds the dropdowns. This refreshes BatchCodeList for the
                        // currently posted AppType.
                        ar = HandleDorpDownListForInquiry(inqModel);
                        break;
                }
            }
            else
            {
                ar = BatchProcessInquiry(inqModel);
                return ar;
            }

            // An unmatched postback button falls through with ar still null.
            return ar;
        }

        [NonAction]
        private ActionResult HandleDorpDownListForInquiry(BatchProcessInquiryVM inqModel)
        {
            // Rebinding uses the posted AppType, so switching between "I" and "A" swaps the batch
            // code list.
            bindAllInquiryDropDowns(inqModel);
            return View(ControllerConstants.DisplayPage.BatchProcessInquiry.ToString(), inqModel);
        }

        [NonAction]
        public ActionResult BatchProcess_BatchInquiry(BatchProcessInquiryVM inqModel, IFormCollection incommingFormCollection)
        {
            ActionResult ar = null;
            // Resets the inquiry state, including clearing ModelState, before redirecting to the
            // encrypted "~BATCH INQUIRY" page key.
            inqModel = setDefaultPageInquiry();
            ar = _pageControllerForIRP.redirectToPage(_serviceUtil.getCelticEncrypted("~BATCH INQUIRY"), "IRP", false, false);
             return ar;
        }

        public AppErrors ValidateBatchProcessInquiry(BatchProcessInquiryVM inqModel)
        {
            AppErrors appErrors = new AppErrors();
            // If either date is missing, only the "required" errors are reported. The format and
            // range checks run only when both dates are present.
            if (inqModel.RunFrmDate == null || inqModel.RunToDate == null)
            {
                if (inqModel.RunFrmDate == null)
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1287), AppResources.lblRunFromDate));
                }
                if (inqModel.RunToDate == null)
                {
                    appErrors.addAppError(string.Format(Constants.UtilSettings.ErrorMessages(ErrorMessages.GEN1287), AppResources.lblRunToDate));
                }
            }
            else
            {
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblRunFromDate, inqModel.RunFrmDate));
                appErrors.addAppErrors(Constants.AppUtil.ValidateDate(AppResources.lblRunToDate, inqModel.RunToDate));
                // Rejects a range whose from date is later than its to date. Equal dates pass.
                if (StringUtil.ConvertToDateTime(inqModel.RunFrmDate) > StringUtil.ConvertToDateTime(inqModel.RunToDate))
                {
                    appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.GEN1356, AppResources.lblRunFromDate, AppResources.lblRunToDate));
                }
            }
            return appErrors;
        }

        [NonAction]
        public ActionResult BatchProcessInquiry_Proceed(BatchProcessInquiryVM inqModel, IFormCollection incommingFormCollection)
        {
            AppErrors appErrors = new AppErrors();
            appErrors = ValidateBatchProcessInquiry(inqModel);
            // Dropdowns are bound before the error return, so the re-rendered page still has its
            // select lists.
            bindAllInquiryDropDowns(inqModel);
            if (Constants.AppUtil.extractErrors(appErrors) != null)
            {
                _CoreUtil.setModelErrors(appErrors, this.ModelState);
                return View(ControllerConstants.DisplayPage.BatchProcessInquiry.ToString(), inqModel);
            }
            // Six fields are joined with '#', with no escaping. Empty fields produce adjacent
            // separators (for example "X#####"), so each field keeps its position.
            inqModel.SearchDataForInquiry = inqModel.BatchCode + "#" + inqModel.Status + "#" + inqModel.RunFrmDate + "#" + inqModel.RunToDate + "#" + inqModel.IPAddress + "#" + inqModel.CreateUserId;
            BindGrid(inqModel);
            return View(ControllerConstants.DisplayPage.BatchProcessInquiry.ToString(), inqModel);
        }
        [NonAction]
        public ActionResult BatchProcessInquiry(BatchProcessInquiryVM inqModel)
        {
            // The incoming model is replaced with a fresh default, so any bound values are
            // discarded on first load.
            inqModel = setDefaultPageInquiry();
            setRequiredfields(inqModel);
            return View(ControllerConstants.DisplayPage.BatchProcessInquiry.ToString(), inqModel);
        }
        private BatchProcessInquiryVM setDefaultPageInquiry()
        {
            // Clearing ModelState stops previously posted values from overriding the fresh model
            // when the view renders.
            this.ModelState.Clear();
            BatchProcessInquiryVM inqModel = new BatchProcessInquiryVM();
            bindAllInquiryDropDowns(inqModel);
            List<string> RequiredProps = new List<string>();
            // The required list is reset and then set to empty, so no field is marked required on
            // this page unless setRequiredfields runs afterwards.
            inqModel.RequiredProps = null;
            inqModel.setRequiredProps(RequiredProps);
            return inqModel;
        }

        private void setRequiredfields(BatchProcessInquiryVM model)
        {
            // Marks BatchCode as the only required field.
            List<string> RequiredProps = new List<string>();
            model.RequiredProps = null;
            RequiredProps.Add("BatchCode");
            model.setRequiredProps(RequiredProps);
        }
        private void bindAllInquiryDropDowns(BatchProcessInquiryVM inqModel)
        {
            var StatusDictionary = _iCodeTableQueryService.getAllCodeTable("BATCSTAT",webContext.UserLanguagePref);
            inqModel.StatusList = Constants.AppUtil.getSelectListItemsWithCode(StatusDictionary, true, "").ToSelectListItems();

            var AgencyDictionary = _iCodeTableQueryService.getAllCodeTable("RFNDTYPE",webContext.UserLanguagePref);
            // The "O" entry is removed, so it never appears as an application type option.
            AgencyDictionary.Remove("O"); 
            inqModel.AppTypeList = Constants.AppUtil.getSelectListItemsWithCode(AgencyDictionary, false, "").ToSelectListItems();

            // A blank AppType defaults to "A". This selects the AUDBATCH code table below.
            inqModel.AppType = StringUtil.isBlank(inqModel.AppType) ? "A" : inqModel.AppType;

            // "I" loads IRPBATCH codes and "A" loads AUDBATCH codes. Any other AppType value
            // leaves BatchCodeList unassigned.
            if (StringUtil.equalsIgnoreCase(inqModel.AppType, "I"))
            {
                var BatchCodeDictionary = _iCodeTableQueryService.getAllCodeTable("IRPBATCH",webContext.UserLanguagePref);
                inqModel.BatchCodeList = Constants.AppUtil.getSelectListItemsWithCode(BatchCodeDictionary, true, "").ToSelectListItems();
            }
            else if (StringUtil.equalsIgnoreCase(inqModel.AppType, "A"))
            {
                var AuditBatchCodeDictionary = _iCodeTableQueryService.getAllCodeTable("AUDBATCH",webContext.UserLanguagePref);
                inqModel.BatchCodeList = Constants.AppUtil.getSelectListItemsWithCode(AuditBatchCodeDictionary, true, "").ToSelectListItems();
            }
        }
        #endregion
    }
}
