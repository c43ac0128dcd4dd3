/*
 * Builds one Excel worksheet that sets each jurisdiction's IRP distance beside its IFTA mileage
 * for a single fleet, saves it, and returns the saved file's path. A single row counter moves down
 * the sheet through title rows, a run date, account and fleet identity rows, a column header row,
 * one row per audit record and then a totals block. The FRP flag is queried once before any rows
 * are written. It decides which estimate codes are grouped together and whether a second-year
 * totals row appears. Each cell is written by selecting it with getCell and then setting its value
 * and style.
 */
using System;
using System.Collections.Generic;
using IRPServiceLayer.Standard.Service.IQuery;
using NPOI.SS.Util;
using Unity;
using System.Linq;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static ExcelUtility.Excel.BaseExcelFileUtility;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// auditReportVos may be empty, and the method then writes only the titles, identity rows
        /// and column headers. accountNO, fleetNO, fleetExpYear and fleetExpMonth are printed on
        /// the sheet and also passed to the FRP lookup.
        /// </summary>
        public string generateExcelIRPVSIFTAReport(List<AuditReportVO> auditReportVos, int accountNO, short fleetNO, short fleetExpYear, short fleetExpMonth, string distanceType, string userId)
        {
            logger.debug("Entering GenerateReport.generateExcelIRPVSIFTAReport()");
            var appErrors = new AppErrors();
            var filePath = string.Empty;
            // The report folder serves as the prefix of the report name and is also the directory
            // created below when it is absent.
            var tempFolderPath = Constants.ReportFolderPath.IRP.IRPvsIFTADistanceReport;
            // The date plus a time with milliseconds keeps names distinct between runs. The "HH"
            // format is 24-hour, so morning and evening runs get different clock digits.
            // appUtil.getReportFileName adds the suffix and user part.
            var reportName = tempFolderPath + "DISTANCE_ANALYSIS_IRP_VS_IFTA" +
                         DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // An empty userId is passed as an empty string; any other value, including null, is
            // passed on unchanged.
            filePath = appUtil.getReportFileName(reportName, Constants.CredentialFileSuffix.XLS,
                userId == string.Empty ? "" : userId);

            // The folder has to exist before saveFile runs at the end. Directory.CreateDirectory
            // also creates any missing parent folders.
            if (!System.IO.Directory.Exists(tempFolderPath))
            {
                System.IO.Directory.CreateDirectory(tempFolderPath);
            }
            var aisles = string.Empty;
            var excelFileUtility =
                new ExcelFileUtility(AppResources.lblIRPIFTADistance);

            // The same resource label names the workbook utility and the sheet it initializes.
            excelFileUtility.InitializeSheet(AppResources.lblIRPIFTADistance);
            // The flag is read before any rows are written so that it can choose the estimate
            // groupings and the extra second-year row in the totals block.
            var isFrp = _iFleetSupplementQueryService.isFRPFleet(accountNO, fleetNO, fleetExpYear, fleetExpMonth);
            // These CustomCellFormat objects carry only alignment and, where set, a data format.
            // Boldness comes from the CustomFont passed with them, so fontLeftBold and
            // fontRightBold are bold only when paired with a bold font.
            var fontLeftBold = new CustomCellFormat
            {
                HAlignment = HAlign.Left,
                VAlignment = VAlign.Center
            };
            var fontRightBold = new CustomCellFormat
            {
                HAlignment = HAlign.Right,
                VAlignment = VAlign.Center
            };
            var rightNumberFont = new CustomCellFormat
            {
                HAlignment = HAlign.Right,
                VAlignment = VAlign.Center,
                DataFormat = CellDataFormat.TWO_DECIMAL
            };
            var centerFont = new CustomCellFormat
            {
                HAlignment = HAlign.Center,
                VAlignment = VAlign.Center,
                DataFormat = CellDataFormat.NONE
            };

            var fontAllBold = new CustomFont
            {
                Bold = true,
                FontName = "Arial",
                FontSize = 10
            };

            // Despite its name, this font is not bold. It styles the jurisdiction cell of each
            // data row.
            var fontAllBoldSubTitle = new CustomFont
            {
                Bold = false,
                FontName = "Arial",
                FontSize = 10
            };
            var fontAllBoldHeader = new CustomFont
            {
                Bold = true,
                FontName = "Arial",
                FontSize = 11
            };
            // Columns 0 through 20 each get width 20, in the units ExcelFileUtility uses, although
            // the sheet writes no further right than column 8.
            excelFileUtility.setColumnWidth(0, 20);
            excelFileUtility.setColumnWidth(1, 20);
            excelFileUtility.setColumnWidth(2, 20);
            excelFileUtility.setColumnWidth(3, 20);
            excelFileUtility.setColumnWidth(4, 20);
            excelFileUtility.setColumnWidth(5, 20);
            excelFileUtility.setColumnWidth(6, 20);
            excelFileUtility.setColumnWidth(7, 20);
            excelFileUtility.setColumnWidth(8, 20);
            excelFileUtility.setColumnWidth(9, 20);
            excelFileUtility.setColumnWidth(10, 20);
            excelFileUtility.setColumnWidth(11, 20);
            excelFileUtility.setColumnWidth(12, 20);
            excelFileUtility.setColumnWidth(13, 20);
            excelFileUtility.setColumnWidth(14, 20);
            excelFileUtility.setColumnWidth(15, 20);
            excelFileUtility.setColumnWidth(16, 20);
            excelFileUtility.setColumnWidth(17, 20);
            excelFileUtility.setColumnWidth(18, 20);
            excelFileUtility.setColumnWidth(19, 20);
            excelFileUtility.setColumnWidth(20, 20);

            excelFileUtility.createPatriarch();
            // Rows are counted from 1, so row index 0 is left blank. Without the optional
            // subtitle, the header title sits in row 1 and the report title fills rows 2 and 3.
            // The customer row is then row 4, the fleet row is row 5, the column headers are row 7
            // and the data starts at row 8. The subtitle shifts every one of these down by one.
            var rowCount = 1;

            excelFileUtility.getCell(rowCount, 0);
            excelFileUtility.setCellValue(AppResources.lblsynevel);
            // The header text is merged across columns 0 to 6 of its row and centered through the
            // merged-cell style.
            var cellRangeAddress = excelFileUtility.mergeCell(rowCount, 0, rowCount, 6);
            excelFileUtility.setCellStyleToMergedCell(cellRangeAddress, fontAllBoldHeader, centerFont, true);
            excelFileUtility.setCellStyle(fontAllBoldHeader, fontRightBold);
            rowCount++;

            // The subtitle row is written only in demo mode or when the base jurisdiction matches
            // one of the listed codes. If neither holds, rowCount is not advanced, and the title
            // moves up into this row.
            if (Constants.IsDemo || utilSettings.BaseJuris.equalsIgnoreCaseOr("ID", "DC", "CT", "AB", "BC"))
            {
                excelFileUtility.getCell(rowCount, 0);
                excelFileUtility.setCellValue(AppResources.lblSubTitle);
                var cellRangeAddress1 = excelFileUtility.mergeCell(rowCount, 0, rowCount, 6);
                excelFileUtility.setCellStyleToMergedCell(cellRangeAddress1, fontAllBoldHeader, centerFont, true);
                excelFileUtility.setCellStyle(fontAllBoldHeader, fontRightBold);
                rowCount++;
            }

            excelFileUtility.getCell(rowCount, 0);
            excelFileUtility.setCellValue(AppResources.lblDefaultTitleIRP + " - " + AppResources.lblDistanceAnalysisIRPIFTA.ToUpper());
            // The title merge covers two rows, rowCount and rowCount + 1, across columns 0 to 6.
            // The run date sits in columns 7 and 8 of the first of those rows.
            var cellRangeAddress2 = excelFileUtility.mergeCell(rowCount, 0, rowCount + 1, 6);
            excelFileUtility.setCellStyleToMergedCell(cellRangeAddress2, fontAllBoldHeader, centerFont, true);
            excelFileUtility.getCell(rowCount, 7);
            excelFileUtility.setCellValue(AppResources.lblRunDate.ToUpper() + ":");

            excelFileUtility.setCellStyle(fontAllBold, fontRightBold);
            excelFileUtility.getCell(rowCount, 8);
            excelFileUtility.setCellValue(StringUtil.DateToString(DateTime.Now).ToUpper());
            excelFileUtility.setCellStyle(fontAllBold, fontLeftBold);

            // This steps past both rows of the merged title block.
            rowCount += 2;
            excelFileUtility.getCell(rowCount, 0);
            excelFileUtility.setCellValue(AppResources.lblCustomerNoColon.ToUpper());
            excelFileUtility.setCellStyle(fontAllBold, fontRightBold);
            excelFileUtility.getCell(rowCount, 1);
            // The account number and, below, the expiry year are written as numbers. The fleet
            // number and the month are written as zero-padded text.
            excelFileUtility.setCellValue(accountNO);
            excelFileUtility.setCellStyle(fontAllBold, fontLeftBold);

            excelFileUtility.getCell(rowCount, 2);
            excelFileUtility.setCellValue(AppResources.lblLegalNameColon.ToUpper());
            excelFileUtility.setCellStyle(fontAllBold, fontRightBold);

            excelFileUtility.getCell(rowCount, 3);
            // The legal name comes from the first record. The Count check means FirstOrDefault is
            // never reached on an empty list.
            excelFileUtility.setCellValue(auditReportVos.Count > 0
                ? auditReportVos.FirstOrDefault().getAccountName()
                : string.Empty);
            excelFileUtility.setCellStyle(fontAllBold, fontLeftBold);
            rowCount++;

            excelFileUtility.getCell(rowCount, 0);
            excelFileUtility.setCellValue(AppResources.lblFleetNoColon.ToUpper());
            excelFileUtility.setCellStyle(fontAllBold, fontRightBold);

            excelFileUtility.getCell(rowCount, 1);
            // The "000" format pads to three digits, so fleet 7 is written as "007".
            excelFileUtility.setCellValue(fleetNO.ToString("000"));
            excelFileUtility.setCellStyle(fontAllBold, fontLeftBold);

            excelFileUtility.getCell(rowCount, 2);
            excelFileUtility.setCellValue(AppResources.lblFleetExpYrColon.ToUpper());
            excelFileUtility.setCellStyle(fontAllBold, fontRightBold);

            excelFileUtility.getCell(rowCount, 3);
            excelFileUtility.setCellValue(fleetExpYear);
            excelFileUtility.setCellStyle(fontAllBold, fontLeftBold);

            excelFileUtility.getCell(rowCount, 4);
            excelFileUtility.setCellValue(AppResources.lblFleetExpMmColon.ToUpper());
            excelFileUtility.setCellStyle(fontAllBold, fontRightBold);

            excelFileUtility.getCell(rowCount, 5);
            // The "00" format pads to two digits, so month 3 is written as "03".
            excelFileUtility.setCellValue(fleetExpMonth.ToString("00"));
            excelFileUtility.setCellStyle(fontAllBold, fontLeftBold);


            rowCount++;

            // Together with the increment above, this leaves one blank row between the fleet row
            // and the column headers.
            rowCount++;
            excelFileUtility.getCell(rowCount, 0);
            excelFileUtility.setCellValue(AppResources.lblJur.ToUpper());
            excelFileUtility.setCellStyle(fontAllBold, centerFont);

            excelFileUtility.getCell(rowCount, 1);
            excelFileUtility.setCellValue(AppResources.lblIRPDistance.ToUpper());
            excelFileUtility.setCellStyle(fontAllBold, centerFont);

            excelFileUtility.getCell(rowCount, 2);
            excelFileUtility.setCellValue(AppResources.lblIRPprorate.ToUpper());
            excelFileUtility.setCellStyle(fontAllBold, centerFont);

            excelFileUtility.getCell(rowCount, 3);
            excelFileUtility.setCellValue(AppResources.lblIRPActualEsti.ToUpper());
            excelFileUtility.setCellStyle(fontAllBold, centerFont);

            excelFileUtility.getCell(rowCount, 4);
            excelFileUtility.setCellValue(AppResources.lblIRPDistancePercent.ToUpper());
            excelFileUtility.setCellStyle(fontAllBold, centerFont);

            excelFileUtility.getCell(rowCount, 5);
            excelFileUtility.setCellValue(AppResources.lblIFTAMileage.ToUpper());
            excelFileUtility.setCellStyle(fontAllBold, centerFont);

            // With no records, the loop and the whole totals block are skipped, and the file is
            // still saved with its headers.
            if (auditReportVos.Count > 0)
            {
                foreach (var auditReportVo in auditReportVos)
                {
                    // The row is advanced before each write, so the first record lands directly
                    // under the column header row.
                    rowCount++;

                    excelFileUtility.getCell(rowCount, 0);
                    excelFileUtility.setCellValue(auditReportVo.getJuris());
                    excelFileUtility.setCellStyle(fontAllBoldSubTitle, centerFont);

                    excelFileUtility.getCell(rowCount, 1);
                    // IRP miles arrive as a string and are converted to a long integer before they
                    // are written.
                    excelFileUtility.setCellValue(StringUtil.ConvertToLongInt(auditReportVo.getIrpMiles()));
                    excelFileUtility.setCellStyle(null, fontRightBold);

                    excelFileUtility.getCell(rowCount, 2);
                   
                    excelFileUtility.setCellValue(auditReportVo.getIrpProrated());
                    excelFileUtility.setCellStyle(null, centerFont);

                    excelFileUtility.getCell(rowCount, 3);
                    excelFileUtility.setCellValue(auditReportVo.getIrpMileageType());
                    excelFileUtility.setCellStyle(null, centerFont);

                    excelFileUtility.getCell(rowCount, 4);
                    // The percentage is written as text in the "00.00000" format, so 5.5 becomes
                    // "05.50000".
                    excelFileUtility.setCellValue(
                        StringUtil.ConvertToDecimal(auditReportVo.getIrpMileagePer()).ToString("00.00000"));
                    excelFileUtility.setCellStyle(null, fontRightBold);

                    excelFileUtility.getCell(rowCount, 5);
                    // A "-" IFTA value is written through unchanged. Any other value is converted
                    // to a long integer and then back to text.
                    excelFileUtility.setCellValue(auditReportVo.getIftaMiles() == "-"
                        ? auditReportVo.getIftaMiles()
                        : StringUtil.ConvertToLongInt(auditReportVo.getIftaMiles()).ToString());
                    excelFileUtility.setCellStyle(null, fontRightBold);
                }

                // The totals block begins on the row right after the last record. It reuses the
                // IRP distance and IFTA mileage labels as column captions in columns 4 and 5.
                rowCount++;
                excelFileUtility.getCell(rowCount, 3);
                excelFileUtility.setCellValue(AppResources.lblTotal.ToUpper());
                excelFileUtility.setCellStyle(fontAllBold, centerFont);

                excelFileUtility.getCell(rowCount, 4);
                excelFileUtility.setCellValue(AppResources.lblIRPDistance.ToUpper());
                excelFileUtility.setCellStyle(fontAllBold, centerFont);

                excelFileUtility.getCell(rowCount, 5);
                excelFileUtility.setCellValue(AppResources.lblIFTAMileage.ToUpper());
                excelFileUtility.setCellStyle(fontAllBold, centerFont);

                rowCount++;

                excelFileUtility.getCell(rowCount, 3);
                excelFileUtility.setCellValue(AppResources.lblActual.ToUpper());
                excelFileUtility.setCellStyle(fontAllBold, fontLeftBold);

                // The IRP actual total counts only rows whose mileage type equals "A" exactly,
                // using a case-sensitive == comparison. For rows A 1000, A 500 and E 200, it gives
                // "1500". Each total is turned into a string, so it is written as text.
                var irpActualMiles = auditReportVos.Where(s => s.getIrpMileageType() == "A")
                    .ToList().Sum(a => StringUtil.ConvertToLongInt(a.getIrpMiles())).ToString();

                // Unlike the IRP actual total, the IFTA actual total sums the IFTA miles of every
                // record, whatever its mileage type.
                var iftaActualMiles = auditReportVos
                    .Sum(a => StringUtil.ConvertToLongInt(a.getIftaMiles())).ToString();


                // These start as empty strings. The second-year pair is filled only in the non-FRP
                // branch and written only when the fleet is not FRP.
                var irpEstimatedMiles = "";
                var iftaEstimatedMiles = "";
                var irpEst2ndYrMiles = "";
                var iftaEst2ndYrMiles = "";

                // For an FRP fleet, the E, E1 and E2 types all count as estimated. Otherwise, E
                // and E1 count as estimated, and E2 is totalled separately as second year. For
                // records E1 300 and E2 200, an FRP fleet shows 500 estimated. A non-FRP fleet
                // shows 300 estimated and 200 second year.
                if (isFrp)
                {
                    irpEstimatedMiles = auditReportVos.Where(s => s.getIrpMileageType().equalsIgnoreCaseOr(
                        "E", "E1", "E2"))
                        .ToList().Sum(a => StringUtil.ConvertToLongInt(a.getIrpMiles())).ToString();

                    iftaEstimatedMiles = auditReportVos.Where(s => s.getIrpMileageType().equalsIgnoreCaseOr(
                        "E", "E1", "E2"))
                        .ToList().Sum(a => StringUtil.ConvertToLongInt(a.getIftaMiles())).ToString();
                }
                else
                {
                    irpEstimatedMiles = auditReportVos.Where(s => s.getIrpMileageType().equalsIgnoreCaseOr(
                        "E", "E1"))
                        .ToList().Sum(a => StringUtil.ConvertToLongInt(a.getIrpMiles())).ToString();

                    iftaEstimatedMiles = auditReportVos.Where(s => s.getIrpMileageType().equalsIgnoreCaseOr(
                        "E", "E1"))
                        .ToList().Sum(a => StringUtil.ConvertToLongInt(a.getIftaMiles())).ToString();


                    irpEst2ndYrMiles = auditReportVos.Where(s => s.getIrpMileageType().equalsIgnoreCaseOr(
                        "E2"))
                        .ToList().Sum(a => StringUtil.ConvertToLongInt(a.getIrpMiles())).ToString();

                    iftaEst2ndYrMiles = auditReportVos.Where(s => s.getIrpMileageType().equalsIgnoreCaseOr(
                        "E2"))
                        .ToList().Sum(a => StringUtil.ConvertToLongInt(a.getIftaMiles())).ToString();
                }

                // The actual totals go in columns 4 and 5 of the row labelled Actual in column 3.
                excelFileUtility.getCell(rowCount, 4);
                excelFileUtility.setCellValue(irpActualMiles);
                excelFileUtility.setCellStyle(fontAllBold, fontRightBold);

                excelFileUtility.getCell(rowCount, 5);
                excelFileUtility.setCellValue(iftaActualMiles);
                excelFileUtility.setCellStyle(fontAllBold, fontRightBold);
                rowCount++;

                // The estimated totals row comes right after the actual row.
                excelFileUtility.getCell(rowCount, 3);
                excelFileUtility.setCellValue(AppResources.lblEstimated.ToUpper());
                excelFileUtility.setCellStyle(fontAllBold, fontLeftBold);

                excelFileUtility.getCell(rowCount, 4);
                excelFileUtility.setCellValue(irpEstimatedMiles);
                excelFileUtility.setCellStyle(fontAllBold, fontRightBold);

                excelFileUtility.getCell(rowCount, 5);
                excelFileUtility.setCellValue(iftaEstimatedMiles);
                excelFileUtility.setCellStyle(fontAllBold, fontRightBold);
                // The second-year row is added only for non-FRP fleets, since an FRP fleet has
                // already folded E2 into its estimated totals.
                if (!isFrp)
                {
                    rowCount++;
                    excelFileUtility.getCell(rowCount, 3);
                    excelFileUtility.setCellValue(AppResources.lblSecondYr.ToUpper());
                    excelFileUtility.setCellStyle(fontAllBold, fontLeftBold);

                    excelFileUtility.getCell(rowCount, 4);
                    excelFileUtility.setCellValue(irpEst2ndYrMiles);
                    excelFileUtility.setCellStyle(fontAllBold, fontRightBold);

                    excelFileUtility.getCell(rowCount, 5);
                    excelFileUtility.setCellValue(iftaEst2ndYrMiles);
                    excelFileUtility.setCellStyle(fontAllBold, fontRightBold);
                }
            }

            // The workbook is written to the path built at the start, and that same path is
            // returned to the caller.
            excelFileUtility.saveFile(filePath);
            logger.debug("Ending GenerateReport.generateExcelIRPVSIFTAReport()");
            return filePath;
        }
    }
}
