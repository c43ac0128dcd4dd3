/*
 * Builds an Excel sheet of user activity for one account and returns the name of the file it
 * saves, with one section per application type. A title block with the report name, run date and
 * period comes first. When data was found, each AppType group from the Summary_Int_Ext_user table
 * gets an account row, an application-type row, a heading row chosen by the type, and one row per
 * record, with the columns again chosen by the type. When no data was found and a single
 * application was requested, that table's groups get only the account, application and heading
 * rows. A single rowIndex counter is advanced through all of this, so every write depends on the
 * increments before it, and the file name is fixed before any cell is written.
 */
using System;
using System.Data;
using System.Linq;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using static ExcelUtility.Excel.BaseExcelFileUtility;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        #region EXCEL UTILITY FUNCTIONS

        /// <summary>
        /// Writes the detail-by-customer user-activity sheet and returns the path of the saved
        /// file. The path is built and returned even when saving fails, because any exception is
        /// rethrown before the return is reached. When isDataFound is false, only section headings
        /// are written, and only when a single application was requested.
        /// </summary>
        private string generateExcelDetailUserReport(DataSet ds, int accountNo, DateTime fromDate, DateTime toDate, string application, string location, bool isDataFound, SessionContext context)
        {
            // Debug lines mark entry and exit. Together with the fatal line in the catch, they
            // show in the log whether a run finished or failed.
            logger.debug("Entering EntGenerateReport.generateExcelDetailUserReport()");

            AppErrors appErrors = new AppErrors();

            // The folder path is joined to the file stem by plain concatenation with no separator
            // inserted, so any trailing separator has to be part of the configured value.
            string path_Shared = ReportFolderPath.Enterprise.SummaryIntExtUserpdf;

            string returnFileName = string.Empty;

            // The file name takes the date and a 24-hour time with milliseconds, for example
            // "_20240105_151522123" at 3 PM, so 3 AM and 3 PM give different stamps.
            var nameSpace = path_Shared + "DetailCustomerReport" + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The final name and extension come from AppUtil.getReportFileName, with the user id
            // passed in. That value is what gets saved and returned to the caller.
            returnFileName = AppUtil.getReportFileName(nameSpace,CredentialFileSuffix.XLS,context.UserId);

            // Only the sheet building and the save are inside this try. A failure while computing
            // the name above, such as a null context, propagates as it is and is not wrapped by
            // the catch below.
            try
            {
                // This one ExcelFileUtility instance carries the whole workbook, and every
                // getCell, setCellValue and setCellStyle call below goes through it up to
                // saveFile.
                ExcelFileUtility efu = new ExcelFileUtility(AppResources.hdrADOReport);

                // The sheet name joins the detail-by-customer label and the report label with one
                // space: labels "A" and "B" would give a sheet named "A B".
                efu.InitializeSheet(AppResources.lblDetailByCust + " " + AppResources.lblReport, true);
                // Three alignments are prepared, all vertically centred. ccfRight is used for the
                // bold labels and the run-date label, ccfLeft for the values beside them and for
                // column 0 of headings and data rows, and ccfCenter only for the three merged
                // title rows.
                CustomCellFormat ccfLeft = new CustomCellFormat();
                ccfLeft.HAlignment = Utility.Standard.Util.BaseExcelFileUtility.HAlign.Left;
                ccfLeft.VAlignment = Utility.Standard.Util.BaseExcelFileUtility.VAlign.Center;
                CustomCellFormat ccfRight = new CustomCellFormat();
                ccfRight.HAlignment = Utility.Standard.Util.BaseExcelFileUtility.HAlign.Right;
                ccfRight.VAlignment = Utility.Standard.Util.BaseExcelFileUtility.VAlign.Center;
                CustomCellFormat ccfCenter = new CustomCellFormat();
                ccfCenter.HAlignment = Utility.Standard.Util.BaseExcelFileUtility.HAlign.Center;
                ccfCenter.VAlignment = BaseExcelFileUtility.VAlign.Center;
                // Only the centred format sets a DataFormat, so the left and right formats keep
                // whatever CustomCellFormat starts with.
                ccfCenter.DataFormat = BaseExcelFileUtility.CellDataFormat.None;
                // The three fonts differ only in weight and size. customFont is bold 10-point
                // Arial for labels and the first heading cell, customFont1 is regular 10-point for
                // values, and customFont2 is bold 11-point for the merged titles.
                CustomFont customFont = new CustomFont();
                customFont.Bold = true;
                customFont.FontName = "Arial";
                customFont.FontSize = 10;
                CustomFont customFont1 = new CustomFont();
                customFont1.Bold = false;
                customFont1.FontName = "Arial";
                customFont1.FontSize = 10;
                CustomFont customFont2 = new CustomFont();
                customFont2.Bold = true;
                customFont2.FontName = "Arial";
                customFont2.FontSize = 11;

                // Columns 0 to 8 are given widths because the widest section, fuel tax, writes
                // headings and values into all nine columns. A section that used a tenth column
                // would get that column's default width.
                efu.setColumnWidth(0, 25);
                efu.setColumnWidth(1, 30);
                efu.setColumnWidth(2, 15);
                efu.setColumnWidth(3, 25);
                efu.setColumnWidth(4, 15);
                efu.setColumnWidth(5, 20);
                efu.setColumnWidth(6, 35);
                efu.setColumnWidth(7, 15);
                efu.setColumnWidth(8, 15);

                // Row 0 is left blank. Rows 1–3 hold the title, the report name with the run date,
                // and the period. Then rowIndex jumps by 2 and each section increments it before
                // writing, so the first section starts at row 6, leaving rows 4 and 5 empty.
                var rowIndex = 1;
                // The return value of getCell is not kept. The setCellValue and setCellStyle calls
                // after it act on the cell it selects, so each value and style must be preceded by
                // its own getCell for the intended row and column.
                efu.getCell(rowIndex, 0);
                efu.setCellValue(AppResources.lblsynevel.ToUpper());
                // The title rows are merged across columns 0–6 so that columns 7 and 8 stay free
                // for the run date label and its value on row 2.
                var cellRangeAddress = efu.mergeCell(rowIndex, 0, rowIndex, 6);
                // The value goes into the top-left cell before the merge. The style call takes the
                // range that mergeCell returns, so it can only come after the merge.
                efu.setCellStyleToMergedCell(cellRangeAddress, customFont2, ccfCenter, true);

                // rowIndex is now 2, the row that carries both the second title and the run date.
                rowIndex++;
                efu.getCell(rowIndex, 0);
                // The whole joined string is uppercased, including the " - " separator and the
                // trailing report label.
                efu.setCellValue((AppResources.lblEnterprise + " - " + AppResources.lblDetailByCust + " " + AppResources.lblReport).ToUpper());
                var cellRangeAddress1 = efu.mergeCell(rowIndex, 0, rowIndex, 6);
                efu.setCellStyleToMergedCell(cellRangeAddress1, customFont2, ccfCenter, true);

                // The run date sits on the same row as the second title: the bold, right-aligned
                // label is in column 7 and the left-aligned value is in column 8, so the two meet
                // at the column boundary.
                efu.getCell(rowIndex, 7);
                // Trim removes white space only at the two ends of the joined label and colon, so
                // a space between them in the middle would remain.
                efu.setCellValue((AppResources.lblRunDate + AppResources.lblcolon).Trim());
                efu.setCellStyle(customFont, ccfRight, true);

                efu.getCell(rowIndex, 8);
                // The run date is read from the clock at this point and formatted by
                // StringUtil.DateToString, like the period dates on the next row.
                efu.setCellValue(StringUtil.DateToString(DateTime.Now));
                efu.setCellStyle(customFont1, ccfLeft, true);

                rowIndex++;
                efu.getCell(rowIndex, 0);
                // The period text concatenates lblTo directly with no added spaces, so any spacing
                // has to come from the resource string itself.
                efu.setCellValue("Period From " + StringUtil.DateToString(fromDate) + AppResources.lblTo + StringUtil.DateToString(toDate));
                // The period row is merged over the same columns, 0 to 6, as the two titles, so
                // the three title lines centre over the same width.
                var cellRangeAddress2 = efu.mergeCell(rowIndex, 0, rowIndex, 6);
                efu.setCellStyleToMergedCell(cellRangeAddress2, customFont2, ccfCenter, true);

                rowIndex = rowIndex + 2;

                // The flag alone decides the branch. When it is true but the table has no rows,
                // the query below yields no groups and the sheet keeps only the title block. When
                // it is false, the table is still read in the else branch.
                if (isDataFound == true)
                {
                    var sAccountNo = StringUtil.numberToString(accountNo);

                    // This builds one section per distinct AppType value, ordered by the code that
                    // AppUtil.getAppTypeValue returns for the key rather than by the key text.
                    // Rows with a null AppType form their own group with a null key, and that null
                    // is passed to getAppTypeValue. The order of rows inside a group follows the
                    // order of the table.
                    var applicationType = ds.Tables["Summary_Int_Ext_user"].AsEnumerable()
                        .GroupBy(a => a.Field<string>("AppType"))
                        .Select(a => new
                        {
                            AppTypeCode = AppUtil.getAppTypeValue(a.Key),
                            AppTypeDescription = a
                        }).OrderBy(a => a.AppTypeCode);

                    // The query is deferred, so the table lookup, the grouping and the
                    // getAppTypeValue calls all run when this foreach starts. If there is no table
                    // by that name, the indexer yields null and AsEnumerable throws, and the catch
                    // logs and wraps that exception. GroupBy keeps groups in order of first
                    // appearance and OrderBy is stable, so two types with the same code keep that
                    // order.
                    foreach (var appType in applicationType)
                    {
                        // Every section starts with an increment, so successive sections follow
                        // each other directly with no blank row between them.
                        rowIndex++;
                        // GroupBy uses the default case-sensitive string comparison, so "IFTA" and
                        // "ifta" become two separate sections, even though both match the same
                        // case-insensitive branches below and get identical headings.
                        var appTypeName = appType.AppTypeDescription.Key;
                        efu.getCell(rowIndex, 0);
                        // The label is uppercased together with its colon and right-aligned in
                        // column 0, so it sits against the value in column 1.
                        efu.setCellValue((AppResources.lblAccountNo + AppResources.lblcolon).ToUpper());
                        efu.setCellStyle(customFont, ccfRight, true);

                        efu.getCell(rowIndex, 1);
                        // The account number is written as a number here. sAccountNo holds its
                        // string form but is not used in this method.
                        efu.setCellValue(accountNo);
                        efu.setCellStyle(customFont1, ccfLeft, true);

                        // With the first section starting at row 6, this row is 7 and the heading
                        // row is 8. Two data rows would then fill rows 9 and 10, so the next
                        // section's account row lands on row 11.
                        rowIndex++;
                        efu.getCell(rowIndex, 0);
                        // The application-type label uses the same bold, right-aligned styling as
                        // the account label above it.
                        efu.setCellValue((AppResources.lblApplicationType + AppResources.lblcolon).ToUpper());
                        efu.setCellStyle(customFont, ccfRight, true);

                        efu.getCell(rowIndex, 1);
                        // PMT and ENTPERMITS are shown under a resource title rather than their
                        // raw code. Every other AppType is printed exactly as it arrives in the
                        // data.
                        if (StringUtil.equalsIgnoreCaseOr(appTypeName, new string[] { "PMT", "ENTPERMITS" }))
                        {
                            // The mapped title is the uppercased enterprise title resource, then a
                            // space, then lblOO, which is not uppercased.
                            efu.setCellValue(AppResources.lblDefaultTitleEnterprise.ToUpper() + " " + AppResources.lblOO);
                        }
                        else
                        {
                            efu.setCellValue(appTypeName);
                        }
                        efu.setCellStyle(customFont1, ccfLeft, true);

                        // The heading row goes directly under the application-type row, with no
                        // blank row between them.
                        rowIndex++;

                        // The header row depends on which branch matches first, using
                        // case-insensitive comparison. An AppType that matches none of these
                        // branches gets an account and application line but no header row, while
                        // its data rows are still written below it with a blank row.
                        if (StringUtil.equalsIgnoreCase(appTypeName, AppResources.lblDefaultTitleEnterprise))
                        {
                            // The enterprise layout is the narrowest, with headings in columns 0
                            // to 3. It is matched against the enterprise title resource rather
                            // than a fixed code, so the value of that resource decides which
                            // AppType reaches this layout.
                            efu.getCell(rowIndex, 0);
                            efu.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                            // Column 0 headings are bold and left-aligned, unlike the
                            // right-aligned labels above, so each heading lines up with the
                            // left-aligned timestamps written beneath it.
                            efu.setCellStyle(customFont, ccfLeft, true);

                            efu.getCell(rowIndex, 1);
                            efu.setCellValue(AppResources.lblUserActivity.ToUpper());
                            // The remaining heading cells pass a null font, a null format and
                            // false, the same call used for every data cell past column 0.
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 2);
                            efu.setCellValue(AppResources.lblUserId.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 3);
                            efu.setCellValue(AppResources.lblOfficeId.ToUpper());
                            efu.setCellStyle(null, null, false);
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(appTypeName, new string[] { "INTRASTATE", "IRP" }))
                        {
                            // INTRASTATE and IRP share one seven-column layout, 0 to 6, with fleet
                            // expiry, fleet number and supplement number between the activity and
                            // the user and office ids.
                            efu.getCell(rowIndex, 0);
                            efu.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                            efu.setCellStyle(customFont, ccfLeft, true);

                            efu.getCell(rowIndex, 1);
                            efu.setCellValue(AppResources.lblUserActivity.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 2);
                            efu.setCellValue(AppResources.lblFleetExpMMYYYY.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 3);
                            efu.setCellValue(AppResources.lblFleetNo.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 4);
                            efu.setCellValue(AppResources.lblsupnbr.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 5);
                            efu.setCellValue(AppResources.lblUserId.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 6);
                            efu.setCellValue(AppResources.lblOfficeId.ToUpper());
                            efu.setCellStyle(null, null, false);
                        }
                        else if (StringUtil.equalsIgnoreCase(appTypeName, "IFTA"))
                        {
                            // The IFTA layout spans eight columns, 0 to 7. Two of its headings,
                            // columns 2 and 5, are built from a joined pair of resources and a
                            // literal rather than a single AppResources value.
                            efu.getCell(rowIndex, 0);
                            efu.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                            efu.setCellStyle(customFont, ccfLeft, true);

                            efu.getCell(rowIndex, 1);
                            efu.setCellValue(AppResources.lblUserActivity.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 2);
                            efu.setCellValue((AppResources.lblLicenseYear + "/" + AppResources.lblReturnYear).ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 3);
                            efu.setCellValue(AppResources.lblReturnQuater.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 4);
                            efu.setCellValue(AppResources.lblFuelType.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 5);
                            // ToUpper turns this literal into "SUPP NO./AMEND NO.", so only the
                            // "No." part changes.
                            efu.setCellValue("SUPP No./AMEND NO.".ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 6);
                            efu.setCellValue(AppResources.lblUserId.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 7);
                            efu.setCellValue(AppResources.lblOfficeId.ToUpper());
                            efu.setCellStyle(null, null, false);
                        }
                        else if (StringUtil.equalsIgnoreCase(appTypeName, AppResources.lblPermits))
                        {
                            // The permits layout is matched through the lblPermits resource and
                            // uses seven columns: permit code, permit year and application number
                            // fill columns 2 to 4.
                            efu.getCell(rowIndex, 0);
                            efu.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                            efu.setCellStyle(customFont, ccfLeft, true);

                            efu.getCell(rowIndex, 1);
                            efu.setCellValue(AppResources.lblUserActivity.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 2);
                            efu.setCellValue(AppResources.lblPermitCode.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 3);
                            efu.setCellValue(AppResources.lblPermitYear.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 4);
                            efu.setCellValue(AppResources.lblApplicationNo.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 5);
                            efu.setCellValue(AppResources.lblUserId.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 6);
                            efu.setCellValue(AppResources.lblOfficeId.ToUpper());
                            efu.setCellStyle(null, null, false);
                        }
                        else if (StringUtil.equalsIgnoreCase(appTypeName, AppResources.lblDefaultTitleFuelTax))
                        {
                            // The fuel-tax layout is the only one that reaches column 8. It puts
                            // the location number, return year, quarter, fuel type and the literal
                            // amendment heading before the user and office ids.
                            efu.getCell(rowIndex, 0);
                            efu.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                            efu.setCellStyle(customFont, ccfLeft, true);

                            efu.getCell(rowIndex, 1);
                            efu.setCellValue(AppResources.lblUserActivity.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 2);
                            efu.setCellValue(AppResources.lblLocationNo.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 3);
                            efu.setCellValue(AppResources.lblReturnYear.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 4);
                            efu.setCellValue(AppResources.lblReturnQuater.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 5);
                            efu.setCellValue(AppResources.lblFuelType.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 6);
                            efu.setCellValue("AMEND NO.".ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 7);
                            efu.setCellValue(AppResources.lblUserId.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 8);
                            efu.setCellValue(AppResources.lblOfficeId.ToUpper());
                            efu.setCellStyle(null, null, false);
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(appTypeName, new string[] { "PMT", "ENTPERMITS" }))
                        {
                            // The branches are tried in order, so this layout is reached only when
                            // appTypeName matched none of the comparisons above. If lblPermits or
                            // another title resource equals PMT or ENTPERMITS ignoring case, that
                            // earlier branch wins.
                            efu.getCell(rowIndex, 0);
                            efu.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                            efu.setCellStyle(customFont, ccfLeft, true);

                            efu.getCell(rowIndex, 1);
                            efu.setCellValue(AppResources.lblUserActivity.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 2);
                            efu.setCellValue(AppResources.lblPermitType.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 3);
                            efu.setCellValue(AppResources.lblPermitYear.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 4);
                            efu.setCellValue(AppResources.lblPermitNo.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 5);
                            efu.setCellValue(AppResources.lblUserId.ToUpper());
                            efu.setCellStyle(null, null, false);

                            efu.getCell(rowIndex, 6);
                            efu.setCellValue(AppResources.lblOfficeId.ToUpper());
                            efu.setCellStyle(null, null, false);
                        }

                        // This checks the whole table, not the current group. A group always holds
                        // at least one row, so inside this loop the check is always true.
                        if (ds.Tables["Summary_Int_Ext_user"].Rows.Count > 0)
                        {
                            // Each row goes under the headings of its own section, so the same
                            // branch order must be kept here as in the heading block above.
                            // Otherwise values end up under the wrong column headings.
                            foreach (DataRow dr in appType.AppTypeDescription)
                            {
                                // Each record gets a new row index before it is written, so the
                                // first record sits directly under the heading row. After the last
                                // record, rowIndex stays on that row for the next section's
                                // increment.
                                rowIndex++;

                                // The enterprise row fills columns 0 to 3 from USER_TS,
                                // ACTIVITY_CODE, USER_ID and OFFICE_ID, matching the four headings
                                // written for this type.
                                if (StringUtil.equalsIgnoreCase(appTypeName, AppResources.lblDefaultTitleEnterprise))
                                {
                                    efu.getCell(rowIndex, 0);
                                    // A null field is written as an empty string so that every
                                    // cell in the row is still created and styled. Only column 0
                                    // gets an explicit font and alignment; the other columns are
                                    // passed null styles.
                                    efu.setCellValue(dr.Field<string>("USER_TS") == null ? string.Empty : dr.Field<string>("USER_TS"));
                                    efu.setCellStyle(customFont1, ccfLeft, true);

                                    efu.getCell(rowIndex, 1);
                                    efu.setCellValue(dr.Field<string>("ACTIVITY_CODE") == null ? string.Empty : dr.Field<string>("ACTIVITY_CODE"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 2);
                                    efu.setCellValue(dr.Field<string>("USER_ID") == null ? string.Empty : dr.Field<string>("USER_ID"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 3);
                                    efu.setCellValue(dr.Field<string>("OFFICE_ID") == null ? string.Empty : dr.Field<string>("OFFICE_ID"));
                                    efu.setCellStyle(null, null, false);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(appTypeName, new string[] { "INTRASTATE", "IRP" }))
                                {
                                    // IRP and INTRASTATE rows put FL_EXP_CCYY, FL_NBR and SUP_NBR
                                    // in columns 2 to 4, under the fleet expiry, fleet number and
                                    // supplement headings.
                                    efu.getCell(rowIndex, 0);
                                    // Field<string> turns DBNull into null, and the conditional
                                    // replaces that null with an empty string. A column of another
                                    // type makes Field<string> throw InvalidCastException, and an
                                    // unknown column name throws ArgumentException; both end in
                                    // the catch below.
                                    efu.setCellValue(dr.Field<string>("USER_TS") == null ? string.Empty : dr.Field<string>("USER_TS"));
                                    efu.setCellStyle(customFont1, ccfLeft, true);

                                    efu.getCell(rowIndex, 1);
                                    efu.setCellValue(dr.Field<string>("ACTIVITY_CODE") == null ? string.Empty : dr.Field<string>("ACTIVITY_CODE"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 2);
                                    efu.setCellValue(dr.Field<string>("FL_EXP_CCYY") == null ? string.Empty : dr.Field<string>("FL_EXP_CCYY"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 3);
                                    efu.setCellValue(dr.Field<string>("FL_NBR") == null ? string.Empty : dr.Field<string>("FL_NBR"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 4);
                                    efu.setCellValue(dr.Field<string>("SUP_NBR") == null ? string.Empty : dr.Field<string>("SUP_NBR"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 5);
                                    efu.setCellValue(dr.Field<string>("USER_ID") == null ? string.Empty : dr.Field<string>("USER_ID"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 6);
                                    efu.setCellValue(dr.Field<string>("OFFICE_ID") == null ? string.Empty : dr.Field<string>("OFFICE_ID"));
                                    efu.setCellStyle(null, null, false);
                                }
                                else if (StringUtil.equalsIgnoreCase(appTypeName, "IFTA"))
                                {
                                    // IFTA rows put FL_EXP_CCYY in column 2 under the
                                    // licence/return year heading and FL_EXP_MM in column 3 under
                                    // the quarter heading. FUEL_TYPE and SUP_NBR follow, and the
                                    // user and office ids go in columns 6 and 7.
                                    efu.getCell(rowIndex, 0);
                                    efu.setCellValue(dr.Field<string>("USER_TS") == null ? string.Empty : dr.Field<string>("USER_TS"));
                                    efu.setCellStyle(customFont1, ccfLeft, true);

                                    efu.getCell(rowIndex, 1);
                                    efu.setCellValue(dr.Field<string>("ACTIVITY_CODE") == null ? string.Empty : dr.Field<string>("ACTIVITY_CODE"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 2);
                                    efu.setCellValue(dr.Field<string>("FL_EXP_CCYY") == null ? string.Empty : dr.Field<string>("FL_EXP_CCYY"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 3);
                                    efu.setCellValue(dr.Field<string>("FL_EXP_MM") == null ? string.Empty : dr.Field<string>("FL_EXP_MM"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 4);
                                    efu.setCellValue(dr.Field<string>("FUEL_TYPE") == null ? string.Empty : dr.Field<string>("FUEL_TYPE"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 5);
                                    efu.setCellValue(dr.Field<string>("SUP_NBR") == null ? string.Empty : dr.Field<string>("SUP_NBR"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 6);
                                    efu.setCellValue(dr.Field<string>("USER_ID") == null ? string.Empty : dr.Field<string>("USER_ID"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 7);
                                    efu.setCellValue(dr.Field<string>("OFFICE_ID") == null ? string.Empty : dr.Field<string>("OFFICE_ID"));
                                    efu.setCellStyle(null, null, false);
                                }
                                else if (StringUtil.equalsIgnoreCase(appTypeName, AppResources.lblPermits))
                                {
                                    // Permit rows take AUTH_CD, WebPayId and PAY_REF_ID for
                                    // columns 2 to 4, the cells headed permit code, permit year
                                    // and application number.
                                    efu.getCell(rowIndex, 0);
                                    efu.setCellValue(dr.Field<string>("USER_TS") == null ? string.Empty : dr.Field<string>("USER_TS"));
                                    efu.setCellStyle(customFont1, ccfLeft, true);

                                    efu.getCell(rowIndex, 1);
                                    efu.setCellValue(dr.Field<string>("ACTIVITY_CODE") == null ? string.Empty : dr.Field<string>("ACTIVITY_CODE"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 2);
                                    efu.setCellValue(dr.Field<string>("AUTH_CD") == null ? string.Empty : dr.Field<string>("AUTH_CD"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 3);
                                    efu.setCellValue(dr.Field<string>("WebPayId") == null ? string.Empty : dr.Field<string>("WebPayId"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 4);
                                    efu.setCellValue(dr.Field<string>("PAY_REF_ID") == null ? string.Empty : dr.Field<string>("PAY_REF_ID"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 5);
                                    efu.setCellValue(dr.Field<string>("USER_ID") == null ? string.Empty : dr.Field<string>("USER_ID"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 6);
                                    efu.setCellValue(dr.Field<string>("OFFICE_ID") == null ? string.Empty : dr.Field<string>("OFFICE_ID"));
                                    efu.setCellStyle(null, null, false);
                                }
                                else if (StringUtil.equalsIgnoreCase(appTypeName, AppResources.lblDefaultTitleFuelTax))
                                {
                                    // Fuel-tax rows fill all nine columns. FL_NBR goes under the
                                    // location heading in column 2, followed by FL_EXP_CCYY,
                                    // FL_EXP_MM, FUEL_TYPE and SUP_NBR in columns 3 to 6.
                                    efu.getCell(rowIndex, 0);
                                    efu.setCellValue(dr.Field<string>("USER_TS") == null ? string.Empty : dr.Field<string>("USER_TS"));
                                    efu.setCellStyle(customFont1, ccfLeft, true);

                                    efu.getCell(rowIndex, 1);
                                    efu.setCellValue(dr.Field<string>("ACTIVITY_CODE") == null ? string.Empty : dr.Field<string>("ACTIVITY_CODE"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 2);
                                    efu.setCellValue(dr.Field<string>("FL_NBR") == null ? string.Empty : dr.Field<string>("FL_NBR"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 3);
                                    efu.setCellValue(dr.Field<string>("FL_EXP_CCYY") == null ? string.Empty : dr.Field<string>("FL_EXP_CCYY"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 4);
                                    efu.setCellValue(dr.Field<string>("FL_EXP_MM") == null ? string.Empty : dr.Field<string>("FL_EXP_MM"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 5);
                                    efu.setCellValue(dr.Field<string>("FUEL_TYPE") == null ? string.Empty : dr.Field<string>("FUEL_TYPE"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 6);
                                    efu.setCellValue(dr.Field<string>("SUP_NBR") == null ? string.Empty : dr.Field<string>("SUP_NBR"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 7);
                                    efu.setCellValue(dr.Field<string>("USER_ID") == null ? string.Empty : dr.Field<string>("USER_ID"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 8);
                                    efu.setCellValue(dr.Field<string>("OFFICE_ID") == null ? string.Empty : dr.Field<string>("OFFICE_ID"));
                                    efu.setCellStyle(null, null, false);
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(appTypeName, new string[] { "PMT", "ENTPERMITS" }))
                                {
                                    // PMT and ENTPERMITS rows read the same fields into the same
                                    // columns as the lblPermits branch. Only the headings differ:
                                    // permit type is in column 2 and permit number in column 4.
                                    efu.getCell(rowIndex, 0);
                                    efu.setCellValue(dr.Field<string>("USER_TS") == null ? string.Empty : dr.Field<string>("USER_TS"));
                                    efu.setCellStyle(customFont1, ccfLeft, true);

                                    efu.getCell(rowIndex, 1);
                                    efu.setCellValue(dr.Field<string>("ACTIVITY_CODE") == null ? string.Empty : dr.Field<string>("ACTIVITY_CODE"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 2);
                                    efu.setCellValue(dr.Field<string>("AUTH_CD") == null ? string.Empty : dr.Field<string>("AUTH_CD"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 3);
                                    efu.setCellValue(dr.Field<string>("WebPayId") == null ? string.Empty : dr.Field<string>("WebPayId"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 4);
                                    efu.setCellValue(dr.Field<string>("PAY_REF_ID") == null ? string.Empty : dr.Field<string>("PAY_REF_ID"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 5);
                                    efu.setCellValue(dr.Field<string>("USER_ID") == null ? string.Empty : dr.Field<string>("USER_ID"));
                                    efu.setCellStyle(null, null, false);

                                    efu.getCell(rowIndex, 6);
                                    efu.setCellValue(dr.Field<string>("OFFICE_ID") == null ? string.Empty : dr.Field<string>("OFFICE_ID"));
                                    efu.setCellStyle(null, null, false);
                                }
                            }
                        }
                    }
                    
                }
                else
                {
                    // With no data, headings are written only when one specific application was
                    // chosen. For "ALL" (any case), the sheet keeps only the title block.
                    if (!StringUtil.equalsIgnoreCase(application, "ALL"))
                    {
                        var sAccountNo = StringUtil.numberToString(accountNo);

                        // The sections are ordered by the AppType text here, not by
                        // getAppTypeValue as in the data branch. This section still reads the
                        // Summary_Int_Ext_user table, so the table must exist even when no data
                        // was found. If the table has no rows, no section is written.
                        var applicationTypesList = ds.Tables["Summary_Int_Ext_user"].AsEnumerable()
                       .GroupBy(a => a.Field<string>("AppType"))
                       .OrderBy(b => b.Key);

                        // Each group produces exactly three rows here: account, application type
                        // and heading, with no data rows. Starting at row 6, two types would
                        // occupy rows 6 to 8 and 9 to 11. With the default string comparer, a null
                        // AppType key sorts before every non-null key.
                        foreach (var applicationTypes in applicationTypesList)
                        {
                            // Each section here also opens with an increment, so these header-only
                            // sections follow each other without blank rows, as in the data
                            // branch.
                            rowIndex++;
                            var appType = applicationTypes.Key;
                            efu.getCell(rowIndex, 0);
                            efu.setCellValue((AppResources.lblAccountNo + AppResources.lblcolon).ToUpper());
                            efu.setCellStyle(customFont, ccfRight, true);

                            efu.getCell(rowIndex, 1);
                            efu.setCellValue(accountNo);
                            efu.setCellStyle(customFont1, ccfLeft, true);

                            rowIndex++;
                            efu.getCell(rowIndex, 0);
                            efu.setCellValue((AppResources.lblApplicationType + AppResources.lblcolon).ToUpper());
                            efu.setCellStyle(customFont, ccfRight, true);

                            efu.getCell(rowIndex, 1);
                            // The raw AppType is printed here with no PMT/ENTPERMITS mapping. The
                            // branches below have no INTRASTATE or PMT/ENTPERMITS case, so those
                            // types get no header row.
                            efu.setCellValue(appType);
                            efu.setCellStyle(customFont1, ccfLeft, true);

                            // The heading row again sits right under the application-type row, and
                            // for a type that matches no branch this row stays empty.
                            rowIndex++;

                            // The heading branches here repeat the data branch's layouts, so a
                            // type that is tested in both chains gets the same heading row whether
                            // or not data was found.
                            if (StringUtil.equalsIgnoreCase(appType, AppResources.lblDefaultTitleEnterprise))
                            {
                                efu.getCell(rowIndex, 0);
                                efu.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                efu.setCellStyle(customFont, ccfLeft, true);

                                efu.getCell(rowIndex, 1);
                                efu.setCellValue(AppResources.lblUserActivity.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 2);
                                efu.setCellValue(AppResources.lblUserId.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 3);
                                efu.setCellValue(AppResources.lblOfficeId.ToUpper());
                                efu.setCellStyle(null, null, false);
                            }
                            else if (StringUtil.equalsIgnoreCase(appType, "IRP"))
                            {
                                efu.getCell(rowIndex, 0);
                                efu.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                efu.setCellStyle(customFont, ccfLeft, true);

                                efu.getCell(rowIndex, 1);
                                efu.setCellValue(AppResources.lblUserActivity.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 2);
                                efu.setCellValue(AppResources.lblFleetExpMMYYYY.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 3);
                                efu.setCellValue(AppResources.lblFleetNo.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 4);
                                efu.setCellValue(AppResources.lblsupnbr.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 5);
                                efu.setCellValue(AppResources.lblUserId.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 6);
                                efu.setCellValue(AppResources.lblOfficeId.ToUpper());
                                efu.setCellStyle(null, null, false);
                            }
                            else if (StringUtil.equalsIgnoreCase(appType, "IFTA"))
                            {
                                // The IFTA headings repeat the data branch's eight columns,
                                // including the joined licence/return year heading and the
                                // supplement literal.
                                efu.getCell(rowIndex, 0);
                                efu.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                efu.setCellStyle(customFont, ccfLeft, true);

                                efu.getCell(rowIndex, 1);
                                efu.setCellValue(AppResources.lblUserActivity.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 2);
                                efu.setCellValue((AppResources.lblLicenseYear + "/" + AppResources.lblReturnYear).ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 3);
                                efu.setCellValue(AppResources.lblReturnQuater.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 4);
                                efu.setCellValue(AppResources.lblFuelType.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 5);
                                efu.setCellValue("SUPP No./AMEND NO.".ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 6);
                                efu.setCellValue(AppResources.lblUserId.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 7);
                                efu.setCellValue(AppResources.lblOfficeId.ToUpper());
                                efu.setCellStyle(null, null, false);
                            }
                            else if (StringUtil.equalsIgnoreCase(appType, AppResources.lblPermits))
                            {
                                efu.getCell(rowIndex, 0);
                                efu.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                efu.setCellStyle(customFont, ccfLeft, true);

                                efu.getCell(rowIndex, 1);
                                efu.setCellValue(AppResources.lblUserActivity.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 2);
                                efu.setCellValue(AppResources.lblPermitCode.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 3);
                                efu.setCellValue(AppResources.lblPermitYear.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 4);
                                efu.setCellValue(AppResources.lblApplicationNo.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 5);
                                efu.setCellValue(AppResources.lblUserId.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 6);
                                efu.setCellValue(AppResources.lblOfficeId.ToUpper());
                                efu.setCellStyle(null, null, false);
                            }
                            else if (StringUtil.equalsIgnoreCase(appType, AppResources.lblDefaultTitleFuelTax))
                            {
                                // As in the data branch, only the fuel-tax heading reaches column
                                // 8.
                                efu.getCell(rowIndex, 0);
                                efu.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                efu.setCellStyle(customFont, ccfLeft, true);

                                efu.getCell(rowIndex, 1);
                                efu.setCellValue(AppResources.lblUserActivity.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 2);
                                efu.setCellValue(AppResources.lblLocationNo.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 3);
                                efu.setCellValue(AppResources.lblReturnYear.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 4);
                                efu.setCellValue(AppResources.lblReturnQuater.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 5);
                                efu.setCellValue(AppResources.lblFuelType.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 6);
                                efu.setCellValue("AMEND NO.".ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 7);
                                efu.setCellValue(AppResources.lblUserId.ToUpper());
                                efu.setCellStyle(null, null, false);

                                efu.getCell(rowIndex, 8);
                                efu.setCellValue(AppResources.lblOfficeId.ToUpper());
                                efu.setCellStyle(null, null, false);
                            }
                        }
                    }
                }

                // Nothing is written to disk until this call, so an exception while building the
                // sheet leaves no file behind.
                efu.saveFile(returnFileName);
            }
            catch (Exception e)
            {
                // The log entry includes the full exception. The rethrown exception wraps the
                // original as its inner exception, so the caller keeps the stack trace.
                logger.fatal("Exception in EntGenerateReport.generateExcelDetailUserReport():" + e);
                // The thrown type is the base Exception, so callers cannot catch a more specific
                // type from here and must inspect InnerException to tell one failure from another.
                throw new Exception("Exception in EntGenerateReport.generateExcelDetailUserReport():" + e.Message, e);
            }
            // This line is reached only when the try block finishes. A failed run logs the fatal
            // line but not this exit line.
            logger.debug("Ending EntGenerateReport.generateExcelDetailUserReport()");
            // The returned name is the same string passed to saveFile, the one getReportFileName
            // built from the folder prefix and the timestamped stem.
            return returnFileName;
        }


        #endregion

    }
}
