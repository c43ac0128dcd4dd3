/*
 * Builds a summary spreadsheet of user activity figures for one of three report kinds chosen by
 * the flag (SIU, SEU or SIN), writes it to a per-user report path and returns that path. The flag
 * drives three choices in turn: the file-name prefix, the sheet title, and the label on the
 * user-type row. For each row of the Summary_Int_Ext_user table the method writes a fixed block of
 * labelled values using one shared row cursor, then appends optional sections whose presence
 * depends on application flags in Constants. Every cell is written by first selecting it with
 * getCell and then setting its value and style, so each setCellValue and setCellStyle call depends
 * on the getCell before it. Any failure in the layout or save steps is logged and rethrown
 * wrapped.
 */
using NPOI.HSSF.Util;
using NPOI.POIFS.Properties;

using System;
using System.Data;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        /// <summary>
        /// The session is read only for its user id, which goes into the output path; the flag
        /// selects the report kind. The returned string is the path built before the try block and
        /// handed to saveFile, so a normal return means saveFile completed without throwing.
        /// </summary>
        private string generateExcelSummaryIntExtUserReport(DataSet ds, string filename, string flag, SessionContext context)
        {
            logger.debug("Entering EntGenerateReport.generateExcelSummaryIntExtUserReport()");
            AppErrors appErrors = new AppErrors();
            // The folder prefix is joined to the report name by plain string concatenation, so any
            // path separator has to come from the constant itself.
            string reportPath = Constants.ReportFolderPath.Enterprise.SummaryIntExtUserpdf;
            string FilePath = String.Empty;
            string FinalFileName = String.Empty;

            // Builds the base name from the flag and the current time. For SIU at 14:05:09.123 the
            // name ends in SummaryInternalReport, then the yyyyMMdd date, an underscore and
            // 140509123; only the SIN prefix adds an underscore before the date. These comparisons
            // are exact and case-sensitive.
            if (flag == "SIU")
                FinalFileName = reportPath + "SummaryInternalReport" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            else if (flag == "SEU")
                FinalFileName = reportPath + "SummaryExternalReport" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            else if (flag == "SIN")
                FinalFileName = reportPath + "SummaryIndividualUserReport_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");

            // getReportFileName combines the base name, the XLS suffix and the user id into the
            // final path. This step and those above it run outside the try block, so a null
            // context or a failure here propagates directly, without the fatal log and wrapping
            // applied further down.
            FilePath = Constants.AppUtil.getReportFileName(FinalFileName, Constants.CredentialFileSuffix.XLS, context.UserId);

            try
            {
                // Single row cursor shared by every section below. Each step either writes at the
                // current value and then advances, or advances and then writes, so after the fixed
                // part the cursor points at the last row written.
                int rowInitialPos = 1;
                // The sheet is initialized in the branch that follows, with a title chosen by the
                // flag; unlike the file-name branches, these comparisons ignore case.
                ExcelFileUtility xls = new ExcelFileUtility(AppResources.hdrDailySummaryReport);
                if (StringUtil.equalsIgnoreCase(flag, "SEU"))
                {
                    xls.InitializeSheet(AppResources.lblSummary4ExternalUser, true);
                }
                else if (StringUtil.equalsIgnoreCase(flag, "SIU"))
                {
                    xls.InitializeSheet(AppResources.lblSummary4InternalUser, true);
                }
                else if (StringUtil.equalsIgnoreCase(flag, "SIN"))
                {
                    xls.InitializeSheet(AppResources.hdrSummaryIndividualUser, true);
                }

                // Left alignment is used for values and sub-item labels.
                ExcelFileUtility.CustomCellFormat leftAlignCellFormat = new ExcelFileUtility.CustomCellFormat();
                leftAlignCellFormat.HAlignment = ExcelFileUtility.HAlign.Left;
                leftAlignCellFormat.VAlignment = ExcelFileUtility.VAlign.Center;

                // Right alignment is used for the lettered group labels in column 1, so they sit
                // against the column 2 text beside them.
                ExcelFileUtility.CustomCellFormat rightAlignCellFormat = new ExcelFileUtility.CustomCellFormat();
                rightAlignCellFormat.HAlignment = ExcelFileUtility.HAlign.Right;
                rightAlignCellFormat.VAlignment = ExcelFileUtility.VAlign.Center;

                // Centered with the General data format, used only on the merged title rows.
                ExcelFileUtility.CustomCellFormat centerAlignCellFormat = new ExcelFileUtility.CustomCellFormat();
                centerAlignCellFormat.HAlignment = ExcelFileUtility.HAlign.Center;
                centerAlignCellFormat.VAlignment = ExcelFileUtility.VAlign.Center;
                centerAlignCellFormat.DataFormat = ExcelFileUtility.CellDataFormat.General;

                // Bold 10-point Arial is used for labels; the plain font below is used for values,
                // and the 11-point bold font for the merged title rows.
                ExcelFileUtility.CustomFont customFontBold = new ExcelFileUtility.CustomFont();
                customFontBold.Bold = true;
                customFontBold.FontName = "Arial";
                customFontBold.FontSize = 10;

                ExcelFileUtility.CustomFont customFont = new ExcelFileUtility.CustomFont();
                customFont.Bold = false;
                customFont.FontName = "Arial";
                customFont.FontSize = 10;

                ExcelFileUtility.CustomFont customFontBoldTitle = new ExcelFileUtility.CustomFont();
                customFontBoldTitle.Bold = true;
                customFontBoldTitle.FontName = "Arial";
                customFontBoldTitle.FontSize = 11;

                // Column 1 holds the lettered labels, column 2 the sub-item labels (the widest at
                // 70), column 3 the values, and column 6 the run-date label.
                xls.setColumnWidth(0, 10);
                xls.setColumnWidth(1, 25);
                xls.setColumnWidth(2, 70);
                xls.setColumnWidth(3, 15);
                xls.setColumnWidth(6, 15);
                xls.setColumnWidth(12, 30);
                xls.setColumnWidth(13, 30);
                xls.setColumnWidth(14, 30);
                xls.setColumnWidth(15, 30);
                xls.setColumnWidth(16, 30);
                xls.setColumnWidth(17, 30);
                xls.setColumnWidth(19, 30);
                xls.setColumnWidth(20, 30);
                xls.setColumnWidth(21, 30);
                xls.setColumnWidth(22, 30);
                xls.setColumnWidth(23, 30);
                xls.setColumnWidth(24, 30);
                xls.setColumnWidth(25, 30);
                xls.setColumnWidth(26, 30);
                xls.setColumnWidth(27, 30);
                xls.setColumnWidth(28, 30);
                xls.setColumnWidth(29, 30);

                // The indexer on Tables returns null for a name the set does not contain, so a
                // missing table and an empty table both skip all data cells. In either case the
                // sheet is still saved at the end and its path returned. A null data set throws
                // here, inside the try, and is therefore wrapped.
                if (ds.Tables["Summary_Int_Ext_user"] != null && ds.Tables["Summary_Int_Ext_user"].Rows.Count > 0)
                {
                    // Each data row produces its own full block. Every column read through
                    // Field<T> must exist and hold the requested type, or Field throws and the
                    // error goes to the catch below.
                    foreach (DataRow dr in ds.Tables["Summary_Int_Ext_user"].Rows)
                    {
                        // Title row: the value goes into the first cell, columns 1 to 4 are then
                        // merged, and the style is applied to the whole merged range rather than
                        // to one cell.
                        xls.getCell(rowInitialPos, 1);
                        xls.setCellValue(AppResources.lblsynevel);
                        NPOI.SS.Util.CellRangeAddress mergeCellMTdetails = xls.mergeCell(rowInitialPos, 1, rowInitialPos, 4);
                        xls.setCellStyleToMergedCell(mergeCellMTdetails, customFontBoldTitle, centerAlignCellFormat, true);
                        rowInitialPos++;

                        xls.getCell(rowInitialPos, 1);
                        // Second row: USER_TS goes in the merged columns 1 to 4, and the run date
                        // shares the same row in columns 6 and 7, outside the merged range.
                        xls.setCellValue(dr.Field<string>("USER_TS"));
                        NPOI.SS.Util.CellRangeAddress mergeCellRunDate = xls.mergeCell(rowInitialPos, 1, rowInitialPos, 4);
                        xls.setCellStyleToMergedCell(mergeCellRunDate, customFontBoldTitle, centerAlignCellFormat, true);

                        xls.getCell(rowInitialPos, 6);
                        // The run-date label is joined to the colon resource and trimmed, so
                        // leading or trailing whitespace in the resources does not shift the
                        // right-aligned text.
                        xls.setCellValue((AppResources.lblRunDate + AppResources.lblcolon).Trim());
                        xls.setCellStyle(customFontBold, rightAlignCellFormat);
                        xls.getCell(rowInitialPos, 7);
                        // The run date is the time the report is generated, not a value from the
                        // data row.
                        xls.setCellValue(StringUtil.DateToString(DateTime.Now));
                        xls.setCellStyle(customFont, leftAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 1);
                        // Period text is built as label, space, FrmDate, the lblTo resource and
                        // ToDt. Only one space is added, so any spacing around the lblTo text has
                        // to come from the resource.
                        xls.setCellValue(AppResources.lblPeriodFrom + " " + dr.Field<string>("FrmDate") + AppResources.lblTo + dr.Field<string>("ToDt"));
                        NPOI.SS.Util.CellRangeAddress mergeCellPeriod = xls.mergeCell(rowInitialPos, 1, rowInitialPos, 4);
                        xls.setCellStyleToMergedCell(mergeCellPeriod, customFontBoldTitle, centerAlignCellFormat, true);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 1);
                        // SEU and SIU are matched without regard to case, SIN only exactly; for
                        // any other flag no label is written, but the bold right-aligned style is
                        // still applied to the cell.
                        if (StringUtil.equalsIgnoreCaseOr(flag, "SEU", "SIU"))
                            xls.setCellValue(AppResources.lblUserType.ToUpper() + ":");
                        else if (flag == "SIN")
                            xls.setCellValue(AppResources.lblUser.ToUpper() + ":");
                        xls.setCellStyle(customFontBold, rightAlignCellFormat);
                        xls.getCell(rowInitialPos, 2);
                        // A DBNull UserType comes back from Field<string> as null and is written
                        // as an empty cell; any other value is upper-cased.
                        xls.setCellValue(dr.Field<string>("UserType") == null ? string.Empty : dr.Field<string>("UserType").ToUpper());
                        xls.setCellStyle(customFont, leftAlignCellFormat);
                        // Advancing by two leaves one blank row between the header and the
                        // lettered items. Traced from the start: title on row 1, USER_TS on 2,
                        // period on 3, user type on 4, and SIGN ON on 6.
                        rowInitialPos += 2;
                        xls.getCell(rowInitialPos, 1);
                        xls.setCellValue("a.  SIGN ON" + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, rightAlignCellFormat);
                        xls.getCell(rowInitialPos, 3);
                        // Field<int> throws InvalidCastException on DBNull, so the nullable read
                        // checks for a value first. A missing count is written as "0", and 12 is
                        // written through numberToString.
                        xls.setCellValue(!dr.Field<int?>("Signons").HasValue ? "0" : StringUtil.numberToString(dr.Field<int>("Signons")));
                        xls.setCellStyle(customFont, leftAlignCellFormat);
                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 1);
                        xls.setCellValue("b.  " + AppResources.lblActivities.ToUpper() + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, rightAlignCellFormat);
                        xls.getCell(rowInitialPos, 3);
                        // Unlike the neighbouring counts, a missing Activities value leaves the
                        // cell empty instead of writing "0".
                        xls.setCellValue(!dr.Field<int?>("Activities").HasValue ? string.Empty : StringUtil.numberToString(dr.Field<int>("Activities")));
                        xls.setCellStyle(customFont, leftAlignCellFormat);
                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 1);
                        xls.setCellValue("c.  " + AppResources.lblClients.ToUpper() + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, rightAlignCellFormat);
                        xls.getCell(rowInitialPos, 3);
                        xls.setCellValue(!dr.Field<int?>("Customers").HasValue ? "0" : StringUtil.numberToString(dr.Field<int>("Customers")));
                        xls.setCellStyle(customFont, leftAlignCellFormat);
                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 1);
                        // The plural is made by appending "S" after upper-casing the resource, so
                        // the suffix matches the case of the label.
                        xls.setCellValue("d.  " + AppResources.lblNewAccount.ToUpper() + "S" + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, rightAlignCellFormat);
                        xls.getCell(rowInitialPos, 3);
                        // String columns: Field<string> maps DBNull to null, which is written as
                        // "0"; any other value is written exactly as stored, without number
                        // formatting.
                        xls.setCellValue(dr.Field<string>("ACCOUNT_NBR") == null ? "0" : dr.Field<string>("ACCOUNT_NBR"));
                        xls.setCellStyle(customFont, leftAlignCellFormat);
                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 1);
                        xls.setCellValue("e.  " + AppResources.lblPayment.ToUpper() + "S" + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, rightAlignCellFormat);
                        xls.getCell(rowInitialPos, 3);
                        xls.setCellValue(!dr.Field<int?>("Payments").HasValue ? "0" : StringUtil.numberToString(dr.Field<int>("Payments")));
                        xls.setCellStyle(customFont, leftAlignCellFormat);
                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 1);
                        xls.setCellValue("f.  " + AppResources.hdrCancelPayment.ToUpper() + "S" + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, rightAlignCellFormat);
                        xls.getCell(rowInitialPos, 3);
                        xls.setCellValue(dr.Field<string>("FL_EXP_MM") == null ? "0" : dr.Field<string>("FL_EXP_MM"));
                        xls.setCellStyle(customFont, leftAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 1);
                        // Group g has a label in column 1 and no value of its own; its sub-items
                        // go in column 2 with values in column 3. Continuing the trace, item f is
                        // on row 11, g on 12, and its five sub-items on rows 13 to 17.
                        xls.setCellValue("g.  " + AppResources.lblDefaultTitleIRP.ToUpper() + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, rightAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 2);
                        xls.setCellValue("i.  " + AppResources.lblDefaultTitleIRP.ToUpper() + " " + AppResources.hdrNewFleet.ToUpper() + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, leftAlignCellFormat);

                        xls.getCell(rowInitialPos, 3);
                        xls.setCellValue(!dr.Field<int?>("Fleets").HasValue ? "0" : StringUtil.numberToString(dr.Field<int>("Fleets")));
                        xls.setCellStyle(customFont, leftAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 2);
                        xls.setCellValue("ii.  " + AppResources.lblDefaultTitleIRP.ToUpper() + " " + AppResources.lblSupplement.ToUpper() + "S" + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, leftAlignCellFormat);

                        xls.getCell(rowInitialPos, 3);
                        xls.setCellValue(!dr.Field<int?>("Supplements").HasValue ? "0" : StringUtil.numberToString(dr.Field<int>("Supplements")));
                        xls.setCellStyle(customFont, leftAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 2);
                        xls.setCellValue("iii.  " + AppResources.lblDefaultTitleIRP.ToUpper() + " " + AppResources.lblInvoice.ToUpper() + "S" + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, leftAlignCellFormat);

                        xls.getCell(rowInitialPos, 3);
                        xls.setCellValue(!dr.Field<int?>("Invoices").HasValue ? "0" : StringUtil.numberToString(dr.Field<int>("Invoices")));
                        xls.setCellStyle(customFont, leftAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 2);
                        xls.setCellValue("iv.  " + AppResources.lblDefaultTitleIRP.ToUpper() + " " + AppResources.hdrVehicleInquiry.ToUpper() + "S" + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, leftAlignCellFormat);

                        xls.getCell(rowInitialPos, 3);
                        xls.setCellValue(dr.Field<string>("Users") == null ? "0" : dr.Field<string>("Users"));
                        xls.setCellStyle(customFont, leftAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 2);
                        xls.setCellValue("v.  " + AppResources.lblPostPayment.ToUpper() + AppResources.lblDefaultTitleIRP.ToUpper() + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, leftAlignCellFormat);

                        xls.getCell(rowInitialPos, 3);
                        xls.setCellValue(dr.Field<string>("SUP_NBR") == null ? "0" : dr.Field<string>("SUP_NBR"));
                        xls.setCellStyle(customFont, leftAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 1);
                        // Group h starts on row 18, with sub-items on rows 19 to 23.
                        xls.setCellValue("h.  " + AppResources.lblIntrastate.ToUpper() + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, rightAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 2);
                        xls.setCellValue("i.  " + AppResources.lblIntrastate.ToUpper() + " " + AppResources.hdrNewFleet.ToUpper() + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, leftAlignCellFormat);
                        xls.getCell(rowInitialPos, 3);
                        // The Amendments column is read here and again as the permit total in the
                        // permit section, so with permits enabled the same figure appears twice.
                        xls.setCellValue(!dr.Field<int?>("Amendments").HasValue ? "0" : StringUtil.numberToString(dr.Field<int>("Amendments")));
                        xls.setCellStyle(customFont, leftAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 2);
                        xls.setCellValue("ii.  " + AppResources.lblIntrastate.ToUpper() + " " + AppResources.lblSupplement.ToUpper() + "S" + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, leftAlignCellFormat);
                        xls.getCell(rowInitialPos, 3);
                        // decimal.ToInt32 truncates toward zero, so 1234.99 is written as 1234 and
                        // -0.5 as 0. A value outside the Int32 range throws OverflowException,
                        // which the catch below wraps.
                        xls.setCellValue(!dr.Field<decimal?>("CrdAmount").HasValue ? "0" : StringUtil.numberToString(decimal.ToInt32(dr.Field<decimal>("CrdAmount"))));
                        xls.setCellStyle(customFont, leftAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 2);
                        xls.setCellValue("iii.  " + AppResources.lblIntrastate.ToUpper() + " " + AppResources.lblInvoice.ToUpper() + "S" + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, leftAlignCellFormat);
                        xls.getCell(rowInitialPos, 3);
                        xls.setCellValue(!dr.Field<decimal?>("FIN_PAY_AMT_CAD").HasValue ? "0" : StringUtil.numberToString(decimal.ToInt32(dr.Field<decimal>("FIN_PAY_AMT_CAD"))));
                        xls.setCellStyle(customFont, leftAlignCellFormat);


                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 2);
                        xls.setCellValue("iv.  " + AppResources.lblIntrastate.ToUpper() + " " + AppResources.hdrVehicleInquiry.ToUpper() + "S" + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, leftAlignCellFormat);
                        xls.getCell(rowInitialPos, 3);
                        xls.setCellValue(!dr.Field<decimal?>("PAY_AMT").HasValue ? "0" : StringUtil.numberToString(decimal.ToInt32(dr.Field<decimal>("PAY_AMT"))));
                        xls.setCellStyle(customFont, leftAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 2);
                        xls.setCellValue("v.  " + AppResources.lblPostPayment.ToUpper() + AppResources.lblIntrastate.ToUpper() + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, leftAlignCellFormat);
                        xls.getCell(rowInitialPos, 3);
                        xls.setCellValue(!dr.Field<decimal?>("PaymentAmtUSD").HasValue ? "0" : StringUtil.numberToString(decimal.ToInt32(dr.Field<decimal>("PaymentAmtUSD"))));
                        xls.setCellStyle(customFont, leftAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 1);
                        // This last fixed group has its label on row 24 and sub-items on rows 25
                        // to 27, so with no optional sections the cursor ends on row 27.
                        xls.setCellValue("i.  " + AppResources.lblDefaultTitleEnterprise.ToUpper() + " " + AppResources.lblDefaultTitlePermit.ToUpper() + "S" + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, rightAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 2);
                        xls.setCellValue("i.  " + AppResources.lblDefaultTitlePermit.ToUpper() + " " + AppResources.lblSupplement.ToUpper() + "S" + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, leftAlignCellFormat);
                        xls.getCell(rowInitialPos, 3);
                        xls.setCellValue(!dr.Field<decimal?>("PaymentAmtCAD").HasValue ? "0" : StringUtil.numberToString(decimal.ToInt32(dr.Field<decimal>("PaymentAmtCAD"))));
                        xls.setCellStyle(customFont, leftAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 2);
                        xls.setCellValue("ii.  " + AppResources.lblDefaultTitlePermit.ToUpper() + " " + AppResources.lblInvoice.ToUpper() + "S" + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, leftAlignCellFormat);
                        xls.getCell(rowInitialPos, 3);
                        // A DBNull value here is written as an empty cell rather than "0"; the
                        // next item does the same.
                        xls.setCellValue(dr.Field<string>("WEB_PAY_UID") == null ? string.Empty : dr.Field<string>("WEB_PAY_UID"));
                        xls.setCellStyle(customFont, leftAlignCellFormat);

                        rowInitialPos++;
                        xls.getCell(rowInitialPos, 2);
                        xls.setCellValue("iii.  " + AppResources.lblPostPayment.ToUpper() + " " + AppResources.lblDefaultTitlePermit.ToUpper() + "S" + AppResources.lblcolon);
                        xls.setCellStyle(customFontBold, leftAlignCellFormat);
                        xls.getCell(rowInitialPos, 3);
                        xls.setCellValue(dr.Field<string>("FINANCIAL_TRANS") == null ? string.Empty : dr.Field<string>("FINANCIAL_TRANS"));
                        xls.setCellStyle(customFont, leftAlignCellFormat);

                        // This block advances rowInitialPos before writing its heading, so the
                        // heading starts on a new row. The optional blocks depend on the flags
                        // in Constants, so the number of rows and the final row position vary
                        // between deployments.
                        if (Constants.IsIFTAAppPresent)
                        {
                            // On the 27-row fixed layout, this section puts its label on row 28
                            // and its four sub-items on rows 29 to 32.
                            rowInitialPos++;
                            xls.getCell(rowInitialPos, 1);
                            xls.setCellValue("h.  " + AppResources.lblDefaultTitleIFTA.ToUpper() + AppResources.lblcolon);
                            xls.setCellStyle(customFontBold, rightAlignCellFormat);

                            rowInitialPos++;
                            xls.getCell(rowInitialPos, 2);
                            xls.setCellValue("i.  " + AppResources.lblDefaultTitleIFTA.ToUpper() + " " + AppResources.lblSupplement.ToUpper() + "S" + AppResources.lblcolon);
                            xls.setCellStyle(customFontBold, leftAlignCellFormat);
                            xls.getCell(rowInitialPos, 3);
                            // As in the fixed part, these string columns write "0" when the value
                            // is DBNull and otherwise write the stored text unchanged.
                            xls.setCellValue(dr.Field<string>("WEB_USER") == null ? "0" : dr.Field<string>("WEB_USER"));
                            xls.setCellStyle(customFont, leftAlignCellFormat);

                            rowInitialPos++;
                            xls.getCell(rowInitialPos, 2);
                            xls.setCellValue("ii.  " + AppResources.lblDefaultTitleIFTA.ToUpper() + " " + AppResources.lblInvoice.ToUpper() + "S" + AppResources.lblcolon);
                            xls.setCellStyle(customFontBold, leftAlignCellFormat);
                            xls.getCell(rowInitialPos, 3);
                            xls.setCellValue(dr.Field<string>("WebPayId") == null ? "0" : dr.Field<string>("WebPayId"));
                            xls.setCellStyle(customFont, leftAlignCellFormat);

                            rowInitialPos++;
                            xls.getCell(rowInitialPos, 2);
                            xls.setCellValue("iii.  " + AppResources.hdrTaxReturn.ToUpper() + "S" + AppResources.lblcolon);
                            xls.setCellStyle(customFontBold, leftAlignCellFormat);
                            xls.getCell(rowInitialPos, 3);
                            xls.setCellValue(!dr.Field<int?>("TaxReturn").HasValue ? "0" : StringUtil.numberToString(dr.Field<int>("TaxReturn")));
                            xls.setCellStyle(customFont, leftAlignCellFormat);

                            rowInitialPos++;
                            xls.getCell(rowInitialPos, 2);
                            xls.setCellValue("iv.  " + AppResources.lblPostPayment.ToUpper() + " " + AppResources.lblDefaultTitleIFTA.ToUpper() + AppResources.lblcolon);
                            xls.setCellStyle(customFontBold, leftAlignCellFormat);
                            xls.getCell(rowInitialPos, 3);
                            xls.setCellValue(dr.Field<string>("AppType") == null ? "0" : dr.Field<string>("AppType"));
                            xls.setCellStyle(customFont, leftAlignCellFormat);
                        }
                        // The permit section continues from wherever the cursor is. With IFTA off,
                        // its label lands on row 28 and its items on rows 29 to 31; with IFTA on,
                        // on row 33 and rows 34 to 36.
                        if (Constants.IsPermitAppPresent)
                        {
                            rowInitialPos++;
                            xls.getCell(rowInitialPos, 1);
                            xls.setCellValue("i.  " + AppResources.lblPermits.ToUpper() + AppResources.lblcolon);
                            xls.setCellStyle(customFontBold, rightAlignCellFormat);

                            rowInitialPos++;
                            xls.getCell(rowInitialPos, 2);
                            xls.setCellValue("i.  " + AppResources.lblTotal.ToUpper() + " " + AppResources.lblPermits.ToUpper() + AppResources.lblcolon);
                            xls.setCellStyle(customFontBold, leftAlignCellFormat);
                            xls.getCell(rowInitialPos, 3);
                            xls.setCellValue(!dr.Field<int?>("Amendments").HasValue ? "0" : StringUtil.numberToString(dr.Field<int>("Amendments")));
                            xls.setCellStyle(customFont, leftAlignCellFormat);

                            rowInitialPos++;
                            xls.getCell(rowInitialPos, 2);
                            xls.setCellValue("ii.  " + AppResources.PermitVehicles.ToUpper() + AppResources.lblcolon);
                            xls.setCellStyle(customFontBold, leftAlignCellFormat);
                            xls.getCell(rowInitialPos, 3);
                            xls.setCellValue(dr.Field<string>("CrdAuthNo") == null ? "0" : dr.Field<string>("CrdAuthNo"));
                            xls.setCellStyle(customFont, leftAlignCellFormat);

                            rowInitialPos++;
                            xls.getCell(rowInitialPos, 2);
                            xls.setCellValue("iii.  " + AppResources.lblPostPayment.ToUpper() + " " + AppResources.lblDefaultTitlePermit.ToUpper() + AppResources.lblcolon);
                            xls.setCellStyle(customFontBold, leftAlignCellFormat);
                            xls.getCell(rowInitialPos, 3);
                            xls.setCellValue(dr.Field<string>("FL_NBR") == null ? "0" : dr.Field<string>("FL_NBR"));
                            xls.setCellStyle(customFont, leftAlignCellFormat);
                        }
                        // With both earlier sections enabled, the fuel tax label lands on row 37
                        // and its four items on rows 38 to 41. With both disabled, it lands on row
                        // 28 and rows 29 to 32.
                        if (Constants.IsFuelTaxAppPresent)
                        {
                            rowInitialPos++;
                            xls.getCell(rowInitialPos, 1);
                            xls.setCellValue("J.  " + AppResources.lblDefaultTitleFuelTax.ToUpper() + AppResources.lblcolon);
                            xls.setCellStyle(customFontBold, rightAlignCellFormat);

                            rowInitialPos++;
                            xls.getCell(rowInitialPos, 2);
                            xls.setCellValue("i.  " + AppResources.lblDefaultTitleFuelTax.ToUpper() + " NEW LOCATIONS" + AppResources.lblcolon);
                            xls.setCellStyle(customFontBold, leftAlignCellFormat);
                            xls.getCell(rowInitialPos, 3);
                            xls.setCellValue(dr.Field<string>("FL_EXP_CCYY") == null ? "0" : dr.Field<string>("FL_EXP_CCYY"));
                            xls.setCellStyle(customFont, leftAlignCellFormat);


                            rowInitialPos++;
                            xls.getCell(rowInitialPos, 2);
                            xls.setCellValue("ii.  " + AppResources.lblDefaultTitleFuelTax.ToUpper() + " " + AppResources.lblInvoice.ToUpper() + "S" + AppResources.lblcolon);
                            xls.setCellStyle(customFontBold, leftAlignCellFormat);
                            xls.getCell(rowInitialPos, 3);
                            xls.setCellValue(dr.Field<string>("PAY_REF_ID") == null ? "0" : dr.Field<string>("PAY_REF_ID"));
                            xls.setCellStyle(customFont, leftAlignCellFormat);

                            rowInitialPos++;
                            xls.getCell(rowInitialPos, 2);
                            xls.setCellValue("iii.  " + AppResources.hdrTaxReturn.ToUpper() + "S" + AppResources.lblcolon);
                            xls.setCellStyle(customFontBold, leftAlignCellFormat);
                            xls.getCell(rowInitialPos, 3);
                            xls.setCellValue(dr.Field<string>("IP_ADDR") == null ? "0" : dr.Field<string>("IP_ADDR"));
                            xls.setCellStyle(customFont, leftAlignCellFormat);

                            rowInitialPos++;
                            xls.getCell(rowInitialPos, 2);
                            xls.setCellValue("iv.  " + AppResources.lblPostPayment.ToUpper() + " " + AppResources.lblDefaultTitleFuelTax.ToUpper() + AppResources.lblcolon);
                            xls.setCellStyle(customFontBold, leftAlignCellFormat);
                            xls.getCell(rowInitialPos, 3);
                            xls.setCellValue(dr.Field<string>("TotUser") == null ? "0" : dr.Field<string>("TotUser"));
                            xls.setCellStyle(customFont, leftAlignCellFormat);
                        }

                    }
                }
                // The save runs whether or not any data rows were written, and it is inside the
                // try, so a write failure is logged and wrapped like any layout error.
                xls.saveFile(FilePath);
            }
            catch (Exception exp)
            {
                // Concatenating the exception logs its full ToString text, including the stack
                // trace. The rethrow keeps the original as InnerException, but callers catching by
                // type see only the base Exception.
                logger.fatal("Exception in EntGenerateReport.generateExcelSummaryIntExtUserReport():" + exp);
                throw new Exception("Exception in EntGenerateReport.generateExcelSummaryIntExtUserReport():" + exp.Message, exp);
            }
            // Reached only on success, because the catch always throws.
            logger.debug("Ending EntGenerateReport.generateExcelSummaryIntExtUserReport()");
            return FilePath;
        }
    }
}
