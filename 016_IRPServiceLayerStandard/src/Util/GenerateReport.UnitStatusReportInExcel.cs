/*
 * Builds a vehicle status spreadsheet for one fleet, saves it in the vehicle status report folder
 * and returns the full path of the saved file. The layout depends on the vehicle supplement
 * lookup. When that lookup returns any records, the heading and vehicle rows come from the
 * "FleetInfo" and "UnitStatusInfo" tables that getUnitStatusReportDataSet fills into a DataSet.
 * When it returns none, only a heading block and an empty column-heading row are written, taken
 * from the fleet record or, if that is null, from the method's own arguments. A single rowIndex
 * cursor moves down the sheet as each block is written, so where a block lands depends on how many
 * rows the blocks above it used. Each cell is written by selecting it with getCell and then
 * setting its value and style, and any failure inside the main block is logged and rethrown
 * wrapped in a new Exception.
 */
using System;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using Utility.Standard.Resources;
using System.Data;
using NPOI.SS.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Writes the report for the fleet identified by account number, fleet number, expiration
        /// year and month, and supplement number. regstatus and cmvfltType are used only by
        /// getUnitStatusReportDataSet. flg is passed by reference into that method and is also set
        /// to true here for each FleetInfo row written. The method returns the folder path joined
        /// with the generated file name, and only after the file has been saved.
        /// </summary>
        public string generateUnitStatusReportInExcel(int accountNo, short fltNo, short fltExpYear, short fltExpMonth, short supNbr, string[] regstatus, string cmvfltType, SessionContext context, ref bool flg)
        {
            string filePath = "";
            string fileName = "";

            logger.debug("Entering GenerateReportReport.generateUnitStatusReportInExcel()");
            // The target folder is a fixed constant, so every run of this report writes into the
            // same folder and only the file name tells runs apart.
            filePath = Constants.ReportFolderPath.IRP.VehicleStatusReport;
            // The timestamp runs from month down to milliseconds, separated by dots, so two runs
            // only get the same base name if they start in the same millisecond.
            fileName = "Vehicle_Status_Report_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss.fff");
            // A null user id is replaced with an empty string before the name is built, so
            // getReportFileName never receives null for the user part.
            fileName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.XLS, context.UserId == null ? "" : context.UserId);

            // This check runs before the try block, so a failure to create the folder reaches the
            // caller unlogged and without the wrapping done in the catch below.
            if (!System.IO.Directory.Exists(filePath))
            {
                System.IO.Directory.CreateDirectory(filePath);
            }

            // The workbook is created with the vehicle status label, and the same label names the
            // sheet in InitializeSheet below.
            ExcelFileUtility excelFileObj = new ExcelFileUtility(AppResources.lblvehicleStatus);

            // The three cell formats share vertical centering and differ in horizontal alignment.
            // The left format sets no data format. The right format marks cells as NUMBER and is
            // used mainly for labels. The center format marks cells as STRING and is used only for
            // the merged report titles.
            BaseExcelFileUtility.CustomCellFormat leftCellFormatWithWrableColor = new BaseExcelFileUtility.CustomCellFormat();
            leftCellFormatWithWrableColor.HAlignment = BaseExcelFileUtility.HAlign.Left;
            leftCellFormatWithWrableColor.VAlignment = BaseExcelFileUtility.VAlign.Center;

            BaseExcelFileUtility.CustomCellFormat rightCellFormatWithWrableColor = new BaseExcelFileUtility.CustomCellFormat();
            rightCellFormatWithWrableColor.HAlignment = BaseExcelFileUtility.HAlign.Right;
            rightCellFormatWithWrableColor.VAlignment = BaseExcelFileUtility.VAlign.Center;
            rightCellFormatWithWrableColor.DataFormat = BaseExcelFileUtility.CellDataFormat.NUMBER;

            BaseExcelFileUtility.CustomCellFormat centerCellFormatWithWrableColor = new BaseExcelFileUtility.CustomCellFormat();
            centerCellFormatWithWrableColor.HAlignment = BaseExcelFileUtility.HAlign.Center;
            centerCellFormatWithWrableColor.VAlignment = BaseExcelFileUtility.VAlign.Center;
            centerCellFormatWithWrableColor.DataFormat = BaseExcelFileUtility.CellDataFormat.STRING;

            // Despite its name this font is 14 point, not 18. It is used only for the two-row
            // merged titles near the top of the sheet.
            BaseExcelFileUtility.CustomFont headFont18 = new BaseExcelFileUtility.CustomFont();
            headFont18.Bold = true;
            headFont18.FontName = "Arial";
            headFont18.FontSize = 14;

            // title and headFontBold below carry identical settings (bold Arial 10). title is used
            // for most labels, and headFontBold for the run date label and the upper-cased column
            // headings.
            BaseExcelFileUtility.CustomFont title = new BaseExcelFileUtility.CustomFont();
            title.Bold = true;
            title.FontName = "Arial";
            title.FontSize = 10;

            // The non-bold 10 point font is used for every data value, both in the heading block
            // and in the vehicle rows.
            BaseExcelFileUtility.CustomFont heading = new BaseExcelFileUtility.CustomFont();
            heading.Bold = false;
            heading.FontName = "Arial";
            heading.FontSize = 10;

            BaseExcelFileUtility.CustomFont headFontBold = new BaseExcelFileUtility.CustomFont();
            headFontBold.Bold = true;
            headFontBold.FontName = "Arial";
            headFontBold.FontSize = 10;

            // Widths are set for columns 0 through 17 before any cell is written. The cells this
            // method writes only reach as far as column 12, which holds the run date value.
            excelFileObj.InitializeSheet(AppResources.lblvehicleStatus, true);
            excelFileObj.setColumnWidth(0, 12);
            excelFileObj.setColumnWidth(1, 12);
            excelFileObj.setColumnWidth(2, 15);
            excelFileObj.setColumnWidth(3, 10);
            excelFileObj.setColumnWidth(4, 7);
            excelFileObj.setColumnWidth(5, 9);
            excelFileObj.setColumnWidth(6, 9);
            excelFileObj.setColumnWidth(7, 8);
            excelFileObj.setColumnWidth(8, 14);
            excelFileObj.setColumnWidth(9, 13);
            excelFileObj.setColumnWidth(10, 12);
            excelFileObj.setColumnWidth(11, 17);
            excelFileObj.setColumnWidth(12, 17);
            excelFileObj.setColumnWidth(13, 12);
            excelFileObj.setColumnWidth(14, 17);
            excelFileObj.setColumnWidth(15, 11);
            excelFileObj.setColumnWidth(16, 10);
            excelFileObj.setColumnWidth(17, 14);

            // rowIndex is the cursor for the next row to write. It is incremented to 1 before
            // anything is placed, so row 0 is always left blank.
            int rowIndex = 0;
            int hFleetCol = 4;

            try
            {
                // Only the length of this array is used: it chooses the branch and, in the
                // fleet-record branch, supplies the total unit count. The fleet record is used
                // only when the array is empty.
                UnitStatusReportDto[] vehicleSupplements = _vehicleSupplementDao.fetchDataForUnitStatusReport(accountNo, fltNo, fltExpYear, fltExpMonth, supNbr);
                FleetDto fdetails = _fleetDao.fetchFleet(accountNo, fltNo, fltExpYear, fltExpMonth);

                rowIndex++;
                DataSet reportData = new DataSet();
                // The DataSet is filled on every run, but its tables are read only when vehicle
                // supplements exist. The call may also change flg before this method sets it.
                this.getUnitStatusReportDataSet(reportData, accountNo, fltNo, fltExpYear, fltExpMonth, supNbr, regstatus, cmvfltType, ref flg, context);

                // A non-empty supplement array selects the DataSet-driven layout. An empty one
                // selects a heading-only layout built from the fleet record or from the arguments.
                if (vehicleSupplements.Length > 0)
                {
                    // The null check on the table comes before Rows is read, so a DataSet without
                    // a FleetInfo table skips the heading instead of throwing. In that case no
                    // heading block is written and the vehicle rows below start at row 1.
                    if (reportData.Tables["FleetInfo"] != null && reportData.Tables["FleetInfo"].Rows.Count > 0)
                    {
                        // Each FleetInfo row produces a complete heading block, from the run date
                        // down to the column headings. If the table holds several rows, the blocks
                        // stack one after another before any vehicle row.
                        foreach (DataRow unitstatusdata in reportData.Tables["FleetInfo"].Rows)
                        {
                            flg = true;

                            // The run date label goes in column 11 and the current date in column
                            // 12 of row 1, at the top right of the sheet.
                            excelFileObj.getCell(rowIndex, 11);
                            excelFileObj.setCellValue(AppResources.lblRunDate + ":");
                            excelFileObj.setCellStyle(headFontBold, rightCellFormatWithWrableColor, true);

                            hFleetCol++;
                            excelFileObj.getCell(rowIndex, 12);
                            excelFileObj.setCellValue(StringUtil.DateToString(DateTime.Now));
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                            // Skipping two rows leaves row 2 blank. The first title then occupies
                            // rows 3 and 4.
                            rowIndex = rowIndex + 2;

                            // Columns 0 to 1 are merged across the title's two rows so the area
                            // left of the title stays one blank block. The title text itself is
                            // placed in column 2 and merged through column 10.
                            CellRangeAddress cra = excelFileObj.mergeCell(rowIndex, 0, rowIndex + 1, 1);
                            excelFileObj.getCell(rowIndex, 2);
                            excelFileObj.setCellValue(AppResources.lblsynevel);
                            CellRangeAddress currentCellLocation = excelFileObj.mergeCell(rowIndex, 2, rowIndex + 1, 10);
                            // When the base jurisdiction is CT the titles are left-aligned;
                            // otherwise they are centered. This choice exists only in this branch,
                            // and the two heading-only branches always center their titles.
                            if (StringUtil.equalsIgnoreCase(this.utilSettings.BaseJuris, "CT"))
                            {
                                excelFileObj.setCellStyleToMergedCell(currentCellLocation, headFont18, leftCellFormatWithWrableColor, true);
                            }
                            else
                            {
                                excelFileObj.setCellStyleToMergedCell(currentCellLocation, headFont18, centerCellFormatWithWrableColor, true);
                            }

                            rowIndex = rowIndex + 2;

                            // The subtitle is added in demo mode or when the base jurisdiction
                            // matches one of the listed codes. It takes two more rows and pushes
                            // everything below it down by two. Without it the vehicle status title
                            // sits on rows 5 to 6; with it, on rows 7 to 8.
                            if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(this.utilSettings.BaseJuris, new string[] { "ID", "DC", "CT", "AB", "BC" }))
                            {
                                CellRangeAddress cra1 = excelFileObj.mergeCell(rowIndex, 0, rowIndex + 1, 1);
                                excelFileObj.getCell(rowIndex, 2);
                                excelFileObj.setCellValue(AppResources.lblSubTitle);
                                CellRangeAddress currentCellLocation1 = excelFileObj.mergeCell(rowIndex, 2, rowIndex + 1, 10);
                                if (StringUtil.equalsIgnoreCase(this.utilSettings.BaseJuris, "CT"))
                                {
                                    excelFileObj.setCellStyleToMergedCell(currentCellLocation1, headFont18, leftCellFormatWithWrableColor, true);
                                }
                                else
                                {
                                    excelFileObj.setCellStyleToMergedCell(currentCellLocation1, headFont18,centerCellFormatWithWrableColor,true);
                                }

                                rowIndex = rowIndex + 2;
                            }

                            // The third title repeats the sheet's vehicle status label with the
                            // same merge pattern as the titles above.
                            CellRangeAddress cra2 = excelFileObj.mergeCell(rowIndex, 0, rowIndex + 1, 1);
                            excelFileObj.getCell(rowIndex, 2);
                            excelFileObj.setCellValue(AppResources.lblvehicleStatus);
                            CellRangeAddress currentCellLocation2 = excelFileObj.mergeCell(rowIndex, 2, rowIndex + 1, 10);
                            if (StringUtil.equalsIgnoreCase(this.utilSettings.BaseJuris, "CT"))
                            {
                                excelFileObj.setCellStyleToMergedCell(currentCellLocation2, headFont18, leftCellFormatWithWrableColor, true);
                            }
                            else
                            {
                                excelFileObj.setCellStyleToMergedCell(currentCellLocation2, headFont18, centerCellFormatWithWrableColor, true);
                            }

                            // Advancing by three leaves one blank row under the title. Traced from
                            // row 1, the account row lands on row 8 without the subtitle and on
                            // row 10 with it.
                            rowIndex = rowIndex + 3;

                            // The heading block has two label columns: left labels in column 1
                            // with values in column 2, and right labels in columns 7 to 8 with
                            // values in column 9.
                            excelFileObj.getCell(rowIndex, 1);
                            excelFileObj.setCellValue(AppResources.lblAccountNo + ":");
                            excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 2);
                            // DataRow values are passed to setCellValue as they come from the
                            // table, with no padding or formatting here. The heading-only branches
                            // format fleet number and month themselves.
                            excelFileObj.setCellValue(unitstatusdata["Can"]);
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);
                            
                            excelFileObj.getCell(rowIndex, 8);
                            excelFileObj.setCellValue(AppResources.lblFleetNo + ":");
                            excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 9);
                            excelFileObj.setCellValue(unitstatusdata["FleetNo"]);
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                            rowIndex++;
                            excelFileObj.getCell(rowIndex, 1);
                            excelFileObj.setCellValue(AppResources.lblLegalName + ":");
                            excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 2);
                            excelFileObj.setCellValue(unitstatusdata["RegName"]);
                            // The legal name value is merged across columns 2 to 5 so long names
                            // have room. Its label on the right is merged across columns 7 to 8.
                            CellRangeAddress currentCellLocation7 = excelFileObj.mergeCell(rowIndex, 2, rowIndex, 5);
                            excelFileObj.setCellStyleToMergedCell(currentCellLocation7, heading, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 7);
                            excelFileObj.setCellValue(AppResources.lblFleetExpirationYear + ":");
                            CellRangeAddress currentCellLocation8 = excelFileObj.mergeCell(rowIndex, 7, rowIndex, 8);
                            excelFileObj.setCellStyleToMergedCell(currentCellLocation8, title, rightCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 9);
                            excelFileObj.setCellValue(unitstatusdata["FleetExpDt"]);
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                            rowIndex++;
                            excelFileObj.getCell(rowIndex, 1);
                            excelFileObj.setCellValue(AppResources.lblDbaName + ":");
                            excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 2);
                            // The DBA row and the fleet type beside it appear only in this branch
                            // and in the argument-based fallback, not in the fleet-record branch.
                            excelFileObj.setCellValue(unitstatusdata["DBAName"]);
                            CellRangeAddress currentCellLocation9 = excelFileObj.mergeCell(rowIndex, 2, rowIndex, 5);
                            excelFileObj.setCellStyleToMergedCell(currentCellLocation9, heading, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 7);
                            excelFileObj.setCellValue(AppResources.lblFleetType + ":");
                            CellRangeAddress currentCellLocation10 = excelFileObj.mergeCell(rowIndex, 7, rowIndex, 8);
                            excelFileObj.setCellStyleToMergedCell(currentCellLocation10, title, rightCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 9);
                            excelFileObj.setCellValue(unitstatusdata["FleetType"]);
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                            rowIndex++;
                            excelFileObj.getCell(rowIndex, 1);
                            excelFileObj.setCellValue(AppResources.lblSupplementNo + ":");
                            excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 2);
                            // The supplement number and the fleet expiration month share this row,
                            // both taken from the FleetInfo row.
                            excelFileObj.setCellValue(unitstatusdata["SuppNo"]);
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 7);
                            excelFileObj.setCellValue(AppResources.lblFleetExpirationMonth + ":");
                            CellRangeAddress currentCellLocation11 = excelFileObj.mergeCell(rowIndex, 7, rowIndex, 8);
                            excelFileObj.setCellStyleToMergedCell(currentCellLocation11, title, rightCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 9);
                            excelFileObj.setCellValue(unitstatusdata["FlMonth"]);
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                            rowIndex++;
                            excelFileObj.getCell(rowIndex, 1);
                            excelFileObj.setCellValue(AppResources.lblTotalUnit + ":");
                            excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 2);
                            // The total unit count comes from the FleetInfo row's VehicleCount
                            // column, not from the length of the supplement array.
                            excelFileObj.setCellValue(unitstatusdata["VehicleCount"]);
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 8);              
                            excelFileObj.setCellValue(AppResources.lblTin + ":");
                            excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 9);
                            excelFileObj.setCellValue(unitstatusdata["TIN"]);
                            // The TIN value is merged across columns 9 to 10 on the same row as
                            // the total unit count.
                            CellRangeAddress currentCellLocation13 = excelFileObj.mergeCell(rowIndex, 9, rowIndex, 10);
                            excelFileObj.setCellStyleToMergedCell(currentCellLocation13, heading, leftCellFormatWithWrableColor, true);

                            // Two increments leave one blank row between the heading block and the
                            // column headings.
                            rowIndex++;
                            rowIndex++;
                            // The column-heading row uses the same columns and merges as each
                            // vehicle row below: unit 0, USDOT 1, VIN 2 to 4, status 5, weight
                            // group 6 to 7, type 8, year 9, make 10, plate 11.
                            excelFileObj.getCell(rowIndex, 0);
                            excelFileObj.setCellValue(AppResources.lblunit);
                            excelFileObj.setCellStyle(title, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 1);
                            excelFileObj.setCellValue(AppResources.lblUsdot);
                            excelFileObj.setCellStyle(title, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 2);
                            excelFileObj.setCellValue(AppResources.lblVin);
                            CellRangeAddress currentCellLocation16 = excelFileObj.mergeCell(rowIndex, 2, rowIndex, 4);
                            excelFileObj.setCellStyleToMergedCell(currentCellLocation16, title, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 5);
                            // Only the status, type, year, make and plate labels are upper-cased
                            // here. The unit, USDOT, VIN and weight labels are used exactly as the
                            // resources give them.
                            excelFileObj.setCellValue(AppResources.lblStatus.ToUpper());
                            excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 6);
                            excelFileObj.setCellValue(AppResources.lblwt);
                            CellRangeAddress currentCellLocation19 = excelFileObj.mergeCell(rowIndex, 6, rowIndex, 7);
                            excelFileObj.setCellStyleToMergedCell(currentCellLocation19, title, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 8);
                            excelFileObj.setCellValue(AppResources.lblType.ToUpper());
                            excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 9);
                            excelFileObj.setCellValue(AppResources.lblYear.ToUpper());
                            excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 10);
                            excelFileObj.setCellValue(AppResources.lblMake.ToUpper());
                            excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 11);
                            excelFileObj.setCellValue(AppResources.lblPlate.ToUpper());
                            excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);

                            // After this increment the cursor points at the first vehicle row.
                            // Traced from row 1 with one FleetInfo row, that is row 15 without the
                            // subtitle and row 17 with it.
                            rowIndex++;
                        }
                    }

                    // The same null-then-count guard applies here. Without UnitStatusInfo rows the
                    // sheet ends at the column headings.
                    if (reportData.Tables["UnitStatusInfo"] != null && reportData.Tables["UnitStatusInfo"].Rows.Count > 0)
                    {
                        // Each record takes one row. Its cells are written in no particular column
                        // order, but each lands in the column that matches its heading.
                        foreach (DataRow veh in reportData.Tables["UnitStatusInfo"].Rows)
                        {
                            excelFileObj.getCell(rowIndex, 8);
                            excelFileObj.setCellValue(veh["VehType"]);
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 9);
                            excelFileObj.setCellValue(veh["ModelYear"]);
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 11);
                            excelFileObj.setCellValue(veh["PlateNo"]);
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 0);
                            excelFileObj.setCellValue(veh["UnitNo"]);
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 2);
                            excelFileObj.setCellValue(veh["VIN"]);
                            // The VIN is merged across columns 2 to 4 and the weight group across
                            // columns 6 to 7. These ranges must match the heading row's merges for
                            // the columns to line up.
                            CellRangeAddress currentCellLocation20 = excelFileObj.mergeCell(rowIndex, 2, rowIndex, 4);
                            excelFileObj.setCellStyleToMergedCell(currentCellLocation20, heading, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 6);
                            excelFileObj.setCellValue(veh["WgtGrpInd"]);
                            CellRangeAddress currentCellLocation21 = excelFileObj.mergeCell(rowIndex, 6, rowIndex, 7);
                            excelFileObj.setCellStyleToMergedCell(currentCellLocation21, heading, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 10);
                            excelFileObj.setCellValue(veh["VehMake"]);
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 5);
                            excelFileObj.setCellValue(veh["VehicleStatus"]);
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                            excelFileObj.getCell(rowIndex, 1);
                            excelFileObj.setCellValue(veh["UsDot"]);
                            excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                            // The cursor moves once per vehicle, so rows follow the order of the
                            // table's rows with no gaps.
                            rowIndex++;
                        }
                    }
                }
                else
                {
                    // With no vehicle supplements, the heading is built from the fleet record when
                    // one is found. Only the column-heading row follows it, with no vehicle rows.
                    if (fdetails != null)
                    {
                        excelFileObj.getCell(rowIndex, 11);
                        // The run date label has no trailing colon in either heading-only branch,
                        // unlike the DataSet branch.
                        excelFileObj.setCellValue(AppResources.lblRunDate);
                        excelFileObj.setCellStyle(headFontBold, rightCellFormatWithWrableColor, true);

                        hFleetCol++;
                        excelFileObj.getCell(rowIndex, 12);
                        excelFileObj.setCellValue(StringUtil.DateToString(DateTime.Now));
                        excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                        rowIndex = rowIndex + 2;
                        CellRangeAddress cra = excelFileObj.mergeCell(rowIndex, 0, rowIndex + 1, 1);
                        excelFileObj.getCell(rowIndex, 2);
                        excelFileObj.setCellValue(AppResources.lblsynevel);
                        CellRangeAddress currentCellLocation = excelFileObj.mergeCell(rowIndex, 2, rowIndex + 1, 10);
                        // Titles in this branch are always centered, whatever the base
                        // jurisdiction.
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation, headFont18, centerCellFormatWithWrableColor, true);
                        rowIndex = rowIndex + 2;

                        if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(this.utilSettings.BaseJuris, new string[] { "ID", "DC", "CT", "AB", "BC" }))
                        {
                            CellRangeAddress cra1 = excelFileObj.mergeCell(rowIndex, 0, rowIndex + 1, 1);
                            excelFileObj.getCell(rowIndex, 2);
                            excelFileObj.setCellValue(AppResources.lblSubTitle);
                            CellRangeAddress currentCellLocation1 = excelFileObj.mergeCell(rowIndex, 2, rowIndex + 1, 10);
                            excelFileObj.setCellStyleToMergedCell(currentCellLocation1, headFont18, centerCellFormatWithWrableColor, true);
                            rowIndex = rowIndex + 2;
                        }

                        CellRangeAddress cra2 = excelFileObj.mergeCell(rowIndex, 0, rowIndex + 1, 1);
                        excelFileObj.getCell(rowIndex, 2);
                        excelFileObj.setCellValue(AppResources.lblvehicleStatus);
                        CellRangeAddress currentCellLocation2 = excelFileObj.mergeCell(rowIndex, 2, rowIndex + 1, 10);
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation2, headFont18, centerCellFormatWithWrableColor, true);
                        rowIndex = rowIndex + 3;

                        excelFileObj.getCell(rowIndex, 1);
                        excelFileObj.setCellValue(AppResources.lblAccountNo + ":");
                        excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 2);
                        // The account number comes from the fleet record rather than from the
                        // accountNo argument.
                        excelFileObj.setCellValue(fdetails.AccountNbr);
                        excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 8);
                        excelFileObj.setCellValue(AppResources.lblFleetNo + ":");
                        excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 9);
                        // The fleet number is zero-padded to three digits, so 7 becomes "007".
                        excelFileObj.setCellValue(fdetails.FleetNbr.ToString("000"));
                        excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                        rowIndex++;
                        // This branch writes four label rows: account, legal name, supplement and
                        // total units. It has no DBA or fleet type row, so the column headings
                        // land two rows higher than in the argument-based fallback.
                        excelFileObj.getCell(rowIndex, 1);
                        excelFileObj.setCellValue(AppResources.lblLegalName + ":");
                        excelFileObj.setCellStyle(title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 2);
                        excelFileObj.setCellValue(fdetails.RegistrantName);
                        CellRangeAddress currentCellLocation7 = excelFileObj.mergeCell(rowIndex, 2, rowIndex, 5);
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation7, heading, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 7);
                        excelFileObj.setCellValue(AppResources.lblFleetExpirationYear + ":");
                        CellRangeAddress currentCellLocation8 = excelFileObj.mergeCell(rowIndex, 7, rowIndex, 8);
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation8, title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 9);
                        excelFileObj.setCellValue(fdetails.FltExpYear);
                        excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                        rowIndex++;
                        excelFileObj.getCell(rowIndex, 1);
                        excelFileObj.setCellValue(AppResources.lblSupplementNo + ":");
                        excelFileObj.setCellStyle(title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 2);
                        // The supplement number is written as an empty string, leaving a styled
                        // blank cell.
                        excelFileObj.setCellValue("");
                        excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 7);
                        excelFileObj.setCellValue(AppResources.lblFleetExpirationMonth + ":");
                        CellRangeAddress currentCellLocation11 = excelFileObj.mergeCell(rowIndex, 7, rowIndex, 8);
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation11, title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 9);
                        // The expiration month is padded to two digits, so 3 becomes "03".
                        excelFileObj.setCellValue(fdetails.FltExpMonth.ToString("00"));
                        excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                        rowIndex++;
                        excelFileObj.getCell(rowIndex, 1);
                        excelFileObj.setCellValue(AppResources.lblTotalUnit + ":");
                        excelFileObj.setCellStyle(title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 2);
                        // This branch is reached only when the array is empty, so this cell always
                        // shows "0".
                        excelFileObj.setCellValue(vehicleSupplements.Length.ToString());
                        excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 8);
                        excelFileObj.setCellValue(AppResources.lblTin + ":");
                        excelFileObj.setCellStyle(title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 9);
                        // The TIN is zero-padded to nine digits, so 12345678 becomes "012345678".
                        excelFileObj.setCellValue(fdetails.TinNbr.ToString("000000000"));
                        CellRangeAddress currentCellLocation13 = excelFileObj.mergeCell(rowIndex, 9, rowIndex, 10);
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation13, heading, leftCellFormatWithWrableColor, true);

                        rowIndex++;
                        rowIndex++;
                        // The cursor is not advanced after this column-heading row because nothing
                        // is written below it.
                        excelFileObj.getCell(rowIndex, 0);
                        excelFileObj.setCellValue(AppResources.lblunit);
                        excelFileObj.setCellStyle(title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 1);
                        excelFileObj.setCellValue(AppResources.lblUsdot);
                        excelFileObj.setCellStyle(title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 2);
                        excelFileObj.setCellValue(AppResources.lblVin);
                        CellRangeAddress currentCellLocation16 = excelFileObj.mergeCell(rowIndex, 2, rowIndex, 4);
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation16, title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 5);
                        excelFileObj.setCellValue(AppResources.lblStatus.ToUpper());
                        excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 6);
                        excelFileObj.setCellValue(AppResources.lblwt);
                        CellRangeAddress currentCellLocation19 = excelFileObj.mergeCell(rowIndex, 6, rowIndex, 7);
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation19, title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 8);
                        excelFileObj.setCellValue(AppResources.lblType.ToUpper());
                        excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 9);
                        excelFileObj.setCellValue(AppResources.lblYear.ToUpper());
                        excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 10);
                        excelFileObj.setCellValue(AppResources.lblMake.ToUpper());
                        excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 11);
                        excelFileObj.setCellValue(AppResources.lblPlate.ToUpper());
                        excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);
                    }
                    else
                    {
                        // With neither supplements nor a fleet record, the heading is built from
                        // the method's arguments. Legal name, DBA, fleet type, supplement, total
                        // units and TIN get labels only, with no value cells.
                        excelFileObj.getCell(rowIndex, 11);
                        excelFileObj.setCellValue(AppResources.lblRunDate);
                        excelFileObj.setCellStyle(headFontBold, rightCellFormatWithWrableColor, true);

                        hFleetCol++;
                        excelFileObj.getCell(rowIndex, 12);
                        excelFileObj.setCellValue(StringUtil.DateToString(DateTime.Now));
                        excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                        rowIndex = rowIndex + 2;
                        CellRangeAddress cra = excelFileObj.mergeCell(rowIndex, 0, rowIndex + 1, 1);
                        excelFileObj.getCell(rowIndex, 2);
                        excelFileObj.setCellValue(AppResources.lblsynevel);
                        CellRangeAddress currentCellLocation = excelFileObj.mergeCell(rowIndex, 2, rowIndex + 1, 10);
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation, headFont18, centerCellFormatWithWrableColor, true);

                        rowIndex = rowIndex + 2;

                        if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(this.utilSettings.BaseJuris, new string[] { "ID", "DC", "CT", "AB", "BC" }))
                        {
                            CellRangeAddress cra1 = excelFileObj.mergeCell(rowIndex, 0, rowIndex + 1, 1);
                            excelFileObj.getCell(rowIndex, 2);
                            excelFileObj.setCellValue(AppResources.lblSubTitle);
                            CellRangeAddress currentCellLocation1 = excelFileObj.mergeCell(rowIndex, 2, rowIndex + 1, 10);
                            excelFileObj.setCellStyleToMergedCell(currentCellLocation1, headFont18, centerCellFormatWithWrableColor, true);

                            rowIndex = rowIndex + 2;
                        }

                        CellRangeAddress cra2 = excelFileObj.mergeCell(rowIndex, 0, rowIndex + 1, 1);
                        excelFileObj.getCell(rowIndex, 2);
                        excelFileObj.setCellValue(AppResources.lblvehicleStatus);
                        CellRangeAddress currentCellLocation2 = excelFileObj.mergeCell(rowIndex, 2, rowIndex + 1, 10);
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation2, headFont18, centerCellFormatWithWrableColor, true);
                        rowIndex = rowIndex + 3;

                        excelFileObj.getCell(rowIndex, 1);
                        excelFileObj.setCellValue(AppResources.lblAccountNo + ":");
                        CellRangeAddress currentCellLocation3 = excelFileObj.mergeCell(rowIndex, 1, rowIndex, 1);
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation3, title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 2);
                        // The raw account number argument is written unformatted.
                        excelFileObj.setCellValue(accountNo);
                        excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 8);
                        excelFileObj.setCellValue(AppResources.lblFleetNo + ":");
                        excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 9);
                        // The fleet number argument gets the same three-digit padding as the
                        // fleet-record branch.
                        excelFileObj.setCellValue(fltNo.ToString("000"));
                        excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                        rowIndex++;
                        excelFileObj.getCell(rowIndex, 1);
                        excelFileObj.setCellValue(AppResources.lblLegalName + ":");
                        excelFileObj.setCellStyle(title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 7);
                        excelFileObj.setCellValue(AppResources.lblFleetExpirationYear + ":");
                        CellRangeAddress currentCellLocation8 = excelFileObj.mergeCell(rowIndex, 7, rowIndex, 8);
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation8, title, rightCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 9);
                        // The expiration year argument is written as given, with no padding.
                        excelFileObj.setCellValue(fltExpYear);
                        excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                        rowIndex++;
                        excelFileObj.getCell(rowIndex, 1);
                        excelFileObj.setCellValue(AppResources.lblDbaName + ":");
                        excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 7);
                        excelFileObj.setCellValue(AppResources.lblFleetType + ":");
                        CellRangeAddress currentCellLocation10 = excelFileObj.mergeCell(rowIndex, 7, rowIndex, 8);
                        excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                        rowIndex++;
                        excelFileObj.getCell(rowIndex, 1);
                        excelFileObj.setCellValue(AppResources.lblSupplementNo + ":");
                        excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 7);
                        excelFileObj.setCellValue(AppResources.lblFleetExpirationMonth + ":");
                        CellRangeAddress currentCellLocation11 = excelFileObj.mergeCell(rowIndex, 7, rowIndex, 8);
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation11, title, rightCellFormatWithWrableColor, true);

                        // A month of -1 is shown as blank; any other value is padded to two
                        // digits, so 4 becomes "04". The string comparison matches only when the
                        // short value is exactly -1.
                        string flMont = fltExpMonth.ToString().Equals("-1")
                            ? "" : fltExpMonth.ToString("00");

                        excelFileObj.getCell(rowIndex, 9);
                        excelFileObj.setCellValue(flMont);
                        excelFileObj.setCellStyle(heading, leftCellFormatWithWrableColor, true);

                        rowIndex++;
                        excelFileObj.getCell(rowIndex, 1);
                        excelFileObj.setCellValue(AppResources.lblTotalUnit + ":");
                        excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 8);
                        excelFileObj.setCellValue(AppResources.lblTin + ":");
                        excelFileObj.setCellStyle(title, rightCellFormatWithWrableColor, true);

                        rowIndex++;
                        rowIndex++;
                        excelFileObj.getCell(rowIndex, 0);
                        // This branch uses the literal headings "UNIT" and "WEIGHT GROUP" instead
                        // of the resource labels used in the other two branches.
                        excelFileObj.setCellValue("UNIT");
                        excelFileObj.setCellStyle(title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 1);
                        excelFileObj.setCellValue(AppResources.lblUsdot);
                        excelFileObj.setCellStyle(title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 2);
                        excelFileObj.setCellValue(AppResources.lblVin);
                        CellRangeAddress currentCellLocation16 = excelFileObj.mergeCell(rowIndex, 2, rowIndex, 4);
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation16, title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 5);
                        excelFileObj.setCellValue(AppResources.lblStatus.ToUpper());
                        excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 6);
                        excelFileObj.setCellValue("WEIGHT GROUP");
                        CellRangeAddress currentCellLocation19 = excelFileObj.mergeCell(rowIndex, 6, rowIndex, 7);
                        excelFileObj.setCellStyleToMergedCell(currentCellLocation19, title, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 8);
                        excelFileObj.setCellValue(AppResources.lblType.ToUpper());
                        excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 9);
                        excelFileObj.setCellValue(AppResources.lblYear.ToUpper());
                        excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 10);
                        excelFileObj.setCellValue(AppResources.lblMake.ToUpper());
                        excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);

                        excelFileObj.getCell(rowIndex, 11);
                        excelFileObj.setCellValue(AppResources.lblPlate.ToUpper());
                        excelFileObj.setCellStyle(headFontBold, leftCellFormatWithWrableColor, true);
                    }
                }

                // Saving happens inside the try block, so any failure while building or writing
                // leaves no saved file and goes to the catch. The folder path and file name are
                // joined by plain concatenation, with no separator added here.
                excelFileObj.saveFile(filePath + fileName);
            }
            catch (Exception e)
            {
                // The failure is logged as fatal with its message, then rethrown as a plain
                // Exception carrying the same prefix and the original as its inner exception.
                // Callers therefore see the Exception type rather than the original exception
                // type.
                logger.fatal("Exception in ftaGenerateReportReport.generateUnitStatusReportInExcel():" + e.Message, e);
                throw new Exception("Exception in ftaGenerateReportReport.generateUnitStatusReportInExcel():" + e.Message, e);
            }
            logger.debug("Exiting ftaGenerateReportReport.generateUnitStatusReportInExcel()");

            // This return is reached only after the save succeeded, and the value is the same
            // string that was passed to saveFile.
            return filePath + fileName;
        }
    }
}
