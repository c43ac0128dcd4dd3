/*
 * Builds the production reports as Excel workbooks. generateProductionDetailReport fetches one
 * page of counts from the supplement DAO and pivots them into one row per transaction type and
 * user. Each row has an application and permit column pair for every permit type, and the workbook
 * is saved to a generated path. The fill methods and the header layouts are both driven by the
 * same permit list, so every column key a layout names, such as X_PERMIT, is a column the fill
 * methods create. A report code ("PRS", "PPS" or "PPD") chooses the header layout, and
 * cancel-permit rows have their counts negated so that footer sums net them off. The revenue
 * summary fill does the same pivot by transaction type alone, adds fee columns and can add zero
 * rows for code-table transaction types missing from the data.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.Linq;

using GenUtil.Util;
using GenUtil.Util.OO;

using PermitDataLayer.Dao;
using OdFeeDllProject;
using GenUtil.Dto;
using PermitGenUtil.Util;
using GenDataLayer.Dao;
using GenServiceLayer.service;
using ExcelUtility.Workbook;
using ExcelUtility.UI;
using ExcelUtility.Workbook.Enums;
using ExcelUtility.UI.Enums;
using ExcelUtility.Excel;
using ExcelUtility.DataSet;

namespace PermitServiceLayer.Util
{
    /// <summary>
    /// PermitReport is the main class used in the generation of Excel and PDF files for PermitWorks.
    /// </summary>
    public partial class PermitReport
    {
        private AppErrors appErrors = new AppErrors();
        /// <summary>
        /// Static, so one logger tagged with the PermitReport type is shared by every instance.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(PermitReport));

        public static int OUTPUT_PRINT = 1;
        public static int OUTPUT_FAX = 2;
        bool generateCoverSheetReport = true;
        string permitNosList = "";
        string LoadPanelType = string.Empty;
        /// <summary>
        /// Language used to look up the localized search-parameter labels in
        /// getSearchParameterForProductionRevenueSummaryReport; it starts as the English preference
        /// constant.
        /// </summary>
        string langaugePref = GenUtil.Util.Constants.LanguagePreferences.ENGLISH;

        public PermitReport()
        {
        }

        #region Production Detail

        /// <summary>
        /// Runs the whole detail report: it gets the file name and path for code "PPD", builds the
        /// header parameters, fetches and pivots the data, builds the column groups, styles the
        /// sheet and saves it. It returns the path of the saved file. totalCount is passed by ref
        /// straight through to the DAO, so any count the DAO writes reaches the caller. The header
        /// shows officeIdText and workGroupText, while the DAO query receives the officeId and
        /// workGroup values.
        /// </summary>
        public string generateProductionDetailReport(int pageindex, int pageSize, string sortDirection, string sortExpression, ref int totalCount, string permitType, string transactionType, string officeId, string workGroup, string user, DateTime fromDate, DateTime toDate, string workGroupText, string officeIdText)
        {
            logger.debug("Entering PermitReport.generateProductionDetailReport()");
            string excelFileName;
            string outFilePath;
            
            getExcelFilePathForPermitReports(out excelFileName, out outFilePath, "PPD");

            // One permit list feeds both the table fill and the column layout, so data columns and
            // header keys are built from the same permit types in the same order.
            List<string> permits = ODOWConstants.getPermitList();
            try
            {
                List<SearchParameter> _searchParameters= getSearchParameterForProductionRevenueSummaryReport(permitType, transactionType, officeIdText, workGroupText, user, fromDate, toDate);
                // The DAO result is pivoted with the same permit list, producing SUP_TYPE, an
                // application/permit pair per permit type, the two totals and USER.
                DataTable table = fillDatableForProductionDetailReport(odowDaoFactory.getODSupplementDao().getDataforProductionDetail(pageindex, pageSize, sortDirection, sortExpression, ref totalCount, permitType, transactionType, officeId, workGroup, user, fromDate, toDate), permits);

                List<InputDataTableColumnGroup> columnGroups = getColumnHeadersForProductionRevenueSummaryReport("PPD", permits);
             
                // The "PPD" column groups and the pivoted table are handed over together; the
                // workbook layout relies on the group keys matching the table column names.
                ExcelWorkBook wb = getExcelWorkBookForProductionRevenueSummaryReport(permitType, transactionType, officeId, workGroup, user, fromDate, toDate, "PPD", excelFileName, table, columnGroups, "User", _searchParameters);
                wb[0][0].Columns[0].DataFontStyle = FontStyle.Bold;
                // With the PPD layout, the last three columns are TOTAL_APPLICATION, TOTAL_PERMIT
                // and USER, so Length - 2 and Length - 3 address the two total columns if the
                // sheet keeps the group order; the first column is the transaction type.
                wb[0][0].Columns[wb[0][0].Columns.Length - 2].DataFontStyle = FontStyle.Bold;
                wb[0][0].Columns[wb[0][0].Columns.Length - 3].DataFontStyle = FontStyle.Bold;
                wb.SaveFile(outFilePath);
            }
            catch (Exception ex)
            {
                logger.fatal("Exception in PermitReport.generateProductionDetailReport():" + ex.ToString());
                // The failure is logged with its full stack text, then rethrown wrapped with the
                // original kept as InnerException, so callers see one exception type carrying the
                // method name.
                throw new Exception("Exception in PermitReport.generateProductionDetailReport():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitReport.generateProductionDetailReport()");
            return outFilePath;
        }

        /// <summary>
        /// Pivots rows keyed by SUP_TYPE, USERID and PERMIT_TYPE into one output row per (SUP_TYPE,
        /// USERID) pair. Input rows are sorted by SUP_TYPE before grouping, and grouping keeps
        /// first-seen key order, so output rows come out in SUP_TYPE order with users in the order
        /// they first appear.
        /// </summary>
        private static DataTable fillDatableForProductionDetailReport(DataSet groupSet, List<string> permis)
        {
        
            DataTable dataTable = new DataTable();
           
            dataTable.Columns.Add("SUP_TYPE");
            foreach (string permitType in permis)
            {
                // Two int columns per permit type, named "<type>_APPLICATION" and "<type>_PERMIT",
                // matching the keys used by getColumnHeadersForProductionSummary.
                dataTable.Columns.Add(permitType + "_APPLICATION", typeof(int));
                dataTable.Columns.Add(permitType + "_PERMIT", typeof(int));
            }
            dataTable.Columns.Add("TOTAL_APPLICATION", typeof(int));
            dataTable.Columns.Add("TOTAL_PERMIT", typeof(int));
            dataTable.Columns.Add("USER");

            // Group totals sum every row in the group, while the per-permit columns below take
            // only the first row matching each permit type. For example, a group with two rows for
            // permit type P holding 2 and 1 applications gets P_APPLICATION 2 but
            // TOTAL_APPLICATION 3.
            var groups = from row in groupSet.Tables[0].AsEnumerable().OrderBy(dr => dr["SUP_TYPE"])
                        group row by new { SUP_TYPE = row["SUP_TYPE"], USERID = row["USERID"] } into groupedData
                        select new
                        {
                            SUP_TYPE = groupedData.Key.SUP_TYPE,
                            USER = groupedData.Key.USERID,
                            TOTAL_APPLICATION = groupedData.Sum(dr => ((Int32)dr["NoOfApplications"])),
                            TOTAL_PERMIT = groupedData.Sum(dr => (Int32)dr["NoOfPermits"]),
                            Rows = groupedData.ToList()
                        };

            bool isCancelPermit = false;
            foreach (var group in groups)
            {
                var dataRow = dataTable.NewRow();
                // Matching is case-insensitive; only the cancel-permit supplement type flips signs
                // in this row.
                isCancelPermit = StringUtil.equalsIgnoreCase((string)group.SUP_TYPE, ODOWConstants.PermitSupplementType.CANCEL_PERMIT);
                // The output stores the display text looked up from the code, not the raw SUP_TYPE
                // code.
                dataRow["SUP_TYPE"] = ODOWConstants.PermitSuppType[(string)group.SUP_TYPE];
                foreach (var permitType in permis)
                {
                    var permitDataRow = group.Rows.Where(dr => ((string)dr["PERMIT_TYPE"]) == permitType).FirstOrDefault<DataRow>();
                    // A permit type with no row in this group finds null, so ?? 0 writes zero. For
                    // a cancel group, 4 applications are written as -4, which lets the report's
                    // sum footers subtract cancellations.
                    dataRow[permitType + "_APPLICATION"] = isCancelPermit ? Convert.ToInt32(permitDataRow?["NOOFAPPLICATIONS"] ?? 0) * -1 : Convert.ToInt32(permitDataRow?["NOOFAPPLICATIONS"] ?? 0);
                    dataRow[permitType + "_PERMIT"] = isCancelPermit ? Convert.ToInt32(permitDataRow?["NOOFPERMITS"] ?? 0) * -1 : Convert.ToInt32(permitDataRow?["NOOFPERMITS"] ?? 0);
                }
                // Totals are negated under the same rule as the per-permit columns, so a row's
                // sign stays consistent across its columns.
                dataRow["TOTAL_APPLICATION"] = isCancelPermit ? group.TOTAL_APPLICATION * -1 : group.TOTAL_APPLICATION;
                dataRow["TOTAL_PERMIT"] = isCancelPermit ? group.TOTAL_PERMIT * -1 : group.TOTAL_PERMIT;
                dataRow["USER"] = group.USER;
                dataTable.Rows.Add(dataRow);
            }
            return dataTable;
        }

        #endregion

        #region Production Revenue 
        
        /// <summary>
        /// Chooses the header layout by report code, ignoring case: "PRS" gives revenue summary,
        /// "PPS" production summary and "PPD" production detail. Any other code returns an empty
        /// list.
        /// </summary>
        private List<InputDataTableColumnGroup> getColumnHeadersForProductionRevenueSummaryReport(string reportType, List<string> permits)
        {
            List<InputDataTableColumnGroup> inputDataTableColumnGroups = new List<InputDataTableColumnGroup>();
            
            if (StringUtil.equalsIgnoreCase(reportType, "PRS"))
            {
                inputDataTableColumnGroups = getColumnHeadersForProductionRevenueSummary(permits);
            }
            else if (StringUtil.equalsIgnoreCaseOr(reportType, new string[] { "PPS" }))
            {
                inputDataTableColumnGroups = getColumnHeadersForProductionSummary(permits);
            }
            else if(StringUtil.equalsIgnoreCaseOr(reportType, new string[] { "PPD" }))
            {
                inputDataTableColumnGroups = getColumnHeadersForProductionDetail(permits);
            }
            return inputDataTableColumnGroups;
        }
        /// <summary>
        /// Builds the revenue summary layout: an unheaded transaction type column whose footer
        /// reads "Total", then one group per permit type with a Count and a Fees column, then a
        /// final "Total" group. Every numeric column gets a Sum footer, and the keys match the
        /// _PERMIT, _FEE and total columns made by fillDatableForProductionRevenueSummaryReport.
        /// </summary>
        private List<InputDataTableColumnGroup> getColumnHeadersForProductionRevenueSummary(List<string> permits)
        {
           
            List<InputDataTableColumnGroup> inputDataTableColumnGroups = new List<InputDataTableColumnGroup>();
            
            InputDataTableColumnFilter supType =  new InputDataTableColumnFilter() { ColumnKey = "SUP_TYPE", HeaderText = "Transaction Type" , FooterText="Total",ColumnWidth=20};
            inputDataTableColumnGroups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter> { supType} });
            
            InputDataTableColumnFilter permit =  new InputDataTableColumnFilter();
            InputDataTableColumnFilter fee =  new InputDataTableColumnFilter();
            foreach (string permitType in permits)
            {
                permit = new InputDataTableColumnFilter() { ColumnKey = permitType + "_PERMIT", HeaderText = "Count", FooterFormula = DataItemFooterFormula.Sum, ColumnWidth = 15 };
                fee = new InputDataTableColumnFilter() { ColumnKey = permitType + "_FEE", HeaderText = "Fees ($)", FooterFormula = DataItemFooterFormula.Sum, ColumnWidth = 15 };
                // The group heading is the permit's display name plus " Permit". The lookup uses
                // the permit code from the list, so each list entry needs a name entry.
                inputDataTableColumnGroups.Add(new InputDataTableColumnGroup() { HeaderText = ODOWConstants.getPermitName[permitType] + " Permit", Columns = new List<InputDataTableColumnFilter> { permit, fee } });
            }
           
            InputDataTableColumnFilter dailyTotalPermit =  new InputDataTableColumnFilter() { ColumnKey = "TOTAL_PERMIT", HeaderText = "Count", FooterFormula = DataItemFooterFormula.Sum, ColumnWidth = 15 };
            InputDataTableColumnFilter dailyTotalFee =  new InputDataTableColumnFilter() { ColumnKey = "TOTAL_FEE", HeaderText = "Fees ($)", FooterFormula = DataItemFooterFormula.Sum, ColumnWidth = 21 };
            inputDataTableColumnGroups.Add(new InputDataTableColumnGroup() { HeaderText = "Total", Columns = new List<InputDataTableColumnFilter> { dailyTotalPermit, dailyTotalFee } });

            return inputDataTableColumnGroups;
        }
        
        /// <summary>
        /// Same shape as the revenue layout, but each permit group has an Applications and a
        /// Permits column, in that order, both with Sum footers. The closing Total group uses wider
        /// columns of 21.
        /// </summary>
        private List<InputDataTableColumnGroup> getColumnHeadersForProductionSummary(List<string> permis)
        {
            List<InputDataTableColumnGroup> inputDataTableColumnGroups = new List<InputDataTableColumnGroup>();
            InputDataTableColumnFilter supType =  new InputDataTableColumnFilter() { ColumnKey = "SUP_TYPE", HeaderText = "Transaction Type", FooterText = "Total", ColumnWidth = 20 };
            inputDataTableColumnGroups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter> { supType } });
            
            InputDataTableColumnFilter permit =  new InputDataTableColumnFilter();
            InputDataTableColumnFilter application =  new InputDataTableColumnFilter();
          
            foreach (string permitType in permis)
            {
                permit = new InputDataTableColumnFilter() { ColumnKey = permitType + "_PERMIT", HeaderText = "Permits", FooterFormula = DataItemFooterFormula.Sum, ColumnWidth = 15 };
                application = new InputDataTableColumnFilter() { ColumnKey = permitType + "_APPLICATION", HeaderText = "Applications", FooterFormula = DataItemFooterFormula.Sum, ColumnWidth = 15 };
                inputDataTableColumnGroups.Add(new InputDataTableColumnGroup() { HeaderText = ODOWConstants.getPermitName[permitType] + " Permit", Columns = new List<InputDataTableColumnFilter> { application, permit } });
            }

            InputDataTableColumnFilter dailyTotalPermit = new InputDataTableColumnFilter() { ColumnKey = "TOTAL_PERMIT", HeaderText = "Permits", FooterFormula = DataItemFooterFormula.Sum, ColumnWidth = 21 };
            InputDataTableColumnFilter dailyTotalApplication = new InputDataTableColumnFilter() { ColumnKey = "TOTAL_APPLICATION", HeaderText = "Applications", FooterFormula = DataItemFooterFormula.Sum, ColumnWidth = 21 };
            inputDataTableColumnGroups.Add(new InputDataTableColumnGroup() { HeaderText = "Total", Columns = new List<InputDataTableColumnFilter> { dailyTotalApplication, dailyTotalPermit } });

            return inputDataTableColumnGroups;
        }

        // Production Detail
        private List<InputDataTableColumnGroup> getColumnHeadersForProductionDetail(List<string> permis)
        {
            // Reuses the production summary layout and appends an unheaded USER group last, which
            // matches fillDatableForProductionDetailReport adding the USER column after the
            // totals.
            InputDataTableColumnFilter user = new InputDataTableColumnFilter() { ColumnKey = "USER", HeaderText = "USER" };
            List<InputDataTableColumnGroup> inputDataTableColumnGroups = getColumnHeadersForProductionSummary(permis);

            inputDataTableColumnGroups.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter> { user } });

            return inputDataTableColumnGroups;
        }

        /// <summary>
        /// Pivots rows by SUP_TYPE alone into one row per transaction type, with fee, permit and
        /// application columns for each permit type plus totals. Cancel-permit counts are negated
        /// as in the detail fill, while fee values are copied as read.
        /// </summary>
        private static DataTable fillDatableForProductionRevenueSummaryReport(DataSet groupSet,string reportType , List<string> permits,string transactionType)
        {
            DataTable dataTable = new DataTable();

            dataTable.Columns.Add("SUP_TYPE");
            foreach (string permitType in permits)
            {
                dataTable.Columns.Add(permitType + "_FEE", typeof(decimal));
                dataTable.Columns.Add(permitType + "_PERMIT", typeof(int));
                dataTable.Columns.Add(permitType + "_APPLICATION", typeof(int));
            }
            dataTable.Columns.Add("TOTAL_PERMIT", typeof(int));
            dataTable.Columns.Add("TOTAL_FEE", typeof(decimal));
            dataTable.Columns.Add("TOTAL_APPLICATION", typeof(int));

            // Sorting by SUP_TYPE before grouping fixes the row order for the early-return path
            // below, where no re-sort happens.
            var groups = from row in groupSet.Tables[0].AsEnumerable().OrderBy(dr => dr["SUP_TYPE"])
                         group row by new { SUP_TYPE = row["SUP_TYPE"]} into groupedData
                         select new {
                                SUP_TYPE = groupedData.Key.SUP_TYPE,
                                TOTAL_FEE = groupedData.Sum(dr => (decimal)dr["TOTAL_FEES"]),
                                TOTAL_PERMIT = groupedData.Sum(dr => (Int32)dr["NoOfPermits"]),
                                TOTAL_APPLICATION = groupedData.Sum(dr => (Int32)dr["NoOfApplications"]),
                                Rows = groupedData.ToList()
                            };

            bool isCancelPermit = false;
            foreach (var group in groups)
            {
                var dataRow = dataTable.NewRow();
                isCancelPermit = StringUtil.equalsIgnoreCase((string)group.SUP_TYPE, ODOWConstants.PermitSupplementType.CANCEL_PERMIT); 
                dataRow["SUP_TYPE"] = ODOWConstants.PermitSuppType[(string)group.SUP_TYPE];
                foreach (var permitType in permits)
                {   
                    var permitDataRow = group.Rows.Where(dr => ((string)dr["PERMIT_TYPE"]) == permitType).FirstOrDefault<DataRow>();
                    dataRow[permitType + "_PERMIT"] =isCancelPermit? Convert.ToInt32(permitDataRow?["NOOFPERMITS"] ?? 0) * -1 : Convert.ToInt32(permitDataRow?["NOOFPERMITS"] ?? 0);
                    dataRow[permitType + "_APPLICATION"] = isCancelPermit ? Convert.ToDecimal(permitDataRow?["NOOFAPPLICATIONS"] ?? 0) * -1 : Convert.ToDecimal(permitDataRow?["NOOFAPPLICATIONS"] ?? 0);
                    dataRow[permitType + "_FEE"] = Convert.ToDecimal(permitDataRow?["TOTAL_FEES"] ?? 0) ;
                }
               
                dataRow["TOTAL_FEE"] = group.TOTAL_FEE;
                dataRow["TOTAL_PERMIT"] = isCancelPermit ? group.TOTAL_PERMIT * -1 : group.TOTAL_PERMIT;
                dataRow["TOTAL_APPLICATION"] = isCancelPermit ? group.TOTAL_APPLICATION * -1 : group.TOTAL_APPLICATION;

                dataTable.Rows.Add(dataRow);
            }

            // When transactionType holds a value, the pivot is returned as is, with no padding
            // rows and no re-sort.
            bool isTransactionTypeBlank = StringUtil.isNotBlank(transactionType);
            if (isTransactionTypeBlank)
            {
                return dataTable;
            }
            // All transaction codes from the "PMTTRNS" code table except the new-request type;
            // each one missing from the source data gets a zero row, so every transaction type
            // shows on the report.
            var all_trans = GenServiceFactory.getCodeTableService().getAllCodeTable("PMTTRNS");
            var all_rs = all_trans.Where(a => a.TableCode != ODOWConstants.PermitSupplementType.NEW_REQUEST).Select(x => x.TableCode).ToList();

            // Compares raw SUP_TYPE codes from the source table, not the display text stored in
            // the output rows.
            var transTypes = (from y in groupSet.Tables[0].AsEnumerable() select y.Field<string>("SUP_TYPE")).ToList();
            var missingTransType = all_rs.Except(transTypes).ToList();

            foreach (string tranTypes in missingTransType)
            {
                DataRow dataRow = dataTable.NewRow();
                // Padding rows store display text like the pivoted rows and set every numeric
                // column to zero, including all fee and count columns for each permit type.
                dataRow["SUP_TYPE"] = ODOWConstants.PermitSuppType[tranTypes];

                foreach (string permitType in permits)
                {
                    dataRow[permitType + "_PERMIT"] = 0;
                    dataRow[permitType + "_APPLICATION"] = 0;
                    dataRow[permitType + "_FEE"] = 0;
                }
                dataRow["TOTAL_FEE"] = 0;
                dataRow["TOTAL_PERMIT"] = 0;
                dataRow["TOTAL_APPLICATION"] = 0;
              
                dataTable.Rows.Add(dataRow);
            }
         
            // Re-sorts all rows, data and padding, by the description mapped from each row's
            // display text, falling back to the text itself when no mapping exists. Rows then
            // follow description order rather than raw code order, and CopyToDataTable yields a
            // new table.
            dataTable = dataTable.AsEnumerable().OrderBy(row => ODOWConstants.PermitSuppTypeDecription.ContainsKey(row.Field<string>("SUP_TYPE")) ? ODOWConstants.PermitSuppTypeDecription[row.Field<string>("SUP_TYPE")]
                : row.Field<string>("SUP_TYPE")).CopyToDataTable();
        
            return dataTable;
        }

        /// <summary>
        /// Builds the label/value pairs shown as the report's search criteria. Labels come from
        /// resources in langaugePref. A permitType of "ALL" (any case) is shown as given, and other
        /// codes as the upper-cased permit name. A blank transactionType is shown unchanged, and
        /// others by display name. Single quotes are removed from user, and both dates go through
        /// StringUtil.DateToString.
        /// </summary>
        private List<SearchParameter> getSearchParameterForProductionRevenueSummaryReport(string permitType, string transactionType, string officeId, string workGroup, string user,DateTime fromDate, DateTime toDate)
        {
            return new List<SearchParameter>() {
                            new SearchParameter(PermitGenUtil.Util.OdowUtil.getResource(OdowUtil.ResourceKeys.PERMIT_TYPE,langaugePref),
                                StringUtil.equalsIgnoreCase(permitType,"ALL") ? permitType : ODOWConstants.getPermitName[permitType].ToUpper()),
                            new SearchParameter(PermitGenUtil.Util.OdowUtil.getResource(OdowUtil.ResourceKeys.TRANSACTION_TYPE,langaugePref),StringUtil.isBlank(transactionType) ?transactionType : ODOWConstants.PermitSuppType[transactionType]),
                            new SearchParameter(PermitGenUtil.Util.OdowUtil.getResource(OdowUtil.ResourceKeys.OFFICE,langaugePref),officeId),
                            new SearchParameter(PermitGenUtil.Util.OdowUtil.getResource(OdowUtil.ResourceKeys.WORKGROUP,langaugePref),workGroup),
                            new SearchParameter(PermitGenUtil.Util.OdowUtil.getResource(OdowUtil.ResourceKeys.USER,langaugePref),user.Replace("'","")),
                            new SearchParameter(PermitGenUtil.Util.OdowUtil.getResource(OdowUtil.ResourceKeys.FROM_DATE,langaugePref),StringUtil.DateToString(fromDate)),
                            new SearchParameter(PermitGenUtil.Util.OdowUtil.getResource(OdowUtil.ResourceKeys.TO_DATE,langaugePref),StringUtil.DateToString(toDate))  };
        }

      
        #endregion
    }
}
