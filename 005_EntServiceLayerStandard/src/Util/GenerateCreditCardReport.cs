/*
 * Builds a credit card payment report for an account and date range. It reads the result tables'
 * layout from an XSD schema and fills a search-criteria row and a header row. It asks the payment
 * query service for matching payments, then copies each payment into a report row. Rows that
 * repeat the same cart and payment timestamp leave the shared columns blank. The data is then
 * exported either to PDF through the report loader or to an Excel workbook, depending on the
 * delivery type, and the chosen file path is returned. The Excel build also adds a fixed table of
 * payment method codes. It takes a static lock while it switches the process-wide resource
 * culture.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using EntServiceLayer.Standard.Service.IQuery;
using ExcelUtility.DataSet;
using ExcelUtility.Excel;
using ExcelUtility.UI;
using ExcelUtility.UI.Enums;
using ExcelUtility.UI.Interfaces;
using ExcelUtility.UI.Utility;
using ExcelUtility.Workbook;
using ExcelUtility.Workbook.Enums;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using Utility.Standard.Vo.Enterprise;
using static Utility.Standard.Util.Constants;

namespace EntServiceLayer.Standard.Util
{
    /// <summary>
    /// Request Description :Credit Card Payment Report
    /// Request No          :FSD_UI_IRP_51_A
    /// Date                :JNED 2016
    /// </summary>

    public class GenerateCreditCardReport
    {
        /// <summary>
        /// Static logger shared by every instance; it records the entry, the exit and any fatal
        /// exception of the report methods.
        /// </summary>
        private static AppLogger logger = new AppLogger(typeof(GenerateCreditCardReport));

        /// <summary>
        /// Static lock object that serialises every Excel export in the process, because those
        /// exports change the static AppResources.Culture, which all callers share.
        /// </summary>
        private static readonly object resourceCultureLock = new object();

        /// <summary>
        /// Query service supplied through the constructor; generateCCPaymentReport calls it once
        /// per report to fetch the payment rows.
        /// </summary>
        private readonly IPaymentQueryService _paymentQueryService;
        private bool IsPrintRequired = false;
        
        private string elecDelType = null;
        
        /// <summary>
        /// Injecting PaymentQueryService object
        /// </summary>
        /// <param name="paymentQueryService">paymentQueryService object</param>
        public GenerateCreditCardReport(IPaymentQueryService paymentQueryService)
        {
            _paymentQueryService = paymentQueryService;
        }

        /// <summary>
        /// Generates credit card payment report data.
        /// </summary>
        /// <param name="accountNo">Account Number.</param>
        /// <param name="frmDt">From date</param>
        /// <param name="toDt">To date</param>
        /// <param name="payerUserID">Payer user ID</param>
        /// <param name="creditCardMaskNBR">Credit card mask number</param>
        /// <param name="paymentStatus">array of Payment Status</param>
        /// <param name="authorizationNo">Authorization No</param>
        /// <param name="appType">array of  Application type</param>
        /// <param name="ccAmount">Amount</param>
        /// <param name="invoiceNo">Invoice Number</param>
        /// <param name="elecDevType">ElectronicDeliveryType</param>
        /// <param name="sessionContext">Session Context</param>
        /// <param name="cartId">Cart ID</param>
        /// <param name="appErrors"></param>
        /// <param name="totalCount"></param>
        /// <returns>Report file path</returns>
        public string generateCCPaymentReport(int accountNo,
                                              DateTime frmDt,
                                              DateTime toDt,
                                              string payerUserID,
                                              string creditCardMaskNBR,
                                              string[] paymentStatus,
                                              string authorizationNo,
                                              string[] appType,
                                              decimal ccAmount,
                                              int invoiceNo,
                                              string elecDevType,
                                              SessionContext sessionContext,
                                              int cartId,
                                              ref AppErrors appErrors,
                                              ref int totalCount,
                                              ref bool isDataFound
                                              )
        {
            // appErrors is replaced with a fresh instance, so any errors the caller passed in are
            // dropped and only the export-limit warning set below can come back.
            logger.debug("Entering GenerateCreditCardReport.generateCCPaymentReport()");
            appErrors = new AppErrors();


            // The typed tables SearchParameters, CC_Payment_Data and ReportInfo come from the
            // schema read on the next line, so each column name used below must exist in that XSD
            // or the row assignments throw.
            DataSet ds = new DataSet();
            
            ds.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            
            // Both output files go in this folder, which is created inside the try block if it
            // does not yet exist.
            string folderPath = Constants.ReportFolderPath.Enterprise.CCPaymentReportFilePath;
            string path = "";
            string path1 = "";
            // timestamp to ensure unique file name
            string timestamp = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");

            // The base name joins the folder, the upper-case report name and a second-resolution
            // timestamp, for example "...CC_PAYMENT_REPORT_05.03.2024.14.07.09" before the suffix
            // is added.
            string filename = folderPath + "CC_Payment_Report".ToUpper() + "_" + timestamp;
            // Two candidate paths are built from the same base name: one with the PDF suffix and
            // one with the XLS suffix. Which one is returned depends on elecDevType further down.
            path = AppUtil.getReportFileName(
                filename,
                CredentialFileSuffix.PDF,
                sessionContext.getUserId());
            path1 = AppUtil.getReportFileName(filename,
                CredentialFileSuffix.XLS,
                sessionContext.getUserId());

            string[] appTypeFullNames;
            string[] paymentStatusFullNames;

            // A row limit is set only for Excel delivery ("X"), read from the settings; for every
            // other delivery type 0 is passed to the query service. The same value is later
            // compared with totalCount to raise the truncation message.
            int maxLimitForExportData = StringUtil.equalsIgnoreCase(elecDevType, "X") ?
                Convert.ToInt32(UtilSettings.MaxLimitForExportData) : 0;

            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                // These three table lookups return null if the schema lacks a table of that name,
                // and the next statements would then throw inside the try.
                DataTable dtSearchParameters = ds.Tables["SearchParameters"];
                DataTable dbCCPaymentDetails = ds.Tables["CC_Payment_Data"];
                DataTable dtReportInfo = ds.Tables["ReportInfo"];
                // A single ReportInfo row carries the header text and the watermark used by the
                // PDF layout.
                DataRow drReportInfo = dtReportInfo.NewRow();
                drReportInfo["Header1"] = UtilSettings.ReportHeaderEn;
                drReportInfo["watermark"] = IrpSettings.WaterMarkTxt;
                dtReportInfo.Rows.Add(drReportInfo);

                // The query is sorted by CART_ID ascending. The duplicate-suppression loop below
                // depends on this, because it only compares each row with the row just before it.
                SortDirection sortDirection = SortDirection.ASCENDING;
                int sortOrder = 1;
                string sortColumn = "CART_ID";

                // The status and application-type codes are turned into display names first, so
                // the search-criteria row can show them; the query itself still receives the raw
                // code arrays.
                getFullNames(paymentStatus, appType, out appTypeFullNames, out paymentStatusFullNames);
                // isDataFound and totalCount are passed by reference and filled by the query
                // service, so the caller gets them back even though the method returns only a
                // path.
                DataSet dsCCPaymentDetails = _paymentQueryService.getCreditCardPaymentReportData(
                                                                accountNo,
                                                                frmDt,
                                                                toDt,
                                                                payerUserID,
                                                                creditCardMaskNBR,
                                                                paymentStatus,
                                                                authorizationNo,
                                                                appType,
                                                                ccAmount,
                                                                invoiceNo,
                                                                elecDevType,
                                                                ref isDataFound,
                                                                sessionContext,
                                                                cartId, 
                                                                sortOrder,
                                                                sortColumn,
                                                                sortDirection,
                                                                ref totalCount,
                                                                maxLimitForExportData);

                // One criteria row is written, in this column order: account, payer, from date, to
                // date, card mask, authorisation, amount, invoice, statuses, application types and
                // cart.
                DataRow drtime = dtSearchParameters.NewRow();
                // Numeric criteria of zero or less (account, amount, invoice, cart) are shown as
                // blank rather than as "0".
                drtime["StringColumn1"] = (accountNo > 0) ? accountNo.ToString() : string.Empty;
                drtime["StringColumn2"] = payerUserID;
                drtime["StringColumn3"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(frmDt));
                drtime["StringColumn4"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDt));
                drtime["StringColumn5"] = creditCardMaskNBR;
                drtime["StringColumn6"] = authorizationNo;
                drtime["StringColumn7"] = (ccAmount > 0) ? ccAmount.ToString() : string.Empty;
                drtime["StringColumn8"] = (invoiceNo > 0) ? invoiceNo.ToString() : string.Empty;
                // If no status code maps to a display name, including when the array is empty, the
                // criterion reads "ALL"; otherwise the names are joined, for example "Paid,
                // Pending".
                drtime["StringColumn9"] = (paymentStatusFullNames.Length == 0) ? "ALL" : string.Join(", ", paymentStatusFullNames);
                drtime["StringColumn10"] = (appTypeFullNames.Length == 0) ? "ALL" : string.Join(", ", appTypeFullNames);
                drtime["StringColumn11"] = (cartId > 0) ? cartId.ToString() : string.Empty;
                dtSearchParameters.Rows.Add(drtime);

                // The first row always fills the shared columns, because these start values match
                // no real row unless it has cart ID 0 and a DateTime.MinValue timestamp.
                Int32 previousCartId = 0;
                DateTime previousWPCreateTS = DateTime.MinValue;

                foreach (DataRow item in dsCCPaymentDetails.Tables[0].Rows)
                {
                    // Each source row becomes exactly one report row; only the shared cart columns
                    // may be left blank.
                    var drworkflow = dbCCPaymentDetails.NewRow();

                    //The following will ensure that we dont duplicate the column data for the records of the same cart.
                    Int32 currentCartId = (Int32)item["CART_ID"];
                    DateTime currentWPCreateTS = (DateTime)item["WP_CREATE_TS"];

                    // Shared columns are filled only when the cart ID or the payment timestamp
                    // differs from the previous row. For rows (cart 10, ts A), (10, A), (11, B),
                    // rows one and three get them, and row two shows only its invoice, type, key
                    // and status.
                    if ((currentCartId != previousCartId) || (previousWPCreateTS != currentWPCreateTS))
                    {
                        previousCartId = currentCartId;
                        previousWPCreateTS = currentWPCreateTS;
                        printCommonColumnsForCCReport(item, drworkflow);
                    }

                    // These four per-invoice columns are filled on every row, whether or not the
                    // shared columns were.
                    drworkflow["InvoiceNo"] = item["INV_ID"].ToString();
                    drworkflow["ApplicationType"] = item["APPLICATION_TYPE"].ToString();
                    drworkflow["TransactionKey"] = item["TRANSACTION_KEY"].ToString();
                    drworkflow["SupplementStatus"] = item["SUPPLEMENT_STATUS"].ToString();
                    dbCCPaymentDetails.Rows.Add(drworkflow);
                }

                // Delivery type "D" exports the filled DataSet to a PDF at path. The match ignores
                // case, so "d" works too.
                if (StringUtil.equalsIgnoreCase(elecDevType, "D"))
                {
                    //If user selects PDF option , then proceed with CrystalReport and export the file to PDF and send its path to the Presentation Layer.
                    AppUtil.reportLoadAndExportToDisk(false,
                                                      false,
                                                      Urls.CrystalRepots.CCPaymentReport,
                                                      ds,
                                                      string.Empty,
                                                      string.Empty,
                                                      path,
                                                      IsPrintRequired);
                }
                else if (StringUtil.equalsIgnoreCase(elecDevType, "X"))
                {
                    //If user selects EXCEL Option , then user generateCCPaymentExcel(...) to generate excel and send the path of Excel to Presentation Layer.
                    path = this.generateCCPaymentExcelReport(ds, accountNo, frmDt, toDt, payerUserID, creditCardMaskNBR,
                                                             paymentStatus,
                                                             authorizationNo, appType, ccAmount, invoiceNo, cartId,
                                                             path1,
                                                             sessionContext.UserLanguagePref
                        );

                    // The truncation message is added only when a limit is set and the query
                    // reported more matches than it. With a limit of 5000 and a totalCount of
                    // 7200, GEN4504 is added with "5000" and "7200" as arguments.
                    if ((maxLimitForExportData > 0) && (maxLimitForExportData < totalCount))
                    {
                        appErrors.addAppError((UtilSettings.ApplicationMessages("GEN4504",
                            new[] { maxLimitForExportData.ToString(), totalCount.ToString() })));
                    }

                }
            }
            catch (Exception ex)
            {
                // Any failure in the steps above is logged as fatal and rethrown as a new
                // Exception whose message carries the original message and which keeps the
                // original as InnerException.
                logger.fatal("Exception in GenerateCreditCardReport.generateCCPaymentReport():" + ex);
                throw new Exception("Exception in GenerateCreditCardReport.generateCCPaymentReport():" + ex.Message, ex);
            }
            logger.debug("Exiting GenerateCreditCardReport.generateCCPaymentReport()");
            // For "X" this is the Excel path returned by the workbook builder; otherwise it is the
            // PDF path built at the start.
            return path;
        }


        /// <summary>
        /// Gets the full names for the application type and payment status .
        /// </summary>
        /// <param name="paymentStatus">Payment status</param>
        /// <param name="appType">Application Type</param>
        /// <param name="apptype">Full name of the appType</param>
        /// <param name="pmtstatus">Full name of the payment status</param>
        private static void getFullNames(string[] paymentStatus, string[] appType, out string[] apptype,out string[] pmtstatus)
        {
             // Each output array starts the same length as its input, so index i in the output
             // lines up with code i; entries whose code is not found stay null.
             apptype = new string[appType.Length];
             pmtstatus= new string[paymentStatus.Length];

            // Application types and payment statuses are each looked up in their own code-to-name
            // dictionary in Constants.
            PopulateFullNames(appType, Constants.ApplicationTypeFullName, ref apptype);
            PopulateFullNames(paymentStatus, Constants.PaymentStatusFullName, ref pmtstatus);
            // Nulls left by unknown or empty codes are removed. For example, two status codes of
            // which only one is in the dictionary give a one-element array, and no known codes
            // give an empty array, which callers print as "ALL".
            pmtstatus = pmtstatus.Where(s => s != null).ToArray();
            apptype = apptype.Where(s => s != null).ToArray();
        }

        /// <summary>
        /// Method to populate Full Name
        /// </summary>
        /// <param name="source">Paymentsatus/appType vale</param>
        /// <param name="fullNameDictionary">Dictionary for shortname and its fullname</param>
        /// <param name="target">destination string array</param>
        private static void PopulateFullNames(string[] source, Dictionary<string,string> fullNameDictionary, ref string[] target)
        {
            // target must be at least as long as source; getFullNames guarantees this by sizing it
            // from source.Length.
            for (var i = 0; i < source.Length; i++)
            {
                // Null or empty codes, and codes missing from the dictionary, are skipped, which
                // leaves target[i] null for getFullNames to filter. Dictionary lookups match the
                // exact key.
                if (!string.IsNullOrEmpty(source[i]) && fullNameDictionary.ContainsKey(source[i]))
                {
                    target[i] = fullNameDictionary[source[i]];
                }
            }
        }


        /// <summary>
        /// generateCCPaymentExcelReport method is responsible to processs and print the
        /// query results for the excel report of the criteria choosed.
        /// </summary>
        /// <param name="MvWebPayDetailDS">Dataset to hold the selected fields</param>
        /// <param name="accountNo">Account number</param>
        /// <param name="frmDt">From date</param>
        /// <param name="toDt">To date</param>
        /// <param name="payerUserID">Payer User ID</param>
        /// <param name="creditCardMaskNBR">Credit card mask number</param>
        /// <param name="paymentStatus">Payment status</param>
        /// <param name="authorizationNo">Authorization number</param>
        /// <param name="appType">Application type</param>
        /// <param name="ccAmount">CC amount</param>
        /// <param name="invoiceNo">Invoice number</param>
        /// <param name="cartId">Cart ID</param>
        /// <param name="excelFilePath">Export file path.</param>
        /// <param name="userLanguagePref">Language preference</param>

        /// Returns(1): File Path of the report
        private String generateCCPaymentExcelReport(DataSet MvWebPayDetailDS,
                                                    int accountNo,
                                                    DateTime frmDt,
                                                    DateTime toDt,
                                                    string payerUserID,
                                                    string creditCardMaskNBR,
                                                    string[] paymentStatus,
                                                    string authorizationNo,
                                                    string[] appType,
                                                    decimal ccAmount,
                                                    int invoiceNo,
                                                    int cartId,
                                                    string excelFilePath,
                                                    string userLanguagePref
            )
        {
            // The errors object created next is local and is never returned or added to.
            logger.info("Entering GenerateCreditCardReport.generateCCPaymentExcelReport()");
            var errors = new AppErrors();

            //As we are not changing language per report.html, we have to explicitly write code for culture.
            CultureInfo fr = new CultureInfo("fr-FR");
            // Two fixed cultures are set up, US English and French. The labels, headers and
            // criteria are built in English, and then the workbook is rendered in the user's
            // language, choosing "en" only when the preference matches the English constant and
            // French otherwise.
            CultureInfo en = new CultureInfo("en-US");
            CultureInfo english = en;

            // The whole export runs inside the static lock, so no other export can change
            // AppResources.Culture between setting it and reading the labels below.
            lock (resourceCultureLock)
            {
            try
            {
                var dataFormatter = new DateFormatter(true);
                var workbookName = "CREDIT CARD PAYMENT REPORT";

                var inputDataSetToWorksheets = new List<InputDataSetToWorkSheet>();

                //Step#1: Creating WS WORKSHEET contents

                var dataSetToWorksheet = new InputDataSetToWorkSheet();

                // The culture is forced to English before the search parameters and column headers
                // are built, so the labels and headers they read from the resources come out in
                // English.
                Utility.Standard.Resources.AppResources.Culture = english;

                // Unlike the PDF criteria row, this builds a labelled list of criteria for the
                // worksheet's top section.
                var searchParameters = this.getCCSearchParameter(accountNo,
                                                                 frmDt,
                                                                 toDt,
                                                                 payerUserID,
                                                                 creditCardMaskNBR,
                                                                 paymentStatus,
                                                                 authorizationNo,
                                                                 appType,
                                                                 ccAmount,
                                                                 invoiceNo,
                                                                 cartId
                    );

                // Thirteen single-column groups for the payment table. Their ColumnKey values must
                // match the CC_Payment_Data column names filled in generateCCPaymentReport.
                var exportCCPaymentColumnGroup = getExportCCPaymentColumnHeader();

                var PaymentMethodDescriptionColumnGroup = getPaymentMethodDescriptionColumnGroupHeader();


                // The fixed payment-method code table is added to the caller's DataSet, so that
                // DataSet gains a "getDsPaymentDescription" table and is changed by this call.
                var tableData = getPaymentDiscriptionDatatable();
                MvWebPayDetailDS.Tables.Add(tableData);



                dataSetToWorksheet.SearchParametersCellCount = 9;

                dataSetToWorksheet.WorksheetName = "CREDIT CARD PAYMENT REPORT";


                // The run date is taken when the worksheet is set up, not when the data was
                // queried.
                dataSetToWorksheet.RunDate = DateTime.Now;
                dataSetToWorksheet.MainHeader = "ROAD REGISTRATION AUTHORITY";
                dataSetToWorksheet.Subheader = "CREDIT CARD PAYMENT REPORT";
                dataSetToWorksheet.SearchParameteres = searchParameters;
                // DataTableNames, DataTableColumnGroups and DataTablesGroupByColumns are matched
                // by index: entry 0 is the payment table and entry 1 is the code table. All three
                // lists must stay the same length and in the same order.
                dataSetToWorksheet.DataTableNames = new List<string>() { "CC_Payment_Data", tableData.TableName };

                dataSetToWorksheet.DataTableColumnGroups =
                    new List<List<InputDataTableColumnGroup>>() { exportCCPaymentColumnGroup, PaymentMethodDescriptionColumnGroup };

                //To group the data in the selected columns.
                //if the column group is not intended to merge, use "string.Empty".

                dataSetToWorksheet.DataTablesGroupByColumns = new List<string>() { string.Empty, string.Empty };

                // Only one worksheet is set up, so the workbook contains this single sheet holding
                // both tables.
                inputDataSetToWorksheets.Add(dataSetToWorksheet);


                //Step#2: create excel data workbook object 
                Utility.Standard.Resources.AppResources.Culture = StringUtil.equalsIgnoreCase(userLanguagePref, LanguagePreferences.ENGLISH) ? en : fr;

                // The workbook factory is passed as a lambda together with the DataSet and the
                // worksheet specs. Any resource text the builder reads now uses the
                // user-preference culture set just above, not English.
                var exportData = ExcelUtility.UI.Utility.WorkBookUIUtility.GetWorkBookUI(() => new ExcelWorkBook(dataFormatter, workbookName), MvWebPayDetailDS, inputDataSetToWorksheets);


                //save the file
                exportData.SaveFile(excelFilePath);


            }
            catch (Exception ex)
            {
                // On failure the culture is set back to the user's language before the exception
                // leaves the lock. The failure is logged and rethrown with the original exception
                // as its inner exception.
                Utility.Standard.Resources.AppResources.Culture = StringUtil.equalsIgnoreCase(userLanguagePref, LanguagePreferences.ENGLISH) ? en : fr;
                logger.fatal("Exception in GenerateCreditCardReport.generateCCPaymentExcelReport():" + ex);
                throw new Exception("Exception in GenerateCreditCardReport.generateCCPaymentExcelReport():" + ex.Message, ex);
            }
            }
            // The lock has been released by this point; what is returned is the input path
            // unchanged.
            logger.info("Exiting GenerateCreditCardReport.generateCCPaymentExcelReport()");

            //Return the excelfilepath
            var filepath = excelFilePath;



            return filepath;
        }

        /// <summary>
        /// Method to populate common data across different rows.
        /// </summary>
        /// <param name="item">Datarow of main datatable</param>
        /// <param name="drworkflow">Datarow of the result datatable</param>
        private static void printCommonColumnsForCCReport(DataRow item, DataRow drworkflow)
        {
            // Fills the cart-level columns that generateCCPaymentReport writes only once per cart
            // and payment timestamp. Every value is converted to a string, so DBNull becomes an
            // empty string.
            drworkflow["CartID"] = item["CART_ID"].ToString();
            drworkflow["AccountNo"] = item["ACCOUNT_NBR"].ToString();
            drworkflow["PayerUserID"] = item["CREATE_USERID"].ToString();
            // The payment timestamp is formatted with its time included, unlike the criteria
            // dates, which are formatted as dates only.
            drworkflow["PaymentDate"] = StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(item["WP_CREATE_TS"]));
            drworkflow["AuthorizationNo"] = item["WB_AUTH_CD"].ToString();
            drworkflow["CCMaskNo"] = item["CREDIT_CARD_MASK_NBR"].ToString();
            drworkflow["CCAmount"] = item["CC_TRANSACTION_AMOUNT"].ToString();
            // The payment method is trimmed, so padded values from the query match the codes
            // listed in the acronym table.
            drworkflow["PaymentMethod"] = StringUtil.trim(item["PAYMENT_METHOD"].ToString());
            drworkflow["PaymentStatus"] = item["PAY_STAT_IND"].ToString();
        }

        /// <summary>
        /// Method to get the search Parameters 
        /// </summary>
        /// <returns>List of Searchparameter</returns>
        /// <param name="accountNo">Account number</param>
        /// <param name="frmDt">From date</param>
        /// <param name="toDt">To date</param>
        /// <param name="payerUserID">Payer User ID</param>
        /// <param name="creditCardMaskNBR">Credit card mask number</param>
        /// <param name="paymentStatus">Payment status</param>
        /// <param name="authorizationNo">Authorization number</param>
        /// <param name="appType">Application type</param>
        /// <param name="ccAmount">CC amount</param>
        /// <param name="invoiceNo">Invoice number</param>
        /// <param name="cartId"></param>
        /// Returns(1): the search parameters specified by the criteria.
        private List<SearchParameter> getCCSearchParameter(int accountNo,
                                                           DateTime frmDt,
                                                           DateTime toDt,
                                                           string payerUserID,
                                                           string creditCardMaskNBR,
                                                           string[] paymentStatus,
                                                           string authorizationNo,
                                                           string[] appType,
                                                           decimal ccAmount,
                                                           int invoiceNo,
                                                           int cartId
            )
        {
            // The full names are looked up again here rather than reused from
            // generateCCPaymentReport, so both report formats go through the same code-to-name
            // mapping.
            string[] appTypeFullName;
            string[] paymentStatusFullName;
            getFullNames(paymentStatus, appType, out appTypeFullName, out paymentStatusFullName);

            List<SearchParameter> searchParameters = new List<SearchParameter>();
            // Labels come from AppResources in whichever culture is current, which the Excel
            // method sets to English before calling this. Numeric values of zero or less are shown
            // blank.
            searchParameters.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblAccountNo, (accountNo > 0) ? accountNo.ToString() : string.Empty));
            searchParameters.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblInvoiceNo, (invoiceNo > 0) ? invoiceNo.ToString() : string.Empty));
            searchParameters.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblCartId, (cartId > 0) ? cartId.ToString() : string.Empty));
            searchParameters.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblCreditCardMaskNBR, creditCardMaskNBR));
            // The amount label gets a literal " ($)" suffix that is not part of the resource text.
            searchParameters.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblCreditCardAmonut + " ($)", (ccAmount > 0) ? ccAmount.ToString() : string.Empty));
            searchParameters.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblAuthorizationNo, authorizationNo));
            searchParameters.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblPayerUserId, payerUserID));
            // The start and end dates are shown as dates only, in the same format as the PDF
            // criteria row.
            searchParameters.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblPaymentStartDate, StringUtil.DateToString(StringUtil.ConvertToDateTime(frmDt))));
            searchParameters.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblPaymentEndDate, StringUtil.DateToString(StringUtil.ConvertToDateTime(toDt))));
            // Application types and payment statuses read "ALL" when no code maps to a name; the
            // null checks here only guard the arrays that getFullNames already builds.
            searchParameters.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblApplicationType, (appTypeFullName == null || appTypeFullName.Length == 0) ? "ALL" : string.Join(", ", appTypeFullName)));
            searchParameters.Add(new SearchParameter(Utility.Standard.Resources.AppResources.lblPaymentStatus, (paymentStatusFullName == null || paymentStatusFullName.Length == 0) ? "ALL" : string.Join(", ", paymentStatusFullName)));
            return searchParameters;
        }

        /// <summary>
        /// Column Headers for the data that is fetched and to be presented to the User.
        /// </summary>
        /// <returns>List of data with column headers</returns>

        private List<InputDataTableColumnGroup> getExportCCPaymentColumnHeader()
        {
            // Each column's ColumnKey ties it to a CC_Payment_Data column, and the header text is
            // the resource label in upper case. The widths and alignments are passed to the Excel
            // layout as they stand.
            var colCartId = new InputDataTableColumnFilter()
            {
                ColumnKey = "CartID",
                HeaderText = Utility.Standard.Resources.AppResources.hdrCartID.ToUpper(),
                ColumnWidth = 28,
                DataHAlignment = HorizontalAlignment.CENTER
            };



            // Columns with no vertical alignment or wrap setting, such as this one, keep the Excel
            // builder's defaults.
            var colAccountNo = new InputDataTableColumnFilter()
            {
                ColumnKey = "AccountNo",
                HeaderText = Utility.Standard.Resources.AppResources.lblAccountNo.ToUpper(),
                ColumnWidth = 18,
            };

            var colPayerUserID = new InputDataTableColumnFilter()
            {
                ColumnKey = "PayerUserID",
                DataVAlignment = VerticalAlignment.TOP,
                DataWrapText = true,
                HeaderText = Utility.Standard.Resources.AppResources.lblPayerUserId.ToUpper(),
                ColumnWidth = 19,
            };

            var colPaymentDate = new InputDataTableColumnFilter()
            {
                ColumnKey = "PaymentDate",
                DataVAlignment = VerticalAlignment.TOP,
                DataWrapText = true,
                HeaderText = Utility.Standard.Resources.AppResources.lblPaymentDate.ToUpper(),
                Datatype = DataItemColumnDataType.DATE_PLUSTIME,
                ColumnWidth = 23,
            };

            var colAuthorizationNo = new InputDataTableColumnFilter()
            {
                ColumnKey = "AuthorizationNo",
                DataVAlignment = VerticalAlignment.TOP,
                DataWrapText = true,
                HeaderText = Utility.Standard.Resources.AppResources.lblAuthorizationNo.ToUpper(),
                ColumnWidth = 18,
            };

            var colCCMaskNo = new InputDataTableColumnFilter()
            {
                ColumnKey = "CCMaskNo",
                DataVAlignment = VerticalAlignment.TOP,
                DataWrapText = true,
                HeaderText = Utility.Standard.Resources.AppResources.lblCreditCardMaskNBR.ToUpper(),
                ColumnWidth = 20,
            };

            // The amount header adds " ($)" after the upper-cased label, matching the
            // search-parameter label.
            var colCCAmount = new InputDataTableColumnFilter()
            {
                ColumnKey = "CCAmount",
                HeaderText = Utility.Standard.Resources.AppResources.lblCreditCardAmonut.ToUpper() + " " + "($)",
                ColumnWidth = 16,
            };

            var colPaymentMethod = new InputDataTableColumnFilter()
            {
                ColumnKey = "PaymentMethod",
                DataVAlignment = VerticalAlignment.TOP,
                DataWrapText = true,
                HeaderText = Utility.Standard.Resources.AppResources.lblPaymentMethod.ToUpper(),
                ColumnWidth = 20,
            };

            var colPaymentStatus = new InputDataTableColumnFilter()
            {
                ColumnKey = "PaymentStatus",
                DataVAlignment = VerticalAlignment.TOP,
                DataWrapText = true,
                HeaderText = Utility.Standard.Resources.AppResources.lblPaymentStatus.ToUpper(),
                ColumnWidth = 20,
            };

            var colInvoiceNo = new InputDataTableColumnFilter()
            {
                ColumnKey = "InvoiceNo",
                DataVAlignment = VerticalAlignment.TOP,
                DataWrapText = true,
                HeaderText = Utility.Standard.Resources.AppResources.lblInvoiceNo.ToUpper(),
                ColumnWidth = 15,
                DataHAlignment = HorizontalAlignment.CENTER
            };

            var colApplicationType = new InputDataTableColumnFilter()
            {
                ColumnKey = "ApplicationType",
                DataVAlignment = VerticalAlignment.TOP,
                DataWrapText = true,
                HeaderText = Utility.Standard.Resources.AppResources.lblApplicationType.ToUpper(),
                ColumnWidth = 17,
            };

            var colTransaction = new InputDataTableColumnFilter()
            {
                ColumnKey = "TransactionKey",
                DataVAlignment = VerticalAlignment.TOP,
                DataWrapText = true,
                HeaderText = Utility.Standard.Resources.AppResources.lblTransKey.ToUpper(),
                ColumnWidth = 32,
            };

            var colSupplementStatus = new InputDataTableColumnFilter()
            {
                ColumnKey = "SupplementStatus",
                DataVAlignment = VerticalAlignment.TOP,
                DataWrapText = true,
                HeaderText = Utility.Standard.Resources.AppResources.lblSupplementStatus.ToUpper(),
                ColumnWidth = 21,
            };
            // Each column gets its own group with no group header, so the payment table has no
            // merged header row. The order of the Add calls sets the order of the worksheet
            // columns.
            var columnGroupHeaders = new List<InputDataTableColumnGroup>();

            columnGroupHeaders.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { colCartId } });
            columnGroupHeaders.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { colAccountNo } });
            columnGroupHeaders.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { colPayerUserID } });
            columnGroupHeaders.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { colPaymentDate } });
            columnGroupHeaders.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { colAuthorizationNo } });
            columnGroupHeaders.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { colCCMaskNo } });
            columnGroupHeaders.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { colCCAmount } });
            columnGroupHeaders.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { colPaymentMethod } });
            columnGroupHeaders.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { colPaymentStatus } });
            columnGroupHeaders.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { colInvoiceNo } });
            columnGroupHeaders.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { colApplicationType } });
            columnGroupHeaders.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { colTransaction } });
            columnGroupHeaders.Add(new InputDataTableColumnGroup() { Columns = new List<InputDataTableColumnFilter>() { colSupplementStatus } });

            return columnGroupHeaders;
        }

        /// <summary>
        /// Build the header of the list of Inpudatatablecolumngroup
        /// </summary>
        /// <returns>Inpudatatablecolumngroup header</returns>
        public List<InputDataTableColumnGroup> getPaymentMethodDescriptionColumnGroupHeader()
        {


            // The three columns use the same names as those in getPaymentDiscriptionDatatable, and
            // the headers are fixed English text rather than resource strings.
            var colPaymentDetail = new InputDataTableColumnFilter()
            {
                ColumnKey = "Payment_Details",
                HeaderText = "Payment Details",
            };

            var colPaymentMethodCode = new InputDataTableColumnFilter()
            {
                ColumnKey = "Payment_Method_Code",
                HeaderText = "Payment Method Code",
                ColumnWidth = 20,
            };

            var colDescription = new InputDataTableColumnFilter()
            {
                ColumnKey = "Description",
                HeaderText = "Description",
            };





            var columnGroupHeaders = new List<InputDataTableColumnGroup>();

            // Unlike the payment table, all three code-table columns share one group headed
            // "ACRONYM DESCRIPTIONS", which spans them.
            columnGroupHeaders.Add(new InputDataTableColumnGroup()
            {
                HeaderText = "ACRONYM DESCRIPTIONS",
                Columns = new List<InputDataTableColumnFilter>() { colPaymentDetail, colPaymentMethodCode, colDescription }
            });



            return columnGroupHeaders;
        }
        /// <summary>
        /// Method to fetch the Datatable for the Acronym.
        /// </summary>
        /// <returns></returns>
        public DataTable getPaymentDiscriptionDatatable()
        {

            // The table name, "getDsPaymentDescription", is what the worksheet spec refers to
            // through tableData.TableName. Adding it to a DataSet that already holds a table of
            // that name would throw.
            var dataTable = new System.Data.DataTable("getDsPaymentDescription");
            dataTable.Columns.Add("Payment_Details", typeof(string));
            dataTable.Columns.Add("Payment_Method_Code", typeof(string));
            dataTable.Columns.Add("Description", typeof(string));

            // Nine CAD rows and nine USD rows give eighteen fixed code rows. Each row holds a
            // currency, a method code and its description.
            AddPaymentRow(dataTable, "CAD", "CICEF", "CERTIFIED FUNDS");

            AddPaymentRow(dataTable, "CAD", "CICHQ", "CHEQUE");

            AddPaymentRow(dataTable, "CAD", "CICRD", "CREDIT CARD");

            AddPaymentRow(dataTable, "CAD", "CICSH", "CASH");

            AddPaymentRow(dataTable, "CAD", "CIDEC", "DEBIT CARD");

            AddPaymentRow(dataTable, "CAD", "CCIPR", "IRP PRE-PAID");

            AddPaymentRow(dataTable, "CAD", "CIISC", "IRP STORED CREDIT");

            AddPaymentRow(dataTable, "CAD", "CIOPR", "OO PRE-PAID");

            AddPaymentRow(dataTable, "CAD", "CLOSC", "OO STORED CREDIT");

            AddPaymentRow(dataTable, "USD", "UICEF", "CERTIFIED FUNDS");

            AddPaymentRow(dataTable, "USD", "UICHQ", "CHEQUE");

            AddPaymentRow(dataTable, "USD", "UICSH", "CASH");

            AddPaymentRow(dataTable, "USD", "UIIPR", "IRP PRE-PAID");

            AddPaymentRow(dataTable, "USD", "UIISC", "IRP STORED CREDIT");

            AddPaymentRow(dataTable, "USD", "UIOPR", "OO PRE-PAID");

            AddPaymentRow(dataTable, "USD", "UIOSC", "OO STORED CREDIT");

            AddPaymentRow(dataTable, "USD", "UICRD", "CREDIT CARD");

            AddPaymentRow(dataTable, "USD", "UIDEC", "DEBIT CARD");

            return dataTable;

        }

        /// <summary>
        /// Method to add row into the Datatable
        /// </summary>
        /// <param name="dataTable">paypiddetailsDT</param>
        /// <param name="paymentDetails">Payment detail</param>
        /// <param name="methodCode">method code</param>
        /// <param name="description">description for the method code.</param>
        public static void AddPaymentRow(DataTable dataTable, string paymentDetails, string methodCode, string description)
        {

            // The column names used here must exist in dataTable; this is only called with the
            // table built in getPaymentDiscriptionDatatable.
            var drPaymentStatuses = dataTable.NewRow();
            drPaymentStatuses["Payment_Details"] = paymentDetails;
            drPaymentStatuses["Payment_Method_Code"] = methodCode;
            drPaymentStatuses["Description"] = description;
            dataTable.Rows.Add(drPaymentStatuses);

        }
        /// <summary>
        /// Read-write access to elecDelType, which the report methods in this class never read;
        /// they use their elecDevType parameter instead.
        /// </summary>
        public string ElectronicDeliveryType
        {
            get { return elecDelType; }
            set { elecDelType = value; }
        }
    }

}
