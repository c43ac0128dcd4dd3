/*
 * Turns a list of activity log records into a one-sheet Excel report and returns the name of the
 * saved file. It first builds a file name from the current time and the user id. It then writes a
 * run date and a stack of merged title rows, and splits the logs into six lists by AppType ("I",
 * "C" or "H") and by whether the office is the web user or batch location. Each pair of lists
 * fills one fixed four-row section of counts, and running totals gathered while those rows are
 * written become the section's total row. Every cell write goes through one ExcelFileUtility,
 * whose getCell picks the cell that the next setCellValue and setCellStyle act on; any failure
 * there is logged and rethrown wrapped.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RPTCFlrPath = Utility.Standard.Util.Constants.ReportFolderPath.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using NPOI;
using System.Collections.Generic;
using NPOI.SS.Util;
using static Utility.Standard.Util.Constants;
using StringUtil = Utility.Standard.Util.StringUtil;
using System.Data;
using Utility.Standard.Dto.Enterprise;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Generate excel file for cvisn internal user activity based on given search condition
        /// </summary>
        public string generateCVISNActivityReportExcel(List<ActivityLogDto> activityLogDtos, DateTime fromDate, DateTime toDate, string locId, string flag, string delType, string printer, ref bool isDataFound, SessionContext context)
        {
            // Returns the generated file name. The workbook is always written when no exception
            // occurs, even if every count is zero. isDataFound reports only whether the input list
            // had any entries.
            logger.debug("Entering EntGenerateReport.generateCVISNActivityReportExcel()");

            AppErrors appErrors = new AppErrors();

            // Cleared up front so that a throw before the end leaves the caller's flag false.
            isDataFound = false;

            System.Data.DataSet ds = new System.Data.DataSet();
            ds.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            DateTime formDate = fromDate;
            DateTime tillDate = toDate.AddDays(1);
            // The folder value is joined to the report name by plain string concatenation, so any
            // separator between folder and name has to be part of that constant; none is added
            // here.
            string reportFolderPath = ReportFolderPath.Enterprise.SummaryIntExtUserpdf;
            // fileName is assigned once, before the try, and never changed afterwards, so the
            // value returned at the end is exactly the name handed to saveFile.
            string fileName = string.Empty;
            // reportName is made of the folder path, the fixed prefix "CVISNActivity_", the date
            // as yyyyMMdd, an underscore and the nine-digit time, in that order.
            string reportName = string.Empty;
            // The time part uses "HH", a 24-hour clock. For example, 14:05:07.123 gives
            // "140507123" and 02:05:07.123 gives "020507123", so a morning run and an afternoon
            // run on the same day get different names.
            reportName = reportFolderPath + "CVISNActivity_" + System.DateTime.Now.ToString("yyyyMMdd") + "_"
                + System.DateTime.Now.ToString("HHmmssfff");
            // The final name adds the XLS suffix and the requesting user's id to the timestamped
            // report name.
            fileName = AppUtil.getReportFileName(reportName, CredentialFileSuffix.XLS, context.UserId);
            // Only the sheet building and the save are inside the try. The schema read, the
            // file-name call and the context.UserId access above run before it, so a failure there
            // escapes unwrapped and without the fatal log.
            try
            {
                // The sheet must be initialized before any getCell or setCellValue call below,
                // because every write goes to the current sheet.
                ExcelFileUtility excelUtility = new ExcelFileUtility(AppResources.hdrDailySummaryReport);
                // The lblCvisnActivityHdr resource is used again in the third title line, so
                // changing that resource changes both the sheet setup and the visible heading.
                excelUtility.InitializeSheet(AppResources.lblCvisnActivityHdr, true);
                // cellFormatLeft sets only alignment, with no DataFormat, and is the format for
                // every section header, every column-0 header, and every label, count and total
                // cell in the table.
                BaseExcelFileUtility.CustomCellFormat cellFormatLeft = new BaseExcelFileUtility.CustomCellFormat();
                cellFormatLeft.HAlignment = BaseExcelFileUtility.HAlign.Left;
                cellFormatLeft.VAlignment = BaseExcelFileUtility.VAlign.Center;
                // Same alignment as cellFormatLeft, but applied only to the run date value in row
                // 0, column 9, so it can be changed without affecting the table.
                BaseExcelFileUtility.CustomCellFormat cellFormatDataLeft = new BaseExcelFileUtility.CustomCellFormat();
                cellFormatDataLeft.HAlignment = BaseExcelFileUtility.HAlign.Left;
                cellFormatDataLeft.VAlignment = BaseExcelFileUtility.VAlign.Center;

                // Applied only to the run date label at row 0, column 8. Right alignment there
                // pushes the label against the value in the next column.
                BaseExcelFileUtility.CustomCellFormat cellFormatDataRight =
                    new BaseExcelFileUtility.CustomCellFormat();
                cellFormatDataRight.HAlignment = BaseExcelFileUtility.HAlign.Right;
                cellFormatDataRight.VAlignment = BaseExcelFileUtility.VAlign.Center;
                cellFormatDataRight.DataFormat = BaseExcelFileUtility.CellDataFormat.AmountWithNoDollarSignTwoDecimal;

                // Used only for the single-row period line. Its alignment and SimpleText format
                // match the format used on the title merges.
                BaseExcelFileUtility.CustomCellFormat cellFormatCentre =
                    new BaseExcelFileUtility.CustomCellFormat();
                cellFormatCentre.HAlignment = BaseExcelFileUtility.HAlign.Center;
                cellFormatCentre.VAlignment = BaseExcelFileUtility.VAlign.Center;
                cellFormatCentre.DataFormat = BaseExcelFileUtility.CellDataFormat.SimpleText;

                BaseExcelFileUtility.CustomCellFormat cellFormatDataRightSquareNoDollar =
                   new BaseExcelFileUtility.CustomCellFormat();
                cellFormatDataRightSquareNoDollar.HAlignment = BaseExcelFileUtility.HAlign.Right;
                cellFormatDataRightSquareNoDollar.VAlignment = BaseExcelFileUtility.VAlign.Center;
                cellFormatDataRightSquareNoDollar.DataFormat = BaseExcelFileUtility.CellDataFormat.IntegerNoDecimal;

                // Styles the three two-row title merges. It matches cellFormatCentre setting for
                // setting, but as a separate object, changing it leaves the period line unchanged.
                BaseExcelFileUtility.CustomCellFormat cellFormatCentreSquareNoDollar =
                   new BaseExcelFileUtility.CustomCellFormat();
                cellFormatCentreSquareNoDollar.HAlignment = BaseExcelFileUtility.HAlign.Center;
                cellFormatCentreSquareNoDollar.VAlignment = BaseExcelFileUtility.VAlign.Center;
                cellFormatCentreSquareNoDollar.DataFormat = BaseExcelFileUtility.CellDataFormat.SimpleText;

                // The 12-point bold font is used only on the three title merges, which makes them
                // the largest text on the sheet.
                BaseExcelFileUtility.CustomFont cellFontHeaderReport = new BaseExcelFileUtility.CustomFont();
                cellFontHeaderReport.Bold = true;
                cellFontHeaderReport.FontName = "Arial";
                cellFontHeaderReport.FontSize = 12;

                // The 10-point bold font marks the run date label, the three section headers and
                // the column-0 cell of each column header row.
                BaseExcelFileUtility.CustomFont cellFontHeader = new BaseExcelFileUtility.CustomFont();
                cellFontHeader.Bold = true;
                cellFontHeader.FontName = "Arial";
                cellFontHeader.FontSize = 10;

                // The regular 10-point font covers every label, count and total in the internal,
                // external and total rows, plus the run date value.
                BaseExcelFileUtility.CustomFont cellFontData = new BaseExcelFileUtility.CustomFont();
                cellFontData.Bold = false;
                cellFontData.FontName = "Arial";
                cellFontData.FontSize = 10;

                // Same settings as cellFontHeader, but used only for the period line, so the two
                // can be restyled independently.
                BaseExcelFileUtility.CustomFont cellFontHeaderData = new BaseExcelFileUtility.CustomFont();
                cellFontHeaderData.Bold = true;
                cellFontHeaderData.FontName = "Arial";
                cellFontHeaderData.FontSize = 10;

                //column widths
                excelUtility.setColumnWidth(0, 10);
                // Column 0 holds the row labels in every section, and columns 1 to 3 hold the
                // supplement, vehicle and payment counts.
                excelUtility.setColumnWidth(1, 25);
                excelUtility.setColumnWidth(2, 15);
                excelUtility.setColumnWidth(3, 15);                
                // Column 6 lies inside the title and period merges, which span columns 4 to 9.
                excelUtility.setColumnWidth(6, 15);

                excelUtility.setColumnWidth(12, 30);
                excelUtility.setColumnWidth(13, 30);
                excelUtility.setColumnWidth(14, 30);
                excelUtility.setColumnWidth(15, 30);
                excelUtility.setColumnWidth(16, 30);
                excelUtility.setColumnWidth(17, 30);
                excelUtility.setColumnWidth(19, 30);
                excelUtility.setColumnWidth(20, 30);
                excelUtility.setColumnWidth(21, 30);
                excelUtility.setColumnWidth(22, 30);
                excelUtility.setColumnWidth(23, 30);
                excelUtility.setColumnWidth(24, 30);
                excelUtility.setColumnWidth(25, 30);
                excelUtility.setColumnWidth(26, 30);
                excelUtility.setColumnWidth(27, 30);
                excelUtility.setColumnWidth(28, 30);
                excelUtility.setColumnWidth(29, 30);

                // Row 0 holds the run date: the label is in column 8 and the value in column 9.
                // The col variable is not used for these two cells.
                int row = 0; int col = 4;
                excelUtility.getCell(row, 8);
                // The label is the run-date resource upper-cased with a colon added; for example,
                // a resource text of "Run Date" would be shown as "RUN DATE:".
                excelUtility.setCellValue(AppResources.lblRunDate.ToUpper() + ":");
                excelUtility.setCellStyle(cellFontHeader, cellFormatDataRight, true);

                col++;
                excelUtility.getCell(row, 9);
                // A fresh DateTime.Now is read when this cell is written, so the shown run date
                // can be a few milliseconds later than the timestamp already built into the file
                // name.
                excelUtility.setCellValue(StringUtil.DateToString(System.DateTime.Now));
                excelUtility.setCellStyle(cellFontData, cellFormatDataLeft, true);

                // Each title block is merged over two rows (columns 4 to 9), so row advances by 2
                // to keep the next merged region from overlapping this one.
                row = row + 2;
                // Traced from row 0: the first title lands on row 2 and merges rows 2 to 3. The
                // second covers rows 4 to 5, the third rows 6 to 7, and the period line sits on
                // row 8, so the IRP section header is written on row 10.
                excelUtility.getCell(row, 4);
                excelUtility.setCellValue(AppResources.lblsynevel);
                // The text goes into the top-left cell of the range before the merge, because a
                // merged region in Excel shows the content of its top-left cell. The returned
                // range is then styled as one unit.
                CellRangeAddress mergedCell1 = excelUtility.mergeCell(row, 4, row + 1, 9);
                excelUtility.setCellStyleToMergedCell(mergedCell1, cellFontHeaderReport, cellFormatCentreSquareNoDollar, true);

                row = row + 2;
                excelUtility.getCell(row, 4);
                excelUtility.setCellValue(AppResources.lblSubTitle);
                CellRangeAddress mergedCell2 = excelUtility.mergeCell(row, 4, row + 1, 9);
                excelUtility.setCellStyleToMergedCell(mergedCell2, cellFontHeaderReport, cellFormatCentreSquareNoDollar, true);

                row = row + 2;
                excelUtility.getCell(row, 4);
                // The fixed prefix "ENTERPRISE - " is joined directly to the resource text, with
                // no further spacing added.
                excelUtility.setCellValue("ENTERPRISE - " + AppResources.lblCvisnActivityHdr);
                CellRangeAddress mergedCell3 = excelUtility.mergeCell(row, 4, row + 1, 9);
                excelUtility.setCellStyleToMergedCell(mergedCell3, cellFontHeaderReport, cellFormatCentreSquareNoDollar, true);

                row = row + 2;
                excelUtility.getCell(row, 4);
                // The period shows toDate exactly as given. The day added for tillDate is not part
                // of the displayed text.
                excelUtility.setCellValue(AppResources.lblPeriodFrom + " " + fromDate.ToShortDateString() + AppResources.lblTo + toDate.ToShortDateString());
                // Unlike the titles above, this merge covers a single row, but row still advances
                // by 2 to leave a blank line before the sections.
                CellRangeAddress mergedCell4 = excelUtility.mergeCell(row, 4, row, 9);
                // The period line uses cellFontHeaderData and cellFormatCentre, and neither is
                // used anywhere else on the sheet.
                excelUtility.setCellStyleToMergedCell(mergedCell4, cellFontHeaderData, cellFormatCentre, true);
                                
                row = row + 2;

                // AppType 'I' and office other than the web user and batch locations
                List<ActivityLogDto> intActivityLogDtoList = activityLogDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.AppType, "I")
                    && !StringUtil.equalsIgnoreCaseOr(a.OfficeId, UtilSettings.WebUserLocation, UtilSettings.BatchOfficeLocation
                                                                )).ToList();

                // AppType 'I' and web user or batch location
                List<ActivityLogDto> intFLRNActivityLogDtoList = activityLogDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.AppType, "I")
                    && StringUtil.equalsIgnoreCaseOr(a.OfficeId, UtilSettings.WebUserLocation, UtilSettings.BatchOfficeLocation
                                                                )).ToList();

                // AppType 'C' and office other than the web user and batch locations
                List<ActivityLogDto> intSourceActivityLogDtoList = activityLogDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.AppType, "C")
                    && !StringUtil.equalsIgnoreCaseOr(a.OfficeId, UtilSettings.WebUserLocation, UtilSettings.BatchOfficeLocation)).ToList();

                // AppType 'C' and web user or batch location
                List<ActivityLogDto> intSourceFLRNActivityLogDtoList = activityLogDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.AppType, "C")
                    && StringUtil.equalsIgnoreCaseOr(a.OfficeId, UtilSettings.WebUserLocation, UtilSettings.BatchOfficeLocation)).ToList();

                // AppType 'H' and office other than the web user and batch locations
                List<ActivityLogDto> extSourceActivityLogDtoList = activityLogDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.AppType, "H")
                    && !StringUtil.equalsIgnoreCaseOr(a.OfficeId, UtilSettings.WebUserLocation, UtilSettings.BatchOfficeLocation)).ToList();

                // AppType 'H' and web user or batch location
                List<ActivityLogDto> extSourceFLRNActivityLogDtoList = activityLogDtos.Where(a => StringUtil.equalsIgnoreCaseOr(a.AppType, "H")
                    && StringUtil.equalsIgnoreCaseOr(a.OfficeId, UtilSettings.WebUserLocation, UtilSettings.BatchOfficeLocation)).ToList();

                // Sections map AppType "I" to IRP, "C" to intrastate and "H" to permit. In each
                // section the internal row is every office except the web user and batch
                // locations, and the external row is those two locations. A log with any other
                // AppType is counted in no section.
                col = 0;
                // Each of the six lists above is its own pass over activityLogDtos, made concrete
                // with ToList so that the Count checks and repeated Sums below reuse it. Within
                // one AppType, the two predicates differ only by the negation, so each log of that
                // type falls into exactly one list of the pair. A null activityLogDtos makes the
                // first Where throw ArgumentNullException, which the catch below wraps.
                excelUtility.getCell(row, col);
                // Each section header is followed by one blank row, then the column header row.
                excelUtility.setCellValue("IRP ACTIVITY".ToUpper());
                // The section header is a single unmerged cell in column 0, styled with the bold
                // 10-point font and left alignment.
                excelUtility.setCellStyle(cellFontHeader, cellFormatLeft, true);

                // With the title rows traced above, this is row 12 for IRP. The same two-row steps
                // later put the intrastate header rows at 17 and 19 and the permit header rows at
                // 24 and 26.
                row = row + 2;
                col = 0;
                excelUtility.getCell(row, col);
                // Column 0 is the only header cell in this row that gets the bold header font and
                // left format.
                excelUtility.setCellValue(AppResources.lblUserType.ToUpper());
                excelUtility.setCellStyle(cellFontHeader, cellFormatLeft, true);

                col = 1;
                excelUtility.getCell(row, col);
                // The header columns line up with the data properties: column 1 with
                // TotSupActivity, 2 with TotVehActivity, 3 with TotPaymentActivity and 4 with
                // TotPayCancelActivity. Moving a header means moving the matching cells in all
                // three sections.
                excelUtility.setCellValue(AppResources.lblSupLvlAct.ToUpper());
                // Header cells after column 0 are written with no font or format and the flag
                // false, so they keep the sheet's default look instead of the bold header style.
                excelUtility.setCellStyle(null, null, false);

                col = 2;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblvehChanged.ToUpper());
                excelUtility.setCellStyle(null, null, false);

                col = 3;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblPayProcess.ToUpper());
                excelUtility.setCellStyle(null, null, false);

                col = 4;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblPayCanAct.ToUpper());
                excelUtility.setCellStyle(null, null, false);

                // From here each section is a fixed block of four rows: column headers, internal,
                // external, total. Every later write depends on row moving by exactly one between
                // them.
                row++;

                // Running totals for the current section only. They are cleared again before the
                // intrastate and permit sections.
                int SupTotal = 0;
                int VehTotal = 0;
                int PayTotal = 0;
                int PayCanTotal = 0;

                // Both branches write the internal label, so the row exists even with no matching
                // logs. The empty branch fills zeros, which keeps all three sections the same
                // shape.
                if (intActivityLogDtoList.Count > 0)
                {
                    // For IRP this is row 13. The internal, external and total rows of each
                    // section share the same five columns, 0 to 4.
                    col = 0;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(AppResources.lblInternal);
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 1;
                    excelUtility.getCell(row, col);
                    // LINQ Sum over int is checked, so a total above int.MaxValue throws
                    // OverflowException. The catch below logs it and rethrows it wrapped.
                    excelUtility.setCellValue(intActivityLogDtoList.Sum(a => a.TotSupActivity));
                    // Counts use cellFormatLeft, so the numbers are left-aligned in the same way
                    // as the labels in column 0.
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    // The total row is the plain sum of the internal and external rows. For
                    // example, internal 12 and external 3 give 15 in the total row.
                    SupTotal = SupTotal + intActivityLogDtoList.Sum(a => a.TotSupActivity);

                    // Each Sum runs twice, once for the cell and once for the running total. Both
                    // runs walk the same list, built once by ToList, so a cell and its share of
                    // the total come from the same records.
                    col = 2;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intActivityLogDtoList.Sum(a => a.TotVehActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    // VehTotal takes the same value that was just written to column 2.
                    VehTotal = VehTotal + intActivityLogDtoList.Sum(a => a.TotVehActivity);

                    col = 3;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intActivityLogDtoList.Sum(a => a.TotPaymentActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    // PayTotal takes the same value that was just written to column 3.
                    PayTotal = PayTotal + intActivityLogDtoList.Sum(a => a.TotPaymentActivity);
                    

                    col = 4;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intActivityLogDtoList.Sum(a => a.TotPayCancelActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    // For example, two internal logs with TotPayCancelActivity 1 and 4 show 5 in
                    // column 4 and raise PayCanTotal from 0 to 5.
                    PayCanTotal = PayCanTotal + intActivityLogDtoList.Sum(a => a.TotPayCancelActivity);
                }
                else
                {
                    // The empty branch leaves the four totals untouched, so they stay at zero
                    // unless the external row adds to them.
                    col = 0;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(AppResources.lblInternal);
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 1;
                    excelUtility.getCell(row, col);
                    // The zero is passed as the string "0", so these cells go through
                    // setCellValue's string overload. The filled branch and the total row pass int
                    // values instead.
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 2;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 3;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 4;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                }

                // This moves from the internal row to the external row, for example from row 13 to
                // row 14 in the IRP section.
                row++;
                // Same layout as the internal row, using the web user and batch location logs.
                if (intFLRNActivityLogDtoList.Count > 0)
                {
                    col = 0;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(AppResources.lblExternal);
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 1;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intFLRNActivityLogDtoList.Sum(a => a.TotSupActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    // The external amounts are added to the same running totals as the internal
                    // ones, so the total row below covers both office groups.
                    SupTotal = SupTotal + intFLRNActivityLogDtoList.Sum(a => a.TotSupActivity);

                    col = 2;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intFLRNActivityLogDtoList.Sum(a => a.TotVehActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    VehTotal = VehTotal + intFLRNActivityLogDtoList.Sum(a => a.TotVehActivity);

                    col = 3;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intFLRNActivityLogDtoList.Sum(a => a.TotPaymentActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    PayTotal = PayTotal + intFLRNActivityLogDtoList.Sum(a => a.TotPaymentActivity);
                    

                    col = 4;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intFLRNActivityLogDtoList.Sum(a => a.TotPayCancelActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    PayCanTotal = PayCanTotal + intFLRNActivityLogDtoList.Sum(a => a.TotPayCancelActivity);
                }
                else
                {
                    // When there are no external logs, the totals keep only the internal values.
                    // For example, an internal supplement count of 12 with no external logs gives
                    // 12 in the total row.
                    col = 0;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(AppResources.lblExternal);
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 1;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 2;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 3;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 4;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                }

                // Total row for the IRP section. It shows the four running totals gathered from
                // the two rows above.
                row++;
                // All three total rows use the lblUsdTotalForCanada resource as their label in
                // column 0.
                col = 0;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblUsdTotalForCanada);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                col = 1;
                excelUtility.getCell(row, col);
                // SupTotal holds IRP values only, because it started at zero just before the IRP
                // rows and is reset before the intrastate rows are written.
                excelUtility.setCellValue(SupTotal);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                col = 2;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(VehTotal);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                col = 3;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(PayTotal);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                col = 4;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(PayCanTotal);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);


                // Skipping two rows leaves one blank row between the IRP total and the intrastate
                // header.
                row = row + 2;
                // Row is now 17: the IRP total on row 15 plus two.
                col = 0;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue("INTRASTATE ACTIVITY".ToUpper());
                excelUtility.setCellStyle(cellFontHeader, cellFormatLeft, true);

                // This is row 19. The column headers repeat the IRP header cells one for one, so
                // each section can be read on its own.
                row = row + 2;
                col = 0;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblUserType.ToUpper());
                excelUtility.setCellStyle(cellFontHeader, cellFormatLeft, true);

                col = 1;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblSupLvlAct.ToUpper());
                excelUtility.setCellStyle(null, null, false);

                col = 2;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblvehChanged.ToUpper());
                excelUtility.setCellStyle(null, null, false);

                col = 3;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblPayProcess.ToUpper());
                excelUtility.setCellStyle(null, null, false);

                col = 4;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblPayCanAct.ToUpper());
                excelUtility.setCellStyle(null, null, false);

                // Reset so the intrastate totals hold only "C" logs and carry nothing over from
                // IRP.
                SupTotal = 0;
                VehTotal = 0;
                PayTotal = 0;
                PayCanTotal = 0;

                // The intrastate internal row is row 20.
                row++;
                // Internal row for intrastate: AppType "C" logs outside the web user and batch
                // locations.
                if (intSourceActivityLogDtoList.Count > 0)
                {
                    // The intrastate rows repeat the IRP row code with the "C" lists, so any
                    // change to the column order or style has to be made in all three sections to
                    // keep them lined up.
                    col = 0;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(AppResources.lblInternal);
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 1;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intSourceActivityLogDtoList.Sum(a => a.TotSupActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    // Like the IRP block, each intrastate count is summed once for the cell and
                    // once for the running total.
                    SupTotal = SupTotal + intSourceActivityLogDtoList.Sum(a => a.TotSupActivity);

                    col = 2;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intSourceActivityLogDtoList.Sum(a => a.TotVehActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    VehTotal = VehTotal + intSourceActivityLogDtoList.Sum(a => a.TotVehActivity);

                    col = 3;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intSourceActivityLogDtoList.Sum(a => a.TotPaymentActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    PayTotal = PayTotal + intSourceActivityLogDtoList.Sum(a => a.TotPaymentActivity);

                    col = 4;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intSourceActivityLogDtoList.Sum(a => a.TotPayCancelActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    PayCanTotal = PayCanTotal + intSourceActivityLogDtoList.Sum(a => a.TotPayCancelActivity);
                }
                else
                {
                    // With no "C" logs outside the web user and batch locations, the row still
                    // shows the internal label followed by four string zeros.
                    col = 0;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(AppResources.lblInternal);
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 1;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 2;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 3;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 4;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                }
                // The intrastate external row is row 21.
                row++;
                // External row for intrastate: AppType "C" logs from the web user or batch
                // locations.
                if (intSourceFLRNActivityLogDtoList.Count > 0)
                {
                    col = 0;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(AppResources.lblExternal);
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 1;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intSourceFLRNActivityLogDtoList.Sum(a => a.TotSupActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    // When both "C" lists have entries, the intrastate total is the sum of the two
                    // rows; for example, 7 internal and 2 external supplement counts give 9.
                    SupTotal = SupTotal + intSourceFLRNActivityLogDtoList.Sum(a => a.TotSupActivity);

                    col = 2;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intSourceFLRNActivityLogDtoList.Sum(a => a.TotVehActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    VehTotal = VehTotal + intSourceFLRNActivityLogDtoList.Sum(a => a.TotVehActivity);

                    col = 3;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intSourceFLRNActivityLogDtoList.Sum(a => a.TotPaymentActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    PayTotal = PayTotal + intSourceFLRNActivityLogDtoList.Sum(a => a.TotPaymentActivity);

                    col = 4;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(intSourceFLRNActivityLogDtoList.Sum(a => a.TotPayCancelActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    PayCanTotal = PayCanTotal + intSourceFLRNActivityLogDtoList.Sum(a => a.TotPayCancelActivity);
                }
                else
                {
                    // With no "C" logs from those two locations, the external row shows string
                    // zeros and adds nothing to the intrastate totals.
                    col = 0;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(AppResources.lblExternal);
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 1;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 2;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 3;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 4;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                }

                // Intrastate total row. It equals the sum of the two rows above it, or zero when
                // both lists are empty.
                row++;
                // The intrastate total row is row 22.
                col = 0;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblUsdTotalForCanada);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                col = 1;
                excelUtility.getCell(row, col);
                // Here SupTotal holds only the two "C" rows; for example, internal 7 and no
                // external logs give 7.
                excelUtility.setCellValue(SupTotal);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                col = 2;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(VehTotal);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                col = 3;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(PayTotal);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                col = 4;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(PayCanTotal);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);


                // Skipping two rows leaves one blank row before the permit section.
                row = row + 2;
                // Row is now 24. The permit section uses the fixed text "ENTERPRISE PERMIT
                // ACTIVITY" rather than a resource.
                col = 0;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue("ENTERPRISE PERMIT ACTIVITY".ToUpper());
                excelUtility.setCellStyle(cellFontHeader, cellFormatLeft, true);

                // The permit column header row is row 26.
                row = row + 2;
                col = 0;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblUserType.ToUpper());
                excelUtility.setCellStyle(cellFontHeader, cellFormatLeft, true);

                col = 1;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblSupLvlAct.ToUpper());
                excelUtility.setCellStyle(null, null, false);

                col = 2;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblvehChanged.ToUpper());
                excelUtility.setCellStyle(null, null, false);

                col = 3;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblPayProcess.ToUpper());
                excelUtility.setCellStyle(null, null, false);

                col = 4;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblPayCanAct.ToUpper());
                excelUtility.setCellStyle(null, null, false);

                // Reset so the permit totals hold only "H" logs.
                SupTotal = 0;
                VehTotal = 0;
                PayTotal = 0;
                PayCanTotal = 0;

                // The permit internal row is row 27.
                row++;
                // Internal row for permits: AppType "H" logs outside the web user and batch
                // locations.
                if (extSourceActivityLogDtoList.Count > 0)
                {
                    // These rows read the "H" lists, which are filtered from the same input as the
                    // other sections.
                    col = 0;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(AppResources.lblInternal);
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 1;
                    excelUtility.getCell(row, col);
                    // For example, three "H" logs outside the two locations with TotSupActivity 2,
                    // 0 and 5 show 7 here and raise SupTotal to 7.
                    excelUtility.setCellValue(extSourceActivityLogDtoList.Sum(a => a.TotSupActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    SupTotal = SupTotal + extSourceActivityLogDtoList.Sum(a => a.TotSupActivity);

                    col = 2;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(extSourceActivityLogDtoList.Sum(a => a.TotVehActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    VehTotal = VehTotal + extSourceActivityLogDtoList.Sum(a => a.TotVehActivity);

                    col = 3;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(extSourceActivityLogDtoList.Sum(a => a.TotPaymentActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    PayTotal = PayTotal + extSourceActivityLogDtoList.Sum(a => a.TotPaymentActivity);

                    col = 4;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(extSourceActivityLogDtoList.Sum(a => a.TotPayCancelActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    PayCanTotal = PayCanTotal + extSourceActivityLogDtoList.Sum(a => a.TotPayCancelActivity);
                }
                else
                {
                    // With no such "H" logs, the internal permit row still appears, filled with
                    // string zeros.
                    col = 0;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(AppResources.lblInternal);
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 1;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 2;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 3;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 4;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                }

                // The permit external row is row 28.
                row++;
                // External row for permits: AppType "H" logs from the web user or batch locations.
                if (extSourceFLRNActivityLogDtoList.Count > 0)
                {
                    col = 0;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(AppResources.lblExternal);
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 1;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(extSourceFLRNActivityLogDtoList.Sum(a => a.TotSupActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    // The external permit amounts are added on top of the internal ones already
                    // held in the totals.
                    SupTotal = SupTotal + extSourceFLRNActivityLogDtoList.Sum(a => a.TotSupActivity);

                    col = 2;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(extSourceFLRNActivityLogDtoList.Sum(a => a.TotVehActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    VehTotal = VehTotal + extSourceFLRNActivityLogDtoList.Sum(a => a.TotVehActivity);

                    col = 3;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(extSourceFLRNActivityLogDtoList.Sum(a => a.TotPaymentActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    PayTotal = PayTotal + extSourceFLRNActivityLogDtoList.Sum(a => a.TotPaymentActivity);

                    col = 4;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(extSourceFLRNActivityLogDtoList.Sum(a => a.TotPayCancelActivity));
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                    PayCanTotal = PayCanTotal + extSourceFLRNActivityLogDtoList.Sum(a => a.TotPayCancelActivity);
                }
                else
                {
                    // With no "H" logs from the web user or batch locations, this row shows zeros
                    // and leaves the permit totals as they are.
                    col = 0;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue(AppResources.lblExternal);
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 1;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 2;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 3;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                    col = 4;
                    excelUtility.getCell(row, col);
                    excelUtility.setCellValue("0");
                    excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);
                }

                // Permit total row, built the same way as the other two section totals.
                row++;
                // Row 29, the permit total, is the last row written. Nothing is placed below it.
                col = 0;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(AppResources.lblUsdTotalForCanada);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                col = 1;
                excelUtility.getCell(row, col);
                // The same four totals are written in the same column order as in the other two
                // sections.
                excelUtility.setCellValue(SupTotal);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                col = 2;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(VehTotal);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                col = 3;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(PayTotal);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);

                col = 4;
                excelUtility.getCell(row, col);
                excelUtility.setCellValue(PayCanTotal);
                excelUtility.setCellStyle(cellFontData, cellFormatLeft, true);


                // The flag depends only on the size of the input list. A list whose logs all have
                // an AppType other than "I", "C" or "H" still sets it true, even though every cell
                // is zero.
                if (activityLogDtos.Count == 0)
                {
                    // This matches the value assigned at the start, so an empty input list leaves
                    // the flag unchanged.
                    isDataFound = false;
                }                
                else
                {
                    // The flag is set before saveFile runs. Because it is a ref parameter, a
                    // failing save leaves the caller's flag true while the call still throws.
                    isDataFound = true;
                }
                // Saving happens inside the try, so a write failure is logged and wrapped like any
                // other error. The file name is returned only after a successful save.
                excelUtility.saveFile(fileName);

            }
            catch (Exception e)
            {
                // The full exception text is logged, including the stack trace. The rethrow keeps
                // the original exception as the inner exception so callers can still inspect it.
                logger.fatal("Exception in EntGenerateReport.generateCVISNActivityReportExcel():" + e);
                // The wrapper is a plain Exception, so a caller that catches a specific type such
                // as OverflowException has to look at InnerException to find it.
                throw new Exception("Exception in EntGenerateReport.generateCVISNActivityReportExcel():" + e.Message, e);
            }

            // This exit log is reached only on success, because the catch always rethrows.
            logger.debug("Exiting EntGenerateReport.generateCVISNActivityReportExcel()");
            // The returned name already includes the XLS suffix and the user id added by
            // getReportFileName.
            return fileName;
        }
    }
}
