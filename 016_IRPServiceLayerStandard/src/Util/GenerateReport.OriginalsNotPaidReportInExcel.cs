/*
 * Builds a one-sheet Excel report for a given fleet expiration year and month, saves it under a
 * time-stamped, per-user file name and returns that path. The sheet is laid out top to bottom: run
 * date, merged title blocks, a parameter row, a header row, then one row for each record that
 * getOriginalsNOtPaidReportDataSet loads into the "OriginalsNotPaid" table. The record count is
 * known only after loading, so it is written last into a cell of the parameter row. That cell's
 * position depends on the same demo or jurisdiction test that decides whether a subtitle block is
 * added. Any failure is logged and rethrown wrapped in a new Exception.
 */
using System;
using System.Data;
using System.IO;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static ExcelUtility.Excel.BaseExcelFileUtility;
using static Utility.Standard.Util.Constants;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        #region DI


        #endregion

        

                
        /// <summary>
        /// Returns the saved file path. isDatafound is passed by reference into the data set loader
        /// and is also set to true here when at least one record comes back.
        /// </summary>
        public string generateOriginalsNOtPaidReportInExcel(short fleetExpYr, short fleetExpMM, string fltype, SessionContext context, ref bool isDatafound)
        {
            logger.debug("Entering GenerateReport.generateOriginalsNOtPaidReportInExcel()");

            string path = Utility.Standard.Util.Constants.ReportFolderPath.IRP.OriginalsNotPaidReportPath;

            // The name carries the date plus a 24-hour time with milliseconds (HHmmssfff), so
            // runs twelve hours apart with the same clock reading produce different base names.
            // The user id suffix added next tells different users apart.
            string fileLocation = path + "ORIGINALS_NOT_PAID_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // A null user id is replaced with an empty string, so the name helper always gets a
            // string along with the XLS suffix.
            fileLocation = appUtil.getReportFileName(fileLocation, CredentialFileSuffix.XLS, context.UserId == null ? "" : context.UserId);
            try
            {
                // The folder is ensured before any work, because the file is only written by
                // saveFile at the end.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }

                // The same report label is passed to the constructor and to InitializeSheet below.
                ExcelFileUtility excelFile = new ExcelFileUtility(AppResources.lblOriginalPaidReport);

                // The right-aligned style also carries TWO_DECIMALS and the centred style carries
                // TEXT, so picking an alignment here also picks a data format.
                CustomCellFormat styleMntanaAlignLeft = new CustomCellFormat()
                {
                    HAlignment = HAlign.Left,
                    VAlignment = VAlign.Center
                };

                CustomCellFormat styleMntanaAlignRight = new CustomCellFormat()
                {
                    HAlignment = HAlign.Right,
                    VAlignment = VAlign.Center,
                    DataFormat = CellDataFormat.TWO_DECIMALS
                };

                CustomCellFormat styleMntanaAlignCenter = new CustomCellFormat()
                {
                    HAlignment = HAlign.Center,
                    VAlignment = VAlign.Center,
                    DataFormat = CellDataFormat.TEXT
                };

                CustomFont fontMntanaBoldArial14 = new CustomFont()
                {
                    Bold = true,
                    FontName = "Arial",
                    FontSize = 14
                };

                CustomFont fontMntanaBoldArial10 = new CustomFont()
                {
                    Bold = true,
                    FontName = "Arial",
                    FontSize = 10
                };

                CustomFont fontNonBoldArial10 = new CustomFont()
                {
                    Bold = false,
                    FontName = "Arial",
                    FontSize = 10
                };

                // Same settings as fontMntanaBoldArial10; the two are interchangeable.
                CustomFont fontBoldArial10 = new CustomFont()
                {
                    Bold = true,
                    FontName = "Arial",
                    FontSize = 10
                };

                excelFile.InitializeSheet(AppResources.lblOriginalPaidReport);

                // Sets widths for the eight columns 0 to 7 that every header and data row below
                // uses.
                excelFile.setColumnWidth(0, 12);
                excelFile.setColumnWidth(1, 9);
                excelFile.setColumnWidth(2, 15);
                excelFile.setColumnWidth(3, 19);
                excelFile.setColumnWidth(4, 19);
                excelFile.setColumnWidth(5, 25);
                excelFile.setColumnWidth(6, 25);
                excelFile.setColumnWidth(7, 15);

                // Layout trace: run date on row 0, title merged over rows 2-3, an optional
                // subtitle over rows 4-5, then the report title over the next two rows. The
                // parameter row lands on row 7 without the subtitle or row 9 with it, and the
                // headers sit two rows lower.
                int row = 0;

                // Throughout, a cell is selected with getCell and then given its value and style.
                excelFile.getCell(row, 6);
                excelFile.setCellValue(AppResources.lblRunDate + ":");
                excelFile.setCellStyle(fontBoldArial10, styleMntanaAlignRight);
                excelFile.getCell(row, 7);
                excelFile.setCellValue(StringUtil.DateToString(DateTime.Now));
                excelFile.setCellStyle(fontNonBoldArial10, styleMntanaAlignLeft);

                row += 2;
                // Spans two rows and all eight columns. The text goes into the top-left cell and
                // the style is applied to the whole merged range.
                var cra7 = excelFile.mergeCell(row, 0, row + 1, 7);
                excelFile.getCell(row, 0);
                excelFile.setCellValue(AppResources.lblsynevel);
                excelFile.setCellStyleToMergedCell(cra7, fontMntanaBoldArial14, styleMntanaAlignCenter);

                row += 2;
                // True for demo mode or when the base jurisdiction matches one of the five codes,
                // ignoring case. The extra block pushes every later row down by two.
                if (Utility.Standard.Util.Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "DC", "CT", "AB", "BC"))
                {
                    var cra8 = excelFile.mergeCell(row, 0, row + 1, 7);
                    excelFile.getCell(row, 0);
                    excelFile.setCellValue(AppResources.lblSubTitle);
                    excelFile.setCellStyleToMergedCell(cra8, fontMntanaBoldArial14, styleMntanaAlignCenter);
                    row += 2;
                }

                var cra88 = excelFile.mergeCell(row, 0, row + 1, 7);
                excelFile.getCell(row, 0);
                excelFile.setCellValue(AppResources.lblOriginalPaidReport.ToUpper());
                excelFile.setCellStyleToMergedCell(cra88, fontMntanaBoldArial14, styleMntanaAlignCenter);


                // Advancing by three leaves one blank row between the report title and the
                // parameter row.
                row += 3;


                excelFile.getCell(row, 0);
                excelFile.setCellValue(AppResources.lblFleetExpirationYear + ":");
                // The label sits in column 0 and is merged across columns 0-1, then styled both as
                // a merged range and as the current cell.
                var cra = excelFile.mergeCell(row, 0, row, 1);
                excelFile.setCellStyleToMergedCell(cra, fontMntanaBoldArial10, styleMntanaAlignRight);
                excelFile.setCellStyle(fontMntanaBoldArial10, styleMntanaAlignRight);

                excelFile.getCell(row, 2);
                // The year is written as a numeric value, while the month below is written as
                // text.
                excelFile.setCellValue(fleetExpYr);
                excelFile.setCellStyle(fontNonBoldArial10, styleMntanaAlignLeft);

                excelFile.getCell(row, 3);
                excelFile.setCellValue(AppResources.lblFleetExpirationMonth + ":");

                var crb = excelFile.mergeCell(row, 3, row, 4);
                excelFile.setCellStyleToMergedCell(crb, fontMntanaBoldArial10, styleMntanaAlignRight);

                excelFile.getCell(row, 5);
                // The "00" format pads the month, so 3 becomes "03".
                excelFile.setCellValue(fleetExpMM.ToString("00"));
                excelFile.setCellStyle(fontNonBoldArial10, styleMntanaAlignLeft);


                excelFile.getCell(row, 6);
                // Only the label is written here. The count goes into column 7 of this row after
                // the data is loaded.
                excelFile.setCellValue(AppResources.lblttlrecord + ":");
                excelFile.setCellStyle(fontMntanaBoldArial10, styleMntanaAlignLeft);



                // Skips one blank row, so the headers sit two rows below the parameter row.
                row++; row++;


                excelFile.getCell(row, 0);
                excelFile.setCellValue(AppResources.lblAccountNo);
                excelFile.setCellStyle(fontMntanaBoldArial10, styleMntanaAlignLeft);

                excelFile.getCell(row, 1);
                excelFile.setCellValue(AppResources.lblFleetNo);
                excelFile.setCellStyle(fontMntanaBoldArial10, styleMntanaAlignLeft);

                excelFile.getCell(row, 2);
                excelFile.setCellValue(AppResources.lblFleetType);
                excelFile.setCellStyle(fontMntanaBoldArial10, styleMntanaAlignLeft);

                excelFile.getCell(row, 3);
                excelFile.setCellValue(AppResources.lblInvoice + " " + AppResources.lblAmountDueUs);
                excelFile.setCellStyle(fontMntanaBoldArial10, styleMntanaAlignLeft);

                excelFile.getCell(row, 4);
                excelFile.setCellValue(AppResources.lblLastUser);
                excelFile.setCellStyle(fontMntanaBoldArial10, styleMntanaAlignLeft);

                excelFile.getCell(row, 5);
                excelFile.setCellValue(AppResources.lblAccountName);
                excelFile.setCellStyle(fontMntanaBoldArial10, styleMntanaAlignLeft);


                excelFile.getCell(row, 6);
                excelFile.setCellValue(AppResources.lblDbaName);
                excelFile.setCellStyle(fontMntanaBoldArial10, styleMntanaAlignLeft);

                excelFile.getCell(row, 7);
                excelFile.setCellValue(AppResources.lblUsdot);
                excelFile.setCellStyle(fontMntanaBoldArial10, styleMntanaAlignLeft);




                row++;


                DataSet dataSet = new DataSet();

                // Fills dataSet with the "OriginalsNotPaid" table for the given year, month and
                // fleet type, using the user's language preference.
                getOriginalsNOtPaidReportDataSet(dataSet, fleetExpYr, fleetExpMM, fltype, ref isDatafound, context.UserLanguagePref);

                // Count is both the number of data rows written below and the value placed in the
                // total cell.
                int Count = dataSet.Tables["OriginalsNotPaid"].Rows.Count;
                if (dataSet.Tables["OriginalsNotPaid"].Rows.Count > 0)
                {
                    // When no rows come back, isDatafound keeps whatever value the loader left in
                    // it.
                    isDatafound = true;
                }
                if ((dataSet.Tables["OriginalsNotPaid"] != null) && (dataSet.Tables["OriginalsNotPaid"].Rows.Count > 0))
                {
                    // Writes one sheet row per record in header column order, starting directly
                    // under the header row.
                    foreach (DataRow dr in dataSet.Tables["OriginalsNotPaid"].Rows)
                    {
                        excelFile.getCell(row, 0);
                        excelFile.setCellValue(dr["AccountNo"]);
                        excelFile.setCellStyle(fontNonBoldArial10, styleMntanaAlignLeft);

                        excelFile.getCell(row, 1);
                        excelFile.setCellValue(dr["FleetNo"]);
                        excelFile.setCellStyle(fontNonBoldArial10, styleMntanaAlignLeft);

                        excelFile.getCell(row, 2);
                        excelFile.setCellValue(dr["CMVFleetType"]);
                        excelFile.setCellStyle(fontNonBoldArial10, styleMntanaAlignLeft);

                        excelFile.getCell(row, 3);
                        // The amount is written as text with a "$" prefix, so 125.5 becomes
                        // "$125.5". A DBNull value converts to an empty string and leaves only
                        // "$".
                        excelFile.setCellValue("$"+dr["InvoiceAmtDue"]?.ToString());
                        excelFile.setCellStyle(fontNonBoldArial10, styleMntanaAlignRight);

                        excelFile.getCell(row, 4);
                        excelFile.setCellValue(dr["LAST_UPD_USERID"]);
                        excelFile.setCellStyle(fontNonBoldArial10, styleMntanaAlignLeft);

                        excelFile.getCell(row, 5);
                        excelFile.setCellValue(dr["RegName"]);
                        excelFile.setCellStyle(fontNonBoldArial10, styleMntanaAlignLeft);

                        excelFile.getCell(row, 6);
                        excelFile.setCellValue(dr["FleetExpMonth"]);
                        excelFile.setCellStyle(fontNonBoldArial10, styleMntanaAlignLeft);

                        excelFile.getCell(row, 7);
                        excelFile.setCellValue(dr["CustomerType"]);
                        excelFile.setCellStyle(fontNonBoldArial10, styleMntanaAlignLeft);

                        row++;
                    }
                }


                // Repeats the subtitle test so the count lands at row 9 or row 7, column 7, next
                // to the total label. This must stay in step with the layout above.
                if (Utility.Standard.Util.Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "DC", "CT", "AB", "BC"))
                {
                    excelFile.getCell(9, 7);
                }
                else
                {
                    excelFile.getCell(7, 7);
                }
                excelFile.setCellValue(Count);
                excelFile.setCellStyle(fontNonBoldArial10, styleMntanaAlignLeft);

                // The workbook is written to disk only here, after every cell has been filled.
                excelFile.saveFile(fileLocation);

            }
            catch (Exception ex)
            {
                // Logs the full exception, then rethrows with the message and the original as
                // inner exception. The exit log and return are then skipped.
                logger.fatal("Exception in GenerateReport.generateOriginalsNOtPaidReportInExcel():" + ex);
                throw new Exception("Exception in GenerateReport.generateOriginalsNOtPaidReportInExcel():" + ex.Message, ex);
            }
            finally
            {

            }
            logger.debug("Exiting GenerateReport.generateOriginalsNOtPaidReportInExcel()");

            // Returns the name produced by getReportFileName, which was built before the try
            // block.
            return fileLocation;

        }



    }
}
