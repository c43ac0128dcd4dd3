/*
 * Lets a user pick a batch process from a code-table dropdown, enter the run date or month and
 * year it needs, and check those inputs on the server, then list, open and delete the report or
 * log files that process writes. The selected process code in ddlBatchProcess drives nearly
 * everything: which input rows are shown, which validation rules run, and which folder
 * fillGridView scans recursively. The hidden field hfBtnClick remembers whether reports or logs
 * were last listed, so paging and deletion rebuild that same list. Both errors and the result of a
 * deletion reach the user through the single CustomValidator.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using GenServiceLayer.Util;
using GenUtil;
using GenUtil.Util;
using GenServiceLayer.service;
using GenUtil.Dto;
using System.IO;
using PermitServiceLayer.Util;
using System.Transactions;
using PermitGenUtil;
using GenUtil.Util.OO;
using AjaxControlToolkit;


namespace PermitWebApp.BatchProcesses
{
    public partial class BatchProcess : McsPage
    {

        #region class Level Variables
        /// <summary>
        /// Backing store for RunAsyncronously; it stays empty until the property is first read, and
        /// each page instance starts with an empty one.
        /// </summary>
        Dictionary<string, bool> runAsyncronously = new Dictionary<string, bool>();

        public Dictionary<string, bool> RunAsyncronously
        {
            get
            {
                // The map is filled only on first access, so later reads skip the Add calls, which
                // would throw on the duplicate keys. Keys are batch process codes, and only RWC
                // and ERN map to true.
                if (runAsyncronously.Count == 0)
                {
                    runAsyncronously.Add("EXP", false);
                    runAsyncronously.Add("HQB", false);
                    runAsyncronously.Add("ORB", false);
                    runAsyncronously.Add("ORI", false);
                    runAsyncronously.Add("PRB", false);
                    runAsyncronously.Add("PRI", false);
                    runAsyncronously.Add("RWC", true);
                    runAsyncronously.Add("RST", false);
                    runAsyncronously.Add("SDP", false);
                    runAsyncronously.Add("URE", false);
                    runAsyncronously.Add("URE_EMAIL", false);
                    runAsyncronously.Add("URE_GENERAL", false);
                    runAsyncronously.Add("ERN", true);
                }
                return runAsyncronously;
            }
        }
        #endregion

        #region Event Handling

        protected void Page_Load(object sender, EventArgs e)
        {
            AppUtil.registerScriptOnPageForAdditionOfCookieCheckingForDisbalingProgressBar(this.Page);
            // Binding and validator setup run only on the first request, so postbacks keep the
            // user's dropdown selections instead of rebinding over them.
            if (!Page.IsPostBack)
            {
                this.setPageTitle(Resources.Text.ttlBatchProcess);
                SessionContext sessionContext = UtilSettings.SessionContext;
                bindOperationMode();               
                bindBatchProcess();
                reportFilesGridView.PageSize = UtilSettings.BlockSize;
                HelpUtil.setHelpLink(btnHelp, sessionContext, "BatchProcess");
                RngtxtMonth.ErrorMessage = IrpSettings.ApplicationMessages("PERMIT09").getMessage();
                RngtxtYear.ErrorMessage = IrpSettings.ApplicationMessages("PERMIT05").getMessage();
                RangeValAccountNbr.ErrorMessage = IrpSettings.ApplicationMessages("GEN4031",
                                                                            new string[] { Resources.Text.lblOOAccountNo }).getMessage();
                // Runs after bindBatchProcess because it reads the selected process to decide
                // which input rows to show.
                makeVisibileTrueOrFalse();
            }
            // Runs on every request, postbacks included, so that clicks inside the report grid
            // cause full postbacks; a row command that writes a file to the Response needs one.
            var pageScriptManager = Page.Master.FindControl("ToolkitScriptManager1") as ToolkitScriptManager; 
            if (pageScriptManager != null)
            {
                pageScriptManager.RegisterPostBackControl(reportFilesGridView);
        }
        }

        /// <summary>
        /// This method is used for bind the bacth processes
        /// </summary>
        private void bindBatchProcess()
        {
            List<CodeTableDto> allCodetableDtoList = GenServiceFactory.getCodeTableService().getAllCodeTable("OOBATCH");
            // Clearing first keeps a second call from appending the items twice.
            ddlBatchProcess.Items.Clear();
            // Drops any RST entry, so RST cannot be chosen from this dropdown.
            allCodetableDtoList = allCodetableDtoList.Where(a => a.TableCode != "RST").ToList();
            AppUtil.fillDropdownlistWithoutCode(ddlBatchProcess, allCodetableDtoList, false, true);
        }

        /// <summary>
        /// This method is used for bind the operation Mode
        /// </summary>
        public void bindOperationMode()
        {
            List<CodeTableDto> allCodetableDtoList;
            allCodetableDtoList = GenServiceFactory.getCodeTableService().getAllCodeTable("OPRMODE");
            AppUtil.fillDropdownlistWithoutCode(ddlOperationMode, allCodetableDtoList, false, true);
        }

        /// <summary>
        /// Validates in two phases: required-field checks run first, and the future-date check runs
        /// only when they all pass, so missing fields are reported before a date-range error.
        /// </summary>
        protected void CustomValidator_ServerValidate(object source, ServerValidateEventArgs args)
        {
            AppErrors allAppErrors = new AppErrors();
            if (StringUtil.isEmptyTrim(ddlBatchProcess.SelectedValue))
            {
                allAppErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223",
                                                                   new string[] { Resources.Text.lblSelectBatchProcess }).getMessage());

            }
            // EXP, SDP and RST need a run date. An empty box gives a required-field error;
            // otherwise AppUtil.ValidateDate checks its format.
            if (ddlBatchProcess.SelectedValue == "EXP" ||
                ddlBatchProcess.SelectedValue == "SDP" ||
                 ddlBatchProcess.SelectedValue == "RST")
            {
                if (StringUtil.isEmptyTrim(txtRunDate.Text))
                {
                    allAppErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223",
                                                                new string[] { Resources.Text.lblDate }).getMessage());
                }
                else
                {
                    allAppErrors.addAppErrors(AppUtil.ValidateDate(Resources.Text.lblDate, txtRunDate.Text.Trim()));
                }
            }
            // RWC and ERN are matched without regard to case and need both month and year. Their
            // numeric ranges are left to the RangeValidators whose messages Page_Load sets.
            if (StringUtil.equalsIgnoreCaseOr(ddlBatchProcess.SelectedValue, "RWC",
                                                                  "ERN"))
            {
                if (StringUtil.isEmptyTrim(txtMonth.Text))
                {
                    allAppErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223",
                                                                new string[] { Resources.Text.lblMonth }).getMessage());
                }
                if (StringUtil.isEmptyTrim(txtYear.Text))
                {
                    allAppErrors.addAppError(IrpSettings.ApplicationMessages("GEN4223",
                                                                new string[] { Resources.Text.lblYear }).getMessage());
                }
            }
            // SetValidateMessage also writes the error text to the validator, so a failure here
            // has already marked the page invalid.
            if (SetValidateMessage(allAppErrors))
            {
                // The future-date rule covers EXP, SDP and URE. URE is not in the required-date
                // check above, so its date is checked only when one was entered.
                if (ddlBatchProcess.SelectedValue == "EXP" ||
                    ddlBatchProcess.SelectedValue == "SDP" ||
                    ddlBatchProcess.SelectedValue == "URE")
                {
                    if (!StringUtil.isEmptyTrim(txtRunDate.Text))
                    {
                        // The comparison is against today's date at midnight, so a run date of
                        // today passes and tomorrow's date adds ENTUSER37.
                        if (txtRunDate.Text.ConvertToDateTime() > DateTime.Now.Date)
                        {
                            allAppErrors.addAppError(IrpSettings.ApplicationMessages("ENTUSER37",
                                                                                     new string[] { Resources.Text.lblDate }).getMessage());
                        }
                    }
                }
            }
            // The second call re-reads the whole error set, including any future-date error added
            // above, and sets args.IsValid from it.
            if (!SetValidateMessage(allAppErrors))
            {
                args.IsValid = false;
            }
        }

        /// <summary>
        /// Returns false and puts the combined text on the validator when any error or message is
        /// present. When there is none, it leaves the validator alone, so it never clears an
        /// earlier failure.
        /// </summary>
        private bool SetValidateMessage(AppErrors appErrors)
        {
            bool isValid = true;
            if (AppUtil.extractErrors(appErrors) != null || AppUtil.extractMessages(appErrors) != null)
            {
                isValid = false;
                this.CustomValidator.IsValid = false;
                this.CustomValidator.ErrorMessage = AppUtil.extractString(appErrors);
            }
            return isValid;
        }

        protected void btnRefresh_Click(object sender, EventArgs e)
        {
            // Redirecting to the same URL discards the posted state, so Page_Load takes its
            // first-request branch again.
            Response.Redirect(Request.RawUrl);
        }

        protected void btnQuit_Click(object sender, EventArgs e)
        {
            PageControllerForPermit.redirectToPage(ServiceUtil.getCelticEncrypted("MainMenu"), false, false, true);
        }

        #region View Report

        protected void ViewReportsBtn_Click(object sender, EventArgs e)
        {
            // Stores the action name so paging and deletion can rebuild the same list later.
            hfBtnClick.Value = Buttons.ViewReport.ToString();
            fillGridView(Buttons.ViewReport);
        }

        /// <summary>
        /// This method is used for fill the grid view
        /// </summary>
        private void fillGridView(Buttons btn)
        {
            SessionContext sessionContext = UtilSettings.SessionContext;            
            List<FileInfo> reportFilesList = new List<FileInfo>();
            string directoryPath = "";
            string logFilePath = ""; 
            string pdfFilePath = "";            
            // Log folders are subfolders under the outPutFiles path read from configuration, while
            // report folders come from constants.
            string BatchReportPath = new ConfigManager(ConfigManager.AppLevel.Web, ConfigPropertiesKeys.PermitConFigfileName).getProperty("outPutFiles", ConfigPropertiesKeys.OUTPUT_PATH_KEY);
            // Each process code maps to one log folder and one report folder. A code with no
            // branch here, such as ORB or PRI, leaves both paths empty, and the list comes out
            // empty.
            if (StringUtil.equalsIgnoreCase(ddlBatchProcess.SelectedValue, "EXP"))             
            {
                logFilePath = BatchReportPath + "Expired_Permits\\";                 
                pdfFilePath = ODOWConstants.ReportFolderPath.Permit.ExpiredPermitReportPath;
            }
            else if (StringUtil.equalsIgnoreCase(ddlBatchProcess.SelectedValue, "SDP"))
            {
                logFilePath = BatchReportPath + "StaleDatedPermitApplications\\";                
                pdfFilePath = ODOWConstants.ReportFolderPath.Permit.StaleDatedPermitReportPath;
            }
            else if (StringUtil.equalsIgnoreCase(ddlBatchProcess.SelectedValue, "RWC"))
            {
                logFilePath = BatchReportPath + "BatchRenewal\\";
                pdfFilePath = ODOWConstants.ReportFolderPath.Permit.RenewalNoticeBatchProcess;
            }
            else if (StringUtil.equalsIgnoreCase(ddlBatchProcess.SelectedValue, "RST"))
            {
                logFilePath = BatchReportPath + "RestrictionNotification\\";                
                pdfFilePath = ODOWConstants.ReportFolderPath.Permit.RestrictionNotificationReportPath;
            }
            else if (StringUtil.equalsIgnoreCase(ddlBatchProcess.SelectedValue, "HQB"))
            {
                logFilePath = BatchReportPath + "BatchHoldQueue\\";                 
                pdfFilePath = ODOWConstants.ReportFolderPath.Permit.HoldQueueBatchReportPath;                
            }
            else if (StringUtil.equalsIgnoreCase(ddlBatchProcess.SelectedValue, "URE"))
            {                
                logFilePath = BatchReportPath + "UpcomingRestrictionExpirations\\";                
                pdfFilePath = ODOWConstants.ReportFolderPath.Permit.UpcomingRestrictionExpirationReportPath;
            }
            else if (StringUtil.equalsIgnoreCase(ddlBatchProcess.SelectedValue, "ERN"))
            {
                logFilePath = BatchReportPath + "BatchExpirationReminderNotice\\";
                pdfFilePath = ODOWConstants.ReportFolderPath.Permit.ExpirationReminderNoticeReportPath;
            }
            // ViewReport, Proceed and DeleteReports use the report folder. Viewlog uses the log
            // folder. DeleteReports appears in both arrays, so it falls back to the log folder
            // only when the report path is blank. Example: Viewlog for EXP scans BatchReportPath +
            // "Expired_Permits\\".
            if ((new Buttons[] { Buttons.Proceed, Buttons.DeleteReports, Buttons.ViewReport }.Any(a => btn.Equals(a)) && StringUtil.isNotBlank(pdfFilePath)))            
            {
                directoryPath = pdfFilePath;
            }
            else if ((new Buttons[] { Buttons.Viewlog, Buttons.DeleteReports }.Any(a => btn.Equals(a)) && StringUtil.isNotBlank(logFilePath)))
            {
                directoryPath = logFilePath;
            }
            if (StringUtil.isNotBlank(directoryPath))
            {
                DirectoryInfo reportDirInfo = new DirectoryInfo(directoryPath);

                // A folder that does not exist yet gives an empty list instead of an exception.
                if (reportDirInfo.Exists)
                {
                    getFiles(reportFilesList, reportDirInfo, btn);
                }
            }
            // Zero-length files are dropped before display, so a batch output that is still empty
            // is not listed.
            reportFilesList.RemoveAll(f => f.Length == 0);
            FileInfo[] reportFilesArray = reportFilesList.ToArray();
            // Comparing f2 to f1 sorts the list by creation time with the newest file first.
            Array.Sort(reportFilesArray, delegate (FileInfo f1, FileInfo f2) { return f2.CreationTime.CompareTo(f1.CreationTime); });
            if (reportFilesArray.Length > 0)
            {
                reportFilesGridView.DataSource = reportFilesArray;
                reportFilesGridView.DataBind();
                reportFilesGridView.Visible = true;
                deleteRepBtn.Visible = true;
                GridViewPnl.Visible = true;
            }
            else
            {
                reportFilesGridView.DataSource = null;
                reportFilesGridView.Visible = false;
                deleteRepBtn.Visible = false;
                // Only these actions show the "no files" message; DeleteReports stays silent.
                // After a deletion, deleteRepBtn_Click replaces this message with its own.
                if ((new Buttons[] { Buttons.Proceed, Buttons.ViewReport , Buttons.Viewlog }.Any(a => btn.Equals(a))))
                {
                    CustomValidator.ErrorMessage = UtilSettings.ApplicationMessages("ENTBATCH3").getMessage();
                    CustomValidator.IsValid = false;
                }
            }
        }

        /// <summary>
        /// This method is used for fetch the files within folders
        /// </summary>
        private void getFiles(List<FileInfo> reportFilesList, DirectoryInfo dirInfoPdf, Buttons buttons)
        {
            // Collects files depth-first: files in this folder are added, then each subfolder is
            // walked with no depth limit.
            FileInfo[] reportFiles = null;
            // For EXP, an action other than Viewlog, Proceed or ViewReport leaves reportFiles
            // null, so that action collects no files at any level. For every other process, all
            // files are taken whatever the action.
            if (StringUtil.equalsIgnoreCase(ddlBatchProcess.SelectedValue, "EXP"))
            {
                if (buttons == Buttons.Viewlog)
                {
                    reportFiles = dirInfoPdf.GetFiles("*.*");
                }
                else if (new Buttons[] { Buttons.Proceed, Buttons.ViewReport }.Any(a => buttons.Equals(a)))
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
            DirectoryInfo[] dirInfoFileNames = dirInfoPdf.GetDirectories();
            foreach (DirectoryInfo reportFilesdirInfoFileNames in dirInfoFileNames)
            {
                getFiles(reportFilesList, reportFilesdirInfoFileNames, buttons);
            }
        }

        #endregion

        protected void btnBatchEnquiry_Click(object sender, EventArgs e)
        {
            // The script built for the inquiry page is registered under the key ShowBatchEnquiry
            // and runs in the browser after this postback.
            string inquiryPathWithQueryString = Constants.GiveInquiryPopUpString(Constants.GiveRootAppPath() + "/BatchProcesses/BatchProcessInquiry.aspx"
                                             );
            ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), "ShowBatchEnquiry", inquiryPathWithQueryString, true);
        }
   
        protected void btnViewLog_Click(object sender, EventArgs e)
        {
            // Recorded so a later page change or deletion rebuilds the log list rather than the
            // report list.
            hfBtnClick.Value = Buttons.Viewlog.ToString();
            fillGridView(Buttons.Viewlog);
        }

        /// <summary>
        /// The grid keeps no data source between requests, so after PageIndexChanging sets the new
        /// index, this handler rebinds the list last shown. With hfBtnClick empty, nothing is
        /// rebound.
        /// </summary>
        protected void reportFilesGridView_PageIndexChanged(object sender, EventArgs e)
        {
            if (hfBtnClick.Value == Buttons.ViewReport.ToString())
            {
                fillGridView(Buttons.ViewReport);
            }
            else if (hfBtnClick.Value == Buttons.Viewlog.ToString())
            {
                fillGridView(Buttons.Viewlog);
            }
        }

        protected void reportFilesGridView_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // Only the index is stored here; the rebinding happens in
            // reportFilesGridView_PageIndexChanged.
            reportFilesGridView.PageIndex = e.NewPageIndex;          
        }

        /// <summary>
        /// The row's CommandArgument carries an encrypted file path, which is decrypted here and
        /// saved to the session's CurrentData before either branch runs.
        /// </summary>
        protected void reportFilesGridView_RowCommand(object sender, GridViewCommandEventArgs e)
        {
            SessionContext sContext = UtilSettings.SessionContext;
            if (StringUtil.equalsIgnoreCase(e.CommandName, "View"))
            {
                string popUpname = Resources.Text.lblReportTitle;

                string filepath = ServiceUtil.getCelticDecrypted(e.CommandArgument.ToString());

                sContext.CurrentData = filepath;
                // Text and XLS files are written straight to the Response for opening or saving,
                // and the method returns. Any other extension opens DisplayPage.aspx in a popup
                // instead.
                if (StringUtil.equalsIgnoreCaseOr(Path.GetExtension(filepath), Constants.CredentialFileSuffix.TEXT, Constants.CredentialFileSuffix.XLS))
                {
                    AppUtil.fileOpenSaveCancelDisplay(Response, filepath); 
                    return;
                }
                ScriptManager.RegisterClientScriptBlock(Page, Page.GetType(), popUpname
                                                        , IRPConstants.GiveJavascriptStringForPopup("DisplayPage.aspx",
                                                        "../", popUpname), false);
            }
        }
        #endregion

        /// <summary>
        /// Selects all the check box
        /// </summary>
        protected void ChkDelete_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the header checkbox in step with the rows. The first unchecked row clears it
            // and breaks out of the loop. If the loop finishes without a break, count equals the
            // row count and the header is checked. Example: with three rows all checked, count
            // reaches 3 and the header becomes checked; if row two is unchecked, the loop stops at
            // count 1.
            int count = 0;
            CheckBox checkAllCheckBox = reportFilesGridView.HeaderRow.FindControl("ChkHeader") as CheckBox;
            for (count = 0; count < reportFilesGridView.Rows.Count; count++)
            {
                CheckBox chkSelectPmtEvent = reportFilesGridView.Rows[count].FindControl("ChkDelete") as CheckBox;
                if (chkSelectPmtEvent != null && !chkSelectPmtEvent.Checked)
                {
                    if (checkAllCheckBox != null)
                    {
                        checkAllCheckBox.Checked = false;
                    }
                    break;
                }
            }
            if (reportFilesGridView.Rows.Count == count)
            {
                if (checkAllCheckBox != null)
                {
                    checkAllCheckBox.Checked = true;
                }
            }
        }

        protected void ddlBatchProcess_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clears the previous process's inputs first, so makeVisibileTrueOrFalse can then put
            // today's date back for the date-based processes.
            refresh();
            makeVisibileTrueOrFalse();
        }
 
        private void refresh()
        {
            txtYear.Text = "";
            txtMonth.Text = "";
            txtRunDate.Text = "";
            ddlOperationMode.ClearSelection();
            GridViewPnl.Visible = false;
        }

        /// <summary>
        /// EXP and SDP show the date row with today's date and leave the mode selectable. RST shows
        /// the date row and locks the mode to "U". HQB shows neither row. URE shows the date row
        /// and disables the mode without choosing one. Every other value, including RWC, ERN and an
        /// empty selection, shows the month and year row.
        /// </summary>
        private void makeVisibileTrueOrFalse()
        {
            if (ddlBatchProcess.SelectedValue == "EXP" ||
               ddlBatchProcess.SelectedValue == "SDP")
            {
                dateopertaion.Visible = true;
                monthyear.Visible = false;
                txtRunDate.Text =AppUtil.DateToString(System.DateTime.Now);
                ddlOperationMode.Enabled = true;
            }
            else if(ddlBatchProcess.SelectedValue == "RST")
            {
                monthyear.Visible = false;
                monthyear.Visible = false;
                dateopertaion.Visible = true;
                txtRunDate.Text = AppUtil.DateToString(System.DateTime.Now);
                ddlOperationMode.SelectedValue = "U";
                ddlOperationMode.Enabled = false;
            }
           
            else if (ddlBatchProcess.SelectedValue == "HQB" )
            {
                dateopertaion.Visible = false;
                monthyear.Visible = false;
            }
            else if(ddlBatchProcess.SelectedValue == "URE")
            {
                dateopertaion.Visible = true;
                monthyear.Visible = false;
                txtRunDate.Text = AppUtil.DateToString(System.DateTime.Now);
                ddlOperationMode.Enabled = false;
            }
            else
            {
                dateopertaion.Visible = false;
                monthyear.Visible = true;
            }
        }
        
        protected void deleteRepBtn_Click(object sender, EventArgs e)
        {            
            // Deletes every checked row's file, then rebinds the grid and reports the outcome.
            int deletedFileCount = 0;
            bool deleteFailed = false;
            for (int count = 0; count < reportFilesGridView.Rows.Count; count++)
            {
                CheckBox chekToDelete = reportFilesGridView.Rows[count].FindControl("ChkDelete") as CheckBox;
                if (chekToDelete!=null && chekToDelete.Checked)
                {
                    // The path comes from the row's label text as shown, unlike RowCommand, whose
                    // argument is decrypted first.
                    Label lblPath = reportFilesGridView.Rows[count].FindControl("lblPath") as Label;
                    FileInfo fi = null;
                    if (lblPath != null)
                    { 
                        fi = new FileInfo(lblPath.Text);
                    }
                    try
                    {

                        if (fi != null)
                        {
                            // The counter is increased only after Delete returns, so a file whose
                            // deletion throws is not counted in the ENTBATCH10 total.
                            fi.Delete();
                            deletedFileCount++;
                        }
                    }
                    catch
                    {
                        // A file that fails to delete does not stop the loop; the remaining
                        // checked files are still tried.
                        deleteFailed = true;
                        CustomValidator.ErrorMessage = UtilSettings.ApplicationMessages("ENTBATCH4").getMessage();
                        CustomValidator.IsValid = false;
                    }
                }
            }            
            // The grid is rebound so removed files disappear. This runs before the final message
            // is set, because fillGridView can set its own "no files" message, which the lines
            // below overwrite.
            if (hfBtnClick.Value == Buttons.ViewReport.ToString())
            {                
                fillGridView(Buttons.ViewReport);
            }
            else if(hfBtnClick.Value == Buttons.Viewlog.ToString())
            {
                fillGridView(Buttons.Viewlog);
            }                
            // If any deletion failed in the loop above, the ENTBATCH4 failure message is shown;
            // otherwise the deleted-count message is shown.
            CustomValidator.ErrorMessage = deleteFailed ? UtilSettings.ApplicationMessages("ENTBATCH4").getMessage()
                : UtilSettings.ApplicationMessages("ENTBATCH10", new string[] { deletedFileCount.ToString() }).getMessage();
            // The validator is marked invalid even on success, because it is the only channel used
            // to show the outcome message.
            CustomValidator.IsValid = false;
        }

        /// <summary>
        /// Names the action whose file list is being built. Its string form is what hfBtnClick
        /// stores and compares against.
        /// </summary>
        private enum Buttons
        {
            Proceed,
            Viewlog,
            ViewReport,
            DeleteReports
        }
    }
}
