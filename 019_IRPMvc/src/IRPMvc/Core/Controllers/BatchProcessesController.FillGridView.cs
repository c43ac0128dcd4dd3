/*
 * Lists the output files of a batch process that the user asks to see and hands them to a file
 * grid. fillGridViewJquery reads the batch code, button and operation from the posted form. It
 * maps them to a log folder, a report folder and up to five extra folders, and gathers files from
 * each existing folder into one list through getFilesJquery. It then applies filters for each
 * process, drops empty files, sorts newest first and returns jQuery DataTables JSON. fillGridView
 * does the same for a smaller set of processes with a single folder, fills the view model and
 * records a model error when nothing is found.
 */
using GenOutbound.Standard;
using GenServiceLayer.Standard.Interface;
using GenServiceLayer.Standard.Util;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using IRPMvc.Core;
using Utility.Core.Interface;
using Utility.Core.Models.IRPBatchProcesses;
using Utility.Standard.Util;
using Utility.Core.Models;
using Utility.Core.MVC;
using Utility.Core.Util;
using IRPServiceLayer.Standard.Util;
using static Utility.Standard.Util.Constants;
using System.Net.Http;
using Serilog;

namespace IRPMvc.Core.Controllers
{
    public partial class BatchProcessesController : BasePublicController
    {
        #region Ajax Requests

