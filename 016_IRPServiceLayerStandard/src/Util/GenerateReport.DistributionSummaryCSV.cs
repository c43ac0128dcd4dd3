/*
 * Builds the year-end distribution summary CSV and bundles the monthly county distribution reports
 * into one zip. generateDistributionSummeryReportCSV loads a year of fee rows from two DAOs and
 * splits them by fee type. It sums each type per calendar month into one row of each of two
 * DataTables whose columns come from an XSD schema, then adds a totals row to each and passes both
 * tables to generateCSVFile. generateCSVFile writes any list of tables to one file, each as a
 * title line, a header line and comma-separated rows. generateAllCountyDistReportCsv runs eight
 * report generators in turn, adds up their record counts and passes their file paths to the zip
 * helper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static System.DateTime;
using static Utility.Standard.Util.Constants;
using static Utility.Standard.Util.Constants.CountyDistFactorType;
using static Utility.Standard.Util.Constants.CountyDistUserInputedFeeType;
using static Utility.Standard.Util.Constants.ReportFolderPath.IRP;
using static Utility.Standard.Util.StringUtil;
using IRPDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Interface;

namespace IRPServiceLayer.Standard.Util 
{
        public partial class GenerateReport
        {
            /// <summary>
            /// Returns the full path of the written CSV. recordCount is overwritten, not added to,
            /// with the raw number of rows read from both sources.
            /// </summary>
            public string generateDistributionSummeryReportCSV(short year, ref int recordCount, string userId)
            {
                logger.debug("Entering GenerateReport.generateDistributionSummeryReportCSV()");
                var ds = new DataSet();
                // The schema supplies the two tables and their column names used below. It is read
                // outside the try block, so a missing or bad schema file throws unwrapped and is
                // not logged as fatal.
                ds.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                var outputPath = "";
                var reportFileName = "";
                try
                {
                // The leading empty fields push the title and run date to the right in a
                // spreadsheet. The same applies to the leading commas in the two table titles
                // below.
                var reporttitle = $",,{AppResources.lblsynevel.ToUpper()},,,,,Run Date : {StringUtil.DateToString(Today)}";
                var tableHeaders = new[] {",,EOY FUNS COLLECTED FROM PELLAVEL BASED CARRIERS", ",,EOY FUNDS DISTRIBUTED TO:",};
                var listOfDataTables = new List<DataTable>();
                var returnTable = ds.Tables["EOYFundsCollectedFrom"];
                var returnTable2 = ds.Tables["EOYFundsDistributedTo"];
                var frmDate = new DateTime(year, 1, 1);
                var tDate = new DateTime(year, 12, 31);
                var allCountyList = _iCdCountyQueryService.getAllCountyDetails().Where(a => a.FipsJurCd != 2).OrderBy(a => a.VendorAccount)
                        .ToList();

                // Both sources are loaded once for the whole year and then filtered in memory per
                // month. initDistdata is matched by its Month number, mcsSmartCountyData by exact
                // period dates.
                var initDistdata = _initMonthlyDistributionDao.getInitMonthlyDistributionDtoByDate(year);
                var mcsSmartCountyData = _mcsSmartCountyDao.getMcsSmartCountyDtosByDate(frmDate, tDate);
                var fltMMDescriptionObj = fltMMDescription;


                // The running totals fill the TOTALS row of each table. Each one adds up the
                // matching per-month value computed inside the loop.
                var total2515F = 0.00m;
                var total2516F = 0.00m;
                var totalCountyFeesF = 0.00m;
                var total2520F = 0.00m;
                var totalRecievedF = 0.00m;
                var totalMachineryAmtF = 0.00m;
                var pellavelBasedCarriersF = 0.00m;
                var remittanceAmtF = 0.00m;
                var irpRemittanceAmtF = 0.00m;
                var clearingHouseAmtF = 0.00m;
                var totalFundsCollectedFromPellavelBasedCarriersF = 0.00m;
                var totalRecievedFromPellavelCarriersF = 0.00m;
                var totalFundsRecievedFromCarriersF = 0.00m;
                var totalFundsRecievedFromCarriersByFinalF = 0.00m;
                var totalFundsByMonthlyF = 0.00m;

                // Four lists split the county rows by AdmFeeType, compared without regard to case.
                // A row whose fee type matches none of the four constants is not counted anywhere.
                var countyFeesByIrp = mcsSmartCountyData.Where(a => StringUtil.equalsIgnoreCase(a.AdmFeeType, CountyDistFeeType.StateFee

				)).ToList();
                var administaritveFees = mcsSmartCountyData.Where(a => StringUtil.equalsIgnoreCase(a.AdmFeeType, CountyDistFeeType.AdminFee

				)).ToList();
                var stateFees = mcsSmartCountyData.Where(a => StringUtil.equalsIgnoreCase(a.AdmFeeType, CountyDistFeeType.WyBased472)).ToList();
                var forignfees = mcsSmartCountyData.Where(a => StringUtil.equalsIgnoreCase(a.AdmFeeType, CountyDistFeeType.ForeignFees)).ToList();

                // The same kind of split is made for the initial distribution rows by service fee
                // type, using the constants imported from CountyDistFactorType and
                // CountyDistUserInputedFeeType.
                var irpremtAmt =
                    initDistdata.Where(a => a.SrvcFeeType == IrpRemittanceAmt
				).ToList();
                var mmdistAmt =
                    initDistdata.Where(a => a.SrvcFeeType == MobileMachineryDistAmt
				).ToList();
                var clearingHouseAmt =
                    initDistdata.Where(a => a.SrvcFeeType == ClearingHouseAmt
				).ToList();
                var remittanceAmt =
                    initDistdata.Where(a => a.SrvcFeeType == RemittanceAmt
				).ToList();
                recordCount = initDistdata.Count + mcsSmartCountyData.Count;
                // One pass per calendar month builds one row in each table, so each table gets
                // exactly twelve month rows before the totals row.
                for (var mnth = 1; mnth <= 12; mnth++)
                {
                    var frDate = new DateTime(year, mnth, 1);
                    // The last day of the month is found by adding one month to the first day and
                    // subtracting one day. For February of a leap year this gives the 29th.
                    var toDate = frDate.AddMonths(1).AddDays(-1);

                    // A county row counts only when its FromDate and ToDate equal these exact
                    // month bounds. A row spanning a different period, or one carrying a time of
                    // day, is left out of every month.
                    var countyFeesByIrpByMonth =
                        countyFeesByIrp.Where(a => a.FromDate == frDate && a.ToDate == toDate).ToList();
                    var administaritveFeesByMonth =
                        administaritveFees.Where(a => a.FromDate == frDate && a.ToDate == toDate).ToList();
                    var stateFeesByMonth = stateFees.Where(a => a.FromDate == frDate && a.ToDate == toDate).ToList();
                    var forignfeesByMonth = forignfees.Where(a => a.FromDate == frDate && a.ToDate == toDate).ToList();


                    var irpremtAmtByMonth = irpremtAmt.Where(a => a.Month == mnth).ToList();
                    var mmdistAmtByMonth = mmdistAmt.Where(a => a.Month == mnth).ToList();
                    // Only the first matching clearing house and remittance record for a month is
                    // used. Any further record for the same month is ignored, while the other fee
                    // types are summed.
                    var clearingHouseAmtByMonth = clearingHouseAmt.FirstOrDefault(a => a.Month == mnth);
                    var remittanteAmtByMonth = remittanceAmt.FirstOrDefault(a => a.Month == mnth);
                    var total2515ByMonth = 0.00m;
                    var total2516ByMonth = 0.00m;
                    var totalCountyFeesByMonth = 0.00m;
                    var total2520ByMonth = 0.00m;
                    var totalMachineryAmtByMonth = 0.00m;
                    var remittanceAmtInt = 0.00m;
                    var clearingHouseAmtInt = 0.00m;
                    var irpRemittanceAmtInt = 0.00m;
                    // Each sum starts at zero, so a month with no records of a type reports 0.00
                    // for it rather than leaving the cell empty.
                    if (countyFeesByIrpByMonth.Count != 0)
                    {
                        total2515ByMonth = countyFeesByIrpByMonth.Sum(a => a.AdmFeeM);
                    }

                    if (administaritveFeesByMonth.Count != 0)
                    {
                        total2516ByMonth = administaritveFeesByMonth.Sum(a => a.AdmFeeM);
                    }

                    if (stateFeesByMonth.Count != 0)
                    {
                        totalCountyFeesByMonth = stateFeesByMonth.Sum(a => a.AdmFeeM);
                    }

                    if (forignfeesByMonth.Count != 0)
                    {
                        total2520ByMonth = forignfeesByMonth.Sum(a => a.AdmFeeM);
                    }

                    if (irpremtAmtByMonth.Count != 0)
                    {
                        irpRemittanceAmtInt = irpremtAmtByMonth.Sum(a => a.DistFeeM);
                    }

                    if (mmdistAmtByMonth.Count != 0)
                    {
                        totalMachineryAmtByMonth = mmdistAmtByMonth.Sum(a => a.DistFeeM);
                    }

                    if (clearingHouseAmtByMonth != null)
                    {
                        clearingHouseAmtInt = clearingHouseAmtByMonth.DistFeeM;
                    }

                    if (remittanteAmtByMonth != null)
                    {
                        remittanceAmtInt = remittanteAmtByMonth.DistFeeM;
                    }

                    //EOY FUNS COLLECTED FROM PELLAVEL BASED CARRIERS
                    var pellavelBasedCarriers = total2515ByMonth + total2516ByMonth + totalCountyFeesByMonth +
                                               total2520ByMonth;
                    // Worked example: with 2515=10, 2516=5, county=20, 2520=3, machinery=2,
                    // remittance=4, clearing house=1 and IRP remittance=6, this gives 38+2=40. The
                    // collected total is 45, counties get 20+6+2=28, distributed is 31 and the
                    // final amount is 14.
                    var pellavelBasedtotalCarriers = pellavelBasedCarriers + totalMachineryAmtByMonth;
                    var totalFundsCollectedFromPellavelBasedCarriers =
                        pellavelBasedtotalCarriers + remittanceAmtInt + clearingHouseAmtInt;

                    var totalRecievedFromPellavelCarriers =
                        totalCountyFeesByMonth + irpRemittanceAmtInt + totalMachineryAmtByMonth;

                    var totalFundsRecievedFromCarriers =
                        totalRecievedFromPellavelCarriers + total2520ByMonth;

                    var totalFundsRecievedFromCarriersByFinal =
                        totalFundsCollectedFromPellavelBasedCarriers - totalFundsRecievedFromCarriers;

                    // With the same figures this is 4+1-6+10+5=14. That matches the final amount
                    // from the other formula.
                    var totalFundsByMonthly = remittanceAmtInt + clearingHouseAmtInt - irpRemittanceAmtInt +
                                              total2515ByMonth +
                                              total2516ByMonth;

                    // Expanding both formulas, every term cancels, so in decimal arithmetic this
                    // error-check value is zero for each month unless an input breaks the formulas
                    // above.
                    var lastColumn = totalFundsRecievedFromCarriersByFinal - totalFundsByMonthly;

                    // A month missing from fltMMDescription leaves the name empty, so the label
                    // becomes just "-" followed by the year digits.
                    var monthName = fltMMDescriptionObj.ContainsKey((short)mnth) ? fltMMDescriptionObj[(short)mnth] : String.Empty;
                    // The label uses the last two digits of the year. This relies on the year
                    // having four digits, since Substring(2, 2) throws on a shorter string.
                    var monthYear = $"{monthName}-{year.ToString().Substring(2, 2)}";

                    // The column names set here must exist in the EOYFundsCollectedFrom table from
                    // the schema, or the indexer throws and the whole report fails.
                    var dr = returnTable.NewRow();
                    // The leading space is written into the CSV along with the label.
                    dr["NETTING MONTH/YEAR"] = $" {monthYear}";
                    dr["STATE FEES 2513"] = total2515ByMonth;
                    dr["ADMIN FEES 2514"] = total2516ByMonth;
                    dr["COUNTY FEES 2515"] = totalCountyFeesByMonth;
                    dr["FOREIGN JURIS 2520"] = total2520ByMonth;
                    dr["TOTAL RECIEVED FROM PELLAVEL CARRIERS"] = pellavelBasedCarriers;
                    dr["BLANK COLUMN"] = "";
                    dr["MOBILE MACHINERY COLLECT BY PORTS"] = totalMachineryAmtByMonth;
                    dr["WYO CARRIERS + PORTS"] = pellavelBasedtotalCarriers;
                    dr["CH FOREIGN JURIS RCVD"] = remittanceAmtInt;
                    dr["NON-CH FOREIGN JURIS RCVD"] = clearingHouseAmtInt;
                    dr["TOTAL FUNDS RECEIVED"] = totalFundsCollectedFromPellavelBasedCarriers;
                    dr["NETTING MONTH/YEAR2"] = $" {monthYear}";

                    returnTable.Rows.Add(dr);

                    // The second table holds the distribution side of the same month, reusing the
                    // totals computed above.
                    var dr2 = returnTable2.NewRow();
                    dr2["MONTH/YEAR"] = $" {monthYear}";
                    dr2["COUNTY 2515 FEES COLLECTED BY IRP"] = totalCountyFeesByMonth;
                    dr2["COUNTY 2516 .0248 OF FOREIGN JURIDICTION"] = irpRemittanceAmtInt;
                    dr2["MOBILE MACHINERY COLLECT BY PORTS"] = totalMachineryAmtByMonth;
                    dr2["2515+2516+MOBILE MACHINERY DISTRIBUTED FUNDS TO COUNTIES"] = totalRecievedFromPellavelCarriers;
                    dr2["DISTRIBUTED 2520 FUNDS TO FOREIGN JURIS CH AND NON-CH FEES DIST"] = total2520ByMonth;
                    dr2["BILLINGS RECEIVED FROM FOREIGN JURISDICTIONS NOT NETTED THROUGH CLEARINGHOUSE"] =
                        String.Empty;
                    dr2["TOTAL FUNDS RECEIVED"] = totalFundsCollectedFromPellavelBasedCarriers;
                    dr2["TOTAL FUNDS DISTRIBUTED"] = totalFundsRecievedFromCarriers;
                    dr2["TOTAL MCS FUNDS AFTER DISTRIBUTION"] = totalFundsRecievedFromCarriersByFinal;
                    dr2["BLANK COLUMN"] = "";
                    dr2["FUND TO MCS: STATE FEES+ADM FEES=TOTAL FROM FOREIGN - .0248"] = totalFundsByMonthly;
                    dr2["MONTH/YEAR2"] = $" {monthYear}";
                    dr2["COLUMN TO CHECK FOR ERRORS"] = lastColumn;

                    returnTable2.Rows.Add(dr2);

                    total2515F += total2515ByMonth;
                    total2516F += total2516ByMonth;
                    totalCountyFeesF += totalCountyFeesByMonth;
                    total2520F += total2520ByMonth;
                    totalRecievedF += pellavelBasedCarriers;
                    totalMachineryAmtF += totalMachineryAmtByMonth;
                    pellavelBasedCarriersF += pellavelBasedtotalCarriers;
                    remittanceAmtF += remittanceAmtInt;
                    clearingHouseAmtF += clearingHouseAmtInt;
                    totalFundsCollectedFromPellavelBasedCarriersF += totalFundsCollectedFromPellavelBasedCarriers;
                    irpRemittanceAmtF += irpRemittanceAmtInt;
                    totalRecievedFromPellavelCarriersF += totalRecievedFromPellavelCarriers;
                    totalFundsRecievedFromCarriersF += totalFundsRecievedFromCarriers;
                    totalFundsRecievedFromCarriersByFinalF += totalFundsRecievedFromCarriersByFinal;
                    totalFundsByMonthlyF += totalFundsByMonthly;
                }

                // The TOTALS rows leave the trailing month label empty, and the second one also
                // leaves the error-check column empty, instead of repeating the monthly pattern.
                var dr1 = returnTable.NewRow();
                dr1["NETTING MONTH/YEAR"] = "TOTALS";
                dr1["STATE FEES 2513"] = total2515F;
                dr1["ADMIN FEES 2514"] = total2516F;
                dr1["COUNTY FEES 2515"] = totalCountyFeesF;
                dr1["FOREIGN JURIS 2520"] = total2520F;
                dr1["TOTAL RECIEVED FROM PELLAVEL CARRIERS"] = totalRecievedF;
                dr1["BLANK COLUMN"] = "";
                dr1["MOBILE MACHINERY COLLECT BY PORTS"] = totalMachineryAmtF;
                dr1["WYO CARRIERS + PORTS"] = pellavelBasedCarriersF;
                dr1["CH FOREIGN JURIS RCVD"] = remittanceAmtF;
                dr1["NON-CH FOREIGN JURIS RCVD"] = clearingHouseAmtF;
                dr1["TOTAL FUNDS RECEIVED"] = totalFundsCollectedFromPellavelBasedCarriersF;
                dr1["NETTING MONTH/YEAR2"] = "";
                returnTable.Rows.Add(dr1);

                var dr2Final = returnTable2.NewRow();
                dr2Final["MONTH/YEAR"] = "TOTALS";
                dr2Final["COUNTY 2515 FEES COLLECTED BY IRP"] = totalCountyFeesF;
                dr2Final["COUNTY 2516 .0248 OF FOREIGN JURIDICTION"] = irpRemittanceAmtF;
                dr2Final["MOBILE MACHINERY COLLECT BY PORTS"] = totalMachineryAmtF;
                dr2Final["2515+2516+MOBILE MACHINERY DISTRIBUTED FUNDS TO COUNTIES"] = totalRecievedFromPellavelCarriersF;
                dr2Final["DISTRIBUTED 2520 FUNDS TO FOREIGN JURIS CH AND NON-CH FEES DIST"] = total2520F;
                dr2Final["BILLINGS RECEIVED FROM FOREIGN JURISDICTIONS NOT NETTED THROUGH CLEARINGHOUSE"] =
                    String.Empty;
                dr2Final["TOTAL FUNDS RECEIVED"] = totalFundsCollectedFromPellavelBasedCarriersF;
                dr2Final["TOTAL FUNDS DISTRIBUTED"] = totalFundsRecievedFromCarriersF;
                dr2Final["TOTAL MCS FUNDS AFTER DISTRIBUTION"] = totalFundsRecievedFromCarriersByFinalF;
                dr2Final["BLANK COLUMN"] = "";
                dr2Final["FUND TO MCS: STATE FEES+ADM FEES=TOTAL FROM FOREIGN - .0248"] = totalFundsByMonthlyF;
                dr2Final["MONTH/YEAR2"] = "";
                dr2Final["COLUMN TO CHECK FOR ERRORS"] = "";
                returnTable2.Rows.Add(dr2Final);

                // These header lines are written verbatim in place of the DataTable column names,
                // while cells are written by column index. Each comma-separated field must
                // therefore line up with the schema's column order, and a blank field keeps the
                // spacer columns aligned.
                var wostRptTitle = $"NETTING MONTH/YEAR,STATE FEES 2513 ($),ADMIN FEES 2514 ($),COUNTY FEES 2515 ($),FOREIGN JURIS 2520 ($),TOTAL RECIEVED FROM PELLAVEL CARRIERS ($),,MOBILE MACHINERY COLLECT BY PORTS ($),WYO CARRIERS + PORTS ($),CH FOREIGN JURIS RCVD ($),NON-CH FOREIGN JURIS RCVD ($),TOTAL FUNDS RECEIVED ($),NETTING MONTH/YEAR";

                var wostRptTitle1 =
                    $"MONTH/YEAR,COUNTY 2515 FEES COLLECTED BY IRP ($),COUNTY 2516 .0248 OF FOREIGN JURIDICTION ($),MOBILE MACHINERY COLLECT BY PORTS ($),2515+2516+MOBILE MACHINERY DISTRIBUTED FUNDS TO COUNTIES ($),DISTRIBUTED 2520 FUNDS TO FOREIGN JURIS CH AND NON-CH FEES DIST ($),BILLINGS RECEIVED FROM FOREIGN JURISDICTIONS NOT NETTED THROUGH CLEARINGHOUSE ($),TOTAL FUNDS RECEIVED ($),TOTAL FUNDS DISTRIBUTED ($),TOTAL GARVOLIA FUNDS AFTER DISTRIBUTION ($),,FUND TO GARVOLIA: STATE FEES+ADM FEES=TOTAL FROM FOREIGN - .0248 ($),,COLUMN TO CHECK FOR ERRORS ($)";

                var textList = new[] { wostRptTitle, wostRptTitle1 };



                var outputLocation = CountyDistributionReportPath;
                // The file name carries a timestamp down to the second in MM.dd.yyyy.HH.mm.ss
                // form, so two runs in the same second resolve to the same base path.
                outputPath = $"{outputLocation}EOY_SUMMERY_{Now:MM.dd.yyyy.HH.mm.ss}";
                // A null userId is passed as an empty string.
                reportFileName = appUtil.getReportFileName(outputPath, CredentialFileSuffix.CSV, userId == null ? "" : userId);




                listOfDataTables.Add(returnTable);
                listOfDataTables.Add(returnTable2);



                // The folder is created first because StreamWriter does not create missing
                // directories and would throw.
                if (!Directory.Exists(outputLocation))
                {
                    Directory.CreateDirectory(outputLocation);
                }

                // The table titles and explicit headers are matched to the tables by position, so
                // their order must follow listOfDataTables.
                generateCSVFile(listOfDataTables, reportFileName, reporttitle, tableHeaders, true, textList);
            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown wrapped with the original as its inner
                // exception, so the caller never receives a partial file name.
                logger.fatal("GenerateReport.generateDistributionSummeryReportCSV():" + ex);
                throw new Exception("Exception in GenerateReport.generateDistributionSummeryReportCSV():" + ex.Message,
                    ex);
            }

            logger.debug("Exiting GenerateReport.generateDistributionSummeryReportCSV()");
            return reportFileName;
        }

        /// <summary>
        /// Returns the zip report name built from a timestamp. recordCount is added to, so the
        /// caller's starting value is kept.
        /// </summary>
        public string generateAllCountyDistReportCsv(string month, short year, string countyCode,
           string elecDelType, SessionContext context, ref int recordCount)
        {
            // counterByPass is shared across all eight calls by ref. After each call, whatever
            // that call left in it is added to recordCount.
            var counterByPass = 0;
            var acctssFsRptPath = generateAcctssFsRptCSV(month, year, ref counterByPass, context.UserId);
            recordCount = recordCount + counterByPass;
            var countyDist2516RptPath = generateCountyDist2516RptCSV(month, year, ref counterByPass, context.UserId);
            recordCount = recordCount + counterByPass;
            var countyRptFsPath = generateCountyRptFsCSV(month, year, ref counterByPass, context.UserId);
            recordCount = recordCount + counterByPass;
            var mobileMachineryCountRptPath = generateMobileMachineryCountRptCSV(month, year, ref counterByPass, context.UserId);
            recordCount = recordCount + counterByPass;
            var cWarrant2515RptPath = generateCWarrant2515RptCSV(month, year, ref counterByPass, context.UserId);
            recordCount = recordCount + counterByPass;
            var cWarrant2516RptPath = generateCWarrant2516RptCSV(month, year, ref counterByPass, context.UserId);
            recordCount = recordCount + counterByPass;
            var cwarrantMobileMachineryRptPath = generateCwarrantMobileMachineryRptCSV(month, year, ref counterByPass, context.UserId);
            recordCount = recordCount + counterByPass;
            // The delivery type is assigned after the seven CSV reports and just before the
            // transmittal recap call.
            ElectronicDeliveryType = elecDelType;
            // The transmittal recap is requested with the "SRVC" type and true for its boolean
            // argument, with the county code passed through.
            var esdRptPath = generateTransmittalRecapReportByCustomer(month, year, countyCode, "SRVC",
            true, context, ref counterByPass);
            recordCount = recordCount + counterByPass;

            var oPath = CountyDistributionReportPath;
            var outputPath = $"{oPath}ALL_{Now:MM.dd.yyyy.HH.mm.ss}";
            var reportFileName = appUtil.getReportFileName(outputPath, FileFormats.ZIP, context.UserId == null ? "" : context.UserId);

            // The folder is created only after all eight reports have run, just before zipping.
            if (!Directory.Exists(oPath))
            {
                Directory.CreateDirectory(oPath);
            }

            // The list keeps the order in which the reports were generated, and all eight paths
            // are passed to the zip helper with the county distribution folder.
            var filePathsList = new List<string>();
            filePathsList.Add(acctssFsRptPath);
            filePathsList.Add(countyDist2516RptPath);
            filePathsList.Add(countyRptFsPath);
            filePathsList.Add(mobileMachineryCountRptPath);
            filePathsList.Add(cWarrant2515RptPath);
            filePathsList.Add(cWarrant2516RptPath);
            filePathsList.Add(cwarrantMobileMachineryRptPath);
            filePathsList.Add(esdRptPath);
            Constants.AppUtil.AddFileToZip(oPath, filePathsList);
            return reportFileName;
        }

    /// <summary>
    /// Writes the tables in list order into one file, truncating any existing file. tableHeaders,
    /// and explicitColumnHraders when used, need at least one entry per table or indexing throws.
    /// </summary>
    public void generateCSVFile(List<DataTable> listOfDataTables, string mergedFilePath, string pellavelHeader,
            string[] tableHeaders, bool useExplicitColumnheaders, string[] explicitColumnHraders,
            string reportHeader = "", bool isAnothercolumnRequired = true)
        {
            using (var writer = new StreamWriter(mergedFilePath, false))
            {
                var count = 0;

                // The page title is surrounded by line breaks, and the optional report header is
                // followed by a blank line.
                if (!isEmpty(pellavelHeader))
                {
                    writer.Write(writer.NewLine);
                    writer.Write(pellavelHeader);
                    writer.Write(writer.NewLine);
                }

                if (!isEmpty(reportHeader))
                {
                    writer.Write(reportHeader);
                    writer.Write(writer.NewLine);
                    writer.Write(writer.NewLine);
                }

                foreach (var dt in listOfDataTables)
                {
                    writer.Write(tableHeaders[count]);
                    writer.Write(writer.NewLine);

                    var cols = dt.Columns.Count;
                    // When isAnothercolumnRequired is false, no header line is written and each
                    // table's rows follow its title directly.
                    if (isAnothercolumnRequired)
                    {
						if (useExplicitColumnheaders)
						{
							writer.Write(explicitColumnHraders[count]);
						}
						else
						{
							for (var colCount = 0; colCount < cols; colCount++)
							{
								// Writing a DataColumn object outputs its column name.
								writer.Write(dt.Columns[colCount]);
								if (colCount < cols - 1)
								{
									writer.Write(",");
								}
							}
						}
						writer.Write(writer.NewLine);
                    }



                    // Each cell uses the value's ToString, so decimals follow the current
                    // culture's number format. Values are written without quoting, and a DBNull
                    // cell becomes an empty field while keeping its comma.
                    foreach (DataRow dr in dt.Rows)
                    {
                        for (var i = 0; i < cols; i++)
                        {
                            if (!Convert.IsDBNull(dr[i]))
                            {
                                writer.Write(dr[i].ToString());
                            }

                            if (i < cols - 1)
                            {
                                writer.Write(",");
                            }
                        }

                        writer.Write(writer.NewLine);
                    }

                    // Two line breaks after each table leave a blank line between it and the next
                    // table's title.
                    writer.Write(writer.NewLine);
                    writer.Write(writer.NewLine);
                    count++;
                }

                writer.Close();
            }
        }
    }
}
