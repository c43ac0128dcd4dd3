/*
 * Builds an Excel workbook that audits carriers for a given fleet expiration year and saves it
 * under the configured carrier report folder, returning the full path of the saved file.
 * generateCarrierReport reads carrier rows through _fleetDao and groups them by account and fleet
 * number. It lays out a run date, title lines and an 18-column header through ExcelFileUtility,
 * then writes one data row per group. Each row puts mileage and counts for the given year and the
 * two years before it side by side. Fleet status and fleet type codes become text through
 * _codeTableDao and _iCodeTableQueryService, and any failure is logged and rethrown wrapped.
 */
using System;
using System.Linq;
using System.Data;
using IRPDataLayer.Standard.Dao;
using GenDataLayer.Standard.Dao;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Interface;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {     


        public string generateCarrierReport(short fleetExpyr,ref bool isDataFound, SessionContext context)
        {
            // Logged before any work so a failure further down can be matched to this call in the
            // log.
            logger.debug("Entering GenerateReport.generateCarrierReport() ");
            // Holds the status text for the current row only; each group overwrites it before
            // columns 0 to 17 are written.
            string FleetStatDescription = ""; 
            // Starts as the folder path and becomes the full file path just before saving. That is
            // the value returned, so on success the caller gets the complete file location, not
            // the folder.
            string carrierReportFolderpath = ""; 
           // This starting value is not used, because rowNum is reassigned to the row below the
           // column headers before any data row is written.
           int rowNum = 2;

            try
            {
                // The folder comes from a constant and is later joined to the file name by plain
                // string concatenation. The constant therefore needs its trailing separator for
                // the file to land inside the folder.
                carrierReportFolderpath = Constants.ReportFolderPath.IRP.CarrierReportExcelFiels;
                // The timestamp goes down to seconds, so two reports started in the same second
                // get the same file name.
                string fileName = "Audit Carrier Report_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".xls";
                // Directory.CreateDirectory also creates any missing parent folders, so a fresh
                // deployment needs no folder setup before the first report.
                if (!System.IO.Directory.Exists(carrierReportFolderpath))
                {
                    System.IO.Directory.CreateDirectory(carrierReportFolderpath);
                }

                 // Rows are sorted by account then fleet before grouping. LINQ GroupBy keeps
                 // groups in the order their keys first appear, so the sheet lists accounts
                 // ascending and fleets ascending within each account.
                 var carrierPrepasslst =_fleetDao.getCarrierReportdetail(fleetExpyr).OrderBy(x => x.AccountNbr).ThenBy(x => x.FleetNbr).ToList();
                 var carrierPrepasslstGrouped = carrierPrepasslst.GroupBy(a => new { a.AccountNbr, a.FleetNbr });

                // isDataFound is only ever set to true here and is never set to false. The caller
                // must start it at false to tell an empty report from one with data.
                if (carrierPrepasslst.Count > 0)
                {
                    isDataFound = true;
                }

              
                // The fleet status code table is loaded once and searched per row at the status
                // lookup below, rather than queried for every group.
                var CodeTablelst = _codeTableDao.getAllFromCodeTable("FLTSTS");

                // Create a new instance of ExcelFileUtility
                ExcelFileUtility excelFileUtility = new ExcelFileUtility("IRP");
                // The workbook and its single sheet must exist before any column width or cell
                // call below, since all of them act on this excelFileUtility instance.
                excelFileUtility.InitializeIRPSheet("Audit Carrier Report");

                BaseExcelFileUtility.CustomCellFormat headerCellFormat = new BaseExcelFileUtility.CustomCellFormat();
                headerCellFormat.HAlignment = BaseExcelFileUtility.HAlign.Left;
                headerCellFormat.VAlignment = BaseExcelFileUtility.VAlign.Center;

                BaseExcelFileUtility.CustomCellFormat headerindCCellFormat = new BaseExcelFileUtility.CustomCellFormat();
                headerindCCellFormat.HAlignment = BaseExcelFileUtility.HAlign.Right;
                headerindCCellFormat.VAlignment = BaseExcelFileUtility.VAlign.Center;

                BaseExcelFileUtility.CustomFont regliteFont = new BaseExcelFileUtility.CustomFont();
                regliteFont.Bold = false;
                regliteFont.FontName = "Calibri";
                regliteFont.FontSize = 11;

                BaseExcelFileUtility.CustomFont boldFont = new BaseExcelFileUtility.CustomFont();
                boldFont.Bold = true;
                boldFont.FontName = "Calibri";
                boldFont.FontSize = 11;

                // Left-aligned despite its name; only the run date value uses it.
                BaseExcelFileUtility.CustomCellFormat cell0RightformatDate = new BaseExcelFileUtility.CustomCellFormat();
                cell0RightformatDate.HAlignment = BaseExcelFileUtility.HAlign.Left;
                cell0RightformatDate.VAlignment = BaseExcelFileUtility.VAlign.Center;

                // Right-aligned with integer data format; used for the run date label and also
                // applied after each title merge.
                BaseExcelFileUtility.CustomCellFormat cell0RightformatDate1 = new BaseExcelFileUtility.CustomCellFormat();
                cell0RightformatDate1.HAlignment = BaseExcelFileUtility.HAlign.Right;
                cell0RightformatDate1.VAlignment = BaseExcelFileUtility.VAlign.Center;
                cell0RightformatDate1.DataFormat = BaseExcelFileUtility.CellDataFormat.NumberInt;


                // Centered text format used for the merged title blocks.
                BaseExcelFileUtility.CustomCellFormat headINCFormat = new BaseExcelFileUtility.CustomCellFormat();
                headINCFormat.HAlignment = BaseExcelFileUtility.HAlign.Center;
                headINCFormat.VAlignment = BaseExcelFileUtility.VAlign.Center;
                headINCFormat.DataFormat = BaseExcelFileUtility.CellDataFormat.StringText;


                BaseExcelFileUtility.CustomFont headingFont = new BaseExcelFileUtility.CustomFont();
                headingFont.Bold = true;
                headingFont.FontName = "Arial";
                headingFont.FontSize = 14;

                BaseExcelFileUtility.CustomFont subheadingFontsz10 = new BaseExcelFileUtility.CustomFont();
                subheadingFontsz10.Bold = true;
                subheadingFontsz10.FontName = "Arial";
                subheadingFontsz10.FontSize = 10;


                // Same settings as subheadingFontsz10; only this instance is passed to
                // setCellStyle in this method.
                BaseExcelFileUtility.CustomFont subheadingFontsz10B = new BaseExcelFileUtility.CustomFont();
                subheadingFontsz10B.Bold = true;
                subheadingFontsz10B.FontName = "Arial";
                subheadingFontsz10B.FontSize = 10;

              
                // Widths are set for columns 0 to 17, one per header written below, so a new
                // column needs both a width and a header here.
                excelFileUtility.setColumnWidth(0, 12);
                excelFileUtility.setColumnWidth(1, 9);
                excelFileUtility.setColumnWidth(2, 14);
                excelFileUtility.setColumnWidth(3, 64);
                excelFileUtility.setColumnWidth(4, 46);
                excelFileUtility.setColumnWidth(5, 43);
                excelFileUtility.setColumnWidth(6, 19);
                excelFileUtility.setColumnWidth(7, 14);
                excelFileUtility.setColumnWidth(8, 12);
                excelFileUtility.setColumnWidth(9, 19);
                excelFileUtility.setColumnWidth(10, 35);
                excelFileUtility.setColumnWidth(11, 10);
                excelFileUtility.setColumnWidth(12, 9);
                excelFileUtility.setColumnWidth(13, 7);
                excelFileUtility.setColumnWidth(14, 9);
                excelFileUtility.setColumnWidth(15, 7);
                excelFileUtility.setColumnWidth(16, 9);
                excelFileUtility.setColumnWidth(17, 7);

                
                // cellRun is the row cursor for the heading area. With the title steps below it
                // moves 1, 3, optionally 5, then +3 and +4. Example: with the subtitle the report
                // title sits at row 8 and headers at row 12; without it they sit at rows 6 and 10.
                int cellRun = 1;
               // Add Report runDate lable and value
                excelFileUtility.getCell(cellRun, 9);
                // The run date label goes in column 9 and its value in column 10 of row 1, so it
                // sits above the right-hand part of the title blocks.
                excelFileUtility.setCellValue(AppResources.lblRunDate + ":");
                excelFileUtility.setCellStyle(subheadingFontsz10B, cell0RightformatDate1, true);

                excelFileUtility.getCell(cellRun, 10);
                excelFileUtility.setCellValue(DateTime.Today.ToString(Constants.DateFormat));
                excelFileUtility.setCellStyle(regliteFont, cell0RightformatDate, true);

              
                cellRun = cellRun + 2;
                // Add Report Title Line1
                excelFileUtility.getCell(cellRun, 3);
                excelFileUtility.setCellValue(AppResources.lblsynevel);
                // Each title block is merged over two rows and columns 3 to 9. That is why the
                // cursor always advances at least two rows between titles, since the merged areas
                // must not overlap.
                CellRangeAddress mergedCell13 = excelFileUtility.mergeCell(cellRun, 3, (cellRun + 1), 9);
                excelFileUtility.setCellStyleToMergedCell(mergedCell13, headingFont, headINCFormat, true);
                excelFileUtility.setCellStyle(subheadingFontsz10B, cell0RightformatDate1, true);
                

                // The second title line appears only in demo mode or when the base jurisdiction
                // matches one of the five listed codes. Otherwise the report title moves up two
                // rows.
                if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "DC", "CT", "AB", "BC"))
                {
                    cellRun = cellRun + 2;
                    // Add Report Title Line2
                    excelFileUtility.getCell(cellRun, 3);
                    excelFileUtility.setCellValue(AppResources.lblSubTitle);
                    CellRangeAddress mergedCell113 = excelFileUtility.mergeCell(cellRun, 3, (cellRun + 1), 9);
                    excelFileUtility.setCellStyleToMergedCell(mergedCell113, headingFont, headINCFormat, true);
                    excelFileUtility.setCellStyle(subheadingFontsz10B, cell0RightformatDate1, true);
                }

                // The +3 step leaves one empty row between the merged title above, which spans
                // cellRun and cellRun+1, and the report title.
                cellRun = cellRun + 3;
                // Add Report Title Line3
                
                excelFileUtility.getCell(cellRun, 3);
                excelFileUtility.setCellValue(AppResources.hdtcarrierReport);
                CellRangeAddress mergedCell12 = excelFileUtility.mergeCell(cellRun, 3, (cellRun + 1), 9);
                excelFileUtility.setCellStyleToMergedCell(mergedCell12, headingFont, headINCFormat, true);
                excelFileUtility.setCellStyle(subheadingFontsz10B, cell0RightformatDate1, true);

               
                // Add column headers

                cellRun = cellRun + 4;

                // Header text is fixed English, while the titles come from AppResources. The true
                // flag is passed only for column 0 of this row.
                excelFileUtility.getCell(cellRun, 0);
                excelFileUtility.setCellValue("Account No.");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, true);

                excelFileUtility.getCell(cellRun, 1);
                excelFileUtility.setCellValue("Fleet No.");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 2);
                excelFileUtility.setCellValue("FEIN");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 3);
                excelFileUtility.setCellValue("Legal Name");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 4);
                excelFileUtility.setCellValue("Operating As");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 5);
                excelFileUtility.setCellValue("Mailing Address");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 6);
                excelFileUtility.setCellValue("City");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 7);
                excelFileUtility.setCellValue("State");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 8);
                excelFileUtility.setCellValue("Zip");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 9);
                excelFileUtility.setCellValue("Fleet Status");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 10);
                excelFileUtility.setCellValue("Fleet Type");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 11);
                excelFileUtility.setCellValue("USDOT");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 12);
                excelFileUtility.setCellValue("Miles 1");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 13);
                excelFileUtility.setCellValue("Count 1");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 14);
                excelFileUtility.setCellValue("Miles 2");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 15);
                excelFileUtility.setCellValue("Count 2");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 16);
                excelFileUtility.setCellValue("Miles 3");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                excelFileUtility.getCell(cellRun, 17);
                excelFileUtility.setCellValue("Count 3");
                excelFileUtility.setCellStyle(boldFont, headerCellFormat, false);

                
                // Write data rows
                rowNum = cellRun + 1;
                // beginningofRow becomes true in the first group and is never cleared, so column 0
                // of every data row gets the same true flag as the header's first cell.
                var beginningofRow=false;
                // One iteration per account and fleet pair writes exactly one sheet row, however
                // many year records the pair has.
                foreach (var group in carrierPrepasslstGrouped)
                {
                    // Handle each group
                    var groupingcarrierPrepasslst = group.OrderByDescending(a => a.FltExpYear).ThenByDescending(a => a.FltExpMM).Cast<CarrierPrepassDto>().ToList();

                    // The arithmetic runs in int and is narrowed back to short. Example:
                    // fleetExpyr 2024 gives 2023 and 2022 for the second and third mileage
                    // columns.
                    short prevFltExpyr = (short)(fleetExpyr - 1);
                    short secPrevFltExpyr = (short)(fleetExpyr - 2);

                    //Groupping the records for the Primary account number and fleet number
                    CarrierPrepassDto dto = new CarrierPrepassDto();
                    // Index 0 always exists because GroupBy never produces an empty group.
                    dto.AccountNbr = groupingcarrierPrepasslst[0].AccountNbr;
                    dto.FleetNbr = groupingcarrierPrepasslst[0].FleetNbr;
                    dto.FleetStatus = groupingcarrierPrepasslst[0].FleetStatus;
                    dto.TinNbr = (groupingcarrierPrepasslst[0].TinNbr);
                    
                    dto.DBA = groupingcarrierPrepasslst[0].DBA;
                    dto.Line1 = groupingcarrierPrepasslst[0].Line1;
                    dto.Line2 = groupingcarrierPrepasslst[0].Line2;
                    dto.CityDesc = groupingcarrierPrepasslst[0].CityDesc;
                    dto.ZIP = groupingcarrierPrepasslst[0].ZIP;
                    dto.UsdotNbr = groupingcarrierPrepasslst[0].UsdotNbr;
                    dto.JUR = groupingcarrierPrepasslst[0].JUR;
                    dto.CmvFleetType = groupingcarrierPrepasslst[0].CmvFleetType;
                    dto.FleetType = groupingcarrierPrepasslst[0].FleetType;

                    //Get the FleetExpcdc Year record displayed in first row
                    CarrierPrepassDto CarrierPrepasslstFleetExpYr = groupingcarrierPrepasslst.Where(a => a.FltExpYear == fleetExpyr).FirstOrDefault();
                    if (CarrierPrepasslstFleetExpYr != null)
                    {
                        dto.Miles1 = CarrierPrepasslstFleetExpYr.Miles1;
                        dto.Count1 = CarrierPrepasslstFleetExpYr.Count1;
                    }
                    else
                    {
                        dto.Miles1 = 0;
                        dto.Count1 = 0;
                    }

                    //Get the seconf value which is previous FleetExpcdc Year from the current Expcdc year, this record displayed in first row
                    CarrierPrepassDto CarrierPrepasslstprevFltExpYr = groupingcarrierPrepasslst.Where(a => a.FltExpYear == prevFltExpyr).FirstOrDefault();
                    if (CarrierPrepasslstprevFltExpYr != null)
                    {
                        dto.Miles2 = CarrierPrepasslstprevFltExpYr.Miles1.ToString();
                        dto.Count2 = CarrierPrepasslstprevFltExpYr.Count1.ToString();
                    }
                    else
                    {
                        dto.Miles2 = "0";
                        dto.Count2 = "0";
                    }

                    //Get the seconf value which is previous FleetExpcdc Year from the current Expcdc year for secondrecords, this record displayed in first row
                    CarrierPrepassDto CarrierPrepasslstsecprevFltExpYr = groupingcarrierPrepasslst.Where(a => a.FltExpYear == secPrevFltExpyr).FirstOrDefault();
                    if (CarrierPrepasslstsecprevFltExpYr != null)
                    {
                        dto.Miles3 = CarrierPrepasslstsecprevFltExpYr.Miles1.ToString();
                        dto.Count3 = CarrierPrepasslstsecprevFltExpYr.Count1.ToString();
                    }
                    else
                    {
                        dto.Miles3 = "0";
                        dto.Count3 = "0";
                    }
                    
                    if (!beginningofRow) beginningofRow = true;
                    // Single throws when the status code matches no entry or more than one entry
                    // in the code table. The catch below then fails the whole report, and no file
                    // is saved.
                    FleetStatDescription = CodeTablelst.Single(a => a.getTableCode().Equals(dto.FleetStatus)).getTableE();
                    excelFileUtility.getCell(rowNum, 0);
                    excelFileUtility.setCellValue(dto.AccountNbr);
                    excelFileUtility.setCellStyle(regliteFont, headerCellFormat, beginningofRow);

                    excelFileUtility.getCell(rowNum, 1);
                    excelFileUtility.setCellValue(dto.FleetNbr);
                    excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                    excelFileUtility.getCell(rowNum, 2);
                    excelFileUtility.setCellValue(dto.TinNbr);
                    excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                    excelFileUtility.getCell(rowNum, 3);
                    // Column 3 is headed Legal Name and receives Line2, while column 5, headed
                    // Mailing Address, receives Line1.
                    excelFileUtility.setCellValue(dto.Line2);
                    excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                    excelFileUtility.getCell(rowNum, 4);
                    excelFileUtility.setCellValue(dto.DBA);
                    excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                    excelFileUtility.getCell(rowNum, 5);
                    excelFileUtility.setCellValue(dto.Line1);
                    excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                    excelFileUtility.getCell(rowNum, 6);
                    excelFileUtility.setCellValue(dto.CityDesc);
                    excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                    excelFileUtility.getCell(rowNum, 7);
                    excelFileUtility.setCellValue(dto.JUR);
                    excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);
                
                excelFileUtility.getCell(rowNum, 8);
                excelFileUtility.setCellValue(dto.ZIP);
                excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                excelFileUtility.getCell(rowNum, 9);
                excelFileUtility.setCellValue(FleetStatDescription);
                excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                excelFileUtility.getCell(rowNum, 10);
                // The code table is picked by CmvFleetType: an intrastate fleet type (compared
                // ignoring case) uses the FLTTYPEI table, and any other uses FLTTYPE. The
                // description comes back in the user's preferred language from the session
                // context.
                excelFileUtility.setCellValue(_iCodeTableQueryService.getCodeTableDescWithHyphen(StringUtil.equalsIgnoreCase(dto.CmvFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) ? "FLTTYPEI" : "FLTTYPE", dto.FleetType, context.UserLanguagePref));

                excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                excelFileUtility.getCell(rowNum, 11);
                // A USDOT number of 0 is written as an empty cell rather than a zero.
                excelFileUtility.setCellValue(dto.UsdotNbr == 0 ? string.Empty : dto.UsdotNbr.ToString());
                excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                excelFileUtility.getCell(rowNum, 12);
                // Miles1 and Count1 are written as numbers, while columns 14 to 17 receive strings
                // from the ToString calls above. The cell value types differ across the three year
                // pairs.
                excelFileUtility.setCellValue(dto.Miles1);
                excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                excelFileUtility.getCell(rowNum, 13);
                excelFileUtility.setCellValue(dto.Count1);
                excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                excelFileUtility.getCell(rowNum, 14);
                excelFileUtility.setCellValue(dto.Miles2);
                excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                excelFileUtility.getCell(rowNum, 15);
                excelFileUtility.setCellValue(dto.Count2);
                excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                excelFileUtility.getCell(rowNum, 16);
                excelFileUtility.setCellValue(dto.Miles3);
                excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);

                excelFileUtility.getCell(rowNum, 17);
                excelFileUtility.setCellValue(dto.Count3);
                excelFileUtility.setCellStyle(regliteFont, headerCellFormat, false);
                // Advances to the next sheet row only after all 18 columns of this group are
                // written.
                rowNum++;
                }

                // Save the Excel file
                carrierReportFolderpath += fileName;
                // The workbook is written only after every row is built. An exception at any
                // earlier step leaves no file behind.
                excelFileUtility.saveFile(carrierReportFolderpath);

                
            }
            catch (Exception ex)
            {
                // The message is logged before rethrowing so the original exception is recorded
                // even if the caller handles the wrapper quietly.
                logger.fatal("Exception in GenerateReport.generateCarrierReport()" + ex.Message, ex);
                // The original exception is kept as InnerException, so its stack trace is not
                // lost.
                throw new Exception("Error in executing GenerateReport:generateCarrierReport()" + ex.Message, ex);
            }

            // Reached only on success, and then carrierReportFolderpath holds the folder path with
            // the file name appended.
            return carrierReportFolderpath;
        }

    }

}
