/*
 * Builds an Excel sheet of equipment for one USDOT number and fleet expiration period, saves it
 * under the account list report folder with a timestamped name, and returns that name. The single
 * method draws the title block first, then fills the report data set through
 * GetEquipmentByUSDOTDataSet. It then writes summary fields from the "ReportInfo" table, column
 * headings, and one sheet row per record in the "EquipmentByUSDOT" table. A single rowIndex cursor
 * places every block, so adding, removing or resizing any block shifts everything below it. Any
 * failure is logged and rethrown as a wrapping exception, and the file name is returned only on
 * success.
 */
namespace IRPServiceLayer.Standard.Util
{
    using System;
    using System.IO;
    using System.Data;

    using NPOI.SS.Util;

    using Utility.Standard.Util;
    using Utility.Standard.Resources;

    /// <summary>
    /// This class is for generating various reports using NPOI library.
    /// </summary>   
    public partial class GenerateReport
    {
        #region Public Methods   
        /// <summary>
        /// This method is for generating Equipment By USDOT Report report using NPOI library.
        /// </summary>
        public String GenerateEquipmentByUSDOTInExcel(int usdot, short FleetExpYear, short FleetExpMonth, string FlType, ref bool isDataFound, string electronicDeliveryTyp, SessionContext context)
        {
            logger.debug("Entering GenerateReport.GenerateEquipmentByUSDOTInExcel()");

            // This folder is both the prefix of the file name and the directory that is created
            // below if it is missing.
            string strFilePath = Constants.ReportFolderPath.IRP.AccountListReportPath;
            // The name carries the date and a 24-hour time down to milliseconds, e.g.
            // "EQUIPMENT_BY_USDOT_REPORT_20240105_151522123".
            string strFileName = strFilePath + "EQUIPMENT_BY_USDOT_REPORT_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");

