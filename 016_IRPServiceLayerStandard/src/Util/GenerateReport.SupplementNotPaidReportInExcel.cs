/*
 * Builds an Excel worksheet of supplements that are not paid for a fleet expiration year and
 * month, and returns the path the file is saved to. The method first fills a DataSet with
 * FleetInfo and LargeAccountRpt tables through getSupplementNotPaidReportDataSet. It then lays out
 * run date, titles, filter values, column headers and one row per fleet record on an
 * ExcelFileUtility sheet, using a running rowNo as the cursor. The isDataFound flag it returns is
 * decided by a second query made through _iSupplementQueryService. Cell writes follow a getCell,
 * setCellValue, setCellStyle order, because the value and style calls take no coordinates.
 */
using System;
using Unity;
using Unity.Injection;
using System.Data;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using System.IO;
using IRPServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using NPOI.SS.Util;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns the report file path and sets isDataFound by reference. Errors raised inside the
        /// try block are logged and rethrown wrapped, with the original as the inner exception.
        /// </summary>
        public string SupplementNotPaidReportInExcel(short Year, short Month, string FlType, ref bool isDataFound, string userId, string userLanguagePref)
        {
            logger.debug("Entering GenerateReport.SupplementNotPaidReportInExcel()");
            AppErrors appErrors = new AppErrors();
            string folderPath = ReportFolderPath.IRP.SupplementNotPaidReportPath;
            // The base name carries the date and a millisecond time, so two runs in the same
            // second still differ. For example, a run at 14:05:09.123 gives
            // "Supplement_Not_Paid_Report_<yyyyMMdd>_140509123".
            string path = folderPath + "Supplement_Not_Paid_Report_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // appUtil builds the final name from the stamped base, the XLS suffix and the user id.
            // An empty userId is passed as "", and this is the exact path later given to saveFile
            // and returned.
            path = appUtil.getReportFileName(path, CredentialFileSuffix.XLS, (userId == string.Empty) ? "" : userId);
            DataSet dsSupplementNotPaidRec = new DataSet();
            // Fills the FleetInfo and LargeAccountRpt tables used for the detail rows and the
            // total cell, and may set isDataFound. Because this call sits before the try block,
            // its exceptions reach the caller without the wrapping and fatal log below.
            getSupplementNotPaidReportDataSet(dsSupplementNotPaidRec, Year, Month, FlType, ref isDataFound, userLanguagePref);
            int rowNo = 0;
            int cntRec = 0;
            try
            {
                // The report folder is created on demand so the later saveFile call has a
                // directory to write into.
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                // The resource label is passed both here and to InitializeSheet below as the sheet
                // title.
                ExcelFileUtility objSupplementNotPaidReport = new ExcelFileUtility(AppResources.lblIRPSupplementNotPaid);
                // Despite its name, amountCell is the left-aligned, vertically centred format used
                // for labels and most data cells.
                ExcelFileUtility.CustomCellFormat amountCell = new ExcelFileUtility.CustomCellFormat();
                amountCell.HAlignment = ExcelFileUtility.HAlign.Left;
                amountCell.VAlignment = ExcelFileUtility.VAlign.Center;
                // Right-aligned text format, used only for the amount header in column 18.
                ExcelFileUtility.CustomCellFormat customCellFormat = new ExcelFileUtility.CustomCellFormat();
                customCellFormat.HAlignment = ExcelFileUtility.HAlign.Right;
                customCellFormat.VAlignment = ExcelFileUtility.VAlign.Center;
                customCellFormat.DataFormat = ExcelFileUtility.CellDataFormat.Text;
                // Right-aligned numeric format, used for the run date label and the VehicleCount
                // values.
                ExcelFileUtility.CustomCellFormat customNoCellFormat = new ExcelFileUtility.CustomCellFormat();
                customNoCellFormat.HAlignment = ExcelFileUtility.HAlign.Right;
                customNoCellFormat.VAlignment = ExcelFileUtility.VAlign.Center;
                customNoCellFormat.DataFormat = ExcelFileUtility.CellDataFormat.Number;
                // Centred, automatic format applied to the wide merged title bands and the account
                // number header.
                ExcelFileUtility.CustomCellFormat customCellFormatMergedCell = new ExcelFileUtility.CustomCellFormat();
                customCellFormatMergedCell.HAlignment = ExcelFileUtility.HAlign.Center;
                customCellFormatMergedCell.VAlignment = ExcelFileUtility.VAlign.Center;
                customCellFormatMergedCell.DataFormat = ExcelFileUtility.CellDataFormat.Automatic;
                // The 14 point bold font is used only for the title bands. The three 10 point
                // fonts split header labels (bold) from data values (normal).
                ExcelFileUtility.CustomFont customFontBoldCell = new ExcelFileUtility.CustomFont();
                customFontBoldCell.Bold = true;
                customFontBoldCell.FontName = "Arial";
                customFontBoldCell.FontSize = 14;
                ExcelFileUtility.CustomFont customFontBoldCellTxt = new ExcelFileUtility.CustomFont();
                customFontBoldCellTxt.Bold = true;
                customFontBoldCellTxt.FontName = "Arial";
                customFontBoldCellTxt.FontSize = 10;
                ExcelFileUtility.CustomFont customFontNormalCellTxt = new ExcelFileUtility.CustomFont();
                customFontNormalCellTxt.Bold = false;
                customFontNormalCellTxt.FontName = "Arial";
                customFontNormalCellTxt.FontSize = 10;
                ExcelFileUtility.CustomFont customFontHeaderCellTxt = new ExcelFileUtility.CustomFont();
                customFontHeaderCellTxt.Bold = true;
                customFontHeaderCellTxt.FontName = "Arial";
                customFontHeaderCellTxt.FontSize = 10;
                // The sheet must be initialised before any width, merge or cell call below can act
                // on it.
                objSupplementNotPaidReport.InitializeSheet(AppResources.lblIRPSupplementNotPaid, true);
                // Widths are set for columns 0 to 17. Column 18, which holds the amount header and
                // VehicleCount, keeps the sheet's default width.
                objSupplementNotPaidReport.setColumnWidth(0, 12);
                objSupplementNotPaidReport.setColumnWidth(1, 9);
                objSupplementNotPaidReport.setColumnWidth(2, 15);
                objSupplementNotPaidReport.setColumnWidth(3, 10);
                objSupplementNotPaidReport.setColumnWidth(4, 5);
                objSupplementNotPaidReport.setColumnWidth(5, 4);
                objSupplementNotPaidReport.setColumnWidth(6, 9);
                objSupplementNotPaidReport.setColumnWidth(7, 15);
                objSupplementNotPaidReport.setColumnWidth(8, 14);
                objSupplementNotPaidReport.setColumnWidth(9, 13);
                objSupplementNotPaidReport.setColumnWidth(10, 12);
                objSupplementNotPaidReport.setColumnWidth(11, 17);
                objSupplementNotPaidReport.setColumnWidth(12, 15);
                objSupplementNotPaidReport.setColumnWidth(13, 12);
                objSupplementNotPaidReport.setColumnWidth(14, 17);
                objSupplementNotPaidReport.setColumnWidth(15, 11);
                objSupplementNotPaidReport.setColumnWidth(16, 10);
                objSupplementNotPaidReport.setColumnWidth(17, 14);
                rowNo = 0;
                int cellNo = 4;
                // 1. Print Run Date //
                objSupplementNotPaidReport.getCell(rowNo, 11);
                // Row 0 holds the run date label in column 11 and today's date, formatted by
                // StringUtil.DateToString, in column 12.
                objSupplementNotPaidReport.setCellValue(AppResources.lblRunDate.ToUpper() + ":");
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, customNoCellFormat, true);
                cellNo = cellNo + 1;
                objSupplementNotPaidReport.getCell(rowNo, 12);
                objSupplementNotPaidReport.setCellValue(StringUtil.DateToString(DateTime.Now));
                objSupplementNotPaidReport.setCellStyle(customFontNormalCellTxt, amountCell, true);

                // Each title band spans two rows. Columns 0–3 are merged empty, and columns 4–17
                // are merged and centred under the text written at column 4, so every band moves
                // rowNo on by 2.
                rowNo = rowNo + 2;
                 // 2. Print State Name //
                CellRangeAddress cellRangeAddressStateName = objSupplementNotPaidReport.mergeCell(rowNo, 0, rowNo + 1, 3);
                objSupplementNotPaidReport.getCell(rowNo, 4);
                objSupplementNotPaidReport.setCellValue(AppResources.lblsynevel);
                CellRangeAddress cellRangeAddressStateNameCom = objSupplementNotPaidReport.mergeCell(rowNo, 4, rowNo + 1, 17);
                objSupplementNotPaidReport.setCellStyleToMergedCell(cellRangeAddressStateNameCom, customFontBoldCell, customCellFormatMergedCell, true);

                // 3. Print Sub Title //
                if (IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "DC","CT", "AB", "BC", "FL", "MB", "MO"))
                {
                    // For the listed jurisdictions or demo mode, an extra sub-title band is put in
                    // rows 4–5, which pushes everything below it down by two rows. The same
                    // jurisdiction list must stay in step with the two total-cell checks further
                    // down.
                    rowNo = rowNo + 2;                   
                    CellRangeAddress cellRangeAddressStateName0 = objSupplementNotPaidReport.mergeCell(rowNo, 0, rowNo + 1, 3);
                    objSupplementNotPaidReport.getCell(rowNo, 4);
                    objSupplementNotPaidReport.setCellValue(AppResources.lblSubTitle);
                    CellRangeAddress cellRangeAddressStateNameCom0 = objSupplementNotPaidReport.mergeCell(rowNo, 4, rowNo + 1, 17);
                    objSupplementNotPaidReport.setCellStyleToMergedCell(cellRangeAddressStateNameCom0, customFontBoldCell, customCellFormatMergedCell, true);                  
                }

                // 3. Print Sub Title //
                rowNo = rowNo + 2;
                // The report title band lands on rows 6–7 when the sub-title was printed, and on
                // rows 4–5 otherwise.
                CellRangeAddress cellRangeAddressStateName1 = objSupplementNotPaidReport.mergeCell(rowNo, 0, rowNo + 1, 3);
                objSupplementNotPaidReport.getCell(rowNo, 4);
                objSupplementNotPaidReport.setCellValue(AppResources.lblIRPSupplementNotPaid);
                CellRangeAddress cellRangeAddressStateNameCom1 = objSupplementNotPaidReport.mergeCell(rowNo, 4, rowNo + 1, 17);
                objSupplementNotPaidReport.setCellStyleToMergedCell(cellRangeAddressStateNameCom1, customFontBoldCell, customCellFormatMergedCell, true);

                // Skipping three rows puts the filter line on row 9 (with sub-title) or row 7
                // (without). Worked trace: 0, then 2, then 4, then 6, then 9.
                rowNo = rowNo + 3;

                // 5. Print Total Rec //
                objSupplementNotPaidReport.getCell(rowNo, 4);
                // The total records label fills merged columns 4–6 on the filter row. Its value
                // cell is column 7 of the same row, which the LargeAccountRpt loops address by
                // fixed coordinates (9,7) or (7,7).
                objSupplementNotPaidReport.setCellValue(AppResources.lblttlrecord + ":");
                CellRangeAddress cellRangeTotalPages = objSupplementNotPaidReport.mergeCell(rowNo, 4, rowNo, 6);
                objSupplementNotPaidReport.setCellStyleToMergedCell(cellRangeTotalPages, customFontHeaderCellTxt, amountCell, true);
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, amountCell, true);

                // 6. SET FleetExp year //
                objSupplementNotPaidReport.getCell(rowNo, 8);
                objSupplementNotPaidReport.setCellValue(AppResources.lblFleetExpirationYear + ":");
                CellRangeAddress cellRangeFlExpYr = objSupplementNotPaidReport.mergeCell(rowNo, 8, rowNo, 9);
                objSupplementNotPaidReport.setCellStyleToMergedCell(cellRangeFlExpYr, customFontHeaderCellTxt, amountCell, true);
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, amountCell, true);
                objSupplementNotPaidReport.getCell(rowNo, 10);
                // The year is written as the short value passed in, not as a formatted string.
                objSupplementNotPaidReport.setCellValue(Year);
                objSupplementNotPaidReport.setCellStyle(customFontNormalCellTxt, amountCell, true);

                // 6.2 SET FleetExp Month //
                objSupplementNotPaidReport.getCell(rowNo, 12);
                objSupplementNotPaidReport.setCellValue(AppResources.lblFleetExpirationMonth + ":");
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, amountCell, true);
                CellRangeAddress cellRangeFlExpMn = objSupplementNotPaidReport.mergeCell(rowNo, 12, rowNo, 13);
                objSupplementNotPaidReport.setCellStyleToMergedCell(cellRangeFlExpMn, customFontBoldCellTxt, amountCell, true);
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, amountCell, true);
                objSupplementNotPaidReport.getCell(rowNo, 14);
                // Month is zero-padded to two digits, so a month of 3 appears as "03".
                objSupplementNotPaidReport.setCellValue(Month.ToString("00"));
                objSupplementNotPaidReport.setCellStyle(customFontNormalCellTxt, amountCell, true);

                 // Two increments move from the filter row to the header row: row 11 with the
                 // sub-title, row 9 without.
                 rowNo = rowNo + 1;
                 rowNo = rowNo + 1;

                // 7. Print Field names //
                objSupplementNotPaidReport.getCell(rowNo, 0);
                // The header columns match the detail layout. They are name in 0–4 merged, DBA
                // name in 5–9 merged, account number in 10, fleet number in 11, supplement number
                // in 12, supplement type in 13–15 merged, fleet type in 16, USDOT in 17 and amount
                // in 18.
                objSupplementNotPaidReport.setCellValue(AppResources.lblAccountName);
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, amountCell, true);
                CellRangeAddress cellRangeRegName = objSupplementNotPaidReport.mergeCell(rowNo, 0, rowNo, 4);
                objSupplementNotPaidReport.setCellStyleToMergedCell(cellRangeRegName, customFontBoldCellTxt, amountCell, true);

                objSupplementNotPaidReport.getCell(rowNo, 5);
                objSupplementNotPaidReport.setCellValue(AppResources.lblDbaName);
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, amountCell, true);
                CellRangeAddress cellRangeDbaName = objSupplementNotPaidReport.mergeCell(rowNo, 5, rowNo, 9);
                objSupplementNotPaidReport.setCellStyleToMergedCell(cellRangeDbaName, customFontBoldCellTxt, amountCell, true);

                objSupplementNotPaidReport.getCell(rowNo, 10);
                objSupplementNotPaidReport.setCellValue(AppResources.lblAccountNo);
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, customCellFormatMergedCell, true);

                objSupplementNotPaidReport.getCell(rowNo, 11);
                objSupplementNotPaidReport.setCellValue(AppResources.lblFleetNo);
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, amountCell, true);

                objSupplementNotPaidReport.getCell(rowNo, 12);
                objSupplementNotPaidReport.setCellValue(AppResources.lblSupplementNo);
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, amountCell, true);

                objSupplementNotPaidReport.getCell(rowNo, 13);
                objSupplementNotPaidReport.setCellValue(AppResources.hdrTxtSuppType);
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, amountCell, true);
                CellRangeAddress cellRangeSuppType = objSupplementNotPaidReport.mergeCell(rowNo, 13, rowNo, 15);
                objSupplementNotPaidReport.setCellStyleToMergedCell(cellRangeSuppType, customFontBoldCellTxt, amountCell, true);

                objSupplementNotPaidReport.getCell(rowNo, 16);
                objSupplementNotPaidReport.setCellValue(AppResources.lblFleetType);
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, amountCell, true);
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, amountCell, true);

                objSupplementNotPaidReport.getCell(rowNo, 17);
                objSupplementNotPaidReport.setCellValue(AppResources.lblUsdot);
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, amountCell, true);
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, amountCell, true);

                objSupplementNotPaidReport.getCell(rowNo, 18);
                // The amount header uses the right-aligned text format, unlike the other headers.
                objSupplementNotPaidReport.setCellValue(AppResources.lblAmount + "($)");
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, customCellFormat, true);
                objSupplementNotPaidReport.setCellStyle(customFontHeaderCellTxt, customCellFormat, true);                
                // Detail rows start on the row after the headers: row 12 with the sub-title, row
                // 10 without.
                rowNo = rowNo + 1;

                // 8. Fetch Data //
                DataSet dsSupplementNotPaidReportRec = new DataSet();
                // This second query feeds only cntRec, which decides the final isDataFound. The
                // detail rows come from dsSupplementNotPaidRec filled earlier.
                dsSupplementNotPaidReportRec = _iSupplementQueryService.getSupplementNotPaidReport(Year, Month, FlType);

                int recNo = 0;
                // Totaldataset Count
                cntRec = dsSupplementNotPaidReportRec.Tables[0].Rows.Count;
                
                // 9. Print Details //
                if (dsSupplementNotPaidRec.Tables["FleetInfo"].Rows.Count >0 && dsSupplementNotPaidRec.Tables["FleetInfo"]!=null) 
                {
                    // Each FleetInfo row is written across the same columns as the headers. Cells
                    // are addressed by coordinates, so writing columns 16–18 before 12–13 does not
                    // change the layout.
                    foreach (DataRow row in dsSupplementNotPaidRec.Tables["FleetInfo"].Rows)
                    {
                    // This per-row true is overwritten by the cntRec check after the loops, so it
                    // does not decide the returned flag.
                    isDataFound = true;
                    recNo++;
                    // RegName is written into column 0, and columns 0–4 are then merged and
                    // restyled so the name spans the header's width.
                    objSupplementNotPaidReport.getCell(rowNo, 0);
                    objSupplementNotPaidReport.setCellValue(row["RegName"]);
                    objSupplementNotPaidReport.setCellStyle(customFontNormalCellTxt, amountCell, true);
                    CellRangeAddress cellRegName = objSupplementNotPaidReport.mergeCell(rowNo, 0, rowNo, 4);
                    objSupplementNotPaidReport.setCellStyleToMergedCell(cellRegName, customFontNormalCellTxt, amountCell, true);

                    objSupplementNotPaidReport.getCell(rowNo, 5);
                    objSupplementNotPaidReport.setCellValue(row["DBAName"]);
                    objSupplementNotPaidReport.setCellStyle(customFontNormalCellTxt, amountCell, true);
                    CellRangeAddress cellDba = objSupplementNotPaidReport.mergeCell(rowNo, 5, rowNo, 9);
                    objSupplementNotPaidReport.setCellStyleToMergedCell(cellDba, customFontNormalCellTxt, amountCell, true);

                    objSupplementNotPaidReport.getCell(rowNo, 10);
                    objSupplementNotPaidReport.setCellValue(row["Can"]);
                    objSupplementNotPaidReport.setCellStyle(customFontNormalCellTxt, amountCell, true);

                    objSupplementNotPaidReport.getCell(rowNo, 11);
                    objSupplementNotPaidReport.setCellValue(row["FleetNo"]);
                    objSupplementNotPaidReport.setCellStyle(customFontNormalCellTxt, amountCell, true);

                    objSupplementNotPaidReport.getCell(rowNo, 16);
                    objSupplementNotPaidReport.setCellValue(row["CarrierType"]);
                    objSupplementNotPaidReport.setCellStyle(customFontNormalCellTxt, amountCell, true);

                    objSupplementNotPaidReport.getCell(rowNo, 17);
                    objSupplementNotPaidReport.setCellValue(row["MCarrierUsDot"]);
                    // VehicleCount in column 18 gets the right-aligned numeric format. The
                    // preceding USDOT value in column 17 is written without a style call of its
                    // own.
                    objSupplementNotPaidReport.getCell(rowNo, 18);
                    objSupplementNotPaidReport.setCellValue(row["VehicleCount"]);
                    objSupplementNotPaidReport.setCellStyle(customFontNormalCellTxt, customNoCellFormat, true);
                                        

                    // The supplement number and type are written after the later columns. Type
                    // spans merged columns 13–15 like its header.
                    objSupplementNotPaidReport.getCell(rowNo, 12);
                    objSupplementNotPaidReport.setCellValue(row["SuppNo"]);
                    objSupplementNotPaidReport.setCellStyle(customFontNormalCellTxt, amountCell, true);

                    objSupplementNotPaidReport.getCell(rowNo, 13);
                    objSupplementNotPaidReport.setCellValue(row["SuppType"]);
                    objSupplementNotPaidReport.setCellStyle(customFontNormalCellTxt, amountCell, true);
                    CellRangeAddress suppType = objSupplementNotPaidReport.mergeCell(rowNo, 13, rowNo, 15);
                    objSupplementNotPaidReport.setCellStyleToMergedCell(suppType, customFontNormalCellTxt, amountCell, true);

                    // The total cell is rewritten inside each fleet row, taking the TotalAccounts
                    // of every LargeAccountRpt row in turn. The last one stays in the cell.
                    if (dsSupplementNotPaidRec.Tables["LargeAccountRpt"].Rows.Count > 0)
                        {
                            // rowNo moves on here once per LargeAccountRpt row, not once per fleet
                            // row. With one LargeAccountRpt row and the sub-title printed, fleet
                            // rows go to 12, 13, 14.
                            foreach (DataRow rowAlltotal in dsSupplementNotPaidRec.Tables["LargeAccountRpt"].Rows)
                            {
                                if (IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris,"ID", "DC", "CT", "AB", "BC", "MO", "MB", "FL"))
                                {
                                    // Row 9 or row 7 is the total records row, depending on
                                    // whether the sub-title band pushed the layout down by two.
                                    // Column 7 is the cell just right of the merged label in
                                    // columns 4–6.
                                    objSupplementNotPaidReport.getCell(9, 7);
                                }
                                else
                                {
                                    objSupplementNotPaidReport.getCell(7, 7);
                                }
                                // TotalAccounts is written with the normal font and left
                                // alignment.
                                objSupplementNotPaidReport.setCellValue(rowAlltotal["TotalAccounts"]);
                                objSupplementNotPaidReport.setCellStyle(customFontNormalCellTxt, amountCell, true);
                                 // This increment is the only place rowNo advances between detail
                                 // rows.
                                 rowNo = rowNo + 1;
                            }
                        }
                }
            }
                // After the detail block, the total cell is written again from LargeAccountRpt,
                // using the same row choice as above.
                if (dsSupplementNotPaidRec.Tables["LargeAccountRpt"].Rows.Count > 0)
                {
                    foreach (DataRow rowAlltotal in dsSupplementNotPaidRec.Tables["LargeAccountRpt"].Rows)
                    {
                        if (IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "DC", "CT", "AB", "BC", "MO", "MB", "FL"))
                        {
                            // The same fixed coordinates as the inner loop: row 9 for the listed
                            // jurisdictions or demo mode, row 7 otherwise.
                            objSupplementNotPaidReport.getCell(9, 7);
                        }
                        else
                        {
                            objSupplementNotPaidReport.getCell(7, 7);
                        }
                        
                        objSupplementNotPaidReport.setCellValue(rowAlltotal["TotalAccounts"]);
                        objSupplementNotPaidReport.setCellStyle(customFontNormalCellTxt, amountCell, true);
                        // saveFile is called here, once for each LargeAccountRpt row, with the
                        // path built at the start, which is also the returned value.
                        objSupplementNotPaidReport.saveFile(path);
                    }
                }
                
            
                // The returned isDataFound depends only on the row count of the first table from
                // the second query. A count of 0 gives false and any other count gives true,
                // whatever the FleetInfo loop set.
                if (cntRec == 0)
                {
                    isDataFound = false;
                }
                else
                {
                    isDataFound = true;
                }
            }
            catch (Exception ex)
            {
                // The full exception is logged as fatal. The rethrown exception carries only the
                // message text in its own message and keeps the original as the inner exception.
                logger.fatal("Exception in GenerateReport.SupplementNotPaidReportInExcel():" + ex);
                throw new Exception("Exception in GenerateReport.SupplementNotPaidReportInExcel():" + ex.Message, ex);
            }
            finally
            {
            }
            // The exit log and the return are reached only when no exception escapes the try
            // block.
            logger.debug("Exiting GenerateReport.SupplementNotPaidReportInExcel()");
            return path;
        }
    }
}
