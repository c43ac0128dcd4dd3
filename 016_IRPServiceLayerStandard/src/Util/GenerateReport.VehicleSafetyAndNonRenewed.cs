/*
 * Builds three report files and returns the path of each. The two vehicle safety methods share one
 * flow: build a timestamped output path, create the folder if needed, load the DataSet layout from
 * an XSD schema, fill its ReportInfo and VehicleSafety tables from sorted inquiry results, then
 * hand the DataSet to appUtil.reportLoadAndExportToDisk. The non-renewed method instead lays out a
 * spreadsheet cell by cell through ExcelFileUtility. It fills the rows from a DataSet loaded by
 * GetNonRenewReportDataSet and saves the workbook. Every method uses class fields such as logger,
 * appUtil, irpSettings and utilSettings, and the query services. Any failure is logged as fatal
 * and rethrown, wrapped around the original.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Utility.Standard.Resources;
using System.Linq;
using System.Data;
using Microsoft.AspNetCore.Hosting;
using Utility.Standard.Util;
using IRPServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Interface;
using Utility.Standard.Dto.CVIEW;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Vo;
using NPOI.SS.Util;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns the exported file's path. The list parameter is reassigned to a new sorted list
        /// inside, so the caller's list keeps its own order.
        /// </summary>
        public string VehSafetyVehicleIdentifiedUnsafe(List<CviewInqDto> result, SessionContext context)
        {
            logger.debug("Entering in GenerateReport.VehSafetyVehicleIdentifiedUnsafe()");

            string reportFilePath = Constants.ReportFolderPath.IRP.VehicleSafetyReportPath;

            // The name is folder + prefix + date as yyyyMMdd + "_" + time as HHmmssfff. The time
            // part runs to milliseconds, so calls made at different moments get different base
            // names.
            string reportFileName = reportFilePath + "Vehicle_Identified_Unsafe_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The PDF suffix and the user id go to appUtil.getReportFileName. The path it returns
            // is both the export target and this method's return value.
            reportFileName = appUtil.getReportFileName(reportFileName, Constants.CredentialFileSuffix.PDF, context.UserId);
            AppErrors appErr = new AppErrors();
            try
            {
                // The folder is created on demand. Directory.CreateDirectory also creates any
                // missing parent folders.
                if (!Directory.Exists(reportFilePath))
                {
                    Directory.CreateDirectory(reportFilePath);
                }
                DataSet ds = new System.Data.DataSet();
                // The tables and columns come from the shared XSD. The ReportInfo and
                // VehicleSafety tables and every column name set below must exist there, or the
                // lookups and indexers fail and end in the catch block.
                ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                DataTable reportTable = ds.Tables["ReportInfo"];
                DataRow reportRow = reportTable.NewRow();
                // A single ReportInfo row carries only the watermark text from irpSettings.
                string watermark = irpSettings.WaterMarkTxt;
                reportRow["watermark"] = watermark;
                reportTable.Rows.Add(reportRow);

                DataTable vehicleSafteyTbl = ds.Tables["VehicleSafety"];

                // Rows are ordered newest MCSIPLevelDate first. Ties on date are ordered by
                // AccountNbr, then by FlNbr, both ascending.
                result = result.OrderByDescending(a => a.MCSIPLevelDate).ThenBy(a => a.AccountNbr).ThenBy(a => a.FlNbr).ToList();

                if (result.ToList().Count > 0)
                {
                    for (int i = 0; i < result.ToList().Count; i++)
                    {
                        // Each result costs two service calls. The account number goes through
                        // getCan, and that value feeds getClientStatus for the CarrierStatus
                        // column. The other columns copy DTO fields directly.
                        int can = _iAccountQueryService.getCan(result[i].AccountNbr);

                        DataRow vehicleSafteyRow = vehicleSafteyTbl.NewRow();
                        vehicleSafteyRow["AccountNo"] = result[i].AccountNbr;
                        vehicleSafteyRow["FleetNo"] = result[i].FlNbr;
                        vehicleSafteyRow["FleetExpYr"] = result[i].FlExpCCYY;
                        vehicleSafteyRow["FleetExpMonth"] = result[i].FlExpMM;
                        vehicleSafteyRow["VIN"] = result[i].VIN;
                        string carrierstatus = _iCustomerQueryService.getClientStatus(can, appErr);
                        vehicleSafteyRow["CarrierStatus"] = carrierstatus;
                        vehicleSafteyRow["RegStatus"] = result[i].IRPCarrierStatus;
                        vehicleSafteyRow["Usdot"] = result[i].USDOT;
                        vehicleSafteyRow["TIN"] = result[i].TIN;
                        vehicleSafteyRow["CarrierType"] = result[i].entityType;
                        vehicleSafteyRow["InterStateFlag"] = result[i].carrierInterstate;
                        vehicleSafteyRow["MCSIPLevel"] = result[i].MCSIPLevel;
                        // Only the exact string "52" selects lblMcsIpLevel52. Any other value,
                        // including null or empty, gets lblMcsIpLevelOther52.
                        if (result[i].MCSIPLevel == "52")
                        {
                            vehicleSafteyRow["is52MCSIPLevel"] = AppResources.lblMcsIpLevel52;
                        }
                        else
                        {
                            vehicleSafteyRow["is52MCSIPLevel"] = AppResources.lblMcsIpLevelOther52;
                        }
                        // The date is stored as text here. Sorting above used the raw value, so
                        // row order follows the dates themselves, not their string form.
                        vehicleSafteyRow["MCSIPLevelDate"] = StringUtil.DateToString(result[i].MCSIPLevelDate);
                        vehicleSafteyRow["CviewCarrierStat"] = result[i].cviewCarrierStatus;
                        vehicleSafteyTbl.Rows.Add(vehicleSafteyRow);
                    }
                }
                else
                {
                    // With an empty input list, one row of empty strings is added. The
                    // VehicleSafety table therefore holds exactly one row when it reaches the
                    // export.
                    DataRow vehicleSafteyRow = vehicleSafteyTbl.NewRow();
                    vehicleSafteyRow["AccountNo"] = string.Empty;
                    vehicleSafteyRow["FleetNo"] = string.Empty;
                    vehicleSafteyRow["FleetExpYr"] = string.Empty;
                    vehicleSafteyRow["FleetExpMonth"] = string.Empty;
                    vehicleSafteyRow["VIN"] = string.Empty;
                    vehicleSafteyRow["CarrierStatus"] = string.Empty;
                    vehicleSafteyRow["RegStatus"] = string.Empty;
                    vehicleSafteyRow["Usdot"] = string.Empty;
                    vehicleSafteyRow["TIN"] = string.Empty;
                    vehicleSafteyRow["CarrierType"] = string.Empty;
                    vehicleSafteyRow["InterStateFlag"] = string.Empty;
                    vehicleSafteyRow["MCSIPLevel"] = string.Empty;
                    vehicleSafteyRow["is52MCSIPLevel"] = string.Empty;
                    vehicleSafteyRow["MCSIPLevelDate"] = string.Empty;
                    vehicleSafteyRow["CviewCarrierStat"] = string.Empty;
                    vehicleSafteyTbl.Rows.Add(vehicleSafteyRow);
                }

                // Exports the report named by VehSafeVehIdentifiedUnsafe, bound to the filled
                // DataSet, to reportFileName.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.VehSafeVehIdentifiedUnsafe, ds, string.Empty, string.Empty, reportFileName, false, ExportFormatType.NoFormat, null, null);
            }
            catch (Exception ex)
            {
                // Schema, lookup and export errors all end here. They are logged as fatal, then
                // rethrown as a plain Exception whose message names the method and whose
                // InnerException keeps the original.
                logger.fatal("Exception in GenerateReport : VehSafetyVehicleIdentifiedUnsafe()" + ex.Message, ex);
                throw new Exception("Error in GenerateReport:VehSafetyVehicleIdentifiedUnsafe() " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting in GenerateReport.VehSafetyVehicleIdentifiedUnsafe()");
            return reportFileName;
        }

        /// <summary>
        /// Repeats VehSafetyVehicleIdentifiedUnsafe field for field. It differs only in the file
        /// name prefix and the report passed to the export. A column change has to be made in both
        /// methods and in the schema.
        /// </summary>
        public string VehSafetyVehicleBackAsSafe(List<CviewInqDto> result, SessionContext context)
        {
            logger.debug("Entering in GenerateReport.VehSafetyVehicleBackAsSafe()");

            string reportFilePath = Constants.ReportFolderPath.IRP.VehicleSafetyReportPath;

            // Same naming rule as the other safety report: folder, prefix, yyyyMMdd date, then
            // HHmmssfff time, finished by getReportFileName with the PDF suffix.
            string reportFileName = reportFilePath + "Vehicle_Back_To_Safe_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            reportFileName = appUtil.getReportFileName(reportFileName, Constants.CredentialFileSuffix.PDF, context.UserId);
            AppErrors appErr = new AppErrors();
            try
            {
                if (!Directory.Exists(reportFilePath))
                {
                    Directory.CreateDirectory(reportFilePath);
                }
                DataSet ds = new System.Data.DataSet();
                ds.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                DataTable reportTable = ds.Tables["ReportInfo"];
                DataRow reportRow = reportTable.NewRow();
                string watermark = irpSettings.WaterMarkTxt;
                reportRow["watermark"] = watermark;
                reportTable.Rows.Add(reportRow);

                DataTable vehicleSafteyTbl = ds.Tables["VehicleSafety"];

                // Same ordering: newest MCSIPLevelDate first, then AccountNbr, then FlNbr, both
                // ascending.
                result = result.OrderByDescending(a => a.MCSIPLevelDate).ThenBy(a => a.AccountNbr).ThenBy(a => a.FlNbr).ToList();

                if (result.ToList().Count > 0)
                {
                    for (int i = 0; i < result.ToList().Count; i++)
                    {
                        int can = _iAccountQueryService.getCan(result[i].AccountNbr);

                        DataRow vehicleSafteyRow = vehicleSafteyTbl.NewRow();
                        vehicleSafteyRow["AccountNo"] = result[i].AccountNbr;
                        vehicleSafteyRow["FleetNo"] = result[i].FlNbr;
                        vehicleSafteyRow["FleetExpYr"] = result[i].FlExpCCYY;
                        vehicleSafteyRow["FleetExpMonth"] = result[i].FlExpMM;
                        vehicleSafteyRow["VIN"] = result[i].VIN;
                        string carrierstatus = _iCustomerQueryService.getClientStatus(can, appErr);
                        vehicleSafteyRow["CarrierStatus"] = carrierstatus;
                        vehicleSafteyRow["RegStatus"] = result[i].IRPCarrierStatus;
                        vehicleSafteyRow["Usdot"] = result[i].USDOT;
                        vehicleSafteyRow["TIN"] = result[i].TIN;
                        vehicleSafteyRow["CarrierType"] = result[i].entityType;
                        vehicleSafteyRow["InterStateFlag"] = result[i].carrierInterstate;
                        vehicleSafteyRow["MCSIPLevel"] = result[i].MCSIPLevel;
                        // Only the exact string "52" picks lblMcsIpLevel52. Every other value
                        // picks lblMcsIpLevelOther52.
                        if (result[i].MCSIPLevel == "52")
                        {
                            vehicleSafteyRow["is52MCSIPLevel"] = AppResources.lblMcsIpLevel52;
                        }
                        else
                        {
                            vehicleSafteyRow["is52MCSIPLevel"] = AppResources.lblMcsIpLevelOther52;
                        }
                        vehicleSafteyRow["MCSIPLevelDate"] = StringUtil.DateToString(result[i].MCSIPLevelDate);
                        vehicleSafteyRow["CviewCarrierStat"] = result[i].cviewCarrierStatus;
                        vehicleSafteyTbl.Rows.Add(vehicleSafteyRow);
                    }
                }
                else
                {
                    // An empty input still yields one all-empty VehicleSafety row for the export.
                    DataRow vehicleSafteyRow = vehicleSafteyTbl.NewRow();
                    vehicleSafteyRow["AccountNo"] = string.Empty;
                    vehicleSafteyRow["FleetNo"] = string.Empty;
                    vehicleSafteyRow["FleetExpYr"] = string.Empty;
                    vehicleSafteyRow["FleetExpMonth"] = string.Empty;
                    vehicleSafteyRow["VIN"] = string.Empty;
                    vehicleSafteyRow["CarrierStatus"] = string.Empty;
                    vehicleSafteyRow["RegStatus"] = string.Empty;
                    vehicleSafteyRow["Usdot"] = string.Empty;
                    vehicleSafteyRow["TIN"] = string.Empty;
                    vehicleSafteyRow["CarrierType"] = string.Empty;
                    vehicleSafteyRow["InterStateFlag"] = string.Empty;
                    vehicleSafteyRow["MCSIPLevel"] = string.Empty;
                    vehicleSafteyRow["is52MCSIPLevel"] = string.Empty;
                    vehicleSafteyRow["MCSIPLevelDate"] = string.Empty;
                    vehicleSafteyRow["CviewCarrierStat"] = string.Empty;
                    vehicleSafteyTbl.Rows.Add(vehicleSafteyRow);
                }

                // Exports through the VehicleSafetyForBackAsSafe report, with the same DataSet
                // layout as the unsafe report.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.VehicleSafetyForBackAsSafe, ds, string.Empty, string.Empty, reportFileName, false, ExportFormatType.NoFormat, null, null);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport : VehSafetyVehicleBackAsSafe()" + ex.Message, ex);
                throw new Exception("Error in GenerateReport:VehSafetyVehicleBackAsSafe() " + ex.Message, ex);
            }
            finally
            {
            }
            logger.debug("Exiting in GenerateReport.VehSafetyVehicleBackAsSafe()");
            return reportFileName;
        }

        /// <summary>
        /// Writes the non-renewed accounts workbook for one fleet expiration year and month and
        /// returns its path. fltype and LastYearFleetOnly are only forwarded to
        /// GetNonRenewReportDataSet. isDatafound is passed by ref into that call and back to the
        /// caller, and its value decides whether data rows or a zero total are written.
        /// </summary>
        public string GenerateNonRenewedReportInExcel(short flExpyy, short flExpMm, string fltype, bool LastYearFleetOnly, ref bool isDatafound, string userId)
        {
            logger.debug("Entering GenerateReport.GenerateNonRenewedReportInExcel()");
            AppErrors clientAppError = new AppErrors();
            String NonRenwalAccReportPath = Constants.ReportFolderPath.IRP.NonRenewReportPath;
            string reportFullPath = String.Empty;
            string reportFileName = NonRenwalAccReportPath + "Non_Renewed_Account_Report_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // Same naming scheme as the safety reports, but with the XLS suffix. The result is the
            // path that is saved to and returned.
            reportFullPath = appUtil.getReportFileName(reportFileName, Constants.CredentialFileSuffix.XLS, (userId == string.Empty) ? "" : userId);
            try
            {
                if (!Directory.Exists(NonRenwalAccReportPath))
                {
                    Directory.CreateDirectory(NonRenwalAccReportPath);
                }
                // The sheet title comes from lblNonRenwalAccReport. The three cell formats below
                // are reused for every styled cell: left-aligned, right-aligned date format, and
                // centered text for merged titles.
                ExcelFileUtility excelFileUtility = new ExcelFileUtility(AppResources.lblNonRenwalAccReport);
                BaseExcelFileUtility.CustomCellFormat dateCellFormatLeft = new BaseExcelFileUtility.CustomCellFormat();
                dateCellFormatLeft.HAlignment = BaseExcelFileUtility.HAlign.Left;
                dateCellFormatLeft.VAlignment = BaseExcelFileUtility.VAlign.Center;

                BaseExcelFileUtility.CustomCellFormat dateCellFormatRight = new BaseExcelFileUtility.CustomCellFormat();
                dateCellFormatRight.HAlignment = BaseExcelFileUtility.HAlign.Right;
                dateCellFormatRight.VAlignment = BaseExcelFileUtility.VAlign.Center;
                dateCellFormatRight.DataFormat = BaseExcelFileUtility.CellDataFormat.Date;

                BaseExcelFileUtility.CustomCellFormat titleCellFormat = new BaseExcelFileUtility.CustomCellFormat();
                titleCellFormat.HAlignment = BaseExcelFileUtility.HAlign.Center;
                titleCellFormat.VAlignment = BaseExcelFileUtility.VAlign.Center;
                titleCellFormat.DataFormat = BaseExcelFileUtility.CellDataFormat.Text;

                // Three fonts are shared: bold Arial 10 for labels and headers, plain Arial 10 for
                // data, bold Arial 13 for the merged titles.
                BaseExcelFileUtility.CustomFont boldStyle = new BaseExcelFileUtility.CustomFont();
                boldStyle.Bold = true;
                boldStyle.FontName = "Arial";
                boldStyle.FontSize = (short)10;

                BaseExcelFileUtility.CustomFont basicStyle = new BaseExcelFileUtility.CustomFont();
                basicStyle.Bold = false;
                basicStyle.FontName = "Arial";
                basicStyle.FontSize = (short)10;

                BaseExcelFileUtility.CustomFont headerStyle = new BaseExcelFileUtility.CustomFont();
                headerStyle.Bold = true;
                headerStyle.FontName = "Arial";
                headerStyle.FontSize = (short)13;

                // Widths are set for columns 0 to 13, while cells are written only in columns 0 to
                // 8.
                excelFileUtility.InitializeSheet(AppResources.lblNonRenwalAccReport, true);
                excelFileUtility.setColumnWidth(0, 25);     //reg legalname
                excelFileUtility.setColumnWidth(1, 20);     //legalname
                excelFileUtility.setColumnWidth(2, 20);     //dba
                excelFileUtility.setColumnWidth(3, 20);     //dba
                excelFileUtility.setColumnWidth(4, 25);     //AccNo
                excelFileUtility.setColumnWidth(5, 20);     //fleetNo
                excelFileUtility.setColumnWidth(6, 25);     //flyear
                excelFileUtility.setColumnWidth(7, 20);     //fleettype
                excelFileUtility.setColumnWidth(8, 20);     //USDot
                excelFileUtility.setColumnWidth(9, 20);
                excelFileUtility.setColumnWidth(10, 20);
                excelFileUtility.setColumnWidth(11, 20);
                excelFileUtility.setColumnWidth(12, 20);
                excelFileUtility.setColumnWidth(13, 20);
                string fleetYr = "", fleetMonth = "";

                // Trace without the subtitle. Row 0 holds the run date at columns 5 and 6, row 2
                // the title, row 4 the non-renewed title, row 6 year and month, row 8 the total
                // label, row 11 the headers and row 12 the first data row. With the subtitle,
                // every row from 4 on moves down by two.
                int rowId = 0;
                excelFileUtility.getCell(rowId, 5);
                excelFileUtility.setCellValue(AppResources.lblRunDate);
                excelFileUtility.setCellStyle(boldStyle, dateCellFormatRight, true);
                excelFileUtility.getCell(rowId, 6);
                excelFileUtility.setCellValue(StringUtil.DateToString(DateTime.Now));
                excelFileUtility.setCellStyle(basicStyle, dateCellFormatLeft, true);
                rowId += 2;
                excelFileUtility.getCell(rowId, 1);
                excelFileUtility.setCellValue(AppResources.lblsynevel);
                // Each title block spans two rows and columns 1 to 6. This is why rowId advances
                // by 2 after each title.
                CellRangeAddress synevel = excelFileUtility.mergeCell(rowId, 1, (rowId + 1), 6);
                excelFileUtility.setCellStyleToMergedCell(synevel, headerStyle, titleCellFormat, true);
                // A subtitle block is added only in demo mode or when BaseJuris matches one of the
                // listed codes. The same test is repeated where the total cell is chosen, and the
                // hard-coded row numbers there depend on it.
                if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "DC", "CT", "AB", "BC"))
                {
                    rowId+= 2;
                    excelFileUtility.getCell(rowId, 1);
                    excelFileUtility.setCellValue(AppResources.lblSubTitle);
                    CellRangeAddress subTitle = excelFileUtility.mergeCell(rowId, 1, (rowId + 1), 6);
                    excelFileUtility.setCellStyleToMergedCell(subTitle, headerStyle, titleCellFormat, true);
                }
                rowId += 2;
                excelFileUtility.getCell(rowId, 1);
                excelFileUtility.setCellValue(AppResources.lblnopnrenewed.ToUpper());
                CellRangeAddress nonRenewalOfModPermit = excelFileUtility.mergeCell(rowId, 1, (rowId + 1), 6);
                excelFileUtility.setCellStyleToMergedCell(nonRenewalOfModPermit, headerStyle, titleCellFormat, true);
                rowId += 2;
                excelFileUtility.getCell(rowId, 1);
                excelFileUtility.setCellValue(AppResources.lblFleetExpirationYear + ":");
                excelFileUtility.setCellStyle(boldStyle, dateCellFormatRight, true);
                // The "0000" format pads the year to four digits, for example 5 becomes "0005" and
                // 2024 stays "2024". The "00" format does the same for the month, so 3 becomes
                // "03".
                fleetYr = flExpyy.ToString("0000");
                excelFileUtility.getCell(rowId, 2);
                excelFileUtility.setCellValue(fleetYr);
                excelFileUtility.setCellStyle(boldStyle, dateCellFormatLeft, true);
                excelFileUtility.getCell(rowId, 5);
                excelFileUtility.setCellValue(AppResources.lblFleetExpirationMonth + ":");
                excelFileUtility.setCellStyle(boldStyle, dateCellFormatRight, true);
                fleetMonth = flExpMm.ToString("00");
                excelFileUtility.getCell(rowId, 6);
                excelFileUtility.setCellValue(fleetMonth);
                excelFileUtility.setCellStyle(boldStyle, dateCellFormatLeft, true);
                rowId += 2;
                excelFileUtility.getCell(rowId, 0);
                // The total label goes in column 0, at row 8, or row 10 with the subtitle. Its
                // value goes in column 1 of that row only after the data is loaded.
                excelFileUtility.setCellValue(AppResources.lbltotalcustomer + ":");
                excelFileUtility.setCellStyle(boldStyle, dateCellFormatRight, true);
                // Skipping three rows leaves two blank rows before the header row, which is row
                // 11, or 13 with the subtitle.
                rowId += 3;
                excelFileUtility.getCell(rowId, 0);
                excelFileUtility.setCellValue(AppResources.lblLegalName);
                // Legal name and DBA headers each span two merged columns (0–1 and 2–3), which
                // matches the merged data cells below.
                CellRangeAddress HLegalName = excelFileUtility.mergeCell(rowId, 0, rowId, 1);
                excelFileUtility.setCellStyleToMergedCell(HLegalName, boldStyle, dateCellFormatLeft, true);
                excelFileUtility.getCell(rowId, 2);
                excelFileUtility.setCellValue(AppResources.lblDbaName);
                CellRangeAddress HDbaName = excelFileUtility.mergeCell(rowId, 2, rowId, 3);
                excelFileUtility.setCellStyleToMergedCell(HDbaName, boldStyle, dateCellFormatLeft, true);
                excelFileUtility.getCell(rowId, 4);
                excelFileUtility.setCellValue(AppResources.lblAccountNo);
                excelFileUtility.setCellStyle(boldStyle, dateCellFormatLeft, true);
                excelFileUtility.getCell(rowId, 5);
                excelFileUtility.setCellValue(AppResources.lblFleetNo);
                excelFileUtility.setCellStyle(boldStyle, dateCellFormatLeft, true);
                excelFileUtility.getCell(rowId, 6);
                excelFileUtility.setCellValue(AppResources.lblFleetExpMMYYYY);
                excelFileUtility.setCellStyle(boldStyle, dateCellFormatLeft, true);
                excelFileUtility.getCell(rowId, 7);
                excelFileUtility.setCellValue(AppResources.lblFleetType);
                excelFileUtility.setCellStyle(boldStyle, dateCellFormatLeft, true);
                excelFileUtility.getCell(rowId, 8);
                excelFileUtility.setCellValue(AppResources.lblUSDotNo);
                excelFileUtility.setCellStyle(boldStyle, dateCellFormatLeft, true);
                // rowId now points at the first data row, directly under the headers.
                rowId++;
                DataSet reportDataSet = new DataSet();
                // Fills reportDataSet, from which only the FleetInfo and ReportInfo tables are
                // read below. isDatafound is passed by ref, so the branch that follows uses
                // whatever value the call leaves.
                GetNonRenewReportDataSet(reportDataSet, flExpyy, flExpMm, fltype, LastYearFleetOnly, ref isDatafound);

                if (isDatafound)
                {
                    int fleetCount = 0;
                    // A missing or empty FleetInfo table writes no data rows, and execution still
                    // goes on to fill the total cell.
                    if (reportDataSet.Tables["FleetInfo"] != null && reportDataSet.Tables["FleetInfo"].Rows.Count > 0)
                    {
                        foreach (DataRow fleetRow in reportDataSet.Tables["FleetInfo"].Rows)
                        {
                            isDatafound = true;
                            bool isBasicCell = true;

                            // Each fleet row fills one sheet row: RegName merged over columns 0–1,
                            // DBAName over 2–3, then Can, FleetNo, FlYear, CMVFleetType and
                            // MCarrierUsDot in columns 4 to 8, all in plain font.
                            excelFileUtility.getCell(rowId, 0);
                            excelFileUtility.setCellValue(fleetRow["RegName"]);
                            CellRangeAddress cRegname = excelFileUtility.mergeCell(rowId, 0, rowId, 1);
                            excelFileUtility.setCellStyleToMergedCell(cRegname, basicStyle, dateCellFormatLeft, true);

                            excelFileUtility.getCell(rowId, 2);
                            excelFileUtility.setCellValue(fleetRow["DBAName"]);
                            CellRangeAddress cDBA = excelFileUtility.mergeCell(rowId, 2, rowId, 3);
                            excelFileUtility.setCellStyleToMergedCell(cDBA, basicStyle, dateCellFormatLeft, true);

                            excelFileUtility.getCell(rowId, 4);
                            excelFileUtility.setCellValue(fleetRow["Can"]);
                            excelFileUtility.setCellStyle(basicStyle, dateCellFormatLeft, isBasicCell);

                            excelFileUtility.getCell(rowId, 5);
                            excelFileUtility.setCellValue(fleetRow["FleetNo"]);
                            excelFileUtility.setCellStyle(basicStyle, dateCellFormatLeft, isBasicCell);

                            excelFileUtility.getCell(rowId, 6);
                            excelFileUtility.setCellValue(fleetRow["FlYear"]);
                            excelFileUtility.setCellStyle(basicStyle, dateCellFormatLeft, isBasicCell);

                            excelFileUtility.getCell(rowId, 7);
                            excelFileUtility.setCellValue(fleetRow["CMVFleetType"]);
                            excelFileUtility.setCellStyle(basicStyle, dateCellFormatLeft, isBasicCell);

                            excelFileUtility.getCell(rowId, 8);
                            excelFileUtility.setCellValue(fleetRow["MCarrierUsDot"]);
                            excelFileUtility.setCellStyle(basicStyle, dateCellFormatLeft, isBasicCell);
                            fleetCount++;
                            rowId++;
                        }
                    }

                    // Goes back to the cell beside the total label: column 1 of row 10 with the
                    // subtitle, row 8 without. This matches the layout traced above.
                    if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "DC", "CT", "AB", "BC"))
                    {
                        excelFileUtility.getCell(10, 1);
                    }
                    else
                    {
                        excelFileUtility.getCell(8, 1);
                    }

                    if (reportDataSet.Tables["ReportInfo"] != null && reportDataSet.Tables["ReportInfo"].Rows.Count > 0)
                    {
                        // Each ReportInfo row writes its count into the same cell, so with several
                        // rows the last value remains. With no rows, the cell still gets the bold
                        // style below but no value.
                        foreach (DataRow fleetRow in reportDataSet.Tables["ReportInfo"].Rows)
                        {
                            excelFileUtility.setCellValue(fleetRow["count"]);
                        }
                    }

                    excelFileUtility.setCellStyle(boldStyle, dateCellFormatLeft, true);
                }
                else
                {
                    // With no data, the total cell receives the text "0" at the same position.
                    if (Constants.IsDemo || StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "DC", "CT", "AB", "BC"))
                    {
                        excelFileUtility.getCell(10, 1);
                    }
                    else
                    {
                        excelFileUtility.getCell(8, 1);
                    }
                    excelFileUtility.setCellValue("0");
                    excelFileUtility.setCellStyle(boldStyle, dateCellFormatLeft, true);
                }
                // The workbook is written only here, after every cell is set. An exception earlier
                // on means saveFile is never reached.
                excelFileUtility.saveFile(reportFullPath);
            }
            catch (Exception exp)
            {
                // Logs the exception's full string form and rethrows it wrapped, with the original
                // kept as InnerException.
                logger.fatal("Exception in GenerateReport.GenerateNonRenewedReportInExcel():" + exp);
                throw new Exception("Exception in GenerateReport.GenerateNonRenewedReportInExcel():" + exp.Message, exp);
            }
            finally
            {
            }
            logger.debug("Exiting GenerateReport.GenerateNonRenewedReportInExcel()");
            return reportFullPath;
        }
    }
}
