/*
 * Builds the Excel report definitions for permit reports: a column layout for the queue export, a
 * flag acronym legend (table plus header), the labelled search criteria for a queue export, and
 * the saved production revenue summary workbook. generateProductionRevenueSummaryReport drives the
 * only end-to-end flow shown. It resolves the output folder and file name, collects the search
 * criteria and loads the data set from the supplement DAO. It then fills a DataTable and column
 * groups for the report type and wraps them in a one-sheet workbook, which it saves. Localized
 * header and label texts come from resource lookups keyed by the shared langaugePref field.
 */
#region "Using"

using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using ExcelUtility.Excel;
using ExcelUtility.DataSet;
using ExcelUtility.UI;
using ExcelUtility.UI.Enums;
using ExcelUtility.UI.Interfaces;
using ExcelUtility.UI.Utility;
using ExcelUtility.Workbook;
using ExcelUtility.Workbook.Enums;
using GenUtil.Util;
using GenUtil.Util.OO;
using PermitDataLayer.Dao;
using PermitGenUtil.Util;

#endregion "Using"

namespace PermitServiceLayer.Util
{
    public partial class PermitReport
    {
        /// <summary>
        /// Returns fourteen column groups, each holding exactly one column, so every column has no
        /// shared group header above it. The position of each group in the list built at the end,
        /// not its variable name, fixes the column's place in the sheet. Header texts are resolved
        /// from resources in the current langaugePref each time this is called.
        /// </summary>
        private List<InputDataTableColumnGroup> getColumnHeadersForQueueExport()
        {
            List<InputDataTableColumnFilter> flagtagcoloumns = new List<InputDataTableColumnFilter>();


            // Every filter here pairs a data column key with a localized header and a fixed width;
            // settings not given keep the filter type's defaults.
            var colCode = new InputDataTableColumnFilter
            {
                ColumnKey = "TAG_CODE",
                HeaderText = OdowUtil.getResource(OdowUtil.ResourceKeys.Tags, langaugePref),
                ColumnWidth = 21,
            };


            var apptNo = new InputDataTableColumnFilter
            {
                ColumnKey = "APPLICATION_NBR",
                HeaderText = OdowUtil.getResource(OdowUtil.ResourceKeys.ApplicationNumber, langaugePref),
                ColumnWidth = 16,
            };


            // The account number is the only column here that sets a horizontal alignment, forcing
            // left alignment. The other columns keep the default.
            var accntNo = new InputDataTableColumnFilter
            {
                ColumnKey = "ACCOUNT_NBR",
                DataHAlignment = HorizontalAlignment.Left,
                HeaderText = OdowUtil.getResource(OdowUtil.ResourceKeys.AccountNo, langaugePref),
                ColumnWidth = 14,
            };


            // Submission date is typed Date, while the effective date and issue time below are
            // typed DateTime, so the two kinds are formatted differently in the sheet.
            var subDt = new InputDataTableColumnFilter
            {
                ColumnKey = "SUBMISSION_DATE",
                DataVAlignment = VerticalAlignment.Top,
                DataWrapText = true,
                Datatype = DataItemColumnDataType.Date,
                HeaderText = OdowUtil.getResource(OdowUtil.ResourceKeys.SubmissionDate, langaugePref),
                ColumnWidth = 21
            };


            var effctDt = new InputDataTableColumnFilter
            {
                ColumnKey = "PERMIT_EFF_DT",
                DataVAlignment = VerticalAlignment.Top,
                DataWrapText = true,
                Datatype = DataItemColumnDataType.DateTime,
                HeaderText = OdowUtil.getResource(OdowUtil.ResourceKeys.PermitEstiEffDate, langaugePref),
                ColumnWidth = 14
            };

            var permitName = new InputDataTableColumnFilter
            {
                ColumnKey = "PERMIT_NAME",
                DataVAlignment = VerticalAlignment.Top,
                DataWrapText = true,
                HeaderText = OdowUtil.getResource(OdowUtil.ResourceKeys.PermitName, langaugePref),
                ColumnWidth = 23
            };

            var loadDesc = new InputDataTableColumnFilter
            {
                ColumnKey = "LOAD_DESC",
                DataWrapText = true,
                DataVAlignment = VerticalAlignment.Top,
                HeaderText = OdowUtil.getResource(OdowUtil.ResourceKeys.Description, langaugePref),
                ColumnWidth = 23
            };

            var loadDim = new InputDataTableColumnFilter
            {
                ColumnKey = "LOAD_DIM",
                DataWrapText = true,
                DataVAlignment = VerticalAlignment.Top,
                HeaderText = OdowUtil.getResource(OdowUtil.ResourceKeys.ApplLoadDimesion, langaugePref),
                ColumnWidth = 23
            };

            var route = new InputDataTableColumnFilter
            {
                ColumnKey = "ROUTE",
                DataWrapText = true,
                DataVAlignment = VerticalAlignment.Top,
                HeaderText = OdowUtil.getResource(OdowUtil.ResourceKeys.Route, langaugePref),
                ColumnWidth = 25
            };

            var userId = new InputDataTableColumnFilter
            {
                ColumnKey = "CREATE_USERID",
                DataVAlignment = VerticalAlignment.Top,
                DataWrapText = true,
                HeaderText = OdowUtil.getResource(OdowUtil.ResourceKeys.ApplicationCreatedUserId, langaugePref),
                ColumnWidth = 18,
            };

            var permitIssueTs = new InputDataTableColumnFilter
            {
                ColumnKey = "PERMIT_ISSUE_TS",
                DataVAlignment = VerticalAlignment.Top,
                DataWrapText = true,
                Datatype = DataItemColumnDataType.DateTime,
                HeaderText = OdowUtil.getResource(OdowUtil.ResourceKeys.PermitIssueTime, langaugePref),
                ColumnWidth = 20
            };

            var permitNbr = new InputDataTableColumnFilter
            {
                ColumnKey = "PERMIT_NBR",
                DataVAlignment = VerticalAlignment.Top,
                DataWrapText = true,
                HeaderText = OdowUtil.getResource(OdowUtil.ResourceKeys.PermitNumber, langaugePref),
                ColumnWidth = 27
            };

            var permitStatus = new InputDataTableColumnFilter
            {
                ColumnKey = "PERMIT_STATUS",
                DataVAlignment = VerticalAlignment.Top,
                DataWrapText = true,
                HeaderText = OdowUtil.getResource(OdowUtil.ResourceKeys.PermitStatus, langaugePref),
                ColumnWidth = 19
            };

            //Adding coloumns to group
            var col1 = new InputDataTableColumnGroup
            {
                Columns = new List<InputDataTableColumnFilter> { colCode }
            };
            // Group variable numbers skip values; they carry no meaning.
            var col3 = new InputDataTableColumnGroup
            {
                Columns = new List<InputDataTableColumnFilter> { apptNo }
            };
            var col4 = new InputDataTableColumnGroup
            {
                Columns = new List<InputDataTableColumnFilter> { accntNo }
            };

            var col6 = new InputDataTableColumnGroup
            {
                Columns = new List<InputDataTableColumnFilter> { subDt }
            };
            var col7 = new InputDataTableColumnGroup
            {
                Columns = new List<InputDataTableColumnFilter> {effctDt}
            };

            var col13 = new InputDataTableColumnGroup
            {
                Columns = new List<InputDataTableColumnFilter> { permitName }
            };

            var col14 = new InputDataTableColumnGroup
            {
                Columns = new List<InputDataTableColumnFilter> { loadDesc }
            };
            var col15 = new InputDataTableColumnGroup
            {
                Columns = new List<InputDataTableColumnFilter> { loadDim }
            };
            var col16 = new InputDataTableColumnGroup
            {
                Columns = new List<InputDataTableColumnFilter> { route }
            };
            var col17 = new InputDataTableColumnGroup
            {
                Columns = new List<InputDataTableColumnFilter> { userId }
            };
            var col18 = new InputDataTableColumnGroup
            {
                Columns = new List<InputDataTableColumnFilter> { permitIssueTs }
            };
            var col19 = new InputDataTableColumnGroup
            {
                Columns = new List<InputDataTableColumnFilter> { permitNbr }
            };
            var col20 = new InputDataTableColumnGroup
            {
                Columns = new List<InputDataTableColumnFilter> { permitStatus }
            };

            // This group is created empty and its column list is assigned after the filter is
            // built, which gives the same result as the initializer form above.
            var col24 = new InputDataTableColumnGroup();
            var commentTxt = new InputDataTableColumnFilter
            {
                ColumnKey = "COMMENT_TXT",
                DataWrapText = true,
                DataVAlignment = VerticalAlignment.Top,
                HeaderText = OdowUtil.getResource(OdowUtil.ResourceKeys.Comment, langaugePref),
                ColumnWidth = 25
            };
            col24.Columns = new List<InputDataTableColumnFilter> { commentTxt };

            // This order is the left-to-right column order of the export: tags first, comment
            // last.
            var columnGroup = new List<InputDataTableColumnGroup>
            {

                    col1
                    , col3
                    , col4
                    , col6
                    , col7
                    , col13
                    , col14
                    , col15
                    , col16
                    , col17
                    , col18
                    , col19
                    , col20
                    , col24
            };

            return columnGroup;
        }

