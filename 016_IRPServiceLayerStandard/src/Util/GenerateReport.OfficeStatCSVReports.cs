/*
 * Builds office transaction statistics CSV reports, one for supplement-type counts and one for
 * vehicle counts. Each method filters the location list down to the selected offices and queries
 * the vehicle supplement DAO for each office's counts per month or per week. It pivots those
 * counts into one row per type, with a column for each period and a Totals column. Each office's
 * comment, office and pivot tables go to generateCSVFile under one file path, followed by an
 * all-office summary built from a second DAO query. The methods return that path, or an empty
 * string when no office was selected or none had rows.
 */
using IRPDataLayer.Standard.Dao;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Interface;
using Utility.Standard.Dto.Enterprise;
using System.Data;
using System;
using System.Linq;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Util
{     
    public partial class GenerateReport
    {  
        /// <summary>
        /// This method generate Office Status Performance CSV Report For Supplemenmt count
        /// </summary>
        /// <param name="reportTypeParam"></param>
        /// <returns></returns>
        public String generateOffcStatPerfCSVReportForSupp(DateTime fromDate, DateTime toDate, String reportTypeParam, string officeId, string deliveryTyp, SessionContext context)
        {
            // Returns the path of a CSV with one section per selected office and a closing
            // all-office summary, or an empty string when no office is selected or none has rows.
            // A reportTypeParam of "M" labels periods by month and "W" labels them by week. Any
            // other value leaves the period table empty, so each office section has only the type
            // and Totals headers and a "Total Count" row of 0.
            logger.debug("Entering GenerateReport.generateOffcStatPerfCSVReportForSupp()");
            // The report folder and the merge folder are created below when absent. This happens
            // before the try block, so an I/O failure there reaches the caller without being
            // logged or wrapped.
            string httpCSVFolderPath = Constants.ReportFolderPath.IRP.OffcStatPerformanceCSVReport;
            string delimittedFilePath = Constants.IrpSettings.MergeFilePath;
            string mergeFileName = string.Empty;
            string mergeFileNameFullPath = string.Empty;
            // Two timestamps are taken, with DateTime.Now read separately for the date and the
            // time. The "HH" format is 24-hour, so a morning run and an evening run at the same
            // clock time produce different names. The result is then passed through
            // getReportFileName with the user id.
            if (StringUtil.equalsIgnoreCase(deliveryTyp, "C"))
            {
                mergeFileName = "Office_Status_Performance_Merged_By_SuppType" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".csv";
                mergeFileNameFullPath = httpCSVFolderPath + "Total_Office_Record_By_SuppType" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".csv";
                // getReportFileName receives the CSV suffix and the session's user id, or an empty
                // string when no session context is passed, and its result replaces the path built
                // on the line above.
                mergeFileNameFullPath = appUtil.getReportFileName(mergeFileNameFullPath, IFTAConstants.CredentialFileSuffix.CSV, context == null ? "" : context.getUserId());
            }
            // Directory.CreateDirectory also creates any missing parent folders; the Exists check
            // only skips the call when the folder is already there.
            if (!System.IO.Directory.Exists(httpCSVFolderPath))
            {
                System.IO.Directory.CreateDirectory(httpCSVFolderPath);
            }
            if (!System.IO.Directory.Exists(delimittedFilePath))
            {
                System.IO.Directory.CreateDirectory(delimittedFilePath);
            }
            List<string> totalCounts = new List<string>();
            int total = 0;
            try
            {
                Boolean isReportDataAvailable;
                List<CdLocationDto> lstcdLocationDto;
                List<CdLocationDto> lstfinalcdLocationDto = new List<CdLocationDto>();
                // The location list is fetched once and filtered in memory. An officeId of "O"
                // keeps every office whose OffType is "I" or "B", compared case-insensitively; any
                // other value keeps only offices whose LocId text equals officeId.
                lstcdLocationDto = _iCdLocationQueryService.getCdLocationDtoList("F");
                // officeId is compared to "O" case-sensitively with ==, unlike the
                // case-insensitive OffType and LocId comparisons, so "o" is treated as a location
                // id.
                if (officeId == "O")
                {
                    foreach (CdLocationDto row in lstcdLocationDto)
                    {
                        if (StringUtil.equalsIgnoreCase(row.OffType, "I") || StringUtil.equalsIgnoreCase(row.OffType, "B"))
                        {
                            lstfinalcdLocationDto.Add(row);
                        }
                    }
                }
                else
                {
                    foreach (CdLocationDto row in lstcdLocationDto)
                    {
                        if (StringUtil.equalsIgnoreCase(row.LocId.ToString(), officeId))
                        {
                            lstfinalcdLocationDto.Add(row);
                        }
                    }
                }

                // An empty selection skips every DAO call and file write, and the else branch at
                // the end returns an empty path.
                if (lstfinalcdLocationDto.Count > 0)
                {
                    // The flag starts false and becomes true once an office produces a section; it
                    // then decides between returning an empty path and writing the all-office
                    // summary.
                    isReportDataAvailable = false;
                    foreach (CdLocationDto office in lstfinalcdLocationDto)
                    {
                        List<DataTable> listTable = new List<DataTable>();
                        int iTotal = 0;
                        //Create dataset 
                        DataSet dsDataSet = new DataSet();
                        // A fresh DataSet is loaded from the report schema for each office, so its
                        // UserInfo, Comment and OfficeStatPerformance tables start empty and hold
                        // only this office's rows.
                        dsDataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                        total = total + 1;
                        DataTable dtUser = dsDataSet.Tables["UserInfo"];
                        DataTable dtComments = dsDataSet.Tables["Comment"];
                        DataTable datatableOfficeStatPerformance = dsDataSet.Tables["OfficeStatPerformance"];

                        // The DAO is queried per office with the date range, the report type and
                        // the office's LocId as text. An office with no rows is skipped through
                        // continue and contributes no section to the file.
                        DataSet dstable = _vehicleSupplementDao.getSuppTypeCountByMonth(fromDate, toDate, reportTypeParam, office.LocId.ToString());
                        if (dstable.Tables[0].Rows.Count == 0)
                        {
                            continue;
                        }
                        else
                        {
                            //Add row each on dataset
                            if (reportTypeParam == "M")
                            {
                                foreach (DataRow dr in dstable.Tables[0].Rows)
                                {
                                    DataRow row = datatableOfficeStatPerformance.NewRow();
                                    row["VehType"] = dr["VehType"];
                                    row["TotalCount"] = dr["TotalCount"];
                                    // The month label is the first three letters of getMonthDesc
                                    // for the month number, a dash and the last two digits of the
                                    // year. It must later parse with "MMM-yy" in the invariant
                                    // culture, so it needs an English abbreviation such as
                                    // "Mar-23" for month 3 of 2023; otherwise ParseExact throws
                                    // and the catch wraps the error.
                                    row["MonthName"] = appUtil.getMonthDesc(Convert.ToInt32(dr["MonthName"])).Substring(0, 3) + "-" + Convert.ToInt32(dr["year"]).ToString().Substring(2);
                                    datatableOfficeStatPerformance.Rows.Add(row);
                                }
                            }
                            else if (reportTypeParam == "W")
                            {
                                foreach (DataRow dr in dstable.Tables[0].Rows)
                                {
                                    DataRow row = datatableOfficeStatPerformance.NewRow();
                                    row["VehType"] = dr["VehType"];
                                    row["TotalCount"] = dr["TotalCount"];
                                    // The week label pads a one-digit week with "0", then adds "
                                    // Week " and the two-digit year. Week 5 of 2023 becomes "05
                                    // Week 23" and week 12 becomes "12 Week 23". Substring(2)
                                    // needs a year of at least three digits.
                                    row["MonthName"] = (dr["MonthName"].ToString().Length == 1 ? "0" : "") + dr["MonthName"].ToString() + " Week " + Convert.ToInt32(dr["year"]).ToString().Substring(2);
                                    datatableOfficeStatPerformance.Rows.Add(row);
                                }
                            }
                            // The date column is added to the Comment table that comes from the
                            // schema. A table can take this column only once, and the per-office
                            // DataSet reload keeps a second office from throwing
                            // DuplicateNameException here.
                            dtComments.Columns.Add("date");
                            DataRow dr1 = dtComments.NewRow();
                            dr1["Comment"] = ",IRP OFFICE TRANSACTION STATISTICS (Supplement types)";
                            dr1["date"] = ",,,     Date: " + StringUtil.DateToString(System.DateTime.Today);
                            dtComments.Rows.Add(dr1);
                            DataRow drUser = dtUser.NewRow();
                            // The UserInfo schema columns are reused as labels: "PhoneNo."
                            // receives the office name and "UserName" receives the location id.
                            drUser["PhoneNo."] = office.LocName;
                            drUser["UserName"] = office.LocId.ToString();
                            dtUser.Rows.Add(drUser);
                            // The order of the tables in listTable is the order of the sections in
                            // the CSV: the comment line, the office line, then the pivot table
                            // added further down.
                            listTable.Add(dtComments);
                            listTable.Add(dtUser);

                            //To display the result
                            var resultTable = new DataTable();
                            var firstCol = new DataColumn();
                            resultTable.Columns.Add("SuppType");
                            // Making SuppType the primary key lets Rows.Find locate an existing
                            // type's row later, and it keeps each type to exactly one row.
                            resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["SuppType"] };

                            // sorting by year and month is not working due to thread culture settings.
                            var columnNames = datatableOfficeStatPerformance.AsEnumerable()
                              .Select(row =>
                              {
                                  // Each label is parsed back into numbers so the columns sort by
                                  // date rather than as text. "05 Week 23" splits on spaces into
                                  // week 5 and year 23, and "Mar-23" parses with "MMM-yy" into
                                  // month 3 and year 2023. A null label would throw at Contains.
                                  string val = row.Field<string>("MonthName")?.Trim();
                                  int month = 0,year = 0;

                                  if (val.Contains("Week"))
                                  {
                                      var part = val.Split(' ');
                                      month = int.Parse(part[0]);
                                      year = int.Parse(part.Last());
                                  }
                                  else
                                  {
                                      DateTime date = DateTime.ParseExact(val, "MMM-yy", System.Globalization.CultureInfo.InvariantCulture);
                                      month = date.Month;
                                      year = date.Year;
                                  }

                                  return new
                                  {
                                      MonthName = val,
                                      Year = year,
                                      Month = month
                                  };

                              })
                              .OrderBy(x => x.Year)
                              .ThenBy(x => x.Month)
                              .Select(x => x.MonthName)
                              .Distinct()
                              .ToList();

                            // Sorting happens before Distinct, and Distinct keeps the first
                            // occurrences in the order of the sequence, so each label becomes one
                            // column in year-then-period order. "Totals" is then appended after
                            // all the period columns.
                            foreach (var name in columnNames)
                            {
                                resultTable.Columns.Add(name);
                            }

                            var firstClo = new DataColumn();

                            resultTable.Columns.Add("Totals");
                            Dictionary<string, int> dicTotal = new Dictionary<string, int>();
                            // Each source row either creates the row for its type or updates the
                            // type's existing row. A new row gets the count in its period column
                            // and "0" in every other column, Totals included. An existing row gets
                            // the count written into its period cell, and the count is added to
                            // the type's running sum in dicTotal. For example, (A, Jan-23, 4), (A,
                            // Feb-23, 6) and (B, Feb-23, 2) give A = 4, 6 and B = 0, 2, with
                            // dicTotal holding A = 10 and B = 2.
                            foreach (DataRow row in datatableOfficeStatPerformance.Rows)
                            {
                                DataRow addrow = resultTable.NewRow();
                                // "vehType" resolves to the "VehType" column because DataRow
                                // lookup by column name falls back to a case-insensitive match
                                // when there is no exact one.
                                if (dicTotal.Any(a => a.Key.Equals(row["vehType"].ToString())))
                                {
                                    dicTotal[row["vehType"].ToString()] += StringUtil.ConvertToInt(row["TotalCount"].ToString());
                                    foreach (DataColumn column in resultTable.Columns)
                                    {
                                        if (column.ColumnName != "SuppType")
                                        {
                                            if (row["MonthName"].ToString().Equals(column.ColumnName))
                                            {
                                                // Rows.Find searches on the SuppType primary key;
                                                // because the type is already in dicTotal, its row
                                                // exists and the index points at it.
                                                int index = resultTable.Rows.IndexOf(resultTable.Rows.Find(row["vehType"].ToString()));
                                                DataRow chkrow = resultTable.Rows[index];
                                                chkrow[column.ColumnName] = row["TotalCount"].ToString();
                                            }
                                            else
                                            {
                                                addrow[column.ColumnName] = "0";
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    // Only this first-seen branch adds the new row to the table
                                    // and stores the type's first count in dicTotal.
                                    addrow["SuppType"] = row["vehType"];
                                    foreach (DataColumn column in resultTable.Columns)
                                    {
                                        if (column.ColumnName != "SuppType")
                                        {
                                            if (row["MonthName"].ToString().Equals(column.ColumnName))
                                            {
                                                addrow[column.ColumnName] = row["TotalCount"].ToString();
                                            }
                                            else
                                            {
                                                addrow[column.ColumnName] = "0";
                                            }
                                        }
                                    }
                                    resultTable.Rows.Add(addrow);
                                    dicTotal.Add(row["vehType"].ToString(), StringUtil.ConvertToInt(row["TotalCount"].ToString()));
                                }
                            }

                            // The second pass copies each type's summed count into its Totals
                            // cell, replacing the "0" placeholder, and adds it to the grand total.
                            // With the example above, A gets 10, B gets 2 and iTotal becomes 12.
                            foreach (DataRow row in resultTable.Rows)
                            {
                                if (dicTotal.Any(a => a.Key.Equals(row["SuppType"].ToString())))
                                {
                                    row["Totals"] = dicTotal[row["SuppType"].ToString()];
                                    iTotal += StringUtil.ConvertToInt(dicTotal[row["SuppType"].ToString()]);
                                }
                            }
                            // The closing "Total Count" row fills only the type and Totals cells,
                            // so its period cells stay DBNull. Its key must not equal an existing
                            // type name, or the primary key rejects the Add.
                            DataRow row1 = resultTable.NewRow();
                            row1["SuppType"] = "Total Count";
                            row1["Totals"] = iTotal.ToString();
                            resultTable.Rows.Add(row1);
                            listTable.Add(resultTable);
                            if (listTable.Count > 0)
                            {
                                isReportDataAvailable = true;
                            }
                            // Every office section is passed to generateCSVFile with the same path
                            // and true as the third argument, and the summary at the end uses the
                            // same path and argument.
                            generateCSVFile(listTable, mergeFileNameFullPath, true);
                        }
                    }

                    // This is reached with the flag assigned, because it is set to false before
                    // the loop. If no office matched at all, the whole block is skipped and an
                    // empty path is returned.
                    if (!isReportDataAvailable)
                    {
                        mergeFileNameFullPath = "";
                    }
                    else
                    {
                        // The summary gets its own DataSet from the schema, so its Comment table
                        // can take the date column without clashing with any office's table.
                        List<DataTable> listTotalCount = new List<DataTable>();
                        DataSet dsTotalCount = new DataSet();
                        dsTotalCount.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                        DataTable datatableCommentB = dsTotalCount.Tables["Comment"];
                        DataTable datatableUserB = dsTotalCount.Tables["UserInfo"];
                        // Only the date range is passed here, so the summary figures do not depend
                        // on the office selection or the report type.
                        DataSet totalCountDataset = _vehicleSupplementDao.getTotalSuppTypesCount(fromDate, toDate);
                        //Create a new dataset to Merge Total Count combine all office data                                 
                        DataTable datatableB = new DataTable();
                        int iTotal = 0;

                        datatableCommentB.Columns.Add("date");
                        DataRow drComments = datatableCommentB.NewRow();
                        drComments["Comment"] = ",IRP OFFICE TRANSACTION STATISTICS (Supplement types)";
                        drComments["date"] = ",,,     Date: " + StringUtil.DateToString(System.DateTime.Today);
                        datatableCommentB.Rows.Add(drComments);
                        DataRow drUserB = datatableUserB.NewRow();
                        // Only "UserName" is set, to "Total of All Offices", so the office-name
                        // cell of this line stays empty.
                        drUserB["UserName"] = "Total of All Offices";
                        datatableUserB.Rows.Add(drUserB);
                        datatableB.Columns.Add("Supp. Type");
                        datatableB.Columns.Add("Count");

                        // Each summary row copies the type and count, and iTotal adds the count
                        // through StringUtil.ConvertToInt; a final "Totals" row carries that sum.
                        foreach (DataRow row in totalCountDataset.Tables[0].Rows)
                        {
                            DataRow datarowTotalCount = datatableB.NewRow();
                            datarowTotalCount["Supp. Type"] = row["VehType"];
                            datarowTotalCount["Count"] = row["TotalCount"];
                            iTotal = iTotal + StringUtil.ConvertToInt(row["TotalCount"].ToString());
                            datatableB.Rows.Add(datarowTotalCount);
                        }
                        //Adding row for totals
                        DataRow drTotalRow = datatableB.NewRow();
                        drTotalRow["Supp. Type"] = "Totals";
                        drTotalRow["Count"] = iTotal.ToString();
                        datatableB.Rows.Add(drTotalRow);
                        listTotalCount.Add(datatableCommentB);
                        listTotalCount.Add(datatableUserB);
                        listTotalCount.Add(datatableB);
                        generateCSVFile(listTotalCount, mergeFileNameFullPath, true);
                    }
                }
                else
                {
                    mergeFileNameFullPath = "";
                }
            }
            catch (Exception e)
            {
                // The full exception text is logged at fatal level. A new Exception is then thrown
                // with the method name and message and with the original as its inner exception,
                // which keeps the original stack trace.
                logger.fatal("Exception in GenerateReport.generateOffcStatPerfCSVReportForSupp():" + e);
                throw new Exception("Exception in GenerateReport.generateOffcStatPerfCSVReportForSupp():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.generateOffcStatPerfCSVReportForSupp()");
            return mergeFileNameFullPath;
        }

        #region "Generate Office status performance report "     
        /// <summary>
        /// This method generate Office Status Performance CSV Report of vehicle counts 
        /// </summary>
        /// <param name="reportTypeParam"></param>
        /// <returns></returns>
        public String generateCSVOffcStatForVehicleCount(DateTime fromDate, DateTime toDate, String reportTypeParam, string officeId, string deliveryTyp, SessionContext context)
        {
            // Follows the same flow as the supplement report, but with vehicle counts per vehicle
            // type from getVehicleCountByMonth and getTotalVehicleCount. Here the file name is
            // built on every call whatever deliveryTyp holds, and this method creates no folder.
            logger.debug("Entering GenerateReport.generateCSVOffcStatForVehicleCount()");
            string httpCSVFolderPath = Constants.ReportFolderPath.IRP.OffcStatPerformanceCSVReport;
            string mergeFileNameFullPath = "";
            // The name is built without an extension; getReportFileName applies the CSV suffix and
            // the user id.
            mergeFileNameFullPath = httpCSVFolderPath + "Office_Status_Performance__" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss");
            mergeFileNameFullPath = appUtil.getReportFileName(mergeFileNameFullPath, IFTAConstants.CredentialFileSuffix.CSV, context == null ? "" : context.getUserId());
            try
            {
                Boolean isReportDataAvailable;
                List<CdLocationDto> lstcdLocationDto;
                List<CdLocationDto> lstfinalcdLocationDto = new List<CdLocationDto>();
                lstcdLocationDto = _iCdLocationQueryService.getCdLocationDtoList("F");
                // Office selection matches the supplement report. "O", compared with ==, picks
                // offices of type "I" or "B"; anything else is matched case-insensitively against
                // the LocId text.
                if (officeId == "O")
                {
                    foreach (CdLocationDto row in lstcdLocationDto)
                    {
                        if (StringUtil.equalsIgnoreCase(row.OffType, "I") || StringUtil.equalsIgnoreCase(row.OffType, "B"))
                        {
                            lstfinalcdLocationDto.Add(row);
                        }
                    }
                }
                else
                {
                    foreach (CdLocationDto row in lstcdLocationDto)
                    {
                        if (StringUtil.equalsIgnoreCase(row.LocId.ToString(), officeId))
                        {
                            lstfinalcdLocationDto.Add(row);
                        }
                    }
                }

                if (lstfinalcdLocationDto.Count > 0)
                {
                    isReportDataAvailable = false;
                    foreach (CdLocationDto office in lstfinalcdLocationDto)
                    {
                        //Create dataset 
                        int iTotal = 0;
                        DataSet dsDataSet = new DataSet();
                        // Reloading the schema for each office gives every office empty tables,
                        // which also lets the "date" column be added to the Comment table once per
                        // office.
                        dsDataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                        DataTable dtUser = dsDataSet.Tables["UserInfo"];
                        DataTable dtComments = dsDataSet.Tables["Comment"];
                        DataTable datatableOfficeStatPerformance = dsDataSet.Tables["OfficeStatPerformance"];

                        //Appending required Columns to the dataset
                        DataSet dstable = _vehicleSupplementDao.getVehicleCountByMonth(fromDate, toDate, reportTypeParam, office.LocId.ToString());
                        // Offices with no vehicle rows are skipped and leave no section in the
                        // file.
                        if (dstable.Tables[0].Rows.Count == 0)
                        {
                            continue;
                        }

                        else
                        {
                            // The comment and office lines are filled before the period rows here,
                            // but the tables go into the list in the same order as in the
                            // supplement report, so the sections print alike.
                            dtComments.Columns.Add("date");
                            DataRow dr1 = dtComments.NewRow();
                            dr1["Comment"] = ",IRP OFFICE TRANSACTION STATISTICS (Vehicle Count)";
                            dr1["date"] = ",,,     Date: " + StringUtil.DateToString(System.DateTime.Today);
                            dtComments.Rows.Add(dr1);
                            DataRow drUser = dtUser.NewRow();
                            drUser["PhoneNo."] = office.LocName;
                            drUser["UserName"] = office.LocId.ToString();
                            dtUser.Rows.Add(drUser);

                            //Add row each on dataset
                            if (reportTypeParam == "M")
                            {
                                foreach (DataRow dr in dstable.Tables[0].Rows)
                                {
                                    DataRow row = datatableOfficeStatPerformance.NewRow();
                                    row["VehType"] = dr["VehType"];
                                    row["TotalCount"] = dr["TotalCount"];
                                    // Labels follow the same formats, "Mar-23" for months and "05
                                    // Week 23" for weeks, and must parse back in the sorting step
                                    // below.
                                    row["MonthName"] = appUtil.getMonthDesc(Convert.ToInt32(dr["MonthName"])).Substring(0, 3) + "-" + Convert.ToInt32(dr["year"]).ToString().Substring(2);
                                    datatableOfficeStatPerformance.Rows.Add(row);
                                }
                            }
                            else if (reportTypeParam == "W")
                            {
                                foreach (DataRow dr in dstable.Tables[0].Rows)
                                {
                                    DataRow row = datatableOfficeStatPerformance.NewRow();
                                    row["VehType"] = dr["VehType"];
                                    row["TotalCount"] = dr["TotalCount"];
                                    row["MonthName"] = (dr["MonthName"].ToString().Length == 1 ? "0" : "") + dr["MonthName"].ToString() + " Week " + Convert.ToInt32(dr["year"]).ToString().Substring(2);
                                    datatableOfficeStatPerformance.Rows.Add(row);
                                }
                            }

                            DataTable dt = dstable.Tables[0];
                            List<DataTable> tables = new List<DataTable>();
                            //The order set in here is the exact order how the .CSV report will look like
                            tables.Add(dtComments);
                            tables.Add(dtUser);
                            //To render the report in seperate tables.
                            DataTable resultTable = new DataTable();
                            var firstColumn = new DataColumn();
                            resultTable.Columns.Add("vehType");
                            // The vehType key lets Rows.Find locate an already-seen type's row.
                            // The checks below compare column names to "vehType" exactly, so the
                            // key column must keep this spelling.
                            resultTable.PrimaryKey = new DataColumn[] { resultTable.Columns["vehType"] };

                            // sorting by year and month is not working due to thread culture settings.
                            var columnNames = datatableOfficeStatPerformance.AsEnumerable()
                              .Select(row =>
                              {
                                  // Week labels yield a two-digit year and month labels a
                                  // four-digit one. Every label in a call comes from the one
                                  // reportTypeParam branch, so the ordering stays consistent.
                                  string val = row.Field<string>("MonthName")?.Trim();
                                  int month = 0, year = 0;

                                  if (val.Contains("Week"))
                                  {
                                      var part = val.Split(' ');
                                      month = int.Parse(part[0]);
                                      year = int.Parse(part.Last());
                                  }
                                  else
                                  {
                                      DateTime date = DateTime.ParseExact(val, "MMM-yy", System.Globalization.CultureInfo.InvariantCulture);
                                      month = date.Month;
                                      year = date.Year;
                                  }

                                  return new
                                  {
                                      MonthName = val,
                                      Year = year,
                                      Month = month
                                  };

                              })
                              .OrderBy(x => x.Year)
                              .ThenBy(x => x.Month)
                              .Select(x => x.MonthName)
                              .Distinct()
                              .ToList();

                            foreach (var name in columnNames)
                            {
                                resultTable.Columns.Add(name);
                            }

                            var firstClo = new DataColumn();

                            resultTable.Columns.Add("Totals");
                            Dictionary<string, int> dicTotal = new Dictionary<string, int>();
                            // This pivot works as in the supplement report. The first row of each
                            // vehicle type creates its table row with zeros elsewhere. Later rows
                            // of that type fill their period cell in the row found by key and add
                            // to the type's sum in dicTotal.
                            foreach (DataRow row in datatableOfficeStatPerformance.Rows)
                            {
                                DataRow addrow = resultTable.NewRow();
                                if (dicTotal.Any(a => a.Key.Equals(row["vehType"].ToString())))
                                {
                                    dicTotal[row["vehType"].ToString()] += StringUtil.ConvertToInt(row["TotalCount"].ToString());
                                    foreach (DataColumn column in resultTable.Columns)
                                    {
                                        if (column.ColumnName != "vehType")
                                        {
                                            if (row["MonthName"].ToString().Equals(column.ColumnName))
                                            {
                                                int index = resultTable.Rows.IndexOf(resultTable.Rows.Find(row["vehType"].ToString()));
                                                DataRow chkrow = resultTable.Rows[index];
                                                chkrow[column.ColumnName] = row["TotalCount"].ToString();


                                            }
                                            else
                                            {
                                                addrow[column.ColumnName] = "0";
                                            }
                                        }
                                    }

                                }
                                else
                                {
                                    addrow["vehType"] = row["vehType"];
                                    foreach (DataColumn column in resultTable.Columns)
                                    {
                                        if (column.ColumnName != "vehType")
                                        {
                                            if (row["MonthName"].ToString().Equals(column.ColumnName))
                                            {
                                                addrow[column.ColumnName] = row["TotalCount"].ToString();
                                            }
                                            else
                                            {
                                                addrow[column.ColumnName] = "0";
                                            }
                                        }
                                    }
                                    resultTable.Rows.Add(addrow);
                                    dicTotal.Add(row["vehType"].ToString(), StringUtil.ConvertToInt(row["TotalCount"].ToString()));
                                }
                            }


                            // Each type's sum replaces its "0" Totals placeholder, and iTotal adds
                            // the sums up for the closing "Total Count" row.
                            foreach (DataRow row in resultTable.Rows)
                            {
                                if (dicTotal.Any(a => a.Key.Equals(row["vehType"].ToString())))
                                {
                                    row["Totals"] = dicTotal[row["vehType"].ToString()];
                                    iTotal += StringUtil.ConvertToInt(dicTotal[row["vehType"].ToString()]);
                                }
                            }
                            DataRow row1 = resultTable.NewRow();
                            row1["vehType"] = "Total Count";
                            row1["Totals"] = iTotal.ToString();
                            resultTable.Rows.Add(row1);
                            tables.Add(resultTable);
                            if (tables.Count > 0)
                            {
                                isReportDataAvailable = true;
                            }
                            // Each office's three tables go to generateCSVFile with the shared
                            // path and true, as in the supplement report.
                            generateCSVFile(tables, mergeFileNameFullPath, true);
                        }
                    }

                    // An empty path is returned when every selected office was skipped for lack of
                    // rows.
                    if (!isReportDataAvailable)
                    {
                        mergeFileNameFullPath = "";
                    }
                    else
                    {
                        List<DataTable> listTotalCount = new List<DataTable>();
                        DataSet dsTotalCount = new DataSet();
                        dsTotalCount.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                        DataTable datatableCommentB = dsTotalCount.Tables["Comment"];
                        DataTable datatableUserB = dsTotalCount.Tables["UserInfo"];
                        // Only dates are passed, so the all-office vehicle totals ignore the
                        // office filter and the report type.
                        DataSet totalCountDataset = _vehicleSupplementDao.getTotalVehicleCount(fromDate, toDate);
                        //Create a new dataset to Merge Total Count combine all office data                                 
                        DataTable datatableB = new DataTable();
                        int iTotal = 0;

                        datatableCommentB.Columns.Add("date");
                        DataRow drComments = datatableCommentB.NewRow();
                        drComments["Comment"] = ",IRP OFFICE TRANSACTION STATISTICS (Vehicle Count)";
                        drComments["date"] = ",,,     Date: " + StringUtil.DateToString(System.DateTime.Today);
                        datatableCommentB.Rows.Add(drComments);
                        DataRow drUserB = datatableUserB.NewRow();
                        drUserB["UserName"] = "Total of All Offices";
                        datatableUserB.Rows.Add(drUserB);
                        datatableB.Columns.Add("Vehicle Type");
                        datatableB.Columns.Add("Count");

                        // Summary rows copy the type and count, and iTotal sums the counts,
                        // converted by StringUtil.ConvertToInt, for the final "Totals" row.
                        foreach (DataRow row in totalCountDataset.Tables[0].Rows)
                        {
                            DataRow datarowTotalCount = datatableB.NewRow();
                            datarowTotalCount["Vehicle Type"] = row["VehType"];
                            datarowTotalCount["Count"] = row["TotalCount"];
                            iTotal = iTotal + StringUtil.ConvertToInt(row["TotalCount"].ToString());
                            datatableB.Rows.Add(datarowTotalCount);
                        }
                        //Adding row for totals
                        DataRow drTotalRow = datatableB.NewRow();
                        drTotalRow["Vehicle Type"] = "Totals";
                        drTotalRow["Count"] = iTotal.ToString();
                        datatableB.Rows.Add(drTotalRow);
                        listTotalCount.Add(datatableCommentB);
                        listTotalCount.Add(datatableUserB);
                        listTotalCount.Add(datatableB);
                        generateCSVFile(listTotalCount, mergeFileNameFullPath, true);
                    }

                }
                else
                {
                    // No office passed the filter, so neither DAO is called and no file is
                    // written.
                    mergeFileNameFullPath = "";
                }

            }
            catch (Exception e)
            {
                // The error is logged, then rethrown wrapped with the original as inner exception;
                // the empty-result paths above return without throwing.
                logger.fatal("Exception in GenerateReport.generateCSVOffcStatForVehicleCount():" + e);
                throw new Exception("Exception in GenerateReport.generateCSVOffcStatForVehicleCount():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.generateCSVOffcStatForVehicleCount()");
            return mergeFileNameFullPath;
        }

        #endregion "Generate Office status performance report "
    }
}
