/*
 * Builds the payment cancellation detail report as an Excel sheet from the "Summary_Int_Ext_user"
 * table of the given DataSet, saves it, and returns the file name it was saved under. A single
 * ExcelFileUtility object holds the sheet and a current cell: each write first picks a cell with
 * getCell, then sets its value and style, while one row cursor moves down the sheet. After the
 * title, run date and period rows, the rows are grouped by user type, then by office, then by
 * application type, and each group gets its own label rows and column layout. Rows whose user type
 * is null produce only header rows, and only when appId is not "ALL". Any exception inside the
 * body is logged and rethrown wrapped with the original as its inner exception.
 */
#region "Imports"
using NPOI.HSSF.UserModel;
using NPOI.HSSF.Util;
using NPOI.SS.Util;
using System;
using String = System.String;
using System.Data;
using System.Linq;
using Utility.Standard.Util;
using System.Resources;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using static Utility.Standard.Resources.AppResources;
using System.Numerics;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using EntServiceLayer.Standard.Util;
#endregion
namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        #region PaymentCancellationDetail
        /// <summary>
        /// Writes the title block, then walks user-type groups and, for each non-null type, the
        /// offices sorted by ID. Next-day rows get per-application-type sub-blocks, and same-day
        /// rows get one ten-column table. The returned name is the same value passed to saveFile,
        /// so callers receive it only when the whole sheet was written and saved without an
        /// exception.
        /// </summary>
        private string generateExcelPaymentCancallationDetail(DataSet ds, DateTime fromDate, DateTime ToDate, string filename, string userId, string appId, SessionContext context)
        {

            logger.debug("Entering EntGenerateReport.generateExcelPaymentCancallationDetail()");
            AppErrors appErr = new AppErrors();
            string reportDir = @ReportFolderPath.Enterprise.SummaryIntExtUserpdf;
            string reportFile = String.Empty;
            string reportName = filename;
            // This runs before the try block, so a failure here, such as a null context, reaches
            // the caller directly instead of being logged and wrapped by the catch below.
            reportFile = Constants.AppUtil.getReportFileName(filename, CredentialFileSuffix.XLS, context.UserId);

            try
            {

                // Everything written below goes to this one object, and it is saved only once, at
                // the end of the try block.
                ExcelFileUtility fileObj = new ExcelFileUtility(AppResources.hdrPaymentCancellation);
                fileObj.InitializeSheet(AppResources.hdrPaymentCancellation, true);
                // cellFormat is left-aligned for text values, cellFormat_1 is right-aligned for
                // labels and amounts, and cellFormat_3 is centred text for the merged title rows.
                ExcelFileUtility.CustomCellFormat cellFormat = new ExcelFileUtility.CustomCellFormat();
                cellFormat.HAlignment = ExcelFileUtility.HAlign.Left;
                cellFormat.VAlignment = ExcelFileUtility.VAlign.Center;
                ExcelFileUtility.CustomCellFormat cellFormat_1 = new ExcelFileUtility.CustomCellFormat();
                cellFormat_1.HAlignment = ExcelFileUtility.HAlign.Right;
                cellFormat_1.VAlignment = ExcelFileUtility.VAlign.Center;
                ExcelFileUtility.CustomCellFormat cellFormat_2 = new ExcelFileUtility.CustomCellFormat();
                cellFormat_2.HAlignment = ExcelFileUtility.HAlign.Right;
                cellFormat_2.VAlignment = ExcelFileUtility.VAlign.Center;
                cellFormat_2.DataFormat = ExcelFileUtility.CellDataFormat.NUMBER;
                ExcelFileUtility.CustomCellFormat cellFormat_3 = new ExcelFileUtility.CustomCellFormat();
                cellFormat_3.HAlignment = ExcelFileUtility.HAlign.Center;
                cellFormat_3.VAlignment = ExcelFileUtility.VAlign.Center;
                cellFormat_3.DataFormat = ExcelFileUtility.CellDataFormat.STRING;
                // headerFont is bold for labels and column headings, productFont is bold and
                // underlined for the section title, font is plain for data cells, and fontTitle is
                // a slightly larger bold font for the title rows.
                ExcelFileUtility.CustomFont headerFont = new ExcelFileUtility.CustomFont();
                headerFont.Bold = true;
                headerFont.FontName = "Arial";
                headerFont.FontSize = 10;
                ExcelFileUtility.CustomFont productFont = new ExcelFileUtility.CustomFont();
                productFont.Bold = true;
                productFont.Underline = true;
                productFont.FontName = "Arial";
                productFont.FontSize = 10;
                ExcelFileUtility.CustomFont font = new ExcelFileUtility.CustomFont();
                font.Bold = false;
                font.FontName = "Arial";
                font.FontSize = 10;
                ExcelFileUtility.CustomFont fontTitle = new ExcelFileUtility.CustomFont();
                fontTitle.Bold = true;
                fontTitle.FontName = "Arial";
                fontTitle.FontSize = 11;

                // Widths are set for columns 0 to 10, which covers the widest layout below: the
                // IFTA and same-day tables reach column 9.
                fileObj.setColumnWidth(0, 15);
                fileObj.setColumnWidth(1, 15);
                fileObj.setColumnWidth(2, 25);
                fileObj.setColumnWidth(3, 20);
                fileObj.setColumnWidth(4, 20);
                fileObj.setColumnWidth(5, 25);
                fileObj.setColumnWidth(6, 15);
                fileObj.setColumnWidth(7, 20);
                fileObj.setColumnWidth(8, 25);
                fileObj.setColumnWidth(9, 30);
                fileObj.setColumnWidth(10, 30);

                // rowCount is the only row cursor. Every block below increments it before writing,
                // and the helper calls return its new value. setCellValue and setCellStyle take no
                // position, so they act on the cell last chosen by getCell, and that call order
                // must be kept.
                int rowCount = 1;
                fileObj.getCell(rowCount, 0);
                fileObj.setCellValue(lblsynevel.ToUpper());
                // The merged range spans columns 0 to 5 of the current row, and the style is
                // applied across the whole range rather than only to the cell that holds the text.
                CellRangeAddress merged = fileObj.mergeCell(rowCount, 0, rowCount, 5);
                fileObj.setCellStyleToMergedCell(merged, fontTitle, cellFormat_3, true);
                // The second title shares its row with the run-date label and value in columns 6
                // and 7, just right of the 0 to 5 merge, so the two don't overlap.
                rowCount++;
                fileObj.getCell(rowCount, 0);
                fileObj.setCellValue((AppResources.lblEnterprise + " - " + AppResources.hdrPaymentCancallationReport).ToUpper());
                CellRangeAddress merged_2 = fileObj.mergeCell(rowCount, 0, rowCount, 5);
                fileObj.setCellStyleToMergedCell(merged_2, fontTitle, cellFormat_3, true);
                //Date and Time
                fileObj.getCell(rowCount, 6);
                fileObj.setCellValue((AppResources.lblRunDate + AppResources.lblcolon).Trim());
                fileObj.setCellStyle(headerFont, cellFormat_1, true);
                fileObj.getCell(rowCount, 7);
                // The run date is the current local time when the sheet is built, not a value from
                // the data set.
                fileObj.setCellValue(StringUtil.DateToString(System.DateTime.Now));//get and set datetime
                fileObj.setCellStyle(font, cellFormat, true);
                rowCount++;
                //pay cancellation description
                fileObj.getCell(rowCount, 0);
                // Both period dates go through the same StringUtil.DateToString formatting as the
                // run date, so all dates in the header use one format.
                fileObj.setCellValue(AppResources.lblPeriodFrom + StringUtil.DateToString(fromDate) + AppResources.lblTo + StringUtil.DateToString(ToDate));
                CellRangeAddress merged_3 = fileObj.mergeCell(rowCount, 0, rowCount, 5);
                fileObj.setCellStyleToMergedCell(merged_3, fontTitle, cellFormat_3, true);
                rowCount++;
                //Title
                fileObj.getCell(rowCount, 0);
                // The section title joins the upper-cased lblSupplement text, a colon and
                // lblPaymentCancel in a single cell.
                fileObj.setCellValue(AppResources.lblSupplement.ToUpper() + AppResources.lblcolon + AppResources.lblPaymentCancel);
                // The merge covers columns 0-1 and the text is set in column 0. The merged
                // region keeps the upper-left cell's content, so the visible text depends on this
                // pairing.
                CellRangeAddress merged_4 = fileObj.mergeCell(rowCount, 0, rowCount, 1);
                fileObj.setCellStyleToMergedCell(merged_4, productFont, cellFormat_3, true);
                // GroupBy keeps the order in which each UserType value first appears in the table,
                // so user-type blocks are not sorted. If the table name is absent, Tables returns
                // null, and the resulting exception is caught and wrapped below.
                var UserType_Cancal = ds.Tables["Summary_Int_Ext_user"].AsEnumerable()
                                     .GroupBy(a => a.Field<string>("UserType"));
                foreach (var cancel in UserType_Cancal)
                {
                    // This increment, followed by the one made before the next write, leaves one
                    // blank row above every user-type block, including the null-type block.
                    rowCount++;
                    string UserType_Can = cancel.Key;

                    // A null key collects the rows whose UserType is null, since Field<string>
                    // returns null for DBNull. Those rows go to the else branch, which writes
                    // headers but no data rows.
                    if (UserType_Can != null)
                    {
                        // Filters the full table again to the rows of this user type, which gives
                        // the same rows as the current group as a standalone DataTable.
                        DataTable tblCanUT = ds.Tables["Summary_Int_Ext_user"].AsEnumerable().Where(y => y.Field<string>("UserType") == UserType_Can).CopyToDataTable();
                        // Ordering by the office key puts a null OFFICE_ID group first, because
                        // the default string comparer ranks null below every string.
                        var Office_Id = tblCanUT.AsEnumerable().GroupBy(a => a.Field<string>("OFFICE_ID")).OrderBy(b => b.Key);
                        foreach (var add in Office_Id)
                        {
                            // The user-type label and the office row are written again for every
                            // office, so each office block can be read on its own.
                            rowCount++;
                            fileObj.getCell(rowCount, 1);
                            // Any user type that doesn't match lblnextday, ignoring case, is
                            // labelled lblsameday, even if it matches neither label. Such a type
                            // gets the label and office rows, but no detail rows, because neither
                            // branch below matches it.
                            if (StringUtil.equalsIgnoreCase(UserType_Can, AppResources.lblnextday))
                                fileObj.setCellValue(AppResources.lblnextday);
                            else
                                fileObj.setCellValue(AppResources.lblsameday);
                            fileObj.setCellStyle(headerFont, cellFormat_1, true);
                            rowCount++;
                            fileObj.getCell(rowCount, 1);
                            fileObj.setCellValue(lblOfficeId.ToUpper() + lblcolon);
                            fileObj.setCellStyle(headerFont, cellFormat_1, true);
                            fileObj.getCell(rowCount, 2);
                            // A null office key is shown as an empty cell.
                            fileObj.setCellValue(add.Key == null ? String.Empty : add.Key);
                            fileObj.setCellStyle(font, cellFormat, true);

                            //Application Type Group column-AppType
                            if (StringUtil.equalsIgnoreCase(UserType_Can, AppResources.lblnextday))
                            {
                                // Application-type groups are ordered by the value getAppTypeValue
                                // returns for each key, not by the key text, and LookUp keeps the
                                // group itself for the row loop.
                                var AppType_Can = from a in add.AsEnumerable().GroupBy(a => a.Field<string>("AppType")).Select(a => new { AppTypeCode = Constants.AppUtil.getAppTypeValue(a.Key), LookUp = a }).OrderBy(a => a.AppTypeCode)
                                                  select a;

                                foreach (var group1 in AppType_Can)
                                {
                                    // The cursor moves before the skip check, so a skipped
                                    // application-type group still leaves one empty row.
                                    rowCount++;
                                    string Appvalue = group1.LookUp.Key;//appTypeValue
                                    // Groups whose AppType equals lblDefaultTitleEnterprise,
                                    // ignoring case, get no label, header or data rows.
                                    if (!StringUtil.equalsIgnoreCase(Appvalue, AppResources.lblDefaultTitleEnterprise))
                                    {
                                        fileObj.getCell(rowCount, 1);
                                        fileObj.setCellValue((AppResources.lblApplicationType + AppResources.lblcolon).ToUpper());
                                        fileObj.setCellStyle(headerFont, cellFormat_1, true);
                                        fileObj.getCell(rowCount, 2);
                                        fileObj.setCellValue(Appvalue);
                                        fileObj.setCellStyle(font, cellFormat, true);
                                        // The helper writes the column headings for this
                                        // application type from the given row and returns the row
                                        // it ended on. The data loop increments before each write,
                                        // so the first data row lands just below the headings.
                                        rowCount++;
                                        rowCount = getHeaderApplicationTypeWise(fileObj, Appvalue, rowCount);
                                        // This tests the whole source table, not the current
                                        // group. Inside this loop the table has at least the
                                        // group's rows, so the condition holds.
                                        if (ds.Tables["Summary_Int_Ext_user"].Rows.Count > 0)
                                        {
                                            foreach (DataRow dr in group1.LookUp)
                                            {
                                                // One sheet row per source row. If Appvalue matches
                                                // none of the four layouts below, the cursor still
                                                // moves but nothing is written, leaving a blank row
                                                // for each source row.
                                                rowCount++;
                                                // IRP and INTRASTATE share an eight-column layout:
                                                // account, FL_NBR, FL_EXP_CCYY, SUP_NBR, amount,
                                                // FINANCIAL_TRANS, TimeStamp and USER_ID in columns
                                                // 0 to 7. The PMT branch uses the same order.
                                                if (StringUtil.equalsIgnoreCaseOr(Appvalue, new string[] { "IRP", "INTRASTATE" }))
                                                {
                                                    fileObj.getCell(rowCount, 0);
                                                    fileObj.setCellValue(dr.Field<string>("ACCOUNT_NBR") == null ? String.Empty : dr.Field<string>("ACCOUNT_NBR"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 1);
                                                    fileObj.setCellValue(dr.Field<string>("FL_NBR") == null ? String.Empty : dr.Field<string>("FL_NBR"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 2);
                                                    fileObj.setCellValue(dr.Field<string>("FL_EXP_CCYY") == null ? String.Empty : dr.Field<string>("FL_EXP_CCYY"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 3);
                                                    fileObj.setCellValue(dr.Field<string>("SUP_NBR") == null ? String.Empty : dr.Field<string>("SUP_NBR"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 4);
                                                    // The amount is read as decimal? first, so the
                                                    // non-nullable Field<decimal> read happens only when
                                                    // a value is present. A DBNull amount becomes an
                                                    // empty cell instead of throwing an exception. The
                                                    // amount cell is right-aligned with cellFormat_1.
                                                    fileObj.setCellValue(dr.Field<decimal?>("PaymentAmtUSD").HasValue ? StringUtil.decimalToString(dr.Field<decimal>("PaymentAmtUSD")) : String.Empty);
                                                    fileObj.setCellStyle(font, cellFormat_1, true);
                                                    fileObj.getCell(rowCount, 5);
                                                    fileObj.setCellValue(dr.Field<string>("FINANCIAL_TRANS") == null ? String.Empty : dr.Field<string>("FINANCIAL_TRANS"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 6);
                                                    fileObj.setCellValue(dr.Field<string>("TimeStamp") == null ? String.Empty : dr.Field<string>("TimeStamp"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 7);
                                                    fileObj.setCellValue(dr.Field<string>("USER_ID") == null ? String.Empty : dr.Field<string>("USER_ID"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                }
                                                else if (StringUtil.equalsIgnoreCase(Appvalue, "IFTA"))
                                                {
                                                    // The IFTA layout is ten columns wide. It puts
                                                    // FL_EXP_CCYY before FL_NBR, adds FL_EXP_MM and
                                                    // FUEL_TYPE, and shifts the amount to column 6 and
                                                    // USER_ID to column 9.
                                                    fileObj.getCell(rowCount, 0);
                                                    fileObj.setCellValue(dr.Field<string>("ACCOUNT_NBR") == null ? String.Empty : dr.Field<string>("ACCOUNT_NBR"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 1);
                                                    fileObj.setCellValue(dr.Field<string>("FL_EXP_CCYY") == null ? String.Empty : dr.Field<string>("FL_EXP_CCYY"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 2);
                                                    fileObj.setCellValue(dr.Field<string>("FL_NBR") == null ? String.Empty : dr.Field<string>("FL_NBR"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 3);
                                                    fileObj.setCellValue(dr.Field<string>("FL_EXP_MM") == null ? String.Empty : dr.Field<string>("FL_EXP_MM"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 4);
                                                    fileObj.setCellValue(dr.Field<string>("FUEL_TYPE") == null ? String.Empty : dr.Field<string>("FUEL_TYPE"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 5);
                                                    fileObj.setCellValue(dr.Field<string>("SUP_NBR") == null ? String.Empty : dr.Field<string>("SUP_NBR"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 6);
                                                    fileObj.setCellValue(dr.Field<decimal?>("PaymentAmtUSD").HasValue ? StringUtil.decimalToString(dr.Field<decimal>("PaymentAmtUSD")) : String.Empty);
                                                    fileObj.setCellStyle(font, cellFormat_1, true);
                                                    fileObj.getCell(rowCount, 7);
                                                    fileObj.setCellValue(dr.Field<string>("FINANCIAL_TRANS") == null ? String.Empty : dr.Field<string>("FINANCIAL_TRANS"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 8);
                                                    fileObj.setCellValue(dr.Field<string>("TimeStamp") == null ? String.Empty : dr.Field<string>("TimeStamp"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 9);
                                                    fileObj.setCellValue(dr.Field<string>("USER_ID") == null ? String.Empty : dr.Field<string>("USER_ID"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                }
                                                else if (StringUtil.equalsIgnoreCase(Appvalue, AppResources.lblPermits))
                                                {
                                                    // The Permits layout has seven columns, with the
                                                    // Activities and Users fields in place of the
                                                    // license fields, and the amount in column 3.
                                                    fileObj.getCell(rowCount, 0);
                                                    fileObj.setCellValue(dr.Field<string>("ACCOUNT_NBR") == null ? String.Empty : dr.Field<string>("ACCOUNT_NBR"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 1);
                                                    fileObj.setCellValue(dr.Field<string>("Activities") == null ? String.Empty : dr.Field<string>("Activities"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 2);
                                                    fileObj.setCellValue(dr.Field<string>("Users") == null ? String.Empty : dr.Field<string>("Users"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 3);
                                                    fileObj.setCellValue(dr.Field<decimal?>("PaymentAmtUSD").HasValue ? StringUtil.decimalToString(dr.Field<decimal>("PaymentAmtUSD")) : String.Empty);
                                                    fileObj.setCellStyle(font, cellFormat_1, true);
                                                    fileObj.getCell(rowCount, 4);
                                                    fileObj.setCellValue(dr.Field<string>("FINANCIAL_TRANS") == null ? String.Empty : dr.Field<string>("FINANCIAL_TRANS"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 5);
                                                    fileObj.setCellValue(dr.Field<string>("TimeStamp") == null ? String.Empty : dr.Field<string>("TimeStamp"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 6);
                                                    fileObj.setCellValue(dr.Field<string>("USER_ID") == null ? String.Empty : dr.Field<string>("USER_ID"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                }
                                                else if (StringUtil.equalsIgnoreCase(Appvalue, "PMT"))
                                                {
                                                    fileObj.getCell(rowCount, 0);
                                                    fileObj.setCellValue(dr.Field<string>("ACCOUNT_NBR") == null ? String.Empty : dr.Field<string>("ACCOUNT_NBR"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 1);
                                                    fileObj.setCellValue(dr.Field<string>("FL_NBR") == null ? String.Empty : dr.Field<string>("FL_NBR"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 2);
                                                    fileObj.setCellValue(dr.Field<string>("FL_EXP_CCYY") == null ? String.Empty : dr.Field<string>("FL_EXP_CCYY"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 3);
                                                    fileObj.setCellValue(dr.Field<string>("SUP_NBR") == null ? String.Empty : dr.Field<string>("SUP_NBR"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 4);
                                                    fileObj.setCellValue(dr.Field<decimal?>("PaymentAmtUSD").HasValue ? StringUtil.decimalToString(dr.Field<decimal>("PaymentAmtUSD")) : String.Empty);
                                                    fileObj.setCellStyle(font, cellFormat_1, true);
                                                    fileObj.getCell(rowCount, 5);
                                                    fileObj.setCellValue(dr.Field<string>("FINANCIAL_TRANS") == null ? String.Empty : dr.Field<string>("FINANCIAL_TRANS"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 6);
                                                    fileObj.setCellValue(dr.Field<string>("TimeStamp") == null ? String.Empty : dr.Field<string>("TimeStamp"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                    fileObj.getCell(rowCount, 7);
                                                    fileObj.setCellValue(dr.Field<string>("USER_ID") == null ? String.Empty : dr.Field<string>("USER_ID"));
                                                    fileObj.setCellStyle(font, cellFormat, true);
                                                }
                                            }
                                        }
                                    }
                                }
                            }//next day cancellation

                            else if (StringUtil.equalsIgnoreCase(UserType_Can, AppResources.lblsameday))
                            {
                                // The same-day table has one heading row directly under the office
                                // row, and all of the office's rows follow without
                                // per-application-type labels.
                                rowCount++;
                                fileObj.getCell(rowCount, 0);
                                fileObj.setCellValue(AppResources.lblAccountNo);
                                fileObj.setCellStyle(headerFont, cellFormat, true);
                                fileObj.getCell(rowCount, 1);
                                fileObj.setCellValue(AppResources.lblFinancialTransId);
                                // Columns 1 to 4 and 9 use the parameterless setCellStyle
                                // overload, while columns 0 and 5 to 8 pass the bold header font
                                // and an alignment explicitly.
                                fileObj.setCellStyle();
                                fileObj.getCell(rowCount, 2);
                                fileObj.setCellValue(AppResources.lblpayrefid);
                                fileObj.setCellStyle();
                                fileObj.getCell(rowCount, 3);
                                fileObj.setCellValue(AppResources.lblInvoiceNo);
                                fileObj.setCellStyle();
                                fileObj.getCell(rowCount, 4);
                                fileObj.setCellValue(AppResources.lblSessionNo);
                                fileObj.setCellStyle();
                                fileObj.getCell(rowCount, 5);
                                // The amount headings get a " ($)" suffix and right alignment,
                                // matching the right-aligned amount cells in columns 5 and 7.
                                fileObj.setCellValue(AppResources.lblPaymentAmountUsd + " ($)");
                                fileObj.setCellStyle(headerFont, cellFormat_1, true);
                                fileObj.getCell(rowCount, 6);
                                fileObj.setCellValue(AppResources.lblccconfrmno);
                                fileObj.setCellStyle(headerFont,cellFormat,true);
                                fileObj.getCell(rowCount, 7);
                                fileObj.setCellValue(AppResources.lblccamount + " ($)");
                                fileObj.setCellStyle(headerFont,cellFormat_1,true);
                                fileObj.getCell(rowCount, 8);
                                fileObj.setCellValue(AppResources.hdrTimeStamp);
                                fileObj.setCellStyle(headerFont, cellFormat, true);
                                fileObj.getCell(rowCount, 9);
                                fileObj.setCellValue(AppResources.lblUserId);
                                fileObj.setCellStyle();

                                if (ds.Tables["Summary_Int_Ext_user"].Rows.Count > 0)
                                {
                                    // Rows are grouped by AppType and ordered by its text here,
                                    // unlike the next-day branch, which orders by getAppTypeValue.
                                    // All groups still write into the same ten-column table, with
                                    // no gap between groups.
                                    var TransId_Can = add.AsEnumerable().GroupBy(a => a.Field<string>("AppType")).OrderBy(b => b.Key);
                                    foreach (var group1 in TransId_Can)
                                    {
                                        // drPrev is reset for each application-type group, so flag
                                        // joining never crosses from one group into the next.
                                        DataRow drPrev = null;
                                        foreach (DataRow dr in group1)
                                        {
                                            // When two rows in a row share the same non-null flag,
                                            // column 3 of the row written just before is rewritten
                                            // with both values joined by a comma. rowCount still
                                            // points at that earlier row here, because this row's
                                            // increment comes after. For flags A, A, A, the first
                                            // two rows show "A,A" and the last shows "A".
                                            if (drPrev != null && dr.Field<string>("flag") != null && dr.Field<string>("flag") == drPrev.Field<string>("flag"))
                                            {
                                                fileObj.getCell(rowCount - 1, 3);
                                                fileObj.setCellValue(dr["flag"] == null ? String.Empty : drPrev["flag"] + "," + dr["flag"]);
                                                fileObj.setCellStyle(font, cellFormat, true);
                                            }
                                            // Increments after the joining step above, so rowCount
                                            // - 1 in that step always names the row written for
                                            // drPrev.
                                            rowCount++;
                                            fileObj.getCell(rowCount, 0);
                                            fileObj.setCellValue(dr.Field<string>("ACCOUNT_NBR") == null ? String.Empty : dr.Field<string>("ACCOUNT_NBR"));
                                            fileObj.setCellStyle(font, cellFormat, true);
                                            fileObj.getCell(rowCount, 1);
                                            fileObj.setCellValue(dr.Field<string>("FINANCIAL_TRANS") == null ? String.Empty : dr.Field<string>("FINANCIAL_TRANS"));
                                            fileObj.setCellStyle(font, cellFormat, true);
                                            fileObj.getCell(rowCount, 2);
                                            fileObj.setCellValue(dr.Field<string>("PAY_REF_ID") == null ? String.Empty : dr.Field<string>("PAY_REF_ID"));
                                            fileObj.setCellStyle(font, cellFormat, true);
                                            fileObj.getCell(rowCount, 3);
                                            // The current row always writes only its own flag.
                                            // Only a following row with the same flag can turn it
                                            // into a joined value.
                                            fileObj.setCellValue(dr.Field<string>("flag") == null ? String.Empty : dr.Field<string>("flag"));
                                            fileObj.setCellStyle(font, cellFormat, true);
                                            fileObj.getCell(rowCount, 4);
                                            fileObj.setCellValue(dr.Field<string>("FUEL_TYPE") == null ? String.Empty : dr.Field<string>("FUEL_TYPE"));
                                            fileObj.setCellStyle(font, cellFormat, true);
                                            fileObj.getCell(rowCount, 5);
                                            fileObj.setCellValue(dr.Field<decimal?>("PaymentAmtUSD").HasValue ? StringUtil.decimalToString(dr.Field<decimal>("PaymentAmtUSD")) : String.Empty);
                                            fileObj.setCellStyle(font, cellFormat_1, true);
                                            fileObj.getCell(rowCount, 6);
                                            fileObj.setCellValue(dr.Field<string>("AUTH_CD") == null ? String.Empty : dr.Field<string>("AUTH_CD"));
                                            fileObj.setCellStyle(font, cellFormat, true);
                                            fileObj.getCell(rowCount, 7);
                                            // PAY_AMT uses the same nullable-first read as
                                            // PaymentAmtUSD. An absent value becomes an empty
                                            // cell.
                                            fileObj.setCellValue(dr.Field<decimal?>("PAY_AMT").HasValue ? StringUtil.decimalToString(dr.Field<decimal>("PAY_AMT")) : String.Empty);
                                            fileObj.setCellStyle(font, cellFormat_1, true);
                                            fileObj.getCell(rowCount, 8);
                                            fileObj.setCellValue(dr.Field<string>("TimeStamp") == null ? String.Empty : dr.Field<string>("TimeStamp"));
                                            fileObj.setCellStyle(font, cellFormat, true);
                                            fileObj.getCell(rowCount, 9);
                                            fileObj.setCellValue(dr.Field<string>("USER_ID") == null ? String.Empty : dr.Field<string>("USER_ID"));
                                            fileObj.setCellStyle(font, cellFormat, true);
                                            // Records this row, so the next row in the same group
                                            // can compare its flag with it.
                                            drPrev = dr;
                                        }

                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // Collects the rows whose UserType is null. The group is never empty, so
                        // the copy always has at least one row and Rows[0] below is valid.
                        DataTable tblCanUT1 = ds.Tables["Summary_Int_Ext_user"].AsEnumerable().Where(y => y.Field<string>("UserType") == UserType_Can).CopyToDataTable();
                        // With appId "ALL", null-type rows add nothing to the sheet except the
                        // blank separator row already counted.
                        if (tblCanUT1.Rows.Count > 0 && !StringUtil.equalsIgnoreCase(appId, "ALL"))
                        {
                            rowCount++;
                            fileObj.getCell(rowCount, 1);
                            fileObj.setCellValue(AppResources.lblOfficeId.ToUpper() + AppResources.lblcolon);
                            fileObj.setCellStyle(headerFont, cellFormat_1, true);
                            fileObj.getCell(rowCount, 2);
                            // Office ID and application type come from the first null-type row
                            // only, and any other rows in the group are not written.
                            fileObj.setCellValue(tblCanUT1.Rows[0].Field<string>("OFFICE_ID"));
                            fileObj.setCellStyle(font, cellFormat, true);
                            rowCount++;
                            fileObj.getCell(rowCount, 1);
                            fileObj.setCellValue((AppResources.lblApplicationType + AppResources.lblcolon).ToUpper());
                            fileObj.setCellStyle(headerFont, cellFormat_1, true);
                            fileObj.getCell(rowCount, 2);
                            // For appId "H", the upper-cased default enterprise title followed by
                            // lblOO is shown instead of the row's AppType.
                            if (StringUtil.equalsIgnoreCase(appId, "H"))
                                fileObj.setCellValue(String.Format("{0} {1}", AppResources.lblDefaultTitleEnterprise.ToUpper(), lblOO));
                            else
                                fileObj.setCellValue(tblCanUT1.Rows[0].Field<string>("AppType"));
                            fileObj.setCellStyle(font, cellFormat, true);
                            rowCount++;
                            // The headings are chosen by the first row's AppType, even when the
                            // label above was replaced for appId "H". No data rows follow these
                            // headings in this branch.
                            rowCount = getHeaderApplicationTypeWise(fileObj, tblCanUT1.Rows[0].Field<string>("AppType"), rowCount);
                        }
                    }
                }
                // Saving happens only after every row has been written. An exception earlier in
                // the try block skips it, and the catch below runs instead.
                fileObj.saveFile(reportFile);

            }
            catch (Exception e)
            {

                // The full exception is logged, then rethrown with the method name and original
                // message, and the original is kept as the inner exception.
                logger.fatal("Exception in EntGenerateReport.generateExcelPaymentCancallationDetail():" + e);
                throw new Exception("Exception in EntGenerateReport.generateExcelPaymentCancallationDetail():" + e.Message, e);
            }

            // Reached only when building and saving the sheet succeeded. On failure the method
            // exits through the throw above, without this log line or a return value.
            logger.debug("Ending EntGenerateReport.generateExcelPaymentCancallationDetail()");
            return reportFile;
        }
        #endregion
    }
}
