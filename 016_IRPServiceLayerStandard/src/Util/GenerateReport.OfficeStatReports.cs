/*
 * Builds office transaction statistics reports and a cheque notification export by filling a
 * DataSet shaped by the CrystalReport.xsd schema and handing it to
 * appUtil.reportLoadAndExportToDisk, which writes the file to disk. The two office methods first
 * pick locations: a single office by id, or for "O" every location whose OffType is "I" or "B".
 * They then write one PDF per location that has data and merge those PDFs into one file in the
 * merge folder, returning its path. The supplement-type variant can append a totals page built by
 * totalOfficeCountReportBySuppTypes, which, like totalOfficeCountReport, fills a one-page count
 * report from a query that takes only the dates. Each report loads a fresh DataSet, so no rows
 * carry over between offices or calls.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using IRPDataLayer.Standard.Dao;
using System.IO;
using IRPServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Service.IQuery;

using Microsoft.AspNetCore.Hosting;
using Utility.Standard.Vo;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        //Office Stat by User and Supp Type Report
        /// <summary>
        /// Function to generate the office statistics report by user and supp type.
        /// </summary>
        /// <param name="fromDate">From Date</param>
        /// <param name="toDate">To Date</param>
        /// <param name="officeId">Office</param>
        /// <param name="context">Context</param>
        /// <returns></returns>
        public string generateOffcStatForSuppByUser(DateTime fromDate, DateTime toDate, string officeId, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateOffcStatForSuppByUser()");
            string sourceFile = Constants.ReportFolderPath.IRP.OffcStatPerformanceReport;
            // pdfFileWithPath starts as the merge folder and is replaced by the merged file's path
            // only at the end; when no location is selected, the folder path itself is returned.
            string pdfFileWithPath = Constants.IrpSettings.MergeFilePath;
            // The merged name is fixed on entry, so it carries the start time rather than the
            // finish time, and no separator sits between the prefix and the yyyyMMdd part.
            string MergePdfFile = "Office_Status_Performance_Merged_By_SuppType_User" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".pdf";
            string TotalOfficeRecordCountReport = sourceFile + "Total_Office_Record_By_SuppType_User" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".pdf";
            // The raw name goes through appUtil.getReportFileName with the PDF suffix and the
            // caller's user id, or an empty string when context is null, and the result replaces
            // it.
            TotalOfficeRecordCountReport = appUtil.getReportFileName(TotalOfficeRecordCountReport, IFTAConstants.CredentialFileSuffix.PDF, context == null ? string.Empty : ((BaseSessionContext)context).getUserId());

            #region Create folder at phisical Path
            // Both folders are created before the try block, so an I/O error here reaches the
            // caller as it is instead of being logged and wrapped like the errors below.
            if (!Directory.Exists(sourceFile))
            {
                Directory.CreateDirectory(sourceFile);
            }

            if (!Directory.Exists(pdfFileWithPath))
            {
                Directory.CreateDirectory(pdfFileWithPath);
            }
            #endregion
            List<String> filesToMerge = new List<string>();
            // counter numbers offices in visiting order and advances even for offices later
            // skipped for having no rows, so page files can be numbered 1 and 3 when the second
            // office is empty.
            int counter = 0;
            try
            {
                List<CdLocationDto> cdLocationList = new List<CdLocationDto>();
                // Both branches below filter this one list, so a location missing from it cannot
                // be reported even when named by id.
                List<CdLocationDto> locationList = _iCdLocationQueryService.getCdLocationDtoList("F");
                // officeId "O" selects every location whose OffType is "I" or "B", compared
                // ignoring case; any other value is treated as a single location id, and a value
                // that matches nothing leaves the list empty.
                if (officeId == "O")
                {
                    foreach (var item in locationList)
                    {
                        if (StringUtil.equalsIgnoreCase(item.OffType, "I") || StringUtil.equalsIgnoreCase(item.OffType, "B"))
                        {
                            cdLocationList.Add(item);
                        }
                    }
                }
                else
                {
                    foreach (var item in locationList)
                    {
                        // LocId is turned into text to compare with the string officeId, so "12"
                        // matches LocId 12; two list entries with the same id would each produce a
                        // page.
                        if (StringUtil.equalsIgnoreCase(item.LocId.ToString(), officeId))
                        {
                            cdLocationList.Add(item);
                        }
                    }
                }
                // With no selected location, no page is written and no merge runs; the merge
                // folder path is returned unchanged.
                if (cdLocationList.Count > 0)
                {
                    foreach (var office in cdLocationList)
                    {
                        DataSet dsReports = new DataSet();
                        // A new DataSet per office keeps the previous office's rows off this page.
                        // The schema must define the ReportInfo and OfficeStatPerformance tables:
                        // a missing table name gives null, and the first NewRow call on it throws.
                        dsReports.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                        counter++;
                        DataTable dtReportInfo = dsReports.Tables["ReportInfo"];
                        DataTable dtOfficeStatPerformance = dsReports.Tables["OfficeStatPerformance"];
                        // The first table of the result must have VehType, TotalCount and
                        // MonthName columns, because the row indexer throws on a missing column
                        // name.
                        DataSet dsVehicleCounts = _vehicleSupplementDao.getSuppTypeCountByUser(fromDate, toDate, office.LocId.ToString());
                        // An office with no rows gets no PDF and is left out of the merge, but
                        // counter has already advanced.
                        if (dsVehicleCounts.Tables[0].Rows.Count == 0)
                        {

                        }
                        else
                        {
                            foreach (DataRow row in dsVehicleCounts.Tables[0].Rows)
                            {
                                // Values are copied unchanged; MonthName gets no reformatting
                                // here, unlike the monthly and weekly labels in
                                // generateOffcStatPerfReportForSupp.
                                DataRow dr = dtOfficeStatPerformance.NewRow();
                                dr["VehType"] = row["VehType"];
                                dr["TotalCount"] = row["TotalCount"];
                                dr["MonthName"] = row["MonthName"];
                                dtOfficeStatPerformance.Rows.Add(dr);
                            }

                            /**
                             * Insert the report header and office
                             * */
                            DataRow drUser = dtReportInfo.NewRow();
                            // One ReportInfo row holds the page header. The office id is written
                            // to the schema's TotalDue column and the office name to JurName, so a
                            // layout change must keep those assignments.
                            drUser["Header1"] = "IRP OFFICE TRANSACTION STATISTICS (By User & office – Supplement type Count)";
                            drUser["TotalDue"] = office.LocId.ToString();
                            drUser["JurName"] = office.LocName;
                            drUser["FromDate"] = StringUtil.DateToString(fromDate);
                            drUser["ToDate"] = StringUtil.DateToString(toDate);
                            dtReportInfo.Rows.Add(drUser);

                            // The counter keeps per-office file names distinct when several are
                            // written within the same second. The time stamp uses "HH", a 24-hour
                            // clock, so a morning run and an evening run produce different time
                            // parts.
                            var office_performance = sourceFile + "Office_Status_Performance_By_SuppType_User" + counter.ToString() + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".pdf";
                            office_performance = appUtil.getReportFileName(office_performance, IFTAConstants.CredentialFileSuffix.PDF, context == null ? string.Empty : ((BaseSessionContext)context).getUserId());

                            // The page is written straight to office_performance. Its path joins
                            // the merge list only after the export returns, so an export failure
                            // ends the whole run through the catch below.
                            appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.OffcStatByUserNOffcSuppType, dsReports, string.Empty, string.Empty, office_performance, false, ExportFormatType.PortableDocFormat);
                            filesToMerge.Add(office_performance);
                        }
                    }
                    
                    // The merge result becomes the return value; if every office had no rows, the
                    // list handed over here is empty.
                    pdfFileWithPath = Constants.AppUtil.mergePdfFiles(filesToMerge, pdfFileWithPath, MergePdfFile);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateOffcStatForSuppByUser():" + e.ToString());
                // The wrapper keeps the original exception as InnerException and adds the method
                // name to its message.
                throw new Exception("Exception in GenerateReport.generateOffcStatForSuppByUser():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.generateOffcStatForSuppByUser()");
            return pdfFileWithPath;
        }

        /// <summary>
        /// Follows the same steps as generateOffcStatForSuppByUser, but counts come grouped by
        /// reportTypeParam, the period label is rebuilt from the year and MonthName columns, and
        /// for "O" a totals page is appended after the office pages.
        /// </summary>
        public string generateOffcStatPerfReportForSupp(DateTime fromDate, DateTime toDate, string reportTypeParam,
           string officeId, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateOffcStatPerfReportForSupp()");
            string sourceFile = Constants.ReportFolderPath.IRP.OffcStatPerformanceReport;
            string pdfFileWithPath = Constants.IrpSettings.MergeFilePath;
            string MergePdfFile = "Office_Status_Performance_Merged_By_SuppType" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".pdf";
            string TotalOfficeRecordCountReport = sourceFile + "Total_Office_Record_By_SuppType" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".pdf";
            // The totals file name is fixed on entry, although the totals page is built only when
            // officeId is "O".
            TotalOfficeRecordCountReport = appUtil.getReportFileName(TotalOfficeRecordCountReport, IFTAConstants.CredentialFileSuffix.PDF, context == null ? string.Empty : ((BaseSessionContext)context).getUserId());

            #region Create folder at phisical Path
            if (!Directory.Exists(sourceFile))
            {
                Directory.CreateDirectory(sourceFile);
            }

            if (!Directory.Exists(pdfFileWithPath))
            {
                Directory.CreateDirectory(pdfFileWithPath);
            }
            #endregion
            List<String> filesToMerge = new List<string>();
            int counter = 0;
            try
            {
                List<CdLocationDto> cdLocationList = new List<CdLocationDto>();
                List<CdLocationDto> locationList = _iCdLocationQueryService.getCdLocationDtoList("F");
                if (officeId == "O")
                {
                    foreach (var item in locationList)
                    {
                        if (StringUtil.equalsIgnoreCase(item.OffType, "I") || StringUtil.equalsIgnoreCase(item.OffType, "B"))
                        {
                            cdLocationList.Add(item);
                        }
                    }
                }
                else
                {
                    foreach (var item in locationList)
                    {
                        if (StringUtil.equalsIgnoreCase(item.LocId.ToString(), officeId))
                        {
                            cdLocationList.Add(item);
                        }
                    }
                }

                if (cdLocationList.Count > 0)
                {
                    foreach (var office in cdLocationList)
                    {

                        DataSet dsReports = new DataSet();
                        // A fresh schema-based DataSet per office; the UserInfo, Comment and
                        // OfficeStatPerformance tables must all exist in it.
                        dsReports.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                        counter++;
                        DataTable dtUserInfo = dsReports.Tables["UserInfo"];
                        DataTable dtComment = dsReports.Tables["Comment"];
                        DataTable dtOfficeStatPerformance = dsReports.Tables["OfficeStatPerformance"];
                        // reportTypeParam goes to the query as well, so the same value drives the
                        // grouping there and the label format below.
                        DataSet dsVehicleCounts = _vehicleSupplementDao.getSuppTypeCountByMonth(fromDate, toDate, reportTypeParam, office.LocId.ToString());
                        if (dsVehicleCounts.Tables[0].Rows.Count == 0)
                        {

                        }
                        else
                        {
                            // Only "M" and "W" add OfficeStatPerformance rows. With any other
                            // value the title and office rows are still added and a PDF is still
                            // written for the office.
                            if (reportTypeParam == "M")
                            {
                                foreach (DataRow row in dsVehicleCounts.Tables[0].Rows)
                                {
                                    DataRow dr = dtOfficeStatPerformance.NewRow();

                                    dr["VehType"] = row["VehType"];
                                    dr["TotalCount"] = row["TotalCount"];
                                    // A one-character MonthName gets a leading "0", so the label
                                    // always starts with the year and two month digits. An empty
                                    // MonthName matches neither branch, and the row is added with
                                    // MonthName unset.
                                    if (row["MonthName"].ToString().Length > 1)
                                    {
                                        // For year 2031 and MonthName "11", this gives "203111-"
                                        // plus the first three characters of
                                        // appUtil.getMonthDesc(11), a space, and "31".
                                        // Substring(0, 3) needs a description of at least three
                                        // characters, and Substring(2) needs a year of at least
                                        // three digits.
                                        dr["MonthName"] = row["year"].ToString() + row["MonthName"].ToString() + "-" + appUtil.getMonthDesc(Convert.ToInt32(row["MonthName"])).Substring(0, 3) + " " + Convert.ToInt32(row["year"]).ToString().Substring(2);
                                    }
                                    else if (row["MonthName"].ToString().Length == 1)
                                    {
                                        // For year 2031 and MonthName "3", this gives "2031" + "0"
                                        // + "3" + "-" + the first three characters of
                                        // getMonthDesc(3) + " " + "31". Convert.ToInt32 requires
                                        // both values to be numeric.
                                        dr["MonthName"] = row["year"].ToString() + "0" + row["MonthName"].ToString() + "-" + appUtil.getMonthDesc(Convert.ToInt32(row["MonthName"])).Substring(0, 3) + " " + Convert.ToInt32(row["year"]).ToString().Substring(2);
                                    }

                                    dtOfficeStatPerformance.Rows.Add(dr);
                                }
                            }
                            else if (reportTypeParam == "W")
                            {
                                foreach (DataRow row in dsVehicleCounts.Tables[0].Rows)
                                {
                                    DataRow dr = dtOfficeStatPerformance.NewRow();

                                    dr["VehType"] = row["VehType"];
                                    dr["TotalCount"] = row["TotalCount"];
                                    // The same padding rule applies here, but the label uses a
                                    // dash after the year and a line break before " Week".
                                    if (row["MonthName"].ToString().Length > 1)
                                    {
                                        // For year 2031 and MonthName "12", this gives "2031-12",
                                        // a line break, then " Week 31", since the last part is
                                        // again the year's digits after the first two.
                                        dr["MonthName"] = row["year"].ToString() + "-" + row["MonthName"].ToString() + "\n Week " + Convert.ToInt32(row["year"]).ToString().Substring(2);
                                    }
                                    else if (row["MonthName"].ToString().Length == 1)
                                    {
                                        // For year 2031 and MonthName "7", this gives "2031-07", a
                                        // line break, then " Week 31".
                                        dr["MonthName"] = row["year"].ToString() + "-0" + row["MonthName"].ToString() + "\n Week " + Convert.ToInt32(row["year"]).ToString().Substring(2);
                                    }
                                    dtOfficeStatPerformance.Rows.Add(dr);

                                }
                            }

                            DataRow drComment = dtComment.NewRow();
                            // The Comment row supplies the page title; the same text is used on
                            // the supplement-type totals page.
                            drComment["Comment"] = "IRP OFFICE TRANSACTION STATISTICS (Supplement types)";

                            dtComment.Rows.Add(drComment);

                            /**
                             * Insert the office id and office name
                             * */
                            DataRow drUser = dtUserInfo.NewRow();
                            // The office id goes into the schema's "PhoneNo." column and the
                            // office name into "UserName"; the totals pages reuse these two
                            // columns for captions.
                            drUser["PhoneNo."] = office.LocId.ToString();
                            drUser["UserName"] = office.LocName;
                            dtUserInfo.Rows.Add(drUser);

                            var office_performance = sourceFile + "Office_Status_Performance_By_SuppType" + counter.ToString() + "_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmss") + ".pdf";
                            office_performance = appUtil.getReportFileName(office_performance, IFTAConstants.CredentialFileSuffix.PDF, context == null ? string.Empty : ((BaseSessionContext)context).getUserId());

                            // This uses a different template from the by-user method, with the
                            // same export arguments. The path is recorded only after a successful
                            // export.
                            appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.OfficeStatusPerformanceReport, dsReports, string.Empty, string.Empty, office_performance, false, ExportFormatType.PortableDocFormat);
                            filesToMerge.Add(office_performance);
                        }
                    }
                    // The totals page is added after every office page, so it is last in the merge
                    // list, and it is built even when every office had no rows.
                    if (officeId == "O")
                    {
                        filesToMerge.Add(totalOfficeCountReportBySuppTypes(TotalOfficeRecordCountReport, fromDate, toDate));
                    }
                    // The merged file's path replaces the merge folder as the return value.
                    pdfFileWithPath = Constants.AppUtil.mergePdfFiles(filesToMerge, pdfFileWithPath, MergePdfFile);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateOffcStatPerfReportForSupp():" + e.ToString());
                throw new Exception("Exception in GenerateReport.generateOffcStatPerfReportForSupp():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.generateOffcStatPerfReportForSupp()");
            return pdfFileWithPath;
        }

        #region Method for Total Office Record Count
        /// <summary>
        /// Function to generate the the Total Office Record Count
        /// </summary>
        /// <param name="pdfFileWithPath">Path for Report</param>
        /// <param name="fromDate">From Date</param>
        /// <param name="toDate">To Date</param>
        /// <returns></returns>
        public string totalOfficeCountReport(string pdfFileWithPath, DateTime fromDate, DateTime toDate)
        {
            logger.debug("Entering GenerateReport.totalOfficeCountReport()");
            DataSet dsReports = new DataSet();
            // The schema is read before the try block, so a missing or invalid schema file raises
            // an error that is neither logged nor wrapped here.
            dsReports.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            try
            {
                DataTable dtComment = dsReports.Tables["Comment"];
                DataTable dtUserInfo = dsReports.Tables["UserInfo"];
                // The query takes only the dates, with no office argument, so the page covers
                // whatever that query counts across all offices.
                DataSet dsVehicleCounts = _vehicleSupplementDao.getTotalVehicleCount(fromDate, toDate);
                DataTable dtOfficeStatPerformance = dsReports.Tables["OfficeStatPerformance"];
                foreach (DataRow row in dsVehicleCounts.Tables[0].Rows)
                {
                    // Only VehType and TotalCount are filled; MonthName stays unset on these rows.
                    DataRow dr = dtOfficeStatPerformance.NewRow();
                    dr["VehType"] = row["VehType"];
                    dr["TotalCount"] = row["TotalCount"];
                    dtOfficeStatPerformance.Rows.Add(dr);
                }
                DataRow drComment = dtComment.NewRow();
                drComment["Comment"] = "IRP OFFICE TRANSACTION STATISTICS (Vehicle Count)";
                dtComment.Rows.Add(drComment);
                // This UserInfo row carries the column captions "Vehicle Type" and "Count" instead
                // of an office name and id.
                DataRow drUser = dtUserInfo.NewRow();
                drUser["UserName"] = "Vehicle Type";
                drUser["PhoneNo."] = "Count";
                dtUserInfo.Rows.Add(drUser);

                // The file is written to the path the caller supplies, and that same path is
                // returned, so the caller controls naming and uniqueness.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.TotalOfficeRecordCountReport, dsReports, string.Empty, string.Empty, pdfFileWithPath, false, ExportFormatType.PortableDocFormat);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.totalOfficeCountReport():" + e.ToString());
                throw new Exception("Exception in GenerateReport.totalOfficeCountReport():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.totalOfficeCountReport()");
            return pdfFileWithPath;
        }

        /// <summary>
        /// Function to generate the total office count report by supp types
        /// </summary>
        public string totalOfficeCountReportBySuppTypes(string pdfFileWithPath, DateTime fromDate, DateTime toDate)
        {
            // Follows totalOfficeCountReport step for step; only the query, the title text and the
            // first caption differ, and the same template is used.
            logger.debug("Entering GenerateReport.totalOfficeCountReportBySuppTypes()");
            DataSet dsReports = new DataSet();
            dsReports.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            try
            {
                DataTable dtComment = dsReports.Tables["Comment"];
                DataTable dtUserInfo = dsReports.Tables["UserInfo"];
                // Like getTotalVehicleCount, this query is given only the date range.
                DataSet dsVehicleCounts = _vehicleSupplementDao.getTotalSuppTypesCount(fromDate, toDate);
                DataTable dtOfficeStatPerformance = dsReports.Tables["OfficeStatPerformance"];
                foreach (DataRow row in dsVehicleCounts.Tables[0].Rows)
                {
                    DataRow dr = dtOfficeStatPerformance.NewRow();
                    dr["VehType"] = row["VehType"];
                    dr["TotalCount"] = row["TotalCount"];
                    dtOfficeStatPerformance.Rows.Add(dr);
                }
                DataRow drComment = dtComment.NewRow();
                drComment["Comment"] = "IRP OFFICE TRANSACTION STATISTICS (Supplement types)";
                dtComment.Rows.Add(drComment);
                // The captions read "Supp. Type" and "Count", matching the supplement-type rows
                // above.
                DataRow drUser = dtUserInfo.NewRow();
                drUser["UserName"] = "Supp. Type";
                drUser["PhoneNo."] = "Count";
                dtUserInfo.Rows.Add(drUser);

                // Writes to the path chosen by generateOffcStatPerfReportForSupp, which then adds
                // it to the end of its merge list.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.TotalOfficeRecordCountReport, dsReports, string.Empty, string.Empty, pdfFileWithPath, false, ExportFormatType.PortableDocFormat);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.totalOfficeCountReportBySuppTypes():" + e.ToString());
                throw new Exception("Exception in GenerateReport.totalOfficeCountReportBySuppTypes():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.totalOfficeCountReportBySuppTypes()");
            return pdfFileWithPath;
        }
        #endregion

        #region Method For Generating Cheque Notification Report
        /// <summary>
        /// Lists the check-notification accounts for currDate and exports them to the cheque
        /// notification folder, as a PDF-named file for delType "E" or "D" or a CSV-named file for
        /// "C", and returns the chosen path.
        /// </summary>
        public string generateChequeNotification(DateTime currDate, string delType, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateChequeNotification()");
            DataSet certiChkNotification = new DataSet();
            // The schema must define a CertifiedChkNotification table with the columns filled
            // below.
            certiChkNotification.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
            string strFileName = "";
            string strFilePath = "";
            try
            {
                DataSet dsCertifiedChkInfo = new DataSet();
                dsCertifiedChkInfo = _iAccountQueryService.getChkNotification(currDate);
                DataTable dtViewTrans = certiChkNotification.Tables["CertifiedChkNotification"];
                // Source rows map one to one onto report rows; AC_STAT_IND takes its value from
                // the source column TABLE_E.
                for (int i = 0; i < dsCertifiedChkInfo.Tables[0].Rows.Count; i++)
                {
                    DataRow drCertiChk = dtViewTrans.NewRow();

                    drCertiChk["ACCOUNT_NBR"] = dsCertifiedChkInfo.Tables[0].Rows[i]["ACCOUNT_NBR"];
                    drCertiChk["AC_PARENT_RIN"] = dsCertifiedChkInfo.Tables[0].Rows[i]["AC_PARENT_RIN"];
                    drCertiChk["AC_STAT_IND"] = dsCertifiedChkInfo.Tables[0].Rows[i]["TABLE_E"];
                    // Convert.ToDateTime throws on a DBNull, so a row with no AC_STAT_EFF_DT or
                    // BAD_CHECK_LAST_DT ends the run through the catch.
                    drCertiChk["AC_STAT_EFF_DT"] = StringUtil.DateToString(Convert.ToDateTime(dsCertifiedChkInfo.Tables[0].Rows[i]["AC_STAT_EFF_DT"]));
                    drCertiChk["BUS_NAME"] = dsCertifiedChkInfo.Tables[0].Rows[i]["BUS_NAME"];
                    drCertiChk["BAD_CHECK_LAST_DT"] = StringUtil.DateToString(Convert.ToDateTime(dsCertifiedChkInfo.Tables[0].Rows[i]["BAD_CHECK_LAST_DT"]));
                    // Every row repeats currDate as SELECTED_DATE, formatted like the other dates.
                    drCertiChk["SELECTED_DATE"] = StringUtil.DateToString(currDate);
                    dtViewTrans.Rows.Add(drCertiChk);
                }
                string directoryName = Constants.ReportFolderPath.IRP.chequeNotification;
                // Only the file extension and the suffix passed to getReportFileName differ
                // between branches. Any other delType leaves strFilePath as "", which is passed to
                // the export unchanged and returned.
                if (delType == "E" || delType == "D")
                {
                    // The time stamp uses the pattern MM.dd.yyyy.HH.mm.ss, month first and
                    // separated by dots, so two calls within the same second share a name.
                    strFileName = directoryName + "ViewChEqueVerifiedNotification" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".pdf";
                    // A null UserId is replaced with an empty string before it goes to
                    // getReportFileName.
                    strFilePath = appUtil.getReportFileName(strFileName, Constants.CredentialFileSuffix.PDF, ((BaseSessionContext)context).UserId == null ? "" : ((BaseSessionContext)context).UserId);
                }
                else if (delType == "C")
                {
                    strFileName = directoryName + "ViewChEqueVerifiedNotification" + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss") + ".csv";
                    strFilePath = appUtil.getReportFileName(strFileName, Constants.CredentialFileSuffix.CSV, ((BaseSessionContext)context).UserId == null ? "" : ((BaseSessionContext)context).UserId);
                }

                // The folder is created after the name is built but before the export writes into
                // it.
                if (!Directory.Exists(directoryName))
                {
                    Directory.CreateDirectory(Constants.ReportFolderPath.IRP.chequeNotification);
                }
                /**
                 * 
                 * Call for generating the report 
                 * */
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.ChequeNotification, certiChkNotification, string.Empty, string.Empty, strFilePath, true, ExportFormatType.NoFormat, certiChkNotification);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateChequeNotification():" + e.ToString());
                throw new Exception("Exception in GenerateReport.generateChequeNotification():" + e.Message, e);
            }
            finally
            {

            }
            logger.debug("Exiting GenerateReport.generateChequeNotification()");
            // Returns the adjusted path from getReportFileName, or "" for an unrecognised delType.
            return strFilePath;
        }
        #endregion

        public string GenerateSummaryOutOfStateReport(string officeID, DateTime fromDate, DateTime toDate, ref int totalCount, string printerName, string reportByOption)
        {
            logger.debug("Entering GenerateReport.GenerateSummaryOutOfStateReport()");
            String fileName = string.Empty;
            logger.debug("Exiting GenerateReport.GenerateSummaryOutOfStateReport()");
            return fileName;
        }
    }
}
