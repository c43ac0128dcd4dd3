/*
 * Builds the account list report as an Excel sheet and returns the path of the saved file. The
 * method first names the file and loads the report rows into a DataSet, then lays out the sheet
 * from the top down: a run-date line, one or two title bands, the expiration year and month that
 * were searched, a column header row, one row per account and a totals row. A single row counter
 * moves down the sheet as each block is written. The cell writes rely on the ExcelFileUtility
 * object holding a current cell between calls. The isDataFound flag is passed by reference, so the
 * caller learns from it whether any rows were found.
 */
using System;
using System.IO;
using Utility.Standard.Resources;
using NPOI.SS.Util;
using Utility.Standard.Interface;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// GenerateAccountListReportInExcel
        /// </summary>
        /// <param name="fltexpYear"></param>
        /// <param name="fltexpMonth"></param>
        /// <param name="countyDistribution"></param>
        /// <param name="electronicDeliveryTyp"></param>
        /// <param name="fltype"></param>
        /// <param name="isDataFound"></param>
        /// <param name="userId">LoggedInUser</param>
        /// <returns></returns>
        public string GenerateAccountListReportInExcel(short fltexpYear, short fltexpMonth, string countyDistribution, string electronicDeliveryTyp, string fltype, ref bool isDataFound, string userId)
        {
            logger.debug("Entering GenerateReport.GenerateAccountListReportInExcel()");
            string path = Constants.ReportFolderPath.IRP.AccountListReportPath;
            // The name is made unique by run date plus time to the millisecond, e.g.
            // ACCOUNT_LIST_REPORT20240105_031502123. The time part uses the 24-hour "HH" format,
            // and getReportFileName then adds the user and the XLS suffix.
            string sTempFileName = path + "ACCOUNT_LIST_REPORT" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
            // An empty userId is passed on as an empty string, while any other value, null
            // included, is passed as it stands; the returned name is the full path the method
            // saves to and returns.
            sTempFileName = appUtil.getReportFileName(sTempFileName, Constants.CredentialFileSuffix.XLS, userId == string.Empty ? "" : userId);
            System.Data.DataSet dsAcctLstRpt = new System.Data.DataSet();
            // The data is loaded before the try block, so an exception thrown while loading is not
            // logged or wrapped by the catch below. Because isDataFound is passed by reference,
            // the loader can set it, and the branch further down reads that value.
            getAccountListReportDataSet(dsAcctLstRpt, fltexpYear, fltexpMonth, countyDistribution, fltype, ref isDataFound);
            try
            {
                // The report folder is created when it is missing, so that saveFile at the end has
                // a directory to write into.
                if (!Directory.Exists(path))
                {
                    Directory.CreateDirectory(path);
                }
                // The sheet title comes from the same resource label that InitializeSheet uses
                // below.
                ExcelFileUtility file = new ExcelFileUtility(AppResources.lblAccountListReport);

                #region get cell format

                // The cLeft format is used for text cells and cRight for numeric cells; cRight
                // also sets a number data format, so totals and counts are right-aligned.
                ExcelFileUtility.CustomCellFormat cLeft = new ExcelFileUtility.CustomCellFormat();
                cLeft.HAlignment = ExcelFileUtility.HAlign.Left;
                cLeft.VAlignment = ExcelFileUtility.VAlign.Center;

                ExcelFileUtility.CustomCellFormat cRight = new ExcelFileUtility.CustomCellFormat();
                cRight.HAlignment = ExcelFileUtility.HAlign.Right;
                cRight.VAlignment = ExcelFileUtility.VAlign.Center;
                cRight.DataFormat = ExcelFileUtility.CellDataFormat.Number;

                ExcelFileUtility.CustomCellFormat cHeader = new ExcelFileUtility.CustomCellFormat();
                cHeader.HAlignment = ExcelFileUtility.HAlign.Center;
                cHeader.VAlignment = ExcelFileUtility.VAlign.Center;
                cHeader.DataFormat = ExcelFileUtility.CellDataFormat.String;

                // fHeader1 (bold, size 14) is for the title bands; fHeader2 (bold, size 10) is for
                // the run-date label, the column headers and the totals; fData (bold, size 10) is
                // for the criteria labels; fDetail (regular, size 10) is for the values.
                ExcelFileUtility.CustomFont fHeader1 = new ExcelFileUtility.CustomFont();
                fHeader1.Bold = true;
                fHeader1.FontName = "Arial";
                fHeader1.FontSize = 14;

                ExcelFileUtility.CustomFont fHeader2 = new ExcelFileUtility.CustomFont();
                fHeader2.Bold = true;
                fHeader2.FontName = "Arial";
                fHeader2.FontSize = 10;

                ExcelFileUtility.CustomFont fDetail = new ExcelFileUtility.CustomFont();
                fDetail.Bold = false;
                fDetail.FontName = "Arial";
                fDetail.FontSize = 10;

                ExcelFileUtility.CustomFont fData = new ExcelFileUtility.CustomFont();
                fData.Bold = true;
                fData.FontName = "Arial";
                fData.FontSize = 10;
                #endregion

                #region initialize
                file.InitializeSheet(AppResources.lblAccountListReport, true);
                // Widths are set for columns 0 to 17, the same eighteen columns that the header
                // row and the data rows fill.
                file.setColumnWidth(0, 12);
                file.setColumnWidth(1, 9);
                file.setColumnWidth(2, 15);
                file.setColumnWidth(3, 10);
                file.setColumnWidth(4, 5);
                file.setColumnWidth(5, 4);
                file.setColumnWidth(6, 9);
                file.setColumnWidth(7, 8);
                file.setColumnWidth(8, 14);
                file.setColumnWidth(9, 13);
                file.setColumnWidth(10, 12);
                file.setColumnWidth(11, 17);
                file.setColumnWidth(12, 15);
                file.setColumnWidth(13, 12);
                file.setColumnWidth(14, 17);
                file.setColumnWidth(15, 11);
                file.setColumnWidth(16, 10);
                file.setColumnWidth(17, 14);
                #endregion
                int r = 0;//row index
                int rtemp = 4;//for run date;
                // Each value write follows the same order: getCell selects the cell, and the next
                // setCellValue and setCellStyle calls, which take no address, act on that cell.
                // Swapping these calls would write into the wrong cell.
                file.getCell(r, 15);
                file.setCellValue(AppResources.lblRunDate);
                // The run-date label spans columns 15 and 16 on row 0, and the date itself goes in
                // column 17.
                CellRangeAddress cellRange = file.mergeCell(r, 15, r, 16);
                file.setCellStyleToMergedCell(cellRange, fHeader2, cRight, true);
                rtemp++;
                file.getCell(r, 17);
                file.setCellValue(StringUtil.DateToString(System.DateTime.Now));
                file.setCellStyle(fDetail, cLeft, true);
                // One blank row is left, so the first title band starts on row 2.
                r += 2;

                file.getCell(r, 0);
                file.setCellValue(AppResources.lblsynevel);
                // Each title band is merged over two rows and all eighteen columns, which is why r
                // moves by 2 after each one.
                CellRangeAddress cellAddress2 = file.mergeCell(r, 0, r + 1, 17);
                file.setCellStyleToMergedCell(cellAddress2, fHeader1, cHeader, true);
                r += 2;

                // The subtitle band appears only in demo mode or when the base jurisdiction
                // matches one of the listed codes, compared without regard to case. When it
                // appears, every later block moves down two rows: the account list title starts on
                // row 6 instead of row 4.
                if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "DC", "CT", "AB", "BC"))
                {
                    file.getCell(r, 0);
                    file.setCellValue(AppResources.lblSubTitle);
                    CellRangeAddress cellRangeaddress1 = file.mergeCell(r, 0, r + 1, 17);
                    file.setCellStyleToMergedCell(cellRangeaddress1, fHeader1, cHeader, true);
                    r += 2;
                }
                file.getCell(r, 0);
                file.setCellValue(AppResources.lblCrsAccountListReport);
                CellRangeAddress cellRangeaddr2 = file.mergeCell(r, 0, r + 1, 17);
                file.setCellStyleToMergedCell(cellRangeaddr2, fHeader1, cHeader, true);

                // The title uses two rows and two more are left blank, so the criteria line lands
                // on row 8, or on row 10 when the subtitle is shown.
                r += 4;
                file.getCell(r, 0);
                file.setCellValue(AppResources.lblFleetExpirationYear);
                // The year label is merged over columns 0 to 8 and right-aligned, so it sits next
                // to its value in column 9. The month label spans columns 10 and 11, and its value
                // goes in column 12.
                CellRangeAddress cellAddress3 = file.mergeCell(r, 0, r, 8);
                file.setCellStyleToMergedCell(cellAddress3, fData, cRight, true);
                file.getCell(r, 9);
                file.setCellValue(fltexpYear);
                file.setCellStyle(fDetail, cLeft, true);
                file.getCell(r, 10);
                file.setCellValue(AppResources.lblFleetExpirationMonth);
                CellRangeAddress cellAddr4 = file.mergeCell(r, 10, r, 11);
                file.setCellStyleToMergedCell(cellAddr4, fData, cRight, true);

                file.getCell(r, 12);
                // The month is padded to two digits, so 3 is shown as "03".
                file.setCellValue(fltexpMonth.ToString("00"));
                file.setCellStyle(fDetail, cLeft, true);

                // One blank row is left, and the column headers go on row 10, or on row 12 with
                // the subtitle.
                r++;
                r++;
                file.getCell(r, 0);
                file.setCellValue(AppResources.lblAccountNo);
                file.setCellStyle(fHeader2, cLeft, true);

                file.getCell(r, 1);
                file.setCellValue(AppResources.lblFleetNo);
                file.setCellStyle(fHeader2, cLeft, true);

                file.getCell(r, 2);
                file.setCellValue(AppResources.lblCustomerName);
                file.setCellStyle(fHeader2, cLeft, true);

                file.getCell(r, 3);
                file.setCellValue(AppResources.lblDbaName);
                file.setCellStyle(fHeader2, cLeft, true);

                file.getCell(r, 4);
                file.setCellValue(AppResources.lblStreet1);
                file.setCellStyle(fHeader2, cLeft, true);

                file.getCell(r, 5);
                file.setCellValue(AppResources.lblCity);
                file.setCellStyle(fHeader2, cLeft, true);

                file.getCell(r, 6);
                file.setCellValue(AppResources.lblJur);
                file.setCellStyle(fHeader2, cLeft, true);

                file.getCell(r, 7);
                file.setCellValue(AppResources.lblZipCode);
                file.setCellStyle(fHeader2, cLeft, true);

                file.getCell(r, 8);
                file.setCellValue(AppResources.lblMailingStreet);
                file.setCellStyle(fHeader2, cLeft, true);

                file.getCell(r, 9);
                file.setCellValue(AppResources.lblMailingCity);
                file.setCellStyle(fHeader2, cLeft, true);

                file.getCell(r, 10);
                file.setCellValue(AppResources.lblMailingJur);
                file.setCellStyle(fHeader2, cLeft, true);

                file.getCell(r, 11);
                file.setCellValue(AppResources.lblMailingZipCode);
                file.setCellStyle(fHeader2, cLeft, true);

                // Headers over the numeric columns (12, 13, 14 and 17) are right-aligned to match
                // the values beneath them.
                file.getCell(r, 12);
                file.setCellValue(AppResources.lblTotalMiles);
                file.setCellStyle(fHeader2, cRight, true);

                file.getCell(r, 13);
                file.setCellValue(AppResources.lblTotalPowerUnits);
                file.setCellStyle(fHeader2, cRight, true);

                file.getCell(r, 14);
                file.setCellValue(AppResources.lbltrailerUnits);
                file.setCellStyle(fHeader2, cRight, true);

                file.getCell(r, 15);
                file.setCellValue(AppResources.lblUSDotNo);
                file.setCellStyle(fHeader2, cLeft, true);

                file.getCell(r, 16);
                file.setCellValue(AppResources.lblFleetType);
                file.setCellStyle(fHeader2, cLeft, true);

                file.getCell(r, 17);
                file.setCellValue(AppResources.lblTotalMTMiles);
                file.setCellStyle(fHeader2, cRight, true);

                // These are long running totals for the totals row. For example, two accounts with
                // Miles values of 1200 and 800 give imMiles = 2000.
                long imMiles = 0, imMTMiles = 0, imPowerUnits = 0, imTrailerUnits = 0;
                // When the loader reports data but the AccountListRpt table is missing or has no
                // rows, the sheet keeps only its headers, no totals row is written, and
                // isDataFound stays true.
                if (isDataFound)
                {
                    isDataFound = true;
                    if (dsAcctLstRpt.Tables["AccountListRpt"] != null && dsAcctLstRpt.Tables["AccountListRpt"].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow drAcctLstRpt in dsAcctLstRpt.Tables["AccountListRpt"].Rows)
                        {
                            // Every data row goes one below the previous one, so the first account
                            // is on the row just under the header row.
                            r++;
                            file.getCell(r, 0);
                            file.setCellValue(drAcctLstRpt["AccountNo"]);
                            file.setCellStyle(fDetail, cLeft, true);

                            file.getCell(r, 1);
                            file.setCellValue(drAcctLstRpt["FleetNo"]);
                            file.setCellStyle(fDetail, cLeft, true);

                            file.getCell(r, 2);
                            file.setCellValue(drAcctLstRpt["LegalName"]);
                            file.setCellStyle(fDetail, cLeft, true);

                            file.getCell(r, 3);
                            file.setCellValue(drAcctLstRpt["Month"]);
                            file.setCellStyle(fDetail, cLeft, true);

                            file.getCell(r, 4);
                            file.setCellValue(drAcctLstRpt["Street"]);
                            file.setCellStyle(fDetail, cLeft, true);

                            file.getCell(r, 5);
                            file.setCellValue(drAcctLstRpt["City"]);
                            file.setCellStyle(fDetail, cLeft, true);

                            file.getCell(r, 6);
                            file.setCellValue(drAcctLstRpt["Jur"]);
                            file.setCellStyle(fDetail, cLeft, true);

                            file.getCell(r, 7);
                            file.setCellValue(drAcctLstRpt["ZipCode"]);
                            file.setCellStyle(fDetail, cLeft, true);

                            file.getCell(r, 8);
                            file.setCellValue(drAcctLstRpt["MailingStreet"]);
                            file.setCellStyle(fDetail, cLeft, true);

                            file.getCell(r, 9);
                            file.setCellValue(drAcctLstRpt["MailingCity"]);
                            file.setCellStyle(fDetail, cLeft, true);

                            file.getCell(r, 10);
                            file.setCellValue(drAcctLstRpt["MailingJur"]);
                            file.setCellStyle(fDetail, cLeft, true);

                            file.getCell(r, 11);
                            file.setCellValue(drAcctLstRpt["MailingZipCode"]);
                            file.setCellStyle(fDetail, cLeft, true);

                            file.getCell(r, 12);
                            // Each numeric field is added to its total with Convert.ToInt64 before
                            // the raw value is written. A DBNull or non-numeric value makes
                            // Convert throw, and the catch below wraps and rethrows that
                            // exception.
                            imMiles += Convert.ToInt64(drAcctLstRpt["Miles"]);
                            file.setCellValue(drAcctLstRpt["Miles"]);
                            file.setCellStyle(fDetail, cRight, true);

                            // Cells are addressed by column index, so writing column 17 before
                            // columns 13 and 14 still puts each value under its own header.
                            file.getCell(r, 17);
                            imMTMiles += Convert.ToInt64(drAcctLstRpt["MTMiles"]);
                            file.setCellValue(drAcctLstRpt["MTMiles"]);
                            file.setCellStyle(fDetail, cRight, true);

                            file.getCell(r, 13);
                            imPowerUnits += Convert.ToInt64(drAcctLstRpt["PowerUnits"]);
                            file.setCellValue(drAcctLstRpt["PowerUnits"]);
                            file.setCellStyle(fDetail, cRight, true);

                            file.getCell(r, 14);
                            imTrailerUnits += Convert.ToInt64(drAcctLstRpt["TrailerUnits"]);
                            file.setCellValue(drAcctLstRpt["TrailerUnits"]);
                            file.setCellStyle(fDetail, cRight, true);

                            file.getCell(r, 15);
                            file.setCellValue(drAcctLstRpt["UsdotNo"]);
                            file.setCellStyle(fDetail, cLeft, true);

                            file.getCell(r, 16);
                            file.setCellValue(drAcctLstRpt["FleetType"]);
                            file.setCellStyle(fDetail, cLeft, true);
                        }
                        // The totals row goes one row below the last account. Its label is in
                        // column 1 and is built from the total label, a literal "s" and the colon
                        // label.
                        r++;
                        file.getCell(r, 1);
                        file.setCellValue(AppResources.lblTotal + "s" + AppResources.lblcolon);
                        file.setCellStyle(fHeader2, cLeft, true);
                        // Each total is placed in the same column as the values it adds up and
                        // uses the bold header font.
                        file.getCell(r, 12);
                        file.setCellValue(imMiles);
                        file.setCellStyle(fHeader2, cRight, true);

                        file.getCell(r, 17);
                        file.setCellValue(imMTMiles);
                        file.setCellStyle(fHeader2, cRight, true);

                        file.getCell(r, 13);
                        file.setCellValue(imPowerUnits);
                        file.setCellStyle(fHeader2, cRight, true);

                        file.getCell(r, 14);
                        file.setCellValue(imTrailerUnits);
                        file.setCellStyle(fHeader2, cRight, true);
                    }
                }
                else
                {
                    // When no data was found the flag is set to false explicitly, but the file is
                    // still saved with only its headings, and the method still returns its path.
                    isDataFound = false;
                }
                // Saving happens inside the try block, so a failure to write the file is logged
                // and rethrown like any other error in the layout.
                file.saveFile(sTempFileName);
            }
            catch (Exception ex)
            {
                // The error is logged as fatal with the full exception text. The new exception
                // carries only the message, while keeping the original as its inner exception.
                logger.fatal("Exception in GenerateReport.GenerateAccountListReportInExcel():" + ex);
                throw new Exception("Exception in GenerateReport.GenerateAccountListReportInExcel():" + ex.Message, ex);
            }
            finally
            {
            }
            // The returned path is the same name that was saved, and it is returned whether or not
            // rows were found. Callers use isDataFound to tell an empty report from a full one.
            return sTempFileName;
        }//End of GenerateAccountListReportInExcel
    }
}