        /// <summary>
        /// Returns one group headed "ACRONYM DESCRIPTIONS" spanning two columns whose keys match
        /// the columns of the table from getFlagDescriptionDatatable. Unlike the queue export,
        /// these texts are fixed English literals rather than resource lookups. The flag column
        /// sets no width, so it uses the default.
        /// </summary>
        public List<InputDataTableColumnGroup> getFlagTagColumnGroupHeader()
        {
            var flagColumn = new InputDataTableColumnFilter
            {
                
                ColumnKey = "Flag_Tag",
                HeaderText = "Flag"
            };

            var flagName = new InputDataTableColumnFilter
            {

                ColumnKey = "Flag_Tag_Name",
                HeaderText = "Description",
                ColumnWidth = 20

            };

            var FlagColumnGroup = new List<InputDataTableColumnGroup>
            {
                new InputDataTableColumnGroup {HeaderText = "ACRONYM DESCRIPTIONS", Columns = new List<InputDataTableColumnFilter>
                {
                    flagColumn,flagName
                }}
            };

            return FlagColumnGroup;
        
        }

        /// <summary>
        /// Builds the legend table, named "getDsFlagDescription", with two string columns and four
        /// fixed rows added in the order IR, ML, PC, SL.
        /// </summary>
        public DataTable getFlagDescriptionDatatable()
        {
            var datatable1 = new DataTable("getDsFlagDescription")
            {
                Columns =
                {
                                    { "Flag_Tag", typeof(string) },
                                    { "Flag_Tag_Name", typeof(string) },
                                   
                }
            };
            // Rows appear in the order they are added here; the table has no primary key, so
            // adding a duplicate code would simply add a second row.
            AddFlagRow(datatable1, "IR", "ICE ROAD");
            AddFlagRow(datatable1, "ML", "MILITARY");
            AddFlagRow(datatable1, "PC", "POSTAL/ZIP CODE");
            AddFlagRow(datatable1, "SL", "SUPERLOAD");
            return datatable1;
        }
        /// <summary>
        /// Appends one row holding a code and its description. The target table must already
        /// contain columns named Flag_Tag and Flag_Tag_Name, otherwise the DataRow indexer throws
        /// an ArgumentException.
        /// </summary>
        public static void AddFlagRow(DataTable dataTable, string methodCode, string FlagTafDetails)
        {
            var newRow = dataTable.NewRow();
            newRow["Flag_Tag"] = methodCode;
            newRow["Flag_Tag_Name"] = FlagTafDetails;
            dataTable.Rows.Add(newRow);
        }

