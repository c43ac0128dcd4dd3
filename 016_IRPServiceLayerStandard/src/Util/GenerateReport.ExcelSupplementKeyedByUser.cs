/*
 * Builds a spreadsheet of supplement records grouped by the value in the RegName column, saves it
 * under a folder named for the current day, and returns the saved file's path. A fleetType of "P"
 * selects a ten-column permit layout (columns 0 to 9). Any other value selects an eleven-column
 * layout (columns 0 to 10), labelled IRP for "I" and INTRASTATE otherwise. A single row cursor,
 * xNo, moves down the sheet through the header block, then each group, then its record count.
 * Every cell is written as getCell, then setCellValue, then setCellStyle. The last two take no
 * position, so they rely on the cell that the preceding getCell selected.
 */
using System;
using System.Data;
using System.Linq;
using NPOI.HSSF.Util;
using NPOI.HSSF.UserModel;
using NPOI.POIFS.FileSystem;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Everything is read from ds.Tables["FleetInfo"]. A DataSet returns null for a missing
        /// table name, so without that table the AsEnumerable call throws before any file is saved.
        /// The start and end dates only appear in the title text; this method filters nothing by
        /// them. The return value is the same path passed to saveFile. There is no catch here, so a
        /// failure while building or saving the file propagates to the caller and no path is
        /// returned.
        /// </summary>
        public string generateExcelSupplementKeyedByUser(DataSet ds, DateTime startDate, DateTime endDate, string fleetType, string userId)
        {
            EntClientDto entClientDto = new EntClientDto();
            entClientDto.setClientAppType("Y");
            logger.debug("Entering GenerateReport.generateExcelSupplementKeyedByUser()");
            AppErrors appErrors = new AppErrors();

            // Each day's reports go into their own subfolder under the configured base path, named
            // in day-month-year order with a trailing slash so the file name can be appended
            // directly.
            string strFilePath = Constants.ReportFolderPath.Enterprise.SupplementKeyedInByUserReport + DateTime.Now.ToString("dd-MM-yyyy") + "/";
            string strXLSFile = string.Empty;

            // The file name carries a stamp with date plus hours, minutes, seconds and
            // milliseconds. Runs started in different milliseconds therefore get different names
            // even when they share the day's folder.
            string strFileName = strFilePath + "Supplement_Keyed_In_By_User" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // getReportFileName combines the stem, the XLS suffix and the user id into the final
            // path. Whatever it returns is both the save target and the method's result.
            strXLSFile = appUtil.getReportFileName(strFileName, Constants.CredentialFileSuffix.XLS, userId == string.Empty ? "" : userId);

            string strFileFinalName = string.Empty;
            // One sheet is set up, titled by the same header resource that names the utility.
            // Every later cell call writes to this sheet.
            ExcelFileUtility wsExcelUtil = new ExcelFileUtility(AppResources.hdrSuppKeyedByUser);
            wsExcelUtil.InitializeSheet(AppResources.hdrSuppKeyedByUser, true);

            // These alignment formats are shared by many cells. Left is used for values and data,
            // right for labels that sit before a value on the same row, and center for the merged
            // title bands.
            BaseExcelFileUtility.CustomCellFormat newCellFormatLeft = new BaseExcelFileUtility.CustomCellFormat();
            newCellFormatLeft.HAlignment = BaseExcelFileUtility.HAlign.Left;
            newCellFormatLeft.VAlignment = BaseExcelFileUtility.VAlign.Center;

            BaseExcelFileUtility.CustomCellFormat newCellFormatRight = new BaseExcelFileUtility.CustomCellFormat();
            newCellFormatRight.HAlignment = BaseExcelFileUtility.HAlign.Right;
            newCellFormatRight.VAlignment = BaseExcelFileUtility.VAlign.Center;

            BaseExcelFileUtility.CustomCellFormat newCellFormatCurr = new BaseExcelFileUtility.CustomCellFormat();
            newCellFormatCurr.HAlignment = BaseExcelFileUtility.HAlign.Right;
            newCellFormatCurr.VAlignment = BaseExcelFileUtility.VAlign.Center;
            newCellFormatCurr.DataFormat = BaseExcelFileUtility.CellDataFormat.CURRENCY;

            BaseExcelFileUtility.CustomCellFormat newCellFormatCenter = new BaseExcelFileUtility.CustomCellFormat();
            newCellFormatCenter.HAlignment = BaseExcelFileUtility.HAlign.Center;
            newCellFormatCenter.VAlignment = BaseExcelFileUtility.VAlign.Center;
            newCellFormatCenter.DataFormat = BaseExcelFileUtility.CellDataFormat.DEFAULT;

            // customFont1 (bold, 10 pt) is used for labels and headings, customFont2 (plain, 10
            // pt) for the run date value and account numbers, and customFont3 (bold, 11 pt) for
            // the merged title bands.
            BaseExcelFileUtility.CustomFont customFont1 = new BaseExcelFileUtility.CustomFont();
            customFont1.Bold = true;
            customFont1.FontName = "Arial";
            customFont1.FontSize = 10;

            BaseExcelFileUtility.CustomFont customFont2 = new BaseExcelFileUtility.CustomFont();
            customFont2.Bold = false;
            customFont2.FontName = "Arial";
            customFont2.FontSize = 10;

            BaseExcelFileUtility.CustomFont customFont3 = new BaseExcelFileUtility.CustomFont();
            customFont3.Bold = true;
            customFont3.FontName = "Arial";
            customFont3.FontSize = 11;

            // Only "P", in any letter case, takes the permit layout. Everything else, including
            // "I", falls to the else branch, which has one more column and different headings.
            if (StringUtil.equalsIgnoreCase(fleetType, "P"))
            {
                // Widths are set before any cell is written, one call per column. A column added
                // to the headings and data below needs its own width call here as well.
                wsExcelUtil.setColumnWidth(0, 35);
                wsExcelUtil.setColumnWidth(1, 20);
                wsExcelUtil.setColumnWidth(2, 20);
                wsExcelUtil.setColumnWidth(3, 15);
                wsExcelUtil.setColumnWidth(4, 45);
                wsExcelUtil.setColumnWidth(5, 30);
                wsExcelUtil.setColumnWidth(6, 20);
                wsExcelUtil.setColumnWidth(7, 35);
                wsExcelUtil.setColumnWidth(8, 35);
                wsExcelUtil.setColumnWidth(9, 35);
                wsExcelUtil.createPatriarch();

                // xNo is the row index that every later write uses. Worked through: the run date
                // sits on row 1, and the first title band covers rows 3–4. Without the subtitle,
                // the date-range band covers 5–6, the application type is on row 7 and the first
                // group starts on row 9. With the subtitle, each of those moves down two rows, so
                // the first group starts on row 11.
                int xNo = 1;

                // The run-date label is right-aligned in column 7 and the current date
                // left-aligned in column 8, so the two read as a pair near the right edge of the
                // table.
                wsExcelUtil.getCell(xNo, 7);
                wsExcelUtil.setCellValue(AppResources.lblRunDate.ToUpper()); // Run Date
                wsExcelUtil.setCellStyle(customFont1, newCellFormatRight, true);
                wsExcelUtil.getCell(xNo, 8);
                wsExcelUtil.setCellValue(StringUtil.DateToString(DateTime.Now));
                wsExcelUtil.setCellStyle(customFont2, newCellFormatLeft, true);
                xNo = xNo + 2;

                wsExcelUtil.getCell(xNo, 0);
                wsExcelUtil.setCellValue(AppResources.lblsynevel);
                // mergeCell spans two rows and columns 0 to 9, which is why the cursor then
                // advances by 2. If the band's height changes, that step must change with it, or
                // the next row would land inside the merged area.
                CellRangeAddress cells = wsExcelUtil.mergeCell(xNo, 0, xNo + 1, 9);
                wsExcelUtil.setCellStyleToMergedCell(cells, customFont3, newCellFormatCenter, true);

                xNo = xNo + 2;

                // The subtitle band is written only in demo mode or when the base jurisdiction
                // matches one of the five listed codes. When it is skipped, every later row starts
                // two rows higher.
                if (Constants.IsDemo || (StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID", "DC", "CT", "AB", "BC" })))
                {
                    wsExcelUtil.getCell(xNo, 0);
                    wsExcelUtil.setCellValue(AppResources.lblSubTitle);
                    cells = wsExcelUtil.mergeCell(xNo, 0, xNo + 1, 9);
                    wsExcelUtil.setCellStyleToMergedCell(cells, customFont3, newCellFormatCenter, true);

                    xNo = xNo + 2;
                }

                wsExcelUtil.getCell(xNo, 0);
                // The dates are formatted with StringUtil.DateToString and shown only as text
                // inside this band.
                wsExcelUtil.setCellValue("CRS - Supplement Keyed Between " + StringUtil.DateToString(startDate) + " To " + StringUtil.DateToString(endDate));
                cells = wsExcelUtil.mergeCell(xNo, 0, xNo + 1, 9);
                wsExcelUtil.setCellStyleToMergedCell(cells, customFont3, newCellFormatCenter, true);

                xNo = xNo + 2;

                wsExcelUtil.getCell(xNo, 0);
                // The label gets a colon and a space appended here. Its value goes in the next
                // column, so the row reads as "label: PERMIT".
                wsExcelUtil.setCellValue(string.Format("{0}: ", AppResources.lblApplicationType));
                wsExcelUtil.setCellStyle(customFont1, newCellFormatRight, true);
                wsExcelUtil.getCell(xNo, 1);
                wsExcelUtil.setCellValue("PERMIT");
                wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, true);

                xNo = xNo + 2;

                // Only a table with one or more data rows is grouped. With none, or only the
                // blank row the caller adds when nothing is found, the else branch writes the
                // headings and a record-count label with no rows and no number.
                if (ds.Tables["FleetInfo"].AsEnumerable().Any(b => !b.IsNull("RegName")))
                {
                    // Rows are grouped by their RegName value, and groups are sorted by key with
                    // the default string ordering. Rows whose RegName is null still form a group,
                    // with a null key. Since the default comparer orders null before any string,
                    // that group comes first. Field<string> returns null for a database null, so
                    // null data values reach setCellValue as null.
                    var group1 = ds.Tables["FleetInfo"].AsEnumerable().GroupBy(b => b.Field<string>("RegName")).OrderBy(b => b.Key);
                    foreach (var outer in group1)
                    {
                        // The group key is written beside the create-user-id label, so each block
                        // on the sheet is headed by the RegName value it collects.
                        var replaceUpdate = outer.Key;

                        wsExcelUtil.getCell(xNo, 0);
                        wsExcelUtil.setCellValue(AppResources.lblPmtCreateUserId); // Payment Create User Id
                        wsExcelUtil.setCellStyle(customFont1, newCellFormatRight, true);
                        wsExcelUtil.getCell(xNo, 1);
                        wsExcelUtil.setCellValue(replaceUpdate);
                        wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, true);

                        // The column headings go on the row directly below the group's label row.
                        xNo++;

                        // Headings and data cells are matched only by column index. Adding,
                        // removing or reordering a column means changing this heading block, the
                        // matching heading block in the else branch below, and the data block, all
                        // in step.
                        wsExcelUtil.getCell(xNo, 0);
                        wsExcelUtil.setCellValue(AppResources.lblAccountNo); // Account No.
                        wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, false);
                        wsExcelUtil.getCell(xNo, 1);
                        wsExcelUtil.setCellValue(AppResources.lblPermitYear); // Permit Year
                        wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, false);
                        wsExcelUtil.getCell(xNo, 2);
                        wsExcelUtil.setCellValue(AppResources.lblPermitNo); // Permit No.
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 3);
                        wsExcelUtil.setCellValue(AppResources.lblPermitType); // Permit Type
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 4);
                        wsExcelUtil.setCellValue(AppResources.lblCustomerName); // Customer Name
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 5);
                        wsExcelUtil.setCellValue(AppResources.lblDbaName); // Doing Business As Name
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 6);
                        wsExcelUtil.setCellValue(AppResources.lblTransactionType); // Transaction Type
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 7);
                        wsExcelUtil.setCellValue(AppResources.lblPmtCreateDateTime); // Pmt Created Date/Time
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 8);
                        wsExcelUtil.setCellValue(AppResources.lblPmtPaymentDateTime); // Pmt Payment Date/Time
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 9);
                        wsExcelUtil.setCellValue(AppResources.lblPmtPaymentUserId);
                        wsExcelUtil.setCellStyle(null, null, false);

                        // noOfRec counts the rows written for this group only. xNo is incremented
                        // before each row is written, so the first data row lands directly under
                        // the heading row.
                        int noOfRec = 0;
                        foreach (var inner in outer)
                        {
                            xNo = xNo + 1;
                            noOfRec++;

                            // Only the account number gets an explicit plain font and left
                            // alignment. The other data cells pass null style arguments, the same
                            // as most headings.
                            wsExcelUtil.getCell(xNo, 0);
                            wsExcelUtil.setCellValue(inner.Field<string>("AccountNo"));
                            wsExcelUtil.setCellStyle(customFont2, newCellFormatLeft, true);
                            wsExcelUtil.getCell(xNo, 1);
                            // Under this layout, the Permit Year heading sits over FleetExpDt,
                            // Permit No. over CarrierType and Permit Type over FleetType. Every
                            // column is read with Field<string>, which throws an
                            // InvalidCastException if the table's column is not string-typed.
                            wsExcelUtil.setCellValue(inner.Field<string>("FleetExpDt"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 2);
                            wsExcelUtil.setCellValue(inner.Field<string>("CarrierType"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 3);
                            wsExcelUtil.setCellValue(inner.Field<string>("FleetType"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 4);
                            wsExcelUtil.setCellValue(inner.Field<string>("Name1"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 5);
                            wsExcelUtil.setCellValue(inner.Field<string>("DBAName"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 6);
                            wsExcelUtil.setCellValue(inner.Field<string>("SuppType"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 7);
                            wsExcelUtil.setCellValue(inner.Field<string>("SuppCreateDate"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 8);
                            wsExcelUtil.setCellValue(inner.Field<string>("SuppPaymentDate"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 9);
                            wsExcelUtil.setCellValue(inner.Field<string>("Name2"));
                            wsExcelUtil.setCellStyle(null, null, false);
                        }

                        // The count row goes directly under the last data row. Worked through for
                        // a group of three rows starting at row r: label on r, headings on r+1,
                        // data on r+2 to r+4, and the count on r+5.
                        xNo = xNo + 1;

                        wsExcelUtil.getCell(xNo, 0);
                        wsExcelUtil.setCellValue(AppResources.lblRecordCount);
                        wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, true);
                        wsExcelUtil.getCell(xNo, 1);
                        // The integer count is written as the value next to the Record Count label
                        // in column 1.
                        wsExcelUtil.setCellValue(noOfRec);
                        wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, true);

                        noOfRec = 0;

                        // The two increments leave one empty row after the count. In the three-row
                        // example, the next group's label lands on r+7.
                        xNo = xNo + 1;
                        xNo = xNo + 1;
                    }
                }
                else
                {
                    // The layout is the same as a group's, without a key value or data rows. The
                    // label is on xNo, the headings on the next row and the count label on the row
                    // after that, with no number beside it.
                    wsExcelUtil.getCell(xNo, 0);
                    wsExcelUtil.setCellValue(AppResources.lblPmtCreateUserId); // Payment Create User Id
                    wsExcelUtil.setCellStyle(customFont1, newCellFormatRight, true);

                    xNo = xNo + 1;
                    wsExcelUtil.getCell(xNo, 0);
                    wsExcelUtil.setCellValue(AppResources.lblAccountNo); // Account No.
                    wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, false);
                    wsExcelUtil.getCell(xNo, 1);
                    wsExcelUtil.setCellValue(AppResources.lblPermitYear); // Permit Year
                    wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, false);
                    wsExcelUtil.getCell(xNo, 2);
                    wsExcelUtil.setCellValue(AppResources.lblPermitNo); // Permit No.
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 3);
                    wsExcelUtil.setCellValue(AppResources.lblPermitType); // Permit Type
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 4);
                    wsExcelUtil.setCellValue(AppResources.lblCustomerName); // Customer Name
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 5);
                    wsExcelUtil.setCellValue(AppResources.lblDbaName); // Doing Business As Name
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 6);
                    wsExcelUtil.setCellValue(AppResources.lblTransactionType); // Transaction Type
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 7);
                    wsExcelUtil.setCellValue(AppResources.lblPmtCreateDateTime); // Pmt Created Date/Time
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 8);
                    wsExcelUtil.setCellValue(AppResources.lblPmtPaymentDateTime); // Pmt Payment Date/Time
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 9);
                    wsExcelUtil.setCellValue(AppResources.lblPmtPaymentUserId);
                    wsExcelUtil.setCellStyle(null, null, false);

                    xNo = xNo + 1;
                    wsExcelUtil.getCell(xNo, 0);
                    wsExcelUtil.setCellValue(AppResources.lblRecordCount);
                    wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, true);
                }
            }
            else
            {
                // Eleven widths cover columns 0 to 10, because this layout adds the Fleet No.,
                // Supplement No. and Number of Vehicles columns.
                wsExcelUtil.setColumnWidth(0, 35);
                wsExcelUtil.setColumnWidth(1, 20);
                wsExcelUtil.setColumnWidth(2, 20);
                wsExcelUtil.setColumnWidth(3, 15);
                wsExcelUtil.setColumnWidth(4, 45);
                wsExcelUtil.setColumnWidth(5, 30);
                wsExcelUtil.setColumnWidth(6, 20);
                wsExcelUtil.setColumnWidth(7, 35);
                wsExcelUtil.setColumnWidth(8, 35);
                wsExcelUtil.setColumnWidth(9, 35);
                wsExcelUtil.setColumnWidth(10, 35);
                wsExcelUtil.createPatriarch();

                int xNo = 1;

                wsExcelUtil.getCell(xNo, 7);
                wsExcelUtil.setCellValue(AppResources.lblRunDate.ToUpper()); // Run Date
                wsExcelUtil.setCellStyle(customFont1, newCellFormatRight, true);
                wsExcelUtil.getCell(xNo, 8);
                wsExcelUtil.setCellValue(StringUtil.DateToString(DateTime.Now));
                wsExcelUtil.setCellStyle(customFont2, newCellFormatLeft, true);
                xNo = xNo + 2;

                wsExcelUtil.getCell(xNo, 0);
                wsExcelUtil.setCellValue(AppResources.lblsynevel);
                // As in the permit layout, each band merges two rows across columns 0 to 9, and
                // the cursor then steps by 2.
                CellRangeAddress cells = wsExcelUtil.mergeCell(xNo, 0, xNo + 1, 9);
                wsExcelUtil.setCellStyleToMergedCell(cells, customFont3, newCellFormatCenter, true);

                xNo = xNo + 2;

                // The subtitle follows the same rule as in the permit layout: written only in demo
                // mode or for the five listed jurisdiction codes.
                if (Constants.IsDemo || (StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID", "DC", "CT", "AB", "BC" })))
                {
                    wsExcelUtil.getCell(xNo, 0);
                    wsExcelUtil.setCellValue(AppResources.lblSubTitle);
                    cells = wsExcelUtil.mergeCell(xNo, 0, xNo + 1, 9);
                    wsExcelUtil.setCellStyleToMergedCell(cells, customFont3, newCellFormatCenter, true);

                    xNo = xNo + 2;
                }

                wsExcelUtil.getCell(xNo, 0);
                wsExcelUtil.setCellValue("CRS - Supplement Keyed Between " + StringUtil.DateToString(startDate) + " To " + StringUtil.DateToString(endDate));
                cells = wsExcelUtil.mergeCell(xNo, 0, xNo + 1, 9);
                wsExcelUtil.setCellStyleToMergedCell(cells, customFont3, newCellFormatCenter, true);

                xNo = xNo + 2;

                wsExcelUtil.getCell(xNo, 0);
                wsExcelUtil.setCellValue(string.Format("{0}: ", AppResources.lblApplicationType));
                wsExcelUtil.setCellStyle(customFont1, newCellFormatRight, true);
                wsExcelUtil.getCell(xNo, 1);
                // Only "I", in any letter case, is labelled IRP. Any other value that did not
                // match "P" is labelled INTRASTATE, including an unexpected code.
                wsExcelUtil.setCellValue(StringUtil.equalsIgnoreCase(fleetType, "I") ? "IRP" : "INTRASTATE");
                wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, true);

                xNo = xNo + 2;

                // Grouping and ordering work the same as in the permit layout. The empty case
                // again falls to the else branch further down.
                if (ds.Tables["FleetInfo"].AsEnumerable().Any(b => !b.IsNull("RegName")))
                {
                    var group1 = ds.Tables["FleetInfo"].AsEnumerable().GroupBy(b => b.Field<string>("RegName")).OrderBy(b => b.Key);
                    foreach (var outer in group1)
                    {
                        var replaceUpdate = outer.Key;

                        wsExcelUtil.getCell(xNo, 0);
                        // This layout labels each group with the supplement-create-user-id
                        // resource instead of the payment one. The value beside it is still the
                        // RegName key.
                        wsExcelUtil.setCellValue(AppResources.lblSuppCreateUserId); // Supplement Create User Id
                        wsExcelUtil.setCellStyle(customFont1, newCellFormatRight, true);
                        wsExcelUtil.getCell(xNo, 1);
                        wsExcelUtil.setCellValue(replaceUpdate);
                        wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, true);

                        xNo = xNo + 1;

                        // This heading row runs to column 10. Each index here must match the data
                        // column of the same index in the loop below.
                        wsExcelUtil.getCell(xNo, 0);
                        wsExcelUtil.setCellValue(AppResources.lblAccountNo); // Account No.
                        wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, false);
                        wsExcelUtil.getCell(xNo, 1);
                        wsExcelUtil.setCellValue(AppResources.lblFleetNo); // Fleet No.
                        wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, false);
                        wsExcelUtil.getCell(xNo, 2);
                        wsExcelUtil.setCellValue(AppResources.lblFleetExpYearMonth); // Fleet Expiry Month/Year
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 3);
                        wsExcelUtil.setCellValue(AppResources.lblFleetType); // Fleet Type
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 4);
                        wsExcelUtil.setCellValue(AppResources.lblCustomerName); // Customer Name
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 5);
                        wsExcelUtil.setCellValue(AppResources.lblSuppNo); // Supplement No.
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 6);
                        wsExcelUtil.setCellValue(AppResources.lblSuppType); // Supplement Type
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 7);
                        wsExcelUtil.setCellValue(AppResources.lblNoOfVehicles); // Number of Vehicles
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 8);
                        wsExcelUtil.setCellValue(AppResources.lblSuppCreateDateTime); // Supplement Created Date/Time
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 9);
                        wsExcelUtil.setCellValue(AppResources.lblSuppPaymentDateTime); // Supplement Payment Date/Time
                        wsExcelUtil.setCellStyle(null, null, false);
                        wsExcelUtil.getCell(xNo, 10);
                        wsExcelUtil.setCellValue(AppResources.lblSuppPaymentUserId);
                        wsExcelUtil.setCellStyle(null, null, false);

                        int noOfRec = 0;
                        // Each row in the group takes one sheet row and adds one to the group's
                        // count, as in the permit layout.
                        foreach (var inner in outer)
                        {
                            xNo = xNo + 1;
                            noOfRec++;

                            wsExcelUtil.getCell(xNo, 0);
                            wsExcelUtil.setCellValue(inner.Field<string>("AccountNo"));
                            wsExcelUtil.setCellStyle(customFont2, newCellFormatLeft, true);
                            wsExcelUtil.getCell(xNo, 1);
                            wsExcelUtil.setCellValue(inner.Field<string>("FleetNo"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 2);
                            wsExcelUtil.setCellValue(inner.Field<string>("FleetExpDt"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 3);
                            wsExcelUtil.setCellValue(inner.Field<string>("FleetType"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 4);
                            wsExcelUtil.setCellValue(inner.Field<string>("Name1"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 5);
                            wsExcelUtil.setCellValue(inner.Field<string>("SuppNo"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 6);
                            wsExcelUtil.setCellValue(inner.Field<string>("SuppType"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 7);
                            // VehicleCount is also read as a string. If the table holds it as a
                            // number, Field<string> throws instead of converting it.
                            wsExcelUtil.setCellValue(inner.Field<string>("VehicleCount"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 8);
                            wsExcelUtil.setCellValue(inner.Field<string>("SuppCreateDate"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 9);
                            wsExcelUtil.setCellValue(inner.Field<string>("SuppPaymentDate"));
                            wsExcelUtil.setCellStyle(null, null, false);
                            wsExcelUtil.getCell(xNo, 10);
                            // Name2 fills the last column, under the supplement-payment-user-id
                            // heading.
                            wsExcelUtil.setCellValue(inner.Field<string>("Name2"));
                            wsExcelUtil.setCellStyle(null, null, false);
                        }

                        // The count row follows the last data row. Two further increments then
                        // leave one blank row before the next group, giving the same spacing as
                        // the permit layout.
                        xNo = xNo + 1;

                        wsExcelUtil.getCell(xNo, 0);
                        wsExcelUtil.setCellValue(AppResources.lblRecordCount);
                        wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, true);
                        wsExcelUtil.getCell(xNo, 1);
                        wsExcelUtil.setCellValue(noOfRec);
                        wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, true);

                        noOfRec = 0;

                        xNo = xNo + 1;
                        xNo = xNo + 1;
                    }
                }
                else
                {
                    // The label, headings and a count label with no number fill three consecutive
                    // rows, matching the permit layout's empty case but with all eleven headings.
                    wsExcelUtil.getCell(xNo, 0);
                    wsExcelUtil.setCellValue(AppResources.lblSuppCreateUserId); // Supplement Create User Id
                    wsExcelUtil.setCellStyle(customFont1, newCellFormatRight, true);

                    xNo = xNo + 1;
                    wsExcelUtil.getCell(xNo, 0);
                    wsExcelUtil.setCellValue(AppResources.lblAccountNo); // Account No.
                    wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, false);
                    wsExcelUtil.getCell(xNo, 1);
                    wsExcelUtil.setCellValue(AppResources.lblFleetNo); // Fleet No.
                    wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, false);
                    wsExcelUtil.getCell(xNo, 2);
                    wsExcelUtil.setCellValue(AppResources.lblFleetExpYearMonth); // Fleet Expiry Month/Year
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 3);
                    wsExcelUtil.setCellValue(AppResources.lblFleetType); // Fleet Type
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 4);
                    wsExcelUtil.setCellValue(AppResources.lblCustomerName); // Customer Name
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 5);
                    wsExcelUtil.setCellValue(AppResources.lblSuppNo); // Supplement No.
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 6);
                    wsExcelUtil.setCellValue(AppResources.lblSuppType); // Supplement Type
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 7);
                    wsExcelUtil.setCellValue(AppResources.lblNoOfVehicles); // Number of Vehicles
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 8);
                    wsExcelUtil.setCellValue(AppResources.lblSuppCreateDateTime); // Supplement Created Date/Time
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 9);
                    wsExcelUtil.setCellValue(AppResources.lblSuppPaymentDateTime); // Supplement Payment Date/Time
                    wsExcelUtil.setCellStyle(null, null, false);
                    wsExcelUtil.getCell(xNo, 10);
                    wsExcelUtil.setCellValue(AppResources.lblSuppPaymentUserId);
                    wsExcelUtil.setCellStyle(null, null, false);

                    xNo = xNo + 1;

                    wsExcelUtil.getCell(xNo, 0);
                    wsExcelUtil.setCellValue(AppResources.lblRecordCount);
                    wsExcelUtil.setCellStyle(customFont1, newCellFormatLeft, true);
                }
            }

            // The file is saved only after both layouts are complete. It is written to the exact
            // path built near the top, and that path is then returned to the caller.
            wsExcelUtil.saveFile(strXLSFile);
            logger.debug("Ending GenerateReport.generateExcelSupplementKeyedByUser()");
            return strXLSFile;
        }
    }
}
