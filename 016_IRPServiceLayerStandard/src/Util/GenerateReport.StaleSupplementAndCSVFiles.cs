/*
 * Produces report files for the IRP service layer. GenerateStaleDatedSupplement loads DAO rows
 * into a DataSet shaped by an XSD schema and hands it to appUtil for PDF export.
 * generateCombimedLedgerReports calls the sibling receipt and ledger generators chosen by
 * ApplicationType and the configured base jurisdiction, then merges their PDFs in a fixed order.
 * generateOffcStatPerfCSVFile runs the office statistics CSV generators chosen by reportType, and
 * generateCSVFile appends DataTables to one CSV file. The three report methods log entry and exit
 * and wrap any failure in a new Exception that keeps the original as its inner exception.
 */
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Dto.IRP;
using System;
using System.Collections.Generic;
using System.Data;
using IRPDataLayer.Standard.Dao;
using System.Linq;

using System.IO;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Dto.Enterprise;
using iTextSharp.text;
using iTextSharp.text.pdf;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Staled dates report
        /// </summary>
        /// <param name="date"></param>
        /// <param name="context"></param>
        /// <param name="recordCount"></param>
        /// <returns>String</returns>
        public string GenerateStaleDatedSupplement(DateTime date, SessionContext context, ref int recordCount)
        {
            logger.debug("Entering GenerateReport.GenerateStaleDatedSupplement()");
            string StaleDatedsupplementsFilePath = Constants.ReportFolderPath.IRP.StaleDatedsupplementsLogFilePath;
            // The name is the folder, a prefix and a timestamp down to milliseconds; at
            // 14:05:07.123 the time part is "140507123", so runs a second apart still get
            // different names.
            string pdfFilePath = StaleDatedsupplementsFilePath + "STALE_DATED_SUPPLEMENTS" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // A null user ID is passed as an empty string, and the name returned here is both the
            // export target and the method's return value.
            pdfFilePath = appUtil.getReportFileName(pdfFilePath, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
            try
            {
                // The folder is created before the export writes into it;
                // Directory.CreateDirectory also creates any missing parent folders.
                if (!System.IO.Directory.Exists(StaleDatedsupplementsFilePath))
                {
                    System.IO.Directory.CreateDirectory(StaleDatedsupplementsFilePath);
                }

                DataSet dsStalefleetsReports = new DataSet();
                // The XSD must define the FleetInfo and ReportInfo tables; if either is missing,
                // the Tables lookup gives null and the first NewRow call throws, which the catch
                // below wraps.
                dsStalefleetsReports.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable FleetDtl = dsStalefleetsReports.Tables["FleetInfo"];
                DataTable ReportDtl = dsStalefleetsReports.Tables["ReportInfo"];
                DataRow FleetDtlDr = null;
                DataRow ReportDtlDr = null;

                // With an empty list the PDF is still exported, carrying only the run date and
                // watermark, and recordCount ends at zero.
                List<StaleDatedVo> stateDatedSuplementsList = _supplementDao.getInfoforStaledDate(date);

                // ReportInfo holds exactly one row, the page-level run date and watermark, while
                // FleetInfo gets one row per supplement.
                ReportDtlDr = ReportDtl.NewRow();
                ReportDtlDr["RunDate"] = StringUtil.DateToString(DateTime.Now);

                string watermarkTxt = "";

                watermarkTxt = irpSettings.WaterMarkTxt;

                ReportDtlDr["watermark"] = watermarkTxt;
                ReportDtl.Rows.Add(ReportDtlDr);

                // The caller's ref value is overwritten only once the schema and DAO calls have
                // succeeded; if a row fails part-way, the caller sees the count of rows added so
                // far.
                recordCount = 0;


                foreach (var stateDatedSup in stateDatedSuplementsList)
                {
                    FleetDtlDr = FleetDtl.NewRow();

                    FleetDtlDr["Acc_Status"] = stateDatedSup.Acc_stat_Ind;
                    FleetDtlDr["Can"] = stateDatedSup.AccountNo;
                    // The fleet number is zero-padded to three digits, so 7 becomes "007".
                    FleetDtlDr["FleetNo"] = stateDatedSup.Fl_Nbr.ToString("000");
                    // The expiry date is built as day/month/year with day and month padded to two
                    // digits; day 5 and month 3 give "05/03/" followed by the year's plain
                    // ToString text.
                    FleetDtlDr["FleetExpDt"] = stateDatedSup.Fl_Exp_Day.ToString("00") + "/" + stateDatedSup.Fl_Exp_month.ToString("00") + "/" + stateDatedSup.Fl_Exp_CcYy.ToString();
                    FleetDtlDr["FleetStatus"] = stateDatedSup.Fl_Stat_Ind;
                    FleetDtlDr["SuppNo"] = stateDatedSup.Sup_Nbr;
                    FleetDtlDr["SuppType"] = stateDatedSup.Sup_Type;
                    FleetDtlDr["SuppStatus"] = stateDatedSup.Sup_Stat_Ind;
                    FleetDtl.Rows.Add(FleetDtlDr);
                    recordCount++;
                }

                // Export writes the PDF to pdfFilePath; the path returned to the caller is the one
                // computed above, not a value read back from this call.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.StaleDatedSupplements, dsStalefleetsReports,
                    string.Empty, string.Empty, pdfFilePath, false, ExportFormatType.NoFormat, null, null);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.GenerateStaleDatedSupplement():" + ex?.ToString());
                // The message keeps only ex.Message, so callers reading the full detail must look
                // at the inner exception.
                throw new Exception("Exception in GenerateReport.GenerateStaleDatedSupplement():" + ex.Message, ex);
            }
            finally
            {
            }
            // Reached only on success, because the catch always rethrows.
            logger.debug("Exiting GenerateReport.GenerateStaleDatedSupplement()");
            return pdfFilePath;
        }

        /// <summary>
        /// ApplicationType "A" selects every report family, and "I", "C", "M" or "P" select one
        /// family each. The intrastate, miscellaneous and permit families run only when the base
        /// jurisdiction is ID, MB, FL or MO, and a county ledger is added only for WY.
        /// </summary>
        public string generateCombimedLedgerReports(DateTime fromDate, DateTime toDate, string officeID, ref int totalCount, string printerName, string reportByOption, string ledgerReportOption, string ApplicationType, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateCombimedLedgerReports()");
            string filePath = Constants.ReportFolderPath.IRP.DailyAllLedger;
            // Unlike the stale-dated report, this name carries no folder; the folder is passed
            // separately to mergePdfFiles.
            string pdfFilePath = "IRP_ALL" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");

            pdfFilePath = appUtil.getReportFileName(pdfFilePath, Constants.CredentialFileSuffix.PDF, context.UserId == null ? "" : context.UserId);
            try
            {
                if (!System.IO.Directory.Exists(filePath))
                {
                    System.IO.Directory.CreateDirectory(filePath);
                }
                List<CdLocationDto> locationList = _iCdLocationQueryService.getCdLocationDtoList("F");
                locationList.RemoveAll(a => a.OffType.Equals("D"));
                locationList = locationList.Where(a => a.OffType == "W").ToList();


                List<string> reportFiles = new List<string>();
                int irpReciptsCount = 0;
                int irpDailyLedgersCount = 0;
                int imReciptsCount = 0;
                int imDailyLedgersCount = 0;
                int miscReciptsCount = 0;
                int miscDailyLedgersCount = 0;
                int permitReciptsCount = 0;
                int permitDailyLedgersCount = 0;
                String irpReceipts = string.Empty;
                String irpDailyLedgers = string.Empty;
                String imReceipts = string.Empty;
                String imDailyLedgers = string.Empty;
                String miscReceipts = string.Empty;
                String miscDailyLedgers = string.Empty;
                String permitReceipts = string.Empty;
                String permitDailyLedgers = string.Empty;
                String countyLedger = string.Empty;

                // Each generator fills its own count through ref and returns the path of the PDF
                // it wrote; a family that is not selected keeps a count of zero and an empty path.
                if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "I"))
                    irpReceipts = GenerateSummaryDailyRecieptReport(officeID, fromDate, toDate, ref irpReciptsCount, printerName, reportByOption, ledgerReportOption, Constants.CMV_FLEET_TYPES.IRP, context);
                if (StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "MB", "FL", "MO"))
                {
                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "C"))
                        imReceipts = GenerateSummaryDailyRecieptReport(officeID, fromDate, toDate, ref imReciptsCount, printerName, reportByOption, ledgerReportOption, Constants.CMV_FLEET_TYPES.INTRASTATE, context);

                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "M"))
                        miscReceipts = GenerateMiscellaneousSummaryDailyRecieptReport(officeID, fromDate, toDate, ref miscReciptsCount, printerName, reportByOption, ledgerReportOption, context);

                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "P"))
                        permitReceipts = GeneratePermitSummaryDailyRecieptReport(officeID, fromDate, toDate, ref permitReciptsCount, printerName, reportByOption, ledgerReportOption, context);
                }

                // Ledgers are generated after all receipts, with the fixed "A" argument passed to
                // every detail ledger call.
                if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "I"))
                    irpDailyLedgers = GenerateDailyDetailLedgerReport(fromDate, toDate, officeID, ref irpDailyLedgersCount, printerName, reportByOption, "A", ledgerReportOption, Constants.CMV_FLEET_TYPES.IRP, context);

                if (StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "MB", "FL", "MO"))
                {
                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "C"))
                        imDailyLedgers = GenerateDailyDetailLedgerReport(fromDate, toDate, officeID, ref imDailyLedgersCount, printerName, reportByOption, "A", ledgerReportOption, Constants.CMV_FLEET_TYPES.INTRASTATE, context);

                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "M"))
                        miscDailyLedgers = GenerateMiscellaneousDailyDetailLedgerReport(fromDate, toDate, officeID, ref miscDailyLedgersCount, printerName, reportByOption, "A", ledgerReportOption, context);
                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "P"))
                        permitDailyLedgers = GeneratePermitDailyDetailLedgerReport(fromDate, toDate, officeID, ref permitDailyLedgersCount, printerName, reportByOption, "A", ledgerReportOption, context);
                }

                if (StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "WY"))
                {
                    // The county ledger reuses irpDailyLedgersCount by ref, so whatever that
                    // method leaves there is the value added to the total, in place of the IRP
                    // ledger count.
                    countyLedger = generateCountyDetailReport(fromDate, toDate, officeID, ref irpDailyLedgersCount, printerName, reportByOption, ledgerReportOption, context);
                }
                // The total is the sum of the eight family counters; the county report has no
                // separate counter.
                totalCount = irpReciptsCount + irpDailyLedgersCount + imReciptsCount + imDailyLedgersCount + miscReciptsCount + miscDailyLedgersCount + permitReciptsCount + permitDailyLedgersCount;

                // These conditions repeat the generation conditions exactly, so the list holds
                // only files that were produced, in the order receipts (IRP, intrastate,
                // miscellaneous, permit), then ledgers in the same order, then county. For
                // example, "A" with base jurisdiction MO gives eight files, and "M" with FL gives
                // two.
                if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "I"))
                    reportFiles.Add(irpReceipts);
                if (StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "MB", "FL", "MO"))
                {
                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "C"))
                        reportFiles.Add(imReceipts);
                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "M"))
                        reportFiles.Add(miscReceipts);
                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "P"))
                        reportFiles.Add(permitReceipts);
                }

                if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "I"))
                    reportFiles.Add(irpDailyLedgers);

                if (StringUtil.equalsIgnoreCaseOr(utilSettings.BaseJuris, "ID", "MB", "FL", "MO"))
                {
                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "C"))
                        reportFiles.Add(imDailyLedgers);
                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "M"))
                        reportFiles.Add(miscDailyLedgers);
                    if (StringUtil.equalsIgnoreCaseOr(ApplicationType, "A", "P"))
                        reportFiles.Add(permitDailyLedgers);
                }
                if (StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, "WY"))
                {
                    reportFiles.Add(countyLedger);
                }
                // The merged file's path returned here replaces the bare name and becomes the
                // method's result.
                pdfFilePath = appUtil.mergePdfFiles(reportFiles, filePath, pdfFilePath, false);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateCombimedLedgerReports():" + ex?.ToString());
                throw new Exception("Exception in GenerateReport.generateCombimedLedgerReports():" + ex.Message, ex);

            }finally
            {
            }
            logger.debug("Exiting GenerateReport.generateCombimedLedgerReports()");
            return pdfFilePath;
        }

        /// <summary>
        /// Returns the path of the first CSV produced, or an empty string when reportType matches
        /// none of the modes.
        /// </summary>
        public string generateOffcStatPerfCSVFile(DateTime fromDate, DateTime toDate, string processMode, string reportType, string officeId, string deliveryTyp, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateOffcStatPerfCSVFile()");
            string filePath = Constants.ReportFolderPath.IRP.OffcStatPerformanceCSVReport;
            string mergedFilePath = Constants.IrpSettings.MergeFilePath;
            string fileNameMerged = string.Empty;
            string countFileName = string.Empty;

            if (StringUtil.equalsIgnoreCase(deliveryTyp, "C"))
            {
                fileNameMerged = "Office_Status_Performance_Merged" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".csv";
                countFileName = filePath + "Total_Office_Record_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".csv";
                countFileName = appUtil.getReportFileName(countFileName, IFTAConstants.CredentialFileSuffix.CSV, context == null ? "" : context.getUserId());
            }
            string fileName = "";
            // Both folders are created before the try, so a failure here reaches the caller
            // unwrapped and without the fatal log.
            if (!System.IO.Directory.Exists(filePath))
            {
                System.IO.Directory.CreateDirectory(filePath);
            }
            if (!System.IO.Directory.Exists(mergedFilePath))
            {
                System.IO.Directory.CreateDirectory(mergedFilePath);
            }

            fileName = filePath + "Office_Status_Performance__" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss");
            fileName = appUtil.getReportFileName(fileName, IFTAConstants.CredentialFileSuffix.CSV, context == null ? "" : context.getUserId());
            List<string> reportFiles = new List<string>();
            int count = 0;
            try
            {
                // AllReport runs all three generators in the order vehicle count, supplement
                // count, supplements by user, and each adds the path it returns to the list.
                if (StringUtil.equalsIgnoreCaseOr(reportType, Constants.OfficeStatReportMode.AllReport, Constants.OfficeStatReportMode.VehicleCount))
                {
                    reportFiles.Add(generateCSVOffcStatForVehicleCount(fromDate, toDate, processMode, officeId, deliveryTyp, context));
                }
                if (StringUtil.equalsIgnoreCase(reportType, Constants.OfficeStatReportMode.SupplementCount) || StringUtil.equalsIgnoreCase(reportType, Constants.OfficeStatReportMode.AllReport))
                {
                    reportFiles.Add(generateOffcStatPerfCSVReportForSupp(fromDate, toDate, processMode, officeId, deliveryTyp, context));
                    fileName = reportFiles[0];
                }
                if (StringUtil.equalsIgnoreCase(reportType, Constants.OfficeStatReportMode.UserSupplementCount) || StringUtil.equalsIgnoreCase(reportType, Constants.OfficeStatReportMode.AllReport))
                {
                    reportFiles.Add(generateCSVOffcStatForSuppByUser(fromDate, toDate, officeId, deliveryTyp, context));
                    fileName = reportFiles[0];
                }
                // Only the first path is returned; with AllReport that is the vehicle count file,
                // and the other paths are dropped.
                if (reportFiles.Count == 0)
                {
                    fileName = "";
                }
                else
                {
                    fileName = reportFiles[0];
                }
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in GenerateReport.generateOffcStatPerfCSVFile():" + ex?.ToString());
                throw new Exception("Exception in GenerateReport.generateOffcStatPerfCSVFile():" + ex.Message, ex);
            }
            logger.debug("Exiting GenerateReport.generateOffcStatPerfCSVFile()");
            return fileName;
        }

        /// <summary>
        /// Appends to mergedFilePath and creates the file if it does not exist, so repeated calls
        /// add to earlier content. With an empty list the file is opened and nothing is written.
        /// </summary>
        public void generateCSVFile(List<DataTable> listOfDataTables, String mergedFilePath, bool isRequiredtoIncludeHeader = true)
        {
            using (StreamWriter swOutPut = new StreamWriter(mergedFilePath, true))
            {
                int dtTableCount = 0;
                foreach (DataTable dt in listOfDataTables)
                {
                    // The counter is 1-based, so it equals the list's Count only while the last
                    // table is being written.
                    dtTableCount++;
                    int iColCount = dt.Columns.Count;
                    if (isRequiredtoIncludeHeader)
                    {
                        // When headers are requested, they are written only once, just above the
                        // last table's rows and not at the top of the file. With three tables the
                        // output is table 1 rows, blank lines, table 2 rows, blank lines, the
                        // header, then table 3 rows.
                        if (dtTableCount == listOfDataTables.Count)
                        {
                            for (int i = 0; i < iColCount; i++)
                            {
                                // Each header cell is written as the column's ToString text,
                                // separated by commas without a trailing one.
                                swOutPut.Write(dt.Columns[i]);
                                if (i < iColCount - 1)
                                {
                                    // Implies needs to add comma only if value is not a last one for column
                                    swOutPut.Write(",");
                                }
                            }
                            swOutPut.Write(swOutPut.NewLine);
                        }
                    }
                    // Now write all the rows.
                    foreach (DataRow dr in dt.Rows)
                    {
                        for (int i = 0; i < iColCount; i++)
                        {
                            // A DBNull cell writes nothing, leaving an empty field between commas
                            // so the following columns keep their positions.
                            if (!Convert.IsDBNull(dr[i]))
                            {
                                // Values are written as their ToString text with no quoting.
                                swOutPut.Write(dr[i].ToString());
                            }
                            if (i < iColCount - 1)
                            {
                                swOutPut.Write(",");
                            }
                        }
                        swOutPut.Write(swOutPut.NewLine);
                    }
                    // Two blank lines follow every table, the last one included, to separate the
                    // blocks.
                    swOutPut.Write(swOutPut.NewLine);
                    swOutPut.Write(swOutPut.NewLine);
                }
                // The using block would also dispose the writer, so this explicit Close only
                // flushes and closes it earlier.
                swOutPut.Close();

            }
        }
    }
}
