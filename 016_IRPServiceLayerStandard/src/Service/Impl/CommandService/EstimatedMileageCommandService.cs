/*
 * Computes estimated distance figures for one registration year and writes them out as a PDF
 * report and an XLS spreadsheet. insertEstimatedMileages decides from the report mode and the
 * isExist flag whether to run at all. When it runs, the DAO first inserts the estimates, then
 * recalculates percentages on that same list, and the resulting list feeds the PDF writer and then
 * the XLS writer, in that order. Both writers save into the same estimated-distance folder under
 * names made of the mode and a timestamp with one-second resolution. The XLS writer also turns
 * jurisdiction codes into display names through the jurisdiction query service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Drawing;
using System.IO;
using NPOI.SS.Util;
using IRPDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using IRPServiceLayer.Standard.Service.ICommand;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    /// <summary>
    /// Holds no per-call state beyond the two injected dependencies, so each call to
    /// insertEstimatedMileages works only on the list it builds itself.
    /// </summary>
    public class EstimatedMileageCommandService: IEstimatedMileageCommandService
    {
        /// <summary>
        /// Used only by the XLS writer, to look up the display name for each jurisdiction code in
        /// the estimate list.
        /// </summary>
        private readonly ICdJurQueryService _iCdJurQueryService = null;
        /// <summary>
        /// Both steps of the estimate run go through this DAO: the insert that produces the DTO
        /// list and the percentage update applied to that list.
        /// </summary>
        private EstimatedMileageDao _estimatedMileageDao = null;

        public EstimatedMileageCommandService(EstimatedMileageDao estimatedMileageDao, ICdJurQueryService iCdJurQueryService)
        {
            this._estimatedMileageDao = estimatedMileageDao;
            this._iCdJurQueryService = iCdJurQueryService;

        }

        /// <summary>
        /// Returns the number of estimate DTOs produced and reported, or 0 when the mode and flag
        /// rule out a run; in that case neither the DAO nor the report writers are called.
        /// </summary>
        public int insertEstimatedMileages(Int16 year, string reportMode, bool isExist, Int16 noOfYear)
        {
            int count = 0;
            List<EstimatedMileageDto> estimatedMileageDtos = new List<EstimatedMileageDto>();
            try
            {
                // Mode "R" runs whatever isExist says, while mode "U" runs only when isExist is
                // false; both comparisons ignore case. For example ("u", isExist false) runs,
                // ("U", isExist true) returns 0, and any other mode returns 0.
                if ((!isExist && StringUtil.equalsIgnoreCase(reportMode, "U")) || StringUtil.equalsIgnoreCase(reportMode, "R"))
                {
                    estimatedMileageDtos = _estimatedMileageDao.insertEstimatedMileages(year, noOfYear, reportMode);

                    // Percentages are calculated on the list the insert just returned, and the
                    // list returned here replaces it, so both reports show the updated values.
                    estimatedMileageDtos = _estimatedMileageDao.updateMileagePercentage(estimatedMileageDtos, reportMode);

                    // The PDF is written before the XLS; if the PDF writer throws, the XLS is
                    // never produced, and the exception leaves this method after both DAO calls
                    // have already run.
                    generateReportPdfFileForEstimateMileageReport(year, noOfYear, estimatedMileageDtos, reportMode);

                    generateReportXLSFileForEstimateMileageReport(year, noOfYear, estimatedMileageDtos, reportMode);
                }

                // Counts whatever list is current: the DAO result after a run, or the empty list
                // created at the start when the branch is skipped.
                count = estimatedMileageDtos.Count();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            finally { }

            return count;
        }

        /// <summary>
        /// Loads the report DataSet layout from CrystalReport.xsd, fills one ReportInfo header row
        /// and one AvdChart row per DTO, then exports it as a PDF into the estimated-distance
        /// folder.
        /// </summary>
        private void generateReportPdfFileForEstimateMileageReport(Int16 year, Int16 noOfYears, 
            List<EstimatedMileageDto> estimatedMileageDtos, string reportMode)
        {
            string strReportLogFile = string.Empty;
            string strReportFileLink = string.Empty;

            // The folder value has the file name appended directly with no separator added, so it
            // must already end with one.
            strReportLogFile = ReportFolderPath.IRP.EstimatedDistanceLogFilePath;

            try
            {
                if (!Directory.Exists(strReportLogFile))
                {
                    Directory.CreateDirectory(strReportLogFile);
                }

                // The timestamp goes down to seconds, so two runs in the same second with the same
                // mode would produce the same file name.
                string timeStamp = "ESTIMATED_DISTANCE_REPORT_ " + reportMode + "_" + DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss");

                string outfile = timeStamp + ".pdf";

                // The folder is checked and created before this line because afterwards the
                // variable holds the full file path instead of the folder.
                strReportLogFile = strReportLogFile + outfile;

                DataSet dsReport = new DataSet();
                // The table and column names used below must match those defined in this schema
                // file for the rows to be filled.
                dsReport.ReadXmlSchema(AppUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));

                DataTable distanceChart = dsReport.Tables["AvdChart"];
                DataTable dtReport = dsReport.Tables["ReportInfo"];

                DataRow drReport = dtReport.NewRow();

                string waterMark = "";
                waterMark = IrpSettings.WaterMarkTxt;

                // Header1 is January 1 of the year after the registration year, so for year Y it
                // shows January 1 of Y+1; a year of 9999 would make that date out of range and
                // throw.
                drReport["Header1"] = StringUtil.DateToString(new DateTime(year + 1, 1, 1));
                drReport["Header2"] = year.ToString();
                drReport["Header3"] = noOfYears.ToString();

                dtReport.Rows.Add(drReport);

                // AvdChart rows follow the DTO list order, and the vehicle count is stored as
                // text.
                foreach (EstimatedMileageDto estMileageDto in estimatedMileageDtos)
                {
                    DataRow drAnnualVMTChart = distanceChart.NewRow();

                    drAnnualVMTChart["Jurisdiction"] = estMileageDto.Jur_cd;
                    drAnnualVMTChart["ActualDistance"] = estMileageDto.Mileage;
                    drAnnualVMTChart["EstimatedDistance"] = estMileageDto.CalculatedEstimatedMileage;
                    drAnnualVMTChart["EstimatedPercent"] = estMileageDto.MileagePercent;
                    drAnnualVMTChart["NoOfVehicle"] = estMileageDto.VehCount.ToString();

                    distanceChart.Rows.Add(drAnnualVMTChart);
                }

                // Exports the filled DataSet through the AvdChart report template to the PDF path
                // built above.
                AppUtil.reportLoadAndExportToDisk(false, false, Urls.CrystalRepots.AvdChart,
                    dsReport, string.Empty, string.Empty, strReportLogFile, false, ExportFormatType.PortableDocFormat);

                strReportFileLink = strReportLogFile;
            }
            catch (Exception ex)
            {
                // Wraps any failure with the method name and keeps the original exception as the
                // inner exception.
                throw new Exception("Exception in GenerateReport.generateReportPdfFileForEstimateMileageReport():" + ex.Message, ex);
            }
        }

        /// <summary>
        /// Builds a one-sheet spreadsheet: a title block with effective date, registration year,
        /// number of years and run date, then the jurisdictions and their estimated distances split
        /// across two column pairs, then a total row.
        /// </summary>
        private void generateReportXLSFileForEstimateMileageReport(Int16 year, Int16 noOfYears,
            List<EstimatedMileageDto> estimatedMileageDtos, string reportMode)
        {
            string strReportLogFile = string.Empty;
            string strReportFileLink = string.Empty;

            strReportLogFile = ReportFolderPath.IRP.EstimatedDistanceLogFilePath;

            // Computed separately from the PDF name, so the two files can carry different
            // timestamps if the writers run across a second boundary.
            string timeStamp = "ESTIMATED_DISTANCE_REPORT_ " + reportMode + "_" + DateTime.Now.ToString("yyyy.MM.dd HH.mm.ss");

            string outfile = timeStamp + ".xls";

            // The full name is kept in its own variable so that strReportLogFile still holds the
            // folder for the existence check.
            string xlsFileName = strReportLogFile + outfile;

            try
            {
                if (!Directory.Exists(strReportLogFile))
                {
                    Directory.CreateDirectory(strReportLogFile);
                }

                // Fetched once before the loop so that each DTO's code is matched against this
                // in-memory list.
                List<CdJurDto> cdJurDtos = _iCdJurQueryService.getAllJurisdiction();

                ExcelFileUtility excelUtil = new ExcelFileUtility(AppResources.lblEstimatedDistance);
                excelUtil.InitializeSheet(AppResources.lblEstimatedDistance, true);

                // These format objects differ only in alignment, number format and border, and
                // each is passed to the style calls below to pick how a cell looks.
                BaseExcelFileUtility.CustomCellFormat format = new BaseExcelFileUtility.CustomCellFormat();
                format.HAlignment = BaseExcelFileUtility.HAlign.Left;
                format.VAlignment = BaseExcelFileUtility.VAlign.Center;


                BaseExcelFileUtility.CustomCellFormat rightAlignFormat = new BaseExcelFileUtility.CustomCellFormat();
                rightAlignFormat.HAlignment = BaseExcelFileUtility.HAlign.Right;
                rightAlignFormat.VAlignment = BaseExcelFileUtility.VAlign.Center;

                BaseExcelFileUtility.CustomCellFormat centerAlignFormat = new BaseExcelFileUtility.CustomCellFormat();
                centerAlignFormat.HAlignment = BaseExcelFileUtility.HAlign.Center;
                centerAlignFormat.VAlignment = BaseExcelFileUtility.VAlign.Center;
                centerAlignFormat.DataFormat = BaseExcelFileUtility.CellDataFormat.GeneralNoTab;

                BaseExcelFileUtility.CustomCellFormat centerAlignFormatWithOutBorder = new BaseExcelFileUtility.CustomCellFormat();
                centerAlignFormatWithOutBorder.HAlignment = BaseExcelFileUtility.HAlign.Center;
                centerAlignFormatWithOutBorder.VAlignment = BaseExcelFileUtility.VAlign.Center;
                centerAlignFormatWithOutBorder.DataFormat = BaseExcelFileUtility.CellDataFormat.GeneralNoTab;
                centerAlignFormatWithOutBorder.Border = BaseExcelFileUtility.CellBorder.Allfour;

                BaseExcelFileUtility.CustomCellFormat borderAfterJurisdiction = new BaseExcelFileUtility.CustomCellFormat();
                borderAfterJurisdiction.HAlignment = BaseExcelFileUtility.HAlign.Left;
                borderAfterJurisdiction.VAlignment = BaseExcelFileUtility.VAlign.Center;
                borderAfterJurisdiction.Border = BaseExcelFileUtility.CellBorder.bottomRight;

                BaseExcelFileUtility.CustomCellFormat jurisdictionColumnWithNoBorder = new BaseExcelFileUtility.CustomCellFormat();
                jurisdictionColumnWithNoBorder.HAlignment = BaseExcelFileUtility.HAlign.Left;
                jurisdictionColumnWithNoBorder.VAlignment = BaseExcelFileUtility.VAlign.Center;
                jurisdictionColumnWithNoBorder.DataFormat = BaseExcelFileUtility.CellDataFormat.No_decimals_separate_Number;

                BaseExcelFileUtility.CustomFont fontBold = new BaseExcelFileUtility.CustomFont();
                fontBold.Bold = true;
                fontBold.FontName = "Arial";
                fontBold.FontSize = 10;

                BaseExcelFileUtility.CustomFont fontWithoutBold = new BaseExcelFileUtility.CustomFont();
                fontWithoutBold.Bold = false;
                fontWithoutBold.FontName = "Arial";
                fontWithoutBold.FontSize = 10;

                BaseExcelFileUtility.CustomFont fontTitle = new BaseExcelFileUtility.CustomFont();
                fontTitle.Bold = true;
                fontTitle.FontName = "Arial";
                fontTitle.FontSize = 14;

                // Styles take colours as separate red, green and blue components, so each call
                // below passes the R, G and B of one of these two colours.
                Color color = Color.FromArgb(221, 235, 247);
                Color heaerColor = Color.FromArgb(208, 206, 206);

                // Columns 0 and 1 hold the left jurisdiction and distance pair, column 2 is a
                // narrow gap, and columns 3 and 4 hold the right pair.
                excelUtil.setColumnWidth(0, 22);
                excelUtil.setColumnWidth(1, 20);
                excelUtil.setColumnWidth(2, 3);
                excelUtil.setColumnWidth(3, 22);
                excelUtil.setColumnWidth(4, 20);

                int rowIndex = 0;

                // As used throughout, getCell picks the target cell and the following setCellValue
                // and setCellStyle calls act on it, so each value must be set right after fetching
                // its cell.
                _ = excelUtil.getCell(rowIndex, 0);
                excelUtil.setCellValue(AppResources.lblIRP + " - " + AppResources.lblEstimatedDistance);

                // The title spans all five columns on row 0.
                CellRangeAddress cellAddress = excelUtil.mergeCell(rowIndex, 0, rowIndex, 4);
                excelUtil.setRowHight(rowIndex, 25);
                excelUtil.setCellStyleToMergedCell(cellAddress, fontTitle, centerAlignFormatWithOutBorder, true,
                    31, color.R, color.G, color.B, true, true);

                // The header then fills rows 1 to 8: a blank band, four label and value rows (2 to
                // 5), another blank band, the column headings on row 7 and a gap cell on row 8.
                rowIndex++;
                //header Blank
                _ = excelUtil.getCell(rowIndex, 0);
                excelUtil.setCellValue("");
                cellAddress = excelUtil.mergeCell(rowIndex, 0, rowIndex, 4);
                excelUtil.setRowHight(rowIndex, 15);
                excelUtil.setCellStyleToMergedCell(cellAddress, fontTitle, centerAlignFormat, true,
                    22, heaerColor.R, heaerColor.G, heaerColor.B, true);

                rowIndex++;
                _ = excelUtil.getCell(rowIndex, 0);
                excelUtil.setCellValue(AppResources.lblEffectiveDate);
                cellAddress = excelUtil.mergeCell(rowIndex, 0, rowIndex, 1);
                excelUtil.setCellStyleToMergedCell(cellAddress, fontBold, format, true,
                    31, color.R, color.G, color.B, true);

                // Each value from column 2 onward is merged across columns 2 to 4 and sits beside
                // its label, which is merged across columns 0 and 1.
                _ = excelUtil.getCell(rowIndex, 2);
                // Shows the same "January 1 of the next year" date as the PDF, with the month
                // written out by name in the current culture.
                excelUtil.setCellValue(new DateTime(year + 1, 1, 1).ToString("MMMM dd, yyyy"));
                cellAddress = excelUtil.mergeCell(rowIndex, 2, rowIndex, 4);
                excelUtil.setRowHight(rowIndex, 21);
                excelUtil.setCellStyleToMergedCell(cellAddress, fontBold, borderAfterJurisdiction, true,
                    31, color.R, color.G, color.B);

                rowIndex++;
                _ = excelUtil.getCell(rowIndex, 0);
                excelUtil.setCellValue(AppResources.lblRegistrationYear);
                cellAddress = excelUtil.mergeCell(rowIndex, 0, rowIndex, 1);
                excelUtil.setCellStyleToMergedCell(cellAddress, fontBold, format, true,
                    31, color.R, color.G, color.B);

                _ = excelUtil.getCell(rowIndex, 2);
                excelUtil.setCellValue(year);
                cellAddress = excelUtil.mergeCell(rowIndex, 2, rowIndex, 4);
                excelUtil.setRowHight(rowIndex, 21);
                excelUtil.setCellStyleToMergedCell(cellAddress, fontBold, borderAfterJurisdiction, true,
                    31, color.R, color.G, color.B);

                rowIndex++;
                _ = excelUtil.getCell(rowIndex, 0);
                excelUtil.setCellValue(AppResources.lblNoOfYears);
                cellAddress = excelUtil.mergeCell(rowIndex, 0, rowIndex, 1);
                excelUtil.setCellStyleToMergedCell(cellAddress, fontBold, format, true,
                    31, color.R, color.G, color.B);

                _ = excelUtil.getCell(rowIndex, 2);
                excelUtil.setCellValue(noOfYears);
                cellAddress = excelUtil.mergeCell(rowIndex, 2, rowIndex, 4);
                excelUtil.setRowHight(rowIndex, 21);
                excelUtil.setCellStyleToMergedCell(cellAddress, fontBold, borderAfterJurisdiction, true,
                    31, color.R, color.G, color.B);

                rowIndex++;
                _ = excelUtil.getCell(rowIndex, 0);
                excelUtil.setCellValue(AppResources.lblRunDate);
                cellAddress = excelUtil.mergeCell(rowIndex, 0, rowIndex, 1);
                excelUtil.setCellStyleToMergedCell(cellAddress, fontBold, format, true,
                    31, color.R, color.G, color.B);

                _ = excelUtil.getCell(rowIndex, 2);
                // The run date is the moment the spreadsheet is built, not a date stored with the
                // estimates.
                excelUtil.setCellValue(DateTime.Now.ToString("MMMM dd, yyyy"));
                cellAddress = excelUtil.mergeCell(rowIndex, 2, rowIndex, 4);
                excelUtil.setRowHight(rowIndex, 21);
                excelUtil.setCellStyleToMergedCell(cellAddress, fontBold, borderAfterJurisdiction, true,
                    31, color.R, color.G, color.B);

                rowIndex++;
                // header blank
                _ = excelUtil.getCell(rowIndex, 0);
                excelUtil.setCellValue("");
                cellAddress = excelUtil.mergeCell(rowIndex, 0, rowIndex, 4);
                excelUtil.setRowHight(rowIndex, 15);
                excelUtil.setCellStyleToMergedCell(cellAddress, fontTitle, centerAlignFormat, true,
                    22, heaerColor.R, heaerColor.G, heaerColor.B, true);

                rowIndex++;
                //header Jurisdiction
                _ = excelUtil.getCell(rowIndex, 0);
                // The headings repeat on both column pairs because the jurisdiction list is split
                // between them.
                excelUtil.setCellValue(AppResources.hdrJurisdiction);
                excelUtil.setCellStyle(fontBold, centerAlignFormat, true,
                        31, color.R, color.G, color.B, true, true);

                _ = excelUtil.getCell(rowIndex, 1);
                excelUtil.setCellValue(AppResources.hdrJurisdiction + " " + AppResources.lblDistance);
                excelUtil.setCellStyle(fontBold, centerAlignFormat, true,
                    31, color.R, color.G, color.B, true, true);

                _ = excelUtil.getCell(rowIndex, 2);
                excelUtil.setCellValue("");
                excelUtil.setCellStyle(fontWithoutBold, format, true,
                    22, heaerColor.R, heaerColor.G, heaerColor.B, true);

                _ = excelUtil.getCell(rowIndex, 3);
                excelUtil.setCellValue(AppResources.hdrJurisdiction);
                excelUtil.setCellStyle(fontBold, centerAlignFormat, true,
                        31, color.R, color.G, color.B, true, true);

                _ = excelUtil.getCell(rowIndex, 4);
                excelUtil.setCellValue(AppResources.hdrJurisdiction + " " + AppResources.lblDistance);
                excelUtil.setRowHight(rowIndex, 21);
                excelUtil.setCellStyle(fontBold, centerAlignFormat, true,
                        31, color.R, color.G, color.B, true, true);

                rowIndex++;
                //header Blank
                _ = excelUtil.getCell(rowIndex, 2);
                excelUtil.setCellValue("");
                excelUtil.setRowHight(rowIndex, 15);
                excelUtil.setCellStyle(fontWithoutBold, format, true,
                    22, heaerColor.R, heaerColor.G, heaerColor.B, true);

                // i counts records from 1, and both row counters start at 8 and are incremented
                // before use, so the first data row on either side is row 9.
                int i = 1;
                int defaultRowIndex = rowIndex;
                int jurisdictionRow2 = rowIndex;
                Int64 totalDistance = 0;
                int recordCount = estimatedMileageDtos.Count;
                foreach (EstimatedMileageDto estMlgDto in estimatedMileageDtos)
                {
                    // Every Jur_cd in the list must have a matching jurisdiction code; with no
                    // match FirstOrDefault yields null, reading JurName then throws, and the catch
                    // below wraps it.
                    string jur = StringUtil.CharsToTitleCase(cdJurDtos.Where(a => StringUtil.equalsIgnoreCase(a.Jur, estMlgDto.Jur_cd)).FirstOrDefault().JurName);
                    // The first n/2+1 records, with integer division, go in the left pair. For n =
                    // 7 that is 4 records on rows 9 to 12, and records 5 to 7 go on the right on
                    // rows 9 to 11.
                    if (i <= (recordCount / 2) + 1)
                    {
                        rowIndex++;
                        _ = excelUtil.getCell(rowIndex, 0);
                        excelUtil.setCellValue(jur);
                        excelUtil.setCellStyle(fontWithoutBold, jurisdictionColumnWithNoBorder, false, 0,
                            0, 0, 0, true);

                        _ = excelUtil.getCell(rowIndex, 1);
                        excelUtil.setCellValue(estMlgDto.CalculatedEstimatedMileage);
                        excelUtil.setCellStyle(fontWithoutBold, jurisdictionColumnWithNoBorder, false, 0,
                            0, 0, 0, true);
                    }
                    // This is the exact opposite of the first test, so each record goes to exactly
                    // one side.
                    if (i > (recordCount / 2) + 1)
                    {
                        jurisdictionRow2++;

                        _ = excelUtil.getCell(jurisdictionRow2, 3);
                        excelUtil.setCellValue(jur);
                        excelUtil.setCellStyle(fontWithoutBold, jurisdictionColumnWithNoBorder, false, 0,
                            0, 0, 0, true);

                        _ = excelUtil.getCell(jurisdictionRow2, 4);
                        excelUtil.setCellValue(estMlgDto.CalculatedEstimatedMileage);
                        excelUtil.setCellStyle(fontWithoutBold, jurisdictionColumnWithNoBorder, false, 0,
                            0, 0, 0, true);

                    }

                    // blank line
                    if (i < 31)
                    {
                        // Adds a gap cell in column 2 for each of the first 30 records only,
                        // starting at row 9, so with n records the gap column covers rows 9 to 8 +
                        // min(n, 30).
                        defaultRowIndex++;
                        _ = excelUtil.getCell(defaultRowIndex, 2);
                        excelUtil.setCellValue("");
                        excelUtil.setRowHight(defaultRowIndex, 15);
                        excelUtil.setCellStyle(fontWithoutBold, jurisdictionColumnWithNoBorder, true,
                            22, heaerColor.R, heaerColor.G, heaerColor.B);
                    }

                    // The total covers every record on both sides.
                    totalDistance += estMlgDto.CalculatedEstimatedMileage;
                    i++;
                }

                // The total goes one row below the last right-hand entry: row 12 for n = 7, and
                // row 9 for n of 0 or 1, where the right side has no entries.
                jurisdictionRow2++;
                _ = excelUtil.getCell(jurisdictionRow2, 3);
                excelUtil.setCellValue(AppResources.lblTotal);
                excelUtil.setCellStyle(fontBold, jurisdictionColumnWithNoBorder, false,
                    0, 0, 0, 0, true);

                _ = excelUtil.getCell(jurisdictionRow2, 4);
                excelUtil.setCellValue(totalDistance);
                excelUtil.setCellStyle(fontBold, jurisdictionColumnWithNoBorder, false,
                    0, 0, 0, 0, true);

                // Nothing is written to disk until this call, so any failure above leaves no
                // spreadsheet file behind.
                excelUtil.saveFile(xlsFileName);
            }
            catch (Exception ex)
            {
                // Wraps any failure with the method name, keeping the original as the inner
                // exception; insertEstimatedMileages rethrows it to its caller.
                throw new Exception("Exception in GenerateReport.generateReportXLSFileForEstimateMileageReport():" + ex.Message, ex);
            }
            finally
            {
            }
        }

    }
}
