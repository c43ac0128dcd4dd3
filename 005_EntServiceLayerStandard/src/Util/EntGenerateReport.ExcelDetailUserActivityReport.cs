/*
 * Builds the detail user-activity Excel sheet for the partial EntGenerateReport class and returns
 * the name it was saved under. The method first builds a time-stamped file name, then writes a
 * title block of merged rows. When data was found, it groups the rows of one DataSet table by
 * user, by office and by application type, and writes for each group a label block, a heading row
 * and one row per record. When no data was found, it writes only the label and heading rows for
 * the single application that appId names. A running counter, newRow, carries the write position
 * from block to block, and the sheet is saved once, after the last row.
 */
using System;
using System.Data;
using Newtonsoft.Json;
using static ExcelUtility.Excel.BaseExcelFileUtility;
using NPOI.SS.Util;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using System.Linq;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// Writes the detail user-activity spreadsheet and returns the generated file name. Rows
        /// come from the "Summary_Int_Ext_user" table of ds, which must exist even when isDataFound
        /// is false. Any failure is logged and rethrown wrapped, so the caller never gets a name
        /// for a file that was not saved.
        /// </summary>
        private String generateExcelDetailUserActivityReport(DataSet ds, DateTime fromDate, DateTime toDate, String OfficeId, String UserId, bool isDataFound, String appId, SessionContext context)
        {
            // The entry and exit debug messages bracket the method. The exit message at the end is
            // logged only on success, because the catch block below always throws.
            logger.debug("Entering EntGenerateReport.generateExcelDetailUserActivityReport()");
            AppErrors pError = new AppErrors();
            // The path is joined to the base name by plain concatenation with no separator added,
            // so the base name follows directly after whatever this path value ends with.
            String filePath = ReportFolderPath.Enterprise.SummaryIntExtUserpdf;
            // This empty value is replaced before the try block starts, so the method never
            // returns it.
            String fileName = string.Empty;
            // The date and the time come from two separate DateTime.Now calls, so a run that
            // crosses midnight can pair one day's date with the next day's time. "HH" is the
            // 24-hour clock, so a morning run and an evening run give different time parts.
            String pFileName = filePath + "DetailByUserActivityReport_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The final name, with its suffix and user, is built by AppUtil from this base name
            // and the caller's user id.
            fileName = AppUtil.getReportFileName(pFileName, CredentialFileSuffix.XLS, context.UserId);
            // Only the code from here to saveFile is covered by the handler below. The name was
            // built before the try, so a failure in getReportFileName, or a null context, leaves
            // the method without the fatal log and without the wrapping exception.
            try
            {
                // The same resource label names the workbook and the sheet. Every later getCell,
                // setCellValue and setCellStyle call works on the sheet set up by this pair, so
                // these two calls must run before any cell is touched.
                ExcelFileUtility pExcelUtility = new ExcelFileUtility(AppResources.lblDetialUserActivityReport);
                pExcelUtility.InitializeSheet(AppResources.lblDetialUserActivityReport, true);
                // Three alignment formats serve every cell in the sheet. leftFormat is for values,
                // column headings and the first data column. rightFormat is for labels that end in
                // a colon, such as the user, office and run date labels. centerFormat is for the
                // three merged title rows only, and it is the only format that also sets a data
                // format, marking those cells as text.
                BaseExcelFileUtility.CustomCellFormat leftFormat = new BaseExcelFileUtility.CustomCellFormat();
                leftFormat.HAlignment = HAlign.Left;
                leftFormat.VAlignment = VAlign.Center;

                BaseExcelFileUtility.CustomCellFormat rightFormat = new BaseExcelFileUtility.CustomCellFormat();
                rightFormat.HAlignment = HAlign.Right;
                rightFormat.VAlignment = VAlign.Center;

                BaseExcelFileUtility.CustomCellFormat centerFormat = new BaseExcelFileUtility.CustomCellFormat();
                centerFormat.HAlignment = HAlign.Center;
                centerFormat.VAlignment = VAlign.Center;
                centerFormat.DataFormat = CellDataFormat.TEXT;

                // Three fonts are shared: headerFont, bold at size 10, for labels and column
                // headings; valueFont, regular at size 10, for label values and the first column
                // of each data row; and headerFont1, bold at size 11, used only for the three
                // merged title rows.
                BaseExcelFileUtility.CustomFont headerFont = new BaseExcelFileUtility.CustomFont();
                headerFont.Bold = true;
                headerFont.FontName = "Arial";
                headerFont.FontSize = 10;
                BaseExcelFileUtility.CustomFont valueFont = new BaseExcelFileUtility.CustomFont();
                valueFont.Bold = false;
                valueFont.FontName = "Arial";
                valueFont.FontSize = 10;
                BaseExcelFileUtility.CustomFont headerFont1 = new BaseExcelFileUtility.CustomFont();
                headerFont1.Bold = true;
                headerFont1.FontName = "Arial";
                headerFont1.FontSize = 11;

                // Widths are set for columns 0 to 8 only, so column 9, which holds the run date
                // value, keeps the sheet's default width. Column 0 holds the right-aligned field
                // labels on label rows and the timestamp on data rows.
                pExcelUtility.setColumnWidth(0, 25);

                pExcelUtility.setColumnWidth(1, 15);
                pExcelUtility.setColumnWidth(2, 15);
                pExcelUtility.setColumnWidth(3, 15);

                // Columns 4 and 5 carry the office label and office value on every user line, and
                // they also hold data in the wider layouts. Columns 7 and 8 are used only by the
                // fuel tax layout and the run date label.
                pExcelUtility.setColumnWidth(4, 30);
                pExcelUtility.setColumnWidth(5, 30);
                pExcelUtility.setColumnWidth(6, 15);
                pExcelUtility.setColumnWidth(7, 17);
                pExcelUtility.setColumnWidth(8, 17);
                

                // Rows and columns start at zero, so row 0 stays empty and the title block begins
                // on row 1.
                int newRow = 1;

                // getCell picks the cell that the following setCellValue and setCellStyle calls
                // act on. Those calls take no position of their own, so each getCell, value and
                // style triple must stay in this order, or a value lands in the previously
                // selected cell.
                pExcelUtility.getCell(newRow, 0);
                // ToUpper with no culture argument follows the current thread culture's casing
                // rules, so the upper-cased resource text depends on the culture the report runs
                // under.
                pExcelUtility.setCellValue(AppResources.lblsynevel.ToUpper());
                // The title merges only columns 0 to 7. Columns 8 and 9 of the next row hold the
                // run date label and value, so a wider merge here would run into them.
                CellRangeAddress cellMergedFormat1 = pExcelUtility.mergeCell(newRow, 0, newRow, 7);
                // The style is applied to the whole merged range, not just to the cell written
                // above. The text stays in the range's top-left cell, column 0 of this row.
                pExcelUtility.setCellStyleToMergedCell(cellMergedFormat1, headerFont1, centerFormat, true);
                // This moves newRow to row 2, which holds the report name and, outside its merge,
                // the run date.
                newRow += 1;
                pExcelUtility.getCell(newRow, 0);
                // The two resource labels are joined with a spaced dash first and the whole string
                // is upper-cased afterwards, so the dash and both labels come out in one casing.
                pExcelUtility.setCellValue((AppResources.lblEnterprise + " - " + AppResources.lblDetialUserActivityReport).ToUpper());
                CellRangeAddress cellMergedFormat2 = pExcelUtility.mergeCell(newRow, 0, newRow, 7);
                pExcelUtility.setCellStyleToMergedCell(cellMergedFormat2, headerFont1, centerFormat, true);

                // The run date shares row 2 with the report name but sits outside that row's
                // merge.
                pExcelUtility.getCell(newRow, 8);
                // Trim removes any space left at either end of the joined label and colon, so with
                // rightFormat the text sits flush against the right edge of column 8.
                pExcelUtility.setCellValue((AppResources.lblRunDate + AppResources.lblcolon).Trim());
                pExcelUtility.setCellStyle(headerFont, rightFormat, true);

                pExcelUtility.getCell(newRow, 9);
                // This is a third DateTime.Now read, separate from the two used for the file name.
                // The run date shown in the sheet can therefore differ from the date part of the
                // name when a run spans midnight.
                pExcelUtility.setCellValue(StringUtil.DateToString(DateTime.Now));
                pExcelUtility.setCellStyle(valueFont, leftFormat, true);

                // The period line takes row 3, directly under the report name, with the same merge
                // width and title font as the rows above it.
                newRow += 1;
                //Period
                pExcelUtility.getCell(newRow, 0);
                // Both dates are formatted by the same StringUtil.DateToString as the run date.
                // They are shown as passed, and nothing here checks that fromDate is not after
                // toDate. The surrounding words are literal text, not resources.
                pExcelUtility.setCellValue(("Period From " + StringUtil.DateToString(fromDate) + " To " + StringUtil.DateToString(toDate)));
                // This merge uses the same column span, 0 to 7, as the two title rows, so the
                // three title lines line up above the run date column.
                CellRangeAddress cellMergedFormatPeriod = pExcelUtility.mergeCell(newRow, 0, newRow, 7);
                pExcelUtility.setCellStyleToMergedCell(cellMergedFormatPeriod, headerFont1, centerFormat, true);

                // This leaves one blank row between the period line and the first group.
                newRow = newRow + 2;

                // Only isDataFound chooses the branch; the table's row count is not consulted
                // here. True with an empty table writes nothing below the title block, and false
                // with rows writes only headings. A missing table makes the Tables indexer return
                // null and the grouping below throw, which the handler wraps. With isDataFound
                // false and appId ALL, the table is never read.
                if (isDataFound)
                {
                    // Users are listed in ascending key order using the default string comparer.
                    // Rows with a null USER_ID form their own group, and that group sorts first.
                    var groupByUserIdItemCategory = from DataRow pRow in ds.Tables["Summary_Int_Ext_user"].AsEnumerable()
                                                    group pRow by pRow.Field<string>("USER_ID")
                                       into grp
                                                    orderby grp.Key ascending
                                                    select grp;

                    // Example: for rows whose USER_ID values are B, A, B, this loop visits A once
                    // and then B once. B's two rows stay together in the order they had in the
                    // table, because grouping keeps each group's rows in source order.
                    foreach (var itemGrpUserID in groupByUserIdItemCategory)
                    {
                        // The key is written as is, so for the group of rows with a null USER_ID
                        // the user value cell is given a null value.
                        String userIdName = itemGrpUserID.Key;
                        // Offices are grouped only within the current user, so one office seen
                        // under two users gives two separate blocks.
                        var groupByOfficeIdItemCategory = from DataRow pRow in itemGrpUserID.AsEnumerable()
                                                          group pRow by pRow.Field<string>("OFFICE_ID")
                                       into officegrp
                                                          orderby officegrp.Key ascending
                                                          select officegrp;

                        // Example: a user with rows for offices 20, 10 and 20 gives two office
                        // blocks, 10 first and then 20, and the block for office 20 holds both of
                        // its rows.
                        foreach (var itemGrpOfficeId in groupByOfficeIdItemCategory)
                        {
                            String officeIdName = itemGrpOfficeId.Key;
                            // App-type groups are ordered by the code from
                            // AppUtil.getAppTypeValue, not by the type name, so the sheet order
                            // follows that mapping. The raw group key is kept in Value.Key and is
                            // used for every label and branch test below.
                            var groupByAppTypeItemCategory = from DataRow pRow in itemGrpOfficeId.AsEnumerable()
                                                             group pRow by pRow.Field<string>("AppType")
                                       into applicationGrp
                                                             select new
                                                             {
                                                                 // getAppTypeValue runs once per application-type
                                                                 // group, and its result is used only for ordering.
                                                                 // Groups with equal codes keep the order in which
                                                                 // their first row appeared, because grouping yields
                                                                 // keys in order of first appearance and the
                                                                 // ascending sort is stable.
                                                                 AppTypeCode = AppUtil.getAppTypeValue(applicationGrp.Key),
                                                                 Value = applicationGrp
                                                             } into tmpGrp
                                                             orderby tmpGrp.AppTypeCode ascending
                                                             select tmpGrp;

                            // Each app-type group repeats the user and office line. A user with
                            // three app types in one office shows that line three times.
                            foreach (var appGrpKeyVal in groupByAppTypeItemCategory)
                            {
                                // Each app-type block takes rows in this order: the user line at
                                // newRow, the application type one row below, the heading row
                                // below that, and then one row per record. Example: starting at
                                // row 5 with two records, rows 5 to 9 are used and newRow holds 9
                                // when the record loop ends.
                                pExcelUtility.getCell(newRow, 0);
                                pExcelUtility.setCellValue((AppResources.lblUserId + ":").ToUpper());
                                pExcelUtility.setCellStyle(headerFont, rightFormat, true);
                                pExcelUtility.getCell(newRow, 1);
                                // The user value always goes in column 1, next to the
                                // right-aligned label in column 0, on the same row as the office
                                // pair.
                                pExcelUtility.setCellValue(userIdName);
                                pExcelUtility.setCellStyle(valueFont, leftFormat, true);

                                // The office label goes in column 4 on the user's row, leaving
                                // columns 2 and 3 empty between the user pair and the office pair.
                                pExcelUtility.getCell(newRow, 4);
                                pExcelUtility.setCellValue((AppResources.lblOfficeId + ":").ToUpper());
                                pExcelUtility.setCellStyle(headerFont, rightFormat, true);
                                pExcelUtility.getCell(newRow, 5);
                                pExcelUtility.setCellValue(officeIdName);
                                pExcelUtility.setCellStyle(valueFont, leftFormat, true);

                                // The application-type line goes on the row below the user and
                                // office line.
                                newRow += 1;

                                // appTypeName is the raw AppType value from the data, so the
                                // header and row branches below depend on the exact text the query
                                // returns. Matching ignores case.
                                String appTypeName = appGrpKeyVal.Value.Key;
                                // The label for the application type is written in column 0 before
                                // the branch, so every block gets it, whatever its type.
                                pExcelUtility.getCell(newRow, 0);
                                pExcelUtility.setCellValue((AppResources.lblApplicationType + ":").ToUpper());
                                pExcelUtility.setCellStyle(headerFont, rightFormat, true);
                                // Column 1 is selected once, before the branch, and each branch
                                // writes only the value and not the position, so exactly one value
                                // lands in this cell.
                                pExcelUtility.getCell(newRow, 1);

                                // PMT and ENTPERMITS rows get a combined title in place of their
                                // raw code. Every other type shows its code as stored.
                                if ((StringUtil.equalsIgnoreCaseOr(appTypeName, "PMT", "ENTPERMITS")))
                                {
                                    // Format joins the upper-cased enterprise title and lblOO with
                                    // a single space. lblOO is not upper-cased, so its own casing
                                    // shows in the cell.
                                    pExcelUtility.setCellValue(string.Format("{0} {1}",AppResources.lblDefaultTitleEnterprise.ToUpper(), AppResources.lblOO));
                                }
                                else
                                {
                                    // Other types are written without upper-casing, so a value
                                    // stored in lower case appears in lower case here, even though
                                    // every heading row below is upper-cased.
                                    pExcelUtility.setCellValue(appTypeName);
                                }
                                // The value cell gets valueFont and leftFormat after either
                                // branch, so both cases share one style call.
                                pExcelUtility.setCellStyle(valueFont, leftFormat, true);
                                // newRow now points at the heading row. The record loop below
                                // moves it forward before each write, so this row keeps its
                                // headings.
                                newRow += 1;
                                
                                // The header branches are tested in order and the first match
                                // wins. A type that matches no branch gets no heading row, but
                                // newRow has already moved, so the block still takes up the space.
                                if (StringUtil.equalsIgnoreCase(appTypeName, AppResources.lblDefaultTitleEnterprise))
                                {
                                    // The enterprise layout has three headings: timestamp, user
                                    // activity and account number. Its matching row branch fills
                                    // only columns 0 to 2.
                                    pExcelUtility.getCell(newRow, 0);
                                    pExcelUtility.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 2);
                                    pExcelUtility.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                }
                                else if ((StringUtil.equalsIgnoreCaseOr(appTypeName, "IRP", "INTRASTATE")))
                                {
                                    // IRP and INTRASTATE share a six-column layout. The matching
                                    // row branch puts FL_EXP_CCYY, FL_NBR and SUP_NBR in columns 3
                                    // to 5 under these headings.
                                    pExcelUtility.getCell(newRow, 0);
                                    pExcelUtility.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 2);
                                    pExcelUtility.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 3);
                                    pExcelUtility.setCellValue(AppResources.lblFleetExpMMYYYY.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 4);
                                    pExcelUtility.setCellValue(AppResources.lblFleetNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 5);
                                    pExcelUtility.setCellValue(AppResources.lblsupnbr.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(appTypeName, "PMT", "ENTPERMITS"))
                                {
                                    // This branch uses the same PMT and ENTPERMITS test that chose
                                    // the combined title above. Its data rows put AUTH_CD,
                                    // WebPayId and PAY_REF_ID in columns 3 to 5 under the permit
                                    // headings.
                                    pExcelUtility.getCell(newRow, 0);
                                    pExcelUtility.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 2);
                                    pExcelUtility.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 3);
                                    pExcelUtility.setCellValue(AppResources.lblPermitType.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 4);
                                    pExcelUtility.setCellValue(AppResources.lblPermitYear.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 5);
                                    pExcelUtility.setCellValue(AppResources.lblPermitNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                }
                                else if (StringUtil.equalsIgnoreCase(appTypeName, "IFTA"))
                                {
                                    // The IFTA layout uses seven columns, 0 to 6. The matching
                                    // data rows put FL_EXP_CCYY, FL_EXP_MM, FUEL_TYPE and SUP_NBR
                                    // in columns 3 to 6. The last heading is a literal string, not
                                    // an AppResources value.
                                    pExcelUtility.getCell(newRow, 0);
                                    pExcelUtility.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 2);
                                    pExcelUtility.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 3);
                                    pExcelUtility.setCellValue((AppResources.lblLicenseYear + "/" + AppResources.lblReturnYear).ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 4);
                                    pExcelUtility.setCellValue(AppResources.lblReturnQtr.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 5);
                                    pExcelUtility.setCellValue(AppResources.lblFuelType.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 6);
                                    pExcelUtility.setCellValue("SUPP No./AMEND NO.".ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                }
                                else if (StringUtil.equalsIgnoreCase(appTypeName, AppResources.lblPermits))
                                {
                                    // This branch is matched against the lblPermits resource text
                                    // rather than a fixed code. Its data rows read the same
                                    // fields, AUTH_CD, WebPayId and PAY_REF_ID, as the PMT branch,
                                    // under different headings in columns 3 to 5.
                                    pExcelUtility.getCell(newRow, 0);
                                    pExcelUtility.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 2);
                                    pExcelUtility.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 3);
                                    pExcelUtility.setCellValue(AppResources.lblPermitCode.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 4);
                                    pExcelUtility.setCellValue(AppResources.lblPermitYear.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 5);
                                    pExcelUtility.setCellValue(AppResources.lblApplicationNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                }
                                else if (StringUtil.equalsIgnoreCase(appTypeName, AppResources.lblDefaultTitleFuelTax))
                                {
                                    // The fuel tax layout is the widest, filling all eight columns
                                    // from 0 to 7. Column 8 is never used by any data layout; only
                                    // the run date label uses it, on row 2.
                                    pExcelUtility.getCell(newRow, 0);
                                    pExcelUtility.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 2);
                                    pExcelUtility.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 3);
                                    pExcelUtility.setCellValue(AppResources.lblLocationNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 4);
                                    pExcelUtility.setCellValue(AppResources.lblReturnYear.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 5);
                                    pExcelUtility.setCellValue(AppResources.lblReturnQtr.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 6);
                                    pExcelUtility.setCellValue(AppResources.lblFuelType.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 7);
                                    pExcelUtility.setCellValue("AMEND NO.".ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                }

                                // This tests the whole table, not the current group. A group built
                                // from that table always has at least one row, so here the test is
                                // always true.
                                if (ds.Tables["Summary_Int_Ext_user"].Rows.Count > 0)
                                {
                                    // Records come in their table order. A type that matched no
                                    // heading branch also matches no row branch, since both lists
                                    // test the same six cases, so each of its records still moves
                                    // newRow but writes nothing and leaves an empty row.
                                    // Continuing the trace for two records, newRow ends at 9, and
                                    // the increment after this loop moves it to 10, where the next
                                    // block's user line goes.
                                    foreach (DataRow rs in appGrpKeyVal.Value)
                                    {
                                        // The row index moves before each write, so the first data
                                        // row lands directly under the heading row. The heading
                                        // row itself is never written over.
                                        newRow = newRow + 1;
                                        // The row branches repeat the header branch tests so that
                                        // each value goes under its own heading. A type added to
                                        // one list must also be added to the other.
                                        if (StringUtil.equalsIgnoreCase(appTypeName, AppResources.lblDefaultTitleEnterprise))
                                        {
                                            pExcelUtility.getCell(newRow, 0);
                                            // Field<string> returns null for DBNull and throws if
                                            // the column is not a string column. The null check
                                            // turns missing values into empty cells.
                                            pExcelUtility.setCellValue(rs.Field<string>("USER_TS") == null ? string.Empty : rs.Field<string>("USER_TS"));
                                            // Only column 0 of a data row gets an explicit font
                                            // and alignment. Every other data cell in every row
                                            // branch passes null for both, with false as the last
                                            // argument.
                                            pExcelUtility.setCellStyle(valueFont, leftFormat, true);
                                            pExcelUtility.getCell(newRow, 1);
                                            pExcelUtility.setCellValue(rs.Field<string>("ACTIVITY_CODE") == null ? string.Empty : rs.Field<string>("ACTIVITY_CODE"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 2);
                                            pExcelUtility.setCellValue(rs.Field<string>("ACCOUNT_NBR") == null ? string.Empty : rs.Field<string>("ACCOUNT_NBR"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(appTypeName, "INTRASTATE", "IRP"))
                                        {
                                            // The test names INTRASTATE before IRP, unlike the
                                            // heading branch, but order inside one
                                            // equalsIgnoreCaseOr test does not change which rows
                                            // match.
                                            pExcelUtility.getCell(newRow, 0);
                                            // Each field is read twice, once for the null test and
                                            // once for the value. Both reads see the same value,
                                            // because the row is not changed in between.
                                            pExcelUtility.setCellValue(rs.Field<string>("USER_TS") == null ? string.Empty : rs.Field<string>("USER_TS"));
                                            pExcelUtility.setCellStyle(valueFont, leftFormat, true);
                                            pExcelUtility.getCell(newRow, 1);
                                            pExcelUtility.setCellValue(rs.Field<string>("ACTIVITY_CODE") == null ? string.Empty : rs.Field<string>("ACTIVITY_CODE"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 2);
                                            pExcelUtility.setCellValue(rs.Field<string>("ACCOUNT_NBR") == null ? string.Empty : rs.Field<string>("ACCOUNT_NBR"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 3);
                                            // FL_EXP_CCYY sits in column 3 for IRP and IFTA rows
                                            // but in column 4 for fuel tax rows, because the fuel
                                            // tax layout puts FL_NBR first.
                                            pExcelUtility.setCellValue(rs.Field<string>("FL_EXP_CCYY") == null ? string.Empty : rs.Field<string>("FL_EXP_CCYY"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 4);
                                            pExcelUtility.setCellValue(rs.Field<string>("FL_NBR") == null ? string.Empty : rs.Field<string>("FL_NBR"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 5);
                                            pExcelUtility.setCellValue(rs.Field<string>("SUP_NBR") == null ? string.Empty : rs.Field<string>("SUP_NBR"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(appTypeName, "PMT", "ENTPERMITS"))
                                        {
                                            // Like the heading branch, this test repeats the PMT
                                            // and ENTPERMITS pair, so the value, heading and data
                                            // layouts for these codes are chosen by three separate
                                            // checks that must be kept the same.
                                            pExcelUtility.getCell(newRow, 0);
                                            pExcelUtility.setCellValue(rs.Field<string>("USER_TS") == null ? string.Empty : rs.Field<string>("USER_TS"));
                                            pExcelUtility.setCellStyle(valueFont, leftFormat, true);
                                            pExcelUtility.getCell(newRow, 1);
                                            pExcelUtility.setCellValue(rs.Field<string>("ACTIVITY_CODE") == null ? string.Empty : rs.Field<string>("ACTIVITY_CODE"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 2);
                                            pExcelUtility.setCellValue(rs.Field<string>("ACCOUNT_NBR") == null ? string.Empty : rs.Field<string>("ACCOUNT_NBR"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 3);
                                            pExcelUtility.setCellValue(rs.Field<string>("AUTH_CD") == null ? string.Empty : rs.Field<string>("AUTH_CD"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 4);
                                            pExcelUtility.setCellValue(rs.Field<string>("WebPayId") == null ? string.Empty : rs.Field<string>("WebPayId"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 5);
                                            pExcelUtility.setCellValue(rs.Field<string>("PAY_REF_ID") == null ? string.Empty : rs.Field<string>("PAY_REF_ID"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                        }
                                        else if (StringUtil.equalsIgnoreCase(appTypeName, "IFTA"))
                                        {
                                            // IFTA rows fill columns 0 to 6. FL_EXP_CCYY and
                                            // FL_EXP_MM are written as two separate cells, in
                                            // columns 3 and 4.
                                            pExcelUtility.getCell(newRow, 0);
                                            pExcelUtility.setCellValue(rs.Field<string>("USER_TS") == null ? string.Empty : rs.Field<string>("USER_TS"));
                                            pExcelUtility.setCellStyle(valueFont, leftFormat, true);
                                            pExcelUtility.getCell(newRow, 1);
                                            pExcelUtility.setCellValue(rs.Field<string>("ACTIVITY_CODE") == null ? string.Empty : rs.Field<string>("ACTIVITY_CODE"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 2);
                                            pExcelUtility.setCellValue(rs.Field<string>("ACCOUNT_NBR") == null ? string.Empty : rs.Field<string>("ACCOUNT_NBR"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 3);
                                            pExcelUtility.setCellValue(rs.Field<string>("FL_EXP_CCYY") == null ? string.Empty : rs.Field<string>("FL_EXP_CCYY"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 4);
                                            pExcelUtility.setCellValue(rs.Field<string>("FL_EXP_MM") == null ? string.Empty : rs.Field<string>("FL_EXP_MM"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 5);
                                            pExcelUtility.setCellValue(rs.Field<string>("FUEL_TYPE") == null ? string.Empty : rs.Field<string>("FUEL_TYPE"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 6);
                                            pExcelUtility.setCellValue(rs.Field<string>("SUP_NBR") == null ? string.Empty : rs.Field<string>("SUP_NBR"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                        }
                                        else if (StringUtil.equalsIgnoreCase(appTypeName, AppResources.lblPermits))
                                        {
                                            // These rows read the same three extra fields as the
                                            // PMT rows, so a lblPermits group and a PMT group
                                            // differ only in their headings and in the value shown
                                            // on the application-type line.
                                            pExcelUtility.getCell(newRow, 0);
                                            pExcelUtility.setCellValue(rs.Field<string>("USER_TS") == null ? string.Empty : rs.Field<string>("USER_TS"));
                                            pExcelUtility.setCellStyle(valueFont, leftFormat, true);
                                            pExcelUtility.getCell(newRow, 1);
                                            pExcelUtility.setCellValue(rs.Field<string>("ACTIVITY_CODE") == null ? string.Empty : rs.Field<string>("ACTIVITY_CODE"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 2);
                                            pExcelUtility.setCellValue(rs.Field<string>("ACCOUNT_NBR") == null ? string.Empty : rs.Field<string>("ACCOUNT_NBR"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 3);
                                            pExcelUtility.setCellValue(rs.Field<string>("AUTH_CD") == null ? string.Empty : rs.Field<string>("AUTH_CD"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 4);
                                            pExcelUtility.setCellValue(rs.Field<string>("WebPayId") == null ? string.Empty : rs.Field<string>("WebPayId"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 5);
                                            pExcelUtility.setCellValue(rs.Field<string>("PAY_REF_ID") == null ? string.Empty : rs.Field<string>("PAY_REF_ID"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                        }
                                        else if (StringUtil.equalsIgnoreCase(appTypeName, AppResources.lblDefaultTitleFuelTax))
                                        {
                                            // Fuel tax rows fill all eight columns and are the
                                            // only data rows that reach column 7, where SUP_NBR is
                                            // written.
                                            pExcelUtility.getCell(newRow, 0);
                                            pExcelUtility.setCellValue(rs.Field<string>("USER_TS") == null ? string.Empty : rs.Field<string>("USER_TS"));
                                            pExcelUtility.setCellStyle(valueFont, leftFormat, true);
                                            pExcelUtility.getCell(newRow, 1);
                                            pExcelUtility.setCellValue(rs.Field<string>("ACTIVITY_CODE") == null ? string.Empty : rs.Field<string>("ACTIVITY_CODE"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 2);
                                            pExcelUtility.setCellValue(rs.Field<string>("ACCOUNT_NBR") == null ? string.Empty : rs.Field<string>("ACCOUNT_NBR"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 3);
                                            pExcelUtility.setCellValue(rs.Field<string>("FL_NBR") == null ? string.Empty : rs.Field<string>("FL_NBR"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 4);
                                            pExcelUtility.setCellValue(rs.Field<string>("FL_EXP_CCYY") == null ? string.Empty : rs.Field<string>("FL_EXP_CCYY"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 5);
                                            pExcelUtility.setCellValue(rs.Field<string>("FL_EXP_MM") == null ? string.Empty : rs.Field<string>("FL_EXP_MM"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 6);
                                            pExcelUtility.setCellValue(rs.Field<string>("FUEL_TYPE") == null ? string.Empty : rs.Field<string>("FUEL_TYPE"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                            pExcelUtility.getCell(newRow, 7);
                                            pExcelUtility.setCellValue(rs.Field<string>("SUP_NBR") == null ? string.Empty : rs.Field<string>("SUP_NBR"));
                                            pExcelUtility.setCellStyle(null, null, false);
                                        }
                                    }

                                }

                                // This adds one blank row after each app-type block. The next
                                // block's user line starts below it.
                                newRow = newRow + 1;
                            }
                        }
                    }
                }
                else
                {
                    // With no data, headings are written only for a single chosen application.
                    // "ALL" gets just the title block. Headings still come from grouping the
                    // table, so a table with no rows gives no user blocks at all.
                    if (!StringUtil.equalsIgnoreCase(appId, "ALL"))
                    {
                        // Users and offices are grouped the same way as in the data branch, so the
                        // empty report keeps the same order.
                        var groupByUserIdItemCategory = from DataRow pRow in ds.Tables["Summary_Int_Ext_user"].AsEnumerable()
                                                        group pRow by pRow.Field<string>("USER_ID")
                                       into grp
                                                        orderby grp.Key ascending
                                                        select grp;

                        // In this branch each row is read only for its USER_ID and OFFICE_ID, and
                        // no record field is written. A user with many rows in one office still
                        // gets a single office block.
                        foreach (var itemGrpUserID in groupByUserIdItemCategory)
                        {
                            // As in the data branch, a null USER_ID forms its own group, and its
                            // key is written as a null value.
                            String userIdName = itemGrpUserID.Key;
                            // The user label is written once per user, on the row of that user's
                            // first office. Each later office line goes on the row after the
                            // previous office's heading row, with no user label.
                            pExcelUtility.getCell(newRow, 0);
                            pExcelUtility.setCellValue((AppResources.lblUserId + ":").ToUpper());
                            pExcelUtility.setCellStyle(headerFont, rightFormat, true);
                            pExcelUtility.getCell(newRow, 1);
                            pExcelUtility.setCellValue(userIdName);
                            pExcelUtility.setCellStyle(valueFont, leftFormat, true);

                            // Offices are grouped within the current user and sorted ascending,
                            // matching the order used when data is found.
                            var groupByOfficeIdItemCategory = from DataRow pRow in itemGrpUserID.AsEnumerable()
                                                              group pRow by pRow.Field<string>("OFFICE_ID")
                                       into officegrp
                                                              orderby officegrp.Key ascending
                                                              select officegrp;

                            // Every office gets its own application-type line and heading row, all
                            // for the same appId, so a user with two offices shows the same set of
                            // headings twice.
                            foreach (var itemGrpOfficeId in groupByOfficeIdItemCategory)
                            {
                                String officeIdName = itemGrpOfficeId.Key;
                                // The office pair goes in columns 4 and 5 of the current row. For
                                // a user's first office, that is the row that also holds the user
                                // label.
                                pExcelUtility.getCell(newRow, 4);
                                pExcelUtility.setCellValue((AppResources.lblOfficeId + ":").ToUpper());
                                pExcelUtility.setCellStyle(headerFont, rightFormat, true);
                                pExcelUtility.getCell(newRow, 5);
                                pExcelUtility.setCellValue(officeIdName);
                                pExcelUtility.setCellStyle(valueFont, leftFormat, true);



                                // The application-type line sits on the row below the office, and
                                // its headings go on the row after that.
                                newRow += 1;
                                // The label is written before the appId test, so it appears even
                                // when appId matches none of the letters below.
                                pExcelUtility.getCell(newRow, 0);
                                pExcelUtility.setCellValue((AppResources.lblApplicationType + ":").ToUpper());
                                pExcelUtility.setCellStyle(headerFont, rightFormat, true);

                                // appId is a one-letter code: E, I, F, O or T. Any other value
                                // writes only the "Application Type:" label, with an empty value
                                // cell and no headings.
                                if (StringUtil.equalsIgnoreCase(appId, "E"))
                                {
                                    // For E the value is the upper-cased enterprise title, and the
                                    // headings match the three-column enterprise layout of the
                                    // data branch.
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue(AppResources.lblDefaultTitleEnterprise.ToUpper());
                                    pExcelUtility.setCellStyle(valueFont, leftFormat, true);
                                    newRow += 1;
                                    pExcelUtility.getCell(newRow, 0);
                                    pExcelUtility.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 2);
                                    pExcelUtility.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                }
                                else if (StringUtil.equalsIgnoreCase(appId, "I"))
                                {
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue("IRP");
                                    pExcelUtility.setCellStyle(valueFont, leftFormat, true);
                                    newRow += 1;
                                    pExcelUtility.getCell(newRow, 0);
                                    pExcelUtility.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 2);
                                    pExcelUtility.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 3);
                                    pExcelUtility.setCellValue(AppResources.lblFleetExpMMYYYY.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 4);
                                    pExcelUtility.setCellValue(AppResources.lblsupnbr.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                }
                                else if (StringUtil.equalsIgnoreCase(appId, "F"))
                                {
                                    // For F the value is the literal IFTA, and the seven headings
                                    // are the same as the IFTA heading row in the data branch.
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue("IFTA");
                                    pExcelUtility.setCellStyle(valueFont, leftFormat, true);
                                    newRow += 1;
                                    pExcelUtility.getCell(newRow, 0);
                                    pExcelUtility.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 2);
                                    pExcelUtility.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 3);
                                    pExcelUtility.setCellValue((AppResources.lblLicenseYear + "/" + AppResources.lblReturnYear).ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 4);
                                    pExcelUtility.setCellValue(AppResources.lblReturnQtr.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 5);
                                    pExcelUtility.setCellValue(AppResources.lblFuelType.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 6);
                                    pExcelUtility.setCellValue("SUPP No./AMEND NO.".ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                }
                                else if (StringUtil.equalsIgnoreCase(appId, "O"))
                                {
                                    // For O the value is the upper-cased lblPermits text. The six
                                    // headings match the lblPermits layout of the data branch, not
                                    // the PMT one.
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue(AppResources.lblPermits.ToUpper());
                                    pExcelUtility.setCellStyle(valueFont, leftFormat, true);
                                    newRow += 1;
                                    pExcelUtility.getCell(newRow, 0);
                                    pExcelUtility.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 2);
                                    pExcelUtility.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 3);
                                    pExcelUtility.setCellValue(AppResources.lblPermitCode.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 4);
                                    pExcelUtility.setCellValue(AppResources.lblPermitYear.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 5);
                                    pExcelUtility.setCellValue(AppResources.lblApplicationNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                }
                                else if (StringUtil.equalsIgnoreCase(appId, "T"))
                                {
                                    // For T the value is the upper-cased fuel tax title. The
                                    // headings here run from column 0 to column 6, so column 7
                                    // stays empty in this branch.
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue(AppResources.lblDefaultTitleFuelTax.ToUpper());
                                    pExcelUtility.setCellStyle(valueFont, leftFormat, true);
                                    newRow += 1;
                                    pExcelUtility.getCell(newRow, 0);
                                    pExcelUtility.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 1);
                                    pExcelUtility.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 2);
                                    pExcelUtility.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    // Column 2 is written twice in this branch. The second value
                                    // replaces the account heading.
                                    pExcelUtility.getCell(newRow, 2);
                                    pExcelUtility.setCellValue(AppResources.lblLocationNo.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 3);
                                    pExcelUtility.setCellValue((AppResources.lblLicenseYear+"/" + AppResources.lblReturnYear).ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 4);
                                    pExcelUtility.setCellValue(AppResources.lblReturnQtr.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 5);
                                    pExcelUtility.setCellValue(AppResources.lblFuelType.ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                    pExcelUtility.getCell(newRow, 6);
                                    pExcelUtility.setCellValue("SUPP No./AMEND NO.".ToUpper());
                                    pExcelUtility.setCellStyle(headerFont, leftFormat, true);
                                }
                            }
                        }

                    }
                }

                // The file is saved only after every row is written. An exception before this
                // point leaves no file under fileName.
                pExcelUtility.saveFile(fileName);
            }
            catch (Exception exp)
            {
                // The full exception, with its stack trace, goes to the log. The rethrown message
                // carries only exp.Message, and the original exception is kept as its inner
                // exception.
                logger.fatal("Exception in EntGenerateReport.generateExcelDetailUserActivityReport():" + exp.ToString());
                // Because a plain System.Exception is thrown, callers that catch a specific
                // exception type, such as an I/O or data exception, do not match it and have to
                // look at InnerException to find the cause.
                throw new Exception("Exception in EntGenerateReport.generateExcelDetailUserActivityReport():" + exp.Message, exp);
            }
            // This line is reached only when saveFile returned without throwing.
            logger.debug("Ending EntGenerateReport.generateExcelDetailUserActivityReport()");
            // The name returned is the one built before the try, the same value that was passed to
            // saveFile.
            return fileName;
        }
    }
}
