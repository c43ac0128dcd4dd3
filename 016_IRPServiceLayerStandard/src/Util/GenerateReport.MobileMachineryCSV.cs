/*
 * Builds two monthly CSV reports of mobile machinery distribution amounts by county. One is a
 * warrant request listing each county treasurer's name, address, vendor account and amount; the
 * other pairs each county's distribution factors with its amount. Both methods take the same path:
 * load the table layout from the report schema, read county details and that month's distribution
 * records filtered to the mobile machinery fee type, fill rows per county in vendor-account order,
 * append a total row, and write the file through generateCSVFile into the county distribution
 * report folder. Each returns the name from getReportFileName and sets recordCount to the number
 * of filtered distribution records, not the number of rows written.
 */
#region Namespace
using GenServiceLayer.Standard.Service.IQuery;
using IRPDataLayer.Standard.Dao;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Data;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Constants = Utility.Standard.Util.Constants;
using System.Linq;
using System.IO;
using Utility.Standard.Interface;
#endregion

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        #region generateCwarrantMobileMachineryRptCSV
        /// <summary>
        /// generateCwarrantMobileMachineryRptCSV
        /// </summary>
        /// <param name="month"></param>
        /// <param name="year"></param>
        /// <param name="recordCount"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string generateCwarrantMobileMachineryRptCSV(string month, short year, ref int recordCount, string userId)
        {
            logger.debug("Entering GenerateReport.generateCwarrantMobileMachineryRptCSV()");
            DataSet xdsReport = new DataSet();
            // The schema supplies the column definitions of the "Cwarrant" table, and the DataSet
            // is new on every call, so the table starts with no rows each time.
            xdsReport.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            string cReportFileNameSuffix = "";
            string cReportFileName = "";

            try
            {
                // The leading commas push the title into the third CSV column and the run date
                // into the eighth, so the header sits over the table columns when the file is
                // opened as a spreadsheet.
                string cReportHeader = "," + "," + AppResources.lblsynevel.ToUpper() + "," + "," + "," + "," + "," + "Run Date" + " : " + StringUtil.DateToString(DateTime.Today);
                string[] cSubHeader =
                    {
                        "," + "," + year.ToString() + " " + month.ToString() +  " MOBILE MACHINERY WARRANT REQUEST"
                    };
                List<DataTable> dataTables = new List<DataTable>();
                DataTable table = xdsReport.Tables["Cwarrant"];

                // Counties whose FipsJurCd equals 2 are dropped. Ordering by VendorAccount sets
                // both the row order and the ITEM numbering, and counties with a zero vendor
                // account sort first.
                var countyList = (_iCdCountyQueryService.getAllCountyDetails().Where(a => !(a.FipsJurCd == 2)).OrderBy(a => a.VendorAccount)).ToList();

                // The month must be a full English month name: "March" parses and formats as "03",
                // giving 3. An abbreviation such as "Mar" throws FormatException, which the catch
                // below wraps and rethrows.
                short monthNumber = short.Parse(DateTime.ParseExact(month, "MMMM", CultureInfo.InvariantCulture).ToString("MM"));
                List<InitMonthlyDistributionDto> initMonthlyDistributionDtoList = _initMonthlyDistributionDao.getInitMonthlyDistributionDtoByDate(year, monthNumber);
                // Only records of the mobile machinery fee type remain, so the total and the
                // per-county lookups ignore other fee types for the same month.
                initMonthlyDistributionDtoList = (initMonthlyDistributionDtoList.Where(a => a.SrvcFeeType == Constants.CountyDistFactorType.MobileMachineryDistAmt).ToList());
                // Sums every filtered record, including those for counties removed from
                // countyList, so it can differ from the sum of the amounts printed in the county
                // rows.
                var totalDistFeeM = (initMonthlyDistributionDtoList.Sum(a => a.DistFeeM));
                recordCount = initMonthlyDistributionDtoList.Count;
                int itemCount = 0;
                foreach (var county in countyList)
                {
                    // A zero vendor account prints as a blank cell rather than 0.
                    var vendor = county.VendorAccount == 0 ? string.Empty : county.VendorAccount.ToString();
                    // Takes the first record matching the county. If a county has two records for
                    // the month, only the first amount is printed, though both count toward the
                    // total. A county with no record shows "0".
                    var amount = initMonthlyDistributionDtoList.Any(a => a.FipsCntyCd == county.FipsCntyCd) ? initMonthlyDistributionDtoList.FirstOrDefault(a => a.FipsCntyCd == county.FipsCntyCd).DistFeeM.ToString() : "0";

                    itemCount = itemCount + 1;
                    #region
                    // Each county takes four rows: name with item number, vendor and amount, then
                    // the street address, then the city line, then a blank spacer row. Three
                    // counties therefore give twelve rows before the total.
                    DataRow cwarrantRow = table.NewRow();
                    cwarrantRow["ITEM"] = itemCount.ToString();
                    cwarrantRow["PEASE TYPE FULL NAME AND ADDRESS"] = county.CntyName.ToUpper() + " COUNTY TREASURER";
                    cwarrantRow["VENDOR"] = vendor;
                    cwarrantRow["AMOUNT ($)"] = amount;
                    cwarrantRow["WARRANT"] = "";

                    DataRow cwarrantRow2 = table.NewRow();
                    cwarrantRow2["ITEM"] = string.Empty;
                    cwarrantRow2["PEASE TYPE FULL NAME AND ADDRESS"] = county.Address.ToUpper();
                    cwarrantRow2["VENDOR"] = "";
                    cwarrantRow2["AMOUNT ($)"] = "";
                    cwarrantRow2["WARRANT"] = "";

                    DataRow cwarrantRow3 = table.NewRow();
                    cwarrantRow3["ITEM"] = string.Empty;
                    // The city and jurisdiction are joined by a comma, so the value is wrapped in
                    // double quotes to keep it in a single CSV cell.
                    cwarrantRow3["PEASE TYPE FULL NAME AND ADDRESS"] = "\"" + county.City.ToUpper() + "," + county.Jur.ToUpper() + " " + county.Postcode + "\"";
                    cwarrantRow3["VENDOR"] = "";
                    cwarrantRow3["AMOUNT ($)"] = "";
                    cwarrantRow3["WARRANT"] = "";

                    // Rows from NewRow are detached until added, and adding them in this order
                    // fixes the order in which they print.
                    table.Rows.Add(cwarrantRow);
                    table.Rows.Add(cwarrantRow2);
                    table.Rows.Add(cwarrantRow3);

                    table.Rows.Add(table.NewRow());
                    #endregion
                }
                DataRow totalRow = table.NewRow();
                totalRow["ITEM"] = string.Empty;
                totalRow["PEASE TYPE FULL NAME AND ADDRESS"] = AppResources.lblTotal.ToUpper();
                totalRow["VENDOR"] = "";
                // The total is assigned as a number rather than a string, so the schema's column
                // type decides how it is stored.
                totalRow["AMOUNT ($)"] = totalDistFeeM;
                totalRow["WARRANT"] = "";
                table.Rows.Add(totalRow);

                //Folder path
                var cReportFileNamePrefix1 = Constants.ReportFolderPath.IRP.CountyDistributionReportPath;
                // The timestamp down to the second separates runs made at different times in the
                // same folder.
                cReportFileName = cReportFileNamePrefix1 + "CWARRANT_MOBILE_MACHINERY_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
                // A null userId is passed on as an empty string.
                cReportFileNameSuffix = appUtil.getReportFileName(cReportFileName, Constants.CredentialFileSuffix.CSV, userId == null ? "" : userId);
                dataTables.Add(table);

                // Creating the folder first means the directory exists when generateCSVFile writes
                // the file.
                if (!Directory.Exists(cReportFileNamePrefix1))
                {
                    Directory.CreateDirectory(cReportFileNamePrefix1);
                }
                // The count report passes true and an excluded-headers array in these two
                // positions; this report passes false and null.
                this.generateCSVFile(dataTables, cReportFileNameSuffix, cReportHeader, cSubHeader, false, null, "", true);
            }
            catch (Exception e)
            {
                // The full exception is logged, then rethrown wrapped with the original as its
                // inner exception, so callers get the method name in the message and keep the
                // original stack.
                logger.fatal("GenerateReport.generateCwarrantMobileMachineryRptCSV():" + e);
                throw new Exception("Exception in GenerateReport.generateCwarrantMobileMachineryRptCSV():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.generateCwarrantMobileMachineryRptCSV()");
            return cReportFileNameSuffix;
        }
        #endregion

        #region generateMobileMachineryCountRptCSV
        /// <summary>
        /// generateMobileMachineryCountRptCSV
        /// </summary>
        /// <param name="month"></param>
        /// <param name="year"></param>
        /// <param name="recordCount"></param>
        /// <param name="userId"></param>
        /// <returns></returns>
        public string generateMobileMachineryCountRptCSV(string month, short year, ref int recordCount, string userId)
        {
            logger.debug("Entering GenerateReport.generateMobileMachineryCountRptCSV()");
            DataSet xdsReport = new DataSet();
            xdsReport.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            string cReportFileNameSuffix = "";
            string cReportFileName = "";
            try
            {
                string cReportHeader = "," + "," + AppResources.lblsynevel.ToUpper() + "," + "," + "," + "," + "," + "Run Date" + " : " + StringUtil.DateToString(DateTime.Today);
                // A single line whose commas split it into cells. The first cell holds the title
                // with month and year, the second is empty, and the rest label the mileage,
                // percentage, amount and factor columns.
                string[] cSubHeader =
                    {
                        "MOBILE MACHINERY " +
                            month + " " +
                            year.ToString() + "" + "," + "" + "," +
                        "OFFICIAL STATE DOT PUBLIC MILEAGE 2008" + "," +
                        "COUNTYS % OF OFFICIAL STATE DOT  MILES" + "," +
                        "AMT TO DISTRIBUTE ($)" + "," +
                        "AMT TO DISTRIBUTE TIMES FACTOR (=E*D)"
                    };
                List<DataTable> dataTables = new List<DataTable>();
                DataTable table = xdsReport.Tables["CountyDistRpt"];
                
                var countyList = (_iCdCountyQueryService.getAllCountyDetails().Where(a => !(a.FipsJurCd == 2)).OrderBy(a => a.VendorAccount)).ToList();

                // Factors are matched to the fee type ignoring case, unlike the distribution
                // records below, which are compared with ==.
                var distFactorList = (_cdDistFactorDao.getCdDistFactorList().Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, Constants.CountyDistFactorType.MobileMachineryDistAmt))).ToList();

                short monthNumber = short.Parse(DateTime.ParseExact(month, "MMMM", CultureInfo.InvariantCulture).ToString("MM"));
                List<InitMonthlyDistributionDto> initMonthlyDistributionDtoList = _initMonthlyDistributionDao.getInitMonthlyDistributionDtoByDate(year, monthNumber);
                initMonthlyDistributionDtoList = (initMonthlyDistributionDtoList.Where(a => a.SrvcFeeType == Constants.CountyDistFactorType.MobileMachineryDistAmt).ToList());
                var totalDistFeeM = (initMonthlyDistributionDtoList.Sum(a => a.DistFeeM));

                // Sums the public mileage of every factor of this fee type, including factors for
                // counties dropped from countyList.
                var totalDistSurTaxM = (distFactorList.Sum(a => a.DotPublicMlg));
                // Scaled by 100 for display: factors of 0.25 and 0.75 make the total row show 100.
                // The county rows print DistPercentage unscaled, as 0.25 and 0.75.
                var totalDistFactor = (distFactorList.Sum(a => a.DistPercentage) * 100);

                recordCount = initMonthlyDistributionDtoList.Count;
                int itemCount = 0;
                foreach (var item in countyList)
                {
                    // A county may have zero, one or several factors. Each factor gets its own
                    // numbered row, and a county with no factor is left out of the table entirely.
                    var factorList = (distFactorList.Where(a => a.FipsCntyCd == item.FipsCntyCd)).ToList();
                    if (factorList != null)
                    {
                        if (factorList.Count > 0)
                        {
                            foreach (var factor in factorList)
                            {
                                itemCount = itemCount + 1;
                                #region
                                // The factor's FipsCntyCd equals the county's, so several factors
                                // for one county each repeat that county's first distribution
                                // amount.
                                var amount = initMonthlyDistributionDtoList.Any(a => a.FipsCntyCd == factor.FipsCntyCd) ? initMonthlyDistributionDtoList.FirstOrDefault(a => a.FipsCntyCd == factor.FipsCntyCd).DistFeeM.ToString() : "0";

                                DataRow dataRow = table.NewRow();
                                dataRow["NO"] = itemCount.ToString();
                                dataRow["COUNTY"] = item.CntyName;
                                dataRow["STATE HIWAY MILES"] = (factor.DotPublicMlg).ToString();
                                dataRow["DISTRIBUTION %"] = (factor.DistPercentage).ToString();
                                // Every county row repeats the month's total in this column, next
                                // to the county's own amount.
                                dataRow["AMT TO DISTRIBUTE ($)"] = totalDistFeeM;
                                dataRow["DISTRIBUTION ($)"] = amount;
                                
                                table.Rows.Add(dataRow);
                                
                                #endregion
                            }
                        }
                    }
                }
                DataRow totalRow = table.NewRow();
                totalRow["NO"] = AppResources.lblTotal.ToUpper();
                totalRow["COUNTY"] = "";
                totalRow["STATE HIWAY MILES"] = (totalDistSurTaxM).ToString();
                totalRow["DISTRIBUTION %"] = (totalDistFactor).ToString();
                totalRow["AMT TO DISTRIBUTE ($)"] = "";
                totalRow["DISTRIBUTION ($)"] = totalDistFeeM;
                // The blank row is added before totalRow, even though totalRow was built first, so
                // a gap separates the county rows from the totals.
                table.Rows.Add(table.NewRow());
                table.Rows.Add(totalRow);   

                // The column names as one comma-joined line, with empty positions for NO and AMT
                // TO DISTRIBUTE ($). It is handed to generateCSVFile together with the true flag.
                string[] excludedHeaders =
                    {
                        ",COUNTY,STATE HIWAY MILES,DISTRIBUTION %,,DISTRIBUTION ($)"
                    };
                //Folder path
                var cReportFileNamePrefix1 = Constants.ReportFolderPath.IRP.CountyDistributionReportPath;
                // Same folder as the warrant report but a different name prefix, so the two
                // reports for one run keep separate files.
                cReportFileName = cReportFileNamePrefix1 + "MOBILE_MACHINERY_COUNT_" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
                cReportFileNameSuffix = appUtil.getReportFileName(cReportFileName, Constants.CredentialFileSuffix.CSV, userId == null ? "" : userId);
                dataTables.Add(table);

                if (!Directory.Exists(cReportFileNamePrefix1))
                {
                    Directory.CreateDirectory(cReportFileNamePrefix1);
                }
                this.generateCSVFile(dataTables, cReportFileNameSuffix, cReportHeader, cSubHeader, true, excludedHeaders, "", true);
            }
            catch (Exception e)
            {
                logger.fatal("GenerateReport.generateMobileMachineryCountRptCSV():" + e);
                throw new Exception("Exception in GenerateReport.generateMobileMachineryCountRptCSV():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.generateMobileMachineryCountRptCSV()");
            return cReportFileNameSuffix;
        }
        #endregion
    }
}
