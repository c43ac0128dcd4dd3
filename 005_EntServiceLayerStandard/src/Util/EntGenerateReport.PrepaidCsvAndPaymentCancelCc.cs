/*
 * Builds two reports from the tables in the EntCrystal.xsd schema: a comma-separated prepaid
 * account report and a payment cancellation PDF. For the CSV, generatePrepaidAccountsForCSV fills
 * a title table and a data table, trims the data table's columns by report type and account, and
 * passes both in order to generateCSVFile. generateCSVFile writes them to one file and gives a
 * header line only to the final table. GeneratePaymentCancelReportCC fills a header table and a
 * summary table from activity log results and exports them through the PaymentCancellationCC
 * report when delType is "D". Both report methods log and rewrap any exception raised inside their
 * try block.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using Utility.Standard.Vo;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport 
    {
        /// <summary>
        /// Returns the path of the CSV file it writes. reportType "DSR" or "DTR" picks the title
        /// and the file name prefix. A positive accountNo gives one row per transaction for that
        /// account. Any other accountNo gives one row per result with running totals.
        /// </summary>
        public string generatePrepaidAccountsForCSV(DateTime fromDate, DateTime toDate, string appType, int accountNo, string ApplicationType, SessionContext context,string reportType)
        {
            DataSet ds = new DataSet();
            bool ExactLenthData = false;
            // The schema is read outside the try block, so a failure here reaches the caller
            // without the wrapping message.
            ds.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            String generatePdfFile = "";
            String concatMergedFiles = "";
            string reportTypeStr = string.Empty;
            // Any reportType other than DSR or DTR leaves this title empty and later leaves the
            // file name prefix empty.
            if (StringUtil.equalsIgnoreCase(reportType, "DSR"))
            {
                reportTypeStr = "DAILY SUMMARY REPORT";
            }
            else if (StringUtil.equalsIgnoreCase(reportType, "DTR"))//DTR=DetailReport
            {
                reportTypeStr = "DETAIL REPORT";
            }
            DataSet dsCsv = new DataSet();
            // The query gets one day past toDate as its end bound, while the title row still
            // prints toDate itself. For example, a toDate of the 10th is passed as the 11th.
            DateTime Date = toDate.AddDays(1);
            List<DataTable> dataTables = new List<DataTable>();
            DataTable dtJurisdiction = ds.Tables["Jurisdiction"];
            DataTable dtPrePaidAcc = ds.Tables["PrePaid_Account"];
            // DataColumnCollection.Remove throws when the name is absent, so every removed column
            // must exist in the PrePaid_Account schema table at that point. The same holds for
            // each later removal.
            if (StringUtil.equalsIgnoreCaseOr(reportType, new string[] { "DSR", "DTR" }))
            {
                dtPrePaidAcc.Columns.Remove("CartID");
                dtPrePaidAcc.Columns.Remove("AuthCode");
                dtPrePaidAcc.Columns.Remove("PaymentDate");
                dtPrePaidAcc.Columns.Remove("PaymentNo");
                dtPrePaidAcc.Columns.Remove("CreditCardMaskedNo");
                dtPrePaidAcc.Columns.Remove("PaymentMethod");
                dtPrePaidAcc.Columns.Remove("InvoiceNo");
                dtPrePaidAcc.Columns.Remove("ProgramArea");
                dtPrePaidAcc.Columns.Remove("AccountNo");
            }
            DataTable dtCsvPrePaidAcc = ds.Tables["PrePaid_Account"];
            try
            {
                BusinessClientDto bc = _entClientQueryService.getBusinessClientDtoByCan(accountNo);
                dsCsv = _paymentQueryService.getDSForPrepaidAcc(fromDate, Date, appType, accountNo);
                String name = _entClientQueryService.getEntClientName(accountNo);
                // The added "date" column becomes the title table's second CSV field and holds the
                // run date and the date range.
                dtJurisdiction.Columns.Add("date");
                DataRow drTitle = dtJurisdiction.NewRow();
                // The leading commas push the text into the fifth CSV field, because
                // generateCSVFile joins fields with commas and does no quoting. For example,
                // ",,,,X" prints X under the fifth column.
                drTitle["JurName"] = ",,,,MINISTRY OF TRANSPORTATION";
                drTitle["date"] = ",Run Date: " + DateTime.Now.ToString("dd/MM/yyyy hh:mm:ss tt");
                DataRow drTitle0 = dtJurisdiction.NewRow();
                drTitle0["JurName"] = ",,,," + reportTypeStr;
                // drTitleName is left empty, so it prints as a line holding only separators, which
                // spaces the title block.
                DataRow drTitleName = dtJurisdiction.NewRow();
                DataRow drTitle1 = dtJurisdiction.NewRow();
                Dictionary<string, string> dict = Constants.appTypeFullName;
                if (StringUtil.equalsIgnoreCase(reportType, "DTR"))//DetailReport
                {
                    // The dictionary indexer throws KeyNotFoundException for an ApplicationType
                    // code that appTypeFullName lacks. The catch below then wraps that exception.
                    if (StringUtil.equalsIgnoreCase(ApplicationType, "ALL"))
                        drTitle1["JurName"] = "Account No.: " + accountNo.ToString() + ",,,App Type: " + ApplicationType;
                    else
                        drTitle1["JurName"] = "Account No.: " + accountNo.ToString() + ",,,App Type: " + dict[ApplicationType];
                }
                else
                {
                    if (StringUtil.equalsIgnoreCase(ApplicationType, "ALL"))
                        drTitle1["JurName"] = ",,,App Type: " + ApplicationType;
                    else
                        drTitle1["JurName"] = ",,,App Type: " + dict[ApplicationType];
                }
                drTitle1["date"] = "From Date: " + StringUtil.DateToString(fromDate) + "  ,,To Date: " + StringUtil.DateToString(toDate);
                dtJurisdiction.Rows.Add(drTitle);
                dtJurisdiction.Rows.Add(drTitle0);
                dtJurisdiction.Rows.Add(drTitleName);
                dtJurisdiction.Rows.Add(drTitle1);

                dataTables.Add(dtJurisdiction);
                // With no results, the empty data table is still added. Since it is last, its
                // header line is written and the file is not just titles.
                if (dsCsv.Tables[0].Rows.Count == 0)
                {
                    dataTables.Add(dtPrePaidAcc);
                }
                if (accountNo > 0)
                {
                    // For a single account, the per-account fields drop out. USER is appended, so
                    // it becomes the last CSV column.
                    dtPrePaidAcc.Columns.Remove("BUS_NAME");
                    dtPrePaidAcc.Columns.Remove("AppType");
                    dtPrePaidAcc.Columns.Remove("FromDate");
                    dtPrePaidAcc.Columns.Remove("ToDt");
                    dtPrePaidAcc.Columns.Add("USER");
                    // The user id and total columns are removed only when rows exist, and their
                    // values move into USER instead.
                    if (dsCsv.Tables[0].Rows.Count != 0)
                    {
                        dtPrePaidAcc.Columns.Remove("LAST_UPD_USERID");
                        dtPrePaidAcc.Columns.Remove("TotalCAD");                        
                        dtPrePaidAcc.Columns.Remove("TotalUSD");
                       
                        ExactLenthData = true;
                        for (int i = 0; i < dsCsv.Tables[0].Rows.Count; i++)
                        {
                          
                            DataRow dr = dtPrePaidAcc.NewRow();
                            string paymentType = dsCsv.Tables[0].Rows[i]["ESCROW_PAY_TYPE"].ToString();
                            dr["CAN"] = dsCsv.Tables[0].Rows[i]["CAN"];
                            // The transaction date is written as text with a leading space ahead
                            // of the formatted date.
                            dr["TRANS_DT"] = " " + StringUtil.DateToString(StringUtil.ConvertToDateTime(dsCsv.Tables[0].Rows[i]["TRANS_DT"]));
                            dr["CR_AMT_CUR"] = dsCsv.Tables[0].Rows[i]["CR_AMT_CUR"];
                            dr["CR_AMT_PREV"] = dsCsv.Tables[0].Rows[i]["CR_AMT_PREV"];
                            dr["ESCROW_STAT_IND"] = dsCsv.Tables[0].Rows[i]["ESCROW_STAT_IND"];
                            // Text fields are wrapped in double quotes so that a comma inside a
                            // name or user id stays within one CSV field. generateCSVFile adds no
                            // quoting of its own.
                            dr["USER"] = "\"" + dsCsv.Tables[0].Rows[i]["LAST_UPD_USERID"]?.ToString() + "\"";
                            dr["BusName"] = "\"" + name.ToString() + "\"";
                            dr["DBA_NAME"] = "\"" + dsCsv.Tables[0].Rows[0]["DBA_NAME"]?.ToString() + "\"";
                            // Descripition is set only for these four payment type codes. Any
                            // other type leaves it DBNull, which prints as an empty field.
                            if (paymentType == "CIIPR" || paymentType == "UIIPR")
                            {
                                dr["Descripition"] = Constants.UtilSettings.prepaidIRP + StringUtil.DateToString(StringUtil.ConvertToDateTime(dsCsv.Tables[0].Rows[i]["TRANS_DT"]));
                            }
                            if (paymentType == "CIISC" || paymentType == "UIISC")
                            {
                                dr["Descripition"] = Constants.UtilSettings.storedCreditIRP + StringUtil.DateToString(StringUtil.ConvertToDateTime(dsCsv.Tables[0].Rows[i]["TRANS_DT"]));
                            }
                            dtPrePaidAcc.Rows.Add(dr);
                        }
                        dataTables.Add(dtPrePaidAcc);
                    }
                }
                else
                {
                    // With no positive account number, the table becomes a summary of account
                    // number, business name, both amounts, user and two running totals.
                    dtPrePaidAcc.Columns.Remove("AppType");
                    dtPrePaidAcc.Columns.Remove("FromDate");
                    dtPrePaidAcc.Columns.Remove("ToDt");
                    dtPrePaidAcc.Columns.Remove("LAST_UPD_USERID");
                    dtPrePaidAcc.Columns.Add("USER");
                    if (dsCsv != null)
                    {
                        dtPrePaidAcc.Columns.Remove("ESCROW_STAT_IND");
                        dtPrePaidAcc.Columns.Remove("TRANS_DT");
                        dtPrePaidAcc.Columns.Remove("BusName");
                        dtPrePaidAcc.Columns.Remove("CURR_TYPE");
                        dtPrePaidAcc.Columns.Remove("TotalCAD");
                        dtPrePaidAcc.Columns.Remove("TotalUSD");
                        dtPrePaidAcc.Columns.Remove("DBA_NAME");
                        dtPrePaidAcc.Columns.Remove("Descripition");
                        dtPrePaidAcc.Columns.Remove("ESCROW_PAY_TYPE");
                        dtPrePaidAcc.Columns.Add("TOTAL PREVIOUS BALANCE");
                        dtPrePaidAcc.Columns.Add("TOTAL CURRENT BALANCE");
                        // The totals accumulate row by row, so each row shows the sum up to itself
                        // and the last row holds the grand total. For example, CR_AMT_CUR values
                        // 10 and 5 give totals 10 and 15.
                        Decimal totalPrev = 0.00M;
                        Decimal totalCur = 0.00M;
                        for (int i = 0; i < dsCsv.Tables[0].Rows.Count; i++)
                        {
                            ExactLenthData = true;
                            // Convert.ToDecimal throws on a non-numeric amount, and a DBNull
                            // amount throws as well. Either exception ends the report through the
                            // catch.
                            totalCur += Convert.ToDecimal(dsCsv.Tables[0].Rows[i]["CR_AMT_CUR"]);
                            totalPrev += Convert.ToDecimal(dsCsv.Tables[0].Rows[i]["CR_AMT_PREV"]);
                            DataRow dr = dtPrePaidAcc.NewRow();
                            dr["CAN"] = dsCsv.Tables[0].Rows[i]["CAN"];
                            dr["BUS_NAME"] = "\"" + dsCsv.Tables[0].Rows[i]["BUS_NAME"]?.ToString() + "\"";
                            dr["CR_AMT_CUR"] = dsCsv.Tables[0].Rows[i]["CR_AMT_CUR"];
                            dr["CR_AMT_PREV"] = dsCsv.Tables[0].Rows[i]["CR_AMT_PREV"];
                            dr["USER"] = "\"" + dsCsv.Tables[0].Rows[i]["LAST_UPD_USERID"]?.ToString() + "\"";
                            dr["TOTAL PREVIOUS BALANCE"] = totalPrev;
                            dr["TOTAL CURRENT BALANCE"] = totalCur;
                            dtPrePaidAcc.Rows.Add(dr);
                        }
                        dataTables.Add(dtPrePaidAcc);
                    }
                }
                string newPdfFileNameNoExt = "";
                generatePdfFile = Constants.ReportFolderPath.Enterprise.PrepaidAccountPdf;
                // The 24-hour clock with seconds keeps names for two runs made in different
                // seconds distinct.
                string reportTime = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");
                if (StringUtil.equalsIgnoreCase(reportType, "DSR"))
                {
                    newPdfFileNameNoExt = generatePdfFile + "DAILY_SUMMARY_REPORT_" + reportTime;
                }
                else if (StringUtil.equalsIgnoreCase(reportType, "DTR"))
                {
                    newPdfFileNameNoExt = generatePdfFile + "DETAIL_REPORT_" + reportTime;
                }
                concatMergedFiles = Constants.AppUtil.getReportFileName(newPdfFileNameNoExt, Constants.CredentialFileSuffix.CSV, context.getUserId());
                // The folder is created before writing because StreamWriter does not create
                // missing directories.
                if (!Directory.Exists(generatePdfFile))
                {
                    Directory.CreateDirectory(generatePdfFile);
                }
                generateCSVFile(dataTables, concatMergedFiles);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntGenerateReport.generatePrepaidAccountsForCSV():" + e);
                throw new Exception("Exception in EntGenerateReport.generatePrepaidAccountsForCSV():" + e.Message, e);
            }
            logger.debug("Exiting EntGenerateReport.generatePrepaidAccountsForCSV()");
            return concatMergedFiles;
        }

        /// <summary>
        /// Writes each table as comma-joined rows in list order. A table is followed by two empty
        /// lines. Values are written as their ToString text with no escaping. Passing false to
        /// StreamWriter overwrites any existing file at mergedFilePath.
        /// </summary>
        public void generateCSVFile(List<DataTable> listOfDataTables, string mergedFilePath)
        {
            using (StreamWriter streamWriter = new StreamWriter(mergedFilePath, false))
            {
                int returnTableCt = 0;
                foreach (DataTable dataTable in listOfDataTables)
                {
                    returnTableCt++;
                    int iColCount = dataTable.Columns.Count;
                    // Only the last table gets a header line of column names. The earlier title
                    // table prints its rows alone.
                    if (returnTableCt == listOfDataTables.Count)
                    {
                        for (int i = 0; i < iColCount; i++)
                        {
                            streamWriter.Write(dataTable.Columns[i]);

                            if (i < iColCount - 1)
                            {
                                streamWriter.Write(",");
                            }
                        }
                        streamWriter.Write(streamWriter.NewLine);
                    }

                    foreach (DataRow drDataRow in dataTable.Rows)
                    {
                        for (int i = 0; i < iColCount; i++)
                        {
                            // A DBNull cell writes nothing, but its separator is still written, so
                            // every row keeps the same number of fields.
                            if (!Convert.IsDBNull(drDataRow[i]))
                            {
                                streamWriter.Write(drDataRow[i].ToString());
                            }
                            if (i < iColCount - 1)
                            {
                                streamWriter.Write(",");
                            }
                        }
                        streamWriter.Write(streamWriter.NewLine);
                    }
                    // Two line breaks after the rows leave empty lines between tables and after
                    // the last one.
                    streamWriter.Write(streamWriter.NewLine);
                    streamWriter.Write(streamWriter.NewLine);
                }
                streamWriter.Close();
            }
        }

        /// <summary>
        /// Returns the PDF path joined by "-" to whether any result rows were found. For example,
        /// it can return "path.pdf-True". The PDF is exported only when delType is "D". For any
        /// other value the path is returned but this method writes no file.
        /// </summary>
        public string GeneratePaymentCancelReportCC(DateTime fromDate, DateTime toDate, string userId, string appTYpe, string locId, SessionContext context, string delType)
        {
            bool ExactLenthData = false;
            logger.debug("Entering EntGenerateReport.GeneratePaymentCancelReportCC()");
            String generatePdfFile = "";
            String mergedFilePathPDF = "";
            String mergedFileNamePDF = "";

            string pdfPath = Constants.ReportFolderPath.Enterprise.PaymentCancelpdfFilePath;
            // The name uses the 24-hour "HH" with milliseconds. The same clock time
            // in the morning and the evening gives different names.
            generatePdfFile = pdfPath + "ENT" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The name is built before the try block, so an error from getReportFileName or
            // getUserId is not wrapped.
            mergedFileNamePDF = Constants.AppUtil.getReportFileName(generatePdfFile, Constants.CredentialFileSuffix.PDF, context.getUserId());
            try
            {
                // check for folder existence 
                if (!Directory.Exists(pdfPath))
                {
                    Directory.CreateDirectory(pdfPath);
                }
                DataSet dsXSDnew = new DataSet();
                dsXSDnew.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                DateTime DayBeforDate = fromDate.AddDays(-1);
                // As in the CSV report, the query gets one day past toDate as its end bound, while
                // the header shows toDate.
                DateTime ToDayDate = toDate.AddDays(1);
                // An empty or whitespace-only userId is passed to the query as a single space. A
                // null userId throws here and is wrapped by the catch.
                if (userId.Trim() == "")
                {
                    userId = " ";
                }
                string[] formBankCodes = new string[] { "CANCEL PAYMENT" };
                ActivityLogDto[] activityLogDto;
                // The query uses fromDate directly. The single code "CANCEL PAYMENT" is the only
                // entry in the code list it receives.
                activityLogDto = _ActivityLogQueryService.getPaymentCancelAmtDetails(userId, fromDate, ToDayDate, appTYpe, locId, formBankCodes);
                DataTable dtDTRBank = dsXSDnew.Tables["Summary_Int_Ext_user"];
                DataTable dtReport_header3 = dsXSDnew.Tables["ReportInfo"];
                DataRow drTitle_header3 = dtReport_header3.NewRow();
                drTitle_header3["Header1"] = Constants.UtilSettings.CMVReportHeader;
                drTitle_header3["FromDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate));
                drTitle_header3["ToDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate));
                string s = "";
                s = Constants.IrpSettings.WaterMarkTxt;
                drTitle_header3["watermark"] = s;
                dtReport_header3.Rows.Add(drTitle_header3);
                // Detail rows are written when there is at least one result. With no result the
                // report shows only the date range and ExactLenthData stays false.
                if (activityLogDto.Count() > 0)
                {
                    for (int i = 0; i < activityLogDto.Length; i++)
                    {
                        ExactLenthData = true;
                        DataRow drDTR = dtDTRBank.NewRow();
                        drDTR["FrmDate"] = StringUtil.DateToString(fromDate);
                        drDTR["ToDt"] = StringUtil.DateToString(toDate);
                        drDTR["OFFICE_ID"] = activityLogDto[i].OfficeId;
                        drDTR["Customers"] = activityLogDto[i].AccountNo;
                        string ex = activityLogDto[i].AppType;
                        // App type codes map to labels: "I" to IRP, "E", "O" and "T" to
                        // upper-cased resource labels, and "F" to IFTA. Any other code falls
                        // through to the upper-cased "all" label. A null AppType throws on Equals.
                        drDTR["AppType"] = (ex.Equals("I") ? "IRP" : (ex.Equals("E")) ? AppResources.lblDefaultTitleEnterprise.ToUpper() : (ex.Equals("F")) ? "IFTA" : (ex.Equals("O")) ? AppResources.lblAppTypeOO.ToUpper() : (ex.Equals("T")) ? AppResources.lblDefaultTitleFuelTax.ToUpper() : AppResources.lblAll.ToUpper());
                        dtDTRBank.Rows.Add(drDTR);
                    }
                }
                else
                {
                    // The single row with no office or account still gives the report its date
                    // range.
                    DataRow drDTR = dtDTRBank.NewRow();
                    drDTR["FrmDate"] = StringUtil.DateToString(fromDate);
                    drDTR["ToDt"] = StringUtil.DateToString(toDate);
                    dtDTRBank.Rows.Add(drDTR);
                }

                if (StringUtil.equalsIgnoreCase(delType, "D"))
                {
                    // The name is recomputed from the same inputs as before the try block, just
                    // before the report is exported to that path.
                    mergedFileNamePDF = Constants.AppUtil.getReportFileName(generatePdfFile, Constants.CredentialFileSuffix.PDF, context.getUserId());
                    Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.PaymentCancellationCC, dsXSDnew, string.Empty, string.Empty, mergedFileNamePDF);
                }
            }
            catch (Exception e)
            {
                logger.fatal("Exception in EntGenerateReport.GeneratePaymentCancelReportCC():" + e);
                throw new Exception("Exception in EntGenerateReport.GeneratePaymentCancelReportCC():" + e.Message, e);
            }
            logger.debug("Exiting EntGenerateReport.GeneratePaymentCancelReportCC()");
            // bool.ToString gives "True" or "False", so callers split the suffix after the last
            // "-" to learn whether any results were found.
            return mergedFileNamePDF + "-" + ExactLenthData;
        }
    }//end of class
}//end of namespace
