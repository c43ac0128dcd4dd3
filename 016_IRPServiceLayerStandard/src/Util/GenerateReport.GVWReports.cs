/*
 * Builds two vehicle-weight reports for the partial GenerateReport class. The first writes an
 * Excel workbook listing fleet rows whose weight group exceeds a configured threshold, followed by
 * lines totalling accounts, fleets and vehicles. It fills a DataSet through
 * GetGVWGreaterThan54999DataSet and places every row by hand through a running rowIndex. The
 * second loads GVW fee rows from VehicleSupplementDao into a DataSet shaped by an XSD schema and
 * adds a header row and a vehicle-total footer row. It then passes the set to a Crystal Reports
 * PDF export or to generateExcelGVWFeeReport, depending on the report type. Both create their
 * output folder when it is missing, log and rethrow failures raised inside their main try block,
 * and return the report path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using NPOI.SS.Util;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Writes the workbook at the path from getReportFileName and returns that path.
        /// isDataFound is first passed to GetGVWGreaterThan54999DataSet and is reset further down
        /// once both result tables have rows. The vehicle set fetched later only decides whether
        /// the detail and totals sections are written; the rows themselves come from the DataSet
        /// filled at the start.
        /// </summary>
        public string GenerateGVWGreaterThan54999ReportInExcel(short FleetExpirationYear, short FleetExpirationMonth, string FleetType, ref bool isDataFound, string userId
            , string ReportType = "X")
        {
            logger.debug("Entering GenerateReport.GenerateGVWGreaterThan54999ReportInExcel()");
            AppErrors appErrors = new AppErrors();
            string reportPhysicalPhath = Constants.ReportFolderPath.IRP.GVWGraterThane54999ReportPath;
            string returnReportFilePath = string.Empty;
            // The timestamp uses the 24-hour "HH" format. A run at 01:00 and
            // one at 13:00 on the same day give different time parts.
            string retPhyPath = reportPhysicalPhath

       + "GVW_Greater_Than54999_Report_"

       + DateTime.Now.ToString("yyyyMMdd") + "_"

       + DateTime.Now.ToString("HHmmssfff");
            // A null userId becomes an empty string so the name helper always receives a string;
            // the XLS suffix is applied there, not in retPhyPath.
            returnReportFilePath = appUtil.getReportFileName(retPhyPath, Constants.CredentialFileSuffix.XLS, (userId == null ? string.Empty : userId));

            DataSet ds = new DataSet();

            // Runs before the try block, so an exception thrown while filling the set reaches the
            // caller without the logging and wrapping done by the catch below.
            GetGVWGreaterThan54999DataSet(ds, FleetExpirationYear, FleetExpirationMonth, FleetType, ref isDataFound);
            try
            {
                // The folder is created on demand so that saveFile at the end has somewhere to
                // write; CreateDirectory also creates any missing parent folders.
                if (!System.IO.Directory.Exists(reportPhysicalPhath))
                {
                    System.IO.Directory.CreateDirectory(reportPhysicalPhath);
                }
                ExcelFileUtility excelFile = new ExcelFileUtility(AppResources.lblGVWGreaterThan54999);
                // Three cell formats and three fonts are built once and reused: left-aligned data,
                // right-aligned plain-text labels, and centred numbers for merged titles; the
                // 13-point bold font is kept for titles.
                BaseExcelFileUtility.CustomCellFormat formatData = new BaseExcelFileUtility.CustomCellFormat();
                formatData.HAlignment = Utility.Standard.Util.BaseExcelFileUtility.HAlign.Left;
                formatData.VAlignment = Utility.Standard.Util.BaseExcelFileUtility.VAlign.Center;
                BaseExcelFileUtility.CustomCellFormat formatHeader = new BaseExcelFileUtility.CustomCellFormat();
                formatHeader.HAlignment = Utility.Standard.Util.BaseExcelFileUtility.HAlign.Right;
                formatHeader.VAlignment = Utility.Standard.Util.BaseExcelFileUtility.VAlign.Center;
                formatHeader.DataFormat = Utility.Standard.Util.BaseExcelFileUtility.CellDataFormat.PlainText;
                BaseExcelFileUtility.CustomCellFormat formatCenterNumber = new BaseExcelFileUtility.CustomCellFormat();
                formatCenterNumber.HAlignment = Utility.Standard.Util.BaseExcelFileUtility.HAlign.Center;
                formatCenterNumber.VAlignment = Utility.Standard.Util.BaseExcelFileUtility.VAlign.Center;
                formatCenterNumber.DataFormat = Utility.Standard.Util.BaseExcelFileUtility.CellDataFormat.Number;
                BaseExcelFileUtility.CustomFont fontBold = new BaseExcelFileUtility.CustomFont();
                fontBold.Bold = true;
                fontBold.FontName = "Arial";
                fontBold.FontSize = 10;
                BaseExcelFileUtility.CustomFont fontNormal = new BaseExcelFileUtility.CustomFont();
                fontNormal.Bold = false;
                fontNormal.FontName = "Arial";
                fontNormal.FontSize = 10;
                BaseExcelFileUtility.CustomFont fontColor = new BaseExcelFileUtility.CustomFont();
                fontColor.Bold = true;
                fontColor.FontName = "Arial";
                fontColor.FontSize = 13;
                excelFile.InitializeSheet(AppResources.lblGVWGreaterThan54999, true);
                // Widths are fixed for columns 0 through 14, while the detail table below fills
                // columns 0 through 9.
                excelFile.setColumnWidth(0, 25);
                excelFile.setColumnWidth(1, 20);
                excelFile.setColumnWidth(2, 20);
                excelFile.setColumnWidth(3, 20);
                excelFile.setColumnWidth(4, 25);
                excelFile.setColumnWidth(5, 25);
                excelFile.setColumnWidth(6, 20);
                excelFile.setColumnWidth(7, 20);
                excelFile.setColumnWidth(8, 20);
                excelFile.setColumnWidth(9, 20);
                excelFile.setColumnWidth(10, 20);
                excelFile.setColumnWidth(11, 20);
                excelFile.setColumnWidth(12, 20);
                excelFile.setColumnWidth(13, 20);
                excelFile.setColumnWidth(14, 20);
                // Rows are tracked by hand in rowIndex, and each merged title spans two rows, so
                // the code steps by 2 after each one. Row 0 holds the run date in columns 8 and 9,
                // and the first title is merged over rows 0 and 1, columns 2 to 7.
                int rowIndex = 0;
                excelFile.getCell(rowIndex, 8);
                excelFile.setCellValue(AppResources.lblRunDate.ToUpper() + " :");
                excelFile.setCellStyle(fontBold, formatHeader, true);
                excelFile.getCell(rowIndex, 9);
                excelFile.setCellValue(StringUtil.DateToString(DateTime.Now));
                excelFile.setCellStyle(fontNormal, formatData, true);
                excelFile.getCell(rowIndex, 2);
                excelFile.setCellValue(AppResources.lblsynevel);
                CellRangeAddress cra = excelFile.mergeCell(rowIndex, 2, rowIndex + 1, 7);
                excelFile.setCellStyleToMergedCell(cra, fontColor, formatCenterNumber, true);
                excelFile.setCellStyle(fontColor, formatHeader, true);

                // The subtitle block appears only in demo mode or for the listed base
                // jurisdictions, matched case-insensitively, and it shifts everything below it
                // down by four rows. Without it the report title starts at row 2, the headings
                // land on row 7 and data starts at row 8; with it the title starts at row 6, the
                // headings land on row 11 and data starts at row 12.
                if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, new string[] { "ID", "DC", "CT", "AB", "BC" }))
                {
                    rowIndex = rowIndex + 2;
                    excelFile.getCell(rowIndex, 2);
                    excelFile.setCellValue(AppResources.lblSubTitle);
                    CellRangeAddress cra1 = excelFile.mergeCell(rowIndex, 2, rowIndex + 1, 7);
                    excelFile.setCellStyleToMergedCell(cra1, fontColor, formatCenterNumber, true);
                    rowIndex = rowIndex + 2;
                }

                rowIndex = rowIndex + 2;
                excelFile.getCell(rowIndex, 2);
                excelFile.setCellValue(AppResources.lblgvwreport);
                CellRangeAddress cra2 = excelFile.mergeCell(rowIndex, 2, rowIndex + 1, 7);
                excelFile.setCellStyleToMergedCell(cra2, fontColor, formatCenterNumber, true);
                rowIndex = rowIndex + 2;
                // A positive month shows month and year, with the month padded to two digits, so
                // month 3 prints as "03" before the slash. A zero or negative month falls back to
                // the year alone.
                if (FleetExpirationMonth > 0)
                {
                    excelFile.getCell(rowIndex, 4);
                    excelFile.setCellValue(AppResources.lblfleetmmyy.ToUpper() + " :");
                    excelFile.setCellStyle(fontBold, formatHeader, true);
                    excelFile.getCell(rowIndex, 5);
                    excelFile.setCellValue(FleetExpirationMonth.ToString("00") + "/" + FleetExpirationYear.ToString());
                    excelFile.setCellStyle(fontBold, formatData, true);
                }
                else
                {
                    excelFile.getCell(rowIndex, 4);
                    excelFile.setCellValue(AppResources.lblFleetExpirationYear.ToUpper() + " :");
                    excelFile.setCellStyle(fontBold, formatHeader, true);
                    excelFile.getCell(rowIndex, 5);
                    // The year is passed as the short itself rather than as a formatted string,
                    // unlike the month/year branch above.
                    excelFile.setCellValue(FleetExpirationYear);
                    excelFile.setCellStyle(fontBold, formatData, true);
                }
                // Stepping three rows leaves two blank rows between the fleet period line and the
                // ten column headings in columns 0 to 9.
                rowIndex = rowIndex + 3;
                excelFile.getCell(rowIndex, 0);
                excelFile.setCellValue(AppResources.lblExpirationMMYYYY.ToUpper());
                excelFile.setCellStyle(fontBold, formatData, true);
                excelFile.getCell(rowIndex, 1);
                excelFile.setCellValue(AppResources.lblAccountNo.ToUpper());
                excelFile.setCellStyle(fontBold, formatData, true);
                excelFile.getCell(rowIndex, 2);
                excelFile.setCellValue(AppResources.lblFleetNo.ToUpper());
                excelFile.setCellStyle(fontBold, formatData, true);
                excelFile.getCell(rowIndex, 3);
                excelFile.setCellValue(AppResources.lblFleetType.ToUpper());
                excelFile.setCellStyle(fontBold, formatData, true);
                excelFile.getCell(rowIndex, 4);
                excelFile.setCellValue(AppResources.lblUnitNo.ToUpper());
                excelFile.setCellStyle(fontBold, formatData, true);
                excelFile.getCell(rowIndex, 5);
                excelFile.setCellValue(AppResources.lblVin.ToUpper());
                excelFile.setCellStyle(fontBold, formatData, true);
                excelFile.getCell(rowIndex, 6);
                excelFile.setCellValue(AppResources.lblUsdot);
                excelFile.setCellStyle(fontBold, formatData, true);
                excelFile.getCell(rowIndex, 7);
                excelFile.setCellValue(AppResources.lblPlateNo.ToUpper());
                excelFile.setCellStyle(fontBold, formatData, true);
                excelFile.getCell(rowIndex, 8);
                excelFile.setCellValue(AppResources.lblhvuts);
                excelFile.setCellStyle(fontBold, formatData, true);
                excelFile.getCell(rowIndex, 9);
                excelFile.setCellValue(AppResources.lblGvw.ToUpper());
                excelFile.setCellStyle(fontBold, formatData, true);
                rowIndex = rowIndex + 1;

                DataSet vehicleData = _iVehicleQueryService.getFleetVehiclesDetailForGVWGraterthan(FleetExpirationYear, FleetExpirationMonth, FleetType);
                if (vehicleData != null)
                {
                    // countList gathers Can values and fleetList gathers keys that combine Can and
                    // fleet number, while vehcount counts the detail rows written; together they
                    // feed the three totals lines. istrue starts true and is the last argument to
                    // setCellStyle for each detail cell.
                    List<string> countList = new List<string>();
                    List<string> fleetList = new List<string>();
                    string fleetNo = string.Empty;
                    int vehcount = 0;
                    bool istrue = true;
                    // Both tables must exist and hold rows. Otherwise no detail rows are written,
                    // isDataFound keeps whatever GetGVWGreaterThan54999DataSet set, and the totals
                    // cells stay blank.
                    if (ds.Tables["FleetInfo"] != null && ds.Tables["FleetInfo"].Rows.Count > 0 && ds.Tables["VehicleInfo"] != null && ds.Tables["VehicleInfo"].Rows.Count > 0)
                    {
                        // Reset here so that it turns true only after the first row passes the
                        // weight filter; if no row passes, the caller gets false.
                        isDataFound = false;
                        foreach (DataRow vData in ds.Tables["FleetInfo"].Rows)
                        {
                            // A null WgtGrp becomes an empty string before conversion. A row is
                            // kept only when its converted weight group is strictly greater than
                            // the converted GVW54999 setting, so a value equal to the threshold is
                            // left out.
                            if (StringUtil.ConvertToInt((vData["WgtGrp"] ?? string.Empty).ToString()) > StringUtil.ConvertToInt(utilSettings.GVW54999))
                            {
                                // From the second matching row on, istrue is false, so only the
                                // cells of the first detail row get true as the style call's last
                                // argument.
                                if (isDataFound == true)
                                {
                                    istrue = false;
                                }
                                excelFile.getCell(rowIndex, 0);
                                excelFile.setCellValue(vData["FleetExpDt"]);
                                excelFile.setCellStyle(fontNormal, formatData, istrue);
                                excelFile.getCell(rowIndex, 1);
                                excelFile.setCellValue(vData["Can"]);
                                excelFile.setCellStyle(fontNormal, formatData, istrue);
                                excelFile.getCell(rowIndex, 2);
                                excelFile.setCellStyle(fontNormal, formatData, istrue);
                                excelFile.setCellValue(vData["FleetNo"]);
                                excelFile.getCell(rowIndex, 3);
                                excelFile.setCellStyle(fontNormal, formatData, istrue);
                                excelFile.setCellValue(vData["FleetType"]);
                                excelFile.getCell(rowIndex, 4);
                                excelFile.setCellStyle(fontNormal, formatData, istrue);
                                // VehicleInfo rows are paired with matching FleetInfo rows by
                                // position through vehcount, so the third matching fleet row reads
                                // VehicleInfo row 2. VehicleInfo must therefore hold at least as
                                // many rows as there are matches, or the indexer throws and the
                                // catch below rethrows the error.
                                excelFile.setCellValue(ds.Tables["VehicleInfo"].Rows[vehcount]["UnitNo"]);
                                excelFile.getCell(rowIndex, 5);
                                excelFile.setCellValue(ds.Tables["VehicleInfo"].Rows[vehcount]["VIN"]);
                                excelFile.setCellStyle(fontNormal, formatData, istrue);
                                excelFile.getCell(rowIndex, 6);
                                excelFile.setCellStyle(fontNormal, formatData, istrue);
                                excelFile.setCellValue(vData["OfficeId"]);
                                excelFile.getCell(rowIndex, 7);
                                excelFile.setCellStyle(fontNormal, formatData, istrue);
                                excelFile.setCellValue(vData["CarrierType"]);
                                excelFile.getCell(rowIndex, 8);
                                excelFile.setCellStyle(fontNormal, formatData, istrue);
                                excelFile.setCellValue(vData["TIN"]);
                                excelFile.getCell(rowIndex, 9);
                                excelFile.setCellStyle(fontNormal, formatData, istrue);
                                excelFile.setCellValue(ds.Tables["VehicleInfo"].Rows[vehcount]["WeightGrp"]);

                                // The key joins Can and the zero-padded fleet number, so Can
                                // "1234" with fleet 7 gives "1234#007" and the same fleet in
                                // several rows counts once in fleetList. Convert.ToInt32 throws if
                                // FleetNo is not numeric.
                                fleetNo = vData["Can"].ToString() + "#" + Convert.ToInt32(vData["FleetNo"]).ToString("000");
                                if (!countList.Contains<object>(vData["Can"]))
                                {
                                    countList.Add(vData["Can"].ToString());
                                }
                                if (!fleetList.Contains(fleetNo))
                                {
                                    fleetList.Add(fleetNo);
                                }
                                vehcount = vehcount + 1;
                                isDataFound = true;
                                rowIndex = rowIndex + 1;
                            }
                        }
                    }
                    // One blank row separates the detail table from the totals. Each total line
                    // merges columns 1 to 4 for its label and puts its count in column 5, leaving
                    // that cell empty when the count is zero.
                    rowIndex = rowIndex + 1;
                    excelFile.getCell(rowIndex, 1);
                    excelFile.setCellValue(AppResources.lblGVWAccounts);
                    CellRangeAddress cra3 = excelFile.mergeCell(rowIndex, 1, rowIndex, 4);
                    excelFile.setCellStyleToMergedCell(cra3, fontBold, formatHeader, true);
                    excelFile.getCell(rowIndex, 5);
                    excelFile.setCellStyle(fontBold, formatHeader, true);
                    if (countList.Count > 0)
                        excelFile.setCellValue(countList.Count);
                    else
                        excelFile.setCellValue("");
                    rowIndex = rowIndex + 1;
                    excelFile.getCell(rowIndex, 1);
                    excelFile.setCellValue(AppResources.lblGVWFleets);
                    CellRangeAddress cra4 = excelFile.mergeCell(rowIndex, 1, rowIndex, 4);
                    excelFile.setCellStyleToMergedCell(cra4, fontBold, formatHeader, true);
                    excelFile.getCell(rowIndex, 5);
                    excelFile.setCellStyle(fontBold, formatHeader, true);

                    if (fleetList.Count > 0)
                        excelFile.setCellValue(fleetList.Count);
                    else
                        excelFile.setCellValue("");
                    rowIndex = rowIndex + 1;
                    excelFile.getCell(rowIndex, 1);
                    excelFile.setCellValue(AppResources.lblGVWVehicles);
                    CellRangeAddress cra5 = excelFile.mergeCell(rowIndex, 1, rowIndex, 4);
                    excelFile.setCellStyleToMergedCell(cra5, fontBold, formatHeader, true);
                    excelFile.getCell(rowIndex, 5);
                    excelFile.setCellStyle(fontBold, formatHeader, true);
                    // vehcount equals the number of detail rows written, which can be fewer than
                    // the rows in VehicleInfo.
                    if (vehcount > 0)
                        excelFile.setCellValue(vehcount);
                    else
                        excelFile.setCellValue("");
                    excelFile.getCell(rowIndex, 2);
                }
                // Runs even when the vehicle query returned null, which produces a workbook with
                // only titles and column headings.
                excelFile.saveFile(returnReportFilePath);
            }
            catch (Exception exp)
            {
                // Logs the full exception, then throws a new one that carries the original message
                // and keeps the original as its inner exception.
                logger.fatal("Exception in GenerateReport.GenerateGVWGreaterThan54999ReportInExcel():" + exp);
                throw new Exception("Exception in GenerateReport.GenerateGVWGreaterThan54999ReportInExcel():" + exp.Message, exp);
            }
            logger.debug("Exiting GenerateReport.GenerateGVWGreaterThan54999ReportInExcel()");
            return returnReportFilePath;
        }


        /// <summary>
        /// Builds the GVW fee report, returns its file path and sets recordCount to the number of
        /// detail rows kept. CMVFleetType is compared exactly with "IRP", so any other value,
        /// including "irp" or null, selects the restricted fleet type. reportType "D" writes a PDF
        /// and "X" writes Excel, both compared case-insensitively; for any other value no file is
        /// written, yet the PDF path built here is still returned.
        /// </summary>
        public string generateGVWFeeReport(DateTime fromDate, DateTime toDate, string CMVFleetType, string reportType, ref int recordCount, string userId)
        {
            List<GVWReportDto> data = null;
            VehicleSupplementDao gvwFeeReport = _vehicleSupplementDao;
            string actPhysicalPath = "";
            string reportFilePath = "";
            try
            {
                DataSet ds = new DataSet();
                data = gvwFeeReport.getGVWFeeReportData(fromDate, toDate, (CMVFleetType == "IRP" ? Constants.CMV_FLEET_TYPES.IRP : Constants.CMV_FLEET_TYPES.RESTRICTED));
                GVWReportDto[] feeData = null;
                // If the DAO returns null, ToArray throws and the catch below logs and wraps the
                // error.
                feeData = data.ToArray();
                actPhysicalPath = Constants.ReportFolderPath.IRP.GVWFeeReportPath;
                if (!System.IO.Directory.Exists(actPhysicalPath))
                { System.IO.Directory.CreateDirectory(actPhysicalPath); }
                // The timestamp has one-second resolution, so two runs within the same second get
                // the same file name.
                reportFilePath = actPhysicalPath + "GVW_Fee_Report" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".pdf";

                // The XSD schema creates the ReportInfo and FeesInfoProd tables; if either is
                // missing from it, dt or dtDetails is null and the lines that use them throw.
                ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable dt = ds.Tables["ReportInfo"];
                // ReportInfo receives a single header row holding the run date, the "From: … To:
                // …" range and the watermark text from irpSettings.
                DataRow dr = dt.NewRow();
                DataTable dtDetails = ds.Tables["FeesInfoProd"];
                dr["RunDate"] = StringUtil.DateToString(DateTime.Now.Date);
                dr["Header2"] = "From: " + StringUtil.DateToString(fromDate) + " To: " + StringUtil.DateToString(toDate);
                string strWaterMark = "";
                strWaterMark = irpSettings.WaterMarkTxt;
                dr["watermark"] = strWaterMark;
                dt.Rows.Add(dr);

                int recordcnt = 0;
                int NoofVeh = 0;

                // With the base-jurisdiction fee split on, a row is kept when either its base fee
                // or its registration fee is positive, and it stores their sum. Otherwise only a
                // positive Amount keeps a row. Dropped rows add nothing to the vehicle total.
                if (Constants.IsBaseJurfeesSplits)
                {
                    foreach (GVWReportDto dto in data)
                    {
                        if (dto.BaseFees > 0 || dto.RegFees > 0)
                        {
                            DataRow drFeeDetail = dtDetails.NewRow();
                            // Schema columns carry other meanings here: CountyFee holds the fee,
                            // TotalCrAmtUSD the maximum gross weight and NoOfVehicles the vehicle
                            // count.
                            drFeeDetail["CountyFee"] = dto.BaseFees + dto.RegFees;
                            drFeeDetail["TotalCrAmtUSD"] = dto.MaxGrossWGT;
                            drFeeDetail["NoOfVehicles"] = dto.NoOfVeh;
                            NoofVeh = NoofVeh + dto.NoOfVeh;
                            dtDetails.Rows.Add(drFeeDetail);
                            recordcnt++;
                        }
                    }
                }
                else
                {
                    foreach (GVWReportDto dto in data)
                    {
                        if (dto.Amount > 0)
                        {
                            DataRow drFeeDetail = dtDetails.NewRow();
                            drFeeDetail["CountyFee"] = dto.Amount;
                            drFeeDetail["TotalCrAmtUSD"] = dto.MaxGrossWGT;
                            drFeeDetail["NoOfVehicles"] = dto.NoOfVeh;
                            NoofVeh = NoofVeh + dto.NoOfVeh;
                            dtDetails.Rows.Add(drFeeDetail);

                            recordcnt++;
                        }
                    }
                }
                // Assigned before the footer row is added, so the count excludes the footer.
                // Because recordCount is a ref parameter, the caller sees this value even if the
                // export below throws.
                recordCount = recordcnt;

                // The footer row carries the summed vehicle count in the AmtPaid column. For
                // example, two kept rows with 3 and 5 vehicles give recordCount 2 and AmtPaid 8.
                DataRow drFooter = dtDetails.NewRow();
                drFooter["AmtPaid"] = NoofVeh;
                dtDetails.Rows.Add(drFooter);

                if (StringUtil.equalsIgnoreCase(reportType, "D"))
                {
                    // Exports the Crystal Reports template, fed by ds, to reportFilePath as the
                    // PDF output.
                    appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.GVWFeesReport, ds, string.Empty, string.Empty, reportFilePath, false, ExportFormatType.NoFormat, ds, null);
                    int pagesIndoc = XmlFileUtility.getNoOfPagesOfPdfReport(reportFilePath);
                    int pageNumber = 0;
                    if (pagesIndoc != -1)
                    {
                        pageNumber = pageNumber + pagesIndoc;
                    }
                }
                else if (StringUtil.equalsIgnoreCase(reportType, "X"))
                {
                    // For Excel the method returns the path produced by generateExcelGVWFeeReport,
                    // which replaces the PDF path built above.
                    reportFilePath = generateExcelGVWFeeReport(ds, fromDate, toDate, userId);
                }

            }
            catch (Exception exp)
            {
                // Logs the error with the exception attached, then throws a new exception that
                // keeps the original as its inner exception.
                logger.fatal("Exception in GenerateReport.generateGVWFeeReport()" + exp.Message, exp);
                throw new Exception("Exception in GenerateReport.generateGVWFeeReport()" + exp.Message, exp);
            }
            return reportFilePath;

        }

    }

}
