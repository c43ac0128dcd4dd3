/*
 * Builds three kinds of report files and returns the path of each file it writes. The first method
 * turns the first table of a DataSet into an Excel sheet of transaction vehicle details, with a
 * header row and one sheet row per data row. The other two methods load a DataSet from the Crystal
 * report schema file, fill its tables row by row, and export it to PDF through
 * appUtil.reportLoadAndExportToDisk. One PDF is a summary of a locking batch process and the other
 * is an audit assessment. Each method writes into a report folder that it creates when missing,
 * logs on entry and exit, and rethrows any failure wrapped in a new Exception that keeps the
 * original as its inner exception.
 */
using NPOI.HPSF;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Util;
using Constants = Utility.Standard.Util.Constants;
using IRPResource = Utility.Standard.Resources;
using IRPVo = Utility.Standard.Vo;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using Utility.Standard.Interface;


namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {

        /// <summary>
        /// Returns the full path of the saved workbook. When isAllUser is true the cash drawer user
        /// id is the first column; otherwise the cash drawer user is the last column. In both
        /// layouts the same ten payer, transaction and vehicle columns appear in the same order
        /// between them.
        /// </summary>
        public string generateTransactionVehicleDetailInExcelFormat(DataSet dsVehicleDetail, Boolean isAllUser)
        {
            logger.debug("Entering GenerateReport.generateTransactionVehicleDetailInExcelFormat() ");
            string ReportFilepath;
            // The folder is nested by date: first the full date as MM-dd-yyyy, then the
            // abbreviated month name, then the configured CMVFeeDistExcelFiles name. A report made
            // in March lands under the folder for that day and then one named "Mar". The file name
            // is appended only after the sheet is built.
            ReportFilepath = Constants.ReportFolderPath.Enterprise.TransactionInquiryVehicleByGLCodePath + System.DateTime.Now.ToString("MM-dd-yyyy") + "/" + System.DateTime.Now.ToString("MMM") + "/" + irpSettings.CMVFeeDistExcelFiles + "/";
            // The timestamp includes milliseconds, so two reports made in the same second get
            // different names.
            string ReportFileName = "Vehicle_Detail_EXCEL_" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff") + Constants.CredentialFileSuffix.XLS;

            // The folder is created before the try block, so a failure here reaches the caller
            // without the fatal log or the wrapping done in the catch.
            if (!Directory.Exists(ReportFilepath))
            {
                Directory.CreateDirectory(ReportFilepath);
            }

            try
            {
                // Only the first table is read. A DataSet with no tables throws here, inside the
                // try, so that error is logged and wrapped.
                DataTable dtTemp = dsVehicleDetail.Tables[0];
                ExcelFileUtility excelUtility = new ExcelFileUtility("Transaction Inquiry: Vehicle Detail");
                excelUtility.InitializeIRPSheet("VehicleDetail");

                // Cell formats: left-aligned text, right-aligned numbers with the Number2 format
                // for VIN and amount cells, and centred text for headers.
                BaseExcelFileUtility.CustomCellFormat styleDefaultLeft = new BaseExcelFileUtility.CustomCellFormat();
                styleDefaultLeft.HAlignment = BaseExcelFileUtility.HAlign.Left;
                styleDefaultLeft.VAlignment = BaseExcelFileUtility.VAlign.Center;

                BaseExcelFileUtility.CustomCellFormat styleDefaultRight = new BaseExcelFileUtility.CustomCellFormat();
                styleDefaultRight.HAlignment = BaseExcelFileUtility.HAlign.Right;
                styleDefaultRight.VAlignment = BaseExcelFileUtility.VAlign.Center;
                styleDefaultRight.DataFormat = BaseExcelFileUtility.CellDataFormat.Number2;

                BaseExcelFileUtility.CustomCellFormat headerStyle = new BaseExcelFileUtility.CustomCellFormat();
                headerStyle.HAlignment = BaseExcelFileUtility.HAlign.Center;
                headerStyle.VAlignment = BaseExcelFileUtility.VAlign.Center;
                headerStyle.DataFormat = BaseExcelFileUtility.CellDataFormat.Text;


                BaseExcelFileUtility.CustomFont styleDefaultFont = new BaseExcelFileUtility.CustomFont();
                styleDefaultFont.Bold = false;
                styleDefaultFont.FontName = "Arial";
                styleDefaultFont.FontSize = 10;

                BaseExcelFileUtility.CustomFont Excelfont_Details = new BaseExcelFileUtility.CustomFont();
                Excelfont_Details.Bold = false;
                Excelfont_Details.FontName = "Arial";
                Excelfont_Details.FontSize = 10;

                // font_Header is bold. It is used for the header row, for the all-user id cells
                // and for the VIN and amount cells of total rows.
                BaseExcelFileUtility.CustomFont font_Header = new BaseExcelFileUtility.CustomFont();
                font_Header.Bold = true;
                font_Header.FontName = "Arial";
                font_Header.FontSize = 10;

                BaseExcelFileUtility.CustomFont Excelfont_Title = new BaseExcelFileUtility.CustomFont();
                Excelfont_Title.Bold = true;
                Excelfont_Title.FontName = "Arial";
                Excelfont_Title.FontSize = 11;

                // Row 0 holds the headers, and data rows start at row 1 because reportRow is
                // incremented before each one is written.
                int reportRow = 0;

                // The two width sets are the same list shifted by one column, because the all-user
                // layout puts the user id in column 0 and pushes the other columns one place
                // right.
                if (!isAllUser)
                {
                    excelUtility.setColumnWidth(0, 17);
                    excelUtility.setColumnWidth(1, 15);
                    excelUtility.setColumnWidth(2, 12);
                    excelUtility.setColumnWidth(3, 12);
                    excelUtility.setColumnWidth(4, 55);
                    excelUtility.setColumnWidth(5, 24);
                    excelUtility.setColumnWidth(6, 37);
                    excelUtility.setColumnWidth(7, 22);
                    excelUtility.setColumnWidth(8, 19);
                    excelUtility.setColumnWidth(9, 19);
                    excelUtility.setColumnWidth(17, 20);
                }
                else
                {

                    excelUtility.setColumnWidth(0, 19);
                    excelUtility.setColumnWidth(1, 17);
                    excelUtility.setColumnWidth(2, 15);
                    excelUtility.setColumnWidth(3, 12);
                    excelUtility.setColumnWidth(4, 12);
                    excelUtility.setColumnWidth(5, 55);
                    excelUtility.setColumnWidth(6, 24);
                    excelUtility.setColumnWidth(7, 37);
                    excelUtility.setColumnWidth(8, 22);
                    excelUtility.setColumnWidth(9, 19);
                    excelUtility.setColumnWidth(10, 19);
                    excelUtility.setColumnWidth(18, 20);
                }


                // Each header cell is taken at reportColumn and then the counter moves on, so the
                // order of these blocks is the column order of the sheet.
                int reportColumn = 0;

                if (isAllUser)
                {
                    excelUtility.getCell(reportRow, reportColumn++);
                    excelUtility.setCellValue("Cash Drawer User Id");
                    excelUtility.setCellStyle(font_Header, headerStyle, true);
                }
                
                 // The payer header lands in column 0 in per-user mode and in column 1 in all-user
                 // mode, because the all-user block above has already advanced reportColumn.
                 excelUtility.getCell(reportRow,reportColumn++);
                excelUtility.setCellValue(IRPResource.AppResources.lblPayerCustomer);
                excelUtility.setCellStyle(font_Header, headerStyle, true);
                               

                excelUtility.getCell(reportRow,reportColumn++);
                excelUtility.setCellValue(IRPResource.AppResources.lblSuppNo);
                excelUtility.setCellStyle(font_Header, headerStyle, false);
                
                excelUtility.getCell(reportRow,reportColumn++);
                excelUtility.setCellValue(IRPResource.AppResources.lblInvoiceNo );
                excelUtility.setCellStyle(font_Header, headerStyle, false);

                excelUtility.getCell(reportRow,reportColumn++);
                excelUtility.setCellValue(IRPResource.AppResources.lblPaymentDate );
                excelUtility.setCellStyle(font_Header, headerStyle, false);
                                
                excelUtility.getCell(reportRow,reportColumn++);
                excelUtility.setCellValue(IRPResource.AppResources.lblPayerName );
                excelUtility.setCellStyle(font_Header, headerStyle, false);
                
                excelUtility.getCell(reportRow,reportColumn++);
                excelUtility.setCellValue(IRPResource.AppResources.lblTransDesc);
                excelUtility.setCellStyle(font_Header, headerStyle, false);
                
                excelUtility.getCell(reportRow,reportColumn++);
                excelUtility.setCellValue(IRPResource.AppResources.lblTransKey );
                excelUtility.setCellStyle(font_Header, headerStyle, false);

                excelUtility.getCell(reportRow,reportColumn++);
                excelUtility.setCellValue(IRPResource.AppResources.lblVehicleDescription );
                excelUtility.setCellStyle(font_Header, headerStyle, false);
                
                excelUtility.getCell(reportRow,reportColumn++);
                excelUtility.setCellValue(IRPResource.AppResources.lblVin);
                excelUtility.setCellStyle(font_Header, headerStyle, false);
                
                excelUtility.getCell(reportRow,reportColumn++);
                excelUtility.setCellValue(IRPResource.AppResources.lblTransactionTotal);
                excelUtility.setCellStyle(font_Header, headerStyle, false);

                // In per-user mode the cash drawer user header comes last, after the transaction
                // total.
                if (!isAllUser)
                {
                    excelUtility.getCell(reportRow,reportColumn++);
                    excelUtility.setCellValue("Cash Drawer User");
                    excelUtility.setCellStyle(font_Header, headerStyle, false);                    
                }
                

                // Each data row is written left to right through columnCounter, which restarts at
                // 0 for every row, so the order of the writes below must match the header order.
                foreach (DataRow dr in dtTemp.Rows)
                {
                    int columnCounter = 0;
                    bool containsTotal = false;

                    string cashDrawUser =  dr["CASH_DR_USER"].ToString().Trim();                    
                    // A blank TRANSACTION_TOTAL gives 0. Otherwise the first character of the
                    // untrimmed text is dropped before conversion, so a value such as "$12.50"
                    // becomes 12.50.
                    decimal transactionAmt = dr["TRANSACTION_TOTAL"].ToString().Trim() == string.Empty ? 0 : StringUtil.ConvertToDecimal(dr["TRANSACTION_TOTAL"].ToString().Substring(1).ToString());
                    reportRow++;

                    
                    // In all-user mode the user id is written only when it is non-empty. Otherwise
                    // column 0 of this row is left unwritten.
                    if (isAllUser && cashDrawUser != string.Empty)
                    {
                        excelUtility.getCell(reportRow, columnCounter++);
                        excelUtility.setCellValue(cashDrawUser);
                        excelUtility.setCellStyle(font_Header, headerStyle, true);
                    }


                    // When Payer_CAN converts to 0, the payer, supplement and invoice cells are
                    // written as empty strings instead of numbers.
                    if (StringUtil.ConvertToInt(dr["Payer_CAN"].ToString()) == 0)
                    {
                        // This skip moves the three blank cells to column 1 onward, under their
                        // headers, when the all-user id cell was not written.
                        if (isAllUser && cashDrawUser == string.Empty)
                            columnCounter++;
                        excelUtility.getCell(reportRow, columnCounter++);
                        excelUtility.setCellValue(string.Empty);
                        excelUtility.setCellStyle(styleDefaultFont, styleDefaultLeft, true);

                        excelUtility.getCell(reportRow, columnCounter++);
                        excelUtility.setCellValue(string.Empty);
                        excelUtility.setCellStyle(styleDefaultFont, styleDefaultLeft, false);

                        excelUtility.getCell(reportRow, columnCounter++);
                        excelUtility.setCellValue(string.Empty);
                        excelUtility.setCellStyle(styleDefaultFont, styleDefaultLeft, false);
                    }
                    else
                    {
                        excelUtility.getCell(reportRow, columnCounter++);
                        // The payer and invoice numbers are written as integers. The supplement
                        // number is written as text padded to three digits.
                        excelUtility.setCellValue(StringUtil.ConvertToInt(dr["Payer_CAN"].ToString()));
                        excelUtility.setCellStyle(styleDefaultFont, styleDefaultLeft, true);                                           
                        
                        excelUtility.getCell(reportRow, columnCounter++);
                        // The "000" format pads the supplement number, so 7 becomes "007".
                        excelUtility.setCellValue(StringUtil.ConvertToInt(dr["SUP_NBR"].ToString()).ToString("000"));
                        excelUtility.setCellStyle(styleDefaultFont, styleDefaultLeft, false);

                        excelUtility.getCell(reportRow, columnCounter++);
                        excelUtility.setCellValue(StringUtil.ConvertToInt(dr["INV_NBR"].ToString()));
                        excelUtility.setCellStyle(styleDefaultFont, styleDefaultLeft, false);

                    }

                    excelUtility.getCell(reportRow, columnCounter++);
                    // The date, name, description, key and vehicle description values are passed
                    // through as the raw column objects.
                    excelUtility.setCellValue(dr["PAY_DT"]);
                    excelUtility.setCellStyle(styleDefaultFont, styleDefaultLeft, false);

                    excelUtility.getCell(reportRow, columnCounter++);
                    excelUtility.setCellValue(dr["PAY_NAME"]);
                    excelUtility.setCellStyle(styleDefaultFont, styleDefaultLeft, false);

                    excelUtility.getCell(reportRow, columnCounter++);
                    excelUtility.setCellValue(dr["TRANSACTION_DESC"]);
                    excelUtility.setCellStyle(styleDefaultFont, styleDefaultLeft, false);

                    excelUtility.getCell(reportRow, columnCounter++);
                    excelUtility.setCellValue(dr["TRANSACTION_KEY"]);
                    excelUtility.setCellStyle(styleDefaultFont, styleDefaultLeft, false);
                    
                    excelUtility.getCell(reportRow, columnCounter++);
                    excelUtility.setCellValue(dr["VEH_DESC"]);
                    excelUtility.setCellStyle(styleDefaultFont, styleDefaultLeft, false);


                    if (!containsTotal)
                    {
                        // A row whose VIN text contains "User Transaction Total" or "Grand
                        // Transaction Total" is a total row. Its label and amount use the bold
                        // header font, and both branches right-align them with the Number2 format.
                        if (dr["VIN"].ToString().Contains("User Transaction Total") || dr["VIN"].ToString().Contains("Grand Transaction Total"))
                        {
                            excelUtility.getCell(reportRow, columnCounter++);
                            excelUtility.setCellValue(dr["VIN"]);
                            excelUtility.setCellStyle(font_Header, styleDefaultRight, true);

                            excelUtility.getCell(reportRow, columnCounter++);
                            excelUtility.setCellValue(transactionAmt);
                            excelUtility.setCellStyle(font_Header, styleDefaultRight, false);
                        }
                        else
                        {
                            excelUtility.getCell(reportRow, columnCounter++);
                            excelUtility.setCellValue(dr["VIN"]);
                            excelUtility.setCellStyle(styleDefaultFont, styleDefaultRight, false);

                            excelUtility.getCell(reportRow, columnCounter++);
                            excelUtility.setCellValue(transactionAmt);
                            excelUtility.setCellStyle(styleDefaultFont, styleDefaultRight, true);
                        }

                        
                        // Per-user mode ends each row with the cash drawer user, matching the last
                        // header.
                        if (!isAllUser)
                        {
                            excelUtility.getCell(reportRow, columnCounter++);                            
                            excelUtility.setCellValue(dr["CASH_DR_USER"]);
                            excelUtility.setCellStyle(styleDefaultFont, styleDefaultLeft, true);
                        }



                    }
                    else
                    {

                        // This branch writes blank VIN and amount cells, plus a blank user cell in
                        // per-user mode, so the row has the same width as rows from the branch
                        // above.
                        excelUtility.getCell(reportRow, columnCounter++);
                        excelUtility.setCellValue(string.Empty);
                        excelUtility.setCellStyle(font_Header, styleDefaultLeft, true);

                        excelUtility.getCell(reportRow, columnCounter++);
                        excelUtility.setCellValue(string.Empty);
                        excelUtility.setCellStyle(font_Header, styleDefaultRight, false);

                        if (!isAllUser)
                        {
                            excelUtility.getCell(reportRow, columnCounter++);
                            excelUtility.setCellValue(string.Empty);
                            excelUtility.setCellStyle(styleDefaultFont, styleDefaultLeft, true);
                        }
                    }                                        
                }

                // Until now ReportFilepath held only the folder. The file name is joined to it
                // here, and the full path is both the save target and the return value.
                ReportFilepath = ReportFilepath + ReportFileName;
                excelUtility.saveFile(ReportFilepath);
                logger.debug("Exiting GenerateReport.generateTransactionVehicleDetailInExcelFormat() ");

                return ReportFilepath;

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateTransactionVehicleDetailInExcelFormat()" + ex.Message, ex);
                // The new message joins a fixed prefix to the original message, and the original
                // exception is kept as the inner exception.
                throw new Exception("Error in executing GenerateReport:generateTransactionVehicleDetailInExcelFormat()" + ex.Message, ex);
            }
        }

        
    
        /// <summary>
        /// Of each tuple only Item1 (the supplement), Item4 (the status code), Item6 and Item7 are
        /// read. One ReportInfo row carries the watermark and batchProcessType, and each tuple adds
        /// one FleetInfo row. The PDF goes to a dated folder, and its path is returned.
        /// </summary>
        public string summaryreportForLockingBatchProcess(List<Tuple<Utility.Standard.Dto.IRP.SupplementDto, string, string, string, string, string, string>> commonReportDtos, SessionContext context, string batchProcessType)
        {
            logger.debug("Entering GenerateReport.summaryreportForLockingBatchProcess()");
            DataSet dsSuspension = new DataSet();
            // The schema is read before the try block, so a missing or invalid schema file is not
            // logged or wrapped here.
            dsSuspension.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            string filePath = "";
            try
            {
                
                DataTable dtReportInfo = dsSuspension.Tables["ReportInfo"];
                DataTable dtLockingWarningSummaryReport = dsSuspension.Tables["FleetInfo"];

                DataRow drReportInfo = dtReportInfo.NewRow();
                string WaterMarkTxt = "";
                WaterMarkTxt = irpSettings.WaterMarkTxt;
                drReportInfo["watermark"] = WaterMarkTxt;
                // Key1 carries batchProcessType into the report, and the same value also begins
                // the file name.
                drReportInfo["Key1"] = batchProcessType;
                dtReportInfo.Rows.Add(drReportInfo);

                // An empty list still adds one blank FleetInfo row, so the exported report always
                // has a row to render.
                if (commonReportDtos.Count == 0)
                {
                    DataRow drLockingWarningSummaryReport = dtLockingWarningSummaryReport.NewRow();
                    dtLockingWarningSummaryReport.Rows.Add(drLockingWarningSummaryReport);
                }

                foreach (Tuple<Utility.Standard.Dto.IRP.SupplementDto, string, string, string, string, string, string> commonReportDto in commonReportDtos)
                {
                    DataRow drLockingWarningSummaryReport = dtLockingWarningSummaryReport.NewRow();

                    drLockingWarningSummaryReport["Can"] = commonReportDto.Item1.AccountNbr;
                    // RegYear is the fleet expiry as a two-digit month and a four-digit year, so
                    // month 3 of year 2024 gives "03/2024".
                    drLockingWarningSummaryReport["RegYear"] = commonReportDto.Item1.FltExpMm.ToString("00") + "/" + commonReportDto.Item1.FltExpCcYy.ToString("0000");
                    drLockingWarningSummaryReport["FleetNo"] = commonReportDto.Item1.FltNbr.ToString("000");
                    // The SuppCreateDate column receives the supplement number padded to three
                    // digits, not a date.
                    drLockingWarningSummaryReport["SuppCreateDate"] = commonReportDto.Item1.SuppNbr.ToString("000");
                    // Name1 and DBAName both receive Item7, and Name2 receives Item6.
                    drLockingWarningSummaryReport["Name1"] = commonReportDto.Item7;
                    drLockingWarningSummaryReport["Name2"] = commonReportDto.Item6; // Name2
                    // Only the exact code "W" gives "Warned Accounts". Any other value, null
                    // included, gives "Locked Accounts".
                    drLockingWarningSummaryReport["FleetStatus"] = commonReportDto.Item4 == "W" ? "Warned Accounts" : "Locked Accounts"; // fleet status
                    drLockingWarningSummaryReport["DBAName"] = commonReportDto.Item7; // dbaname

                    dtLockingWarningSummaryReport.Rows.Add(drLockingWarningSummaryReport);
                }

                // Files for one day share a folder named with that day's MM-dd-yyyy date.
                string FilePath = Constants.ReportFolderPath.IRP.SuspensionFile + System.DateTime.Now.ToString("MM-dd-yyyy") + "/";
                if (!Directory.Exists(FilePath))
                {
                    Directory.CreateDirectory(FilePath);
                }
                // The base name is the batch type plus a millisecond timestamp.
                // appUtil.getReportFileName then combines it with the PDF suffix and the session
                // user id, and the result is joined to the dated folder.
                string SummaryReportFilename = batchProcessType + "_" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
                SummaryReportFilename = appUtil.getReportFileName(SummaryReportFilename, Constants.CredentialFileSuffix.PDF, context.getUserId());
                filePath = FilePath + SummaryReportFilename;
                appUtil.reportLoadAndExportToDisk(false, false, Utility.Standard.Util.Constants.Urls.CrystalRepots.LockingProcessSummary, dsSuspension,
                    string.Empty, string.Empty, filePath, false, IRPVo.ExportFormatType.PortableDocFormat,null,null);

                string emailStatus = string.Empty;

                // elecDelType is a member of the class and is not set in this method. The
                // comparison ignores case, and the emailStatus output is not used afterwards.
                if (StringUtil.equalsIgnoreCase(elecDelType, "P"))
                {
                    _serviceUtil.ShowOrPrintReport("", "", elecDelType, "", out emailStatus, context);
                }
                logger.debug("Exiting GenerateReport.summaryreportForLockingBatchProcess()");
                return filePath;

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.summaryreportForLockingBatchProcess():" + ex);
                throw new Exception("Exception in GenerateReport.summaryreportForLockingBatchProcess():" + ex.Message, ex);
            }
            finally
            {

            }
        }

        /// <summary>
        /// Builds an audit assessment PDF for the fleet and correction held in the session, across
        /// the corrections in correctionDtosMultipleYears when that list is given. The path of the
        /// PDF is returned, and its page count is added to totalNoOfPage, so a caller can keep a
        /// running total over several calls.
        /// </summary>
        public string getAuditAssessment(SessionContext context, List<Utility.Standard.Dto.Errorcorrection.CorrectionDto> correctionDtosMultipleYears, ref int totalNoOfPage)
        {
            logger.debug("Entering in GenerateReport.getAuditAssessment()");
            string ReportFilepath = string.Empty;
            string path = string.Empty;
            bool isOfficial = false;

            try
            {
                path = Constants.ReportFolderPath.IRP.AuditAssessmentReportFilepath;
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                
                // The context is read here before any null check, so a null context fails at this
                // line and the error is wrapped by the catch.
                Utility.Standard.Dto.IRP.FleetDto fleetDto = _fleetDao.fetchFleet(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm());
                // The "M" address is tried first, and the "P" address is used when none is found.
                // If neither exists, the address lines are left empty further down.
                Utility.Standard.Dto.IRP.AddressDto addressDto = _addressDao.getAddress(context.getAccountNumber(), "M", Utility.Standard.Dto.Enterprise.EntClientDto.APP_IRP, context.getFleetNumber(), context.getFleetExpCcYy());
				if (addressDto == null)
					addressDto = _addressDao.getAddress(context.getAccountNumber(), "P", Utility.Standard.Dto.Enterprise.EntClientDto.APP_IRP, context.getFleetNumber(), context.getFleetExpCcYy());
				Utility.Standard.Dto.Errorcorrection.CorrectionDto correctionDto = _iAuditBillingQueryService.get(context.getAccountNumber(), context.getFleetNumber(), context.getFleetExpCcYy(), context.getFleetExpMm(), context.getCorUid());
                
                // A null correctionDto throws here and is wrapped by the catch.
                isOfficial = correctionDto.AuditApprovalF == "Y";

                // The report is official only if the current correction is approved and, when a
                // non-empty list is given, every entry in it is approved. For example, with three
                // entries of which two have AuditApprovalF "Y", the count 2 is not 3, so the
                // report is initial. A null or empty list leaves the current correction's flag as
                // the only test.
                if (isOfficial)
                {

                    if (correctionDtosMultipleYears != null && correctionDtosMultipleYears.Count > 0)
                    {
                        int conFltApproveCount = (from a in correctionDtosMultipleYears where a.AuditApprovalF == "Y" select a.AuditApprovalF).Count();
                        if (conFltApproveCount == correctionDtosMultipleYears.Count)
                        {
                            isOfficial = true;
                        }
                        else
                        {
                            isOfficial = false;
                        }

                    }

                }


                string FltApprovedDate = StringUtil.DateToString(fleetDto.FltEffDate);
                // The expiry date is built from the fleet's year, month and day. An impossible
                // combination such as day 31 of month 2 throws, and the catch wraps the error.
                string FltExpDate = StringUtil.DateToString(new DateTime(((int)fleetDto.FltExpYear), ((int)fleetDto.FltExpMonth), ((int)fleetDto.FltExpDay)));

                // When a list is given, the effective date comes from the fleet of the first entry
                // and the expiry date from the fleet of the last entry, in list order. If an end
                // entry is the current correction (same CorUid), the session fleet's date computed
                // above is kept.
                if (correctionDtosMultipleYears != null && correctionDtosMultipleYears.Count > 0)
                {
                    Utility.Standard.Dto.Errorcorrection.CorrectionDto firstRecord = correctionDtosMultipleYears[0];
                    Utility.Standard.Dto.Errorcorrection.CorrectionDto lastRecord = correctionDtosMultipleYears[correctionDtosMultipleYears.Count - 1];

                    if (firstRecord.CorUid != correctionDto.CorUid)
                    {
                        Utility.Standard.Dto.IRP.FleetDto fleetDto1 = _fleetDao.fetchFleet(firstRecord.AccountNo, firstRecord.FleetNo, firstRecord.FltExpYear, firstRecord.FltExpMonth);
                        FltApprovedDate = StringUtil.DateToString(fleetDto1.FltEffDate);
                    }
                    if (lastRecord.CorUid != correctionDto.CorUid)
                    {
                        Utility.Standard.Dto.IRP.FleetDto fleetDto1 = _fleetDao.fetchFleet(lastRecord.AccountNo, lastRecord.FleetNo, lastRecord.FltExpYear, lastRecord.FltExpMonth);
                        FltExpDate = StringUtil.DateToString(new DateTime(((int)fleetDto1.FltExpYear), ((int)fleetDto1.FltExpMonth), ((int)fleetDto1.FltExpDay)));
                    }

                }

                string reportName = isOfficial ? "Official_Audit_Assessment" : "Initial_Audit_Assessment";
                // The timestamp stops at seconds and uses hyphens, so two assessments of the same
                // kind made in the same second share a base name before getReportFileName is
                // applied.
                ReportFilepath = path + reportName + "_" + DateTime.Now.ToString("MM-dd-yyyy-HH-mm-ss");
                ReportFilepath = appUtil.getReportFileName(ReportFilepath, Constants.CredentialFileSuffix.PDF, context == null ? "" : context.getUserId());

                // If neither address was found, all three lines are empty. The third line is the
                // city, the jurisdiction and the ZIP code as converted for that jurisdiction,
                // separated by spaces.
                string address1 = addressDto == null ? string.Empty : addressDto.Line1;
                string address2 = addressDto == null ? string.Empty : addressDto.Line2;
                string address3 = addressDto == null ? string.Empty : addressDto.CityDesc + " " + addressDto.JUR + " " + appUtil.convertZipCode(addressDto.ZIP, addressDto.JUR);
                string nongoodcataylatdbaname = fleetDto.RegistrantName;

                DataSet dsskedmas = new DataSet();
                // The same schema file is read as in the summary report, but its path is resolved
                // with getPhysicalPath instead of getServerMapPathForAsync.
                dsskedmas.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                DataTable accountInfo = dsskedmas.Tables["AccountInfo"];
                DataTable fleetInfo = dsskedmas.Tables["FleetInfo"];
                DataTable InvoiceInfo = dsskedmas.Tables["InvoiceInfo"];
                DataTable ReportInfo = dsskedmas.Tables["ReportInfo"];

                DataRow account_row = null;
                DataRow fleet_row = null;
                DataRow invoice_row = null;
                DataRow ReportInfo_row = null;

                ReportInfo_row = ReportInfo.NewRow();
                ReportInfo_row["watermark"] = irpSettings.WaterMarkTxt;
                ReportInfo.Rows.Add(ReportInfo_row);

                account_row = accountInfo.NewRow();
                account_row["AccountInfoCan"] = fleetDto.getAccountNbr();
                account_row["MailingAddr1"] = address1;
                account_row["MailingAddr2"] = address2;
                account_row["MailingAddr3"] = address3;
                // The OwnerName column receives the case number of the current correction.
                account_row["OwnerName"] = correctionDto.getCaseNbr();
                account_row["Name1"] = nongoodcataylatdbaname;
                // The account row and every invoice row carry Key1 "1", so they all share one key
                // value.
                account_row["Key1"] = "1";
                accountInfo.Rows.Add(account_row);

                // Exactly one fleet row is added, and it holds the date range chosen above.
                fleet_row = fleetInfo.NewRow();
                fleet_row["RegName"] = nongoodcataylatdbaname;
                fleet_row["FleetNo"] = fleetDto.getFleetNbr().ToString("000");
                fleet_row["FleetEffDt"] = FltApprovedDate;
                fleet_row["FleetExpDt"] = FltExpDate;
                fleetInfo.Rows.Add(fleet_row);

                // Like the checks above, this loop treats a null correctionDtosMultipleYears as
                // empty.
                for(int i = 0; correctionDtosMultipleYears != null && i < correctionDtosMultipleYears.Count; i++)
                {
                    // Each entry needs three lookups: its supplement by its correction supplement
                    // number, the invoice named by that supplement's InvoiceNbrInd, and the
                    // entry's own fleet. A null result from any of them throws and is wrapped by
                    // the catch.
                    Utility.Standard.Dto.IRP.SupplementDto supplementDto = _supplementDao.getSupplement(correctionDtosMultipleYears[i].AccountNo, correctionDtosMultipleYears[i].FleetNo, correctionDtosMultipleYears[i].FltExpYear, correctionDtosMultipleYears[i].FltExpMonth, correctionDtosMultipleYears[i].getCorSuppNbr());
                    Utility.Standard.Dto.Enterprise.EntInvoiceDto entInvoiceDto = _entInvoiceDao.fetchInvDtls(supplementDto.InvoiceNbrInd,string.Empty);
                    Utility.Standard.Dto.IRP.FleetDto fleetDtoAudit = _fleetDao.fetchFleet(correctionDtosMultipleYears[i].AccountNo, correctionDtosMultipleYears[i].FleetNo, correctionDtosMultipleYears[i].FltExpYear, correctionDtosMultipleYears[i].FltExpMonth);



                    invoice_row = InvoiceInfo.NewRow();
                    invoice_row["InvoiceNo"] = entInvoiceDto.InvoiceNo;
                    invoice_row["Processor"] = fleetDtoAudit.RegistrantName;
                    // For example, account 12345, fleet 7 and expiry month 3 of year 2024 give
                    // "Acct. 12345, Flt. 007, Flt. Exp. 03/2024".
                    invoice_row["Payer"] = "Acct. " + fleetDtoAudit.AccountNbr.ToString() + ", Flt. " +
                        StringUtil.leftPad(fleetDtoAudit.FleetNbr.ToString(), 3, '0') +
                        ", Flt. Exp. " +
                        StringUtil.leftPad(fleetDtoAudit.FltExpMonth.ToString(), 2, '0') + "/" + fleetDtoAudit.FltExpYear.ToString();
                    // A negative amount due is shown as its absolute value in parentheses, so
                    // -25.50 is formatted as 25.50 and then wrapped as "(...)". Zero and positive
                    // amounts are formatted as they are.
                    invoice_row["Hst"] = entInvoiceDto.InvoiceAmtDueUsd < 0 ? "(" + StringUtil.amtToString(Math.Abs(entInvoiceDto.InvoiceAmtDueUsd), true) + ")" : StringUtil.amtToString(entInvoiceDto.InvoiceAmtDueUsd, true);
                    invoice_row["Key1"] = "1";
                    InvoiceInfo.Rows.Add(invoice_row);


                }
                string layoutName = string.Empty;
                // The layout follows the same isOfficial flag that chose the file name prefix, so
                // an official layout is always saved under an "Official_Audit_Assessment" name.
                if(isOfficial)
                    layoutName = Constants.Urls.CrystalRepots.AuditAssessment_Official;
                else                
                layoutName = Constants.Urls.CrystalRepots.AuditAssessment_Initial;

                appUtil.reportLoadAndExportToDisk(false, false, layoutName, dsskedmas, string.Empty, string.Empty, ReportFilepath, false, IRPVo.ExportFormatType.PortableDocFormat,null,null);
                
                // A page count of -1 is not added, so totalNoOfPage keeps its previous value when
                // the count is not available.
                int currentReportNoOfPages = Utility.Standard.Dto.IRP.XmlFileUtility.getNoOfPagesOfPdfReport(ReportFilepath);
                if (currentReportNoOfPages != -1)
                {
                    totalNoOfPage = totalNoOfPage + currentReportNoOfPages;
                }

            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.getAuditAssessment()" + ex.Message, ex);
                throw new Exception("Error in GenerateReport.getAuditAssessment() " + ex.Message, ex);
            }
            finally
            {

            }

            logger.debug("Exiting in GenerateReport.getAuditAssessment()");
            // This return runs only when no exception occurred, because the catch always rethrows.
            return ReportFilepath;
        }

    }
}