        /// <summary>
        /// Answers the grid's Ajax post. Only param.sEcho is read from the model; the other inputs
        /// come from Request.Form and controller settings. The response reports the same count as
        /// both total and displayed records, so the grid receives one unpaged, unfiltered set of
        /// rows.
        /// </summary>
        public ActionResult fillGridViewJquery(JQueryDataTableParamModel param)
        {
            string batchProcess = string.Empty;
            string operation = string.Empty;
            string btnClick = string.Empty;
            DateTime fromDate = DateTime.MinValue;
            DateTime toDate = DateTime.MinValue;
            string pageFrom = string.Empty;


            // A blank or whitespace-only field becomes the empty string; otherwise the raw value
            // is kept untrimmed, so later comparisons see any surrounding spaces. The same pattern
            // repeats for each form field below.
            pageFrom = Request.Form["pageFrom"].ToString().Trim() == string.Empty ? "" : Convert.ToString(Request.Form["pageFrom"]);
            #region Common Function for Ajax fill grid
            // The Batch Process page posts BatchProcess and OperationCode, while any other page
            // posts BatchCode plus an optional date range; both send btnClick. The match ignores
            // case, so "batch process" also takes this branch.
            if (StringUtil.equalsIgnoreCase(pageFrom, "BATCH PROCESS"))
            {
                batchProcess = Request.Form["BatchProcess"].ToString().Trim() == string.Empty ? "" : Convert.ToString(Request.Form["BatchProcess"]);
                btnClick = Request.Form["btnClick"].ToString().Trim() == string.Empty ? "" : Convert.ToString(Request.Form["btnClick"]);
                operation = Request.Form["OperationCode"].ToString().Trim() == string.Empty ? "" : Convert.ToString(Request.Form["OperationCode"]);

            }
            else
            {
                batchProcess = Request.Form["BatchCode"].ToString().Trim() == string.Empty ? "" : Convert.ToString(Request.Form["BatchCode"]);
                // An empty FromDate or ToDate stays DateTime.MinValue instead of being parsed.
                fromDate = Request.Form["FromDate"].ToString().Trim().Length == 0 ? DateTime.MinValue : StringUtil.ConvertToDateTime(Request.Form["FromDate"]);
                toDate = Request.Form["ToDate"].ToString().Trim().Length == 0 ? DateTime.MinValue : StringUtil.ConvertToDateTime(Request.Form["ToDate"]);
                btnClick = Request.Form["btnClick"].ToString().Trim() == string.Empty ? "" : Convert.ToString(Request.Form["btnClick"]);
            }
            // Receives the files from every folder searched below, before the per-process filters
            // and the sort run.
            List<FileInfo> totalReportFiles = new List<FileInfo>();
            string sDirectPath = string.Empty;
            string DirectPathSub = string.Empty;
            string reportPath = string.Empty;
            string logPath = string.Empty;
            // Root folder for most log paths; branches append a subfolder for the process, ending
            // in a backslash.
            string outPutPath = Constants.UtilSettings.OutPutPath;
            string summaryReaderDirectPath = string.Empty;
            string fileSubDirectPath = string.Empty;
            string summaryDirectPath = string.Empty;
            string badXmlDirectPath = string.Empty;

            string summarySubPath = string.Empty;
            string logSubPath = string.Empty;
            string summaryReaderSubPath = string.Empty;
            string fileSubPath = string.Empty;
            string Tier1PathPath = string.Empty;
            string summaryReportPath = string.Empty;
            string BADXMLFilePath = string.Empty;
            #endregion

            // Check the Batch process and fill the files
            #region Getting Files - For each batch processes

            // Estimated distance
            if (batchProcess == IRPBatchProcessCode.ESTIMATED_DISTANCE)
            {
                // Most processes set one log folder under the output root and one report folder
                // from ReportFolderPath. Codes are compared case-sensitively in the early
                // branches, while MAINFRAME_UPDATE and the later codes from POK onward ignore
                // case.
                logPath = outPutPath + "EstimatedDistance\\";
                reportPath = ReportFolderPath.IRP.EstimatedDistanceLogFilePath;
            }

            // STALE DATED SUPPLEMENTS
            else if (batchProcess == IRPBatchProcessCode.STALE_DATED_SUPPLEMENTS)
            {
                logPath = outPutPath + "StaleDatedSupplements\\";
                reportPath = ReportFolderPath.IRP.StaleDatedsupplementsLogFilePath;
            }

            //IRP Transmittal 
            else if (batchProcess == IRPBatchProcessCode.TRANSMITTAL)
            {
                logPath = outPutPath + "IRPTransmittal\\";
                reportPath = ReportFolderPath.IRP.TransmittalsPath;
            }
            // RMS BATCH PROCESS
            else if (batchProcess == IRPBatchProcessCode.RMS_BATCH_PROCESS)
            {
                logPath = outPutPath + "RmsBatchProcessDetails\\";
                reportPath = ReportFolderPath.IRP.RMSBatchProcessFilePath;
            }
            //Sales Tax
            else if (batchProcess == IRPBatchProcessCode.Sales_Tax)
            {
                logPath = outPutPath + "SalesTaxBatchProcess\\";
                reportPath = ReportFolderPath.IRP.SalestaxBatchProcessFilePath;
            }
            // RENEWAL BATCH PROCESS
            else if (batchProcess == IRPBatchProcessCode.RENEWAL_NOTICE_BATCH)
            {
                logPath = outPutPath + "IRPRenewalNotice\\";
                reportPath = ReportFolderPath.IRP.RenewalBatchFilePath;
            }
            // RENEWAL BATCH INTRASTATE PROCESS
            else if (batchProcess == IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_INTRASTATE)
            {
                // Intrastate renewal picks its folders from operation and button. Upload-file with
                // View log reads only the upload log folder, and upload-file with View report
                // reads only the upload report folder. Anything else searches the notice and
                // reminder-letter folders together.
                if (StringUtil.equalsIgnoreCase(operation, RenewalBatchOperations.UPLOAD_FILE) && StringUtil.equalsIgnoreCase(btnClick, Buttons.VIEW_LOGFILE.ToString()))
                {
                    logPath = outPutPath + "IntrastateRenewalNotice_UploadFile\\";
                }
                else if (StringUtil.equalsIgnoreCase(operation, RenewalBatchOperations.UPLOAD_FILE) && StringUtil.equalsIgnoreCase(btnClick, Buttons.VIEWREPORT.ToString()))
                {
                    // Upload-file reports sit in a subfolder named by CMVFleetTypesDesc.CMV under
                    // the upload folder.
                    reportPath = outPutPath + "IntrastateRenewalNotice_UploadFile\\" + CMVFleetTypesDesc.CMV + "\\";
                }
                else
                {
                    // The reminder-letter log and report folders go into the sub paths, and the
                    // two account-details folders are searched only for View log.
                    logPath = outPutPath + "IntrastateRenewalNotice\\";
                    logSubPath = outPutPath + "IntrastateRenewalReminderLetter\\";//intrastate reminder
                    summaryReaderSubPath = outPutPath + "IntrastateRenewalNoticeAccountDetails\\";
                    fileSubPath = outPutPath + "IntrastateRenewalReminderLetterAccountDetails\\";
                    reportPath = ReportFolderPath.IRP.RenewalIntrastateBatchFilePath;

                    summarySubPath = ReportFolderPath.IRP.RenewalIntrastateReminderBatchFilePath;
                }
            }
            // Installment Plan Payment Notice BATCH
            else if (batchProcess == "IPN")
            {
                logPath = outPutPath + "InstallmentPlanPaymentNotice\\";
                logSubPath = outPutPath + "IRPInstallmentPlanNoticeDetails\\";
                reportPath = ReportFolderPath.IRP.InstallmentPlanPaymentNoticeBatchFilePath;
            }

            //Remittal BATCH PROCESS
            else if (batchProcess == IRPBatchProcessCode.REMITTAL_BATCH_PROCESS)
            {
                logPath = outPutPath + "RemittedBatch\\";
                // Shares the transmittal report folder; the Remittal filters further down keep
                // only RecordsToBeRemitted files from it.
                reportPath = ReportFolderPath.IRP.TransmittalsPath;
            }

            // Mainfarme BATCH PROCESS
            else if (StringUtil.equalsIgnoreCase(batchProcess, IRPBatchProcessCode.MAINFRAME_UPDATE))
            {
                logPath = outPutPath + "MainframeUpdate\\";
                reportPath = ReportFolderPath.Enterprise.MainframeUpdateReportPath;
            }

            else if (batchProcess == "PSR")
            {
                logPath = outPutPath + "PRISM\\";
                reportPath = ReportFolderPath.IRP.PrismSuspensionFile + "Merged\\";
            }

            // Suspension BATCH PROCESS
            else if (batchProcess == IRPBatchProcessCode.SUSPENSION)
            {
                logPath = outPutPath + "Suspension\\";
                // This path is the suspension folder itself, while fillGridView looks in its
                // Merged subfolder.
                reportPath = ReportFolderPath.IRP.SuspensionFile + "\\";
            }
            // Distance BATCH PROCESS
            else if (batchProcess == "IFD")
            {
                logPath = outPutPath + "IFTADistance\\";
                // Relative path, so DirectoryInfo resolves it against the process's current
                // directory rather than the output root.
                reportPath = "IFTADistanceMerged\\";
            }
            // GRATIS BATCH PROCESS
            else if (batchProcess == "GBU")
            {
                logPath = outPutPath + "GratisBatchUpdate\\";
                reportPath = "GratisBatchUpdateMerged\\";
            }
            //CVIEW BATCH DAILY INBOUND
            else if (batchProcess == "CDL")
            {
                // CVIEW daily keeps IRP logs, XML, bad XML and IDR summaries in separate folders.
                // The IDR and bad XML folders are listed only for report buttons, as assigned
                // below.
                logPath = outPutPath + "CviewDaily\\IRP\\" + Constants.UtilSettings.LogFilesFolderName + "\\";
                reportPath = outPutPath + "CviewDaily\\IRP\\" + Constants.UtilSettings.XmlFileFolderName + "\\";
                BADXMLFilePath = outPutPath + "CviewDaily\\IRP\\" + Constants.UtilSettings.XmlBadFileFolder + "\\";
                summaryReportPath = outPutPath + "CviewDaily\\IDR\\";
                // The intrastate log and XML folders are added only when
                // isAllowToGenerateT0028V3File is set.
                if (isAllowToGenerateT0028V3File)
                {
                    logSubPath = outPutPath + "CviewDaily\\INTRASTATE\\" + Constants.UtilSettings.LogFilesFolderName + "\\";
                    summarySubPath = outPutPath + "CviewDaily\\INTRASTATE\\" + Constants.UtilSettings.XmlFileFolderName + "\\";
                    if (CreateT0028FileForCviewIntrastate)
                    {
                        Tier1PathPath = outPutPath + "CviewDaily\\CVIEW_INTRASTATE\\" + Constants.UtilSettings.XmlFileFolderName + "\\";
                    }
                }
            }
            //CVIEW BATCH BASELINE INBOUND
            else if (batchProcess == "CBL")
            {
                // Same folder layout as CVIEW daily, under the CviewBaseline root.
                logPath = outPutPath + "CviewBaseline\\IRP\\" + Constants.UtilSettings.LogFilesFolderName + "\\";
                reportPath = outPutPath + "CviewBaseline\\IRP\\" + Constants.UtilSettings.XmlFileFolderName + "\\";
                BADXMLFilePath = outPutPath + "CviewBaseline\\IRP\\" + Constants.UtilSettings.XmlBadFileFolder + "\\";
                summaryReportPath = outPutPath + "CviewBaseline\\IDR\\";
                if (isAllowToGenerateT0028V3File)
                {
                    logSubPath = outPutPath + "CviewBaseline\\INTRASTATE\\" + Constants.UtilSettings.LogFilesFolderName + "\\";
                    summarySubPath = outPutPath + "CviewBaseline\\INTRASTATE\\" + Constants.UtilSettings.XmlFileFolderName + "\\";
                    if (CreateT0028FileForCviewIntrastate)
                    {
                        Tier1PathPath = outPutPath + "CviewBaseline\\CVIEW_INTRASTATE\\" + Constants.UtilSettings.XmlFileFolderName + "\\";
                    }
                }
            }
            // VSV BATCH PROCESS
            else if (batchProcess == "VSV")
            {
                logPath = outPutPath + "VehicleSafetyVOLPE\\";
                reportPath = ReportFolderPath.IRP.VehicleSafetyVolpe;
            }
            // Vehicle Safety Check - VSC BATCH PROCESS
            else if (batchProcess == IRPBatchProcessCode.VEHICLE_SAFETY_CHECK)
            {
                logPath = outPutPath + "Vehicle Safety\\";
                reportPath = ReportFolderPath.IRP.VehicleSafetyCheckTextFile + "\\";
            }
            // Ck_MonthlyDistribution
            else if (batchProcess == "CDB")
            {
                // Only a log folder is set, so report buttons show an empty grid for this process.
                logPath = outPutPath + "CountyMonthlyDistribution\\";
            }
            // CH_ClearingHouse
            else if (batchProcess == "CLR")
            {
                logPath = outPutPath + "ClearingHouseDataRead\\";
                // A ViewUploadFile click reads from the configured Clearing House upload folder
                // instead of the report folder.
                if (StringUtil.equalsIgnoreCase(btnClick, "ViewUploadFile"))
                {
                    reportPath = Constants.IrpSettings.ClearingHouseUploadFilePath + "\\";
                }
                else
                {
                    // The folder ends with '/' already (the backslash added named a folder inside it off Windows: the file grid was empty).
                    reportPath = ReportFolderPath.IRP.ClearingHouseReportPath;
                }
            }
            // POLK
            else if (StringUtil.equalsIgnoreCase(batchProcess, "POK"))
            {
                logPath = outPutPath + "POLK\\";
                reportPath = ReportFolderPath.IRP.POLKFilePath;
            }
            // DESTINY
            else if (StringUtil.equalsIgnoreCase(batchProcess, "DST"))
            {
                logPath = outPutPath + "DESTINY\\";
                reportPath = ReportFolderPath.IRP.DESTINYFilePath;
            }
            // VINA CHECKING
            else if (StringUtil.equalsIgnoreCase(batchProcess, "VIN"))
            {
                logPath = outPutPath + "VINAChecking\\";
                reportPath = Constants.IrpSettings.VINAChecking;
            }
            // Export Stagging table
            else if (StringUtil.equalsIgnoreCase(batchProcess, "ESR"))
            {
                logPath = outPutPath + "ExportStagRateFees\\";
                reportPath = ReportFolderPath.IRP.ExportStagRateFeePath;
            }
            //PERMANENT TAG NOTIFICATION BATCH INBOUND
            else if (StringUtil.equalsIgnoreCase(batchProcess, "PTN"))
            {
                // The notification-letter and incomplete-verification operations each read their
                // own pair of folders.
                if (StringUtil.equalsIgnoreCase(operation, PermanentVehicleNotificationOperations.GENETATE_NOTIFICATION_LETTER))
                {
                    logPath = outPutPath + "VehicleVetificationNotification\\";
                    reportPath = ReportFolderPath.IRP.PermanentVehicleNotificationBatchFilePath;
                }
                else if (StringUtil.equalsIgnoreCase(operation, PermanentVehicleNotificationOperations.INCOMPLETE_VERIFICATION_REPORT))
                {
                    logPath = outPutPath + "IncompleteVehicleVetificationReport\\";
                    reportPath = ReportFolderPath.IRP.IncompletePermanentVehicleNotificationBatchFilePath;
                }
                else
                {
                    // With any other operation both pairs are searched, the
                    // incomplete-verification folders going into the sub paths.
                    logPath = outPutPath + "VehicleVetificationNotification\\";
                    reportPath = ReportFolderPath.IRP.PermanentVehicleNotificationBatchFilePath;
                    logSubPath = outPutPath + "IncompleteVehicleVetificationReport\\";
                    summarySubPath = ReportFolderPath.IRP.IncompletePermanentVehicleNotificationBatchFilePath;
                }
            }

            // REP BATCH PROCESS
            else if (StringUtil.equalsIgnoreCase(batchProcess, "REP"))
            {
                logPath = outPutPath + "Remanufactured Plate\\";
                reportPath = ReportFolderPath.IRP.RemanufacturedPlates;
            }

            // Batch Mailing
            else if (StringUtil.equalsIgnoreCase(batchProcess, "BMA"))
            {
                logPath = outPutPath + "BatchMailing\\";
                // Batch mailing reads the mailing root folder; the number of files taken from it
                // is capped below.
                reportPath = Constants.UtilSettings.BatchMailingRootPath;
            }

            // Audit Selection
            else if (StringUtil.equalsIgnoreCase(batchProcess, AuditBatchProcessCode.Audit_Selection))
            {
                logPath = outPutPath + "AuditSelection\\";
                reportPath = ReportFolderPath.IRP.AuditSelectionResultFilePath;
            }

            // Audit Detail
            else if (StringUtil.equalsIgnoreCase(batchProcess, AuditBatchProcessCode.Audit_Generate_Detail))
            {
                logPath = outPutPath + "AuditDetailFile\\";
                reportPath = ReportFolderPath.IRP.AuditGenerateDetailFile;
            }

            // Audit Process
            else if (StringUtil.equalsIgnoreCase(batchProcess, AuditBatchProcessCode.Audit_process))
            {
                logPath = outPutPath + "AuditProcess\\";
                reportPath = ReportFolderPath.IRP.AuditProcessBatchProcessFilePath;
            }

            #endregion

            #region Path assign for View Report, Flat File and view Log button
            // Path assign for report buttons

            if (StringUtil.equalsIgnoreCaseOr(btnClick, Buttons.FTP_DOWNLOAD_FILES.ToString(), Buttons.VIEWREPORT.ToString(), Buttons.FTP_UPLOAD_FILES.ToString()) && StringUtil.isNotBlank(reportPath))
            {
                sDirectPath = reportPath;
                DirectPathSub = summarySubPath;
                // Only CVIEW daily and baseline also list their IDR summary and bad XML folders.
                if (StringUtil.equalsIgnoreCaseOr(btnClick == null ? batchProcess : batchProcess, "CDL", "CBL")) // For cview batch process - IDR and bad xml folders
                {
                    summaryDirectPath = summaryReportPath;
                    badXmlDirectPath = BADXMLFilePath;
                }
            }
            // Path assign for view Log button
            else if (StringUtil.equalsIgnoreCaseOr(btnClick, Buttons.VIEW_LOGFILE.ToString()) && StringUtil.isNotBlank(logPath))
            {
                // View log uses the log folder and up to three sub paths. Any other button, or a
                // button whose main path is blank, leaves every path empty, and the grid comes
                // back with no rows.
                sDirectPath = logPath;
                DirectPathSub = logSubPath;
                summaryReaderDirectPath = summaryReaderSubPath;
                fileSubDirectPath = fileSubPath;
            }

            #endregion

            // Getting files via helper.
            #region Getting files from path via helper

            // To fill file view grid with Report files
            if (StringUtil.isNotBlank(sDirectPath))
            {
                // A configured folder that does not exist yet is skipped instead of raising an
                // error.
                DirectoryInfo diMergesub = new DirectoryInfo(sDirectPath);
                if (diMergesub.Exists)
                {
                    #region File support for Remittal
                    // Remittal report and download buttons take every .txt file from the folder
                    // and all its subfolders directly, without the helper.
                    if (batchProcess == IRPBatchProcessCode.REMITTAL_BATCH_PROCESS && StringUtil.equalsIgnoreCaseOr(btnClick, Buttons.FTP_DOWNLOAD_FILES.ToString(), Buttons.VIEWREPORT.ToString()))
                    {
                        FileInfo[] Taskfiles = diMergesub.GetFiles("*.txt", SearchOption.AllDirectories);
                        totalReportFiles.AddRange(Taskfiles);
                    }
                    #endregion
                    else
                    {
                        // Every folder is handed the same list, so files from the main and extra
                        // folders accumulate in one collection.
                        getFilesJquery(totalReportFiles, diMergesub, btnClick, batchProcess);
                    }
                }
                if (StringUtil.equalsIgnoreCase(batchProcess, "BMA"))
                {
                    // Keeps the first BathMailingViewReportsCount files in the order the helper
                    // returned them, because the newest-first sort happens only further down.
                    totalReportFiles = totalReportFiles.Take(Constants.UtilSettings.BathMailingViewReportsCount).ToList();
                }

            }

            #region get repoart file for Subfolder | file support

            // The extra folders are searched in turn: summary sub path, summary reader, file sub
            // path, IDR summary, bad XML. Each is skipped when blank or missing.
            if (StringUtil.isNotBlank(DirectPathSub))
            {
                DirectoryInfo diSummarySub = new DirectoryInfo(DirectPathSub);
                if (diSummarySub.Exists)
                {
                    getFilesJquery(totalReportFiles, diSummarySub, btnClick, batchProcess);
                }
            }

            if (StringUtil.isNotBlank(summaryReaderDirectPath))
            {
                DirectoryInfo diSummaryReader = new DirectoryInfo(summaryReaderDirectPath);
                if (diSummaryReader.Exists)
                {
                    getFilesJquery(totalReportFiles, diSummaryReader, btnClick, batchProcess);
                }
            }

            if (StringUtil.isNotBlank(fileSubDirectPath))
            {
                DirectoryInfo diFileDirerxtSub = new DirectoryInfo(fileSubDirectPath);
                if (diFileDirerxtSub.Exists)
                {
                    getFilesJquery(totalReportFiles, diFileDirerxtSub, btnClick, batchProcess);
                }
            }

            if (StringUtil.isNotBlank(summaryDirectPath))
            {
                DirectoryInfo diSummary = new DirectoryInfo(summaryDirectPath);
                if (diSummary.Exists)
                {
                    getFilesJquery(totalReportFiles, diSummary, btnClick, batchProcess);
                }
            }

            if (StringUtil.isNotBlank(badXmlDirectPath))
            {
                DirectoryInfo BADXMLFileDirect = new DirectoryInfo(badXmlDirectPath);
                if (BADXMLFileDirect.Exists)
                {
                    getFilesJquery(totalReportFiles, BADXMLFileDirect, btnClick, batchProcess);
                }
            }

            #endregion

            #endregion

            // For Remittal view report and download files
            if (batchProcess == IRPBatchProcessCode.REMITTAL_BATCH_PROCESS && StringUtil.equalsIgnoreCaseOr(btnClick,
                Buttons.FTP_DOWNLOAD_FILES.ToString(), Buttons.VIEWREPORT.ToString()))
            {
                // For Remittal report and download, narrows the list to files whose names start
                // with RecordsToBeRemitted, newest by UTC creation time first.
                List<FileInfo> filterfiles = totalReportFiles.Where(a => a.Name.StartsWith("RecordsToBeRemitted")).OrderByDescending(a => a.CreationTimeUtc).ToList();
                if (filterfiles.Count > 0)
                {
                    // Only the single newest matching file is shown.
                    totalReportFiles = new List<FileInfo>() { filterfiles.FirstOrDefault() };
                }
                else
                {
                    totalReportFiles = totalReportFiles.Where(a => a.Name.StartsWith("RecordsToBeRemitted")).OrderByDescending(a => a.CreationTimeUtc).ToList();
                }

            }
            // For Clearing House
            else if (batchProcess == "CLR" && StringUtil.equalsIgnoreCaseOr(btnClick, Buttons.FTP_DOWNLOAD_FILES.ToString(), Buttons.FTP_UPLOAD_FILES.ToString()))
            {
                // The extension check is case-sensitive for the two listed spellings, so a file
                // ending in .Txt is dropped.
                totalReportFiles = totalReportFiles.Where(a => a.Extension.Contains(".txt") || a.Extension.Contains(".TXT")).ToList();
            }
            else if (StringUtil.equalsIgnoreCaseOr(batchProcess, IRPBatchProcessCode.RENEWAL_NOTICE_BATCH, IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_INTRASTATE, IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_IRP) && StringUtil.equalsIgnoreCaseOr(btnClick, Buttons.FTP_DOWNLOAD_FILES.ToString(), Buttons.VIEWREPORT.ToString()))
            {
                // Renewal report and download lists exclude zip archives, matched on a lowercase
                // ".zip" extension.
                totalReportFiles = totalReportFiles.Where(a => !a.Extension.Contains(".zip")).ToList();
            }
            else if (StringUtil.equalsIgnoreCase(batchProcess, "ESR") && StringUtil.equalsIgnoreCaseOr(btnClick, Buttons.FTP_DOWNLOAD_FILES.ToString(), Buttons.VIEWREPORT.ToString()))
            {
                // Export of staging rate fees lists only .csv files for report and download.
                totalReportFiles = totalReportFiles.Where(a => a.Extension.Contains(".csv")).ToList();
            }
            // Zero-byte files are removed for every process after the filters above. So if the
            // newest Remittal file is empty, the grid is empty.
            totalReportFiles.RemoveAll(f => f.Length == 0);
            FileInfo[] ReportFilesArray = totalReportFiles.ToArray();
            // Newest first by local creation time; comparing f2 against f1 gives descending order.
            Array.Sort<FileInfo>(ReportFilesArray, (f1, f2) => f2.CreationTime.CompareTo(f1.CreationTime));


            // Starts at -1 but is always replaced by the row count before the response is built.
            int RecordCount = -1;
            var oResult1 = new IRPBatchProcessVM();
            oResult1.BatchFileList = new List<BatchFile>();

            #region common
            foreach (FileInfo fi in ReportFilesArray)
            {
                BatchFile batchFile = new BatchFile();
                batchFile.Name = fi.Name;
                batchFile.FullName = fi.FullName;
                batchFile.isSelect = false;
                // Only the year of creation is kept on the grid model.
                batchFile.creteTime = fi.CreationTime.Year;
                oResult1.BatchFileList.Add(batchFile);
            }
            RecordCount = oResult1.BatchFileList.Count;
            // Reorders by that year only. OrderByDescending is stable, so files from the same year
            // keep the newest-first order from the sort above. For example, two files from one
            // year and one from an earlier year stay in the order newest, older, oldest.
            oResult1.BatchFileList = oResult1.BatchFileList.OrderByDescending(a => a.creteTime).ToList();

            // index is captured by the Select lambda and incremented as ToList runs, giving rows
            // 0, 1, 2 and so on in list order.
            int index = 0;
            // Each row holds the selected flag, the file name, the URL-encoded result of
            // getZenleVikForUrl on the full path, the selected flag again and the row index.
            List<string[]> lst = oResult1.BatchFileList.Select(x => new string[] {
                                        x.isSelect.ToString(),
                                        x.Name.ToString(),
                                        System.Web.HttpUtility.UrlEncode(_serviceUtil.getZenleVikForUrl(x.FullName.ToString())),
                                        x.isSelect.ToString(),
                                        (index++).ToString()}).ToList();
            // sEcho is echoed back unchanged so the grid can match this response to its request.
            return Json(new
            {
                param.sEcho,
                iTotalRecords = RecordCount,
                iTotalDisplayRecords = RecordCount,
                aaData = lst
            });
            #endregion
        }

