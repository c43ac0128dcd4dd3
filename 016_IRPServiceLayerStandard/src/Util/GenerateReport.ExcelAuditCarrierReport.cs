/*
 * Builds a one-sheet Excel listing of apportioned vehicles per fleet from a DataSet and returns
 * the name of the saved file. It writes a fixed banner first. When FleetInfo has rows and
 * grandTotal is positive, it then walks the fleet rows grouped and ordered by FleetExpDt, joins
 * each one by Key1 to AccountInfo, JurInfo, VehicleInfo and TotalInfo, and joins each vehicle by
 * Key1 and Key2 to SuppInfo. Otherwise it writes the same labels with no values as an empty
 * template. A single rowIdx counter carries the current row through every section, so each block's
 * position depends on how many rows the blocks before it used.
 */
using Ionic.Zip;
using NPOI.SS.Formula.Functions;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Newtonsoft.Json;
using System;
using System.Data;
using System.IO.Compression;
using System.Linq;
using Unity;
using Utility.Standard;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static ExcelUtility.Excel.BaseExcelFileUtility;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Util
{
   public partial class GenerateReport
    {

        #region Audit AuditCarrierAPPointedVehiclesReports
        /// <summary>
        /// Returns the output file name, but the workbook is saved there only when every step
        /// succeeds, because any exception is logged and rethrown before saveFile runs. ds must
        /// hold FleetInfo for data output. VehicleInfo, AccountInfo, JurInfo, SuppInfo and
        /// TotalInfo are read only inside the data branch. grandTotal both gates that branch and is
        /// printed as the grand total. userId may be null; an empty string is then used when
        /// building the file name.
        /// </summary>
        private String generateExcelAuditCarrierReport(DataSet ds, String pdfFileWithPath, int grandTotal,String userId)
        {
            logger.debug("Entering GenerateReport.generateExcelAuditCarrierReport()");
            AppErrors errors = new AppErrors();
            String outFile = String.Empty;
            // The file name is computed before the try block, so a failure here propagates
            // unwrapped and is not logged by the catch below.
            outFile = appUtil.getReportFileName(pdfFileWithPath, CredentialFileSuffix.XLS, userId != null ? userId : String.Empty);
            
            try
            {
                // The same resource string is passed to the constructor and to InitializeSheet.
                // Every later write goes into this one sheet through this one object.
                ExcelFileUtility excelFile = new ExcelFileUtility(AppResources.hdrAuditApportionedVehListng);
                excelFile.InitializeSheet(AppResources.hdrAuditApportionedVehListng, true);

                //Set Alignment for Cells
                CustomCellFormat cellFormatLeft = new CustomCellFormat();
                // Three alignment formats are reused for every cell: left for data values, right
                // for most labels and for the price column, and center for the merged banner rows.
                // Only the center format sets DataFormat explicitly.
                cellFormatLeft.HAlignment = HAlign.Left;
                cellFormatLeft.VAlignment = VAlign.Center;
                CustomCellFormat cellFormatRight = new CustomCellFormat();
                cellFormatRight.HAlignment = HAlign.Right;
                cellFormatRight.VAlignment = VAlign.Center;
                CustomCellFormat cellFormatCenter = new CustomCellFormat();
                cellFormatCenter.HAlignment = HAlign.Center;
                cellFormatCenter.VAlignment = VAlign.Center;
                cellFormatCenter.DataFormat = CellDataFormat.NONE;
                //Set fonts
                CustomFont boldFont = new CustomFont();
                // The bold and regular fonts share Arial at size 10 and differ only in weight.
                // Bold marks labels and column headers, and regular marks data values.
                boldFont.Bold = true;
                boldFont.FontName = "Arial";
                boldFont.FontSize = 10;

                CustomFont regularFont = new CustomFont();
                regularFont.Bold = false;
                regularFont.FontName = "Arial";
                regularFont.FontSize = 10;

                // Only bold and size 11 are set on this font, whatever its name. It styles the
                // banner lines, the report title and the year and grand total rows.
                CustomFont boldUnderlineFont = new CustomFont();
                boldUnderlineFont.Bold = true;
                boldUnderlineFont.FontName = "Arial";
                boldUnderlineFont.FontSize = 11;



                // Widths are set for columns 0 through 13. These are the same fourteen columns
                // spanned by the merged banner rows and filled by each vehicle row. The width
                // units are whatever ExcelFileUtility.setColumnWidth expects.
                excelFile.setColumnWidth(0, 20);
                excelFile.setColumnWidth(1, 15);
                excelFile.setColumnWidth(2, 15);
                excelFile.setColumnWidth(3, 20);
                excelFile.setColumnWidth(4, 15);
                excelFile.setColumnWidth(5, 20);
                excelFile.setColumnWidth(6, 15);
                excelFile.setColumnWidth(7, 25);
                excelFile.setColumnWidth(8, 20);
                excelFile.setColumnWidth(9, 15);
                excelFile.setColumnWidth(10, 15);
                excelFile.setColumnWidth(11, 15);
                excelFile.setColumnWidth(12, 20);
                excelFile.setColumnWidth(13, 20);

                // rowIdx is the only layout state, and every section advances it, so inserting or
                // removing a row anywhere shifts everything below it. The date line sits at row
                // index 1, with its label in column 12 and its value in column 13.
                int rowIdx = 1;
                int colIdx = 0;
                // getCell selects the target cell, and the setCellValue and setCellStyle calls
                // that follow act on that cell. Each getCell, value, style sequence must therefore
                // stay in this order, and a value written before its getCell would land in the
                // previously selected cell.
                excelFile.getCell(rowIdx, 12);
                // The label is the date and colon resources joined, trimmed and uppercased. For
                // example, "Date" and ": " become "DATE:".
                excelFile.setCellValue((AppResources.lblDate + AppResources.lblcolon).Trim().ToUpper());
                excelFile.setCellStyle(boldFont, cellFormatRight);
                excelFile.getCell(rowIdx, 13);
                // DateTime.Now is the local time of the machine generating the report, formatted
                // by StringUtil.DateToString.
                excelFile.setCellValue(StringUtil.DateToString(DateTime.Now));
                excelFile.setCellStyle(regularFont, cellFormatLeft);

                // Skipping a row leaves index 2 blank. The four banner lines then occupy indices 3
                // to 6.
                rowIdx =rowIdx + 2;

                excelFile.getCell(rowIdx, 0);
                excelFile.setCellValue(AppResources.lblsynevel);
                // Each banner line is merged across columns 0 to 13 and centered, so it spans the
                // full table width.
                CellRangeAddress mergedCellRange = excelFile.mergeCell(rowIdx, 0, rowIdx, 13);
                excelFile.setCellStyleToMergedCell(mergedCellRange, boldUnderlineFont, cellFormatCenter);

                // The next three banner lines are literal text rather than resources, and each
                // gets its own merge and style, like the first.
                rowIdx++;
                excelFile.getCell(rowIdx, 0);
                excelFile.setCellValue("AUDIT SERVICES");
                mergedCellRange = excelFile.mergeCell(rowIdx, 0, rowIdx, 13);
                excelFile.setCellStyleToMergedCell(mergedCellRange, boldUnderlineFont, cellFormatCenter);

                rowIdx++;
                excelFile.getCell(rowIdx, 0);
                excelFile.setCellValue("PO BOX 1000, SAMPLETOWN ST 00000-0000");
                mergedCellRange = excelFile.mergeCell(rowIdx, 0, rowIdx, 13);
                excelFile.setCellStyleToMergedCell(mergedCellRange, boldUnderlineFont, cellFormatCenter);

                rowIdx++;
                excelFile.getCell(rowIdx, 0);
                excelFile.setCellValue("TEL: (555) 010-0100, FAX: (555) 010-0101");
                mergedCellRange = excelFile.mergeCell(rowIdx, 0, rowIdx, 13);
                excelFile.setCellStyleToMergedCell(mergedCellRange, boldUnderlineFont, cellFormatCenter);
                // Another blank row at index 7 comes before the report title at index 8.
                rowIdx = rowIdx+2;

                excelFile.getCell(rowIdx, 0);
                excelFile.setCellValue(AppResources.hdrAuditApportionedVehListng);
                mergedCellRange = excelFile.mergeCell(rowIdx, 0, rowIdx, 13);
                excelFile.setCellStyleToMergedCell(mergedCellRange, boldUnderlineFont, cellFormatCenter);
                // After this increment rowIdx is 9. Both branches increment again before writing,
                // so their first line lands at index 10 and index 9 stays blank.
                rowIdx++;
               
                // The data branch needs the FleetInfo table to exist (the DataTableCollection
                // indexer yields null for an unknown name), to have rows, and grandTotal to be
                // above zero. A grandTotal of zero or less produces the empty template even when
                // fleet rows exist.
                if (ds.Tables["FleetInfo"] != null && ds.Tables["FleetInfo"].Rows.Count > 0 && grandTotal>0)
                {

                    // Fleet rows are grouped by FleetExpDt, and the groups are sorted by the text
                    // of that string rather than as dates, so the result is chronological only if
                    // the stored format sorts that way. Within a group, rows keep their table
                    // order.
                    var test = ds.Tables["FleetInfo"].AsEnumerable()
                            .GroupBy(fleet => fleet.Field<string>("FleetExpDt"))
                            .OrderBy(group => group.Key)
                            .ToList();

                    // The outer loop walks the sorted groups and the inner loop each fleet row of
                    // a group. One group can therefore produce several fleet blocks that share the
                    // same end date.
                    foreach (var fleetGroup in test)
                    {
                        foreach (var fleetRow in fleetGroup)
                        {
                            bool result = false;

                            // VehicleInfo must be present whenever the data branch runs, since its
                            // Rows are read without a null check. The scan compares Key1 text
                            // ignoring case and does not stop at the first match. result ends true
                            // if any row matched.
                            foreach (DataRow row in ds.Tables["VehicleInfo"].Rows)
                            {
                                if (StringUtil.equalsIgnoreCase(row["Key1"].ToString(), fleetRow["Key1"].ToString()))
                                {
                                    result = true;
                                }
                            }
                            
                            // Fleets with no matching vehicle write nothing at all, not even their
                            // account lines. They also leave rowIdx unchanged, so the next fleet's
                            // block follows directly.
                            if (result == true)
                            {
                                DataTable infoTable = ds.Tables["VehicleInfo"];

                                // Both lookups take the first matching row, or null when none
                                // matches. The writes below call Field on the results without a
                                // null check. Each fleet that has vehicles therefore needs an
                                // AccountInfo row and a JurInfo row with its Key1, and a missing
                                // one throws into the catch below.
                                DataRow accountInfo = ds.Tables["AccountInfo"].Select("Key1 = " + fleetRow["Key1"] + "").FirstOrDefault();
                                DataRow jurInfo = ds.Tables["JurInfo"].Select("Key1 = " + fleetRow["Key1"] + "").FirstOrDefault();
                                // Each fleet block starts one row below the previous block's year
                                // total, or at index 10 for the first block. Labels sit in columns
                                // 0 and 4, bold and right-aligned. Values sit in merged column
                                // pairs 1–2 and 5–6, which leaves column 3 empty as a gap.
                                rowIdx++;
                                excelFile.getCell(rowIdx, 0);
                                excelFile.setCellValue(AppResources.lblAccountNumber + AppResources.lblcolon);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                               
                                excelFile.getCell(rowIdx, 1);
                                // Each value is passed as a string, and a null from Field (which
                                // is what Field<string> gives for DBNull) is replaced by an empty
                                // string. A blank database value therefore shows as an empty cell.
                                excelFile.setCellValue(accountInfo.Field<string>("AccountInfoCan") == null ? String.Empty : accountInfo.Field<string>("AccountInfoCan"));
                                mergedCellRange = excelFile.mergeCell(rowIdx, 1, rowIdx, 2);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);
                                excelFile.getCell(rowIdx, 4);
                                excelFile.setCellValue(AppResources.lblFleetNumber + AppResources.lblcolon);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                               
                                excelFile.getCell(rowIdx, 5);
                                // The fleet number, registration year, contact, phone, dates,
                                // status, type and commodity class come from the fleet row itself.
                                // The account number, legal name and addresses come from the
                                // matched AccountInfo row.
                                excelFile.setCellValue(fleetRow.Field<string>("FleetNo") == null ? String.Empty : fleetRow.Field<string>("FleetNo"));
                                mergedCellRange = excelFile.mergeCell(rowIdx, 5, rowIdx, 6);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);

                                // For a block starting at index r, this line is r+1: legal name on
                                // the left and registration year on the right.
                                rowIdx++;
                                excelFile.getCell(rowIdx, 0);
                                excelFile.setCellValue(AppResources.lblLegalName + AppResources.lblcolon);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                                excelFile.getCell(rowIdx, 1);
                                excelFile.setCellValue(accountInfo.Field<string>("Name1") == null ? String.Empty : accountInfo.Field<string>("Name1"));
                                mergedCellRange = excelFile.mergeCell(rowIdx, 1, rowIdx, 2);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);
                                excelFile.getCell(rowIdx, 4);
                                excelFile.setCellValue(AppResources.lblRegistrationYear + AppResources.lblcolon);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                              
                                excelFile.getCell(rowIdx, 5);
                                excelFile.setCellValue(fleetRow.Field<string>("RegYear") == null ? String.Empty : fleetRow.Field<string>("RegYear"));
                                mergedCellRange = excelFile.mergeCell(rowIdx, 5, rowIdx, 6);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);

                                // Line r+2 holds the contact name and the phone number.
                                rowIdx++;
                                excelFile.getCell(rowIdx, 0);
                                excelFile.setCellValue(AppResources.lblContactName + AppResources.lblcolon);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                                excelFile.getCell(rowIdx, 1);
                                excelFile.setCellValue(fleetRow.Field<string>("contactName")==null? String.Empty : fleetRow.Field<string>("contactName"));
                                mergedCellRange = excelFile.mergeCell(rowIdx, 1, rowIdx, 2);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);
                                excelFile.getCell(rowIdx, 4);
                                excelFile.setCellValue(AppResources.lblPhoneNo);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                                excelFile.getCell(rowIdx, 5);
                                excelFile.setCellValue(fleetRow.Field<string>("PhoneNumber") == null ? String.Empty : fleetRow.Field<string>("PhoneNumber"));
                                mergedCellRange = excelFile.mergeCell(rowIdx, 5, rowIdx, 6);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);

                                // Line r+3 holds the first physical and mailing address lines, and
                                // r+4 holds the second lines.
                                rowIdx++;
                                excelFile.getCell(rowIdx, 0);
                                excelFile.setCellValue(AppResources.lblPhysicalAddress + AppResources.lblcolon);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                                excelFile.getCell(rowIdx, 1);
                                excelFile.setCellValue(accountInfo.Field<string>("PhAddr1")==null ? String.Empty : accountInfo.Field<string>("PhAddr1"));
                                mergedCellRange = excelFile.mergeCell(rowIdx, 1, rowIdx, 2);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);
                                // The second address lines are written at rowIdx + 1 without
                                // moving rowIdx. The += 2 below then steps past both address rows,
                                // so the registration dates land at r+5.
                                excelFile.getCell(rowIdx+1, 1);
                                excelFile.setCellValue(accountInfo.Field<string>("PhAddr2")==null ? String.Empty : accountInfo.Field<string>("PhAddr2"));
                                mergedCellRange = excelFile.mergeCell(rowIdx+1, 1, rowIdx+1, 2);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);
                                excelFile.getCell(rowIdx, 4);
                                excelFile.setCellValue(AppResources.lblMailingAddress);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                                excelFile.getCell(rowIdx, 5);
                                excelFile.setCellValue(accountInfo.Field<string>("MailingAddr1")==null ? String.Empty : accountInfo.Field<string>("MailingAddr1"));
                                mergedCellRange = excelFile.mergeCell(rowIdx, 5, rowIdx, 6);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);
                                excelFile.getCell(rowIdx+1, 5);
                                excelFile.setCellValue(accountInfo.Field<string>("MailingAddr2")==null ? String.Empty : accountInfo.Field<string>("MailingAddr2"));
                                mergedCellRange = excelFile.mergeCell(rowIdx+1, 5, rowIdx+1, 6);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);

                                rowIdx=rowIdx+2;
                                excelFile.getCell(rowIdx , 0);
                                // These two labels are literal text rather than resources, and the
                                // same text is repeated in the empty template below.
                                excelFile.setCellValue("Regidtration Start Date"+AppResources.lblcolon);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                                excelFile.getCell(rowIdx, 1);
                                excelFile.setCellValue(fleetRow.Field<string>("FleetEffDt")==null ? String.Empty : fleetRow.Field<string>("FleetEffDt"));
                                mergedCellRange = excelFile.mergeCell(rowIdx, 1, rowIdx, 2);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);
                                excelFile.getCell(rowIdx, 4);
                                excelFile.setCellValue("Registration End Date" + AppResources.lblcolon);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                                
                                excelFile.getCell(rowIdx, 5);
                                // The end date shown is the group key. It equals this row's
                                // FleetExpDt, because the rows were grouped by that field.
                                excelFile.setCellValue(fleetGroup.Key);
                                mergedCellRange = excelFile.mergeCell(rowIdx, 5, rowIdx, 6);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);

                                // Line r+6 holds the fleet status and fleet type.
                                rowIdx++;
                                excelFile.getCell(rowIdx, 0);
                                excelFile.setCellValue(AppResources.lblFleetStatus + AppResources.lblcolon);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                                excelFile.getCell(rowIdx, 1);
                                excelFile.setCellValue(fleetRow.Field<string>("FleetStatus") == null ? String.Empty : fleetRow.Field<string>("FleetStatus"));
                                mergedCellRange = excelFile.mergeCell(rowIdx, 1, rowIdx, 2);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);
                                excelFile.getCell(rowIdx, 4);
                                excelFile.setCellValue(AppResources.lblFleetType + AppResources.lblcolon);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                                excelFile.getCell(rowIdx, 5);
                                excelFile.setCellValue(fleetRow.Field<string>("FleetType") == null ? String.Empty : fleetRow.Field<string>("FleetType"));
                                mergedCellRange = excelFile.mergeCell(rowIdx, 5, rowIdx, 6);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);

                                // Line r+7 holds the distance dates. They are the only fields read
                                // from the JurInfo row.
                                rowIdx++;
                                excelFile.getCell(rowIdx, 0);
                                excelFile.setCellValue(AppResources.lblDistanceStartDate + AppResources.lblcolon);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                                excelFile.getCell(rowIdx, 1);
                                excelFile.setCellValue(jurInfo.Field<string>("MileageStartDate")==null ? String.Empty : jurInfo.Field<string>("MileageStartDate"));
                                mergedCellRange = excelFile.mergeCell(rowIdx, 1, rowIdx, 2);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);
                                excelFile.getCell(rowIdx, 4);
                                excelFile.setCellValue(AppResources.lblDistanceEndDate+AppResources.lblcolon);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                                excelFile.getCell(rowIdx, 5);
                                excelFile.setCellValue(jurInfo.Field<string>("MileageEndDate")==null?String.Empty:jurInfo.Field<string>("MileageEndDate"));
                                mergedCellRange = excelFile.mergeCell(rowIdx, 5, rowIdx, 6);
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);

                                // Line r+8 holds the commodity class on the left only. Nothing is
                                // written in columns 4 to 6 of this row.
                                rowIdx++;
                                excelFile.getCell(rowIdx, 0);
                                excelFile.setCellValue(AppResources.lblCommodityClass + AppResources.lblcolon);
                                excelFile.setCellStyle(boldFont, cellFormatRight);
                                excelFile.getCell(rowIdx, 1);
                                excelFile.setCellValue(fleetRow.Field<string>("CommodityClass") == null ? String.Empty : fleetRow.Field<string>("CommodityClass"));
                                mergedCellRange = excelFile.mergeCell(rowIdx, 1, rowIdx, 2);
                                
                                excelFile.setCellStyleToMergedCell(mergedCellRange, regularFont, cellFormatLeft);

                                rowIdx++;
                                // The vehicle column header row sits at r+9. Columns 0 and 13 get
                                // explicit styles. The columns between use the three-argument
                                // setCellStyle with nulls, whose resulting style is decided inside
                                // ExcelFileUtility.
                                excelFile.getCell(rowIdx, 0);
                                excelFile.setCellValue(AppResources.lblUnitNo);
                                excelFile.setCellStyle(boldFont,cellFormatLeft);
                                excelFile.getCell(rowIdx, 1);
                                excelFile.setCellValue(AppResources.lblSuppDate);
                                excelFile.setCellStyle(null, null, false);
                                excelFile.getCell(rowIdx, 2);
                                excelFile.setCellValue(AppResources.lblSuppType);
                                excelFile.setCellStyle(null, null, false);
                                excelFile.getCell(rowIdx, 3);
                                excelFile.setCellValue(AppResources.lblServiceType);
                                excelFile.setCellStyle(null, null, false);
                                excelFile.getCell(rowIdx, 4);
                                excelFile.setCellValue(AppResources.lblSuppNo);
                                excelFile.setCellStyle(null, null, false);
                                excelFile.getCell(rowIdx, 5);
                                excelFile.setCellValue(AppResources.lblPurchaseDate);
                                excelFile.setCellStyle(null, null, false);
                                excelFile.getCell(rowIdx, 6);
                                excelFile.setCellValue(AppResources.lblVehicleYear);
                                excelFile.setCellStyle(null, null, false);
                                excelFile.getCell(rowIdx, 7);
                                excelFile.setCellValue(AppResources.lblVin);
                                excelFile.setCellStyle(null, null, false);
                                excelFile.getCell(rowIdx, 8);
                                excelFile.setCellValue(AppResources.lblvehicleStats);
                                excelFile.setCellStyle(null, null, false);
                                excelFile.getCell(rowIdx, 9);
                                excelFile.setCellValue(AppResources.lblBodyStyle);
                                excelFile.setCellStyle(null, null, false);
                                excelFile.getCell(rowIdx, 10);
                                excelFile.setCellValue(AppResources.lblMake);
                                excelFile.setCellStyle(null, null, false);
                                excelFile.getCell(rowIdx, 11);
                                excelFile.setCellValue(AppResources.lblPlateNumber);
                                excelFile.setCellStyle(null, null, false);
                                excelFile.getCell(rowIdx, 12);
                                excelFile.setCellValue(AppResources.lblVehWgt);
                                excelFile.setCellStyle(null, null, false);
                                excelFile.getCell(rowIdx, 13);
                                excelFile.setCellValue(AppResources.lblPurchasePrice);
                                // The purchase price header and values are right-aligned, unlike
                                // every other vehicle column.
                                excelFile.setCellStyle(boldFont, cellFormatRight);

                                // CopyToDataTable throws InvalidOperationException when the
                                // selection is empty. This fleet therefore needs at least one
                                // VehicleInfo row that this filter expression matches, not only
                                // one that passed the case-insensitive scan above.
                                DataTable tableG = infoTable.Select("Key1 = " + fleetRow["Key1"] + "").CopyToDataTable();

                                if (tableG != null  && tableG.Rows.Count > 0)
                                {

                                    // Vehicle rows follow the header, one per row, in the order
                                    // Select returns them. With three vehicles in a block starting
                                    // at r, they fill r+10 to r+12.
                                    foreach (DataRow table in tableG.Rows)
                                    {
                                        // Each vehicle needs a SuppInfo row that matches both Key1
                                        // and Key2. Columns 1 to 4 read from that row directly, so
                                        // a missing match throws.
                                        DataRow suppInfo = ds.Tables["SuppInfo"].Select("Key1 = " + table["Key1"] + " and Key2 = " + table["Key2"] + "").FirstOrDefault();

                                        rowIdx++;
                                        excelFile.getCell(rowIdx, 0);
                                        // Columns 0 and 5 to 13 come from the vehicle row, and
                                        // columns 1 to 4 come from SuppInfo. Every value,
                                        // including year, weight and price, is passed to
                                        // setCellValue as a string.
                                        excelFile.setCellValue(table.Field<string>("UnitNo") == null ? String.Empty : table.Field<string>("UnitNo"));
                                        excelFile.setCellStyle(regularFont, cellFormatLeft);
                                        excelFile.getCell(rowIdx, 1);
                                        excelFile.setCellValue(suppInfo.Field<string>("OrgFillDate")==null ? String.Empty : suppInfo.Field<string>("OrgFillDate"));
                                        excelFile.setCellStyle(null, null, false);
                                        excelFile.getCell(rowIdx, 2);
                                        excelFile.setCellValue(suppInfo.Field<string>("Act")==null?String.Empty : suppInfo.Field<string>("Act"));
                                        excelFile.setCellStyle(null, null, false);
                                        excelFile.getCell(rowIdx, 3);
                                        excelFile.setCellValue(suppInfo.Field<string>("SuppType")==null ? String.Empty : suppInfo.Field<string>("SuppType"));
                                        excelFile.setCellStyle(null, null, false);
                                        excelFile.getCell(rowIdx, 4);
                                        excelFile.setCellValue(suppInfo.Field<string>("SuppNo")==null ? String.Empty : suppInfo.Field<string>("SuppNo"));
                                        excelFile.setCellStyle(null, null, false);
                                        excelFile.getCell(rowIdx, 5);
                                        excelFile.setCellValue(table.Field<string>("PurchaseDate")==null ? String.Empty : table.Field<string>("PurchaseDate"));
                                        excelFile.setCellStyle(null, null, false);
                                        excelFile.getCell(rowIdx, 6);
                                        excelFile.setCellValue(table.Field<string>("ModelYear")==null ? String.Empty : table.Field<string>("ModelYear"));
                                        excelFile.setCellStyle(null, null, false);
                                        excelFile.getCell(rowIdx, 7);
                                        excelFile.setCellValue(table.Field<string>("Vin") == null ? String.Empty : table.Field<string>("Vin"));
                                        excelFile.setCellStyle(null, null, false);
                                        excelFile.getCell(rowIdx, 8);
                                        excelFile.setCellValue(table.Field<string>("VehicleStatus")==null ? String.Empty : table.Field<string>("VehicleStatus"));
                                        excelFile.setCellStyle(null, null, false);
                                        excelFile.getCell(rowIdx, 9);
                                        excelFile.setCellValue(table.Field<string>("BodyStyle")==null ? String.Empty : table.Field<string>("BodyStyle"));
                                        excelFile.setCellStyle(null, null, false);
                                        excelFile.getCell(rowIdx, 10);
                                        excelFile.setCellValue(table.Field<string>("VehMake")==null ? String.Empty : table.Field<string>("VehMake"));
                                        excelFile.setCellStyle(null, null, false);
                                        excelFile.getCell(rowIdx, 11);
                                        excelFile.setCellValue(table.Field<string>("PlateNo")==null ? String.Empty : table.Field<string>("PlateNo"));
                                        excelFile.setCellStyle(null, null, false);
                                        excelFile.getCell(rowIdx, 12);
                                        excelFile.setCellValue(table.Field<string>("GrossVehWeight")==null ? String.Empty : table.Field<string>("GrossVehWeight"));
                                        excelFile.setCellStyle(null, null, false);
                                        excelFile.getCell(rowIdx, 13);
                                        excelFile.setCellValue(table.Field<string>("PurchasePrice")==null ? String.Empty : table.Field<string>("PurchasePrice"));
                                        excelFile.setCellStyle(regularFont, cellFormatRight);

                                    }
                                    // This extra increment leaves one blank row after the last
                                    // vehicle. Continuing the three-vehicle example, rowIdx moves
                                    // from r+12 to r+13, and the year total below lands at r+14.
                                    rowIdx++;
                                }

                                // TotalYear comes from the TotalInfo row for this fleet's Key1.
                                // Like the other lookups, that row must exist, or the Field call
                                // below throws.
                                DataRow totalInfoJurisdiction = ds.Tables["TotalInfo"].Select("Key1 = " + fleetRow["Key1"] + "").FirstOrDefault();

                                rowIdx++;
                                excelFile.getCell(rowIdx, 11);
                                // The year total label sits in column 11 and its value in column
                                // 12, both in the larger bold font, with no merge. The next fleet
                                // block starts on the row directly after it.
                                excelFile.setCellValue(AppResources.lblTotal+ " " + AppResources.lblYear + AppResources.lblcolon);
                                excelFile.setCellStyle(boldUnderlineFont, cellFormatRight);
                               
                                excelFile.getCell(rowIdx, 12);
                                // TotalYear is written as it is stored, with no number formatting,
                                // unlike the grand total below.
                                excelFile.setCellValue(totalInfoJurisdiction.Field<string>("TotalYear")==null ? String.Empty : totalInfoJurisdiction.Field<string>("TotalYear"));
                                excelFile.setCellStyle(boldUnderlineFont, cellFormatLeft);

                            }

                        }

                    }
                    // After all fleets, the grand total goes one row below the last year total. If
                    // every fleet was skipped for lack of vehicles, it lands at index 10, just
                    // past the blank row under the title.
                    rowIdx++;
                    excelFile.getCell(rowIdx, 11);
                    // The label is the grand and total resources joined by a space, followed by
                    // the colon resource.
                    excelFile.setCellValue(AppResources.lblGrand+" "+AppResources.lblTotal + AppResources.lblcolon);
                    excelFile.setCellStyle(boldUnderlineFont, cellFormatRight);
                    excelFile.getCell(rowIdx, 12);
                    // The custom format "###,###,###,###0" inserts group separators and always
                    // prints at least one digit. For example, 1234567 becomes "1,234,567" under a
                    // culture whose group separator is a comma.
                    excelFile.setCellValue(grandTotal == 0 ? String.Empty : grandTotal.ToString("###,###,###,###0"));
                    excelFile.setCellStyle(boldUnderlineFont, cellFormatLeft);
                    rowIdx=rowIdx+2;

                }
                else
                {
                    // This template branch writes the fleet-block labels with no values, merges or
                    // data rows, so the sheet still shows the report's shape when there is nothing
                    // to list. It starts at index 10, like the first fleet block.
                    rowIdx++;
                    excelFile.getCell(rowIdx, 0);
                    excelFile.setCellValue(AppResources.lblAccountNumber + AppResources.lblcolon);
                    excelFile.setCellStyle(boldFont, cellFormatRight);
                    // Unlike a data block, this template adds a customer name label in column 0
                    // and moves the fleet number label to column 4 of the same row. The labels
                    // below therefore sit one row lower than in a fleet block.
                    rowIdx++;
                    excelFile.getCell(rowIdx, 0);
                    excelFile.setCellValue(AppResources.lblCustomerName + AppResources.lblcolon);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 4);
                    excelFile.setCellValue(AppResources.lblFleetNumber + AppResources.lblcolon);
                    excelFile.setCellStyle(null, null, false);
                    rowIdx++;
                    excelFile.getCell(rowIdx, 0);
                    excelFile.setCellValue(AppResources.lblLegalName + AppResources.lblcolon);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 4);
                    excelFile.setCellValue(AppResources.lblPhoneNo);
                    excelFile.setCellStyle(null, null, false);
                    rowIdx++;
                    excelFile.getCell(rowIdx, 0);
                    excelFile.setCellValue(AppResources.lblPhysicalAddress + AppResources.lblcolon);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 4);
                    excelFile.setCellValue(AppResources.lblMailingAddress);
                    excelFile.setCellStyle(null, null, false);
                    // Same literal registration labels as in the data branch, so both layouts show
                    // identical wording.
                    rowIdx++;
                    excelFile.getCell(rowIdx, 0);
                    excelFile.setCellValue("Regidtration Start Date" + AppResources.lblcolon);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 4);
                    excelFile.setCellValue("Registration End Date" + AppResources.lblcolon);
                    excelFile.setCellStyle(null, null, false);
                    rowIdx++;
                    excelFile.getCell(rowIdx, 0);
                    excelFile.setCellValue(AppResources.lblFleetStatus + AppResources.lblcolon);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 4);
                    excelFile.setCellValue(AppResources.lblFleetType + AppResources.lblcolon);
                    excelFile.setCellStyle(null, null, false);
                    rowIdx++;
                    excelFile.getCell(rowIdx, 0);
                    excelFile.setCellValue(AppResources.lblDistanceStartDate + AppResources.lblcolon);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 4);
                    excelFile.setCellValue(AppResources.lblDistanceEndDate + AppResources.lblcolon);
                    excelFile.setCellStyle(null, null, false);
                    rowIdx++;
                    excelFile.getCell(rowIdx, 0);
                    excelFile.setCellValue(AppResources.lblCommodityClass + AppResources.lblcolon);
                    excelFile.setCellStyle(boldFont, cellFormatRight);
                    
                    // The vehicle header row repeats the data branch's header exactly, including
                    // the explicit styles on columns 0 and 13.
                    rowIdx++;
                    excelFile.getCell(rowIdx, 0);
                    excelFile.setCellValue(AppResources.lblUnitNo);
                    excelFile.setCellStyle(boldFont, cellFormatLeft);
                    excelFile.getCell(rowIdx, 1);
                    excelFile.setCellValue(AppResources.lblSuppDate);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 2);
                    excelFile.setCellValue(AppResources.lblSuppType);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 3);
                    excelFile.setCellValue(AppResources.lblServiceType);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 4);
                    excelFile.setCellValue(AppResources.lblSuppNo);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 5);
                    excelFile.setCellValue(AppResources.lblPurchaseDate);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 6);
                    excelFile.setCellValue(AppResources.lblVehicleYear);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 7);
                    excelFile.setCellValue(AppResources.lblVin);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 8);
                    excelFile.setCellValue(AppResources.lblvehicleStats);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 9);
                    excelFile.setCellValue(AppResources.lblBodyStyle);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 10);
                    excelFile.setCellValue(AppResources.lblMake);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 11);
                    excelFile.setCellValue(AppResources.lblPlateNumber);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 12);
                    excelFile.setCellValue(AppResources.lblVehWgt);
                    excelFile.setCellStyle(null, null, false);
                    excelFile.getCell(rowIdx, 13);
                    excelFile.setCellValue(AppResources.lblPurchasePrice);
                    excelFile.setCellStyle(boldFont, cellFormatRight);

                    // The year total and grand total labels follow on consecutive rows in column
                    // 11, without colons and without values.
                    rowIdx++;
                    excelFile.getCell(rowIdx, 11);
                    excelFile.setCellValue(AppResources.lblTotal + " " + AppResources.lblYear);
                    excelFile.setCellStyle(null, null, false);
                    rowIdx++;
                    excelFile.getCell(rowIdx, 11);
                    excelFile.setCellValue(AppResources.lblGrand + " " + AppResources.lblTotal);
                    excelFile.setCellStyle(null, null, false);



                }


                // Saving happens once, after every cell has been written. Nothing is written to
                // outFile if any earlier step throws.
                excelFile.saveFile(outFile);

            }
            catch (Exception e)
            {
                // The full exception text is logged at fatal level, then rethrown as a new
                // Exception carrying the message, with the original as its inner exception.
                // Callers see this method's name in the message, while the cause's stack trace
                // stays available through InnerException.
                logger.fatal("Exception in GenerateReport.generateExcelAuditCarrierReport():"+e);
                throw new Exception("Exception in GenerateReport.generateExcelAuditCarrierReport():" + e.Message, e);

            }
            // Reached only on success. The returned name is the one computed before the try block.
            logger.debug("Ending GenerateReport.generateExcelAuditCarrierReport()");
            return outFile; }
        #endregion

       }
}
