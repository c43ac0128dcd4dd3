/*
 * Builds three month-based county CSV reports: a county fee distribution summary and two county
 * warrant listings. Each method loads table layouts from a report XSD, reads county reference data
 * plus the month's fee records through the injected DAOs and query service, fills one DataTable
 * row by row, and hands it to generateCSVFile. The county list is fetched and filtered the same
 * way in all three methods, so every report lists the same counties in the same order. Each method
 * reports how many source records it read through the ref parameter and returns the generated file
 * key.
 */
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Util;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Data;
using System.IO;
using Microsoft.AspNetCore.Hosting;
using GenServiceLayer.Standard.Service.IQuery;
using Utility.Standard.Interface;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Dto.Enterprise;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Aggregates, per county, the month's fee records into one summary row, then appends
        /// county totals, an out-of-state row and a grand total row before writing the CSV. month
        /// must be a full English month name such as "March". recordCount is assigned before any
        /// row is built, so the caller sees it even if a later step throws.
        /// </summary>
        public string generateCountyRptFsCSV(string month, Int16 year, ref int recordCount, string userId)
        {
            logger.debug("Entering GenerateReport.generateCountyRptFsCSV()");

            var dsCountyCntRpt = new DataSet();

            // The schema must define a "CountyReportFs" table with every column name used below,
            // or the indexers throw. This call sits outside the try block, so a failure here is
            // not logged or wrapped.
            dsCountyCntRpt.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

            string CSVFilePath = "";
            string fileKey = "";

            try
            {
                // The leading commas produce empty cells, so the label lands in the third CSV
                // column and the run date five cells further right.
                string strReportHeader = "," + "," + AppResources.lblsynevel.ToUpper()
                                         + ",,,,,Run Date : " + StringUtil.DateToString(System.DateTime.Today);

                string[] ReportSubHeader = { "," + "," + Convert.ToString(year) + " " + month + " COUNTY DISTRIBUTION REPORT" };

                // Turns the month name into its number through a round trip via a DateTime:
                // "March" parses, formats as "03" and converts to 3. An unrecognised name throws
                // FormatException, which the catch below wraps.
                var pMonth = Convert.ToInt16(DateTime.ParseExact(month, "MMMM", CultureInfo.InvariantCulture).ToString("MM"));

                var pStartDate = new DateTime(year, pMonth, 1);

                // The last day of the month is the first of the next month minus one day, e.g.
                // year 2023 and "February" give 2023-02-01 to 2023-02-28, and 2024 gives
                // 2024-02-29.
                var pEndDate = pStartDate.AddMonths(1).AddDays(-1);

                var csvTableList = new List<DataTable>();

                var dtCountyCntRpt = dsCountyCntRpt.Tables["CountyReportFs"];

                // Counties whose FipsJurCd equals 2 are excluded, and the rest are sorted by
                // vendor account, so accounts of 0 sort ahead of positive ones. This ordering also
                // drives the sequential county numbers below.
                List<CdCountyDto> counties = _iCdCountyQueryService.getAllCountyDetails()
                                                               .Where(a => a.FipsJurCd != 2)
                                                               .OrderBy(a => a.VendorAccount)
                                                               .ToList();

                var dtInitMonthlyDistribution = _initMonthlyDistributionDao.getInitMonthlyDistributionDtoByDate(year, pMonth);

                var dtMcsSmartCounty = _mcsSmartCountyDao.getMcsSmartCountyDtosByDate(pStartDate, pEndDate);

                // The monthly distribution records are split by SrvcFeeType into two lists: one
                // supplies the 2516 column and the other the mobile machinery column. Records of
                // any other type are read but not used in the rows.
                var initMonDist = dtInitMonthlyDistribution.Where(a => a.SrvcFeeType == Constants.CountyDistFactorType.IrpRemittanceAmt).ToList();

                var MachineriesInitMonDist = dtInitMonthlyDistribution.Where(a => a.SrvcFeeType == Constants.CountyDistFactorType.MobileMachineryDistAmt).ToList();

                // Counts every fetched record, including records of unused fee types and records
                // for excluded counties, so it can exceed what the rows actually reflect.
                recordCount = dtInitMonthlyDistribution.Count + dtMcsSmartCounty.Count;

                var row = 0;
                var TotalStateFee = decimal.Zero;
                var TotalAdminFee = decimal.Zero;
                var TotalCredit = decimal.Zero;
                var TotalLate = decimal.Zero;
                var TotalMachineries = decimal.Zero;
                var TotalCtyAmount = decimal.Zero;
                var TotalForeignFee = decimal.Zero;
                var TotalFees = decimal.Zero;

                foreach (var county in counties)
                {
                    // A vendor account of 0 is shown as an empty cell rather than "0".
                    var vendorid = county.VendorAccount == 0 ? "" : county.VendorAccount.ToString() ;

                    // Records are matched to a county by comparing SrvcLocation,
                    // case-insensitively, with the text of FipsCntyCd. Records whose location
                    // matches no listed county appear in no row or total.
                    var lstdtMcsSmartCountyByCounties = dtMcsSmartCounty.Where(a => StringUtil.equalsIgnoreCase(a.SrvcLocation, county.FipsCntyCd.ToString())).ToList();

                    // The state, admin, 472 credit and foreign fees are each the sum of AdmFeeM
                    // over this county's records of one fee type. A type with no records sums to
                    // 0.
                    var StateFee = lstdtMcsSmartCountyByCounties.Where(a => StringUtil.equalsIgnoreCase(a.AdmFeeType, Constants.CountyDistFeeType.StateFee)).Sum(a => a.AdmFeeM);

                    var AdminFee = lstdtMcsSmartCountyByCounties.Where(a => StringUtil.equalsIgnoreCase(a.AdmFeeType, Constants.CountyDistFeeType.AdminFee)).Sum(a => a.AdmFeeM);

                    var Credit = lstdtMcsSmartCountyByCounties.Where(a => StringUtil.equalsIgnoreCase(a.AdmFeeType, Constants.CountyDistFeeType.WyBased472)).Sum(a => a.AdmFeeM);

                    // Only the first matching distribution record for the county is used, so any
                    // further records for the same county are ignored. With no match the value is
                    // 0.
                    var Late = initMonDist.Any(a => a.FipsCntyCd == county.FipsCntyCd) ? initMonDist.FirstOrDefault(a => a.FipsCntyCd == county.FipsCntyCd).DistFeeM : 0;

                    var Machineries = MachineriesInitMonDist.Any(a => a.FipsCntyCd == county.FipsCntyCd) ? MachineriesInitMonDist.FirstOrDefault(a => a.FipsCntyCd == county.FipsCntyCd).DistFeeM : 0;

                    // Example: Credit 5, Late 3 and Machineries 4 give a check amount of 12,
                    // matching the F+G+H label on its column.
                    var CtyAmount = Credit + Late + Machineries;

                    var ForeignFee = lstdtMcsSmartCountyByCounties.Where(a => StringUtil.equalsIgnoreCase(a.AdmFeeType, Constants.CountyDistFeeType.ForeignFees)).Sum(a => a.AdmFeeM);

                    // Example: StateFee 10, AdminFee 2, Credit 5 and ForeignFee 1 give 18. Late
                    // and Machineries are not part of this total.
                    var Fees = StateFee + AdminFee + Credit + ForeignFee;

                    // Numbers the counties 1, 2, 3 in sorted order; the number is a position in
                    // this list, not a county code.
                    row++;

                    var dtrCountyCntRpt = dtCountyCntRpt.NewRow();

                    dtrCountyCntRpt["VENDER ACCT#"] = vendorid;

                    dtrCountyCntRpt["COUNTY #"] = Convert.ToString(row);

                    dtrCountyCntRpt["COUNTY NAME"] = county.CntyName; 

                    dtrCountyCntRpt["2513 STATE FEE ($)"] = StateFee;

                    dtrCountyCntRpt["2514 ADMIN FEES ($)"] = AdminFee;

                    dtrCountyCntRpt["472 (2515) COUNTY FEES ($)"] = Credit;

                    dtrCountyCntRpt["472 (2516) ($)"] = Late;

                    dtrCountyCntRpt["MOBILE MACHINERY ($)"] = Machineries;

                    dtrCountyCntRpt["CK AMT* F+G+H ($)"] = CtyAmount;

                    dtrCountyCntRpt["475 (2520) ($)"] = ForeignFee;

                    dtrCountyCntRpt["TOTAL =D+E+F+J ($)"] = Fees;

                    TotalStateFee += StateFee;

                    TotalAdminFee += AdminFee;

                    TotalCredit += Credit;

                    TotalLate += Late;

                    TotalMachineries += Machineries;

                    TotalCtyAmount += CtyAmount;

                    TotalForeignFee += ForeignFee;

                    TotalFees += Fees;

                    // Running totals are accumulated per county above, so each total row equals
                    // the sum of the county rows above it.
                    dtCountyCntRpt.Rows.Add(dtrCountyCntRpt);   
                }

                // The county total row leaves the identifier columns empty and carries each
                // running total in its matching column.
                var drTotalCounty = dtCountyCntRpt.NewRow();

                drTotalCounty["VENDER ACCT#"] = "";

                drTotalCounty["COUNTY #"] = string.Empty;

                drTotalCounty["COUNTY NAME"] = AppResources.lblTotal.ToUpper();

                drTotalCounty["2513 STATE FEE ($)"] = TotalStateFee;

                drTotalCounty["2514 ADMIN FEES ($)"] = TotalAdminFee;

                drTotalCounty["472 (2515) COUNTY FEES ($)"] = TotalCredit;

                drTotalCounty["472 (2516) ($)"] = TotalLate;

                drTotalCounty["MOBILE MACHINERY ($)"] = TotalMachineries;

                drTotalCounty["CK AMT* F+G+H ($)"] = TotalCtyAmount;

                drTotalCounty["475 (2520) ($)"] = TotalForeignFee;

                drTotalCounty["TOTAL =D+E+F+J ($)"] = TotalFees;

                // The out-of-state row fills only the state-fee column, with the accumulated 2516
                // amount, and leaves every other cell empty.
                var drOutOfState = dtCountyCntRpt.NewRow();

                drOutOfState["VENDER ACCT#"] = "";

                drOutOfState["COUNTY #"] = string.Empty;

                drOutOfState["COUNTY NAME"] = "OUT OF STATE";

                drOutOfState["2513 STATE FEE ($)"] = TotalLate;

                drOutOfState["2514 ADMIN FEES ($)"] = "";

                drOutOfState["472 (2515) COUNTY FEES ($)"] = "";

                drOutOfState["472 (2516) ($)"] = "";

                drOutOfState["MOBILE MACHINERY ($)"] = "";

                drOutOfState["CK AMT* F+G+H ($)"] = "";

                drOutOfState["475 (2520) ($)"] = "";

                drOutOfState["TOTAL =D+E+F+J ($)"] = "";

                var drTotal = dtCountyCntRpt.NewRow();

                drTotal["VENDER ACCT#"] = "";

                drTotal["COUNTY #"] = string.Empty;

                drTotal["COUNTY NAME"] = "TOTALS";

                // Example: total state fees of 100 and total 2516 amounts of 30 give 130 in the
                // final row.
                drTotal["2513 STATE FEE ($)"] = TotalLate + TotalStateFee;

                drTotal["2514 ADMIN FEES ($)"] = "";

                drTotal["472 (2515) COUNTY FEES ($)"] = "";

                drTotal["472 (2516) ($)"] = "";

                drTotal["MOBILE MACHINERY ($)"] = "";

                drTotal["CK AMT* F+G+H ($)"] = "";

                drTotal["475 (2520) ($)"] = "";

                drTotal["TOTAL =D+E+F+J ($)"] = "";

                // Blank rows from NewRow() act as spacers. The resulting order after the county
                // rows is blank, county total, blank, out of state, blank, totals.
                dtCountyCntRpt.Rows.Add(dtCountyCntRpt.NewRow());
                dtCountyCntRpt.Rows.Add(drTotalCounty);
                dtCountyCntRpt.Rows.Add(dtCountyCntRpt.NewRow());
                dtCountyCntRpt.Rows.Add(drOutOfState);
                dtCountyCntRpt.Rows.Add(dtCountyCntRpt.NewRow());
                dtCountyCntRpt.Rows.Add(drTotal);

                var ReportFolderPath = Constants.ReportFolderPath.IRP.CountyDistributionReportPath;

                // The timestamp has one-second resolution, e.g.
                // "COUNTY_REPORT_FS_03.15.2024.14.05.09", so two runs in the same second produce
                // the same base path.
                CSVFilePath = ReportFolderPath + "COUNTY_REPORT_FS_" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");

                // A null userId is passed as an empty string. The returned key is both the name
                // given to generateCSVFile and this method's return value.
                fileKey = appUtil.getReportFileName(CSVFilePath, Constants.CredentialFileSuffix.CSV, userId == null ? "" : userId);

                csvTableList.Add(dtCountyCntRpt);

                // Ensures the report folder exists before the file is written; CreateDirectory
                // also creates any missing parent folders.
                if (!Directory.Exists(ReportFolderPath))
                {
                    Directory.CreateDirectory(ReportFolderPath);
                }

                this.generateCSVFile(csvTableList, fileKey, strReportHeader, ReportSubHeader, false, null, "", true);
            }
            catch (Exception ex)
            {
                // Every failure inside the try is logged with its full stack trace and rethrown as
                // a new Exception that keeps the original as InnerException. On failure no file
                // key is returned.
                logger.fatal("GenerateReport.generateCountyRptFsCSV():" + ex.ToString());
                throw new Exception("Exception in GenerateReport.generateCountyRptFsCSV():" + ex.Message, ex);
            }

            logger.debug("Exiting GenerateReport.generateCountyRptFsCSV()");

            return fileKey;
        }

        /// <summary>
        /// Lists each county's 472 credit amount for the month as a warrant request, with the
        /// county's treasurer name and postal address spread over several rows. It reads only the
        /// smart county records, not the monthly distribution data.
        /// </summary>
        public string generateCWarrant2515RptCSV(string month, Int16 year, ref int recordCount, string userId)
        {
            logger.debug("Entering GenerateReport.generateCWarrant2515RptCSV()");
            var dsCWarrantRpt = new DataSet();

            // The schema must supply a "Cwarrant" table with the ITEM, name/address, VENDOR,
            // AMOUNT and WARRANT columns used below. The other warrant report loads the same
            // table.
            dsCWarrantRpt.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

            string CSVFilePath = "";
            string fileKey = "";

            try
            {
                string strReportHeader = "," + "," + AppResources.lblsynevel.ToUpper()
                                         + ",,,,,Run Date : " + StringUtil.DateToString(System.DateTime.Today);

                string[] ReportSubHeader = { "," + "," + year + " " + month + " 472 (2515) FIGURES" };

                var csvTableList = new List<DataTable>();

                var dtCWarrant = dsCWarrantRpt.Tables["Cwarrant"];

                List<CdCountyDto> counties = _iCdCountyQueryService.getAllCountyDetails()
                                                                 .Where(a => a.FipsJurCd != 2)
                                                                 .OrderBy(a => a.VendorAccount)
                                                                 .ToList();
                var pMonth = Convert.ToInt16(DateTime.ParseExact(month, "MMMM", CultureInfo.InvariantCulture).ToString("MM"));

                var startDate = new DateTime(year, pMonth, 1);

                // DaysInMonth gives the same last day as the AddMonths approach in the summary
                // report, e.g. 2024 and "February" end on the 29th.
                var endDate = new DateTime(year, pMonth, DateTime.DaysInMonth(year, pMonth));

                var dtMcsSmartCounty = _mcsSmartCountyDao.getMcsSmartCountyDtosByDate(startDate, endDate);

                decimal TotalAmt = 0.0m;

                // Counts all fetched records of every fee type, not only the 472 records that feed
                // the amounts.
                recordCount = dtMcsSmartCounty.Count;

                var row = 0;

                foreach (var county in counties)
                {
                    var vendorid = county.VendorAccount == 0 ? string.Empty : county.VendorAccount.ToString();

                    // Uses the same case-insensitive SrvcLocation-to-FipsCntyCd match as the
                    // county summary, so both reports attribute records to counties identically.
                    var lstdtMcsSmartCountyByCounties = dtMcsSmartCounty.Where(a =>
                                                    StringUtil.equalsIgnoreCase(a.SrvcLocation, county.FipsCntyCd.ToString())).ToList();

                    // Sums AdmFeeM over this county's WyBased472 records, the same figure as the
                    // summary report's 2515 column. A county with none shows 0.
                    var amt = lstdtMcsSmartCountyByCounties.Where(a => StringUtil.equalsIgnoreCase(a.AdmFeeType, Constants.CountyDistFeeType.WyBased472)).Sum(a => a.AdmFeeM);

                    // The total is built from the per-county amounts, so it always equals the sum
                    // of the AMOUNT cells.
                    TotalAmt += amt;

                    row++;

                    var drCWarrant = dtCWarrant.NewRow();

                    // Concatenating with string.Empty turns the running count into text, so the
                    // first county's ITEM is "1".
                    drCWarrant["ITEM"] = string.Empty + row;

                    drCWarrant["PEASE TYPE FULL NAME AND ADDRESS"] = county.CntyName.ToUpper() + " COUNTY TREASURER";

                    drCWarrant["VENDOR"] = vendorid;

                    drCWarrant["AMOUNT ($)"] = amt;

                    drCWarrant["WARRANT"] = "" ;


                    // Each county produces four rows in a fixed order: name, vendor and amount
                    // first, then the street address, then city, jurisdiction and postcode, then a
                    // blank spacer. Only the first row carries an ITEM number and an amount.
                    var drCWarrantAdd = dtCWarrant.NewRow();

                    drCWarrantAdd["ITEM"] = string.Empty;

                    drCWarrantAdd["PEASE TYPE FULL NAME AND ADDRESS"] = county.Address.ToUpper();

                    drCWarrantAdd["VENDOR"] = "";

                    drCWarrantAdd["AMOUNT ($)"] = "";

                    drCWarrantAdd["WARRANT"] = "";


                    var drCWarrantcPost = dtCWarrant.NewRow();

                    drCWarrantcPost["ITEM"] = string.Empty;

                    // The surrounding double quotes keep the comma between city and jurisdiction
                    // inside one CSV field, e.g. "CITY,JU 12345".
                    drCWarrantcPost["PEASE TYPE FULL NAME AND ADDRESS"] = "\"" + county.City.ToUpper() + "," + county.Jur.ToUpper() + " " + county.Postcode + "\"";

                    drCWarrantcPost["VENDOR"] = "";

                    drCWarrantcPost["AMOUNT ($)"] = "";

                    drCWarrantcPost["WARRANT"] = "";

                    dtCWarrant.Rows.Add(drCWarrant);
                    dtCWarrant.Rows.Add(drCWarrantAdd);
                    dtCWarrant.Rows.Add(drCWarrantcPost);
                    dtCWarrant.Rows.Add(dtCWarrant.NewRow());
                }

                var drTotalCWarrant = dtCWarrant.NewRow();

                drTotalCWarrant["ITEM"] = string.Empty;

                drTotalCWarrant["PEASE TYPE FULL NAME AND ADDRESS"] = AppResources.lblTotal.ToUpper();

                drTotalCWarrant["VENDOR"] = "";

                // The grand total follows the last county's spacer row and uses the total label
                // from the resources.
                drTotalCWarrant["AMOUNT ($)"] = TotalAmt;

                drTotalCWarrant["WARRANT"] = "";

                dtCWarrant.Rows.Add(drTotalCWarrant);

                var ReportFolderPath = Constants.ReportFolderPath.IRP.CountyDistributionReportPath;

                // Same timestamped naming scheme as the county summary, with its own prefix, so
                // the two reports do not share a name.
                CSVFilePath = ReportFolderPath + "CWARRANT_2515_FS_" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");

                fileKey = appUtil.getReportFileName(CSVFilePath, Constants.CredentialFileSuffix.CSV, userId == null ? "" : userId);

                csvTableList.Add(dtCWarrant);

                if (!Directory.Exists(ReportFolderPath))
                {
                    Directory.CreateDirectory(ReportFolderPath);
                }

                this.generateCSVFile(csvTableList, fileKey, strReportHeader, ReportSubHeader, false, null, "", true);
            }
            catch (Exception ex)
            {
                logger.fatal("GenerateReport.generateCWarrant2515RptCSV():" + ex.ToString());
                throw new Exception("Exception in GenerateReport.generateCWarrant2515RptCSV():" + ex.Message, ex);
            }

            logger.debug("Exiting GenerateReport.generateCWarrant2515RptCSV()");

            return fileKey;
        }

        /// <summary>
        /// Lists each county's 2516 amount from the month's monthly distribution records as a
        /// warrant request, using the same four-row layout per county as the 2515 report.
        /// </summary>
        public string generateCWarrant2516RptCSV(string month, Int16 year, ref int recordCount, string userId)
        {
            logger.debug("Entering GenerateReport.generateCWarrant2516RptCSV()");

            var dsCWarrantRpt = new DataSet();

            dsCWarrantRpt.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

            string CSVFilePath = "";
            string fileKey = "";

            try
            {
                string strReportHeader = "," + "," + AppResources.lblsynevel.ToUpper()
                                         + ",,,,,Run Date : " + StringUtil.DateToString(System.DateTime.Today);

                string[] ReportSubHeader = { "," + "," + Convert.ToString(year) + " " + month + " COUNTY WARRANT REQUEST (2516)" };

                var csvTableList = new List<DataTable>();

                var dtCWarrant = dsCWarrantRpt.Tables["Cwarrant"];

                List<CdCountyDto> counties = _iCdCountyQueryService.getAllCountyDetails()
                                                                .Where(a => a.FipsJurCd != 2)
                                                                .OrderBy(a => a.VendorAccount)
                                                                .ToList();
                var pMonth = Convert.ToInt16(DateTime.ParseExact(month, "MMMM", CultureInfo.InvariantCulture).ToString("MM"));

                var dtInitMonthlyDistribution = _initMonthlyDistributionDao.getInitMonthlyDistributionDtoByDate(year, pMonth);

                // Keeps only the records of the remittance fee type. Both the per-county amounts
                // and the total come from this filtered list.
                dtInitMonthlyDistribution = dtInitMonthlyDistribution.Where(a => a.SrvcFeeType == Constants.CountyDistFactorType.IrpRemittanceAmt).ToList();

                // The total sums every filtered record, including any extra records for one county
                // or records for excluded counties. It can therefore differ from the sum of the
                // county amount cells, which each use only one record.
                var TotalAmt = dtInitMonthlyDistribution.Sum(a => a.DistFeeM);

                // Counts only the filtered records, unlike the other two reports, which count
                // everything they fetched.
                recordCount = dtInitMonthlyDistribution.Count;

                var row = 0;

                foreach (var county in counties)
                {
                    var vendorid = county.VendorAccount == 0 ? string.Empty : county.VendorAccount.ToString();

                    // Takes the DistFeeM of the county's first matching record and stores it as
                    // text, with "0" when none match. So AMOUNT holds a string here but a decimal
                    // in the total row.
                    var amt = dtInitMonthlyDistribution.Any(a => a.FipsCntyCd == county.FipsCntyCd) ? dtInitMonthlyDistribution.FirstOrDefault(a => a.FipsCntyCd == county.FipsCntyCd).DistFeeM.ToString() : "0";

                    row++;

                    var drCWarrant = dtCWarrant.NewRow();

                    drCWarrant["ITEM"] = string.Empty + row;

                    drCWarrant["PEASE TYPE FULL NAME AND ADDRESS"] = county.CntyName.ToUpper() + " COUNTY TREASURER";

                    drCWarrant["VENDOR"] = vendorid;

                    drCWarrant["AMOUNT ($)"] = amt;

                    drCWarrant["WARRANT"] = string.Empty;


                    var drCWarrantAdd = dtCWarrant.NewRow();

                    drCWarrantAdd["ITEM"] = string.Empty;

                    drCWarrantAdd["PEASE TYPE FULL NAME AND ADDRESS"] = county.Address.ToUpper();

                    drCWarrantAdd["VENDOR"] = string.Empty;

                    drCWarrantAdd["AMOUNT ($)"] = string.Empty;

                    drCWarrantAdd["WARRANT"] = string.Empty;


                    var drCWarrantcPost = dtCWarrant.NewRow();

                    drCWarrantcPost["ITEM"] = string.Empty;

                    drCWarrantcPost["PEASE TYPE FULL NAME AND ADDRESS"] = "\"" + county.City.ToUpper() + "," + county.Jur.ToUpper() + " " + county.Postcode + "\"";

                    drCWarrantcPost["VENDOR"] = string.Empty;

                    drCWarrantcPost["AMOUNT ($)"] = string.Empty;

                    drCWarrantcPost["WARRANT"] = "";

                    // Rows are added only after all three are filled, keeping the name, address
                    // and city rows of each county together and in order.
                    dtCWarrant.Rows.Add(drCWarrant);
                    dtCWarrant.Rows.Add(drCWarrantAdd);
                    dtCWarrant.Rows.Add(drCWarrantcPost);
                    dtCWarrant.Rows.Add(dtCWarrant.NewRow());
                }

                var drTotalCWarrant = dtCWarrant.NewRow();

                drTotalCWarrant["ITEM"] = string.Empty;

                drTotalCWarrant["PEASE TYPE FULL NAME AND ADDRESS"] = AppResources.lblTotal.ToUpper();

                drTotalCWarrant["VENDOR"] = "";

                drTotalCWarrant["AMOUNT ($)"] = TotalAmt;

                drTotalCWarrant["WARRANT"] = "";

                dtCWarrant.Rows.Add(drTotalCWarrant);

                var ReportFolderPath = Constants.ReportFolderPath.IRP.CountyDistributionReportPath;

                // The timestamped base name has one-second resolution, like the other two reports.
                CSVFilePath = ReportFolderPath + "CWARRANT_2516_FS_" + System.DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");

                fileKey = appUtil.getReportFileName(CSVFilePath, Constants.CredentialFileSuffix.CSV, userId == null ? "" : userId);

                csvTableList.Add(dtCWarrant);

                if (!Directory.Exists(ReportFolderPath))
                {
                    Directory.CreateDirectory(ReportFolderPath);
                }

                this.generateCSVFile(csvTableList, fileKey, strReportHeader, ReportSubHeader, false, null, "", true);
            }
            catch (Exception ex)
            {
                // Failures, including an unrecognised month name, are logged and rethrown in the
                // same wrapped form as the other two reports.
                logger.fatal("GenerateReport.generateCWarrant2516RptCSV():" + ex.ToString());
                throw new Exception("Exception in GenerateReport.generateCWarrant2516RptCSV():" + ex.Message, ex);
            }

            logger.debug("Exiting GenerateReport.generateCWarrant2516RptCSV()");

            return fileKey;
        }
    }
}