        #endregion

        #region Common Function for Get Files

        /// <summary>
        /// Fills the view model instead of returning JSON. It resolves one folder for the batch
        /// process and button, gathers files with getFiles, and sets isDisplayFlGrid, BatchFileList
        /// and ReportFiles. A button takes its folder only when the matching reportBtn or logBtn
        /// flag is true, so those flags must be set before the call.
        /// </summary>
        private void fillGridView(string btn, IRPBatchProcessVM model)
        {
            List<FileInfo> totalReportFiles = new List<FileInfo>();
            string filePath = "";
            string reportPath = "";
            string outPutPath = Constants.UtilSettings.OutPutPath;
            string logPath = "";

            #region Getting Files - For each batch processes

            // Estimated distance
            if (model.BatchProcess == IRPBatchProcessCode.ESTIMATED_DISTANCE)
            {
                // Estimated distance logs come from the AVDChart folder here, not the
                // EstimatedDistance folder the Ajax path uses.
                logPath = outPutPath + "AVDChart\\";
                reportPath = ReportFolderPath.IRP.EstimatedDistanceLogFilePath;
            }

            //IRP TRANSMITTAL
            else if (model.BatchProcess == IRPBatchProcessCode.TRANSMITTAL)
            {
                logPath = outPutPath + "IRPTransmittal\\";
                reportPath = ReportFolderPath.IRP.TransmittalsPath;
            }

            // Mainfarme BATCH PROCESS
            else if (StringUtil.equalsIgnoreCase(model.BatchProcess, IRPBatchProcessCode.MAINFRAME_UPDATE))
            {
                logPath = outPutPath + "MainframeUpdate\\";
                reportPath = ReportFolderPath.Enterprise.MainframeUpdateReportPath;
            }

            // STALE DATED SUPPLEMENTS
            else if (model.BatchProcess == IRPBatchProcessCode.STALE_DATED_SUPPLEMENTS)
            {
                logPath = outPutPath + "StaleDatedSupplements\\";
                reportPath = ReportFolderPath.IRP.StaleDatedsupplementsLogFilePath;
            }

            //Sales Tax
            else if (model.BatchProcess == IRPBatchProcessCode.Sales_Tax)
            {
                logPath = outPutPath + "SalesTaxBatchProcess\\";
                reportPath = ReportFolderPath.IRP.SalestaxBatchProcessFilePath;
            }

            // RENEWAL BATCH PROCESS

            else if (model.BatchProcess == IRPBatchProcessCode.RENEWAL_NOTICE_BATCH)
            {
                // Renewal logs are read from a subfolder named for the current day in dd-MM-yyyy
                // form, so only that day's logs are listed.
                logPath = outPutPath + "IRPRenewalNotice\\" + DateTime.Now.ToString("dd-MM-yyyy") + "/";
                reportPath = ReportFolderPath.IRP.RenewalBatchFilePath;
            }
            // RENEWAL BATCH INTRASTATE PROCESS
            else if (model.BatchProcess == IRPBatchProcessCode.RENEWAL_NOTICE_BATCH_INTRASTATE)
            {
                logPath = outPutPath + "IntrastateRenewalNotice\\";
                reportPath = ReportFolderPath.IRP.RenewalIntrastateBatchFilePath;
            }

            else if (model.BatchProcess == "PSR")
            {
                logPath = outPutPath + "PRISM\\";
                reportPath = ReportFolderPath.IRP.PrismSuspensionFile + "Merged\\";
            }

            // Suspension BATCH PROCESS
            else if (model.BatchProcess == IRPBatchProcessCode.SUSPENSION)
            {
                logPath = outPutPath + "Suspension\\";
                reportPath = ReportFolderPath.IRP.SuspensionFile + "Merged\\";
            }

            // Distance BATCH PROCESS
            else if (model.BatchProcess == "IFD")
            {
                logPath = outPutPath + "IFTADistance\\";
                reportPath = "IFTADistanceMerged\\";
            }

            // GRATIS BATCH PROCESS
            else if (model.BatchProcess == "GBU")
            {
                logPath = outPutPath + "GratisBatchUpdate\\";
                reportPath = "GratisBatchUpdateMerged\\";
            }

            //CVIEW BATCH DAILY INBOUND 
            else if (model.BatchProcess == "CDL")
            {
                // CVIEW processes have no report folder here, so only log buttons can list files
                // for them.
                logPath = outPutPath + "CviewDaily\\";
                reportPath = string.Empty;
            }

            //CVIEW BATCH BASELINE INBOUND
            else if (model.BatchProcess == "CBL")
            {
                logPath = outPutPath + "CviewBaseline\\";
                reportPath = string.Empty;
            }

            // VINA CHECKING
            else if (model.BatchProcess == "VIN")
            {
                logPath = outPutPath + "VINAChecking\\";
                reportPath = Constants.IrpSettings.VINAChecking;
            }
            // Export Stagging table
            else if (model.BatchProcess == "ESR")
            {
                logPath = outPutPath + "ExportStagRateFees\\";
                reportPath = ReportFolderPath.IRP.ExportStagRateFeePath;
            }

            #endregion

            #region Path assign for View Report, Flat File and view Log button
            // Path assign for report buttons
            if (StringUtil.equalsIgnoreCaseOr(btn, Buttons.FTP_DOWNLOAD_FILES.ToString(), Buttons.SERVER_DOWNLOAD.ToString(), Buttons.VIEWREPORT.ToString()) && reportPath != "" && reportBtn == true)
            {
                filePath = reportPath;
            }
            // Path assign for server download and view Log button
            else if (StringUtil.equalsIgnoreCaseOr(btn, Buttons.SERVER_DOWNLOAD.ToString(), Buttons.VIEW_LOGFILE.ToString()) && logPath != "" && logBtn == true)
            {
                filePath = logPath;
            }
            #endregion

            #region Getting files from path via helper
            if (StringUtil.isNotBlank(filePath))
            {
                var di = new DirectoryInfo(filePath);
                if (di.Exists)
                {
                    getFiles(totalReportFiles, di, model); // Helper Function to fill grid With batch files
                }
            }
            #endregion

            // Zero-byte files are dropped before deciding whether to show the grid.
            totalReportFiles.RemoveAll(f => f.Length == 0);
            if (totalReportFiles.Count > 0)
                model.isDisplayFlGrid = true;
            else
            {
                model.isDisplayFlGrid = false;
                // An empty result adds the ENTBATCH3 application message to ModelState only for
                // View log and View report. Download buttons just hide the grid with no message.
                if (StringUtil.equalsIgnoreCaseOr(btn, Buttons.VIEW_LOGFILE.ToString(), Buttons.VIEWREPORT.ToString()))
                {
                    AppErrors appError = new AppErrors();
                    appError.addAppError(Constants.UtilSettings.ApplicationMessages("ENTBATCH3"));
                    _CoreUtil.setModelErrors(appError, ModelState);
                }
            }

            FileInfo[] ReportFilesArray = totalReportFiles.ToArray();
            model.BatchFileList = new List<BatchFile>();
            // BatchFileList is built from the list in the order getFiles produced, while
            // ReportFiles below receives the newest-first array, so the two can list files in
            // different orders.
            foreach (FileInfo fi in totalReportFiles)
            {
                BatchFile batchFile = new BatchFile();
                batchFile.Name = fi.Name;
                batchFile.FullName = fi.FullName;
                batchFile.isSelect = false; 
                model.BatchFileList.Add(batchFile);
            }
            Array.Sort<FileInfo>(ReportFilesArray, (f1, f2) => f2.CreationTime.CompareTo(f1.CreationTime));
            model.ReportFiles = ReportFilesArray;
        }
        #endregion
    }
}
