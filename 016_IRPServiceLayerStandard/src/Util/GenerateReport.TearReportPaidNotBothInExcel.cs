/*
 * Builds an Excel (.xls) workbook listing temporary-authority records for a date range and returns
 * the path chosen for it. The method first picks a timestamped base name from irpFunction and has
 * appUtil turn it into the final file name. It then fills a DataSet through
 * getTearReportPaidNotBothDataSet. Next it writes a run-date cell, merged title rows, a period
 * line, column headers, one row per record in the "TearSuspension" table and a closing total line,
 * and saves the sheet. Column placement depends on utilSettings.BaseJuris: for "DC" and "CT" the
 * paid-date column is dropped and the later columns shift one place left.
 */
using System;
using System.IO;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using NPOI.HSSF.UserModel;
using NPOI.SS.Util;
using NPOI.SS.UserModel;
using Utility.Standard.Resources;
using Ionic.Zip;
using Newtonsoft.Json.Linq;
using System.Data;
using static ExcelUtility.Excel.BaseExcelFileUtility;


namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns the built file name. isDataFound is passed by reference into the data loader and
        /// is read again when the total is written.
        /// </summary>
        public string generateTearReportPaidNotBothInExcel(DateTime fromDate, DateTime toDate,
                                                            string reportType, string fleetType,
                                                            string Fleettype, ref bool isDataFound
                                                            , string irpFunction, string userId)
        {
            logger.debug("Entering GenerateReport.generateTearReportPaidNotBothInExcel()");
            string reportPath = Constants.ReportFolderPath.IRP.TEARReportPath;
            string filename = string.Empty;
            // The base name is the report folder, a prefix chosen by irpFunction (compared
            // ignoring case) and a stamp made of an eight-digit date, an underscore and a
            // nine-digit time that includes milliseconds. Any other irpFunction value leaves
            // filename at its initial value before getReportFileName is called.
            if (StringUtil.equalsIgnoreCase(irpFunction, "NON BILLED TA"))
                filename = reportPath + "IRP_INCOMPLETE_TEMPORARY_EVIDENCE_OF_APPORTIONED_REGISTRATION_REPORT_"
                                       + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            else if (StringUtil.equalsIgnoreCase(irpFunction, "TA REPORT"))
                filename = reportPath + "IRP_TA_REPORT_"
                                       + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");

            // Holds the record count that is finally passed to getTotalNameforTearReport.
            int iDataLength = 0;
            // A null userId is passed on as an empty string.
            filename = appUtil.getReportFileName(filename, Constants.CredentialFileSuffix.XLS,
                                                  userId == null ? "" : userId);
            // The data is loaded before the try block, so exceptions from the loader reach the
            // caller without the wrapping done in the catch below.
            DataSet dsreportdata = new DataSet();
            getTearReportPaidNotBothDataSet(dsreportdata, fromDate, toDate, reportType, fleetType,
                                           Fleettype, ref isDataFound);
            try
            {

                // The report folder is created if it does not exist, so that saveFile can write
                // into it.
                if (!Directory.Exists(reportPath))
                {
                    Directory.CreateDirectory(reportPath);
                }
                // All cell writes in this method follow the same order: getCell selects a
                // position, and the following setCellValue and setCellStyle calls act on that
                // cell. Reordering these calls would put values or styles on the wrong cell.
                ExcelFileUtility efu_TearFile = new ExcelFileUtility(AppResources.lblIRPSupplementNotPaid);
                CustomCellFormat cellFormatLeft = new CustomCellFormat
                {
                    HAlignment = HAlign.Left,
                    VAlignment = VAlign.Center
                };

                CustomCellFormat cellFormatRight = new CustomCellFormat
                {
                    HAlignment = HAlign.Right,
                    VAlignment = VAlign.Center,
                    DataFormat = CellDataFormat.DATEFORMAT
                };

                CustomCellFormat cellFormatcenter = new CustomCellFormat
                {
                    HAlignment = HAlign.Center,
                    VAlignment = VAlign.Center,
                    DataFormat = CellDataFormat.GENERAL
                };

                CustomFont reportTitleFont14bold = new CustomFont
                {
                    Bold = true,
                    FontName = "Arial",
                    FontSize = 14
                };

                CustomFont reportTitleFont10bold = new CustomFont
                {
                    Bold = true,
                    FontName = "Arial",
                    FontSize = 10
                };

                CustomFont reportTitleFont10normal = new CustomFont
                {
                    Bold = false,
                    FontName = "Arial",
                    FontSize = 10
                };

                // Uses the same settings as reportTitleFont10bold. It is used for the run-date
                // label and the merged legal-name header.
                CustomFont reportHeaderBoldFont = new CustomFont
                {
                    Bold = true,
                    FontName = "Arial",
                    FontSize = 10
                };

                // The sheet must exist before the column widths and cells below are set.
                efu_TearFile.InitializeSheet(AppResources.lblIncompleteTaReprt, true);

                #region ColumnSizing
                // Sets widths for columns 0 through 17. The headers and data use columns 0 to 13
                // at most.
                efu_TearFile.setColumnWidth(0, 13);
                efu_TearFile.setColumnWidth(1, 9);
                efu_TearFile.setColumnWidth(2, 15);
                efu_TearFile.setColumnWidth(3, 15);
                efu_TearFile.setColumnWidth(4, 12);
                efu_TearFile.setColumnWidth(5, 15);
                efu_TearFile.setColumnWidth(6, 21);
                efu_TearFile.setColumnWidth(7, 15);
                efu_TearFile.setColumnWidth(8, 12);
                efu_TearFile.setColumnWidth(9, 13);
                efu_TearFile.setColumnWidth(10, 16);
                efu_TearFile.setColumnWidth(11, 25);
                efu_TearFile.setColumnWidth(12, 17);
                efu_TearFile.setColumnWidth(13, 17);
                efu_TearFile.setColumnWidth(14, 17);
                efu_TearFile.setColumnWidth(15, 11);
                efu_TearFile.setColumnWidth(16, 10);
                efu_TearFile.setColumnWidth(17, 14);
                #endregion ColumnSizing

                // Row 0 holds the run-date label in column 12 and the current date in column 13.
                int RowNumber = 0;
                int Rundate = 4;
                efu_TearFile.getCell(RowNumber, 12);
                efu_TearFile.setCellValue(AppResources.lblRunDate + ":");
                efu_TearFile.setCellStyle(reportHeaderBoldFont, cellFormatRight, true);
                Rundate++;
                efu_TearFile.getCell(RowNumber, 13);
                efu_TearFile.setCellValue(StringUtil.DateToString(DateTime.Now));
                efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);

                // Each title occupies two rows. Columns 0 to 2 of those rows are merged and left
                // empty, and columns 3 to 10 are merged around the centred title text. RowNumber
                // therefore advances by 2 after each title.
                RowNumber += 2;

                CellRangeAddress cra1 = efu_TearFile.mergeCell(RowNumber, 0, RowNumber + 1, 2);
                efu_TearFile.getCell(RowNumber, 3);
                efu_TearFile.setCellValue(AppResources.lblsynevel);
                CellRangeAddress cra2 = efu_TearFile.mergeCell(RowNumber, 3, RowNumber + 1, 10);
                efu_TearFile.setCellStyleToMergedCell(cra2, reportTitleFont14bold, cellFormatcenter, true);

                RowNumber += 2;
                #region TitleDates
                // The subtitle block is added only in demo mode or for the listed base
                // jurisdictions. Every row below it moves down by two when it is present.
                if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "DC", "CT", "AB", "BC"))
                {
                    CellRangeAddress cra3 = efu_TearFile.mergeCell(RowNumber, 0, RowNumber + 1, 2);
                    efu_TearFile.getCell(RowNumber, 3);
                    efu_TearFile.setCellValue(AppResources.lblSubTitle);
                    CellRangeAddress cra4 = efu_TearFile.mergeCell(RowNumber, 3, RowNumber + 1, 10);
                    efu_TearFile.setCellStyleToMergedCell(cra4, reportTitleFont14bold, cellFormatcenter, true);
                    RowNumber += 2;
                }


                // Worked example: without the subtitle, the main title fills rows 4–5, the period
                // line is row 6, the headers are row 8 and data starts at row 9. With the
                // subtitle, the main title fills rows 6–7, the period line is row 8, the headers
                // are row 10 and data starts at row 11.
                CellRangeAddress cra5 = efu_TearFile.mergeCell(RowNumber, 0, RowNumber + 1, 2);
                efu_TearFile.getCell(RowNumber, 3);
                efu_TearFile.setCellValue(AppResources.lblIncompleteTaReprt);
                CellRangeAddress cra6 = efu_TearFile.mergeCell(RowNumber, 3, RowNumber + 1, 10);
                efu_TearFile.setCellStyleToMergedCell(cra6, reportTitleFont14bold, cellFormatcenter, true);

                RowNumber += 2;
                // The period line puts the from-label in merged columns 5–6, the from date in
                // column 7, "To" in column 8 and the to date in column 9.
                efu_TearFile.getCell(RowNumber, 5);
                efu_TearFile.setCellValue(AppResources.lblPeriodFrom);

                CellRangeAddress cra7 = efu_TearFile.mergeCell(RowNumber, 5, RowNumber, 6);
                efu_TearFile.setCellStyleToMergedCell(cra7, reportTitleFont14bold, cellFormatcenter, true);

                efu_TearFile.getCell(RowNumber, 7);
                efu_TearFile.setCellValue(StringUtil.DateToString(fromDate));
                efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatcenter, true);

                efu_TearFile.getCell(RowNumber, 8);
                efu_TearFile.setCellValue("To");
                efu_TearFile.setCellStyle(reportTitleFont14bold, cellFormatcenter, true);

                efu_TearFile.getCell(RowNumber, 9);
                efu_TearFile.setCellValue(StringUtil.DateToString(toDate));
                efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatcenter, true);

                #endregion TitleDates
                // The two increments leave one blank row between the period line and the column
                // headers.
                RowNumber++;
                RowNumber++;

                #region Colheadersamereport
                efu_TearFile.getCell(RowNumber, 0);
                efu_TearFile.setCellValue(AppResources.lblAcountno);
                efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                efu_TearFile.getCell(RowNumber, 1);
                efu_TearFile.setCellValue(AppResources.lblLegalnames);
                efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                // The legal-name header spans merged columns 1 to 4. For that reason the next
                // header starts at column 5.
                CellRangeAddress cra8 = efu_TearFile.mergeCell(RowNumber, 1, RowNumber, 4);
                efu_TearFile.setCellStyleToMergedCell(cra8, reportHeaderBoldFont, cellFormatLeft, true);
                // The current cell is still column 1, so this call restyles that cell after the
                // merged-range styling.
                efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatcenter, true);
                efu_TearFile.getCell(RowNumber, 5);
                efu_TearFile.setCellValue(AppResources.lblfleetnos);
                efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                efu_TearFile.getCell(RowNumber, 6);
                efu_TearFile.setCellValue(AppResources.lblFleetExpMMYYYY.ToUpper());
                efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                efu_TearFile.getCell(RowNumber, 7);
                efu_TearFile.setCellValue(AppResources.lblFleetType.ToUpper());
                efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                efu_TearFile.getCell(RowNumber, 8);
                efu_TearFile.setCellValue(AppResources.lblSupno + ".");
                efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                efu_TearFile.getCell(RowNumber, 9);
                efu_TearFile.setCellValue(AppResources.lblSupStatuss);
                efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                // The header layout must match the data-row layout below. For "DC" and "CT" there
                // is no paid-date column, so VIN, issue date and expiry date sit in columns 10–12
                // instead of 11–13. Changing one branch without the other misaligns the data under
                // its headers.
                if (!StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "DC", "CT"))
                {
                    efu_TearFile.getCell(RowNumber, 10);
                    efu_TearFile.setCellValue(AppResources.lblSupPaidDate);
                    efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                    efu_TearFile.getCell(RowNumber, 11);
                    efu_TearFile.setCellValue(AppResources.lblVin);
                    efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                    efu_TearFile.getCell(RowNumber, 12);
                    efu_TearFile.setCellValue(AppResources.lblTaissuedates);
                    efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                    efu_TearFile.getCell(RowNumber, 13);
                    efu_TearFile.setCellValue(AppResources.lblTaExpdates);
                    efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                }
                else
                {
                    efu_TearFile.getCell(RowNumber, 10);
                    efu_TearFile.setCellValue(AppResources.lblVin);
                    efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                    efu_TearFile.getCell(RowNumber, 11);
                    efu_TearFile.setCellValue(AppResources.lblTaissuedates);
                    efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                    efu_TearFile.getCell(RowNumber, 12);
                    efu_TearFile.setCellValue(AppResources.lblTaExpdates);
                    efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                }
                #endregion Colheadersamereport
                RowNumber++;
                // The count is taken before the table is checked. It is recomputed below before it
                // is used.
                iDataLength = dsreportdata.Tables["TearSuspension"].Rows.Count;

                // Everything from here on, including the total line and saveFile, runs only when
                // the table has at least one row. With no rows the method still returns filename,
                // but no workbook is written.
                if (dsreportdata.Tables["TearSuspension"] != null && dsreportdata.Tables["TearSuspension"].Rows.Count > 0)
                {
                    // Each record becomes one sheet row, starting right after the header row.
                    // Columns 1 to 4 are merged on every data row to line up with the merged
                    // legal-name header.
                    foreach (DataRow myrow in dsreportdata.Tables["TearSuspension"].Rows)
                    {
                        efu_TearFile.getCell(RowNumber, 0);
                        // Values are passed as raw column objects, and their column names must
                        // exist in the "TearSuspension" table, or the indexer throws.
                        efu_TearFile.setCellValue(myrow["AccountNoT"]);
                        efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);
                        efu_TearFile.getCell(RowNumber, 1);
                        efu_TearFile.setCellValue(myrow["FleetExpYearT"]);
                        CellRangeAddress cra9 = efu_TearFile.mergeCell(RowNumber, 1, RowNumber, 4);
                        efu_TearFile.setCellStyleToMergedCell(cra9, reportTitleFont10normal, cellFormatLeft, true);
                        efu_TearFile.getCell(RowNumber, 5);
                        efu_TearFile.setCellValue(myrow["FleetNoT"]);
                        efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);
                        efu_TearFile.getCell(RowNumber, 6);
                        efu_TearFile.setCellValue(myrow["FleetExpMonT"]);
                        efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);
                        efu_TearFile.getCell(RowNumber, 7);
                        efu_TearFile.setCellValue(myrow["GENDER"]);
                        efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);
                        efu_TearFile.getCell(RowNumber, 8);
                        efu_TearFile.setCellValue(myrow["SupNoT"]);
                        efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);
                        efu_TearFile.getCell(RowNumber, 9);
                        efu_TearFile.setCellValue(myrow["SupStatIndT"]);
                        efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);

                        // This is the same jurisdiction split as in the headers. TearSupDate is
                        // written only outside "DC" and "CT", and the columns that follow shift
                        // accordingly.
                        if (!StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "DC", "CT"))
                        {
                            efu_TearFile.getCell(RowNumber, 10);
                            efu_TearFile.setCellValue(myrow["TearSupDate"]);
                            efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);
                            efu_TearFile.getCell(RowNumber, 11);
                            efu_TearFile.setCellValue(myrow["VINT"]);
                            efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);
                            efu_TearFile.getCell(RowNumber, 12);
                            efu_TearFile.setCellValue(myrow["TearIssueDate"]);
                            efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);
                            efu_TearFile.getCell(RowNumber, 13);
                            efu_TearFile.setCellValue(myrow["TearExpDate"]);
                            efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);
                        }
                        else
                        {
                            efu_TearFile.getCell(RowNumber, 10);
                            efu_TearFile.setCellValue(myrow["VINT"]);
                            efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);
                            efu_TearFile.getCell(RowNumber, 11);
                            efu_TearFile.setCellValue(myrow["TearIssueDate"]);
                            efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);
                            efu_TearFile.getCell(RowNumber, 12);
                            efu_TearFile.setCellValue(myrow["TearExpDate"]);
                            efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);
                        }
                        RowNumber++;
                    }
                    // The extra increment leaves one blank row between the last record and the
                    // total line.
                    RowNumber++;
                    efu_TearFile.getCell(RowNumber, 0);
                    efu_TearFile.setCellValue(AppResources.lblta);
                    efu_TearFile.setCellStyle(reportTitleFont10bold, cellFormatLeft, true);
                    // The count follows the isDataFound flag set during loading. If the loader
                    // reported no data, the total shows 0 even though rows were written above.
                    if (isDataFound == false)
                    {
                        iDataLength = 0;
                    }
                    else
                    {
                        iDataLength = dsreportdata.Tables["TearSuspension"].Rows.Count;
                    }
                    efu_TearFile.getCell(RowNumber, 1);
                    // The total text is taken from the part after the first colon of the returned
                    // string. If that string has no colon, Split yields a single element and
                    // indexing [1] throws, which the catch below wraps.
                    string tot = getTotalNameforTearReport(reportType, iDataLength);
                    efu_TearFile.setCellValue(tot.Split(':')[1]);
                    efu_TearFile.setCellStyle(reportTitleFont10normal, cellFormatLeft, true);
                    // The workbook is written only after every cell is set. Any failure here is
                    // also wrapped by the catch below.
                    efu_TearFile.saveFile(filename);
                }
            }
            catch (Exception excep)
            {
                // Any exception from building or saving the sheet is logged as fatal and rethrown
                // with the original as the inner exception, so callers see one message prefix
                // while the cause is kept.
                logger.fatal("Exception in GenerateReport.generateTearReportPaidNotBothInExcel():" + excep);
                throw new Exception("Exception in GenerateReport.generateTearReportPaidNotBothInExcel():" + excep.Message, excep);
            }
            finally
            {

            }
            logger.debug("Exiting GenerateReport.generateTearReportPaidNotBothInExcel()");
            // The path is returned whether or not the data branch ran and saved the file.
            return filename;
        }

    }
}
