/*
 * Serves activity-log queries and builds spreadsheet reports from activity-log records. The query
 * methods each forward their arguments to the injected ActivityLogDao and hand back its result
 * unchanged, whether that is an array, a list, a DataSet, a number or null. They also turn any
 * failure into a logged, wrapped exception. The generate…ExcelFile methods take records the caller
 * has already fetched, usually through one of the query methods. Each one writes six merged
 * heading rows, groups or totals the records, and saves the sheet under a folder named for today's
 * date. It then returns the full file path. All spreadsheet writing goes through one
 * ExcelFileUtility per call. Each getCell is followed by setCellValue and a style call that take
 * no coordinates, so the order of those calls decides which cell gets which value.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Microsoft.AspNetCore.Http;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using static Utility.Standard.Util.Constants;
using GenServiceLayer.Standard.Service;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo.Enterprise;

namespace GenServiceLayer.Standard.Service.Impl.QueryService
{
    /// <summary>
    /// Has no state besides the injected collaborators and the static logger, so each call works
    /// only from its arguments. Two calls that run at the same moment share nothing except the
    /// logger and whatever the DAO and appUtil hold.
    /// </summary>
    public class ActivityLogQueryService :IActivityLogQueryService
    {

        /// <summary>
        /// Every query method reads through this DAO. It is set once in the constructor and never
        /// replaced, and nothing here checks it for null. A null DAO therefore fails only on the
        /// first query, as a NullReferenceException that the method's catch wraps.
        /// </summary>
        private readonly ActivityLogDao _ActivityLogDao;
        /// <summary>
        /// Used only to turn a raw report name into the final file name. Each generator calls it
        /// with the XLS suffix and the "User" argument before it joins the name to the folder path.
        /// </summary>
        private readonly IAppUtil appUtil;
        /// <summary>
        /// Static, so every instance writes through the same logger. Debug lines mark method entry
        /// and exit, and fatal lines record a failure just before it is rethrown.
        /// </summary>
        private static AppLogger Applogger = new AppLogger(typeof(ActivityLogQueryService));

        /// <summary>
        /// Stores both dependencies exactly as given, with no validation and no other work. Nothing
        /// is opened or queried until a method is called.
        /// </summary>
        public ActivityLogQueryService(ActivityLogDao activityLogDao, IAppUtil appUtil)
        {
            _ActivityLogDao = activityLogDao;
            this.appUtil = appUtil;
        }


       /// <summary>
       /// Forwards the date range, location, application type and flag to the DAO in the same order
       /// and returns its array as is. A null or empty array passes straight through to the caller.
       /// </summary>
       public ActivityLogDto[] getSummActivitiesForIntOrExtUser(DateTime fromDate, DateTime toDate, String locId, String appType, String flag)
       {
		    Applogger.debug("Entering ActivityLogServiceImpl : getSummActivitiesForIntOrExtUser()");
		    ActivityLogDto[] activityLogDtos = null;
		    try
            {
			    activityLogDtos = _ActivityLogDao.getSummActivitiesForIntOrExtUser(fromDate, toDate,  locId,  appType, flag);
		    }
		    catch (Exception exp)
		    {
			    // Every query method handles failure the same way. It logs the message at fatal
			    // level with the original exception, then throws a new plain Exception whose
			    // message is the method label plus the original message, keeping the original as
			    // InnerException. Callers therefore see only System.Exception and must read
			    // InnerException to learn the real type.
			    Applogger.fatal("Entering ActivityLogServiceImpl : getSummActivitiesForIntOrExtUser()"+exp.Message, exp);
			    throw new Exception("Error in ActivityLogServiceImpl:getSummActivitiesForIntOrExtUser() " + exp.Message, exp);
            }
            Applogger.debug("Entering ActivityLogServiceImpl : getSummActivitiesForIntOrExtUser()");
            return activityLogDtos;
        }



        /// <summary>
        /// Same pass-through as the other query methods, with the user ID first and the office ID
        /// in the position the DAO expects. The result is returned without filtering or sorting.
        /// </summary>
        public ActivityLogDto[] getSummActivitiesForUser(String userId, DateTime fromDate, DateTime toDate, String officeId, String appType)
        {
		    Applogger.debug("Entering ActivityLogServiceImpl : getSummActivitiesForUser()");
		    ActivityLogDto[] activityLogDtos = null;
		    try
		    {
			    activityLogDtos = _ActivityLogDao.getSummActivitiesForUser(userId, fromDate, toDate, officeId, appType);
		    }
		    catch (Exception exp)
		    {
			    Applogger.fatal("Entering ActivityLogServiceImpl : getSummActivitiesForUser()"+exp.Message, exp);
			    throw new Exception("Error in ActivityLogServiceImpl:getSummActivitiesForUser() " + exp.Message, exp);
            }
            Applogger.debug("Entering ActivityLogServiceImpl : getSummActivitiesForUser()");
            return activityLogDtos;
        }



        /// <summary>
        /// Returns the DAO's per-user detail records for the range unchanged. This is the kind of
        /// array that the detail report builder later groups by office.
        /// </summary>
        public ActivityLogDto[] getDetailsOfUser(String userId, DateTime fromDt, DateTime toDt)
        {
		    Applogger.debug("Entering ActivityLogServiceImpl : getDetailsOfUser()");
		    ActivityLogDto[] activityLogDtos = null;
		    try
		    {
			    activityLogDtos = _ActivityLogDao.getDetailsOfUser(userId, fromDt, toDt);
		    }
		    catch (Exception exp)
		    {
			    Applogger.fatal("Entering ActivityLogServiceImpl : getDetailsOfUser()"+exp.Message, exp);
			    throw new Exception("Error in ActivityLogServiceImpl:getDetailsOfUser() " + exp.Message, exp);
            }
            Applogger.debug("Entering ActivityLogServiceImpl : getDetailsOfUser()");
            return activityLogDtos;
        }



        /// <summary>
        /// Has no user filter: the DAO receives only the two dates. Any narrowing by user or office
        /// is left to the caller or to the DAO.
        /// </summary>
        public ActivityLogDto[] getAllPaymentCancelDetails(DateTime fromDt, DateTime toDt)
        {
		    Applogger.debug("Entering ActivityLogServiceImpl : getAllPaymentCancelDetails()");
		    ActivityLogDto[] activityLogDtos = null;
		    try
		    {
			    activityLogDtos = _ActivityLogDao.getAllPaymentCancelDetails(fromDt, toDt);
		    }
		    catch (Exception exp)
		    {
			    Applogger.fatal("Entering ActivityLogServiceImpl : getAllPaymentCancelDetails()"+exp.Message, exp);
			    throw new Exception("Error in ActivityLogServiceImpl:getAllPaymentCancelDetails() " + exp.Message, exp);
            }
            Applogger.debug("Entering ActivityLogServiceImpl : getAllPaymentCancelDetails()");
            return activityLogDtos;
        }



        /// <summary>
        /// The user-specific variant of the payment-cancel lookup. It passes the user ID ahead of
        /// the dates, exactly as received.
        /// </summary>
        public ActivityLogDto[] getPaymentCancelDetails(String userId, DateTime fromDt, DateTime toDt)
        {
		    Applogger.debug("Entering ActivityLogServiceImpl : getPaymentCancelDetails()");
			    ActivityLogDto[] activityLogDtos =null;
		    try
		    {
			    activityLogDtos = _ActivityLogDao.getPaymentCancelDetails(userId , fromDt, toDt);
		    }
		    catch (Exception exp)
		    {
			    Applogger.fatal("Entering ActivityLogServiceImpl : getPaymentCancelDetails()"+exp.Message, exp);
			    throw new Exception("Error in ActivityLogServiceImpl:getPaymentCancelDetails() " + exp.Message, exp);
            }
            Applogger.debug("Entering ActivityLogServiceImpl : getPaymentCancelDetails()");
            return activityLogDtos;
        }


		/// <summary>
		/// Passes the caller's activity-code array to the DAO untouched. Which codes are matched,
		/// and what an empty or null array means, is decided by the DAO, not here.
		/// </summary>
		public ActivityLogDto[] getPaymentCancelAmtDetails(String userId, DateTime fromDt, DateTime toDt, String appType, String locId, String[] activityCodes)
		{
			Applogger.debug("Entering ActivityLogServiceImpl : getPaymentCancelAmtDetails()");
			ActivityLogDto[] activityLogDtos = null;
			try
			{
				activityLogDtos = _ActivityLogDao.getPaymentCancelAmtDetails(userId, fromDt, toDt, appType, locId, activityCodes);
			}
			catch (Exception exp)
			{
				Applogger.fatal("Entering ActivityLogServiceImpl : getPaymentCancelAmtDetails()" + exp.Message, exp);
				throw new Exception("Error in ActivityLogServiceImpl:getPaymentCancelAmtDetails() " + exp.Message, exp);
			}
			Applogger.debug("Entering ActivityLogServiceImpl : getPaymentCancelAmtDetails()");
			return activityLogDtos;
		}


		public DataSet getPaymentCancelAmtDetailsCC(String userId, DateTime fromDt, DateTime toDt)
		{
			Applogger.debug("Entering ActivityLogServiceImpl : getPaymentCancelAmtDetailsCC()");
			// The empty DataSet made here is replaced by whatever the DAO returns, so a null from
			// the DAO reaches the caller as null. The empty set is never seen by a caller, because
			// a failure throws instead of returning.
			DataSet ds = new DataSet();
			try
			{
				ds = _ActivityLogDao.getPaymentCancelAmtDetailsCC(userId, fromDt, toDt);
			}
			catch (Exception exp)
			{
				Applogger.fatal("Entering ActivityLogServiceImpl : getPaymentCancelAmtDetailsCC()" + exp.Message, exp);
				throw new Exception("Error in ActivityLogServiceImpl:getPaymentCancelAmtDetailsCC() " + exp.Message, exp);
			}
			Applogger.debug("Entering ActivityLogServiceImpl : getPaymentCancelAmtDetailsCC()");
			return ds;
		}

		/// <summary>
		/// The account number is an Int32 and is passed through as is. The returned records are
		/// what the customer-wise report builder expects, and that builder reads only the first
		/// record for its customer-number heading.
		/// </summary>
		public ActivityLogDto[] getDetailsAccountWise(Int32 AccountNo, DateTime fromDt, DateTime toDt)
		{
		    Applogger.debug("Entering ActivityLogServiceImpl : getDetailsAccountWise()");
		    ActivityLogDto[] activityLogDtos = null;
		    try
		    {
			    activityLogDtos = _ActivityLogDao.getDetailsAccountWise( AccountNo, fromDt, toDt);
		    }
		    catch (Exception exp)
		    {
			    Applogger.fatal("Entering ActivityLogServiceImpl : getDetailsAccountWise()"+exp.Message, exp);
			    throw new Exception("Error in ActivityLogServiceImpl:getDetailsAccountWise() " + exp.Message, exp);
            }
            Applogger.debug("Entering ActivityLogServiceImpl : getDetailsAccountWise()");
            return activityLogDtos;
        }


        public String generateActivityIntOrExtSummaryReportFile(DateTime fromDate, DateTime toDate, ActivityLogDto activityLogDto, Boolean toPrint, String printerName, String flag)
        {
            return null;
        }

        public String generateActivitySummaryReportFile(DateTime fromDate, DateTime toDate, ActivityLogDto activityLogDto, Boolean toPrint, String printerName)
        {
            return null;
        }

        public String generateActivityDailySummaryReportFile(DateTime fromDate, ActivityLogDto[] activityLogDto, Boolean toPrint, String printerName)
        {
            return null;
        }



        public String generateActivityDetailReportFile(String userId, DateTime fromDate, DateTime toDate, ActivityLogDto[] activityLogDtos, Boolean toPrint, String printerName)
        {
            return null;
        }

        public String generateAccountWiseReportFile(DateTime fromDate, DateTime toDate, ActivityLogDto[] activityLogDtos)
        {
            return null;
        }

        public string generateActivityPaymentCancelDetailReportFile(string userId, DateTime fromDate, DateTime toDate, ActivityLogDto[] activityLogDtos, Boolean toPrint, string printerName)
        {
            return null;
        }

        public String generateAdminOverrideReportFile(String userId, DateTime fromDate, DateTime toDate, ActivityLogDto[] activityLogDtos, Boolean toPrint, String printerName)
        {
            throw new Exception("Not Implemented");
        }

        /// <summary>
        /// Forwards the paging arguments unchanged, including the SortDirection value. The current
        /// index and sort expression are interpreted only by the DAO.
        /// </summary>
        public DataSet getSummaryDetailsForPaging(String userId, DateTime fromDt, DateTime toDt, String appType, String locId,int currentindex, String sortExpression, SortDirection SortDirection, ref int totalCount)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : getSummaryDetailsForPaging()");
            DataSet ds_Summ = null; ;
            try
            {
                // totalCount is passed by ref, so the DAO's value reaches the caller's variable
                // directly. If the DAO throws after setting it, the caller still sees the updated
                // count alongside the wrapped exception.
                ds_Summ = _ActivityLogDao.getSummaryDetailsForPaging(userId, fromDt, toDt, appType,  locId,currentindex, sortExpression, SortDirection,ref totalCount);
            }
            catch (Exception exp)
            {
                Applogger.fatal("Entering ActivityLogServiceImpl : getSummaryDetailsForPaging()" + exp.Message, exp);
                throw new Exception("Error in ActivityLogServiceImpl:getSummaryDetailsForPaging() " + exp.Message, exp);
            }
            Applogger.debug("Entering ActivityLogServiceImpl : getSummaryDetailsForPaging()");
            return ds_Summ;
        }

        public DataSet getAccountDetailsForPaging(Int32 accountNo, DateTime fromDate, DateTime toDate, String appType, String locId)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : getAccountDetailsForPaging()");
            DataSet ds_Summ = null; ;
            try
            {
                // The DAO receives locId before appType, the reverse of this method's own
                // parameter list. Keep this order exactly as long as the DAO signature matches it,
                // or the two strings will be swapped.
                ds_Summ = _ActivityLogDao.getAccountDetailsForPaging(accountNo, fromDate, toDate, locId, appType);
            }
            catch (Exception exp)
            {
                Applogger.fatal("Entering ActivityLogServiceImpl : getAccountDetailsForPaging()" + exp.Message, exp);
                throw new Exception("Error in ActivityLogServiceImpl:getAccountDetailsForPaging() " + exp.Message, exp);
            }
            Applogger.debug("Entering ActivityLogServiceImpl : getAccountDetailsForPaging()");
            return ds_Summ;
        }

        /// <summary>
        /// Builds a one-sheet summary of the totals in a single record, for either internal or
        /// external users. The flag picks the title and the user-type cell. The result is saved and
        /// its full path is returned. toPrint and printerName play no part in the output.
        /// </summary>
        public String generateActivityIntOrExtSummaryExceltFile(DateTime fromDate, DateTime toDate, ActivityLogDto activityLogDto, Boolean toPrint, String printerName, String flag)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : generateActivityIntOrExtSummaryExceltFile()");
            string dest = string.Empty;
            // Produces month.day.year.hour.minute.second with two-digit fields and a 24-hour
            // clock, so two reports of the same kind made within the same second get the same raw
            // name. The folder date comes from a separate DateTime.Now read, so a run that crosses
            // midnight can put a file stamped with one day into the next day's folder.
            string timeStamp = System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");

            // The path is the configured user-activity root, then today's date as MM-dd-yyyy, then
            // the fixed subfolders. The folder is created only just before saving, so it may not
            // exist while the sheet is being built.
            string excelFolderName = Constants.ReportFolderPath.IRP.UserActivityPath + System.DateTime.Now.ToString("MM-dd-yyyy") + "/UserActivity/Excel/"; 
            string excelFileName = "Summary_" + flag + "_" + timeStamp;
            // The raw name is "Summary_", then the flag, then the timestamp. The final name,
            // including the extension added through CredentialFileSuffix.XLS, comes from appUtil.
            // The code that follows simply appends whatever it returns to the folder path.
            excelFileName = appUtil.getReportFileName(excelFileName, CredentialFileSuffix.XLS, "User");

            String destinationFile = null;
            
            try
            {

                //Excel file generating

                ExcelFileUtility excelFileUtility = new ExcelFileUtility("IRP");

                // All cell writes below go to the sheet created here. The sheet exists only in
                // memory until saveFile runs, so a failure before saving leaves no file behind.
                excelFileUtility.InitializeSheet("User Activity", true);

                // A plain Arial 10 style, with bold turned off, for value cells. Label cells
                // instead use setLableStyle, so labels and values are styled by different calls.
                BaseExcelFileUtility.CustomFont headercellFont = new BaseExcelFileUtility.CustomFont();
                headercellFont.Bold = false;
                headercellFont.FontName = "Arial";
                headercellFont.FontSize = 10;

                // Value cells in this report get no border. The office-grouped reports below use a
                // bottom border instead.
                BaseExcelFileUtility.CustomCellFormat headercellFormat = new BaseExcelFileUtility.CustomCellFormat();
                headercellFormat.Border= BaseExcelFileUtility.CellBorder.None;


                //Heading
                excelFileUtility.mergeCell(0, 0, 0, 5);
                // Rows 0 to 5 are each merged across columns 0 to 5 before text is set, so every
                // heading spans the printed width. Each heading follows the same steps: merge,
                // select the first cell, write the text, apply the header style.
                excelFileUtility.getCell(0, 0);
                excelFileUtility.setCellValue("INTERNATIONAL REGISTRATION PLAN");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(1, 0, 1, 5);
                excelFileUtility.getCell(1, 0);
                excelFileUtility.setCellValue("MOTOR CARRIER SERVICES");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(2, 0, 2, 5);
                excelFileUtility.getCell(2, 0);
                excelFileUtility.setCellValue("USER ACTIVITY");
                excelFileUtility.setHeaderStyle();
                // A case-sensitive ordinal comparison. Only exactly "INT" gets the internal title,
                // and any other value, including "int", null or "EXT", gets the external one.
                if (flag=="INT")
                {
                    excelFileUtility.mergeCell(3, 0, 3, 5);
                    excelFileUtility.getCell(3, 0);
                    excelFileUtility.setCellValue("SUMMARY INTERNAL USER REPORT");
                    excelFileUtility.setHeaderStyle();
                }
                else
                {
                    excelFileUtility.mergeCell(3, 0, 3, 5);
                    excelFileUtility.getCell(3, 0);
                    excelFileUtility.setCellValue("SUMMARY EXTERNAL USER REPORT");
                    excelFileUtility.setHeaderStyle();
                }
                excelFileUtility.mergeCell(4, 0, 4, 5);
                excelFileUtility.getCell(4, 0);
                excelFileUtility.setCellValue("FROM " + StringUtil.DateToString(fromDate) + " TO " + StringUtil.DateToString(toDate));
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(5, 0, 5, 5);
                excelFileUtility.getCell(5, 0);
                excelFileUtility.setCellValue("Run Date: " + StringUtil.DateToString(DateTime.Now.Date));
                excelFileUtility.setHeaderStyle();

                // The summary block takes rows 7 to 13, with labels in column 2 and values in
                // column 3. Row 6 is left empty as a gap under the heading.
                excelFileUtility.getCell(7, 2);
                excelFileUtility.setCellValue("USER TYPE");
                excelFileUtility.setLableStyle();
                // This check differs from the title check above. A flag that is neither "INT" nor
                // "EXT" gets the external title while its USER TYPE value cell is left unwritten.
                if (flag == "INT")
                {
                    excelFileUtility.getCell(7, 3);
                    excelFileUtility.setCellValue("INTERNAL");
                    excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);
                }
                else if (flag == "EXT")
                {
                    excelFileUtility.getCell(7, 3);
                    excelFileUtility.setCellValue("EXTERNAL");
                    excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);
                }


                excelFileUtility.getCell(8, 2);
                excelFileUtility.setCellValue("ACTIVITIES");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(8, 3);
                // Each total is read from the one record passed in. A null record fails here with
                // a NullReferenceException, which the catch below wraps, and no file is saved.
                excelFileUtility.setCellValue(activityLogDto.getTotActivities());
                excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);


                excelFileUtility.getCell(9, 2);
                excelFileUtility.setCellValue("CUSTOMERS");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(9, 3);
                excelFileUtility.setCellValue(activityLogDto.getTotAccounts());
                excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);

                excelFileUtility.getCell(10, 2);
                excelFileUtility.setCellValue("FLEETS");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(10, 3);
                excelFileUtility.setCellValue(activityLogDto.getTotFleets());
                excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);

                excelFileUtility.getCell(11, 2);
                excelFileUtility.setCellValue("SUPPLEMENTS");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(11, 3);
                excelFileUtility.setCellValue(activityLogDto.getTotSupplements());
                excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);

                excelFileUtility.getCell(12, 2);
                excelFileUtility.setCellValue("TAX RETURNS");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(12, 3);
                excelFileUtility.setCellValue(activityLogDto.getTotalTaxReturns());
                excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);

                excelFileUtility.getCell(13, 2);
                excelFileUtility.setCellValue("AMENDMENTS");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(13, 3);
                excelFileUtility.setCellValue(activityLogDto.getTotalAmendments());
                excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);

		        // Only columns 2 and 3 carry data in this report, so those are the only widths
		        // set. The other columns keep the sheet's default width.
		        excelFileUtility.setColumnWidth(2, 17);
                excelFileUtility.setColumnWidth(3, 10);


                // The folder is created on demand, including any missing parent folders. Two calls
                // arriving together are harmless here, because creating a folder that already
                // exists is not an error.
                if (!System.IO.Directory.Exists(excelFolderName))
                {
                    System.IO.Directory.CreateDirectory(excelFolderName);
                }
                // The path is plain string concatenation, so the folder string must end with a
                // separator, which its fixed "/Excel/" ending ensures. This exact string is what
                // the method returns.
                destinationFile = excelFolderName + excelFileName;
                excelFileUtility.saveFile(destinationFile);
            }
            catch (Exception exp)
            {
                // The logged and rethrown message keeps the original message and inner exception.
                // A partly built sheet is simply dropped, because saveFile was never reached.
                Applogger.fatal("Exception in ActivityLogServiceImpl : generateActivityIntOrExtSummaryExceltFile():" + exp.Message, exp);
                throw new Exception("Exception in ActivityLogServiceImpl : generateActivityIntOrExtSummaryExceltFile():" + exp.Message, exp);
            }

            Applogger.debug("Exiting ActivityLogServiceImpl : generateActivityIntOrExtSummaryExceltFile()");
            return destinationFile;
        }

        /// <summary>
        /// Same layout as the internal/external summary, except that row 7 shows the record's user
        /// ID instead of a user type and the title is fixed. The raw file name always begins
        /// "Summary_IND_".
        /// </summary>
        public String generateActivitySummaryExcelFile(DateTime fromDate, DateTime toDate, ActivityLogDto activityLogDto, Boolean toPrint, String printerName)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : generateActivitySummaryExcelFile()");

            string dest = string.Empty;
            string timeStamp = System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");

            // This path has a doubled slash before "Excel". Most file systems treat it as one
            // separator, but the string returned to the caller keeps both characters.
            string excelFolderName = Constants.ReportFolderPath.IRP.UserActivityPath + System.DateTime.Now.ToString("MM-dd-yyyy") + "/UserActivity//Excel/";
            string excelFileName = "Summary_IND_" + timeStamp;
            excelFileName = appUtil.getReportFileName(excelFileName, CredentialFileSuffix.XLS, "User");
            String destinationFile = null;
            try
            {


                //Excel file generating
                ExcelFileUtility excelFileUtility = new ExcelFileUtility("IRP");

                excelFileUtility.InitializeSheet("User Activity", true);


                BaseExcelFileUtility.CustomFont headercellFont = new BaseExcelFileUtility.CustomFont();
                headercellFont.Bold = false;
                headercellFont.FontName = "Arial";
                headercellFont.FontSize = 10;

                BaseExcelFileUtility.CustomCellFormat headercellFormat = new BaseExcelFileUtility.CustomCellFormat();
                headercellFormat.Border= BaseExcelFileUtility.CellBorder.None;


                //Heading
                excelFileUtility.mergeCell(0, 0, 0, 5);
                excelFileUtility.getCell(0, 0);
                excelFileUtility.setCellValue("INTERNATIONAL REGISTRATION PLAN");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(1, 0, 1, 5);
                excelFileUtility.getCell(1, 0);
                excelFileUtility.setCellValue("MOTOR CARRIER SERVICES");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(2, 0, 2, 5);
                excelFileUtility.getCell(2, 0);
                excelFileUtility.setCellValue("USER ACTIVITY");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(3, 0, 3, 5);
                excelFileUtility.getCell(3, 0);
                excelFileUtility.setCellValue("INDIVIDUAL USER SUMMARY REPORT");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(4, 0, 4, 5);
                excelFileUtility.getCell(4, 0);
                excelFileUtility.setCellValue("FROM " + StringUtil.DateToString(fromDate) + " TO " + StringUtil.DateToString(toDate));
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(5, 0, 5, 5);
                excelFileUtility.getCell(5, 0);
                excelFileUtility.setCellValue("Run Date: " + StringUtil.DateToString(DateTime.Now.Date));
                excelFileUtility.setHeaderStyle();

                excelFileUtility.getCell(7, 2);
                excelFileUtility.setCellValue("USER ID");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(7, 3);
                // The user ID is trimmed and upper-cased for display only, and the record itself
                // is not changed. A record whose user ID is null makes Trim throw a
                // NullReferenceException, which the catch wraps.
                excelFileUtility.setCellValue(activityLogDto.getUserId().Trim().ToUpper());
                excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);

                excelFileUtility.getCell(8, 2);
                excelFileUtility.setCellValue("ACTIVITIES");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(8, 3);
                excelFileUtility.setCellValue(activityLogDto.getTotActivities());
                excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);


                excelFileUtility.getCell(9, 2);
                excelFileUtility.setCellValue("CUSTOMERS");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(9, 3);
                excelFileUtility.setCellValue(activityLogDto.getTotAccounts());
                excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);

                excelFileUtility.getCell(10, 2);
                excelFileUtility.setCellValue("FLEETS");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(10, 3);
                excelFileUtility.setCellValue(activityLogDto.getTotFleets());
                excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);

                excelFileUtility.getCell(11, 2);
                excelFileUtility.setCellValue("SUPPLEMENTS");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(11, 3);
                excelFileUtility.setCellValue(activityLogDto.getTotSupplements());
                excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);

                excelFileUtility.getCell(12, 2);
                excelFileUtility.setCellValue("TAX RETURNS");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(12, 3);
                excelFileUtility.setCellValue(activityLogDto.getTotalTaxReturns());
                excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);

                excelFileUtility.getCell(13, 2);
                excelFileUtility.setCellValue("AMENDMENTS");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(13, 3);
                excelFileUtility.setCellValue(activityLogDto.getTotalAmendments());
                excelFileUtility.setCellStyle(headercellFont, headercellFormat, true);

		        excelFileUtility.setColumnWidth(2, 17);
                excelFileUtility.setColumnWidth(3, 10);


                if (!System.IO.Directory.Exists(excelFolderName))
                {
                    System.IO.Directory.CreateDirectory(excelFolderName);
                }

                destinationFile = excelFolderName + excelFileName;
                excelFileUtility.saveFile(destinationFile);
            }
            catch (Exception exp)
            {
                Applogger.fatal("Exception in ActivityLogServiceImpl : generateActivitySummaryExcelFile():" + exp.Message, exp);
                throw new Exception("Exception in ActivityLogServiceImpl : generateActivitySummaryExcelFile():" + exp.Message, exp);
            }

            Applogger.debug("Exiting ActivityLogServiceImpl : generateActivitySummaryExcelFile()");
            return destinationFile;
        }




        /// <summary>
        /// Splits the records into internal and external users and groups each side by office. It
        /// writes one table per office, then a totals row for each side. A side with no records
        /// gets no section at all, so an empty array yields a sheet with headings only, while a
        /// null array fails in the first loop.
        /// </summary>
        public String generateActivityDailySummaryExcelFile(DateTime fromDate, ActivityLogDto[] activityLogDto, Boolean toPrint, String printerName)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : generateActivityDailySummaryExcelFile()");
            string dest = string.Empty;
            string timeStamp = System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");

            string excelFolderName = Constants.ReportFolderPath.IRP.UserActivityPath + System.DateTime.Now.ToString("MM-dd-yyyy") + "/UserActivity//Excel/";
            string excelFileName = "Summary_Daily_" + timeStamp;
            excelFileName = appUtil.getReportFileName(excelFileName, CredentialFileSuffix.XLS, "User");
            String destinationFile = null;
            try
            {
			    // officeId is declared but never written or read. userId is reused on each pass of
			    // the loop below only to hold the current record's ID.
			    string userId = string.Empty;
			    string officeId = string.Empty;
			    List<ActivityLogDto> internalUsr = new List<ActivityLogDto>();
                List<ActivityLogDto> externalUsr = new List<ActivityLogDto>();
                int intTotActivities = 0;
                int intTotAccounts = 0;
                int intTotFleets = 0;
                int intTotSupplements = 0;
                int intTotTaxReturns = 0;
                int intTotAmendments = 0;
			    int extTotActivities = 0;
                int extTotAccounts = 0;
                int extTotFleets = 0;
                int extTotSupplements = 0;
                int extTotTaxReturns = 0;
                int extTotAmendments = 0;
			    // One pass does both the split and the six running sums for each side. The totals
			    // rows therefore always match the sum of the per-user rows shown, as long as no
			    // record is dropped later.
			    foreach (ActivityLogDto ad in activityLogDto)
			    {
				    userId = ad.getUserId();
				    // StringUtil.isNumeric decides the side. A user ID it does not treat as
				    // numeric counts as internal, and every other ID counts as external. For
				    // example, an ID made only of digits goes to the external list, and one
				    // containing letters goes to the internal list.
				    if (!StringUtil.isNumeric(userId))
				    {
                        internalUsr.Add(ad);
                        intTotActivities += ad.getTotActivities();
						intTotAccounts += ad.getTotAccounts();
						intTotFleets += ad.getTotFleets();
						intTotSupplements += ad.getTotSupplements();
						intTotTaxReturns += ad.getTotalTaxReturns();
						intTotAmendments += ad.getTotalAmendments();
                    }
                    else
                    {
                        externalUsr.Add(ad);
                        extTotActivities += ad.getTotActivities();
						extTotAccounts += ad.getTotAccounts();
						extTotFleets += ad.getTotFleets();
						extTotSupplements += ad.getTotSupplements();
						extTotTaxReturns += ad.getTotalTaxReturns();
						extTotAmendments += ad.getTotalAmendments();
				    }
			    }

			    // Builds a map from office ID text to that office's records, keeping the input
			    // order within each office. Office tables are written in the dictionary's
			    // enumeration order, which Dictionary does not promise by contract, so the input
			    // order alone does not fix where each office appears.
			    Dictionary<String, List<ActivityLogDto>> intoffId = new Dictionary<String, List<ActivityLogDto>>();
			    foreach (ActivityLogDto ad in internalUsr)
			    {
				    // The key is the office ID's ToString text, so office IDs that print the same
				    // share one group. A record with a null office ID reference would throw a
				    // NullReferenceException here.
				    if (intoffId.ContainsKey(ad.getOfficeId().ToString()))
				    {
					    List<ActivityLogDto> Lt = intoffId[ad.getOfficeId().ToString()];
					    Lt.Add(ad);
				    }
				    else
				    {
					    List<ActivityLogDto> Lt = new List<ActivityLogDto>();
					    Lt.Add(ad);
					    intoffId.Add(ad.getOfficeId().ToString(), Lt);
				    }
                }



			    // The same grouping as for internal users, built only from the external list. An
			    // office with both kinds of user therefore appears once in each section.
			    Dictionary<String, List<ActivityLogDto>> extoffId = new Dictionary<String, List<ActivityLogDto>>();
			    foreach (ActivityLogDto ad in externalUsr)
			    {
				    if (extoffId.ContainsKey(ad.getOfficeId().ToString()))
				    {
					    List<ActivityLogDto> Lt = extoffId[ad.getOfficeId().ToString()];
					    Lt.Add(ad);
				    }
				    else
				    {
					    List<ActivityLogDto> Lt = new List<ActivityLogDto>();
					    Lt.Add(ad);
					    extoffId.Add(ad.getOfficeId().ToString(), Lt);
				    }
			    }

                //Excel file generating
                ExcelFileUtility excelFileUtility = new ExcelFileUtility("IRP");

                excelFileUtility.InitializeSheet("User Activity", true);

                BaseExcelFileUtility.CustomFont headercellFont = new BaseExcelFileUtility.CustomFont();
                headercellFont.Bold = false;
                headercellFont.FontName = "Arial";
                // This report uses size 9, one point smaller than the other reports, to fit its
                // seven data columns. The font and format objects are built but never passed to a
                // cell in this method.
                headercellFont.FontSize = 9;

                BaseExcelFileUtility.CustomCellFormat headercellFormat = new BaseExcelFileUtility.CustomCellFormat();
                headercellFormat.Border= BaseExcelFileUtility.CellBorder.Bottom;



                //Heading
                excelFileUtility.mergeCell(0, 0, 0, 6);
                excelFileUtility.getCell(0, 0);
                excelFileUtility.setCellValue("INTERNATIONAL REGISTRATION PLAN");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(1, 0, 1, 6);
                excelFileUtility.getCell(1, 0);
                excelFileUtility.setCellValue("MOTOR CARRIER SERVICES");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(2, 0, 2, 6);
                excelFileUtility.getCell(2, 0);
                excelFileUtility.setCellValue("USER ACTIVITY");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(3, 0, 3, 6);
                excelFileUtility.getCell(3, 0);
                excelFileUtility.setCellValue("DAILY SUMMARY REPORT");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(4, 0, 4, 6);
                excelFileUtility.getCell(4, 0);
                excelFileUtility.setCellValue("Run Date: " + StringUtil.DateToString(DateTime.Now.Date));
                excelFileUtility.setHeaderStyle();

                // i is the single row cursor for the rest of the sheet, and each block moves it
                // forward before writing. It starts on the last heading row, so the first
                // increment places the date line at row 6.
                int i = 5;

                // Trace for one internal office with two users. The date goes at row 6, the user
                // type at 7 and a blank at 8. The office line is at 9, the column headers at 10
                // and the users at 11 and 12. Row 13 is skipped, the blank separator is at 14, and
                // TOTAL INTERNAL is at 16.
                if (internalUsr.Count != 0)
                {
                    i=i + 1;
                    // The date sits alone in column 6, the last column, and is not merged. It
                    // always shows fromDate, since this report takes no end date.
                    excelFileUtility.getCell(i, 6);
                    excelFileUtility.setCellValue("DATE:" + StringUtil.DateToString(fromDate));
                    excelFileUtility.setLableStyle();
                    i=i + 1;
                    excelFileUtility.mergeCell(i, 0, i, 6);
                    excelFileUtility.getCell(i, 0);
                    excelFileUtility.setCellValue("USER TYPE:INTERNAL");
                    excelFileUtility.setLableStyle();
                    i=i + 1;
                    excelFileUtility.mergeCell(i, 0, i, 6);
                    excelFileUtility.getCell(i, 0);
                    excelFileUtility.setCellValue("");

                    i=i + 1;

                    // Each office writes its label row and column-header row before any data.
                    // Because the headers are repeated, every office table can be read on its own.
                    foreach (KeyValuePair<String, List<ActivityLogDto>> kp in intoffId)
                    {

                        excelFileUtility.mergeCell(i, 0, i, 6);
                        excelFileUtility.getCell(i, 0);
                        excelFileUtility.setCellValue("OFFICE ID:" + kp.Key.ToString());
                        excelFileUtility.setLableStyle();
                        // The blank written to row i+1 here is then overwritten with
                        // "USER NAME" below.
                        excelFileUtility.getCell(i + 1, 0);
                        excelFileUtility.setCellValue("");

                        excelFileUtility.getCell(i + 1, 0);
                        excelFileUtility.setCellValue("USER NAME");
                        excelFileUtility.setLableStyle();
                        excelFileUtility.getCell(i + 1, 1);
                        excelFileUtility.setCellValue("ACTIVITIES");
                        excelFileUtility.setLableStyle();
                        excelFileUtility.getCell(i + 1, 2);
                        excelFileUtility.setCellValue("CUSTOMERS");
                        excelFileUtility.setLableStyle();
                        excelFileUtility.getCell(i + 1, 3);
                        excelFileUtility.setCellValue("FLEETS");
                        excelFileUtility.setLableStyle();
                        excelFileUtility.getCell(i + 1, 4);
                        excelFileUtility.setCellValue("SUPPLEMENTS");
                        excelFileUtility.setLableStyle();
                        excelFileUtility.getCell(i + 1, 5);
                        excelFileUtility.setCellValue("TAX RETURNS");
                        excelFileUtility.setLableStyle();
                        excelFileUtility.getCell(i + 1, 6);
                        excelFileUtility.setCellValue("AMENDMENTS");
                        excelFileUtility.setLableStyle();

                        // Moves past the office label and header rows, so the first user lands
                        // directly under the headers.
                        i=i + 2;

                        // Writes one row per record, in the order the records were added to the
                        // group. Numeric totals go in as numbers rather than text, and no style
                        // call is made for data rows.
                        foreach (ActivityLogDto acLog in kp.Value)
                        {
                            excelFileUtility.getCell(i, 0);
                            excelFileUtility.setCellValue(acLog.getUserId());
                            excelFileUtility.getCell(i, 1);
                            excelFileUtility.setCellValue(acLog.getTotActivities());
                            excelFileUtility.getCell(i, 2);
                            excelFileUtility.setCellValue(acLog.getTotAccounts());
                            excelFileUtility.getCell(i, 3);
                            excelFileUtility.setCellValue(acLog.getTotFleets());
                            excelFileUtility.getCell(i, 4);
                            excelFileUtility.setCellValue(acLog.getTotSupplements());
                            excelFileUtility.getCell(i, 5);
                            excelFileUtility.setCellValue(acLog.getTotalTaxReturns());
                            excelFileUtility.getCell(i, 6);
                            excelFileUtility.setCellValue(acLog.getTotalAmendments());
                            i=i + 1;
                        }
                        // Leaves one empty row after the last user and then writes a merged blank
                        // row below it. The next office's label therefore starts two rows after
                        // that office's last user.
                        i=i + 1;
                        excelFileUtility.mergeCell(i, 0, i, 6);
                        excelFileUtility.getCell(i, 0);
                        excelFileUtility.setCellValue("");
                        i=i + 1;
                    }

                    // One more row is skipped before the totals, and the cursor is left on the
                    // totals row itself. The external section's first increment then puts its date
                    // line directly below it.
                    i=i+1;
                    excelFileUtility.getCell(i, 0);
                    // These sums come from the first loop over all internal records. They do not
                    // depend on how the records were grouped by office.
                    excelFileUtility.setCellValue("TOTAL INTERNAL");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i, 1);
                    excelFileUtility.setCellValue(intTotActivities);
                    excelFileUtility.getCell(i, 2);
                    excelFileUtility.setCellValue(intTotAccounts);
                    excelFileUtility.getCell(i, 3);
                    excelFileUtility.setCellValue(intTotFleets);
                    excelFileUtility.getCell(i, 4);
                    excelFileUtility.setCellValue(intTotSupplements);
                    excelFileUtility.getCell(i, 5);
                    excelFileUtility.setCellValue(intTotTaxReturns);
                    excelFileUtility.getCell(i, 6);
                    excelFileUtility.setCellValue(intTotAmendments);

                }
			    // Runs even when the internal section was skipped. In that case i is still 5, and
			    // the external date line lands at row 6, just as the internal one would have.
			    if (externalUsr.Count != 0)
			    {
                    i=i + 1;
                    excelFileUtility.getCell(i, 6);
                    excelFileUtility.setCellValue("DATE:" + StringUtil.DateToString(fromDate));
                    excelFileUtility.setLableStyle();
                    i=i + 1;
                    excelFileUtility.mergeCell(i, 0, i, 6);
                    excelFileUtility.getCell(i, 0);
                    excelFileUtility.setCellValue("USER TYPE:EXTERNAL");
                    excelFileUtility.setLableStyle();
                    i=i + 1;
                    excelFileUtility.mergeCell(i, 0, i, 6);
                    excelFileUtility.getCell(i, 0);
                    excelFileUtility.setCellValue("");

                    i=i + 1;

                    // The per-office layout matches the internal section up to the end of the user
                    // rows, with the same label, headers and data columns.
                    foreach (KeyValuePair<String, List<ActivityLogDto>> kp in extoffId)
                    {
                        excelFileUtility.mergeCell(i, 0, i, 6);
                        excelFileUtility.getCell(i, 0);
                        excelFileUtility.setCellValue("OFFICE ID:" + kp.Key.ToString());
                        excelFileUtility.setLableStyle();
                        excelFileUtility.getCell(i + 1, 0);
                        excelFileUtility.setCellValue("");
                        excelFileUtility.getCell(i + 1, 0);
                        excelFileUtility.setCellValue("USER NAME");
                        excelFileUtility.setLableStyle();
                        excelFileUtility.getCell(i + 1, 1);
                        excelFileUtility.setCellValue("ACTIVITIES");
                        excelFileUtility.setLableStyle();
                        excelFileUtility.getCell(i + 1, 2);
                        excelFileUtility.setCellValue("CUSTOMERS");
                        excelFileUtility.setLableStyle();
                        excelFileUtility.getCell(i + 1, 3);
                        excelFileUtility.setCellValue("FLEETS");
                        excelFileUtility.setLableStyle();
                        excelFileUtility.getCell(i + 1, 4);
                        excelFileUtility.setCellValue("SUPPLEMENTS");
                        excelFileUtility.setLableStyle();
                        excelFileUtility.getCell(i + 1, 5);
                        excelFileUtility.setCellValue("TAX RETURNS");
                        excelFileUtility.setLableStyle();
                        excelFileUtility.getCell(i + 1, 6);
                        excelFileUtility.setCellValue("AMENDMENTS");
                        excelFileUtility.setLableStyle();

                        i=i + 2;

                        foreach (ActivityLogDto acLog in kp.Value)
                        {
                            excelFileUtility.getCell(i, 0);
                            excelFileUtility.setCellValue(acLog.getUserId());
                            excelFileUtility.getCell(i, 1);
                            excelFileUtility.setCellValue(acLog.getTotActivities());
                            excelFileUtility.getCell(i, 2);
                            excelFileUtility.setCellValue(acLog.getTotAccounts());
                            excelFileUtility.getCell(i, 3);
                            excelFileUtility.setCellValue(acLog.getTotFleets());
                            excelFileUtility.getCell(i, 4);
                            excelFileUtility.setCellValue(acLog.getTotSupplements());
                            excelFileUtility.getCell(i, 5);
                            excelFileUtility.setCellValue(acLog.getTotalTaxReturns());
                            excelFileUtility.getCell(i, 6);
                            excelFileUtility.setCellValue(acLog.getTotalAmendments());
                            i=i + 1;
                        }
                        // Unlike the internal section, no row is skipped before the blank
                        // separator. The separator sits directly under the last external user, so
                        // external office blocks are one row shorter.
                        excelFileUtility.mergeCell(i, 0, i, 6);
                        excelFileUtility.getCell(i, 0);
                        excelFileUtility.setCellValue("");
                        i=i + 1;
                    }

                    // Skips one row after the last separator, then writes the external totals.
                    // These were accumulated in the first loop, just as the internal ones were.
                    i=i+1;
                    excelFileUtility.getCell(i, 0);
                    excelFileUtility.setCellValue("TOTAL EXTERNAL");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i, 1);
                    excelFileUtility.setCellValue(extTotActivities);
                    excelFileUtility.getCell(i, 2);
                    excelFileUtility.setCellValue(extTotAccounts);
                    excelFileUtility.getCell(i, 3);
                    excelFileUtility.setCellValue(extTotFleets);
                    excelFileUtility.getCell(i, 4);
                    excelFileUtility.setCellValue(extTotSupplements);
                    excelFileUtility.getCell(i, 5);
                    excelFileUtility.setCellValue(extTotTaxReturns);
                    excelFileUtility.getCell(i, 6);
                    excelFileUtility.setCellValue(extTotAmendments);
                }
                // Widths are set for all seven columns after every row is written. Width is per
                // column, so the order of these calls does not affect the cell content.
                excelFileUtility.setColumnWidth(0, 17);
                excelFileUtility.setColumnWidth(1, 15);
                excelFileUtility.setColumnWidth(2, 15);
                excelFileUtility.setColumnWidth(3, 10);
                excelFileUtility.setColumnWidth(4, 17);
                excelFileUtility.setColumnWidth(5, 17);
                excelFileUtility.setColumnWidth(6, 17);


                if (!System.IO.Directory.Exists(excelFolderName))
                {
                    System.IO.Directory.CreateDirectory(excelFolderName);
                }
                // Saved even when both sides were empty, which gives a headings-only sheet, and
                // that file's path is still returned.
                destinationFile = excelFolderName + excelFileName;
                excelFileUtility.saveFile(destinationFile);
            }
            catch (Exception exp)
            {
                Applogger.fatal("Exception in ActivityLogServiceImpl : generateActivityDailySummaryExcelFile():" + exp.Message, exp);
                throw new Exception("Exception in ActivityLogServiceImpl : generateActivityDailySummaryExcelFile():" + exp.Message, exp);
            }

            Applogger.debug("Exiting ActivityLogServiceImpl : generateActivityDailySummaryExcelFile()");
            return destinationFile;
        }



        /// <summary>
        /// Lists every record grouped by office, one row each, showing timestamp, activity code,
        /// customer, year, number, fuel type, IP address and user. userId, toPrint and printerName
        /// play no part in the output, so the records alone decide the content.
        /// </summary>
        public String generateActivityDetailExcelFile(String userId, DateTime fromDate, DateTime toDate, ActivityLogDto[] activityLogDtos, Boolean toPrint, String printerName)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : generateActivityDetailExcelFile()");

            string dest = string.Empty;
            string timeStamp = System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");

            string excelFolderName = Constants.ReportFolderPath.IRP.UserActivityPath + System.DateTime.Now.ToString("MM-dd-yyyy") + "/UserActivity//Excel/";
            string excelFileName = "Summary_Detail_" + timeStamp;
            excelFileName = appUtil.getReportFileName(excelFileName, CredentialFileSuffix.XLS, "User");
            String destinationFile = null;
            
            try
            {

                // Groups by office ID text while keeping the input order within each office. A
                // null array fails here, and an empty one produces a sheet with headings only.
                Dictionary<String, List<ActivityLogDto>> acType = new Dictionary<String, List<ActivityLogDto>>();
                foreach (ActivityLogDto ad in activityLogDtos)
                {
                    if (acType.ContainsKey(ad.getOfficeId().ToString()))
                    {
                        List<ActivityLogDto> Lt = acType[ad.getOfficeId().ToString()];
                        Lt.Add(ad);
                    }
                    else
                    {
                        List<ActivityLogDto> Lt = new List<ActivityLogDto>();
                        Lt.Add(ad);
                        acType.Add(ad.getOfficeId().ToString(), Lt);
                    }
                }


                //Excel file generating

                ExcelFileUtility excelFileUtility = new ExcelFileUtility("IRP");

                excelFileUtility.InitializeSheet("User Activity", true);


                BaseExcelFileUtility.CustomFont headercellFont = new BaseExcelFileUtility.CustomFont();
                headercellFont.Bold = false;
                headercellFont.FontName = "Arial";
                headercellFont.FontSize = 10;

                BaseExcelFileUtility.CustomCellFormat headercellFormat = new BaseExcelFileUtility.CustomCellFormat();
                headercellFormat.Border= BaseExcelFileUtility.CellBorder.Bottom;

                

                //Heading
                excelFileUtility.mergeCell(0, 0, 0, 7);
                excelFileUtility.getCell(0, 0);
                excelFileUtility.setCellValue("INTERNATIONAL REGISTRATION PLAN");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(1, 0, 1, 7);
                excelFileUtility.getCell(1, 0);
                excelFileUtility.setCellValue("MOTOR CARRIER SERVICES");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(2, 0, 2, 7);
                excelFileUtility.getCell(2, 0);
                excelFileUtility.setCellValue("USER ACTIVITY");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(3, 0, 3, 7);
                excelFileUtility.getCell(3, 0);
                excelFileUtility.setCellValue("DETAILED USER ACTIVITY REPORT");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(4, 0, 4, 7);
                excelFileUtility.getCell(4, 0);
                excelFileUtility.setCellValue("FROM " + StringUtil.DateToString(fromDate) + " TO " + StringUtil.DateToString(toDate));
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(5, 0, 5, 7);
                excelFileUtility.getCell(5, 0);
                excelFileUtility.setCellValue("Run Date: " + StringUtil.DateToString(DateTime.Now.Date));
                excelFileUtility.setHeaderStyle();



                // Trace for one office with two records. The merged row is 6, the office label is
                // at 7 and another merged row is at 8. The column headers are at 9 and the records
                // at 10 and 11. The next office starts at row 12, with no blank row left after the
                // last record.
                int i = 6;

                foreach (KeyValuePair<String, List<ActivityLogDto>> kp in acType)
                {

                    excelFileUtility.mergeCell(i, 0, i, 7);
                    excelFileUtility.getCell(0, 7);
                    excelFileUtility.setCellValue("");
                    i=i+1;
                    excelFileUtility.getCell(i, 0);
                    excelFileUtility.setCellValue("OFFICE ID:" + kp.Key.ToString());
                    excelFileUtility.setLableStyle();
                    i=i + 1;
                    excelFileUtility.mergeCell(i, 0, i, 7);
                    excelFileUtility.getCell(0, 7);
                    excelFileUtility.setCellValue("");
                    excelFileUtility.getCell(i + 1, 0);
                    excelFileUtility.setCellValue("TIMESTAMP");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i + 1, 1);
                    excelFileUtility.setCellValue("USER ACTIVITY");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i + 1, 2);
                    excelFileUtility.setCellValue("CUSTOMER NO.");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i + 1, 3);
                    excelFileUtility.setCellValue("EXP YEAR / RETURN YEAR");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i + 1, 4);
                    excelFileUtility.setCellValue("SUPP NO./AMEND NO./RETURN QTR");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i + 1, 5);
                    excelFileUtility.setCellValue("FUEL TYPE");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i + 1, 6);
                    excelFileUtility.setCellValue("IP ADDRESS");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i + 1, 7);
                    excelFileUtility.setCellValue("USER ID");
                    excelFileUtility.setLableStyle();

                    // Moves from the merged row to the first data row, just below the column
                    // headers.
                    i=i + 2;

                    foreach (ActivityLogDto acLog in kp.Value)
                    {
                        excelFileUtility.getCell(i, 0);
                        // Timestamp, fuel type, IP address and user ID are turned into text with
                        // ToString. If any of these getters returns a null reference, the call
                        // throws a NullReferenceException, the catch wraps it and no file is
                        // written.
                        excelFileUtility.setCellValue(acLog.getUserTimeStamp().ToString());
                        excelFileUtility.getCell(i, 1);
                        excelFileUtility.setCellValue(acLog.getActivityCode());
                        excelFileUtility.getCell(i, 2);
                        excelFileUtility.setCellValue(acLog.getAccountNbr());
                        excelFileUtility.getCell(i, 3);
                        excelFileUtility.setCellValue(acLog.getFltExpCcYy());
                        excelFileUtility.getCell(i, 4);
                        excelFileUtility.setCellValue(acLog.getSuppNbr());
                        excelFileUtility.getCell(i, 5);
                        excelFileUtility.setCellValue(acLog.getFuelType().ToString());
                        excelFileUtility.getCell(i, 6);
                        excelFileUtility.setCellValue(acLog.getIpAddress().ToString());
                        excelFileUtility.getCell(i, 7);
                        excelFileUtility.setCellValue(acLog.getUserId().ToString());
                        i=i + 1;
                    }
                }
                // Columns 0 and 1 get the widest setting because they hold the timestamp and the
                // activity description. The other widths fit the shorter codes.
                excelFileUtility.setColumnWidth(0, 26);
                excelFileUtility.setColumnWidth(1, 26);
                excelFileUtility.setColumnWidth(2, 14);
                excelFileUtility.setColumnWidth(3, 10);
                excelFileUtility.setColumnWidth(4, 10);
                excelFileUtility.setColumnWidth(5, 13);
                excelFileUtility.setColumnWidth(6, 15);
                excelFileUtility.setColumnWidth(7, 15);
                if (!System.IO.Directory.Exists(excelFolderName))
                {
                    System.IO.Directory.CreateDirectory(excelFolderName);
                }
                destinationFile = excelFolderName + excelFileName;
                excelFileUtility.saveFile(destinationFile);

                Applogger.debug("Exiting ActivityLogServiceImpl : generateActivityDetailExcelFile()");
            }
            catch (Exception exp)
            {
                Applogger.fatal("Exception in ActivityLogServiceImpl : generateActivityDetailExcelFile():" + exp.Message, exp);
                throw new Exception("Exception in ActivityLogServiceImpl : generateActivityDetailExcelFile():" + exp.Message, exp);
            }

            Applogger.debug("Exiting ActivityLogServiceImpl : generateActivityDetailExcelFile()");
            return destinationFile;
        }





        /// <summary>
        /// Reports only payment-cancel records, split into a supplement section and a tax-return
        /// section. Each section is grouped by office, with a dollar total per office. If neither
        /// kind is present, no sheet is built and no folder is created.
        /// </summary>
        public String generateActivityPaymentCancelDetailExcelFile(String userId, DateTime fromDate, DateTime toDate, ActivityLogDto[] activityLogDtos, Boolean toPrint, String printerName)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : generateActivityPaymentCancelDetailExcelFile()");

            string dest = string.Empty;
            string timeStamp = System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
            // Both names stay empty unless there is something to report. In the no-data case the
            // method returns their concatenation, an empty path, instead of a file location.
            string excelFolderName = "";
            string excelFileName = "";

		    // Declared outside the office loops and reset after each office's TOTAL row, so each
		    // TOTAL row shows that office's own sum. For example, offices at
		    // $10.00 and $5.00 show $10.00, then $5.00.
		    decimal supplementAmountTotal = 0;
		    decimal taxReturnsAmountTotal = 0;

            String destinationFile = null;

            try
            {
                List<ActivityLogDto> listSupp = new List<ActivityLogDto>();
                List<ActivityLogDto> listTaxReturns = new List<ActivityLogDto>();

                // A custom format that always shows two decimals and at least one integer digit,
                // with no thousands separator. For example, 1234.5 becomes "1234.50" and 0.5
                // becomes "0.50". The dollar sign is added as a separate string.
                String amountFormat = "########0.00";
                // Records are sorted by an exact, case-sensitive match on the ActivityCode
                // property. Records with any other code are dropped silently and appear in neither
                // section. A null array fails on .Length, and a null element fails when its
                // ActivityCode is read.
                for (int i = 0; i < activityLogDtos.Length; i++)
                {
                    if (activityLogDtos[i].ActivityCode == "PAYMENT CANCEL-SUPP")
                    {
                        listSupp.Add(activityLogDtos[i]);
                    }
                    else if (activityLogDtos[i].ActivityCode == "PAYMENT CANCEL-TAX")
                    {
                        listTaxReturns.Add(activityLogDtos[i]);
                    }
                }

                // Only when both lists are empty does the method skip the sheet. A single matching
                // record of either kind is enough to produce a file.
                if (listSupp.Count == 0 && listTaxReturns.Count == 0)
                {

                    destinationFile = excelFolderName + excelFileName;
                }
                else
                {

                    // The folder and file name are computed only here, so the timestamp read at
                    // the top is the one used in the file name, however long the filtering took.
                    excelFolderName = Constants.ReportFolderPath.IRP.UserActivityPath + System.DateTime.Now.ToString("MM-dd-yyyy") + "/UserActivity//Excel/";
                    excelFileName = "Summary_Payment_Cancel_" + timeStamp;
                    excelFileName = appUtil.getReportFileName(excelFileName, CredentialFileSuffix.XLS, "User");
                    // Only supplement records are grouped here. Tax-return records are grouped
                    // separately further down, once the supplement section has been written.
                    Dictionary<String, List<ActivityLogDto>> offId = new Dictionary<String, List<ActivityLogDto>>();
                    foreach (ActivityLogDto ad in listSupp)
                    {
                        if (offId.ContainsKey(ad.getOfficeId().ToString()))
                        {
                            List<ActivityLogDto> Lt = offId[ad.getOfficeId().ToString()];
                            Lt.Add(ad);
                        }
                        else
                        {
                            List<ActivityLogDto> Lt = new List<ActivityLogDto>();
                            Lt.Add(ad);
                            offId.Add(ad.getOfficeId().ToString(), Lt);
                        }
                    }


                    //Excel file generating
                    ExcelFileUtility excelFileUtility = new ExcelFileUtility("IRP");

                    excelFileUtility.InitializeSheet("User Activity", true);


                    BaseExcelFileUtility.CustomFont headercellFont = new BaseExcelFileUtility.CustomFont();
                    headercellFont.Bold = false;
                    headercellFont.FontName = "Arial";
                    headercellFont.FontSize = 10;

                    BaseExcelFileUtility.CustomCellFormat headercellFormat = new BaseExcelFileUtility.CustomCellFormat();
                    headercellFormat.Border= BaseExcelFileUtility.CellBorder.Bottom;

                    //Heading
                    excelFileUtility.mergeCell(0, 0, 0, 10);
                    excelFileUtility.getCell(0, 0);
                    excelFileUtility.setCellValue("INTERNATIONAL REGISTRATION PLAN");
                    excelFileUtility.setHeaderStyle();
                    excelFileUtility.mergeCell(1, 0, 1, 10);
                    excelFileUtility.getCell(1, 0);
                    excelFileUtility.setCellValue("MOTOR CARRIER SERVICES");
                    excelFileUtility.setHeaderStyle();
                    excelFileUtility.mergeCell(2, 0, 2, 10);
                    excelFileUtility.getCell(2, 0);
                    excelFileUtility.setCellValue("USER ACTIVITY");
                    excelFileUtility.setHeaderStyle();
                    excelFileUtility.mergeCell(3, 0, 3, 10);
                    excelFileUtility.getCell(3, 0);
                    excelFileUtility.setCellValue("PAYMENT CANCELLATION DETAIL REPORT");
                    excelFileUtility.setHeaderStyle();
                    excelFileUtility.mergeCell(4, 0, 4, 10);
                    excelFileUtility.getCell(4, 0);
                    excelFileUtility.setCellValue("FROM " + StringUtil.DateToString(fromDate) + " TO " + StringUtil.DateToString(toDate));
                    excelFileUtility.setHeaderStyle();
                    excelFileUtility.mergeCell(5, 0, 5, 10);
                    excelFileUtility.getCell(5, 0);
                    excelFileUtility.setCellValue("Run Date: " + StringUtil.DateToString(DateTime.Now.Date));
                    excelFileUtility.setHeaderStyle();


                    // This one cursor carries on into the tax-return section, so the tax tables
                    // start where the supplement tables end. When there are no supplement records,
                    // the tax section starts at row 6.
                    int i = 6;
                    if (offId.Count != 0)
                    {
                        foreach (KeyValuePair<String, List<ActivityLogDto>> kp in offId)
                        {
                            // Trace for one supplement office with two records. The blank row is
                            // 6, the section title is at 7 and another blank is at 8. The office
                            // label is at 9, the headers at 10 and the records at 11 and 12. Row
                            // 13 is empty and TOTAL is at 14, and the next office starts at row
                            // 15.
                            excelFileUtility.mergeCell(i, 0, i, 10);
                            excelFileUtility.getCell(i, 0);
                            excelFileUtility.setCellValue("");

                            i=i + 1;
                            excelFileUtility.mergeCell(i, 0, i, 10);
                            excelFileUtility.getCell(i, 0);
                            // The section title is repeated for every office, not just once per
                            // section. Each office block therefore carries its own "SUPPLEMENT
                            // PAYMENT CANCEL" line.
                            excelFileUtility.setCellValue("SUPPLEMENT PAYMENT CANCEL");
                            excelFileUtility.setLableStyle();
                            i=i + 1;
                            excelFileUtility.mergeCell(i, 0, i, 10);
                            excelFileUtility.getCell(i, 0);
                            excelFileUtility.setCellValue("");
                            i=i + 1;
                            excelFileUtility.getCell(i, 0);
                            excelFileUtility.setCellValue("OFFICE ID:" + kp.Key.ToString());
                            excelFileUtility.setLableStyle();

                            // The supplement header runs across thirteen columns, 0 to 12, which
                            // is wider than the 0 to 10 merge used for the headings and blank
                            // rows. Columns 11 and 12 therefore sit outside the merged spans.
                            excelFileUtility.getCell(i + 1, 0);
                            excelFileUtility.setCellValue("CUSTOMER NO.");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 1);
                            excelFileUtility.setCellValue("FLEET NO.");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 2);
                            excelFileUtility.setCellValue("EXPIRY YEAR");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 3);
                            excelFileUtility.setCellValue("SUPP NO.");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 4);
                            excelFileUtility.setCellValue("FUEL TYPE");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 5);
                            excelFileUtility.setCellValue("APPLICATION TYPE");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 6);
                            excelFileUtility.setCellValue("EXP MONTH");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 7);
                            excelFileUtility.setCellValue("PAYMENT AMOUNT");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 8);
                            excelFileUtility.setCellValue("WEB USER");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 9);
                            excelFileUtility.setCellValue("IP ADDRESS");
                            excelFileUtility.setLableStyle();
                            // The header order here puts WORKSTATION ID at column 10 and IP
                            // ADDRESS at 9, and the data rows below follow the same order.
                            excelFileUtility.getCell(i + 1, 10);
                            excelFileUtility.setCellValue("WORKSTATION ID");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 11);
                            excelFileUtility.setCellValue("TIMESTAMP");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 12);
                            excelFileUtility.setCellValue("USER ID");
                            excelFileUtility.setLableStyle();

                            i=i + 2;

                            foreach (ActivityLogDto acLog in kp.Value)
                            {
                                excelFileUtility.getCell(i, 0);
                                excelFileUtility.setCellValue(acLog.getAccountNbr());
                                excelFileUtility.getCell(i, 1);
                                excelFileUtility.setCellValue(acLog.getFltNbr());
                                excelFileUtility.getCell(i, 2);
                                excelFileUtility.setCellValue(acLog.getFltExpCcYy());
                                excelFileUtility.getCell(i, 3);
                                excelFileUtility.setCellValue(acLog.getSuppNbr());
                                excelFileUtility.getCell(i, 4);
                                excelFileUtility.setCellValue(acLog.getFuelType());
                                excelFileUtility.getCell(i, 5);
                                excelFileUtility.setCellValue(acLog.getAppType());
                                excelFileUtility.getCell(i, 6);
                                excelFileUtility.setCellValue(acLog.getFltExpMm());
                                excelFileUtility.getCell(i, 7);
                                // Each row shows the amount as text, such as "$25.00", while the
                                // raw decimal is added to the office total. The total is formatted
                                // in the same way when it is written.
                                excelFileUtility.setCellValue("$" + acLog.getTotalAmounts().ToString(amountFormat));
                                excelFileUtility.getCell(i, 8);
                                excelFileUtility.setCellValue(acLog.getWebUser().ToString());
                                excelFileUtility.getCell(i, 10);
                                excelFileUtility.setCellValue(acLog.getWorkStationId().ToString());
                                excelFileUtility.getCell(i, 9);
                                excelFileUtility.setCellValue(acLog.getIpAddress().ToString());
                                excelFileUtility.getCell(i, 11);
                                excelFileUtility.setCellValue(acLog.getLastUpdTs().ToString());
                                excelFileUtility.getCell(i, 12);
                                excelFileUtility.setCellValue(acLog.getLastUpdUserId().ToString());
                                // Adds this record to the running sum for the current office. The
                                // reset after each TOTAL row keeps one office's amounts out of the
                                // next. For example, records of 10.00 and 2.50 give a TOTAL of
                                // "$12.50".
                                supplementAmountTotal += acLog.getTotalAmounts();
                                i=i + 1;
                            }
                            // Skips one row after the last record, then writes TOTAL in column 0
                            // and the sum in column 7, the PAYMENT AMOUNT column. The label style
                            // is applied to both cells.
                            i=i + 1;
                            excelFileUtility.getCell(i, 0);
                            excelFileUtility.setCellValue("TOTAL");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i, 7);
                            excelFileUtility.setCellValue("$" + supplementAmountTotal.ToString(amountFormat));
                            excelFileUtility.setLableStyle();
                            supplementAmountTotal = 0;
                            i=i+1;
                        }
                        // Widths for the supplement layout's thirteen columns. The tax section
                        // below sets columns 0 to 10 again after these calls, whenever it runs.
                        excelFileUtility.setColumnWidth(0, 13);
                        excelFileUtility.setColumnWidth(1, 13);
                        excelFileUtility.setColumnWidth(2, 13);
                        excelFileUtility.setColumnWidth(3, 13);
                        excelFileUtility.setColumnWidth(4, 13);
                        excelFileUtility.setColumnWidth(5, 13);
                        excelFileUtility.setColumnWidth(6, 13);
                        excelFileUtility.setColumnWidth(7, 10);
                        excelFileUtility.setColumnWidth(8, 13);
                        excelFileUtility.setColumnWidth(9, 15);
                        excelFileUtility.setColumnWidth(10, 20);
                        excelFileUtility.setColumnWidth(11, 20);
                        excelFileUtility.setColumnWidth(12, 15);
                    }

                    // Groups tax-return records by office text, in the same way as the supplement
                    // grouping. This happens after the supplement section has been written, so
                    // only the cursor is shared between the two sections.
                    Dictionary<String, List<ActivityLogDto>> offId1 = new Dictionary<String, List<ActivityLogDto>>();
                    foreach (ActivityLogDto ad in listTaxReturns)
                    {
                        if (offId1.ContainsKey(ad.getOfficeId().ToString()))
                        {
                            List<ActivityLogDto> Lt = offId1[ad.getOfficeId().ToString()];
                            Lt.Add(ad);
                        }
                        else
                        {
                            List<ActivityLogDto> Lt = new List<ActivityLogDto>();
                            Lt.Add(ad);
                            offId1.Add(ad.getOfficeId().ToString(), Lt);
                        }
                    }
                    // Trace for one tax office with two records, starting with the cursor at row
                    // 15. The blank row is 15, the title is at 16 and another blank is at 17. The
                    // office label is at 18 and the headers at 19, and the cursor moves onto the
                    // header row. The records go at 20 and 21 and TOTAL at 22, with no empty row
                    // before it.
                    if (offId1.Count != 0)
                    {

                        foreach (KeyValuePair<String, List<ActivityLogDto>> kp in offId1)
                        {

                            excelFileUtility.mergeCell(i, 0, i, 10);
                            excelFileUtility.getCell(i, 0);
                            excelFileUtility.setCellValue("");

                            i=i + 1;
                            excelFileUtility.mergeCell(i, 0, i, 10);
                            excelFileUtility.getCell(i, 0);
                            excelFileUtility.setCellValue("TAX RETURN PAYMENT CANCEL");
                            excelFileUtility.setLableStyle();
                            i=i+1;
                            excelFileUtility.mergeCell(i, 0, i, 10);
                            excelFileUtility.getCell(i, 0);
                            excelFileUtility.setCellValue("");

                            i=i + 1;
                            excelFileUtility.getCell(i, 0);
                            excelFileUtility.setCellValue("OFFICE ID:" + kp.Key.ToString());
                            excelFileUtility.setLableStyle();

                            excelFileUtility.getCell(i + 1, 0);
                            excelFileUtility.setCellValue("CUSTOMER NO.");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 1);
                            excelFileUtility.setCellValue("RETURN YEAR");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 2);
                            excelFileUtility.setCellValue("RETURN QTR");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 3);
                            excelFileUtility.setCellValue("FUEL TYPE");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 4);
                            excelFileUtility.setCellValue("AMND NO.");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 5);
                            excelFileUtility.setCellValue("PAYMENT AMOUNT");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 6);
                            excelFileUtility.setCellValue("WEB USER");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 7);
                            excelFileUtility.setCellValue("IP ADDRESS");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 8);
                            excelFileUtility.setCellValue("WORKSTATION ID");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 9);
                            excelFileUtility.setCellValue("TIMESTAMP");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i + 1, 10);
                            excelFileUtility.setCellValue("USER ID");
                            excelFileUtility.setLableStyle();
                            // Moves the cursor onto the header row instead of past it. The data
                            // loop therefore writes at i + 1, so each record still lands one row
                            // below the headers.
                            i=i + 1;

                            foreach (ActivityLogDto acLog in kp.Value)
                            {
                                excelFileUtility.getCell(i + 1, 0);
                                excelFileUtility.setCellValue(acLog.getAccountNbr());
                                excelFileUtility.getCell(i + 1, 1);
                                // In the tax layout the RETURN YEAR column shows getFltExpCcYy,
                                // RETURN QTR shows getFltExpMm and AMND NO. shows getSuppNbr.
                                // These are the same getters the supplement layout uses under
                                // different headings.
                                excelFileUtility.setCellValue(acLog.getFltExpCcYy());
                                excelFileUtility.getCell(i + 1, 2);
                                excelFileUtility.setCellValue(acLog.getFltExpMm());
                                excelFileUtility.getCell(i + 1, 3);
                                excelFileUtility.setCellValue(acLog.getFuelType().ToString());
                                excelFileUtility.getCell(i + 1, 4);
                                excelFileUtility.setCellValue(acLog.getSuppNbr());
                                excelFileUtility.getCell(i + 1, 5);
                                // The tax amount goes in column 5, the PAYMENT AMOUNT column of
                                // this layout. That column differs from the supplement layout, so
                                // the TOTAL cell below also uses column 5.
                                excelFileUtility.setCellValue("$" + acLog.getTotalAmounts().ToString(amountFormat));
                                excelFileUtility.getCell(i + 1, 6);
                                excelFileUtility.setCellValue(acLog.getWebUser().ToString());
                                excelFileUtility.getCell(i + 1, 7);
                                excelFileUtility.setCellValue(acLog.getIpAddress().ToString());
                                excelFileUtility.getCell(i + 1, 8);
                                excelFileUtility.setCellValue(acLog.getWorkStationId().ToString());
                                excelFileUtility.getCell(i + 1, 9);
                                excelFileUtility.setCellValue(acLog.getLastUpdTs().ToString());
                                excelFileUtility.getCell(i + 1, 10);
                                excelFileUtility.setCellValue(acLog.getLastUpdUserId().ToString());
                                // The tax total has its own accumulator, separate from the
                                // supplement one, and is reset after each office's TOTAL row.
                                // Supplement amounts never mix into the tax totals.
                                taxReturnsAmountTotal += acLog.getTotalAmounts();
                                i=i + 1;
                            }
                            // The cursor is on the last record row, so one increment puts TOTAL
                            // directly below it. The next office's blank row follows immediately
                            // after.
                            i=i + 1;
                            excelFileUtility.getCell(i, 0);
                            excelFileUtility.setCellValue("TOTAL");
                            excelFileUtility.setLableStyle();
                            excelFileUtility.getCell(i, 5);
                            excelFileUtility.setCellValue("$" + taxReturnsAmountTotal.ToString(amountFormat));
                            excelFileUtility.setLableStyle();
                            taxReturnsAmountTotal = 0;
                            i=i+1;

                        }
                        // Widths for the eleven tax columns. When both sections exist these calls
                        // run last for columns 0 to 10, while columns 11 and 12 keep the widths
                        // set by the supplement section.
                        excelFileUtility.setColumnWidth(0, 13);
                        excelFileUtility.setColumnWidth(1, 13);
                        excelFileUtility.setColumnWidth(2, 13);
                        excelFileUtility.setColumnWidth(3, 10);
                        excelFileUtility.setColumnWidth(4, 10);
                        excelFileUtility.setColumnWidth(5, 13);
                        excelFileUtility.setColumnWidth(6, 10);
                        excelFileUtility.setColumnWidth(7, 14);
                        excelFileUtility.setColumnWidth(8, 17);
                        excelFileUtility.setColumnWidth(9, 20);
                        excelFileUtility.setColumnWidth(10, 15);
                    }

                    destinationFile = excelFolderName + excelFileName;

                    // The folder is created just before saving and only on the path that builds a
                    // sheet. The no-data path never touches the file system.
                    if (!System.IO.Directory.Exists(excelFolderName))
                    {
                        System.IO.Directory.CreateDirectory(excelFolderName);
                    }
                    destinationFile = excelFolderName + excelFileName;
                    excelFileUtility.saveFile(destinationFile);
                }
                Applogger.debug("Exiting ActivityLogServiceImpl : generateActivityPaymentCancelDetailExcelFile()");
            }
            catch (Exception exp)
            {
                Applogger.fatal("Exception in ActivityLogServiceImpl : generateActivityPaymentCancelDetailExcelFile():" + exp.Message, exp);
                throw new Exception("Exception in ActivityLogServiceImpl : generateActivityPaymentCancelDetailExcelFile():" + exp.Message, exp);
            }

            Applogger.debug("Exiting ActivityLogServiceImpl : generateActivityPaymentCancelDetailExcelFile()");
            return destinationFile;
        }










        /// <summary>
        /// Writes a flat list of records under one customer-number heading, showing timestamp,
        /// activity, fleet, year, number, fuel type, user and office. The records are not grouped.
        /// They appear in the order given, starting at row 9.
        /// </summary>
        public String generateAccountWiseExcelFile(DateTime fromDate, DateTime toDate, ActivityLogDto[] activityLogDtos)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : generateAccountWiseExcelFile()");

            string dest = string.Empty;
            string timeStamp = System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");

            string excelFolderName = Constants.ReportFolderPath.IRP.UserActivityPath + System.DateTime.Now.ToString("MM-dd-yyyy") + "/UserActivity//Excel/";
            string excelFileName = "Summary_CustomerWise_" + timeStamp;
            excelFileName = appUtil.getReportFileName(excelFileName, CredentialFileSuffix.XLS, "User");
            String destinationFile = null;
            
            try
            {


                //Excel file generating
                ExcelFileUtility excelFileUtility = new ExcelFileUtility("IRP");

                excelFileUtility.InitializeSheet("User Activity", true);


                BaseExcelFileUtility.CustomFont headercellFont = new BaseExcelFileUtility.CustomFont();
                headercellFont.Bold = false;
                headercellFont.FontName = "Arial";
                headercellFont.FontSize = 10;

                BaseExcelFileUtility.CustomCellFormat headercellFormat = new BaseExcelFileUtility.CustomCellFormat();
                headercellFormat.Border= BaseExcelFileUtility.CellBorder.Bottom;

                //Heading
                excelFileUtility.mergeCell(0, 0, 0, 7);
                excelFileUtility.getCell(0, 0);
                excelFileUtility.setCellValue("INTERNATIONAL REGISTRATION PLAN");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(1, 0, 1, 7);
                excelFileUtility.getCell(1, 0);
                excelFileUtility.setCellValue("MOTOR CARRIER SERVICES");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(2, 0, 2, 7);
                excelFileUtility.getCell(2, 0);
                excelFileUtility.setCellValue("USER ACTIVITY");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(3, 0, 3, 7);
                excelFileUtility.getCell(3, 0);
                excelFileUtility.setCellValue("DETAILS BY CUSTOMER REPORT");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(4, 0, 4, 7);
                excelFileUtility.getCell(4, 0);
                excelFileUtility.setCellValue("FROM " + StringUtil.DateToString(fromDate) + " TO " + StringUtil.DateToString(toDate));
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(5, 0, 5, 7);
                excelFileUtility.getCell(5, 0);
                excelFileUtility.setCellValue("Run Date: " + StringUtil.DateToString(DateTime.Now.Date));
                excelFileUtility.setHeaderStyle();

                excelFileUtility.getCell(7, 0);
                excelFileUtility.setCellValue("CUSTOMER NO.:");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(7, 1);
                // The heading takes its customer number from the first record only, so an empty
                // array throws IndexOutOfRangeException, which the catch wraps. Records for other
                // accounts are still listed below, but under this first record's number.
                excelFileUtility.setCellValue(activityLogDtos[0].getAccountNbr().ToString());
                excelFileUtility.setLableStyle();


                // Row 8 holds the column headers, one row below the customer-number line. There is
                // no per-office split, because the office ID is printed as the last column
                // instead.
                excelFileUtility.getCell(8, 0);
                excelFileUtility.setCellValue("TIMESTAMP");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(8, 1);
                excelFileUtility.setCellValue("USER ACTIVITY");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(8, 2);
                excelFileUtility.setCellValue("FLEET NO.");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(8, 3);
                excelFileUtility.setCellValue("EXP YEAR / RETURN YEAR");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(8, 4);
                excelFileUtility.setCellValue("SUPP NO./AMEND NO./RETURN QTR");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(8, 5);
                excelFileUtility.setCellValue("FUEL TYPE");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(8, 6);
                excelFileUtility.setCellValue("USER ID");
                excelFileUtility.setLableStyle();
                excelFileUtility.getCell(8, 7);
                excelFileUtility.setCellValue("OFFICE ID");
                excelFileUtility.setLableStyle();

		        // Data starts at row 9, right under the headers. The cursor moves down exactly one
		        // row per record, with no gaps and no totals row.
		        int i = 9;
                foreach (ActivityLogDto acLog in activityLogDtos)
                {
                    excelFileUtility.getCell(i, 0);
                    excelFileUtility.setCellValue(acLog.getUserTimeStamp().ToString());
                    excelFileUtility.getCell(i, 1);
                    excelFileUtility.setCellValue(acLog.getActivityCode());
                    excelFileUtility.getCell(i, 2);
                    excelFileUtility.setCellValue(acLog.getFltNbr());
                    excelFileUtility.getCell(i, 3);
                    excelFileUtility.setCellValue(acLog.getFltExpCcYy());
                    excelFileUtility.getCell(i, 4);
                    excelFileUtility.setCellValue(acLog.getSuppNbr());
                    excelFileUtility.getCell(i, 5);
                    excelFileUtility.setCellValue(acLog.getFuelType().ToString());
                    excelFileUtility.getCell(i, 6);
                    excelFileUtility.setCellValue(acLog.getUserId().ToString());
                    excelFileUtility.getCell(i, 7);
                    excelFileUtility.setCellValue(acLog.getOfficeId().ToString());
                    i=i + 1;
                }
                excelFileUtility.setColumnWidth(0, 26);
                excelFileUtility.setColumnWidth(1, 26);
                excelFileUtility.setColumnWidth(2, 14);
                excelFileUtility.setColumnWidth(3, 10);
                excelFileUtility.setColumnWidth(4, 10);
                excelFileUtility.setColumnWidth(5, 13);
                excelFileUtility.setColumnWidth(6, 15);
                excelFileUtility.setColumnWidth(7, 15);

                // The path is built before the folder check, but the file is written only after
                // the folder is ensured to exist.
                destinationFile = excelFolderName + excelFileName;

                if (!System.IO.Directory.Exists(excelFolderName))
                {
                    System.IO.Directory.CreateDirectory(excelFolderName);
                }
                excelFileUtility.saveFile(destinationFile);

                Applogger.debug("Exiting ActivityLogServiceImpl : generateAccountWiseExcelFile()");
            }
            catch (Exception exp)
            {
                Applogger.fatal("Exception in ActivityLogServiceImpl : generateAccountWiseExcelFile():" + exp.Message, exp);
                throw new Exception("Exception in ActivityLogServiceImpl : generateAccountWiseExcelFile():" + exp.Message, exp);
            }

            Applogger.debug("Exiting ActivityLogServiceImpl : generateAccountWiseExcelFile()");
            return destinationFile;
        }



        /// <summary>
        /// Uses the same office-grouped layout and row trace as the detail report, under a
        /// different title and file name. The records passed in decide the content, so callers
        /// normally pass the result of getDetailsAdminOverride. userId, toPrint and printerName
        /// play no part in the output.
        /// </summary>
        public String generateAdminOverrideReportExcelFile(String userId, DateTime fromDate, DateTime toDate, ActivityLogDto[] activityLogDtos, Boolean toPrint, String printerName)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : generateAdminOverrideReportExcelFile()");

            string dest = string.Empty;
            string timeStamp = System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");

            string excelFolderName = Constants.ReportFolderPath.IRP.UserActivityPath + System.DateTime.Now.ToString("MM-dd-yyyy") + "/UserActivity//Excel/";
            string excelFileName="Summary_AdminOverride_" + timeStamp ;
            excelFileName = appUtil.getReportFileName(excelFileName, CredentialFileSuffix.XLS, "User");
            String destinationFile = null;

            try
            {
                // Groups by office ID text, keeping the input order within each office. An empty
                // array produces a headings-only file, and a null array fails here.
                Dictionary<String, List<ActivityLogDto>> acType = new Dictionary<String, List<ActivityLogDto>>();
                foreach (ActivityLogDto ad in activityLogDtos)
                {
                    if (acType.ContainsKey(ad.getOfficeId().ToString()))
                    {
                        List<ActivityLogDto> Lt = acType[ad.getOfficeId().ToString()];
                        Lt.Add(ad);
                    }
                    else
                    {
                        List<ActivityLogDto> Lt = new List<ActivityLogDto>();
                        Lt.Add(ad);
                        acType.Add(ad.getOfficeId().ToString(), Lt);
                    }
                }


                //Excel file generating
                ExcelFileUtility excelFileUtility = new ExcelFileUtility("IRP");

                excelFileUtility.InitializeSheet("User Activity", true);


                BaseExcelFileUtility.CustomFont headercellFont = new BaseExcelFileUtility.CustomFont();
                headercellFont.Bold = false;
                headercellFont.FontName = "Arial";
                headercellFont.FontSize = 10;

                BaseExcelFileUtility.CustomCellFormat headercellFormat = new BaseExcelFileUtility.CustomCellFormat();
                headercellFormat.Border= BaseExcelFileUtility.CellBorder.Bottom;

                //Heading
                excelFileUtility.mergeCell(0, 0, 0, 7);
                excelFileUtility.getCell(0, 0);
                excelFileUtility.setCellValue("INTERNATIONAL REGISTRATION PLAN");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(1, 0, 1, 7);
                excelFileUtility.getCell(1, 0);
                excelFileUtility.setCellValue("MOTOR CARRIER SERVICES");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(2, 0, 2, 7);
                excelFileUtility.getCell(2, 0);
                excelFileUtility.setCellValue("USER ACTIVITY");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(3, 0, 3, 7);
                excelFileUtility.getCell(3, 0);
                excelFileUtility.setCellValue("ADMINISTRATIVE OVERRIDE REPORT");
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(4, 0, 4, 7);
                excelFileUtility.getCell(4, 0);
                excelFileUtility.setCellValue("FROM " + StringUtil.DateToString(fromDate) + " TO " + StringUtil.DateToString(toDate));
                excelFileUtility.setHeaderStyle();
                excelFileUtility.mergeCell(5, 0, 5, 7);
                excelFileUtility.getCell(5, 0);
                excelFileUtility.setCellValue("Run Date: " + StringUtil.DateToString(DateTime.Now.Date));
                excelFileUtility.setHeaderStyle();

                // With one office of two records, the office label goes at row 7, the headers at 9
                // and the records at 10 and 11. The next office begins at row 12.
                int i = 6;
                foreach (KeyValuePair<String, List<ActivityLogDto>> kp in acType)
                {

                    excelFileUtility.mergeCell(i, 0, i, 7);
                    excelFileUtility.getCell(0, 7);
                    excelFileUtility.setCellValue("");
                    i=i+1;
                    excelFileUtility.getCell(i, 0);
                    excelFileUtility.setCellValue("OFFICE ID:" + kp.Key.ToString());
                    excelFileUtility.setLableStyle();
                    i=i + 1;
                    excelFileUtility.mergeCell(i, 0, i, 7);
                    excelFileUtility.getCell(0, 7);
                    excelFileUtility.setCellValue("");
                    excelFileUtility.getCell(i + 1, 0);
                    excelFileUtility.setCellValue("TIMESTAMP");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i + 1, 1);
                    excelFileUtility.setCellValue("USER ACTIVITY");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i + 1, 2);
                    excelFileUtility.setCellValue("CUSTOMER NO.");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i + 1, 3);
                    excelFileUtility.setCellValue("EXP YEAR / RETURN YEAR");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i + 1, 4);
                    excelFileUtility.setCellValue("SUPP NO./AMEND NO./RETURN QTR");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i + 1, 5);
                    excelFileUtility.setCellValue("FUEL TYPE");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i + 1, 6);
                    excelFileUtility.setCellValue("IP ADDRESS");
                    excelFileUtility.setLableStyle();
                    excelFileUtility.getCell(i + 1, 7);
                    excelFileUtility.setCellValue("USER ID");
                    excelFileUtility.setLableStyle();

                    i=i + 2;

                    foreach (ActivityLogDto acLog in kp.Value)
                    {
                        excelFileUtility.getCell(i, 0);
                        excelFileUtility.setCellValue(acLog.getUserTimeStamp().ToString());
                        excelFileUtility.getCell(i, 1);
                        excelFileUtility.setCellValue(acLog.getActivityCode());
                        excelFileUtility.getCell(i, 2);
                        excelFileUtility.setCellValue(acLog.getAccountNbr());
                        excelFileUtility.getCell(i, 3);
                        excelFileUtility.setCellValue(acLog.getFltExpCcYy());
                        excelFileUtility.getCell(i, 4);
                        excelFileUtility.setCellValue(acLog.getSuppNbr());
                        excelFileUtility.getCell(i, 5);
                        excelFileUtility.setCellValue(acLog.getFuelType().ToString());
                        excelFileUtility.getCell(i, 6);
                        excelFileUtility.setCellValue(acLog.getIpAddress().ToString());
                        excelFileUtility.getCell(i, 7);
                        excelFileUtility.setCellValue(acLog.getUserId().ToString());
                        i=i + 1;
                    }
                }
                excelFileUtility.setColumnWidth(0, 26);
                excelFileUtility.setColumnWidth(1, 26);
                excelFileUtility.setColumnWidth(2, 14);
                excelFileUtility.setColumnWidth(3, 10);
                excelFileUtility.setColumnWidth(4, 10);
                excelFileUtility.setColumnWidth(5, 13);
                excelFileUtility.setColumnWidth(6, 15);
                excelFileUtility.setColumnWidth(7, 15);
                if (!System.IO.Directory.Exists(excelFolderName))
                {
                    System.IO.Directory.CreateDirectory(excelFolderName);
                }
                destinationFile = excelFolderName + excelFileName;
                excelFileUtility.saveFile(destinationFile);

                Applogger.debug("Exiting ActivityLogServiceImpl : generateAdminOverrideReportExcelFile()");
            }
            catch (Exception exp)
            {
                Applogger.fatal("Exception in ActivityLogServiceImpl : generateAdminOverrideReportExcelFile():" + exp.Message, exp);
                throw new Exception("Exception in ActivityLogServiceImpl : generateAdminOverrideReportExcelFile():" + exp.Message, exp);
            }

            Applogger.debug("Exiting ActivityLogServiceImpl : generateAdminOverrideReportExcelFile()");
            return destinationFile;
        }


        /// <summary>
        /// Fixes the activity-code filter in this method instead of taking it from the caller, so
        /// every caller gets the same set of override codes. To change which overrides are
        /// reported, edit the array below.
        /// </summary>
        public ActivityLogDto[] getDetailsAdminOverride(String userId, DateTime fromDt, DateTime toDt)
        {
		    Applogger.debug("Entering ActivityLogServiceImpl : getDetailsAdminOverride()");
		    ActivityLogDto[] activityLogDtos = null;
		    try
		    {
			    // Ten literal codes are sent. Matching is done by the DAO, so spelling, spacing
			    // and punctuation must match the stored codes exactly.
			    activityLogDtos = _ActivityLogDao.getDetailsAdminOverride(userId, fromDt, toDt, new String[] { "CANCEL VEH - TEAR", "SUPP EFF DATE OVER", "OVERRIDE VEH PENALTY", "CVIEW/PRISM OVERRIDE", "OVERRIDE ADDRESS", "OVERRIDE DIST. TYPE", "OUTST. LIAB./DELINQ.", "BATCH BILLING RUNNG.", "DISTANCE EFF. YEAR", "OVRR ACC. CREATION" });
		    }
		    catch (Exception exp)
		    {
			    Applogger.fatal("Entering ActivityLogServiceImpl : getDetailsAdminOverride()"+exp.Message, exp);
			    throw new Exception("Error in ActivityLogServiceImpl:getDetailsAdminOverride() " + exp.Message, exp);
            }
            Applogger.debug("Entering ActivityLogServiceImpl : getDetailsAdminOverride()");
            return activityLogDtos;
        }

        /// <summary>
        /// Unlike getDetailsAdminOverride, this passes only one activity code, so the summary
        /// covers a narrower set of codes than the detail lookup. locId and appType are passed
        /// after the code array, in the order the DAO expects.
        /// </summary>
        public DataSet getSummaryAdminOverrideDetails(String userId, DateTime fromDt, DateTime toDt, String locId, String appType)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : getSummaryAdminOverrideDetails()");
            DataSet ds_Over = null; ;
            try
            {
                // A single-element array is built on each call. Add codes here if the summary
                // should cover more override types.
                String[] activityCode = { "CANCEL VEH - TEAR" };
                ds_Over = _ActivityLogDao.getSummaryAdminOverrideDetails(userId, fromDt, toDt, activityCode, locId, appType);
            }
            catch (Exception exp)
            {
                Applogger.fatal("Entering ActivityLogServiceImpl : getSummaryAdminOverrideDetails()" + exp.Message, exp);
                throw new Exception("Error in ActivityLogServiceImpl:getSummaryAdminOverrideDetails() " + exp.Message, exp);
            }
            Applogger.debug("Entering ActivityLogServiceImpl : getSummaryAdminOverrideDetails()");
            return ds_Over;
        }

        /// <summary>
        /// The paging values and count go straight to the DAO. totalCount is passed by ref, so the
        /// DAO sets the caller's total for the grid directly.
        /// </summary>
        public DataSet getUserIdForGrid(DateTime fromDt, DateTime toDt, String appType, string locationId, int currentIndex, String sortExpression, SortDirection sortDirection, int count, ref int totalCount)
        {
            Applogger.debug("Entering ActivityLogServiceImpl : getUserIdForGrid()");
            DataSet ds_Over = null; ;
            try
            {
                ds_Over = _ActivityLogDao.getUserIdForGrid(fromDt, toDt, appType, locationId, currentIndex, sortExpression, sortDirection, count, ref totalCount);
            }
            catch (Exception exp)
            {
                Applogger.fatal("Entering ActivityLogServiceImpl : getUserIdForGrid()" + exp.Message, exp);
                throw new Exception("Error in ActivityLogServiceImpl:getUserIdForGrid() " + exp.Message, exp);
            }
            Applogger.debug("Entering ActivityLogServiceImpl : getUserIdForGrid()");
            return ds_Over;
        }

        /// <summary>
        /// Returns a List, not an array, straight from the DAO. The caller supplies the activity
        /// codes, so this method does not choose which cancellations are included.
        /// </summary>
        public List<ActivityLogDto> getCancellationActForCview(DateTime fromDate, DateTime toDate, String[] cviewActCodes)
        {
			Applogger.debug("Entering ActivityLogServiceImpl : getCancellationActForCview()");
			List<ActivityLogDto> activityLogDtoList = null;
			try
			{
				activityLogDtoList = _ActivityLogDao.getCancellationActForCview(fromDate, toDate, cviewActCodes);
			}
			catch (Exception exp)
			{
				Applogger.fatal("Entering ActivityLogServiceImpl : getCancellationActForCview()" + exp.Message, exp);
				throw new Exception("Error in ActivityLogServiceImpl:getCancellationActForCview() " + exp.Message, exp);
			}
			Applogger.debug("Entering ActivityLogServiceImpl : getCancellationActForCview()");
			return activityLogDtoList;
		}

        /// <summary>
        /// Returns the DAO's value. The starting value is replaced on success, and a failure throws
        /// instead of returning it.
        /// </summary>
        public long  getUserActivityUid()
        {
        Applogger.debug("Entering ActivityLogServiceImpl : getUserActivityUid()");
        long tempUid = 1;
        try
        {
		    tempUid = _ActivityLogDao.getUserActivityUid();
        }
        catch (Exception exp)
        {
		    Applogger.fatal("Entering ActivityLogServiceImpl : getUserActivityUid()"+exp.Message, exp);
		    throw new Exception("Error in ActivityLogServiceImpl:getUserActivityUid() " + exp.Message, exp);
        }
        Applogger.debug("Entering ActivityLogServiceImpl : getUserActivityUid()");
        return tempUid;
        }

		/// <summary>
		/// Forwards all six filters to the DAO in the order received and returns the DataSet it
		/// produces. Which filters are optional is decided by the DAO.
		/// </summary>
		public DataSet  getActivityforAuditTracking(DateTime fromDate,
			DateTime toDate  ,
			int applicationNbr ,
			int accountNbr ,
			string auditorId ,
			string supervisorId)
        {
        Applogger.debug("Entering ActivityLogServiceImpl : getActivityforAuditTracking()");
        // Can be left unassigned here, because the catch always throws. The compiler's
        // definite-assignment rules therefore know the variable is set whenever the return is
        // reached.
        DataSet  dsMtcrAuditWfActivity;
        try
        {
        dsMtcrAuditWfActivity = _ActivityLogDao.getActivityforAuditTracking(fromDate, toDate, applicationNbr, accountNbr, auditorId, supervisorId);
        }
        catch (Exception exp)
        {
		    Applogger.fatal("Entering ActivityLogServiceImpl : getUserActivityUid()"+exp.Message, exp);
		    throw new Exception("Error in ActivityLogServiceImpl:getUserActivityUid() " + exp.Message, exp);
        }
        Applogger.debug("Entering ActivityLogServiceImpl : getActivityforAuditTracking()");
        return  dsMtcrAuditWfActivity;
        }
	}
}
