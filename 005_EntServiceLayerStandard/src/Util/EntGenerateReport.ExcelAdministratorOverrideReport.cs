/*
 * Writes the administrator override report to an XLS workbook built from the Summary_Int_Ext_user
 * table of the given DataSet. Three merged title rows and a run date come first. When isDataFound
 * is true, rows are nested by application type, then user id, then office id, and each office
 * block gets a user/office/type line, a heading row chosen by the type, and one line per record.
 * When it is false and type is not "ALL", the table supplies only user and office ids, headings
 * are chosen from a single-letter type code, and no record lines are written. The single counter
 * rowNo places every write, so each block's position depends on all the blocks before it, and the
 * workbook is saved at the end.
 */
using System;
using System.Data;
using System.Linq;
using NPOI.SS.Util;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static ExcelUtility.Excel.BaseExcelFileUtility;

namespace EntServiceLayer.Standard.Util
{
    // Represents a Util to carry out report generateration.
    public partial class EntGenerateReport
    {

        // generate Administrator Override Report Excel File.
        private string generateExcelAdministratorOverrideReport(DataSet ds, string userId, DateTime fromDate, DateTime toDate, string officeId, string type, bool isDataFound, SessionContext context)
        {
            logger.debug("Entering EntGenerateReport.generateExcelAdministratorOverrideReport()");
            AppErrors ae = new AppErrors();

            // The file name is the report folder, a fixed prefix, the current date and then the
            // time down to milliseconds. The "HH" format gives a 24-hour clock.
            String reportFileName = $"{Constants.ReportFolderPath.Enterprise.SummaryIntExtUserpdf}AdministrativeOverriden_{DateTime.Now.ToString("yyyyMMdd")}"
                                   + "_" + $"{DateTime.Now.ToString("HHmmssfff")}";

            // The final path is built with the session user's id from the context, not the userId
            // parameter.
            String excelFullFilePath = Constants.AppUtil.getReportFileName(reportFileName, Constants.CredentialFileSuffix.XLS, context.UserId);

            // Everything from creating the workbook to saving it is inside the try block, so a
            // failure in the layout or in reading the data goes to the catch below.
            try
            {
                // The workbook and its first sheet are both named from the same report heading
                // resource.
                ExcelFileUtility excelFile = new ExcelFileUtility(AppResources.hdrADOReport);
                excelFile.InitializeSheet(AppResources.hdrADOReport, true);

                // Left alignment is used for values and for the first cell of each heading row and
                // record row.
                CustomCellFormat wrapLeftCell = new CustomCellFormat();
                wrapLeftCell.HAlignment = HAlign.Left;
                wrapLeftCell.VAlignment = VAlign.Center;


                // Right alignment is used for every label that ends with the colon text, so each
                // label sits against the value to its right.
                CustomCellFormat rightCell = new CustomCellFormat();
                rightCell.HAlignment = HAlign.Right;
                rightCell.VAlignment = VAlign.Center;

                // This centered format is used only for the three merged title rows.
                CustomCellFormat centerCell = new CustomCellFormat();
                centerCell.HAlignment = HAlign.Center;
                centerCell.VAlignment = VAlign.Center;
                // The TEXT data format is applied to the merged title cells that use this format.
                centerCell.DataFormat = CellDataFormat.TEXT;

                // The bold 10-point font is used for labels and for the first heading cell in each
                // heading row.
                CustomFont boldFont = new CustomFont();
                boldFont.Bold = true;
                boldFont.FontName = "Arial";
                boldFont.FontSize = 10;

                // The regular 10-point font is used for values: user id, office id, application
                // type, run date and the first cell of each record.
                CustomFont normalFont = new CustomFont();
                normalFont.Bold = false;
                normalFont.FontName = "Arial";
                normalFont.FontSize = 10;

                // This is the title font, used only for the merged title rows. Its size is 11.
                CustomFont boldFontSize7 = new CustomFont();
                boldFontSize7.Bold = true;
                boldFontSize7.FontName = "Arial";
                boldFontSize7.FontSize = 11;

                // Only columns 0 to 6 get explicit widths. Columns 7 to 9, which hold the run
                // date, the extra IFTA column and the application type, keep the sheet default
                // width.
                excelFile.setColumnWidth(0, 25);
                excelFile.setColumnWidth(1, 20);
                excelFile.setColumnWidth(2, 15);
                excelFile.setColumnWidth(3, 25);
                excelFile.setColumnWidth(4, 15);
                excelFile.setColumnWidth(5, 15);
                excelFile.setColumnWidth(6, 18);

                // Rows start at index 1. The result of getCell is not kept, and the setCellValue
                // and setCellStyle calls after it take no cell argument, so each write depends on
                // the getCell call just before it.
                int rowNo = 1;
                excelFile.getCell(rowNo, 0);
                // The first title is the upper-cased lblsynevel resource.
                excelFile.setCellValue(AppResources.lblsynevel.ToUpper());
                // Title rows merge columns 0 to 5. Column 6 must stay outside the merge, because
                // row 2 puts the run-date label there.
                CellRangeAddress region1 = excelFile.mergeCell(rowNo, 0, rowNo, 5);
                // The style is applied after merging and covers the whole region, so the centered
                // title spans columns 0 to 5.
                excelFile.setCellStyleToMergedCell(region1, boldFontSize7, centerCell, true);

                rowNo++;
                excelFile.getCell(rowNo, 0);
                // The second title joins the enterprise label and the report heading with " - "
                // and upper-cases the result.
                excelFile.setCellValue((AppResources.lblEnterprise + " - " + AppResources.hdrADOReport).ToUpper());
                CellRangeAddress region2 = excelFile.mergeCell(rowNo, 0, rowNo, 5);
                excelFile.setCellStyleToMergedCell(region2, boldFontSize7, centerCell, true);

                // The run date sits to the right of the merged title, with its label in column 6
                // and its value in column 7.
                excelFile.getCell(rowNo, 6);
                // Trim removes any surrounding spaces from the label-and-colon text before it is
                // written.
                excelFile.setCellValue((AppResources.lblRunDate + AppResources.lblcolon).Trim());
                excelFile.setCellStyle(boldFont, rightCell, true);

                excelFile.getCell(rowNo, 7);
                // The run date is the time the file is generated, formatted by DateToString, and
                // not a date taken from the data.
                excelFile.setCellValue(StringUtil.DateToString(DateTime.Now));
                excelFile.setCellStyle(normalFont, wrapLeftCell, true);

                rowNo++;
                excelFile.getCell(rowNo, 0);
                // The period line uses the fromDate and toDate parameters as given. It is the last
                // title row, at index 3.
                excelFile.setCellValue(("Period From " + StringUtil.DateToString(fromDate) + " To " + StringUtil.DateToString(toDate)));
                CellRangeAddress region3 = excelFile.mergeCell(rowNo, 0, rowNo, 5);
                excelFile.setCellStyleToMergedCell(region3, boldFontSize7, centerCell, true);

                // This leaves one blank row after the period line. Each block then adds its own
                // spacing.
                rowNo = rowNo + 2;
                // isDataFound comes from the caller and is not checked against the table here. The
                // else branch still reads the same table.
                if (isDataFound)
                {
                    // Rows are grouped by the raw AppType value, but the groups are ordered by the
                    // code that Constants.AppUtil.getAppTypeValue maps each key to. Section order
                    // therefore follows that mapping, not the alphabetical order of the raw keys.
                    // Headings and branch choice further down still test the raw key, so a key
                    // that maps to a code but matches no branch still gets its own section.
                    var applicationTypeWise = ds.Tables["Summary_Int_Ext_user"].AsEnumerable().GroupBy(a => a.Field<string>("AppType")).Select(a => new { AppTypeCode = Constants.AppUtil.getAppTypeValue(a.Key), AppTypeGroup = a }).OrderBy(a => a.AppTypeCode);
                    // There is one pass for each application-type group, in the mapped-code order
                    // set above.
                    foreach (var appType in applicationTypeWise)
                    {
                        // Sorting before GroupBy keeps the rows inside each user group in sorted
                        // input order, because GroupBy preserves source order. The outer OrderBy
                        // then orders the groups themselves. With the default string comparer, a
                        // null USER_ID key sorts first.
                        var userIdWiseData = appType.AppTypeGroup.AsEnumerable().OrderBy(a => a.Field<string>("USER_ID")).GroupBy(a => a.Field<string>("USER_ID")).OrderBy(b => b.Key);

                        // There is one pass for each user within the current application type.
                        foreach (var data in userIdWiseData)
                        {
                            // A null USER_ID is shown as an empty string rather than being passed
                            // to ToUpper.
                            var userIdKey = data.Key == null ? "" : data.Key.ToUpper();
                            // Same pattern as for users: offices are ordered within each user, and
                            // rows keep their order within each office.
                            var officeIdWiseData = data.AsEnumerable().OrderBy(a => a.Field<string>("OFFICE_ID")).GroupBy(a => a.Field<string>("OFFICE_ID")).OrderBy(b => b.Key);

                            // This is reassigned for every office. It only holds the key of the
                            // office currently being written.
                            var officeIdKey = string.Empty;
                            // Each office of the current user gets its own block, so a user with
                            // three offices gets three blocks, and each one repeats the user id.
                            foreach (var office in officeIdWiseData)
                            {
                                officeIdKey = office.Key;

                                // Each user/office block starts two rows below the last row
                                // written, which leaves one blank row as a separator. For example,
                                // the period row is row 3 and rowNo becomes 5 after it, so the
                                // first block's user line is on row 7, its column headings are on
                                // row 9 and its data starts on row 10.
                                rowNo = rowNo + 2;
                                // Unlike the no-data branch, this branch writes the user label
                                // again on every office line, not only on the first.
                                excelFile.getCell(rowNo, 0);
                                excelFile.setCellValue((AppResources.lblUserId + AppResources.lblcolon));
                                excelFile.setCellStyle(boldFont, rightCell, true);
                                excelFile.getCell(rowNo, 1);
                                // userIdKey is already upper-cased, so this ToUpper changes
                                // nothing more.
                                excelFile.setCellValue(userIdKey.ToUpper());
                                excelFile.setCellStyle(normalFont, wrapLeftCell, true);

                                excelFile.getCell(rowNo, 4);
                                excelFile.setCellValue((AppResources.lblOfficeId + AppResources.lblcolon));
                                excelFile.setCellStyle(boldFont, rightCell, true);
                                excelFile.getCell(rowNo, 5);
                                // The office id is written as stored, with no change of case,
                                // unlike the user id.
                                excelFile.setCellValue(officeIdKey);
                                excelFile.setCellStyle(normalFont, wrapLeftCell, true);

                                // A null AppType becomes an empty string. Empty matches none of
                                // the branches below, so such a block gets the user/office line
                                // but no column headings and no data rows.
                                var appTypeKey = appType.AppTypeGroup.Key == null ? string.Empty : appType.AppTypeGroup.Key;
                                // appTypeKey depends only on the outer group, so every block
                                // within one application type gets the same type value and the
                                // same heading layout.
                                excelFile.getCell(rowNo, 8);
                                excelFile.setCellValue((AppResources.lblApplicationType + AppResources.lblcolon));
                                excelFile.setCellStyle(boldFont, rightCell, true);
                                excelFile.getCell(rowNo, 9);
                                // Both "PMT" and "ENTPERMITS" are displayed under one combined
                                // enterprise label instead of the raw key. Every other key is
                                // shown exactly as stored.
                                if (StringUtil.equalsIgnoreCaseOr(appTypeKey, "PMT", "ENTPERMITS"))
                                    excelFile.setCellValue(string.Format("{0} {1}", AppResources.lblDefaultTitleEnterprise.ToUpper(), AppResources.lblOO));
                                else
                                    excelFile.setCellValue(appTypeKey);
                                excelFile.setCellStyle(normalFont, wrapLeftCell, true);

                                // The column-heading row sits two rows below the user/office line,
                                // which leaves one blank row between them.
                                rowNo = rowNo + 2;
                                // Each heading branch here must stay paired with the data branch
                                // that has the same condition in the row loop below. Column
                                // positions are matched by index only. Comparisons ignore case,
                                // and the first matching branch wins, so the order of the else-if
                                // chain matters when resource labels overlap the literal codes.
                                if (StringUtil.equalsIgnoreCase(appTypeKey, AppResources.lblDefaultTitleEnterprise))
                                {
                                    // The enterprise layout has three columns: time stamp, user
                                    // activity and account number.
                                    excelFile.getCell(rowNo, 0);
                                    excelFile.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    excelFile.setCellStyle(boldFont, wrapLeftCell, true);
                                    excelFile.getCell(rowNo, 1);
                                    excelFile.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    // Only the first heading cell gets an explicit bold font and
                                    // left alignment. The other heading cells call setCellStyle
                                    // with no arguments.
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 2);
                                    excelFile.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    excelFile.setCellStyle();
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(appTypeKey, "INTRASTATE", "IRP"))
                                {
                                    // The IRP and intrastate layout has six columns. It adds fleet
                                    // expiration year, fleet number and supplement number to the
                                    // three shared columns.
                                    excelFile.getCell(rowNo, 0);
                                    excelFile.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    excelFile.setCellStyle(boldFont, wrapLeftCell, true);
                                    excelFile.getCell(rowNo, 1);
                                    excelFile.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 2);
                                    excelFile.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 3);
                                    excelFile.setCellValue(AppResources.lblFleetExpirationYear.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 4);
                                    excelFile.setCellValue(AppResources.lblFleetNo.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 5);
                                    excelFile.setCellValue(AppResources.lblsupnbr.ToUpper());
                                    excelFile.setCellStyle();
                                }
                                else if (StringUtil.equalsIgnoreCaseOr(appTypeKey, "PMT", "ENTPERMITS"))
                                {
                                    // The permit type, permit year and permit number headings sit
                                    // over AUTH_CD, WebPayId and PAY_REF_ID in columns 3 to 5 of
                                    // the data rows, matched only by position.
                                    excelFile.getCell(rowNo, 0);
                                    excelFile.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    excelFile.setCellStyle(boldFont, wrapLeftCell, true);
                                    excelFile.getCell(rowNo, 1);
                                    excelFile.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 2);
                                    excelFile.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 3);
                                    excelFile.setCellValue(AppResources.lblPermitType.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 4);
                                    excelFile.setCellValue(AppResources.lblPermitYear.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 5);
                                    excelFile.setCellValue(AppResources.lblPermitNo.ToUpper());
                                    excelFile.setCellStyle();
                                }
                                else if (StringUtil.equalsIgnoreCase(appTypeKey, "IFTA"))
                                {
                                    // The IFTA layout is the widest, with eight columns that reach
                                    // column 7, the same column that holds the run-date value on
                                    // row 2.
                                    excelFile.getCell(rowNo, 0);
                                    excelFile.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    excelFile.setCellStyle(boldFont, wrapLeftCell, true);
                                    excelFile.getCell(rowNo, 1);
                                    excelFile.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 2);
                                    excelFile.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 3);
                                    excelFile.setCellValue((AppResources.lblLicenseYear + "/" + AppResources.lblReturnYear).ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 4);
                                    excelFile.setCellValue(AppResources.lblFleetNo.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 5);
                                    excelFile.setCellValue(AppResources.lblReturnQtr.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 6);
                                    excelFile.setCellValue(AppResources.lblFuelType.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 7);
                                    // This heading is a literal string, not an AppResources value.
                                    // The same literal is used in the fuel tax layout and in the
                                    // no-data layouts.
                                    excelFile.setCellValue("Supp No./Amend No.".ToUpper());
                                    excelFile.setCellStyle();
                                }
                                else if (StringUtil.equalsIgnoreCase(appTypeKey, AppResources.lblPermits))
                                {
                                    // The lblPermits layout labels columns 3 to 5 as permit code,
                                    // permit year and application number. Its data rows read the
                                    // same three source fields as the PMT branch.
                                    excelFile.getCell(rowNo, 0);
                                    excelFile.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    excelFile.setCellStyle(boldFont, wrapLeftCell, true);
                                    excelFile.getCell(rowNo, 1);
                                    excelFile.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 2);
                                    excelFile.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 3);
                                    excelFile.setCellValue(AppResources.lblPermitCode.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 4);
                                    excelFile.setCellValue(AppResources.lblPermitYear.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 5);
                                    excelFile.setCellValue(AppResources.lblApplicationNo.ToUpper());
                                    excelFile.setCellStyle();
                                }
                                else if (StringUtil.equalsIgnoreCase(appTypeKey, AppResources.lblDefaultTitleFuelTax))
                                {
                                    // The fuel tax layout has seven columns. Compared with IFTA it
                                    // has no fleet number, so the year, quarter, fuel type and
                                    // supplement columns each move one column left.
                                    excelFile.getCell(rowNo, 0);
                                    excelFile.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    excelFile.setCellStyle(boldFont, wrapLeftCell, true);
                                    excelFile.getCell(rowNo, 1);
                                    excelFile.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 2);
                                    excelFile.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 3);
                                    excelFile.setCellValue((AppResources.lblLicenseYear + "/" + AppResources.lblReturnYear).ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 4);
                                    excelFile.setCellValue(AppResources.lblReturnQtr.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 5);
                                    excelFile.setCellValue(AppResources.lblFuelType.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 6);
                                    excelFile.setCellValue("Supp No./Amend No.".ToUpper());
                                    excelFile.setCellStyle();
                                }

                                // This check is on the whole table, not on the current office
                                // group. The office group comes from the same table, so it always
                                // holds at least one row here.
                                if (ds.Tables["Summary_Int_Ext_user"].Rows.Count > 0)
                                {
                                    // rowNo is advanced before each write, so the first data row
                                    // lands directly under the column-heading row.
                                    foreach (DataRow row in office)
                                    {
                                        // The condition must be the same as the heading branch
                                        // above. If the two drift apart, the data ends up under
                                        // the wrong headings or under no headings at all.
                                        if (StringUtil.equalsIgnoreCase(appTypeKey, AppResources.lblDefaultTitleEnterprise))
                                        {
                                            // rowNo moves only inside a matching branch, so a
                                            // record whose type matches no branch takes up no row.
                                            rowNo++;
                                            excelFile.getCell(rowNo, 0);
                                            // Every field is read as a string, and null becomes
                                            // empty text. Field<string> throws if a column is
                                            // missing from the table or holds a non-string type.
                                            excelFile.setCellValue(row.Field<string>("USER_TS") == null ? string.Empty : row.Field<string>("USER_TS"));
                                            // Only the first cell of each record row gets an
                                            // explicit style. The other cells use setCellStyle
                                            // with no arguments.
                                            excelFile.setCellStyle(normalFont, wrapLeftCell, true);
                                            excelFile.getCell(rowNo, 1);
                                            excelFile.setCellValue(row.Field<string>("ACTIVITY_CODE") == null ? string.Empty : row.Field<string>("ACTIVITY_CODE"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 2);
                                            excelFile.setCellValue(row.Field<string>("ACCOUNT_NBR") == null ? string.Empty : row.Field<string>("ACCOUNT_NBR"));
                                            excelFile.setCellStyle();
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(appTypeKey, "INTRASTATE", "IRP"))
                                        {
                                            rowNo++;
                                            excelFile.getCell(rowNo, 0);
                                            excelFile.setCellValue(row.Field<string>("USER_TS") == null ? string.Empty : row.Field<string>("USER_TS"));
                                            excelFile.setCellStyle(normalFont, wrapLeftCell, true);
                                            excelFile.getCell(rowNo, 1);
                                            excelFile.setCellValue(row.Field<string>("ACTIVITY_CODE") == null ? string.Empty : row.Field<string>("ACTIVITY_CODE"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 2);
                                            excelFile.setCellValue(row.Field<string>("ACCOUNT_NBR") == null ? string.Empty : row.Field<string>("ACCOUNT_NBR"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 3);
                                            // FL_EXP_CCYY fills column 3, under the fleet
                                            // expiration year heading.
                                            excelFile.setCellValue(row.Field<string>("FL_EXP_CCYY") == null ? string.Empty : row.Field<string>("FL_EXP_CCYY"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 4);
                                            excelFile.setCellValue(row.Field<string>("FL_NBR") == null ? string.Empty : row.Field<string>("FL_NBR"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 5);
                                            // SUP_NBR fills column 5, under the supplement number
                                            // heading.
                                            excelFile.setCellValue(row.Field<string>("SUP_NBR") == null ? string.Empty : row.Field<string>("SUP_NBR"));
                                            excelFile.setCellStyle();
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(appTypeKey, "PMT", "ENTPERMITS"))
                                        {
                                            rowNo++;
                                            excelFile.getCell(rowNo, 0);
                                            excelFile.setCellValue(row.Field<string>("USER_TS") == null ? string.Empty : row.Field<string>("USER_TS"));
                                            excelFile.setCellStyle(normalFont, wrapLeftCell, true);
                                            excelFile.getCell(rowNo, 1);
                                            excelFile.setCellValue(row.Field<string>("ACTIVITY_CODE") == null ? string.Empty : row.Field<string>("ACTIVITY_CODE"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 2);
                                            excelFile.setCellValue(row.Field<string>("ACCOUNT_NBR") == null ? string.Empty : row.Field<string>("ACCOUNT_NBR"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 3);
                                            // PMT and ENTPERMITS rows read AUTH_CD, WebPayId and
                                            // PAY_REF_ID into columns 3 to 5, under permit type,
                                            // permit year and permit number.
                                            excelFile.setCellValue(row.Field<string>("AUTH_CD") == null ? string.Empty : row.Field<string>("AUTH_CD"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 4);
                                            excelFile.setCellValue(row.Field<string>("WebPayId") == null ? string.Empty : row.Field<string>("WebPayId"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 5);
                                            excelFile.setCellValue(row.Field<string>("PAY_REF_ID") == null ? string.Empty : row.Field<string>("PAY_REF_ID"));
                                            excelFile.setCellStyle();
                                        }
                                        else if (StringUtil.equalsIgnoreCase(appTypeKey, "IFTA"))
                                        {
                                            rowNo++;
                                            excelFile.getCell(rowNo, 0);
                                            excelFile.setCellValue(row.Field<string>("USER_TS") == null ? string.Empty : row.Field<string>("USER_TS"));
                                            excelFile.setCellStyle(normalFont, wrapLeftCell, true);
                                            excelFile.getCell(rowNo, 1);
                                            excelFile.setCellValue(row.Field<string>("ACTIVITY_CODE") == null ? string.Empty : row.Field<string>("ACTIVITY_CODE"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 2);
                                            excelFile.setCellValue(row.Field<string>("ACCOUNT_NBR") == null ? string.Empty : row.Field<string>("ACCOUNT_NBR"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 3);
                                            // In IFTA rows, the license/return year column is
                                            // filled from FL_EXP_CCYY.
                                            excelFile.setCellValue(row.Field<string>("FL_EXP_CCYY") == null ? string.Empty : row.Field<string>("FL_EXP_CCYY"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 4);
                                            excelFile.setCellValue(row.Field<string>("FL_NBR") == null ? string.Empty : row.Field<string>("FL_NBR"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 5);
                                            // FL_EXP_MM fills column 5, under the return quarter
                                            // heading, and FL_NBR stays under fleet number in
                                            // column 4.
                                            excelFile.setCellValue(row.Field<string>("FL_EXP_MM") == null ? string.Empty : row.Field<string>("FL_EXP_MM"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 6);
                                            excelFile.setCellValue(row.Field<string>("FUEL_TYPE") == null ? string.Empty : row.Field<string>("FUEL_TYPE"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 7);
                                            // SUP_NBR goes in column 7, under the supp/amend
                                            // heading, which is past the columns that have
                                            // explicit widths.
                                            excelFile.setCellValue(row.Field<string>("SUP_NBR") == null ? string.Empty : row.Field<string>("SUP_NBR"));
                                            excelFile.setCellStyle();
                                        }
                                        else if (StringUtil.equalsIgnoreCase(appTypeKey, AppResources.lblPermits))
                                        {
                                            rowNo++;
                                            excelFile.getCell(rowNo, 0);
                                            excelFile.setCellValue(row.Field<string>("USER_TS") == null ? string.Empty : row.Field<string>("USER_TS"));
                                            excelFile.setCellStyle(normalFont, wrapLeftCell, true);
                                            excelFile.getCell(rowNo, 1);
                                            excelFile.setCellValue(row.Field<string>("ACTIVITY_CODE") == null ? string.Empty : row.Field<string>("ACTIVITY_CODE"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 2);
                                            excelFile.setCellValue(row.Field<string>("ACCOUNT_NBR") == null ? string.Empty : row.Field<string>("ACCOUNT_NBR"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 3);
                                            excelFile.setCellValue(row.Field<string>("AUTH_CD") == null ? string.Empty : row.Field<string>("AUTH_CD"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 4);
                                            excelFile.setCellValue(row.Field<string>("WebPayId") == null ? string.Empty : row.Field<string>("WebPayId"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 5);
                                            excelFile.setCellValue(row.Field<string>("PAY_REF_ID") == null ? string.Empty : row.Field<string>("PAY_REF_ID"));
                                            excelFile.setCellStyle();
                                        }
                                        else if (StringUtil.equalsIgnoreCase(appTypeKey, AppResources.lblDefaultTitleFuelTax))
                                        {
                                            rowNo++;
                                            excelFile.getCell(rowNo, 0);
                                            excelFile.setCellValue(row.Field<string>("USER_TS") == null ? string.Empty : row.Field<string>("USER_TS"));
                                            excelFile.setCellStyle(normalFont, wrapLeftCell, true);
                                            excelFile.getCell(rowNo, 1);
                                            excelFile.setCellValue(row.Field<string>("ACTIVITY_CODE") == null ? string.Empty : row.Field<string>("ACTIVITY_CODE"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 2);
                                            excelFile.setCellValue(row.Field<string>("ACCOUNT_NBR") == null ? string.Empty : row.Field<string>("ACCOUNT_NBR"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 3);
                                            excelFile.setCellValue(row.Field<string>("FL_EXP_CCYY") == null ? string.Empty : row.Field<string>("FL_EXP_CCYY"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 4);
                                            // Fuel tax rows have no fleet number, so FL_EXP_MM
                                            // moves to column 4 and the fields after it also shift
                                            // left, in line with the fuel tax headings.
                                            excelFile.setCellValue(row.Field<string>("FL_EXP_MM") == null ? string.Empty : row.Field<string>("FL_EXP_MM"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 5);
                                            excelFile.setCellValue(row.Field<string>("FUEL_TYPE") == null ? string.Empty : row.Field<string>("FUEL_TYPE"));
                                            excelFile.setCellStyle();
                                            excelFile.getCell(rowNo, 6);
                                            excelFile.setCellValue(row.Field<string>("SUP_NBR") == null ? string.Empty : row.Field<string>("SUP_NBR"));
                                            excelFile.setCellStyle();
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                else
                {
                    // When no data is found and the type is "ALL", only the three title rows are
                    // written. For any other type, the user and office values still come from the
                    // table, and only the headings for that type are written.
                    if (!StringUtil.equalsIgnoreCase(type, "ALL"))
                    {
                        // Grouping and ordering here mirror the data branch, but without the outer
                        // application-type level.
                        var userIdWiseData = ds.Tables["Summary_Int_Ext_user"].AsEnumerable().OrderBy(a => a.Field<string>("USER_ID")).GroupBy(a => a.Field<string>("USER_ID")).OrderBy(b => b.Key);

                        // If the table has no rows, this loop writes nothing and the sheet ends
                        // after the three title rows.
                        foreach (var data in userIdWiseData)
                        {
                            // As in the data branch, a null key is replaced with empty before
                            // ToUpper is called below.
                            var userIdKey = data.Key == null ? "" : data.Key;
                            // No two-row advance happens before this line, so the first user line
                            // goes on row 5, directly after the title spacing.
                            excelFile.getCell(rowNo, 0);
                            // The user label is written once for each user, on the same row as
                            // that user's first office line.
                            excelFile.setCellValue((AppResources.lblUserId + AppResources.lblcolon));
                            excelFile.setCellStyle(boldFont, rightCell, true);
                            excelFile.getCell(rowNo, 1);
                            excelFile.setCellValue(userIdKey.ToUpper());
                            excelFile.setCellStyle(normalFont, wrapLeftCell, true);

                            // Offices are grouped in the same way as in the data branch, but only
                            // their ids are used. Their records are never written out.
                            var officeIdWiseData = data.AsEnumerable().OrderBy(a => a.Field<string>("OFFICE_ID")).GroupBy(a => a.Field<string>("OFFICE_ID")).OrderBy(b => b.Key);
                            foreach (var office in officeIdWiseData)
                            {
                                var officeIdKey = office.Key;

                                // The first office shares the user's row. Each later office goes
                                // on the row reached by the advance at the end of the previous
                                // office, with no user label.
                                excelFile.getCell(rowNo, 4);
                                excelFile.setCellValue((AppResources.lblOfficeId + AppResources.lblcolon));
                                excelFile.setCellStyle(boldFont, rightCell, true);
                                excelFile.getCell(rowNo, 5);
                                excelFile.setCellValue(officeIdKey);
                                excelFile.setCellStyle(normalFont, wrapLeftCell, true);

                                // The type label is written even when the code matches no layout
                                // below, and in that case column 9 stays empty.
                                excelFile.getCell(rowNo, 8);
                                excelFile.setCellValue((AppResources.lblApplicationType + AppResources.lblcolon));
                                excelFile.setCellStyle(boldFont, rightCell, true);

                                // These single-letter type codes select the heading layout: "E"
                                // enterprise, "I" IRP, "F" IFTA, "P" permits and "T" fuel tax. Any
                                // other code leaves the application type value blank and writes no
                                // column headings.
                                if (StringUtil.equalsIgnoreCase(type, "E"))
                                {
                                    excelFile.getCell(rowNo, 9);
                                    excelFile.setCellValue(AppResources.lblDefaultTitleEnterprise.ToUpper());
                                    excelFile.setCellStyle(normalFont, wrapLeftCell, true);

                                    // Headings go two rows below the user/office line. For
                                    // example, with the user line on row 5, the headings land on
                                    // row 7 and the next office line on row 9.
                                    rowNo = rowNo + 2;
                                    excelFile.getCell(rowNo, 0);
                                    excelFile.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    excelFile.setCellStyle(boldFont, wrapLeftCell, true);
                                    excelFile.getCell(rowNo, 1);
                                    excelFile.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 2);
                                    excelFile.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    excelFile.setCellStyle();
                                }
                                else if (StringUtil.equalsIgnoreCase(type, "I"))
                                {
                                    // The IRP layout here has five columns, with the supplement
                                    // number in column 4. This differs from the six-column layout
                                    // used when data is present.
                                    excelFile.getCell(rowNo, 9);
                                    // Unlike the data branch, the value shown here is a literal
                                    // and not a stored AppType key.
                                    excelFile.setCellValue("IRP");
                                    excelFile.setCellStyle(normalFont, wrapLeftCell, true);

                                    rowNo = rowNo + 2;
                                    excelFile.getCell(rowNo, 0);
                                    excelFile.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    excelFile.setCellStyle(boldFont, wrapLeftCell, true);
                                    excelFile.getCell(rowNo, 1);
                                    excelFile.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 2);
                                    excelFile.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 3);
                                    excelFile.setCellValue(AppResources.lblFleetExpirationYear.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 4);
                                    excelFile.setCellValue(AppResources.lblsupnbr.ToUpper());
                                    excelFile.setCellStyle();
                                }
                                else if (StringUtil.equalsIgnoreCase(type, "F"))
                                {
                                    // The no-data IFTA layout has no fleet number column, so it
                                    // matches the fuel tax layout rather than the eight-column
                                    // IFTA layout used with data.
                                    excelFile.getCell(rowNo, 9);
                                    excelFile.setCellValue("IFTA");
                                    excelFile.setCellStyle(normalFont, wrapLeftCell, true);

                                    rowNo = rowNo + 2;
                                    excelFile.getCell(rowNo, 0);
                                    excelFile.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    excelFile.setCellStyle(boldFont, wrapLeftCell, true);
                                    excelFile.getCell(rowNo, 1);
                                    excelFile.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 2);
                                    excelFile.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 3);
                                    excelFile.setCellValue((AppResources.lblLicenseYear + "/" + AppResources.lblReturnYear).ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 4);
                                    excelFile.setCellValue(AppResources.lblReturnQtr.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 5);
                                    excelFile.setCellValue(AppResources.lblFuelType.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 6);
                                    excelFile.setCellValue("Supp No./Amend No.".ToUpper());
                                    excelFile.setCellStyle();
                                }
                                else if (StringUtil.equalsIgnoreCase(type, "P"))
                                {
                                    // This matches the lblPermits heading layout from the data
                                    // branch, but the displayed value is upper-cased here.
                                    excelFile.getCell(rowNo, 9);
                                    excelFile.setCellValue(AppResources.lblPermits.ToUpper());
                                    excelFile.setCellStyle(normalFont, wrapLeftCell, true);

                                    rowNo = rowNo + 2;
                                    excelFile.getCell(rowNo, 0);
                                    excelFile.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    excelFile.setCellStyle(boldFont, wrapLeftCell, true);
                                    excelFile.getCell(rowNo, 1);
                                    excelFile.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 2);
                                    excelFile.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 3);
                                    excelFile.setCellValue(AppResources.lblPermitCode.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 4);
                                    excelFile.setCellValue(AppResources.lblPermitYear.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 5);
                                    excelFile.setCellValue(AppResources.lblApplicationNo.ToUpper());
                                    excelFile.setCellStyle();
                                }
                                else if (StringUtil.equalsIgnoreCase(type, "T"))
                                {
                                    excelFile.getCell(rowNo, 9);
                                    // Here the fuel tax value is the upper-cased resource, whereas
                                    // the data branch shows the stored key as it is.
                                    excelFile.setCellValue(AppResources.lblDefaultTitleFuelTax.ToUpper());
                                    excelFile.setCellStyle(normalFont, wrapLeftCell, true);

                                    rowNo = rowNo + 2;
                                    excelFile.getCell(rowNo, 0);
                                    excelFile.setCellValue(AppResources.hdrTimeStamp.ToUpper());
                                    excelFile.setCellStyle(boldFont, wrapLeftCell, true);
                                    excelFile.getCell(rowNo, 1);
                                    excelFile.setCellValue(AppResources.lblUserActivity.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 2);
                                    excelFile.setCellValue(AppResources.lblAccountNo.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 3);
                                    excelFile.setCellValue((AppResources.lblLicenseYear + "/" + AppResources.lblReturnYear).ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 4);
                                    excelFile.setCellValue(AppResources.lblReturnQtr.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 5);
                                    excelFile.setCellValue(AppResources.lblFuelType.ToUpper());
                                    excelFile.setCellStyle();
                                    excelFile.getCell(rowNo, 6);
                                    excelFile.setCellValue("Supp No./Amend No.".ToUpper());
                                    excelFile.setCellStyle();
                                }
                                // This advance runs for every office, including one whose type
                                // code matched no layout. In that case the next office line is
                                // only two rows below, with nothing in between.
                                rowNo = rowNo + 2;
                            }
                        }
                    }
                }
                // The file is saved only after every row has been written. If an exception occurs
                // earlier, nothing is saved and no path is returned.
                excelFile.saveFile(excelFullFilePath);
            }
            catch (Exception exp)
            {
                // The full exception is logged. It is then rethrown wrapped, with the original
                // kept as the inner exception, so callers must catch the general Exception type.
                logger.fatal("Exception in EntGenerateReport.generateExcelAdministratorOverrideReport():" + exp);
                // The new message puts the method name in front of the original message.
                throw new Exception("Exception in EntGenerateReport.generateExcelAdministratorOverrideReport():" + exp.Message, exp);
            }
            // This point is reached only when saveFile has finished without throwing.
            logger.debug("Ending EntGenerateReport.generateExcelAdministratorOverrideReport()");
            // The caller receives the same path that was passed to saveFile.
            return excelFullFilePath;
        }

    }
}