            // The adjusted name from getReportFileName becomes both the save target and the
            // method's return value.
            strFileName = appUtil.getReportFileName(strFileName, Constants.CredentialFileSuffix.XLS, context.UserId == string.Empty ? "" : context.UserId);
            try
            {                
                // The folder must exist before saveFile runs. CreateDirectory also creates any
                // missing parent folders.
                if (!Directory.Exists(strFilePath))
                {
                    Directory.CreateDirectory(strFilePath);
                }

                // The formats and fonts built next are plain settings objects. They are reused for
                // many cells through setCellStyle and setCellStyleToMergedCell.
                ExcelFileUtility excelUtility = new ExcelFileUtility(AppResources.lblIRPEquipmentByUsdotReport);//Create execl utility instence.
                ExcelFileUtility.CustomCellFormat fmtLeft = new ExcelFileUtility.CustomCellFormat();
                fmtLeft.HAlignment = ExcelFileUtility.HAlign.Left;//Left alignment
                fmtLeft.VAlignment = ExcelFileUtility.VAlign.Center;//Center vertical alignment
                ExcelFileUtility.CustomCellFormat fmtRight = new ExcelFileUtility.CustomCellFormat();
                fmtRight.HAlignment = ExcelFileUtility.HAlign.Right;//Right alignment
                fmtRight.VAlignment = ExcelFileUtility.VAlign.Center;//Center vertical alignment
                fmtRight.DataFormat = ExcelFileUtility.CellDataFormat.NUMBER;
                ExcelFileUtility.CustomCellFormat fmtCenter = new ExcelFileUtility.CustomCellFormat();
                fmtCenter.HAlignment = ExcelFileUtility.HAlign.Center;//Center horizontal alignment
                fmtCenter.VAlignment = ExcelFileUtility.VAlign.Center;//Center vertical alignment
                fmtCenter.DataFormat = ExcelFileUtility.CellDataFormat.STRING;
                ExcelFileUtility.CustomFont fontMainTitle = new ExcelFileUtility.CustomFont();
                fontMainTitle.Bold = true;//Font bold
                fontMainTitle.FontName = "Arial";//Arial font
                fontMainTitle.FontSize = 14;//Font size is 14
                ExcelFileUtility.CustomFont fontSubTitle = new ExcelFileUtility.CustomFont();
                fontSubTitle.Bold = true;//Font bold
                fontSubTitle.FontName = "Arial";//Arial font
                fontSubTitle.FontSize = 10;//Font size is 10
                ExcelFileUtility.CustomFont fontRegular = new ExcelFileUtility.CustomFont();
                fontRegular.Bold = false;//Bold false
                fontRegular.FontName = "Arial";//Arial font
                fontRegular.FontSize = 10;//Font size is 10
                ExcelFileUtility.CustomFont fontHeading = new ExcelFileUtility.CustomFont();
                fontHeading.Bold = true;//Font bold
                fontHeading.FontName = "Arial";//Arial font
                fontHeading.FontSize = 10;//Font size is 10
                // rowIndex is the zero-based sheet row that the next block writes to. Every block
                // advances it by the number of rows it uses plus any blank spacer rows.
                int rowIndex = 0;
                // The sheet must be initialized before any width, merge or cell call, since all of
                // those act on it.
                excelUtility.InitializeSheet(AppResources.lblIRPEquipmentByUsdotReport, true);
                // Widths are set for columns 0 to 17, but the detail table below only fills
                // columns 0 to 9.
                excelUtility.setColumnWidth(0, 12);
                excelUtility.setColumnWidth(1, 20);
                excelUtility.setColumnWidth(2, 15);
                excelUtility.setColumnWidth(3, 10);
                excelUtility.setColumnWidth(4, 25);
                excelUtility.setColumnWidth(5, 30);
                excelUtility.setColumnWidth(6, 9);
                excelUtility.setColumnWidth(7, 8);
                excelUtility.setColumnWidth(8, 14);
                excelUtility.setColumnWidth(9, 25);
                excelUtility.setColumnWidth(10, 12);
                excelUtility.setColumnWidth(11, 17);
                excelUtility.setColumnWidth(12, 15);
                excelUtility.setColumnWidth(13, 12);
                excelUtility.setColumnWidth(14, 17);
                excelUtility.setColumnWidth(15, 11);
                excelUtility.setColumnWidth(16, 10);
                excelUtility.setColumnWidth(17, 14);

                // Rows 0 and 1 stay empty. Each title block merges columns 0-1 over two rows as a
                // blank spacer. It writes its text in column 2 and merges columns 2-8 over the
                // same two rows as a centered main title.
                rowIndex = 2;
                // Each getCell call picks the cell that the following setCellValue and
                // setCellStyle calls act on, so the order of these three calls matters.
                CellRangeAddress cellRangeAddress = excelUtility.mergeCell(rowIndex, 0, rowIndex + 1, 1);
                excelUtility.getCell(rowIndex, 2);
                excelUtility.setCellValue(AppResources.lblsynevel);
                CellRangeAddress cellRangeAddress1 = excelUtility.mergeCell(rowIndex, 2, rowIndex + 1, 8);
                excelUtility.setCellStyleToMergedCell(cellRangeAddress1, fontMainTitle, fmtCenter, true);
                // Each title takes two rows, so the cursor moves by 2. Here it moves from row 2 to
                // row 4.
                rowIndex = rowIndex + 2;

                // In demo mode, or for the listed base jurisdictions, a subtitle block is
                // inserted. This pushes every later row down by two. For example, the report title
                // moves from rows 4-5 to rows 6-7.
                if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID", "DC", "CT", "AB", "BC", "MO", "FL", "MB" }))
                {
                    CellRangeAddress cellRangeAddress5 = excelUtility.mergeCell(rowIndex, 0, rowIndex + 1, 1);
                    excelUtility.getCell(rowIndex, 2);
                    excelUtility.setCellValue(AppResources.lblSubTitle);
                    CellRangeAddress cellRangeAddress10 = excelUtility.mergeCell(rowIndex, 2, rowIndex + 1, 8);
                    excelUtility.setCellStyleToMergedCell(cellRangeAddress10, fontMainTitle, fmtCenter, true);
                    rowIndex = rowIndex + 2;
                }
                CellRangeAddress cellRangeAddress2 = excelUtility.mergeCell(rowIndex, 0, rowIndex + 1, 1);
                excelUtility.getCell(rowIndex, 2);
                excelUtility.setCellValue(AppResources.lblIRPEquipmentByUsdotReport);
                CellRangeAddress cellRangeAddress6 = excelUtility.mergeCell(rowIndex, 2, rowIndex + 1, 8);
                excelUtility.setCellStyleToMergedCell(cellRangeAddress6, fontMainTitle, fmtCenter, true);
                // Adding 3 moves past the two-row title and leaves one blank row. Without the
                // subtitle, the title sits at row 4 and the USDOT line lands on row 7.
                rowIndex = rowIndex + 3;
                excelUtility.getCell(rowIndex, 0);
                excelUtility.setCellValue(AppResources.lblUSDotNo + ":");
                excelUtility.setCellStyle(fontSubTitle, fmtCenter, true);
                excelUtility.getCell(rowIndex, 1);
                // The "000000000" format pads the number to nine digits, so 12345 is written as
                // "000012345".
                excelUtility.setCellValue(usdot.ToString("000000000"));
                excelUtility.setCellStyle(fontRegular, fmtLeft, true);
                excelUtility.getCell(rowIndex, 7);
                excelUtility.setCellValue(AppResources.lblFleetExpirationYear + ":");
                // The fleet expiration year label spans columns 7-8 and is right aligned so it
                // sits next to its value in column 9.
                CellRangeAddress cellRangeAddress9 = excelUtility.mergeCell(rowIndex, 7, rowIndex, 8);
                excelUtility.setCellStyleToMergedCell(cellRangeAddress9, fontHeading, fmtRight, true);
                excelUtility.setCellStyle(fontSubTitle, fmtCenter, true);
                excelUtility.getCell(rowIndex, 9);
                excelUtility.setCellValue(FleetExpYear);
                excelUtility.setCellStyle(fontRegular, fmtLeft, true);
                // FleetExpMonth is not printed in this header, but it is passed to the data query
                // below along with the year and FlType.
                rowIndex++;
                DataSet dsDetails = new DataSet();
                // The data set is filled only after the header rows are drawn. isDataFound is
                // passed by reference, and its value after this call decides whether detail rows
                // are written.
                GetEquipmentByUSDOTDataSet(dsDetails, usdot, FleetExpYear, FleetExpMonth, FlType, ref isDataFound, context);
                // When the trailer fleet flag is set, an extra row shows total registered
                // vehicles. The label spans columns 0-5 and the value goes in column 6.
                if (Constants.IsTraierFleetExists)
                {
                    rowIndex++;
                    excelUtility.getCell(rowIndex, 0);
                    excelUtility.setCellValue(AppResources.lblTotalRegisteredVehicles + ":");
                    CellRangeAddress cellRangeAddress7 = excelUtility.mergeCell(rowIndex, 0, rowIndex, 5);
                    excelUtility.setCellStyleToMergedCell(cellRangeAddress7, fontHeading, fmtRight, true);
                    excelUtility.setCellStyle(fontSubTitle, fmtCenter, true);
                    if (dsDetails.Tables["ReportInfo"] != null && dsDetails.Tables["ReportInfo"].Rows.Count > 0)
                    {
                        // Every ReportInfo row writes to the same cell, so with several rows the
                        // last row's value is the one that stays.
                        foreach (DataRow dr in dsDetails.Tables["ReportInfo"].Rows)
                        {
                            excelUtility.getCell(rowIndex, 6);
                            excelUtility.setCellValue(dr["TotalDue"]);
                            excelUtility.setCellStyle(fontRegular, fmtLeft, true);

                        }
                    }
                    rowIndex++;
                }
                // The legal name label shares the row that holds total power units. The label is
                // in columns 7-8 and the value in column 9 comes from the CabCardID field.
                excelUtility.getCell(rowIndex, 7);
                excelUtility.setCellValue(AppResources.lblLegalName + ":");
                CellRangeAddress cellRangeAddress11 = excelUtility.mergeCell(rowIndex, 7, rowIndex, 8);
                excelUtility.setCellStyleToMergedCell(cellRangeAddress11, fontHeading, fmtRight, true);
                excelUtility.setCellStyle(fontSubTitle, fmtCenter, true);
                if (dsDetails.Tables["ReportInfo"] != null && dsDetails.Tables["ReportInfo"].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsDetails.Tables["ReportInfo"].Rows)
                    {
                        excelUtility.getCell(rowIndex, 9);
                        excelUtility.setCellValue(dr["CabCardID"]);
                        excelUtility.setCellStyle(fontRegular, fmtLeft, true);

                    }
                }
                // Total power units takes its value from the same TotalDue field used for
                // registered vehicles. It is placed in column 2 beside a label that spans columns
                // 0-1.
                excelUtility.getCell(rowIndex, 0);
                excelUtility.setCellValue(AppResources.lblTotalPowerUnitsNbr + ":");
                CellRangeAddress cellRangeAddress12 = excelUtility.mergeCell(rowIndex, 0, rowIndex, 1);
                excelUtility.setCellStyleToMergedCell(cellRangeAddress12, fontHeading, fmtRight, true);
                excelUtility.setCellStyle(fontSubTitle, fmtCenter, true);
                if (dsDetails.Tables["ReportInfo"] != null && dsDetails.Tables["ReportInfo"].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsDetails.Tables["ReportInfo"].Rows)
                    {
                        excelUtility.getCell(rowIndex, 2);
                        excelUtility.setCellValue(dr["TotalDue"]);
                        excelUtility.setCellStyle(fontRegular, fmtLeft, true);

                    }
                }

