/*
 * Builds one Excel sheet that lists keyed-in supplements per user for three application types, and
 * returns the path it saves the file to. The method makes a dated folder and a time-stamped file
 * name, sets up the sheet and some reusable font and alignment objects. Only when fleetType is
 * blank does it then write a heading block, followed by an IRP section from ds, an INTRASTATE
 * section from dsCmv and a PERMIT section from dsPmt. Each section reads the FleetInfo table of
 * its dataset and groups the rows by RegName in ascending key order. For each group it writes a
 * user heading, a column header row, one row per record and a record count. A single running row
 * index, currentRow, carries through every section, so each block starts where the previous one
 * ended.
 */
using NPOI.SS.Util;
using System;
using System.Data;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        #region Supplement Keyed By User

        #region General :: New - GenerateExcelSupplementKeyedByUser

        /**
		 * Generates Excel File for Supplement Keyed By User
		 * @param ds The Dataset Containing Data to Generate Report.
		 * @param userId The userId to use in Report Filename To Indicate The Report User.
		 * @return File Path of Xls File containing Supplement Keyed By User.
		 */
        private string generateExcelSupplementKeyedByUserAll(DataSet ds, DataSet dsCmv,
            DataSet dsPmt, DateTime startDate, DateTime endDate, string fleetType, string userId)
        {

            // Inputs: ds, dsCmv and dsPmt are read only through their FleetInfo tables, and each
            // table needs a RegName column plus the string columns named in the row loops.
            // fleetType decides whether any report body is written, startDate and endDate are only
            // printed in a title, and userId is passed on to the file name. If a dataset has no
            // FleetInfo table, AsEnumerable throws when that section is reached, after earlier
            // sections are already on the sheet but before saveFile runs.
            EntClientDto eDto = new EntClientDto();
            eDto.setClientAppType("Y");
            logger.debug("Entering GenerateReport.generateExcelSupplementKeyedByUser()");
            AppErrors errors = new AppErrors();
            // The folder part ends in today's date as day-month-year followed by a slash, so every
            // report of one day lands in the same subfolder. The folder date and the file name's
            // date and time each come from their own DateTime.Now call, so a run that straddles
            // midnight can pair one day's folder with the next day's file name.
            string reportPath = Constants.ReportFolderPath.Enterprise.SupplementKeyedInByUserReport + DateTime.Now.ToString("dd-MM-yyyy") + "/";
            string fullFilePath = string.Empty;
            // The time part uses "HH", which is a 24-hour clock. A run at 09:15 and one at 21:15
            // give different HHmmss digits.
            string filename = reportPath + "Supplement_Keyed_In_By_User" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The stamp handed to getReportFileName joins the yyyyMMdd date and the HHmmssfff time
            // with an underscore. Its result is both the path saveFile writes to and the method's
            // return value. The conditional passes an empty string when userId is empty and userId
            // itself otherwise, null included.
            fullFilePath = appUtil.getReportFileName(filename, Constants.CredentialFileSuffix.XLS,
                userId == string.Empty ? "" : userId);
            string cell = string.Empty;

            // The sheet is set up here, ahead of every column width and cell call below, all of
            // which go to this one ExcelFileUtility instance.
            Utility.Standard.Util.ExcelFileUtility excel = new Utility.Standard.Util.ExcelFileUtility(Utility.Standard.Resources.AppResources.hdrSuppKeyedByUser);
            excel.InitializeSheet(Utility.Standard.Resources.AppResources.hdrSuppKeyedByUser, true);

            // Left-aligned, vertically centred format, used for the values beside labels, the
            // first two column headers, every AccountNo data cell and the record count row.
            ExcelFileUtility.CustomCellFormat ccflr = new ExcelFileUtility.CustomCellFormat();
            ccflr.HAlignment = ExcelFileUtility.HAlign.Left;
            ccflr.VAlignment = ExcelFileUtility.VAlign.Center;

            // Right-aligned format for label cells that sit left of a value: the run date label,
            // each Application Type label and each create-user label.
            ExcelFileUtility.CustomCellFormat ccfrc = new ExcelFileUtility.CustomCellFormat();
            ccfrc.HAlignment = ExcelFileUtility.HAlign.Right;
            ccfrc.VAlignment = ExcelFileUtility.VAlign.Center;

            ExcelFileUtility.CustomCellFormat ccfrcn = new ExcelFileUtility.CustomCellFormat();
            ccfrcn.HAlignment = ExcelFileUtility.HAlign.Right;
            ccfrcn.VAlignment = ExcelFileUtility.VAlign.Center;
            ccfrcn.DataFormat = ExcelFileUtility.CellDataFormat.Numeric;

            // Centred string format, applied only to the merged two-row title blocks.
            ExcelFileUtility.CustomCellFormat ccfcc = new ExcelFileUtility.CustomCellFormat();
            ccfcc.HAlignment = ExcelFileUtility.HAlign.Center;
            ccfcc.VAlignment = ExcelFileUtility.VAlign.Center;
            ccfcc.DataFormat = ExcelFileUtility.CellDataFormat.String;

            // Bold Arial 10 is used for labels, the first two column headers and the count row.
            // The non-bold Arial 10 below goes only on the run date value and the AccountNo data
            // cells, and bold Arial 11 is kept for the merged titles.
            ExcelFileUtility.CustomFont cfbdar = new ExcelFileUtility.CustomFont();
            cfbdar.Bold = true;
            cfbdar.FontName = "Arial";
            cfbdar.FontSize = 10;

            ExcelFileUtility.CustomFont cfbdna = new ExcelFileUtility.CustomFont();
            cfbdna.Bold = false;
            cfbdna.FontName = "Arial";
            cfbdna.FontSize = 10;

            ExcelFileUtility.CustomFont cfbda = new ExcelFileUtility.CustomFont();
            cfbda.Bold = true;
            cfbda.FontName = "Arial";
            cfbda.FontSize = 11;

            // Neither variable gets a value here. Both are first assigned inside the fleetType
            // branch, where currentRow then holds the next row to write through every section in
            // turn.
            int currentRow;
            CellRangeAddress cra;

            //Total Rows Identifier
            int totalRows = 0;

            // All sheet content is written only when fleetType is blank. For any other value,
            // control goes straight to saveFile with just the sheet that InitializeSheet set up.
            if (Utility.Standard.Util.StringUtil.isBlank(fleetType))
            {
                // Widths cover columns 0 to 10, the eleven columns of the IRP and INTRASTATE
                // tables. The merged title blocks below end at column 9, and so does the permit
                // table.
                excel.setColumnWidth(0, 35);
                excel.setColumnWidth(1, 20);
                excel.setColumnWidth(2, 20);
                excel.setColumnWidth(3, 15);
                excel.setColumnWidth(4, 45);
                excel.setColumnWidth(5, 30);
                excel.setColumnWidth(6, 20);
                excel.setColumnWidth(7, 35);
                excel.setColumnWidth(8, 35);
                excel.setColumnWidth(9, 35);
                excel.setColumnWidth(10, 35);

                excel.createPatriarch();

                //preparing heading and bold it
                currentRow = 1;

                // The value getCell returns is dropped, so setCellValue and setCellStyle act on
                // the cell the utility last selected. Every write below therefore depends on the
                // getCell call just before it, and moving one of these calls would put a value or
                // style into a different cell.
                excel.getCell(currentRow, 7);
                excel.setCellValue(Utility.Standard.Resources.AppResources.lblRunDate.ToUpper());
                excel.setCellStyle(cfbdar, ccfrc, true);

                excel.getCell(currentRow, 8);
                excel.setCellValue(Utility.Standard.Util.StringUtil.DateToString(DateTime.Now));
                excel.setCellStyle(cfbdna, ccflr, true);

                // Row trace without the subtitle: run date at row 1, report title merged over rows
                // 3 and 4, date range over rows 5 and 6, the IRP application type row at 7, and
                // the first IRP block at 9. With the subtitle, everything from the date range on
                // moves down two rows.
                currentRow += 2;

                excel.getCell(currentRow, 0);
                excel.setCellValue(Utility.Standard.Resources.AppResources.lblsynevel);
                // Each title goes into the top-left cell and is then merged across two rows. The
                // range that mergeCell returns is what setCellStyleToMergedCell styles, which is
                // why cra is reassigned at every merge.
                cra = excel.mergeCell(currentRow, 0, currentRow + 1, 9);
                excel.setCellStyleToMergedCell(cra, cfbda, ccfcc, true);

                currentRow += 2;

                //Check for Demo then Remove Sub Title from Heading.
                if (Constants.IsDemo || Utility.Standard.Util.StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID", "DC", "CT", "AB", "BC" }))
                {
                    // Reached when Constants.IsDemo is set or equalsIgnoreCaseOr reports a match
                    // of BaseJuris against the five listed codes. The subtitle then takes the next
                    // two rows, and the heading rows after it shift down by two.
                    excel.getCell(currentRow, 0);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblSubTitle);
                    cra = excel.mergeCell(currentRow, 0, currentRow + 1, 9);
                    excel.setCellStyleToMergedCell(cra, cfbda, ccfcc, true);
                    currentRow += 2;
                }

                excel.getCell(currentRow, 0);
                // startDate and endDate appear only in this title, formatted by
                // StringUtil.DateToString. Nothing in this method filters rows by them, so the
                // rows printed are exactly those the FleetInfo tables hold.
                excel.setCellValue("CRS - Supplement Keyed Between " + Utility.Standard.Util.StringUtil.DateToString(startDate) +
                    " To " + Utility.Standard.Util.StringUtil.DateToString(endDate));
                cra = excel.mergeCell(currentRow, 0, currentRow + 1, 9);
                excel.setCellStyleToMergedCell(cra, cfbda, ccfcc, true);
                currentRow += 2;
                excel.getCell(currentRow, 0);
                // Each section opens with this label-value pair: the label right-aligned in column
                // 0 and the application type in column 1, then a two-row step to the first block.
                excel.setCellValue(string.Format("{0}: ", Utility.Standard.Resources.AppResources.lblApplicationType));
                excel.setCellStyle(cfbdar, ccfrc, true);

                excel.getCell(currentRow, 1);
                excel.setCellValue("IRP");
                excel.setCellStyle(cfbdar, ccflr, true);
                currentRow += 2;

                // With at least one data row, rows are grouped by RegName and each group gets its
                // own labelled block. With none, or only the blank row the caller adds when nothing
                // is found, the else branch writes only the headers and the count label.
                if (ds.Tables["FleetInfo"].AsEnumerable().Any(b => !b.IsNull("RegName")))
                {
                    // Groups FleetInfo rows by RegName and sorts the groups by key with the
                    // default string comparer, which is culture-sensitive; within a group, rows
                    // keep their table order. A DBNull RegName comes back from Field<string> as
                    // null, so such rows form a null-keyed group that sorts ahead of every named
                    // group. The query is deferred and runs once, when the foreach starts.
                    var sorted1 = from b in ds.Tables["FleetInfo"].AsEnumerable()
                                  group b by b.Field<string>("RegName") into grp
                                  orderby grp.Key
                                  select grp;
                    foreach (var grp in sorted1)
                    {
                        var result = grp.Key;

                        //Create Empty Rows As Needed - Between Supplement Create User Id
                        excel.getCell(currentRow, 0);
                        // Per-group heading: the create-user label right-aligned in column 0, and
                        // the group key, the RegName shared by the group's rows, left-aligned in
                        // column 1.
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppCreateUserId);
                        excel.setCellStyle(cfbdar, ccfrc, true);

                        excel.getCell(currentRow, 1);
                        excel.setCellValue(result);
                        excel.setCellStyle(cfbdar, ccflr, true);
                        // Block layout for a group that starts at row r with n rows: heading at r,
                        // column headers at r+1, data from r+2 to r+n+1, count at r+n+2, and the
                        // next group at r+n+4. For r = 9 and n = 3: headers at 10, data at 11 to
                        // 13, count at 14, next group at 16.
                        currentRow += 1;

                        //Create Column Header Row for Supplement by User.
                        excel.getCell(currentRow, 0);
                        // Only the first two headers get the bold label font and left alignment.
                        // Columns 2 to 10 are written with a null font and a null format.
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblAccountNo);
                        excel.setCellStyle(cfbdar, ccflr, false);

                        excel.getCell(currentRow, 1);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblFleetNo);
                        excel.setCellStyle(cfbdar, ccflr, false);

                        excel.getCell(currentRow, 2);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblFleetExpYearMonth);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 3);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblFleetType);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 4);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblCustomerName);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 5);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppNo);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 6);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppType);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 7);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblNoOfVehicles);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 8);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppCreateDateTime);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 9);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppPaymentDateTime);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 10);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppPaymentUserId);
                        excel.setCellStyle(null, null);

                        //Generate Rows For Fleet data here.
                        totalRows = 0;
                        // Every column is read with Field<string>, so each named column must exist
                        // in FleetInfo and hold strings. A column that is not in the table throws
                        // ArgumentException, a non-string column throws InvalidCastException, and
                        // DBNull comes back as null.
                        foreach (var dr in grp)
                        {
                            // currentRow moves on before each write, so the first data row sits
                            // directly under the header row. totalRows ends equal to the number of
                            // rows in the group.
                            currentRow++;
                            totalRows++;

                            // The Fleet No,Fleet Expire Date, Carrier Type comes from fleettable and other comes from Supp and customer tables.
                            excel.getCell(currentRow, 0);
                            excel.setCellValue(dr.Field<string>("AccountNo"));
                            excel.setCellStyle(cfbdna, ccflr, true);

                            excel.getCell(currentRow, 1);
                            excel.setCellValue(dr.Field<string>("FleetNo"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 2);
                            excel.setCellValue(dr.Field<string>("FleetExpDt"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 3);
                            excel.setCellValue(dr.Field<string>("FleetType"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 4);
                            excel.setCellValue(dr.Field<string>("Name1"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 5);
                            excel.setCellValue(dr.Field<string>("SuppNo"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 6);
                            excel.setCellValue(dr.Field<string>("SuppType"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 7);
                            // VehicleCount is fetched as a string, so the value passed on is text
                            // rather than a number.
                            excel.setCellValue(dr.Field<string>("VehicleCount"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 8);
                            excel.setCellValue(dr.Field<string>("SuppCreateDate"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 9);
                            excel.setCellValue(dr.Field<string>("SuppPaymentDate"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 10);
                            excel.setCellValue(dr.Field<string>("Name2"));
                            excel.setCellStyle(null, null);
                        }
                        // The count row follows the last data row. After the last group,
                        // currentRow already sits two rows past the count, and the section step
                        // below adds two more. The next application type label therefore lands
                        // four rows after the final count: count at 14, label at 18.
                        currentRow++;
                        excel.getCell(currentRow, 0);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblRecordCount);
                        excel.setCellStyle(cfbdar, ccflr, true);
                        excel.getCell(currentRow, 1);
                        excel.setCellValue(totalRows);
                        excel.setCellStyle(cfbdar, ccflr, true);
                        totalRows = 0;
                        currentRow++; //Add one more row to generate Report
                        currentRow++; //Add one more row to generate Report
                    }
                }
                //Only one User
                else
                {
                    //Create Empty Rows As Needed - Between Supplement
                    excel.getCell(currentRow, 0);
                    // Taken when no FleetInfo row has a RegName, an empty table included. The
                    // create-user label appears with no user beside it, followed by the header row
                    // and then the count label with no number next to it.
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppCreateUserId);
                    excel.setCellStyle(cfbdar, ccfrc, true);
                    currentRow += 1;

                    //Create Column Header Row for Supplement by User.
                    excel.getCell(currentRow, 0);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblAccountNo);
                    excel.setCellStyle(cfbdar, ccflr, false);

                    excel.getCell(currentRow, 1);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblFleetNo);
                    excel.setCellStyle(cfbdar, ccflr, false);

                    excel.getCell(currentRow, 2);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblFleetExpYearMonth);
                    excel.setCellStyle(null, null);

                    // In this branch the fleet type label is written to column 3, after the
                    // expiry label. Every later header here sits in the same column as
                    // in the grouped layout.
                    excel.getCell(currentRow, 3);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblFleetType);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 4);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblCustomerName);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 5);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppNo);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 6);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppType);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 7);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblNoOfVehicles);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 8);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppCreateDateTime);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 9);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppPaymentDateTime);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 10);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppPaymentUserId);
                    excel.setCellStyle(null, null);

                    currentRow++;
                    excel.getCell(currentRow, 0);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblRecordCount);
                    excel.setCellStyle(cfbdar, ccflr, true);
                }

                //here we continue with CMV application
                currentRow = currentRow + 2;
                // The gap before this label depends on which IRP branch ran. After grouped blocks,
                // the last count sits four rows above, leaving three blank rows. After the
                // fallback, the count label sits two rows above, leaving one: a fallback starting
                // at row 9 puts the count label at 11 and this label at 13.
                excel.getCell(currentRow, 0);
                excel.setCellValue(string.Format("{0}: ", Utility.Standard.Resources.AppResources.lblApplicationType));
                excel.setCellStyle(cfbdar, ccfrc, true);

                excel.getCell(currentRow, 1);
                // The INTRASTATE section repeats the IRP headers, columns and row mapping, reading
                // dsCmv instead of ds. Each section has its own copy of this code, so a column
                // change in one section does not reach the others.
                excel.setCellValue("INTRASTATE");
                excel.setCellStyle(cfbdar, ccflr, true);
                currentRow += 2;

                // Same test as for IRP, applied to dsCmv: at least one FleetInfo row with a
                // non-null RegName selects the grouped layout. dsCmv must hold a FleetInfo table
                // with a RegName column, or this line throws.
                if (dsCmv.Tables["FleetInfo"].AsEnumerable().Any(b => !b.IsNull("RegName")))
                {
                    var sorted1 = from b in dsCmv.Tables["FleetInfo"].AsEnumerable()
                                  group b by b.Field<string>("RegName") into grp
                                  orderby grp.Key
                                  select grp;
                    // Groups are written in the same ascending RegName order as in the IRP
                    // section, starting from the row currentRow holds after the INTRASTATE label.
                    foreach (var grp in sorted1)
                    {
                        var result = grp.Key;

                        //Create Empty Rows As Needed - Between Supplement Create User Id
                        excel.getCell(currentRow, 0);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppCreateUserId);
                        excel.setCellStyle(cfbdar, ccfrc, true);

                        excel.getCell(currentRow, 1);
                        excel.setCellValue(result);
                        excel.setCellStyle(cfbdar, ccflr, true);
                        currentRow += 1;

                        //Create Column Header Row for Supplement by User.
                        excel.getCell(currentRow, 0);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblAccountNo);
                        excel.setCellStyle(cfbdar, ccflr, false);

                        excel.getCell(currentRow, 1);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblFleetNo);
                        excel.setCellStyle(cfbdar, ccflr, false);

                        excel.getCell(currentRow, 2);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblFleetExpYearMonth);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 3);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblFleetType);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 4);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblCustomerName);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 5);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppNo);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 6);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppType);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 7);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblNoOfVehicles);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 8);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppCreateDateTime);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 9);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppPaymentDateTime);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 10);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppPaymentUserId);
                        excel.setCellStyle(null, null);

                        //Generate Rows For Fleet data here.
                        totalRows = 0;
                        // Same per-row mapping as the IRP loop: eleven string columns go into
                        // columns 0 to 10, and only AccountNo gets the regular-weight font.
                        foreach (var dr in grp)
                        {
                            currentRow++;
                            totalRows++;

                            // The Fleet No,Fleet Expire Date, Carrier Type comes from fleettable and other comes from Supp and customer tables.
                            excel.getCell(currentRow, 0);
                            excel.setCellValue(dr.Field<string>("AccountNo"));
                            excel.setCellStyle(cfbdna, ccflr, true);

                            excel.getCell(currentRow, 1);
                            excel.setCellValue(dr.Field<string>("FleetNo"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 2);
                            excel.setCellValue(dr.Field<string>("FleetExpDt"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 3);
                            excel.setCellValue(dr.Field<string>("FleetType"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 4);
                            excel.setCellValue(dr.Field<string>("Name1"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 5);
                            excel.setCellValue(dr.Field<string>("SuppNo"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 6);
                            excel.setCellValue(dr.Field<string>("SuppType"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 7);
                            excel.setCellValue(dr.Field<string>("VehicleCount"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 8);
                            excel.setCellValue(dr.Field<string>("SuppCreateDate"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 9);
                            excel.setCellValue(dr.Field<string>("SuppPaymentDate"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 10);
                            excel.setCellValue(dr.Field<string>("Name2"));
                            excel.setCellStyle(null, null);
                        }
                        // Count row and two-row step as in the IRP section. totalRows restarts at
                        // zero for every group, so each count covers one user only.
                        currentRow++;
                        excel.getCell(currentRow, 0);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblRecordCount);
                        excel.setCellStyle(cfbdar, ccflr, true);
                        excel.getCell(currentRow, 1);
                        excel.setCellValue(totalRows);
                        excel.setCellStyle(cfbdar, ccflr, true);
                        totalRows = 0;
                        currentRow++; //Add one more row to generate Report
                        currentRow++; //Add one more row to generate Report
                    }
                }
                //Only one User
                else
                {
                    //Create Empty Rows As Needed - Between Supplement
                    excel.getCell(currentRow, 0);
                    // INTRASTATE fallback: the same header-only block as in the IRP section, with
                    // no user value and no count value.
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppCreateUserId);
                    excel.setCellStyle(cfbdar, ccfrc, true);
                    currentRow += 1;

                    //Create Column Header Row for Supplement by User.
                    excel.getCell(currentRow, 0);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblAccountNo);
                    excel.setCellStyle(cfbdar, ccflr, false);

                    excel.getCell(currentRow, 1);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblFleetNo);
                    excel.setCellStyle(cfbdar, ccflr, false);

                    excel.getCell(currentRow, 2);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblFleetExpYearMonth);
                    excel.setCellStyle(null, null);

                    // As in the IRP fallback, this label goes into column 3, after the one
                    // just written in column 2.
                    excel.getCell(currentRow, 3);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblFleetType);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 4);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblCustomerName);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 5);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppNo);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 6);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppType);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 7);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblNoOfVehicles);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 8);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppCreateDateTime);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 9);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppPaymentDateTime);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 10);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblSuppPaymentUserId);
                    excel.setCellStyle(null, null);

                    currentRow++;
                    excel.getCell(currentRow, 0);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblRecordCount);
                    excel.setCellStyle(cfbdar, ccflr, true);
                }

                //here we continue with PMT
                currentRow = currentRow + 2;
                // PERMIT section: the same label-value opening, this time for dsPmt. The blank-row
                // gap above follows the same rule as before the INTRASTATE label, depending on
                // which INTRASTATE branch ran.
                excel.getCell(currentRow, 0);
                excel.setCellValue(string.Format("{0}: ", Utility.Standard.Resources.AppResources.lblApplicationType));
                excel.setCellStyle(cfbdar, ccfrc, true);

                excel.getCell(currentRow, 1);
                excel.setCellValue("PERMIT");
                excel.setCellStyle(cfbdar, ccflr, true);
                currentRow += 2;


                // dsPmt's FleetInfo is tested and grouped the same way. The PERMIT blocks use the
                // Pmt labels and ten columns, 0 to 9.
                if (dsPmt.Tables["FleetInfo"].AsEnumerable().Any(b => !b.IsNull("RegName")))
                {
                    var sorted1 = from b in dsPmt.Tables["FleetInfo"].AsEnumerable()
                                  group b by b.Field<string>("RegName") into grp
                                  orderby grp.Key
                                  select grp;
                    foreach (var grp in sorted1)
                    {
                        var result = grp.Key;

                        //Create Empty Rows As Needed - Between Supplement Create User Id
                        excel.getCell(currentRow, 0);
                        // The PERMIT heading uses lblPmtCreateUserId in place of the supplement
                        // create-user label. The group key still comes from RegName.
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblPmtCreateUserId);
                        excel.setCellStyle(cfbdar, ccfrc, true);

                        excel.getCell(currentRow, 1);
                        excel.setCellValue(result);
                        excel.setCellStyle(cfbdar, ccflr, true);
                        currentRow += 1;

                        //Create Column Header Row for Supplement by User.
                        excel.getCell(currentRow, 0);
                        // PERMIT headers fill columns 0 to 9, so column 10, which has a width set,
                        // stays empty in these blocks.
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblAccountNo);
                        excel.setCellStyle(cfbdar, ccflr, false);

                        excel.getCell(currentRow, 1);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblPermitYear);
                        excel.setCellStyle(cfbdar, ccflr, false);

                        excel.getCell(currentRow, 2);
                        excel.setCellValue((Utility.Standard.Resources.AppResources.lblPermitNo));
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 3);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblPermitType);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 4);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblCustomerName);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 5);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblDbaName);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 6);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblTransactionType);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 7);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblPmtCreateDateTime);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 8);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblPmtPaymentDateTime);
                        excel.setCellStyle(null, null);

                        excel.getCell(currentRow, 9);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblPmtPaymentUserId);
                        excel.setCellStyle(null, null);

                        //Generate Rows For Fleet data here.
                        totalRows = 0;
                        // Column mapping for permit rows: 0 AccountNo, 1 FleetExpDt, 2
                        // CarrierType, 3 FleetType, 4 Name1, 5 DBAName, 6 SuppType, 7
                        // SuppCreateDate, 8 SuppPaymentDate, 9 Name2. dsPmt's FleetInfo must
                        // therefore carry CarrierType and DBAName as string columns; the other two
                        // sections never read these. It does not need FleetNo, SuppNo or
                        // VehicleCount.
                        foreach (var dr in grp)
                        {
                            currentRow++;
                            totalRows++;

                            // The Fleet No,Fleet Expire Date, Carrier Type comes from fleettable and other comes from Supp and customer tables.
                            excel.getCell(currentRow, 0);
                            excel.setCellValue(dr.Field<string>("AccountNo"));
                            excel.setCellStyle(cfbdna, ccflr, true);

                            excel.getCell(currentRow, 1);
                            excel.setCellValue(dr.Field<string>("FleetExpDt"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 2);
                            excel.setCellValue(dr.Field<string>("CarrierType"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 3);
                            excel.setCellValue(dr.Field<string>("FleetType"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 4);
                            excel.setCellValue(dr.Field<string>("Name1"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 5);
                            excel.setCellValue(dr.Field<string>("DBAName"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 6);
                            excel.setCellValue(dr.Field<string>("SuppType"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 7);
                            excel.setCellValue(dr.Field<string>("SuppCreateDate"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 8);
                            excel.setCellValue(dr.Field<string>("SuppPaymentDate"));
                            excel.setCellStyle(null, null);

                            excel.getCell(currentRow, 9);
                            excel.setCellValue(dr.Field<string>("Name2"));
                            excel.setCellStyle(null, null);
                        }
                        // Count row and spacing follow the same rule as in the other sections.
                        // Nothing is written after the last PERMIT group, so the trailing
                        // increments only move currentRow.
                        currentRow++;
                        excel.getCell(currentRow, 0);
                        excel.setCellValue(Utility.Standard.Resources.AppResources.lblRecordCount);
                        excel.setCellStyle(cfbdar, ccflr, true);
                        excel.getCell(currentRow, 1);
                        excel.setCellValue(totalRows);
                        excel.setCellStyle(cfbdar, ccflr, true);
                        totalRows = 0;
                        currentRow++; //Add one more row to generate Report
                        currentRow++; //Add one more row to generate Report
                    }
                }
                //Only one User
                else
                {
                    //Create Empty Rows As Needed - Between Supplement
                    excel.getCell(currentRow, 0);
                    // PERMIT fallback: the same header row as the grouped layout, columns 0 to 9,
                    // followed by the bare count label.
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblPmtCreateUserId);
                    excel.setCellStyle(cfbdar, ccfrc, true);
                    currentRow += 1;

                    //Create Column Header Row for Supplement by User.
                    excel.getCell(currentRow, 0);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblAccountNo);
                    excel.setCellStyle(cfbdar, ccflr, false);

                    excel.getCell(currentRow, 1);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblPermitYear);
                    excel.setCellStyle(cfbdar, ccflr, false);

                    excel.getCell(currentRow, 2);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblPermitNo);
                    excel.setCellStyle(null, null);

                    // In this fallback the permit type label goes in column 3, after the permit
                    // number label in column 2.
                    excel.getCell(currentRow, 3);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblPermitType);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 4);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblCustomerName);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 5);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblDbaName);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 6);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblTransactionType);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 7);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblPmtCreateDateTime);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 8);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblPmtPaymentDateTime);
                    excel.setCellStyle(null, null);

                    excel.getCell(currentRow, 9);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblPmtPaymentUserId);
                    excel.setCellStyle(null, null);

                    currentRow++;
                    excel.getCell(currentRow, 0);
                    excel.setCellValue(Utility.Standard.Resources.AppResources.lblRecordCount);
                    excel.setCellStyle(cfbdar, ccflr, true);
                }
            }  // to create all transaction types from supp table

            // The file is saved once, after all three sections. An exception from any section's
            // table access ends the method before this call, so no file is written. When fleetType
            // is not blank, this saves the sheet as InitializeSheet left it.
            excel.saveFile(fullFilePath);
            logger.debug("Ending GenerateReport.generateExcelSupplementKeyedByUser()");
            // The returned path is the one built by getReportFileName, the same value passed to
            // saveFile.
            return fullFilePath;
        }
        #endregion

        #endregion
    }
}
