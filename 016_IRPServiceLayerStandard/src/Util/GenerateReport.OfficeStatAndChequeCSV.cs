/*
 * Builds two CSV reports from schema-based DataSets and returns the path each report was written
 * to. The office statistics report selects offices from the location list and fetches each
 * office's supplement counts by vehicle type and month. It pivots those counts into one row per
 * vehicle type with one column per month, then passes a comment table, a header table and the
 * pivot table to generateCSVFile for every office that has data. The cheque notification report
 * copies notification rows into display-named columns under a title row. Both methods log on entry
 * and on normal exit, and rethrow any failure wrapped with the method name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using Newtonsoft.Json.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns the report path, or an empty string when the delivery type is not "C", no office
        /// matches officeId, or no matching office has supplement rows in the date range.
        /// </summary>
        public String generateCSVOffcStatForSuppByUser(DateTime fromDate, DateTime toDate,string officeId,string deliveryTyp, SessionContext context)
        {            
            logger.debug("Entering GenerateReport.generateCSVOffcStatForSuppByUser()");            
            String physicalPathReports = Constants.ReportFolderPath.IRP.OffcStatPerformanceCSVReport;
            String physicalPathMerge = Constants.IrpSettings.MergeFilePath; 
            String fileName = string.Empty;
            String zipFileName = string.Empty;
            // The report path is built only for delivery type "C" (any case). For any other type
            // zipFileName stays empty, and that empty name is still what generateCSVFile receives
            // later.
            if (StringUtil.equalsIgnoreCase(deliveryTyp,"C"))
            {
                fileName = "Office_Status_Performance_Merged_By_SuppType_User" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmss") + ".csv";
                zipFileName = physicalPathReports + "Total_Office_Record_By_SuppType_User" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmss") + ".csv";
                zipFileName = appUtil.getReportFileName(zipFileName,IFTAConstants.CredentialFileSuffix.CSV, context == null ? "" : context.getUserId());
            }

            // Both folders are created up front so that later writes do not fail on a missing
            // directory; CreateDirectory also builds any missing parent folders.
            if (!Directory.Exists(physicalPathReports))
            {
                System.IO.Directory.CreateDirectory(physicalPathReports);
            }
            if (!Directory.Exists(physicalPathMerge))
            {
                System.IO.Directory.CreateDirectory(physicalPathMerge);
            }

            List<string> supplementsWithoutUser = new List<string>();
            int totalOffRecCnt = 0;
            try
            {
                List<CdLocationDto> locDtoList = new List<CdLocationDto>();
                List<CdLocationDto> totLocDtoList = _iCdLocationQueryService.getCdLocationDtoList("F");
                // "O" is an exact, case-sensitive match and selects every office whose OffType is
                // "I" or "B". Any other value is treated as a single location id and compared
                // case-insensitively against each LocId.
                if (officeId == "O")
                {
                    foreach (CdLocationDto locDto in totLocDtoList)
                    {
                        if (StringUtil.equalsIgnoreCase(locDto.OffType, "I") || StringUtil.equalsIgnoreCase(locDto.OffType, "B"))
                        {
                            locDtoList.Add(locDto);
                        }
                    }
                }
                else
                {
                    foreach (CdLocationDto locDto in totLocDtoList)
                    {
                        if (StringUtil.equalsIgnoreCase(locDto.LocId.ToString(), officeId))
                        {
                            locDtoList.Add(locDto);
                        }
                    }
                }

                // When no office matched, the method returns an empty string and writes nothing.
                if (locDtoList.Count == 0)
                {
                    zipFileName = "";
                }
                if (locDtoList.Count > 0)
                {
                    // Set once any office produces output, so the method can tell "nothing
                    // written" apart from "something written".
                    var tissueAdded = false;
                    foreach (CdLocationDto locDto in locDtoList)
                    {
                        List<DataTable> listDtblReportTable = new List<DataTable>();
                        DataSet dsReport = new DataSet();
                        // The schema is reloaded for every office so each one starts with empty
                        // tables. Reusing them would pile up rows from earlier offices and make
                        // the Columns.Add("date") call below throw on a duplicate column name.
                        dsReport.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                        totalOffRecCnt++;

                        //Comment Section
                        DataTable dtblComment = dsReport.Tables["Comment"];

                        //ReportInfo Section
                        DataTable dtblReportInfo = dsReport.Tables["ReportInfo"];

                        //OfficeStatPerformance Section
                        DataTable dtblOfcStatPerformance = dsReport.Tables["OfficeStatPerformance"];

                        // Get the supplements                
                        var dsSupplements = _vehicleSupplementDao.getSuppTypeCountByUser(fromDate, toDate, locDto.LocId.ToString());

                        // An office with no supplement rows in the range is skipped and adds
                        // nothing to the file.
                        if (dsSupplements.Tables[0].Rows.Count == 0)
                        {
                            continue;
                        }
                        else
                        {
                            // The raw rows are first copied into the schema's
                            // OfficeStatPerformance table, which the pivot below reads from.
                            foreach (DataRow dr in dsSupplements.Tables[0].Rows)
                            {
                                DataRow daDataRow = dtblOfcStatPerformance.NewRow();
                                daDataRow["VehType"] = dr["VehType"];
                                daDataRow["TotalCount"] = dr["TotalCount"];
                                daDataRow["MonthName"] = dr["MonthName"];
                                dtblOfcStatPerformance.Rows.Add(daDataRow);
                            }                            

                            //ADD Comment Records
                            dtblComment.Columns.Add("date");
                            DataRow drcom = dtblComment.NewRow();
                            // The leading commas in the title and the ",,," before the date push
                            // these texts into later cells once the row is written as
                            // comma-separated text.
                            drcom["Comment"] = ",IRP OFFICE TRANSACTION STATISTICS (By User & office – Supplement type Count)";
                            drcom["date"] = ",,,     Date:" + StringUtil.DateToString(DateTime.Today);
                            dtblComment.Rows.Add(drcom);
                            listDtblReportTable.Add(dtblComment);

                            //ADD Report Info Records
                            DataRow drReportInfo = dtblReportInfo.NewRow();
                            // The header table gets two rows: the date range first, then the
                            // office id and office name.
                            drReportInfo["Header1"] = "Start Date:" + StringUtil.DateToString(fromDate);
                            drReportInfo["Header2"] = "End Date:" + StringUtil.DateToString(toDate);
                            dtblReportInfo.Rows.Add(drReportInfo);
                            DataRow drofice = dtblReportInfo.NewRow();
                            drofice["Header1"] = locDto.LocId.ToString();
                            drofice["Header2"] = locDto.LocName;
                            dtblReportInfo.Rows.Add(drofice);
                            listDtblReportTable.Add(dtblReportInfo);
                                                        
                            //ADD Office Stat Performance Records
                            DataTable dtblOfcStatPerfTmp = new DataTable();
                            DataColumn dtColumn = new DataColumn();

                            dtblOfcStatPerfTmp.Columns.Add("User");
                            // Making "User" the primary key lets Rows.Find look up an existing
                            // vehicle-type row by its name. The "User" column actually holds the
                            // VehType value.
                            dtblOfcStatPerfTmp.PrimaryKey = new DataColumn[] { dtblOfcStatPerfTmp.Columns["User"] };

                            // Each distinct MonthName becomes one column, in the order it first
                            // appears in the query result.
                            var uniqueMonthNames = dtblOfcStatPerformance.AsEnumerable().Select(myRow => myRow.Field<string>("MonthName")).Distinct();
                            foreach (string mont in uniqueMonthNames)
                            {
                                dtblOfcStatPerfTmp.Columns.Add(mont);
                            }

                            Dictionary<string, int> lstTotal = new Dictionary<string, int>();

                            // Pivot example: the rows (Car,5,Jan), (Car,3,Feb), (Truck,2,Jan) give
                            // the columns User, Jan, Feb. The output rows are Car with 5 and 3,
                            // and Truck with 2 and "0". lstTotal records which vehicle types
                            // already have a row and sums their counts.
                            foreach (System.Data.DataRow row in dtblOfcStatPerformance.Rows)
                            {
                                var daDataRow = dtblOfcStatPerfTmp.NewRow();
                                //If VehType is already available then add the count
                                if (lstTotal.Any(entry => entry.Key.Equals(row["VehType"].ToString())))
                                {
                                    // The running total is kept per vehicle type. Only the month
                                    // cell of the existing row is changed, and that cell is
                                    // overwritten rather than added to. So a second row for the
                                    // same type and month replaces the earlier count.
                                    lstTotal[row["VehType"].ToString()] += (StringUtil.ConvertToInt(row["TotalCount"].ToString()));
                                    foreach (DataColumn colm in dtblOfcStatPerfTmp.Columns)
                                    {
                                        if (colm.ColumnName != "User")
                                        {
                                            if (row["MonthName"].ToString().Equals(colm.ColumnName))
                                            {
                                                // The vehicle type is already in lstTotal, so its
                                                // row is known to exist and Find returns it by
                                                // primary key.
                                                var rIndex = dtblOfcStatPerfTmp.Rows.IndexOf(dtblOfcStatPerfTmp.Rows.Find(row["VehType"].ToString()));
                                                var daDataRow1 = dtblOfcStatPerfTmp.Rows[rIndex];
                                                daDataRow1[colm.ColumnName] = row["TotalCount"].ToString();
                                            }
                                            else
                                            {
                                                daDataRow[colm.ColumnName] = "0";
                                            }
                                        }
                                    }
                                }
                                else
                                {
                                    // A new vehicle type gets a row whose matching month cell
                                    // holds its count and whose other month cells hold "0".
                                    daDataRow["User"] = row["VehType"];
                                    foreach (DataColumn colm in dtblOfcStatPerfTmp.Columns)
                                    {
                                        if (colm.ColumnName != "User")
                                        {
                                            if (row["MonthName"].ToString().Equals(colm.ColumnName))
                                            {
                                                daDataRow[colm.ColumnName] = row["TotalCount"].ToString();
                                            }
                                            else
                                            {
                                                daDataRow[colm.ColumnName] = "0";
                                            }
                                        }
                                    }
                                    // The row is added before its key goes into lstTotal. This
                                    // keeps the two in step, so a later row of the same type goes
                                    // down the update branch and never adds a duplicate key.
                                    dtblOfcStatPerfTmp.Rows.Add(daDataRow);
                                    lstTotal.Add(row["VehType"].ToString(), StringUtil.ConvertToInt(row["TotalCount"].ToString()));
                                }
                                
                            }
                            listDtblReportTable.Add(dtblOfcStatPerfTmp);
                            // At this point the list always holds the comment, header and pivot
                            // tables, so the flag is set for every office that reached here.
                            if (listDtblReportTable.Count > 0)
                            {
                                tissueAdded = true;
                            }
                            // Every office with data is written with the same file name, so all
                            // offices go to one report path.
                            generateCSVFile(listDtblReportTable, zipFileName, true);
                        }                        
                    }
                    // The name is cleared when offices matched but none had supplement rows, so
                    // callers see an empty string rather than a path to a file that was never
                    // written.
                    if (!tissueAdded)
                    {
                        zipFileName = "";
                    }
                }                
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in GenerateReport.generateCSVOffcStatForSuppByUser():" + exp);
                // The original exception is kept as the inner exception; its message is added to
                // the new message.
                throw new Exception("Exception in GenerateReport.generateCSVOffcStatForSuppByUser():" + exp.Message, exp);
            }
            logger.debug("Exiting GenerateReport.generateCSVOffcStatForSuppByUser()");
            return zipFileName;
        }
        
        /// <summary>
        /// Writes the certified cheque notifications for currDate to a timestamped CSV and returns
        /// its path. context must not be null, because its UserId is read to build the file name.
        /// </summary>
        public string generateChequeNotificationForCSV(DateTime currDate,SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateChequeNotificationForCSV()");
            DataSet dsReport = new DataSet();
            // The schema path is resolved with getServerMapPathForAsync, while the office report
            // uses getPhysicalPath.
            dsReport.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
            string fileName = "";
            string zipFFilePathfName = "";
            try
            {
                DataSet objds = new DataSet();
                
                objds =_iAccountQueryService.getChkNotification(currDate);

                List<DataTable> listDtblTable = new List<DataTable>();
                DataTable dtblComment = dsReport.Tables["Comment"];                 
                DataTable dtblChkNotification = dsReport.Tables["CertifiedChkNotification"];
                // The ten schema columns are dropped and six display-named columns are added in
                // their place. The CSV then shows readable headers in place of the database column
                // names, along with any columns the schema table still has.
                dtblChkNotification.Columns.Remove("FL_NBR");
                dtblChkNotification.Columns.Remove("FL_EFF_DT");
                dtblChkNotification.Columns.Remove("TABLE_E");
                dtblChkNotification.Columns.Remove("SELECTED_DATE");
                dtblChkNotification.Columns.Remove("AC_PARENT_RIN");
                dtblChkNotification.Columns.Remove("ACCOUNT_NBR");
                dtblChkNotification.Columns.Remove("AC_STAT_IND");
                dtblChkNotification.Columns.Remove("AC_STAT_EFF_DT");
                dtblChkNotification.Columns.Remove("BUS_NAME");
                dtblChkNotification.Columns.Remove("BAD_CHECK_LAST_DT");

                dtblChkNotification.Columns.Add("Account #");
                dtblChkNotification.Columns.Add("Parent RIN");
                dtblChkNotification.Columns.Add("Account Status");
                dtblChkNotification.Columns.Add("Account Status Date");
                dtblChkNotification.Columns.Add("Legal Name");
                dtblChkNotification.Columns.Add("Certified Fund Last Date");

                // Each source row becomes one output row. Account number, parent RIN and status
                // are copied as they are; the two dates are formatted as text.
                for (int i = 0; i < objds.Tables[0].Rows.Count; i++)
                {
                    DataRow dataRow = dtblChkNotification.NewRow();
                    dataRow["Account #"] = objds.Tables[0].Rows[i]["ACCOUNT_NBR"];
                    dataRow["Parent RIN"] = objds.Tables[0].Rows[i]["AC_PARENT_RIN"];
                    dataRow["Account Status"] = objds.Tables[0].Rows[i]["TABLE_E"];
                    // Each formatted date gets a leading space. If the status or last-check date
                    // is missing, Convert.ToDateTime throws, and the catch below wraps the error
                    // for the whole report.
                    dataRow["Account Status Date"] = " " + StringUtil.DateToString(Convert.ToDateTime(objds.Tables[0].Rows[i]["AC_STAT_EFF_DT"]));
                    // The legal name is wrapped in double quotes so that a comma in a business
                    // name stays within one CSV field.
                    dataRow["Legal Name"] = "\"" + objds.Tables[0].Rows[i]["BUS_NAME"]?.ToString() + "\"";
                    dataRow["Certified Fund Last Date"] =  " " + StringUtil.DateToString(Convert.ToDateTime(objds.Tables[0].Rows[i]["BAD_CHECK_LAST_DT"]));
                    dtblChkNotification.Rows.Add(dataRow);
                }

                dtblComment.Columns.Add("date");
                DataRow drcom = dtblComment.NewRow();
                // As in the office report, the leading commas shift the title and run date into
                // later cells.
                drcom["Comment"] = ",View Certified Cheque Notification";
                drcom["date"] = ",,,  Run Date: " + StringUtil.DateToString(DateTime.Today);
                dtblComment.Rows.Add(drcom);

                listDtblTable.Add(dtblComment);
                listDtblTable.Add(dtblChkNotification);                 


                String physicalDay = Constants.ReportFolderPath.IRP.chequeNotification; 

                // The timestamp runs down to seconds, so two runs in the same second produce the
                // same base name.
                fileName = physicalDay + "ViewChEqueVerifiedNotification" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".csv";
                zipFFilePathfName = appUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.CSV, context.UserId == null ? "" : context.UserId);
                // The folder is created before generateCSVFile writes the file to it.
                if (!Directory.Exists(physicalDay))
                {
                    Directory.CreateDirectory(Constants.ReportFolderPath.IRP.chequeNotification);
                }

                // Comment rows are written first, then the notification rows, following the order
                // the tables were added to the list.
                generateCSVFile(listDtblTable, zipFFilePathfName, true);
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in GenerateReport.generateChequeNotificationForCSV():" + exp);
                throw new Exception("Exception in GenerateReport.generateChequeNotificationForCSV():" + exp.Message, exp);
            }
            logger.debug("Exiting GenerateReport.generateChequeNotificationForCSV()");
            return zipFFilePathfName;
        }
    }
}