                rowIndex++;
                // The trailer units row appears only when the trailer fleet flag is set. The value
                // cell is selected once before the loop, so each Hst value overwrites column 6.
                // The style is then applied even when ReportInfo has no rows.
                if (Constants.IsTraierFleetExists)
                {
                    rowIndex++;
                    excelUtility.getCell(rowIndex, 0);
                    excelUtility.setCellValue(AppResources.lblTotalTrailerUnitsNbr + ":");
                    CellRangeAddress cellRangeAddress8 = excelUtility.mergeCell(rowIndex, 0, rowIndex, 5);
                    excelUtility.setCellStyleToMergedCell(cellRangeAddress8, fontHeading, fmtRight, true);
                    excelUtility.getCell(rowIndex, 6);
                    if (dsDetails.Tables["ReportInfo"] != null && dsDetails.Tables["ReportInfo"].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsDetails.Tables["ReportInfo"].Rows)
                        {
                            excelUtility.setCellValue(dr["Hst"]);

                        }
                    }
                    excelUtility.setCellStyle(fontRegular, fmtLeft, true);
                }
                // The run date is the time of generation, formatted by StringUtil.DateToString,
                // with the label in column 8 and the value in column 9.
                rowIndex++;
                excelUtility.getCell(rowIndex, 8);
                excelUtility.setCellValue(AppResources.lblRunDate + ":");
                excelUtility.setCellStyle(fontHeading, fmtRight, true);
                excelUtility.getCell(rowIndex, 9);
                excelUtility.setCellValue(StringUtil.DateToString(System.DateTime.Now));
                excelUtility.setCellStyle(fontRegular, fmtLeft, true);
                // Adding 2 leaves one blank row before the equipment section label, which spans
                // columns 0-2.
                rowIndex = rowIndex + 2;
                excelUtility.getCell(rowIndex, 0);
                excelUtility.setCellValue(AppResources.lblEquipmentInfo + ":");
                CellRangeAddress cellRangeAddress4 = excelUtility.mergeCell(rowIndex, 0, rowIndex, 2);
                excelUtility.setCellStyleToMergedCell(cellRangeAddress4, fontHeading, fmtLeft, true);

                // The double increment leaves a blank row between the section label and the column
                // headings.
                rowIndex++;
                rowIndex++;
                // The heading order in columns 0-9 must match the field order in the detail loop
                // below. Moving one without the other misaligns the headings.
                excelUtility.getCell(rowIndex, 0);
                excelUtility.setCellValue(AppResources.lblunits);
                excelUtility.setCellStyle(fontSubTitle, fmtLeft, true);
                excelUtility.getCell(rowIndex, 1);
                excelUtility.setCellValue(AppResources.lblVin);
                excelUtility.setCellStyle(fontSubTitle, fmtLeft, true);
                excelUtility.getCell(rowIndex, 2);
                excelUtility.setCellValue(AppResources.lblFleetNo);
                excelUtility.setCellStyle(fontSubTitle, fmtLeft, true);
                excelUtility.getCell(rowIndex, 3);
                excelUtility.setCellValue(AppResources.lblFleetType);
                excelUtility.setCellStyle(fontSubTitle, fmtLeft, true);
                excelUtility.getCell(rowIndex, 4);
                excelUtility.setCellValue(AppResources.lblType);
                excelUtility.setCellStyle(fontSubTitle, fmtLeft, true);
                excelUtility.getCell(rowIndex, 5);
                excelUtility.setCellValue(AppResources.lblMake);
                excelUtility.setCellStyle(fontSubTitle, fmtLeft, true);
                excelUtility.getCell(rowIndex, 6);
                excelUtility.setCellValue(AppResources.lblPlateNo);
                excelUtility.setCellStyle(fontSubTitle, fmtLeft, true);
                excelUtility.getCell(rowIndex, 7);
                excelUtility.setCellValue(AppResources.lblAccountNo);
                excelUtility.setCellStyle(fontSubTitle, fmtLeft, true);
                excelUtility.getCell(rowIndex, 8);
                excelUtility.setCellValue(AppResources.lblFleetExpiration);
                excelUtility.setCellStyle(fontSubTitle, fmtLeft, true);
                excelUtility.getCell(rowIndex, 9);
                excelUtility.setCellValue(AppResources.lblFleetLegal);
                excelUtility.setCellStyle(fontSubTitle, fmtLeft, true);
                // Detail rows start directly under the headings.
                rowIndex = rowIndex + 1;
                AppErrors errors = new AppErrors();
                // Detail rows are written only when the data call left isDataFound true. Otherwise
                // the flag is set to false and the file is still saved with headers only.
                if (isDataFound)
                {
                    isDataFound = true;

                    // A missing or empty EquipmentByUSDOT table writes no rows but leaves
                    // isDataFound true, so the caller cannot tell this case apart from a filled
                    // report.
                    if (dsDetails.Tables["EquipmentByUSDOT"] != null && dsDetails.Tables["EquipmentByUSDOT"].Rows.Count > 0)
                    {
                        // Each data row fills columns 0 to 9 of one sheet row, and the cursor
                        // advances once per record after the last column.
                        foreach (DataRow dr in dsDetails.Tables["EquipmentByUSDOT"].Rows)
                        {
                            excelUtility.getCell(rowIndex, 0);
                            excelUtility.setCellValue(dr["UnitNo"]);
                            excelUtility.setCellStyle(fontRegular, fmtLeft, true);
                            excelUtility.getCell(rowIndex, 1);
                            excelUtility.setCellValue(dr["VIN"]);
                            excelUtility.setCellStyle(fontRegular, fmtLeft, true);
                            excelUtility.getCell(rowIndex, 2);
                            excelUtility.setCellValue(dr["FleetNo"]);
                            excelUtility.setCellStyle(fontRegular, fmtLeft, true);
                            excelUtility.getCell(rowIndex, 3);
                            excelUtility.setCellValue(dr["FleetType"]);
                            excelUtility.setCellStyle(fontRegular, fmtLeft, true);
                            excelUtility.getCell(rowIndex, 4);
                            // The Type heading column is filled from the BodyStyle field.
                            excelUtility.setCellValue(dr["BodyStyle"]);
                            excelUtility.setCellStyle(fontRegular, fmtLeft, true);
                            excelUtility.getCell(rowIndex, 5);
                            excelUtility.setCellValue(dr["VehMake"]);
                            excelUtility.setCellStyle(fontRegular, fmtLeft, true);
                            excelUtility.getCell(rowIndex, 6);
                            excelUtility.setCellValue(dr["PlateNo"]);
                            excelUtility.setCellStyle(fontRegular, fmtLeft, true);
                            excelUtility.getCell(rowIndex, 7);
                            excelUtility.setCellValue(dr["AccountNo"]);
                            excelUtility.setCellStyle(fontRegular, fmtLeft, true);
                            excelUtility.getCell(rowIndex, 8);
                            // The fleet expiration column takes MonthYear exactly as the data set
                            // holds it, with no reformatting here.
                            excelUtility.setCellValue(dr["MonthYear"]);
                            excelUtility.setCellStyle(fontRegular, fmtLeft, true);
                            excelUtility.getCell(rowIndex, 9);
                            excelUtility.setCellValue(dr["RegName"]);
                            excelUtility.setCellStyle(fontRegular, fmtLeft, true);
                            rowIndex++;
                        }
                    }
                }
                else
                {
                    isDataFound = false;
                }


                // The workbook is written to disk only here, after all rows are in place. A
                // failure while building the sheet leaves no file.
                excelUtility.saveFile(strFileName);
            }
            catch (Exception ex)
            {
                // The full exception, including its stack, goes to the log. The rethrown exception
                // keeps the original as its inner exception, so callers still see the root cause.
                logger.fatal("Exception in GenerateReport.GenerateEquipmentByUSDOTInExcel():" + ex);
                throw new Exception("Exception in GenerateReport.GenerateEquipmentByUSDOTInExcel():" + ex.Message, ex);
            }
            finally
            {

            }
            // This exit log is reached only when no exception was thrown.
            logger.debug("Exiting GenerateReport.GenerateEquipmentByUSDOTInExcel()");

            // The returned string is the full path and name passed to saveFile, so the caller can
            // locate or deliver the file.
            return strFileName;
        }
        #endregion Public Methods   
    }
}
