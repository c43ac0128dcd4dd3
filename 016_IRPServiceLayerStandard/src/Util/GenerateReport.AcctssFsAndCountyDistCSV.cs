/*
 * Builds two monthly county fee-distribution reports as CSV files and returns each file's name.
 * Each method loads the DataSet schema, parses a full English month name, reads the counties
 * (minus those with FipsJurCd 2) and that month's distribution records, and fills one schema table
 * with per-county rows, spacer rows and totals. Both then build a timestamped name under the
 * county distribution report folder and hand the table to generateCSVFile. recordCount is set
 * through ref from the source record counts, not from rows written. Failures are logged as fatal
 * and rethrown wrapped, with the original as the inner exception.
 */
using Ionic.Zip;
using Microsoft.AspNetCore.Hosting;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using GenDataLayer.Standard;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto;
using System.Linq;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Each county gets one row summing three sources: WyBased472 admin fees from the MCS smart
        /// county data, the internet remittance distribution and the mobile machinery distribution.
        /// Fixed footer sections come after the county rows. Returns the name from
        /// getReportFileName.
        /// </summary>
        public string generateAcctssFsRptCSV(string month, Int16 year, ref int recordCount, string userId)
        {
            logger.debug("Entering GenerateReport.generateAcctssFsRptCSV()");

            DataSet dataSet = new DataSet();
            // The schema is read before the try, so a missing or bad schema file escapes unlogged
            // and unwrapped.
            dataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            string reportPath = string.Empty;
            string physicalFsName = string.Empty;
            try
            {
                // Written as a CSV line, the leading commas push the label to the third field and
                // the run date several fields further right.
                string runDate = ",," + AppResources.lblsynevel.ToUpper() + ",,,,,Run Date : " + StringUtil.DateToString(DateTime.Today);
                string[] naming = { ",," + year.ToString() + " " + month + " ACCOUNTING SPREADSHEET" };
                List<DataTable> listOfDataTables = new List<DataTable>();
                DataTable acctssFsDataTable = dataSet.Tables["AcctssFs"];
                Int16 monthNum = 0;
                // Needs a full English month name such as "March", which gives "03" and then 3. An
                // abbreviation or another language throws FormatException, which the catch below
                // wraps.
                monthNum = Int16.Parse(DateTime.ParseExact(month, "MMMM", CultureInfo.InvariantCulture).ToString("MM"));

                DateTime fromDt = new DateTime(year, monthNum, 1);
                // One month forward minus a day is the month's last day, so month 2 ends on day 28
                // or 29 depending on the year.
                DateTime toDt = fromDt.AddMonths(1).AddDays(-1);
                // Row order follows VendorAccount, so a county with account 0, printed blank,
                // sorts ahead of positive accounts.
                List<CdCountyDto> countyLst = _iCdCountyQueryService.getAllCountyDetails().Where(a => a.FipsJurCd != 2).OrderBy(a => a.VendorAccount).ToList();
                List<InitMonthlyDistributionDto> clgCdDistFactLst = _initMonthlyDistributionDao.getInitMonthlyDistributionDtoByDate(year, monthNum);
                List<McsSmartCountyDto> mcsSmartCntyLst = _mcsSmartCountyDao.getMcsSmartCountyDtosByDate(fromDt, toDt);

                // The records are split by fee type so that each county can look up its remittance
                // and mobile machinery amounts separately.
                List<InitMonthlyDistributionDto> clrgCdDistFactInternet = clgCdDistFactLst.Where(a => a.SrvcFeeType == Utility.Standard.Util.Constants.CountyDistFactorType.IrpRemittanceAmt).ToList();
                List<InitMonthlyDistributionDto> clrgCdDistFactMobileMach = clgCdDistFactLst.Where(a => a.SrvcFeeType == Utility.Standard.Util.Constants.CountyDistFactorType.MobileMachineryDistAmt).ToList();

                decimal wyBasedTotal = clgCdDistFactLst.Sum(a => a.DistFeeM);

                // Counts source records from both queries, which can differ from the number of
                // county rows written.
                recordCount = clgCdDistFactLst.Count + mcsSmartCntyLst.Count;
                int systemRunningCount = 0;
                decimal sumTot = default(decimal),
                nonWyBasedTot = default(decimal),
                mobileMachTot = default(decimal),
                actualTot = default(decimal);

                foreach (CdCountyDto county in countyLst)
                {
                    string vendorAccount = county.VendorAccount == 0 ? string.Empty : county.VendorAccount.ToString();
                    // Matches MCS records to the county by comparing SrvcLocation with the county
                    // code's text, ignoring case.
                    List<McsSmartCountyDto> mcsSmartCountyLst = mcsSmartCntyLst.Where(a => a.SrvcLocation.equalsIgnoreCase(county.FipsCntyCd.ToString())).ToList();
                    // Only admin fees of the WyBased472 type are summed, so a county with no such
                    // records gets 0.
                    decimal wyBasedAmount = mcsSmartCountyLst.Where(a => a.AdmFeeType.equalsIgnoreCase(Constants.CountyDistFeeType.WyBased472)).Sum(a => a.AdmFeeM);
                    // Takes the first record for the county only; later duplicates are ignored,
                    // and a county with no record gets zero.
                    decimal nonWyBasedAmount = clrgCdDistFactInternet.Any(a => a.FipsCntyCd == county.FipsCntyCd) ? clrgCdDistFactInternet.FirstOrDefault(a => a.FipsCntyCd == county.FipsCntyCd).DistFeeM : decimal.Zero;
                    decimal mobileMachineryAmt = clrgCdDistFactMobileMach.Any(a => a.FipsCntyCd == county.FipsCntyCd) ? clrgCdDistFactMobileMach.FirstOrDefault(a => a.FipsCntyCd == county.FipsCntyCd).DistFeeM : decimal.Zero;
                    decimal totalAmt = wyBasedAmount + nonWyBasedAmount + mobileMachineryAmt;
                    // The printed number counts counties in sort order and is separate from the
                    // FIPS code.
                    systemRunningCount += 1;
                    DataRow acctssFsRow = acctssFsDataTable.NewRow();
                    acctssFsRow["COUNTY #1"] = systemRunningCount.ToString();
                    acctssFsRow["VENDOR ACCT #"] = vendorAccount;
                    acctssFsRow["COUNTY"] = county.CntyName;
                    acctssFsRow["WY BASED *472* 2515 ($)"] = wyBasedAmount;
                    acctssFsRow["NON-WY BASED *472* 2516 ($)"] = nonWyBasedAmount;
                    acctssFsRow["MOBILE MACHINERY *472* ($)"] = mobileMachineryAmt;
                    acctssFsRow["TOTAL ($)"] = totalAmt;
                    // The four totals grow together, so actualTot always equals the sum of the
                    // other three column totals.
                    sumTot += wyBasedAmount;
                    nonWyBasedTot += nonWyBasedAmount;
                    mobileMachTot += mobileMachineryAmt;
                    actualTot += totalAmt;
                    acctssFsDataTable.Rows.Add(acctssFsRow);
                }
                DataRow totalRow = acctssFsDataTable.NewRow();
                totalRow["COUNTY #1"] = "";
                totalRow["VENDOR ACCT #"] = "";
                totalRow["COUNTY"] = AppResources.lblTotal.ToUpper();
                totalRow["WY BASED *472* 2515 ($)"] = sumTot;
                totalRow["NON-WY BASED *472* 2516 ($)"] = nonWyBasedTot;
                totalRow["MOBILE MACHINERY *472* ($)"] = mobileMachTot;
                // The amount is written, then two commas, then the amount again with a dollar
                // sign; for example 1500.25 becomes "1500.25,,$1500.25".
                totalRow["TOTAL ($)"] = actualTot + ",," + "$" + actualTot;

                // Section heading that puts the same label in both the COUNTY and NON-WY columns.
                DataRow addedRow = acctssFsDataTable.NewRow();
                addedRow["COUNTY #1"] = "";
                addedRow["VENDOR ACCT #"] = "";
                addedRow["COUNTY"] = "FOREIGN JURIS * 475 *";
                addedRow["WY BASED *472* 2515 ($)"] = "";
                addedRow["NON-WY BASED *472* 2516 ($)"] = "FOREIGN JURIS * 475 *";
                addedRow["MOBILE MACHINERY *472* ($)"] = "";
                addedRow["TOTAL ($)"] = "";

                DataRow addedRow1 = acctssFsDataTable.NewRow();
                addedRow1["COUNTY #1"] = string.Empty;
                addedRow1["VENDOR ACCT #"] = string.Empty;
                addedRow1["COUNTY"] = "Additional money received outside the clearinghouse";
                addedRow1["WY BASED *472* 2515 ($)"] = string.Empty;
                addedRow1["NON-WY BASED *472* 2516 ($)"] = string.Empty;
                addedRow1["MOBILE MACHINERY *472* ($)"] = string.Empty;
                addedRow1["TOTAL ($)"] = string.Empty;
                // Rows from NewRow that are added unfilled act as blank spacers. The order is:
                // spacer, total, spacer, foreign jurisdiction heading, two spacers, then the
                // outside-money heading.
                acctssFsDataTable.Rows.Add(acctssFsDataTable.NewRow());
                acctssFsDataTable.Rows.Add(totalRow);
                acctssFsDataTable.Rows.Add(acctssFsDataTable.NewRow());
                acctssFsDataTable.Rows.Add(addedRow);
                acctssFsDataTable.Rows.Add(acctssFsDataTable.NewRow());
                acctssFsDataTable.Rows.Add(acctssFsDataTable.NewRow());
                acctssFsDataTable.Rows.Add(addedRow1);
                // Jurisdictions whose ClearinghouseF is "N" are listed under the outside-money
                // heading by name only, with every amount cell blank.
                List<CdJurDto> lstCdJurDto = _iCdJurQueryService.getIRPJurisdiction().Where(a => a.ClearinghouseF.equalsIgnoreCase("N")).ToList();

                foreach (CdJurDto cd in lstCdJurDto)
                {
                    DataRow jursrow = acctssFsDataTable.NewRow();
                    jursrow["COUNTY #1"] = "";
                    jursrow["VENDOR ACCT #"] = "";
                    jursrow["COUNTY"] = cd.JurName;
                    jursrow["WY BASED *472* 2515 ($)"] = "";
                    jursrow["NON-WY BASED *472* 2516 ($)"] = "";
                    jursrow["MOBILE MACHINERY *472* ($)"] = "";
                    jursrow["TOTAL ($)"] = "";
                    acctssFsDataTable.Rows.Add(jursrow);
                }
                string totClearHouseFee = string.Empty;
                // Uses the first clearing house record's DistFeeM. If there is none, the final
                // total cell stays empty.
                if (clgCdDistFactLst.Any(a => a.SrvcFeeType.equalsIgnoreCase(Constants.CountyDistUserInputedFeeType.ClearingHouseAmt)))
                    totClearHouseFee = clgCdDistFactLst.First(a => a.SrvcFeeType.equalsIgnoreCase(Constants.CountyDistUserInputedFeeType.ClearingHouseAmt)).DistFeeM.ToString();

                // dr1 and dr2 stay empty and are added before dr, so the last total follows two
                // blank rows.
                DataRow dr = acctssFsDataTable.NewRow();
                DataRow dr1 = acctssFsDataTable.NewRow();
                DataRow dr2 = acctssFsDataTable.NewRow();
                //TOTAL ROW
                dr["COUNTY #1"] = "";
                dr["VENDOR ACCT #"] = "";
                dr["COUNTY"] = "TOTAL ($)";
                dr["WY BASED *472* 2515 ($)"] = totClearHouseFee;
                dr["NON-WY BASED *472* 2516 ($)"] = "";
                dr["MOBILE MACHINERY *472* ($)"] = "";
                dr["TOTAL ($)"] = "";

                acctssFsDataTable.Rows.Add(dr1);
                acctssFsDataTable.Rows.Add(dr2);
                acctssFsDataTable.Rows.Add(dr);

                string strReportPath = Constants.ReportFolderPath.IRP.CountyDistributionReportPath;
                // The timestamp runs to the second. A null userId is passed on as an empty string.
                reportPath = strReportPath + "ACCTSS_FS_" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
                physicalFsName = appUtil.getReportFileName(reportPath, Constants.CredentialFileSuffix.CSV, userId == null ? "" : userId);

                listOfDataTables.Add(acctssFsDataTable);

                // The folder is created if missing before generateCSVFile writes into it.
                if (!Directory.Exists(strReportPath))
                {
                    Directory.CreateDirectory(strReportPath);
                }
                // Passes false and null where the 2516 report passes true and its factName
                // heading.
                generateCSVFile(listOfDataTables, physicalFsName, runDate, naming, false, null, "", true);
            }
            catch (Exception ex)
            {
                // No file name is returned on failure; callers receive the wrapped exception
                // instead.
                logger.fatal("GenerateReport.generateAcctssFsRptCSV():" + ex.ToString());
                throw new Exception("Exception in GenerateReport.generateAcctssFsRptCSV():" + ex.Message, ex);
            }

            logger.debug("Exiting GenerateReport.generateAcctssFsRptCSV()");

            return physicalFsName;
        }


        /// <summary>
        /// One row is written per mobile machinery factor record per county, showing mileage,
        /// percentage, the month's whole remittance total and the county's own remittance.
        /// recordCount is the number of remittance records for the month.
        /// </summary>
        public string generateCountyDist2516RptCSV(string month, Int16 year, ref int recordCount, string userId)
        {
            logger.debug("Entering GenerateReport.generateCountyDist2516RptCSV()");

            DataSet dataSet = new DataSet();
            dataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            string reportPath = string.Empty;
            string physicalFsName = string.Empty;
            try
            {
                string runDate = ",," + AppResources.lblsynevel.ToUpper() + ",,,,,Run Date : " + StringUtil.DateToString(DateTime.Today);
                // A single string whose commas split the month, the year and the column captions
                // into separate cells.
                string[] naming = { " " + month + " " + year.ToString() + ",2516 COUNTY DISTRIBUTION,OFFICIAL STATE DOT PUBLIC MILEAGE 2008,COUNTYS % OF OFFICIAL STATE DOT MILES,AMT TO DISTRIBUTE ($),AMT TO DISTRIBUTE TIMES FACTOR (D x E )" };
                List<DataTable> listOfDataTables = new List<DataTable>();
                DataTable cntyDistRptTable = dataSet.Tables["CountyDistRpt"];

                List<CdCountyDto> countyLst = _iCdCountyQueryService.getAllCountyDetails().Where(a => a.FipsJurCd != 2).OrderBy(a => a.VendorAccount).ToList();
                // The factor list is not filtered by month; only rows of the mobile machinery fee
                // type are kept.
                List<CdDistFactorDto> cdDistLst = _cdDistFactorDao.getCdDistFactorList().Where(a => a.SrvcFeeType.equalsIgnoreCase(Utility.Standard.Util.Constants.CountyDistFactorType.MobileMachineryDistAmt)).ToList();

                Int16 monthNum = 0;
                monthNum = Int16.Parse(DateTime.ParseExact(month, "MMMM", CultureInfo.InvariantCulture).ToString("MM"));

                List<InitMonthlyDistributionDto> distLst = _initMonthlyDistributionDao.getInitMonthlyDistributionDtoByDate(year, monthNum);
                List<InitMonthlyDistributionDto> clrgCdDistFactInternet2516 = distLst.Where(a => a.SrvcFeeType == Utility.Standard.Util.Constants.CountyDistFactorType.IrpRemittanceAmt).ToList();
                // This is the month's total of internet remittances. It fills AMT TO DISTRIBUTE on
                // every row and DISTRIBUTION on the total row.
                decimal wyBasedTotal = clrgCdDistFactInternet2516.Sum(a => a.DistFeeM);
                decimal tofactor = cdDistLst.Sum(a => a.DotPublicMlg);
                // Percentages are summed and scaled by 100; for example, stored values 0.25 and
                // 0.75 give 100.
                decimal fact = cdDistLst.Sum(a => a.DistPercentage) * 100;
                recordCount = clrgCdDistFactInternet2516.Count;
                int systemRunningCount = 0;

                foreach (CdCountyDto item in countyLst)
                {
                    // A county with no factor row gets no line, and one with several gets one
                    // numbered line each.
                    List<CdDistFactorDto> cdListByCty = cdDistLst.Where(a => a.FipsCntyCd == item.FipsCntyCd).ToList();

                    if (cdListByCty != null && cdListByCty.Count > 0)
                    {
                        foreach (CdDistFactorDto cdDistFactorDto in cdListByCty)
                        {
                            systemRunningCount += 1;
                            // Uses the county's first remittance amount, or "0" if it has none. A
                            // county with several factor rows repeats the same amount on each.
                            string value = clrgCdDistFactInternet2516.Any(a => a.FipsCntyCd == cdDistFactorDto.FipsCntyCd) ? clrgCdDistFactInternet2516.FirstOrDefault(a => a.FipsCntyCd == cdDistFactorDto.FipsCntyCd).DistFeeM.ToString() : "0";
                            DataRow row = cntyDistRptTable.NewRow();
                            row["NO"] = systemRunningCount.ToString();
                            row["COUNTY"] = item.CntyName;
                            row["STATE HIWAY MILES"] = cdDistFactorDto.DotPublicMlg.ToString();
                            row["DISTRIBUTION %"] = cdDistFactorDto.DistPercentage.ToString();
                            row["AMT TO DISTRIBUTE ($)"] = wyBasedTotal;
                            row["DISTRIBUTION ($)"] = value;
                            cntyDistRptTable.Rows.Add(row);
                        }
                    }
                }

                DataRow totalRow = cntyDistRptTable.NewRow();
                totalRow["NO"] = AppResources.lblTotal.ToUpper();
                totalRow["COUNTY"] = "";
                totalRow["STATE HIWAY MILES"] = tofactor.ToString();
                totalRow["DISTRIBUTION %"] = fact.ToString();
                totalRow["AMT TO DISTRIBUTE ($)"] = "";
                totalRow["DISTRIBUTION ($)"] = wyBasedTotal;
                // An empty spacer row separates the county lines from the total.
                cntyDistRptTable.Rows.Add(cntyDistRptTable.NewRow());
                cntyDistRptTable.Rows.Add(totalRow);

                // A second heading line is passed to generateCSVFile together with the true flag.
                string[] factName = { ",COUNTY,STATE HIWAY MILES,FACTOR,,DISTRIBUTION ($)" };

                string strReportPath = Constants.ReportFolderPath.IRP.CountyDistributionReportPath;
                reportPath = strReportPath + "2516_COUNTY_DISTRIBUTION_" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
                physicalFsName = appUtil.getReportFileName(reportPath, Constants.CredentialFileSuffix.CSV, userId == null ? "" : userId);

                listOfDataTables.Add(cntyDistRptTable);

                if (!Directory.Exists(strReportPath))
                {
                    Directory.CreateDirectory(strReportPath);
                }

                generateCSVFile(listOfDataTables, physicalFsName, runDate, naming, true, factName, "", true);
            }
            catch (Exception ex)
            {
                logger.fatal("GenerateReport.generateCountyDist2516RptCSV():" + ex.ToString());
                throw new Exception("Exception in GenerateReport.generateCountyDist2516RptCSV():" + ex.Message, ex);
            }

            logger.debug("Exiting GenerateReport.generateCountyDist2516RptCSV()");

            return physicalFsName;
        }
    }
}