        /// <summary>
        /// SearchParameters for Queue Export Search Parameters
        /// </summary>
        private List<SearchParameter> getSearchParametersForQueueExport(string accNo, string cvor, string NSCNo, string legalName, string dbaName, string appNo, DateTime appSubmitFromDate, DateTime appSubmitToDate, string permitVCENbr, DateTime permitFromEffDate, DateTime permitToEffDate, string createUser, string userType, string srvcloc, string applStatus, string permitType, string WorkGroup, string PrimaryUser, string queuePriority, string queueType, string tagNames, string Approvalchk)
        {
            // Pairs each criterion's localized label with the value the user searched by, in the
            // order they are listed. Convert.ToString on a string returns the same string, null
            // included. userType is upper-cased before that call, so a null userType throws a
            // NullReferenceException here. The permit-number label carries permitVCENbr, and the
            // permit-name label carries permitType.
            var searchParameters = new List<SearchParameter>
            {
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.AccountNumber, langaugePref), Convert.ToString(accNo)),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.CVOR, langaugePref), Convert.ToString(cvor)),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.NSC, langaugePref), Convert.ToString(NSCNo)),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.LegalName, langaugePref), legalName),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.DBAName, langaugePref), dbaName),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.ApplicationNum, langaugePref), appNo),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.ApplSubmitFromDate, langaugePref), StringUtil.DateToString(appSubmitFromDate)),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.ApplsubmitToDate, langaugePref), StringUtil.DateToString(appSubmitToDate)),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.PermitNumber, langaugePref), permitVCENbr),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.EstiPermitEffestFromDate, langaugePref), StringUtil.DateToString(permitFromEffDate)),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.EstiPermitEffestToDate, langaugePref), StringUtil.DateToString(permitToEffDate)),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.ApplicationCreatedUser, langaugePref), createUser),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.UserType, langaugePref), Convert.ToString(userType.ToUpper())),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.ServiceLocation, langaugePref), srvcloc),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.AppStatus, langaugePref), applStatus),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.PermitName, langaugePref), permitType),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.Work_Group, langaugePref), WorkGroup),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.PrimaryUser, langaugePref), PrimaryUser),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.QueuePriority, langaugePref), queuePriority),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.QueueType, langaugePref), queueType),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.Tags, langaugePref), tagNames),
                new SearchParameter(OdowUtil.getResource(OdowUtil.ResourceKeys.Approved, langaugePref), Approvalchk)


            };
            return searchParameters;
        }

        /// <summary>
        /// Produces the report workbook and returns the full path of the saved file. Codes
        /// (officeId, workGroup) go to the DAO and workbook builder. The matching display texts
        /// (officeIdText, workGroupText) go only into the printed search criteria.
        /// </summary>
        public string generateProductionRevenueSummaryReport(string permitType, string transactionType, string officeId, string workGroup, string user, DateTime fromDate, DateTime toDate, string reportType,string workGroupText,string officeIdText)
        {
            logger.debug("Entering PermitReport.generateProductionRevenueSummaryReport()");
            string Excelfilepath;
            string ExcelFilePath;
            try
            {
                // Runs first because it creates the report folder if needed and fixes the file
                // path that SaveFile uses at the end.
                getExcelFilePathForPermitReports(out Excelfilepath, out ExcelFilePath, reportType);
                List<SearchParameter> searchParameters = getSearchParameterForProductionRevenueSummaryReport(permitType, transactionType, officeIdText, workGroupText, user, fromDate, toDate);
                // reportType is passed to the DAO as well as to the table and header builders, so
                // the data, its layout and the file name all follow the same report type.
                var ds = odowDaoFactory.getODSupplementDao().getDataforProductionRevenue_Summary(permitType, transactionType, officeId, workGroup, user, fromDate, toDate,reportType);
                var permitList = ODOWConstants.getPermitList();
                // The same permit list is passed to both the table filler and the header builder,
                // so the data columns and the header columns are derived from one list.
                var dt = fillDatableForProductionRevenueSummaryReport(ds, reportType, permitList, transactionType);
                var columnGroup = getColumnHeadersForProductionRevenueSummaryReport(reportType, permitList);
                // Builds the workbook with no group-by column. The data font is then set to bold
                // for the first column and the last two columns of the first table on the first
                // sheet. Those steps index Columns.Length - 2, so the layout must have at least
                // two columns; with exactly two, all three steps only touch those two.
                ExcelWorkBook excelWorkbook = getExcelWorkBookForProductionRevenueSummaryReport(permitType, transactionType, officeId, workGroup, user, fromDate, toDate, reportType, Excelfilepath, dt, columnGroup, string.Empty, searchParameters);
                ((IDataItemColumnUI)excelWorkbook[0][0].Columns[0]).DataFontStyle = FontStyle.Bold;
                ((IDataItemColumnUI)excelWorkbook[0][0].Columns[excelWorkbook[0][0].Columns.Length - 1]).DataFontStyle = FontStyle.Bold;
                ((IDataItemColumnUI)excelWorkbook[0][0].Columns[excelWorkbook[0][0].Columns.Length - 2]).DataFontStyle = FontStyle.Bold;
                // Saving happens only after styling, so the bold settings are written to the file.
                excelWorkbook.SaveFile(ExcelFilePath);
            }
            catch (Exception ex)
            {
                // Any failure above, including path, data, layout, styling or save, is logged as
                // fatal. It is then rethrown as a new Exception whose message carries the method
                // name and whose inner exception is the original.
                logger.fatal("Exception in PermitReport.generateProductionRevenueSummaryReport():" + ex);
                throw new Exception("Exception in PermitReport.generateProductionRevenueSummaryReport():" + ex.Message, ex);
            }
            logger.debug("Exiting PermitReport.generateProductionRevenueSummaryReport()");
            // Reached only on success, and the value is the file path built by
            // getExcelFilePathForPermitReports.
            return ExcelFilePath;
        }

        /// <summary>
        /// Sets two outputs: the report folder and the full file path. The report type picks the
        /// folder and file prefix, compared case-insensitively, so "prs" matches "PRS". "PRS" is
        /// the revenue summary, "PPS" the production summary and "PQ" the queue report, and any
        /// other value, including null or empty, falls through to the production detail report.
        /// </summary>
        private static void getExcelFilePathForPermitReports(out string excelFilePath, out string ExcelFilePath, string reportType)
        {
            // Read before the branches and used only at the end to add the user id to the file
            // name.
            var userInfo = UtilSettings.SessionContext;
            excelFilePath = string.Empty;
            ExcelFilePath = string.Empty;
            if (StringUtil.equalsIgnoreCase(reportType, "PRS"))
            {
                excelFilePath = ODOWConstants.ReportFolderPath.Permit.PermitProductionRevenueReportPath;
                // The timestamp is day-first with dots and stops at seconds, so two reports of the
                // same type started in the same second get the same base name before
                // getReportFileName adds to it.
                ExcelFilePath = excelFilePath + "PERMIT_PRODUCTION_REVENUE_SUMMARY_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            }
            else if (StringUtil.equalsIgnoreCase(reportType, "PPS"))
            {
                excelFilePath = ODOWConstants.ReportFolderPath.Permit.PermitProductionSummaryReportPath;
                ExcelFilePath = excelFilePath + "PERMIT_PRODUCTION_SUMMARY_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            }
            else if (StringUtil.equalsIgnoreCase(reportType, "PQ"))
            {
                excelFilePath = ODOWConstants.ReportFolderPath.Permit.PermitApplicationWorkflowQueueReportPath;
                ExcelFilePath = excelFilePath + "PERMIT_QUEUE_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            }
            else
            {
                excelFilePath = ODOWConstants.ReportFolderPath.Permit.PermitProductionDetailReportPath;
                ExcelFilePath = excelFilePath + "PERMIT_PRODUCTION_DETAIL_" + DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
            }
            // Creates the folder when missing so the later save has a place to write;
            // Directory.CreateDirectory also creates any missing parent folders.
            if (!Directory.Exists(excelFilePath))
            {
                Directory.CreateDirectory(excelFilePath);
            }
            // Adds the XLS suffix and the user id through AppUtil.getReportFileName. A user id
            // that is empty or only whitespace is passed as an empty string instead.
            ExcelFilePath = AppUtil.getReportFileName(ExcelFilePath, Constants.CredentialFileSuffix.XLS, StringUtil.isEmptyTrim(userInfo.UserId) ? string.Empty : userInfo.UserId);
        }

        /// <summary>
        /// Wraps the one data table in a new DataSet and describes a single worksheet for it, with
        /// headers, run time, search criteria and column layout. It then hands both to
        /// WorkBookUIUtility to build the workbook. Several parameters (permitType through toDate,
        /// excelFilePath) are accepted but not read in this method.
        /// </summary>
        private static ExcelWorkBook getExcelWorkBookForProductionRevenueSummaryReport(string permitType, string transactionType, string officeId, string workGroup, string user, DateTime fromDate, DateTime toDate, string reportType, string excelFilePath, DataTable dt, List<InputDataTableColumnGroup> columnGroup, string dataTablesGroupByColumn, List<SearchParameter> searchParameter)
        {
            // The formatter is passed to every ExcelWorkBook created by the factory lambda below.
            var dateFormater = new DateFormatter(true);
            string reportName = ODOWConstants.ReportType.getReportName[reportType];
            string sheetName = StringUtil.upperCase(reportName);
            // Only the revenue summary replaces the sheet name with a fixed title. The subheader
            // below still uses the upper-cased report name for every type.
            if (StringUtil.equalsIgnoreCase(reportType, "PRS"))
                sheetName = "PRODUCTION REVENUE SUMMARY";
            // A DataTable can belong to only one DataSet, so adding dt here throws an
            // ArgumentException if it is already part of another data set.
            var dataSet = new DataSet();
            dataSet.Tables.Add(dt);
            List<InputDataSetToWorkSheet> worksheet = new List<InputDataSetToWorkSheet>();
            // The table-name, column-group and group-by lists each hold one entry, describing the
            // one table added to dataSet. The table is referred to by dt.TableName, so that name
            // must be the one it carries inside dataSet.
            var workSheet = new InputDataSetToWorkSheet()
            {
                SearchParametersCellCount = 12,
                WorksheetName = sheetName,
                RunDate = DateTime.Now,
                MainHeader = Constants.ReportMainHeaderName,
                Subheader = StringUtil.upperCase(reportName),
                SearchParameteres = searchParameter,
                DataTableNames = new List<string> { dt.TableName },
                DataTableColumnGroups = new List<List<InputDataTableColumnGroup>>()
                {
                    columnGroup
                },
                DataTablesGroupByColumns = new List<string>() { dataTablesGroupByColumn }
            };
            worksheet.Add(workSheet);
            // The workbook is built through a factory that creates the ExcelWorkBook with the date
            // formatter and the sheet name chosen above.
            return WorkBookUIUtility.GetWorkBookUI(() => new ExcelWorkBook(dateFormater, sheetName), dataSet, worksheet);
        }
    }
}
