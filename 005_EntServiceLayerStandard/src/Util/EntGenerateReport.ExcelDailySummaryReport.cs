/*
 * Writes the daily summary spreadsheet through one ExcelFileUtility object, whose getCell call
 * picks the cell that the following setCellValue and setCellStyle calls fill. After three title
 * rows, the data path walks the Summary_Int_Ext_user table grouped by raw AppType text, then user
 * type, then office. For each office it writes a heading row, a column header row whose layout
 * depends on that AppType text, and one row per record. The no-data path writes only heading and
 * column header rows, chosen by the single-letter application code. One running counter, rowNumDS,
 * carries the current row through every loop, and the workbook is saved once, after all writing.
 */
using System;
using System.Data;
using System.Linq;
using Newtonsoft.Json.Linq;
using System.Web;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using static ExcelUtility.Excel.BaseExcelFileUtility;

using Utility.Standard.Util;
using Utility.Standard.Resources;
using EntUICOutbound.Standard;
using System.Resources;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {
        #region gererateExcelDailySummaryReport
        /// <summary>
        /// Builds the daily summary workbook and returns the saved file's name. When isDataFound is
        /// true, it writes one block per application type, user type and office, with a row for
        /// each record. When it is false and a single application code was requested, it writes
        /// only the block headings and column headers for each user type and office. Any failure is
        /// logged and rethrown wrapped, so a name is only returned once the file has been saved.
        /// </summary>
        private string gererateExcelDailySummaryReport(DataSet ds, DateTime fromDate, string application, string location, bool isDataFound, SessionContext context)
        {
            // The entering and ending debug lines only pair up on success. When the try block
            // fails, the catch block logs at fatal level and rethrows, so the ending line at the
            // bottom is never written for that call.
            logger.debug(@"Entering EntGenerateReport.gererateExcelDailySummaryReport()");

            AppErrors appErrors = new AppErrors();
            // The output folder comes from a shared constant, and fileName stays empty only until
            // getReportFileName replaces it a few lines down. These lines and that call run before
            // the try block. An exception from them, such as a null context when UserId is read,
            // therefore leaves the method unwrapped and without the fatal log entry that the catch
            // block writes.
            string outFolder = Constants.ReportFolderPath.Enterprise.SummaryIntExtUserpdf; string fileName = string.Empty;
            // HH is the 24-hour clock, so runs at 02:05 and 14:05 give "02" and "14" here. For
            // example, 14:05:09.123 on that day gives the suffix "140509123".
            string file_path = outFolder + "DailySummaryReport_" + DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // The final name comes from getReportFileName, which also takes the XLS suffix and the
            // requesting user's id. The bare file_path above is never saved under its own name.
            fileName = Constants.AppUtil.getReportFileName(file_path, Constants.CredentialFileSuffix.XLS, context.UserId);
            // From here to saveFile, every step sits inside this try: table lookups, grouping,
            // field reads and writing the file. Any exception on that path reaches the single
            // catch block below, which logs it and throws a new Exception that carries the
            // original as its inner exception.
            try
            {
                // The same header resource names both the workbook object and the sheet set up by
                // InitializeSheet. Every later getCell, mergeCell and setColumnWidth call in this
                // method goes through this one export instance, which carries the current cell
                // from one call to the next.
                ExcelFileUtility export = new ExcelFileUtility(AppResources.hdrDailySummaryReport);
                export.InitializeSheet(AppResources.hdrDailySummaryReport, true);
                // Three alignment formats are built once and reused for every styled cell in the
                // method. Left alignment is for values and column headers, right alignment for
                // captions such as the user type, office and application labels, and centered
                // alignment only for the merged title rows. All three are vertically centered.
                CustomCellFormat formLeftCellFormat = new CustomCellFormat(); formLeftCellFormat.HAlignment = Utility.Standard.Util.BaseExcelFileUtility.HAlign.Left;
                formLeftCellFormat.VAlignment = Utility.Standard.Util.BaseExcelFileUtility.VAlign.Center;
                CustomCellFormat formRightCellFormat = new CustomCellFormat(); formRightCellFormat.HAlignment = Utility.Standard.Util.BaseExcelFileUtility.HAlign.Right;
                formRightCellFormat.VAlignment = Utility.Standard.Util.BaseExcelFileUtility.VAlign.Center;
                CustomCellFormat formCenterCellFormat = new CustomCellFormat(); formCenterCellFormat.HAlignment = Utility.Standard.Util.BaseExcelFileUtility.HAlign.Center;
                formCenterCellFormat.VAlignment = Utility.Standard.Util.BaseExcelFileUtility.VAlign.Center;
                // Only the centered format sets DataFormat. The left and right formats keep
                // whatever CustomCellFormat uses when DataFormat is not assigned.
                formCenterCellFormat.DataFormat = CellDataFormat.Normal;
                // Three fonts cover the whole sheet. Bold 10 point Arial is for captions, column
                // headers and the user type value. Regular 10 point is for values such as the run
                // date, office id, application label and user id cells. Bold 11 point is used only
                // for the three merged title rows.
                CustomFont formHeaderNames = new CustomFont(); formHeaderNames.Bold = true; formHeaderNames.FontName = "Arial"; formHeaderNames.FontSize = 10;
                CustomFont formLabelName = new CustomFont(); formLabelName.Bold = false; formLabelName.FontName = "Arial"; formLabelName.FontSize = 10;
                CustomFont mainHeaderNames = new CustomFont(); mainHeaderNames.Bold = true; mainHeaderNames.FontName = "Arial"; mainHeaderNames.FontSize = 11;
                // Widths are given for columns 0 to 9 only. The IFTA layouts also write into
                // column 10, which none of these calls sizes.
                export.setColumnWidth(0, 25);
                export.setColumnWidth(1, 30);
                export.setColumnWidth(2, 15);
                export.setColumnWidth(3, 30);
                export.setColumnWidth(4, 15);
                export.setColumnWidth(5, 25);
                export.setColumnWidth(6, 15);
                export.setColumnWidth(7, 20);
                export.setColumnWidth(8, 15);
                export.setColumnWidth(9, 15);
                // Writing starts at row 1, so row 0 is left empty. Rows 1 to 3 hold the titles,
                // and the first data block begins after rowNumDS moves past them.
                int rowNumDS = 1;
                // In this method, setCellValue and setCellStyle always act on the cell most
                // recently picked with getCell on export. Each value and style pair must stay
                // directly after its getCell call. The returned IRow held in afterFilterRow is not
                // used to write anything.
                IRow afterFilterRow = export.getCell(rowNumDS, 0);
                // Row 1 shows the lblsynevel resource in capitals. ToUpper follows the current
                // culture, so the exact capitals depend on the culture the service runs under.
                export.setCellValue(AppResources.lblsynevel.ToUpper());
                // The title merges stop at column 7 because row 2 uses columns 8 and 9 for the run
                // date label and value. A wider merge would overlap those cells.
                NPOI.SS.Util.CellRangeAddress cellRangeAddr = export.mergeCell(rowNumDS, 0, rowNumDS, 7);
                // The title is styled through the merged range that mergeCell returns, not through
                // setCellStyle on a single cell. That is why the merge has to be made first and
                // its result kept in cellRangeAddr.
                export.setCellStyleToMergedCell(cellRangeAddr, mainHeaderNames, formCenterCellFormat, true);
                // Row 2 holds two things: the report name title merged across columns 0 to 7, and
                // the run date caption and value in columns 8 and 9.
                rowNumDS++;
                IRow formRow = export.getCell(rowNumDS, 0);
                // The enterprise label and the report header are joined with a spaced hyphen, and
                // then the whole string is uppercased, so the casing of neither resource shows in
                // the sheet.
                export.setCellValue((AppResources.lblEnterprise + " - " + AppResources.hdrDailySummaryReport).ToUpper());
                NPOI.SS.Util.CellRangeAddress mulCelRangeAddr = export.mergeCell(rowNumDS, 0, rowNumDS, 7);
                export.setCellStyleToMergedCell(mulCelRangeAddr, mainHeaderNames, formCenterCellFormat, true);

                // Calling getCell on column 8 of the same row moves the current cell off the
                // merged title, so the next value lands outside the merge.
                IRow formRAfterFilterRow = export.getCell(rowNumDS, 8);
                // Joining the caption and colon resources may leave spaces at either end, and Trim
                // removes them before writing. The caption is right aligned so that it sits
                // against the date value in column 9.
                export.setCellValue((AppResources.lblRunDate + AppResources.lblcolon).Trim());
                export.setCellStyle(formHeaderNames, formRightCellFormat, true);
                // The run date value sits in column 9 in the regular font, left aligned, so it
                // reads straight on from the right-aligned caption.
                IRow formRownRow = export.getCell(rowNumDS, 9);
                // This is a second clock reading, taken after the one used for the file name, so
                // the run date shown and the time in the file name need not match to the
                // millisecond.
                export.setCellValue(StringUtil.DateToString(DateTime.Now));
                export.setCellStyle(formLabelName, formLeftCellFormat, true);
                // fromDate is only shown here. It is not used to filter the table anywhere in this
                // method.
                rowNumDS++;
                IRow formBack = export.getCell(rowNumDS, 0);
                // Unlike the run date, the caption, colon and date form one string in one merged,
                // centered cell. No Trim is applied, so any spaces in the resources stay.
                export.setCellValue(AppResources.lblSelectedDate + AppResources.lblcolon + StringUtil.DateToString(fromDate));
                NPOI.SS.Util.CellRangeAddress mergedCelRangeAddr = export.mergeCell(rowNumDS, 0, rowNumDS, 7);
                export.setCellStyleToMergedCell(mergedCelRangeAddr, mainHeaderNames, formCenterCellFormat, true);
                // After this increment rowNumDS is 4. Both paths increment once more before their
                // first write, so the first heading row is row 5 and row 4 stays blank as a gap
                // under the titles.
                rowNumDS++;
                // isDataFound is taken from the caller as given and is not checked against the
                // table contents here. The data path, and the no-data path for a single code, both
                // read the Summary_Int_Ext_user table. If that table is missing from ds, the
                // lookup yields null and the enumeration throws, which ends in the wrapped
                // exception below.
                if (isDataFound)
                {
                    // Rows are grouped by AppType, and each group is paired with the code that
                    // getAppTypeValue returns for its key. OrderBy is a stable sort. The last
                    // OrderBy therefore decides the order of the application blocks, and the
                    // earlier sort by key only breaks ties between groups that map to the same
                    // code.
                    var IntExtUserDSty = ds.Tables["Summary_Int_Ext_user"].AsEnumerable().GroupBy(a => a.Field<string>("AppType")).OrderBy(a => a.Key).Select(a => new { AppTypeCode = Constants.AppUtil.getAppTypeValue(a.Key), Value = a }).OrderBy(a => a.AppTypeCode);

                    // Each result pairs AppTypeCode with its group of rows. AppTypeCode is used
                    // only for ordering. The label, the blank check and every layout choice below
                    // read result.Value.Key, which is the raw AppType text as it appears in the
                    // table.
                    foreach (var result in IntExtUserDSty)
                    {
                        // row1 is simply another name for result. The user-type grouping reads
                        // through row1, while the blank check and the application type below read
                        // through result, and both refer to the same group.
                        var row1 = result;
                        // User types are ordered by the default string comparer, under which a
                        // null key sorts first. GroupBy and OrderBy are deferred, so this grouping
                        // only runs when the loop below enumerates it. That happens only for an
                        // application whose key passes the blank check.
                        var UserTypeII = row1.Value.AsEnumerable().GroupBy(a => a.Field<string>("UserType")).OrderBy(a => a.Key);
                        // A group whose AppType is blank is skipped whole, so its records never
                        // reach the sheet.
                        if (StringUtil.isNotBlank(result.Value.Key))
                        {
                            // Each user type within the current application is visited once, in
                            // sorted order, and can produce several office blocks.
                            foreach (var row2 in UserTypeII)
                            {
                                // Offices are sorted as text, not as numbers, so an id of 10 comes
                                // before an id of 9 because their first characters are compared.
                                // Records with a null OFFICE_ID form their own group, which sorts
                                // ahead of the others.
                                var OfficeIDGroup = row2.AsEnumerable().GroupBy(a => a.Field<string>("OFFICE_ID")).OrderBy(b => b.Key);
                                // A null UserType key becomes empty, and the check below then
                                // drops that whole user-type group. Records without a user type
                                // are not printed in the data path.
                                var OfficeUserType = (row2.Key == null) ? string.Empty : row2.Key;
                                if (StringUtil.isNotBlank(OfficeUserType))
                                {
                                    // Each office group produces its own block. A user type that
                                    // spans three offices therefore prints its user type label
                                    // three times, once in each block heading.
                                    foreach (var UTEGroup in OfficeIDGroup)
                                    {
                                        // Together with the increment at the end of each office
                                        // block, this leaves one blank row between blocks. For
                                        // example, if a block header sits on row r and has n
                                        // records, the column headers go on r+1, the records on
                                        // r+2 to r+1+n, and the next block header on r+3+n.
                                        rowNumDS++;
                                        // Column 0 carries the uppercased user type caption,
                                        // followed by a literal colon and space, right aligned so
                                        // it reads against the value in column 1. That value is
                                        // bold, unlike the office and application values on the
                                        // same row.
                                        afterFilterRow = export.getCell(rowNumDS, 0);
                                        export.setCellValue((AppResources.lblUserType + ": ").ToUpper());
                                        export.setCellStyle(formHeaderNames, formRightCellFormat, true);
                                        afterFilterRow = export.getCell(rowNumDS, 1);
                                        export.setCellValue(OfficeUserType);
                                        export.setCellStyle(formHeaderNames, formLeftCellFormat, true);

                                        // The office key is passed on without a null check. The
                                        // no-data path, by contrast, maps a null OFFICE_ID to an
                                        // empty string before writing it.
                                        String OfficeID = UTEGroup.Key;
                                        // The office caption sits in column 4 and the id in column
                                        // 5, which leaves columns 2 and 3 of the heading row
                                        // empty.
                                        afterFilterRow = export.getCell(rowNumDS, 4);
                                        export.setCellValue((AppResources.lblOfficeId + AppResources.lblcolon).ToUpper());
                                        export.setCellStyle(formHeaderNames, formRightCellFormat, true);
                                        afterFilterRow = export.getCell(rowNumDS, 5);
                                        export.setCellValue(OfficeID);
                                        export.setCellStyle(formLabelName, formLeftCellFormat, true);
                                        // ApplicationType holds the raw AppType text of the outer
                                        // group. It drives the label in column 9, the column
                                        // header layout and the record layout, so all three are
                                        // chosen from the same value for every block in this
                                        // application.
                                        String ApplicationType = result.Value.Key;
                                        afterFilterRow = export.getCell(rowNumDS, 8);
                                        export.setCellValue((AppResources.lblApplicationType + AppResources.lblcolon).ToUpper());
                                        export.setCellStyle(formHeaderNames, formRightCellFormat, true);
                                        // Column 9 of the heading row receives the application
                                        // label, written by one of the two branches that follow.
                                        afterFilterRow = export.getCell(rowNumDS, 9);
                                        // PMT and ENTPERMITS are shown as the enterprise title
                                        // followed by lblOO. Every other code is printed exactly
                                        // as it appears in the data.
                                        if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "PMT", "ENTPERMITS"))
                                            export.setCellValue(string.Format("{0} {1}", AppResources.lblDefaultTitleEnterprise.ToUpper(), AppResources.lblOO));
                                        else
                                            export.setCellValue(ApplicationType);
                                        // The label is styled after either branch writes it, in
                                        // the regular font, left aligned.
                                        export.setCellStyle(formLabelName, formLeftCellFormat, true);
                                        // The column header row is written directly beneath the
                                        // heading row, with no blank row between them.
                                        rowNumDS++;
                                        // The header set is chosen by comparing the AppType text,
                                        // ignoring case, either with fixed codes or with resource
                                        // strings. The data must therefore hold the resource text,
                                        // not a short code, for the Enterprise, Permits and Fuel
                                        // Tax layouts. A type that matches no branch gets no
                                        // column header row. Its records still move rowNumDS, so
                                        // they appear as empty rows.
                                        if (StringUtil.equalsIgnoreCase(ApplicationType, AppResources.lblDefaultTitleEnterprise))
                                        {
                                            // Plural headings are built by appending a literal s
                                            // to a singular resource and then uppercasing, so a
                                            // resource reading Customer becomes CUSTOMERS. The
                                            // Enterprise layout uses columns 0 to 5, which makes
                                            // it, with the PMT layout, the narrowest in the data
                                            // path.
                                            afterFilterRow = export.getCell(rowNumDS, 0);
                                            export.setCellValue(AppResources.lblUserName.ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 1);
                                            export.setCellValue(AppResources.lblActivities.ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 2);
                                            export.setCellValue((AppResources.lblCustomer + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 3);
                                            // hdrCancelPayment is uppercased as it is, with no s
                                            // appended, as are the Signons and Payment headings
                                            // beside it.
                                            export.setCellValue((AppResources.hdrCancelPayment).ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 4);
                                            export.setCellValue((AppResources.lblSignons).ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 5);
                                            export.setCellValue((AppResources.lblPayment).ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "IRP", "INTRASTATE"))
                                        {
                                            // IRP and INTRASTATE share one layout of eight
                                            // columns, 0 to 7. The record branch below tests the
                                            // same two codes in the opposite order, which makes no
                                            // difference to which rows it matches.
                                            afterFilterRow = export.getCell(rowNumDS, 0);
                                            export.setCellValue(AppResources.lblUserName.ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 1);
                                            export.setCellValue(AppResources.lblActivities.ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 2);
                                            export.setCellValue((AppResources.hdrAccount + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 3);
                                            export.setCellValue((AppResources.lblFleet + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 4);
                                            export.setCellValue((AppResources.lblSupplement + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 5);
                                            export.setCellValue((AppResources.lblvehicle + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 6);
                                            export.setCellValue((AppResources.lblInvoice + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 7);
                                            export.setCellValue((AppResources.lblPostPayment).ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                        }
                                        else if (StringUtil.equalsIgnoreCase(ApplicationType, "IFTA"))
                                        {
                                            // IFTA has the widest layout, eleven columns from 0 to
                                            // 10. Its AMENDMENTS heading is a fixed English word
                                            // rather than a resource, so unlike the headings
                                            // around it, it does not change with the resource
                                            // text.
                                            afterFilterRow = export.getCell(rowNumDS, 0);
                                            export.setCellValue(AppResources.lblUserName.ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 1);
                                            export.setCellValue(AppResources.lblActivities.ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 2);
                                            export.setCellValue((AppResources.hdrAccount + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 3);
                                            export.setCellValue((AppResources.lblLicense + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 4);
                                            export.setCellValue((AppResources.lblSupplement + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 5);
                                            export.setCellValue((AppResources.hdrTaxReturn + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 6);
                                            export.setCellValue(("Amendments").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 7);
                                            export.setCellValue((AppResources.lblCorrection + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            // Column 8 here is a column header. The heading row
                                            // above also uses column 8, for the application
                                            // caption, but the two are on different rows, so
                                            // neither overwrites the other.
                                            afterFilterRow = export.getCell(rowNumDS, 8);
                                            export.setCellValue((AppResources.hdrAudit2 + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 9);
                                            export.setCellValue((AppResources.lblInvoice + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 10);
                                            export.setCellValue((AppResources.lblPostPayment).ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                        }
                                        else if (StringUtil.equalsIgnoreCase(ApplicationType, AppResources.lblPermits))
                                        {
                                            // The Permits layout has seven columns, 0 to 6.
                                            // lblPermits serves both as the text that AppType must
                                            // match and, uppercased, as the column 3 heading, so
                                            // changing that resource changes both.
                                            afterFilterRow = export.getCell(rowNumDS, 0);
                                            export.setCellValue(AppResources.lblUserName.ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 1);
                                            export.setCellValue(AppResources.lblActivities.ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 2);
                                            export.setCellValue((AppResources.hdrAccount + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 3);
                                            export.setCellValue((AppResources.lblPermits).ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 4);
                                            export.setCellValue((AppResources.lblSupplement + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 5);
                                            export.setCellValue((AppResources.lblInvoice + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 6);
                                            export.setCellValue((AppResources.lblPostPayment).ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                        }
                                        else if (StringUtil.equalsIgnoreCase(ApplicationType, AppResources.lblDefaultTitleFuelTax))
                                        {
                                            // The Fuel Tax layout covers nine columns, 0 to 8, and
                                            // takes lblLocations as it stands. The no-data T
                                            // layout instead appends s to lblLocation.
                                            afterFilterRow = export.getCell(rowNumDS, 0);
                                            export.setCellValue(AppResources.lblUserName.ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 1);
                                            export.setCellValue(AppResources.lblActivities.ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 2);
                                            export.setCellValue((AppResources.hdrAccount + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 3);
                                            export.setCellValue((AppResources.lblLocations).ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 4);
                                            export.setCellValue((AppResources.hdrTaxReturn + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 5);
                                            export.setCellValue(("Amendments").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 6);
                                            export.setCellValue((AppResources.lblCorrection + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 7);
                                            export.setCellValue((AppResources.lblInvoice + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 8);
                                            export.setCellValue((AppResources.lblPostPayment).ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "PMT", "ENTPERMITS"))
                                        {
                                            // The Permits test runs earlier in the chain, so an
                                            // AppType equal to lblPermits, ignoring case, takes
                                            // that branch even if it is also one of these codes.
                                            // The label in column 9 and this layout both key off
                                            // PMT and ENTPERMITS, so the two stay in step.
                                            afterFilterRow = export.getCell(rowNumDS, 0);
                                            export.setCellValue(AppResources.lblUserName.ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 1);
                                            export.setCellValue(AppResources.lblActivities.ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 2);
                                            export.setCellValue((AppResources.hdrAccount + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 3);
                                            export.setCellValue((AppResources.lblDefaultTitlePermit + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 4);
                                            export.setCellValue((AppResources.lblInvoice + "s").ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                            afterFilterRow = export.getCell(rowNumDS, 5);
                                            export.setCellValue((AppResources.lblPostPayment).ToUpper());
                                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                        }
                                        // This block is only reached after the isNotBlank check on
                                        // OfficeUserType above.
                                        if (StringUtil.isNotEmpty(OfficeUserType))
                                        {
                                            // Records are written in the order they appear in the
                                            // office group. GroupBy keeps source order within each
                                            // group, so this is the order of the rows in the
                                            // table.
                                            foreach (var item in UTEGroup)
                                            {
                                                // Each source record in the office group gets its
                                                // own row, in the order the rows appear in the
                                                // table. Nothing here sorts users.
                                                rowNumDS++;
                                                // Each branch here must match the column order of
                                                // the header branch chosen above for the same
                                                // ApplicationType. Otherwise values end up under the
                                                // wrong headings.
                                                if (StringUtil.equalsIgnoreCase(ApplicationType, AppResources.lblDefaultTitleEnterprise))
                                                {
                                                    // Column 0 of a record is the only data cell given a
                                                    // font and alignment. It uses the regular label
                                                    // font, left aligned.
                                                    afterFilterRow = export.getCell(rowNumDS, 0);
                                                    export.setCellValue((item.Field<string>("USER_ID") == null) ? string.Empty : item.Field<string>("USER_ID"));
                                                    export.setCellStyle(formLabelName, formLeftCellFormat, true);

                                                    afterFilterRow = export.getCell(rowNumDS, 1);
                                                    // Integer columns are read as int? first, so a
                                                    // DBNull shows as an empty cell instead of throwing.
                                                    // Only a non-null value is read again as int and
                                                    // turned into text. All counts are therefore written
                                                    // as strings, not numeric cells.
                                                    export.setCellValue((item.Field<int?>("Activities") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Activities")));
                                                    // Passing null with false leaves the data cells in
                                                    // the sheet's default style. Only the user id in
                                                    // column 0 gets the label font.
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 2);
                                                    // Field<int> requires the column to hold Int32
                                                    // values. A column of another numeric type, such as
                                                    // long or decimal, makes the read throw
                                                    // InvalidCastException, which ends in the wrapped
                                                    // exception below.
                                                    export.setCellValue((item.Field<int?>("Customers") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Customers")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 3);
                                                    // String columns fall back to "0" when null, while
                                                    // integer columns fall back to empty. A missing
                                                    // value therefore looks different depending on the
                                                    // column's type in the table.
                                                    export.setCellValue((item.Field<string>("TotUser") == null) ? "0" : item.Field<string>("TotUser"));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 4);
                                                    export.setCellValue((item.Field<int?>("Signons") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Signons")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 5);
                                                    // For example, a record with Payments 0 shows the
                                                    // text for zero, because only a null value maps to
                                                    // an empty cell. A stored zero is not treated as
                                                    // missing.
                                                    export.setCellValue((item.Field<int?>("Payments") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Payments")));
                                                    export.setCellStyle(null, null, false);
                                                }
                                                else if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "INTRASTATE", "IRP"))
                                                {
                                                    // Column 0 in this layout falls back to an empty
                                                    // cell when USER_ID is null, as in the Enterprise,
                                                    // Permits and PMT layouts.
                                                    afterFilterRow = export.getCell(rowNumDS, 0);
                                                    export.setCellValue((item.Field<string>("USER_ID") == null) ? string.Empty : item.Field<string>("USER_ID"));
                                                    export.setCellStyle(formLabelName, formLeftCellFormat, true);

                                                    afterFilterRow = export.getCell(rowNumDS, 1);
                                                    export.setCellValue((item.Field<int?>("Activities") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Activities")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 2);
                                                    // Every column named in a record layout must exist
                                                    // in the table. Reading a missing column by name
                                                    // throws ArgumentException, so one missing column
                                                    // aborts the whole report through the catch block.
                                                    export.setCellValue((item.Field<string>("ACCOUNT_NBR") == null) ? "0" : item.Field<string>("ACCOUNT_NBR"));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 3);
                                                    export.setCellValue((item.Field<int?>("Fleets") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Fleets")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 4);
                                                    export.setCellValue((item.Field<int?>("Supplements") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Supplements")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 5);
                                                    // The value is copied as text with no conversion,
                                                    // and an empty cell is shown when it is null.
                                                    export.setCellValue((item.Field<string>("flag") == null) ? string.Empty : item.Field<string>("flag"));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 6);
                                                    export.setCellValue((item.Field<int?>("Invoices") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Invoices")));
                                                    export.setCellStyle(null, null, false);

                                                    // AUTH_CD closes this eight-column row in column 7.
                                                    // As a string column, it shows 0 when null.
                                                    afterFilterRow = export.getCell(rowNumDS, 7);
                                                    export.setCellValue((item.Field<string>("AUTH_CD") == null) ? "0" : item.Field<string>("AUTH_CD"));
                                                    export.setCellStyle(null, null, false);
                                                }

                                                else if (StringUtil.equalsIgnoreCase(ApplicationType, "IFTA"))
                                                {
                                                    afterFilterRow = export.getCell(rowNumDS, 0);
                                                    // In the IFTA and Fuel Tax branches a null USER_ID
                                                    // shows as "0". The other branches leave the cell
                                                    // empty.
                                                    export.setCellValue((item.Field<string>("USER_ID") == null) ? "0" : item.Field<string>("USER_ID"));
                                                    export.setCellStyle(formLabelName, formLeftCellFormat, true);

                                                    afterFilterRow = export.getCell(rowNumDS, 1);
                                                    export.setCellValue((item.Field<int?>("Activities") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Activities")));
                                                    export.setCellStyle(null, null, false);

                                                    // In the IFTA record, columns 2 to 4 repeat the
                                                    // ACCOUNT_NBR, Fleets and Supplements reads of the
                                                    // IRP record, in the same positions.
                                                    afterFilterRow = export.getCell(rowNumDS, 2);
                                                    export.setCellValue((item.Field<string>("ACCOUNT_NBR") == null) ? "0" : item.Field<string>("ACCOUNT_NBR"));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 3);
                                                    export.setCellValue((item.Field<int?>("Fleets") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Fleets")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 4);
                                                    export.setCellValue((item.Field<int?>("Supplements") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Supplements")));
                                                    export.setCellStyle(null, null, false);

                                                    // TaxReturn and Amendments are integer columns, read
                                                    // as nullable first. Both appear only in the IFTA
                                                    // and Fuel Tax record layouts.
                                                    afterFilterRow = export.getCell(rowNumDS, 5);
                                                    export.setCellValue((item.Field<int?>("TaxReturn") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("TaxReturn")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 6);
                                                    export.setCellValue((item.Field<int?>("Amendments") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Amendments")));
                                                    export.setCellStyle(null, null, false);

                                                    // SUP_NBR and FL_NBR are read as strings and fill
                                                    // columns 7 and 8. A null in either shows 0.
                                                    afterFilterRow = export.getCell(rowNumDS, 7);
                                                    export.setCellValue((item.Field<string>("SUP_NBR") == null) ? "0" : item.Field<string>("SUP_NBR"));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 8);
                                                    export.setCellValue((item.Field<string>("FL_NBR") == null) ? "0" : item.Field<string>("FL_NBR"));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 9);
                                                    export.setCellValue((item.Field<int?>("Invoices") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Invoices")));
                                                    export.setCellStyle(null, null, false);

                                                    // Column 10 ends the IFTA row. No other record
                                                    // layout reaches past column 8.
                                                    afterFilterRow = export.getCell(rowNumDS, 10);
                                                    export.setCellValue((item.Field<string>("AUTH_CD") == null) ? "0" : item.Field<string>("AUTH_CD"));
                                                    export.setCellStyle(null, null, false);
                                                }
                                                else if (StringUtil.equalsIgnoreCase(ApplicationType, AppResources.lblPermits))
                                                {
                                                    // The Permits record reads the same fields in
                                                    // columns 0 to 4 as the IRP record, then Invoices
                                                    // and AUTH_CD in columns 5 and 6.
                                                    afterFilterRow = export.getCell(rowNumDS, 0);
                                                    export.setCellValue((item.Field<string>("USER_ID") == null) ? string.Empty : item.Field<string>("USER_ID"));
                                                    export.setCellStyle(formLabelName, formLeftCellFormat, true);

                                                    afterFilterRow = export.getCell(rowNumDS, 1);
                                                    export.setCellValue((item.Field<int?>("Activities") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Activities")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 2);
                                                    export.setCellValue((item.Field<string>("ACCOUNT_NBR") == null) ? "0" : item.Field<string>("ACCOUNT_NBR"));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 3);
                                                    export.setCellValue((item.Field<int?>("Fleets") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Fleets")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 4);
                                                    export.setCellValue((item.Field<int?>("Supplements") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Supplements")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 5);
                                                    export.setCellValue((item.Field<int?>("Invoices") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Invoices")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 6);
                                                    export.setCellValue((item.Field<string>("AUTH_CD") == null) ? "0" : item.Field<string>("AUTH_CD"));
                                                    export.setCellStyle(null, null, false);
                                                }

                                                else if (StringUtil.equalsIgnoreCase(ApplicationType, AppResources.lblDefaultTitleFuelTax))
                                                {
                                                    // The Fuel Tax record has nine cells, columns 0 to
                                                    // 8. Like IFTA it takes TaxReturn and Amendments,
                                                    // but it drops the Supplements and FL_NBR reads.
                                                    afterFilterRow = export.getCell(rowNumDS, 0);
                                                    export.setCellValue((item.Field<string>("USER_ID") == null) ? "0" : item.Field<string>("USER_ID"));
                                                    export.setCellStyle(formLabelName, formLeftCellFormat, true);

                                                    afterFilterRow = export.getCell(rowNumDS, 1);
                                                    export.setCellValue((item.Field<int?>("Activities") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Activities")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 2);
                                                    export.setCellValue((item.Field<string>("ACCOUNT_NBR") == null) ? "0" : item.Field<string>("ACCOUNT_NBR"));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 3);
                                                    export.setCellValue((item.Field<int?>("Fleets") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Fleets")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 4);
                                                    export.setCellValue((item.Field<int?>("TaxReturn") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("TaxReturn")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 5);
                                                    export.setCellValue((item.Field<int?>("Amendments") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Amendments")));
                                                    export.setCellStyle(null, null, false);

                                                    // SUP_NBR sits in column 6 here, one column left of
                                                    // its IFTA position, because this row has no
                                                    // Supplements column.
                                                    afterFilterRow = export.getCell(rowNumDS, 6);
                                                    export.setCellValue((item.Field<string>("SUP_NBR") == null) ? "0" : item.Field<string>("SUP_NBR"));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 7);
                                                    export.setCellValue((item.Field<int?>("Invoices") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Invoices")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 8);
                                                    export.setCellValue((item.Field<string>("AUTH_CD") == null) ? "0" : item.Field<string>("AUTH_CD"));
                                                    export.setCellStyle(null, null, false);
                                                }
                                                else if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "PMT", "ENTPERMITS"))
                                                {
                                                    // The PMT record has six cells: user id, activities,
                                                    // account number, supplements, invoices and AUTH_CD.
                                                    // It has no Fleets column, so Supplements moves up
                                                    // to column 3.
                                                    afterFilterRow = export.getCell(rowNumDS, 0);
                                                    export.setCellValue((item.Field<string>("USER_ID") == null) ? string.Empty : item.Field<string>("USER_ID"));
                                                    export.setCellStyle(formLabelName, formLeftCellFormat, true);

                                                    afterFilterRow = export.getCell(rowNumDS, 1);
                                                    export.setCellValue((item.Field<int?>("Activities") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Activities")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 2);
                                                    export.setCellValue((item.Field<string>("ACCOUNT_NBR") == null) ? "0" : item.Field<string>("ACCOUNT_NBR"));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 3);
                                                    export.setCellValue((item.Field<int?>("Supplements") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Supplements")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 4);
                                                    export.setCellValue((item.Field<int?>("Invoices") == null) ? string.Empty : StringUtil.numberToString(item.Field<int>("Invoices")));
                                                    export.setCellStyle(null, null, false);

                                                    afterFilterRow = export.getCell(rowNumDS, 5);
                                                    export.setCellValue((item.Field<string>("AUTH_CD") == null) ? "0" : item.Field<string>("AUTH_CD"));
                                                    export.setCellStyle(null, null, false);
                                                }
                                            }
                                        }
                                        // This closes the office block. The extra increment,
                                        // together with the one at the start of the next block,
                                        // produces the single blank separator row.
                                        rowNumDS++;
                                    }
                                }
                            }

                        }
                    }
                }
                else
                {
                    // The no-data path only writes headings. When "ALL" is requested, nothing is
                    // written below the title rows, and the file is still saved with just those
                    // rows.
                    if (!StringUtil.equalsIgnoreCase(application, "ALL"))
                    {
                        // Here grouping starts at UserType, because only one application was
                        // requested. Unlike the data path, a null user type is kept and shown as
                        // an empty label.
                        var UserTypeSec = ds.Tables["Summary_Int_Ext_user"].AsEnumerable().GroupBy(a => a.Field<string>("UserType")).OrderBy(b => b.Key);
                        // The grouping keys come from the table rows even though no record values
                        // are written. A table with no rows therefore writes nothing below the
                        // titles in this path either.
                        foreach (var row1 in UserTypeSec)
                        {
                            // Offices are used here only for their keys. The records inside each
                            // office group are never read.
                            var OfficeIDGroup1 = row1.AsEnumerable().GroupBy(a => a.Field<string>("OFFICE_ID")).OrderBy(b => b.Key);
                            var OfficeUserType = (row1.Key == null) ? string.Empty : row1.Key;
                            // Each user type gets one new row for its label. The office label and
                            // the application label are written onto rows that are reached through
                            // rowNumDS as it stands.
                            rowNumDS++;

                            // The user type label uses the same columns and fonts as in the data
                            // path: the caption right aligned in column 0, the bold value in
                            // column 1.
                            afterFilterRow = export.getCell(rowNumDS, 0);
                            export.setCellValue((AppResources.lblUserType + ": ").ToUpper());
                            export.setCellStyle(formHeaderNames, formRightCellFormat, true);
                            afterFilterRow = export.getCell(rowNumDS, 1);
                            export.setCellValue(OfficeUserType);
                            export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                            // Every office of this user type is visited in sorted order, and each
                            // writes its office and application captions before any column header
                            // row.
                            foreach (var row2 in OfficeIDGroup1)
                            {
                                // A null OFFICE_ID is shown as an empty cell instead of being
                                // skipped.
                                String OfficeID = (row2.Key == null) ? string.Empty : row2.Key;
                                // The office caption and id use columns 4 and 5, the same columns
                                // as the data path heading.
                                afterFilterRow = export.getCell(rowNumDS, 4);
                                export.setCellValue((AppResources.lblOfficeId + AppResources.lblcolon).ToUpper());
                                export.setCellStyle(formHeaderNames, formRightCellFormat, true);
                                afterFilterRow = export.getCell(rowNumDS, 5);
                                export.setCellValue(OfficeID);
                                export.setCellStyle(formLabelName, formLeftCellFormat, true);

                                // The application caption is written for every office, but the
                                // value in column 9 comes from whichever code branch matches next.
                                // An unmatched code leaves the caption with no value beside it.
                                afterFilterRow = export.getCell(rowNumDS, 8);
                                export.setCellValue((AppResources.lblApplicationType + AppResources.lblcolon).ToUpper());
                                export.setCellStyle(formHeaderNames, formRightCellFormat, true);

                                // The application codes E, I, F, P and T each choose a heading and
                                // a layout of column headers. Any other code gets the user type
                                // and office labels but no column header row, and rowNumDS does
                                // not move.
                                if (StringUtil.equalsIgnoreCase(application, "E"))
                                {
                                    // For E the label is the uppercased enterprise title, whereas
                                    // the data path prints the raw AppType text for the enterprise
                                    // layout.
                                    afterFilterRow = export.getCell(rowNumDS, 9);
                                    export.setCellValue(AppResources.lblDefaultTitleEnterprise.ToUpper());
                                    export.setCellStyle(formLabelName, formLeftCellFormat, true);

                                    // The column headers go on the row below the heading row. This
                                    // is the only place in this path where rowNumDS moves for each
                                    // office.
                                    rowNumDS++;
                                    afterFilterRow = export.getCell(rowNumDS, 0);
                                    export.setCellValue(AppResources.lblUserName.ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 1);
                                    export.setCellValue(AppResources.lblActivities.ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 2);
                                    export.setCellValue((AppResources.lblCustomer + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 3);
                                    export.setCellValue((AppResources.hdrCancelPayment).ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 4);
                                    export.setCellValue((AppResources.lblSignons).ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 5);
                                    export.setCellValue((AppResources.lblPayment).ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                }
                                else if (StringUtil.equalsIgnoreCase(application, "I"))
                                {
                                    afterFilterRow = export.getCell(rowNumDS, 9);
                                    export.setCellValue(("IRP").ToUpper());
                                    export.setCellStyle(formLabelName, formLeftCellFormat, true);

                                    rowNumDS++;
                                    afterFilterRow = export.getCell(rowNumDS, 0);
                                    export.setCellValue(AppResources.lblUserName.ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 1);
                                    export.setCellValue(AppResources.lblActivities.ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 2);
                                    export.setCellValue((AppResources.hdrAccount + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 3);
                                    export.setCellValue((AppResources.lblFleet + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 4);
                                    export.setCellValue((AppResources.lblSupplement + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 5);
                                    export.setCellValue((AppResources.lblvehicle + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 6);
                                    export.setCellValue((AppResources.lblInvoice + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 7);
                                    export.setCellValue((AppResources.lblPostPayment).ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                }
                                else if (StringUtil.equalsIgnoreCase(application, "F"))
                                {
                                    // For F the label is the literal IFTA with no ToUpper. The
                                    // header is the same eleven-column IFTA layout used in the
                                    // data path.
                                    afterFilterRow = export.getCell(rowNumDS, 9);
                                    export.setCellValue(("IFTA"));
                                    export.setCellStyle(formLabelName, formLeftCellFormat, true);

                                    rowNumDS++;
                                    afterFilterRow = export.getCell(rowNumDS, 0);
                                    export.setCellValue(AppResources.lblUserName.ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 1);
                                    export.setCellValue(AppResources.lblActivities.ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 2);
                                    export.setCellValue((AppResources.hdrAccount + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 3);
                                    export.setCellValue((AppResources.lblLicense + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 4);
                                    export.setCellValue((AppResources.lblSupplement + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 5);
                                    export.setCellValue((AppResources.hdrTaxReturn + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 6);
                                    export.setCellValue(("Amendments").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 7);
                                    export.setCellValue((AppResources.lblCorrection + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 8);
                                    export.setCellValue((AppResources.hdrAudit2 + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 9);
                                    export.setCellValue((AppResources.lblInvoice + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 10);
                                    export.setCellValue((AppResources.lblPostPayment).ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                }
                                else if (StringUtil.equalsIgnoreCase(application, "P"))
                                {
                                    // For P both the label and the column 3 heading come from
                                    // lblPermits. This header has six columns and no supplements
                                    // column, one fewer than the Permits header in the data path.
                                    afterFilterRow = export.getCell(rowNumDS, 9);
                                    export.setCellValue((AppResources.lblPermits).ToUpper());
                                    export.setCellStyle(formLabelName, formLeftCellFormat, true);

                                    rowNumDS++;
                                    afterFilterRow = export.getCell(rowNumDS, 0);
                                    export.setCellValue(AppResources.lblUserName.ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 1);
                                    export.setCellValue(AppResources.lblActivities.ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 2);
                                    export.setCellValue((AppResources.hdrAccount + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 3);
                                    export.setCellValue((AppResources.lblPermits).ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 4);
                                    export.setCellValue((AppResources.lblInvoice + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 5);
                                    export.setCellValue((AppResources.lblPostPayment).ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                }
                                else if (StringUtil.equalsIgnoreCase(application, "T"))
                                {
                                    // For T the label is the uppercased fuel tax title. Its
                                    // locations heading appends s to lblLocation, whereas the data
                                    // path uses the lblLocations resource.
                                    afterFilterRow = export.getCell(rowNumDS, 9);
                                    export.setCellValue((AppResources.lblDefaultTitleFuelTax).ToUpper());
                                    export.setCellStyle(formLabelName, formLeftCellFormat, true);

                                    rowNumDS++;
                                    afterFilterRow = export.getCell(rowNumDS, 0);
                                    export.setCellValue(AppResources.lblUserName.ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 1);
                                    export.setCellValue(AppResources.lblActivities.ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 2);
                                    export.setCellValue((AppResources.hdrAccount + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 3);
                                    export.setCellValue((AppResources.lblLocation + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 5);
                                    export.setCellValue((AppResources.hdrTaxReturn + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 6);
                                    export.setCellValue(("Amendments").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 7);
                                    export.setCellValue((AppResources.lblCorrection + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 8);
                                    export.setCellValue((AppResources.lblInvoice + "s").ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                    afterFilterRow = export.getCell(rowNumDS, 9);
                                    export.setCellValue((AppResources.lblPostPayment).ToUpper());
                                    export.setCellStyle(formHeaderNames, formLeftCellFormat, true);
                                }
                            }
                        }
                    }

                }

                // The file is saved only after every row has been written. An exception at any
                // point before this means nothing is saved for this call.
                export.saveFile(fileName);
            }
            catch (Exception ex)
            {
                // Every exception from the try block is logged at fatal level before it is
                // rethrown, so the original failure is recorded even when a caller catches the
                // wrapper.
                logger.fatal(@"Exception in EntGenerateReport.gererateExcelDailySummaryReport():" + ex);
                // The wrapping exception keeps the original as its inner exception, and the log
                // line above records its full text.
                throw new Exception(@"Exception in EntGenerateReport.gererateExcelDailySummaryReport():" + ex.Message, ex);
            }

            // This is reached only when saveFile returned without throwing, so the debug line
            // marks a file that was written.
            logger.debug(@"Ending EntGenerateReport.gererateExcelDailySummaryReport()");
            // The name returned is the one built before the try block and passed unchanged to
            // saveFile.
            return fileName;
        }
        #endregion
    }
}
