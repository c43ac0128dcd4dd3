/*
 * Builds the pre-paid deposit report for a date range, application type and optional account, as a
 * Crystal PDF or an Excel workbook. generatePrepaidDepositReport queries the payment service,
 * copies each row into tables of a DataSet loaded from the EntCrystal.xsd schema, and picks an
 * export path from the delivery type. The Excel path hands the raw query DataSet to
 * generatePrePaidDepositExcelReport, which adds a payment-method description table from the
 * injected credit-card report helper. Column headers and search parameters for the workbook come
 * from the two helpers at the end. AppResources.Culture is shared static state, so it is switched
 * to English while labels are read and back to the user's language afterwards.
 */
using ExcelUtility.DataSet;
using ExcelUtility.Excel;
using ExcelUtility.UI;
using ExcelUtility.UI.Enums;
using ExcelUtility.UI.Utility;
using ExcelUtility.Workbook;
using ExcelUtility.Workbook.Enums;
using EntServiceLayer.Standard.Service.IQuery;
using System;
using System.Data;
using System.Globalization;
using System.Collections.Generic;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Resources;
using Utility.Standard.Interface;
using Utility.Standard.Vo;

namespace EntServiceLayer.Standard.Util
{
    /// <summary>
    /// Each instance keeps only injected services and two settable strings, so report state lives
    /// in locals and the per-call schema DataSet.
    /// </summary>
    public class GeneratePrePaidReport
    {
        private readonly IPaymentQueryService _paymentQueryService;
        private readonly IUtilSettings utilSettings;
        private string message = null;
        bool IsPrintRequired = false;
        static AppLogger logger = new AppLogger(typeof(GeneratePrePaidReport));
        /// <summary>
        /// Static, so every instance shares one lock; it serializes the whole query-and-export
        /// sequence because AppResources.Culture is changed globally during it.
        /// </summary>
        private static readonly object cultureLock = new object();
        private string elecDelType = null;
        private string elecDelDetails = null;
        /// <summary>
        /// Supplies the payment-method description table and its column headers for the second
        /// table of the Excel workbook.
        /// </summary>
        private readonly GenerateCreditCardReport _GenerateCreditCardReport;

        public GeneratePrePaidReport(IPaymentQueryService paymentQueryService, IUtilSettings utilSettings,GenerateCreditCardReport generateCreditCardReport)
        {
            this._paymentQueryService = paymentQueryService;
            this.utilSettings = utilSettings;
            this._GenerateCreditCardReport = generateCreditCardReport;
        }

        public string ElectronicDeliveryType
        {
            get { return elecDelType; }
            set { elecDelType = value; }
        }

        public string ElectronicDeliveryDetails
        {
            get { return elecDelDetails; }
            set { elecDelDetails = value; }
        }

        /// <summary>
        /// Returns messages for the caller rather than failing on an export row cap; isDataFound is
        /// only ever set to true, never reset, so the caller's initial value stands when the query
        /// returns no rows. filenamepath stays empty for delivery types other than E, D, P and X.
        /// </summary>
        public  AppErrors generatePrepaidDepositReport(DateTime fromDate, DateTime toDate, string appType,
            int accountNo, string delType,string printer,ref bool isDataFound, string userId, string userLanguagePref,
            out string filenamepath)
        {
            logger.info("Entering GeneratePrePaidReport.getDSForPrepaidDepositReport()");
            var totalRowCount = -1;
            DataSet Xmlds1 = new DataSet();
            // The schema supplies the empty PrePaid_Account, ReportInfo and SearchParameters
            // tables that the Crystal report binds to; a fresh DataSet is loaded on each call, so
            // rows never carry over between calls.
            Xmlds1.ReadXmlSchema(AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            filenamepath = "";
            DataSet dataSet = new DataSet();
            DataTable dataTable = Xmlds1.Tables["PrePaid_Account"];
            DataTable dataTable1 = Xmlds1.Tables["ReportInfo"];

            AppErrors appErrors = new AppErrors();
            
            CultureInfo french = new CultureInfo("fr-FR");
            CultureInfo English = new CultureInfo("en-US");
            
            CultureInfo cc = English;

            // Only Excel export ("X") caps rows; 0 is passed for every other type. Example: with a
            // configured limit of 5000, at most 5000 rows come back while totalRowCount still
            // receives the full count.
            var rowLimit = StringUtil.equalsIgnoreCase(delType, "X") ? Convert.ToInt32(UtilSettings.MaxLimitForExportData) : 0;

            lock (cultureLock)
            {
            try
            {
                // totalRowCount starts at -1 and is filled by reference, so the row-cap warning
                // below can compare it with rowLimit.
                dataSet = _paymentQueryService.getDSForPrepaidDepositReport(fromDate, toDate, appType, accountNo, ref totalRowCount, rowLimit);

                // English is forced while report rows are built, so resource lookups in this
                // stretch use en-US.
                AppResources.Culture = cc;
                
                DataRow dataRow = dataTable1.NewRow();
                dataRow["Header1"] = UtilSettings.CMVReportHeader;
                string watermarktext = "";
                watermarktext = IrpSettings.WaterMarkTxt;
                dataRow["watermark"] = watermarktext;
                dataTable1.Rows.Add(dataRow);
                
                // An empty result still gets one row carrying just the pay type, so the Crystal
                // report has a row to render and can show the type.
                if (dataSet.Tables[0].Rows.Count == 0)
                {
                     DataRow dataRows = dataTable.NewRow();
                     dataRows["ESCROW_PAY_TYPE"] = appType;
                     dataTable.Rows.Add(dataRows);
                }
                else
                {
                    isDataFound = true;

                    foreach (DataRow dataRow1 in dataSet.Tables[0].Rows)
                    {
                        var PaymentNo = string.Empty;
                        var PaymentMethod = string.Empty;
                        var InvoiceNo = string.Empty;
                        var ProgramArea = string.Empty;
                      
                        DataRow dr = dataTable.NewRow();
                        dr["CartID"] = dataRow1["CART_ID"].ToString();
                        dr["Can"] = dataRow1["CAN"].ToString();

                        dr["PaymentDate"] = StringUtil.DateTimeToString(StringUtil.ConvertToDateTime(dataRow1["FIN_PAY_DT"]));

                        // Multi-valued fields come back comma-joined; breaking after each comma
                        // puts one value per line in the report cell, e.g. "A1, B2" becomes
                        // "A1,\nB2". The same conversion is applied to method, invoice and program
                        // area.
                        PaymentNo = dataRow1["PAYMENT_NO"].ToString().Replace(", ", ",\n");
                        dr["PaymentNo"] = PaymentNo.Trim();

                        dr["AuthCode"] = dataRow1["AUTH_CD"].ToString();
                        dr["CreditCardMaskedNo"] = dataRow1["CREDIT_CARD_MASK_NBR"].ToString();
                        PaymentMethod = dataRow1["PAYMENT_METHOD"].ToString().Replace(", ",",\n");
                        dr["PaymentMethod"] = PaymentMethod.Trim();
                        InvoiceNo = dataRow1["INVOICE_NBR"].ToString().Replace(", ",",\n");
                        dr["InvoiceNo"] = InvoiceNo.Trim();
                  
                        ProgramArea = dataRow1["PROGRAM_AREA"].ToString().Replace(", ",",\n");
                        dr["ProgramArea"] = ProgramArea.Trim();
                        // Amounts are copied as text with no formatting, so the report shows
                        // whatever string form the query returns.
                        dr["TotalCAD"] = dataRow1["FIN_PAY_AMT_CAD"].ToString();
                        dr["TotalUSD"] = dataRow1["FIN_PAY_AMT_USD"].ToString();
                        
                        dataTable.Rows.Add(dr);
                    }
                }

                //Updates Search Parameter
                DataTable dataTable2 = Xmlds1.Tables["SearchParameters"];
                DataRow dataRows1 = dataTable2.NewRow();
                // An account number of zero or less means no account filter, so the parameter
                // prints blank.
                dataRows1["StringColumn1"] = accountNo > 0 ? accountNo.ToString() : string.Empty;
                dataRows1["StringColumn2"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate));
                dataRows1["StringColumn3"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate));
                dataRows1["StringColumn4"] = Constants.supplimentTypeFullName[appType];
                dataTable2.Rows.Add(dataRows1);

                // Switches back to the user's language before the export: English when the
                // preference matches ENGLISH, French for any other value.
                AppResources.Culture = StringUtil.equalsIgnoreCase(userLanguagePref,LanguagePreferences.ENGLISH) ? English : french;

                string folderPath = Constants.ReportFolderPath.Enterprise.PrePaidDepositReport;
                string fileName = "";
                string dateTimeNow = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss");

                // PDF types and Excel build the same base name; only the suffix passed to
                // getReportFileName differs. The timestamp has second resolution, so names differ
                // between calls made at least one second apart.
                if (StringUtil.equalsIgnoreCaseOr(delType, "E", "D", "P"))
                {
                    fileName = folderPath + PayTypedESC.PRE_PAY + "_DEPOSIT_REPORT_" + dateTimeNow;
                    filenamepath = AppUtil.getReportFileName(fileName, CredentialFileSuffix.PDF, userId);
                }else if (StringUtil.equalsIgnoreCase(delType, "X"))
                {
                    fileName = folderPath + PayTypedESC.PRE_PAY + "_DEPOSIT_REPORT_" + dateTimeNow;
                    filenamepath = AppUtil.getReportFileName(fileName, CredentialFileSuffix.XLS, userId);
                }

                // The directory is created here because neither export path creates it.
                if (!System.IO.Directory.Exists(folderPath))
                {
                    System.IO.Directory.CreateDirectory(folderPath);
                }

                // Only D and E export through Crystal; P gets a file name above but no export
                // branch here.
                if (StringUtil.equalsIgnoreCaseOr(delType, "D", "E"))
                {
                    AppUtil.reportLoadAndExportToDisk(false, false,
                        Urls.CrystalRepots.PrePaidEscrow, Xmlds1, string.Empty, string.Empty, filenamepath, false,
                        ExportFormatType.PortableDocFormat, null, printer);
                } else if (StringUtil.equalsIgnoreCase(delType, "X"))
                {
                    // The Excel path works from the raw query DataSet, not the schema tables
                    // filled above, so its column keys are the query column names such as CART_ID.
                    filenamepath = generatePrePaidDepositExcelReport(dataSet,fromDate,toDate,appType,accountNo, filenamepath, userLanguagePref);

                    // Warns only when the cap actually truncated the data. Example: limit 5000 and
                    // totalRowCount 7200 adds GEN4504 with "5000" and "7200" as its arguments.
                    if (rowLimit > 0 && rowLimit < totalRowCount)
                    {
                        appErrors.addAppError(UtilSettings.ApplicationMessages("GEN4504", new[] {
                            rowLimit.ToString(), totalRowCount.ToString()}));
                    }
                }
            }
            catch (Exception ex)
            {               
                // Culture is restored before rethrowing so the shared setting does not stay forced
                // to English after a failure; the lock is released as the exception leaves the
                // block.
                AppResources.Culture = StringUtil.equalsIgnoreCase(userLanguagePref, LanguagePreferences.ENGLISH) ? English : french;
                logger.fatal("Exception in GeneratePrePaidReport.getDSForPrepaidDepositReport():" + ex);
                throw new Exception("Exception in GeneratePrePaidReport.getDSForPrepaidDepositReport():" + ex.Message, ex);
            }
            }

            logger.info("Exiting GeneratePrePaidReport.getDSForPrepaidDepositReport()");
            return appErrors;
        }

        /// <summary>
        /// Returns the path it was given once the workbook has been saved there. It adds a second
        /// table to prePaidDepositDS, so the caller's DataSet changes as a side effect.
        /// </summary>
        private string generatePrePaidDepositExcelReport(DataSet prePaidDepositDS, DateTime fromDate,
            DateTime toDate, string appType, int accountNO,string excelFilePath, string userLanguagePref)
        {
            logger.info("Entering GeneratePrePaidReport.generatePrePaidDepositExcelReport()");

            AppErrors appErrors = new AppErrors();
            var excelReportFileName = excelFilePath;
            
            CultureInfo french = new CultureInfo("fr-FR");
            CultureInfo English = new CultureInfo("en-US");
            
            CultureInfo cc = English;

            try
            {
                DateFormatter dateFormater = new DateFormatter(true);

                var workbookName = "PRE-PAID DEPOSIT REPORT";
                
                List<InputDataSetToWorkSheet> inputDataSetToWorkSheetList = new List<InputDataSetToWorkSheet>();
                InputDataSetToWorkSheet inputDataSetToWorkSheet = new InputDataSetToWorkSheet();
                // Headers and search parameter labels are built while English is set, so the
                // workbook labels are English whatever the user's language.
                AppResources.Culture = cc;

                List<SearchParameter> searchParameters = getPrePiadSearchParameter(fromDate, toDate, appType, accountNO);
                List<InputDataTableColumnGroup> excelColumnHeaderList = getPrePaidDepositeExcelColumnHeader();
                List<InputDataTableColumnGroup> paymentMethodColNames = _GenerateCreditCardReport.getPaymentMethodDescriptionColumnGroupHeader();

                // The name set here must match the first entry of DataTableNames, which is how the
                // workbook builder finds this table.
                prePaidDepositDS.Tables[0].TableName = "getDsPrePaidDepositeReport";

                DataTable PaymentMethodDesc = _GenerateCreditCardReport.getPaymentDiscriptionDatatable();
                prePaidDepositDS.Tables.Add(PaymentMethodDesc);
                inputDataSetToWorkSheet.SearchParametersCellCount = 12;
                inputDataSetToWorkSheet.WorksheetName = "PRE-PAID DEPOSIT REPORT";
                inputDataSetToWorkSheet.RunDate = DateTime.Now;
                inputDataSetToWorkSheet.MainHeader = "MINISTRY OF TRANSPORTATION";
                inputDataSetToWorkSheet.Subheader = "PRE-PAID DEPOSIT REPORT";
                inputDataSetToWorkSheet.SearchParameteres = searchParameters;
                // DataTableNames, DataTableColumnGroups and DataTablesGroupByColumns are matched
                // by position: index 0 is the deposit table with its headers, index 1 the
                // payment-method table with its headers, and both use empty group-by values.
                inputDataSetToWorkSheet.DataTableNames = new List<string> { "getDsPrePaidDepositeReport", PaymentMethodDesc.TableName };
                inputDataSetToWorkSheet.DataTableColumnGroups = new List<List<InputDataTableColumnGroup>> { excelColumnHeaderList, paymentMethodColNames };
                inputDataSetToWorkSheet.DataTablesGroupByColumns = new List<string> { string.Empty, string.Empty };

                inputDataSetToWorkSheetList.Add(inputDataSetToWorkSheet);

                // The user's language is restored before building and saving the workbook.
                AppResources.Culture = StringUtil.equalsIgnoreCase(userLanguagePref, LanguagePreferences.ENGLISH) ? English : french;

                ExcelWorkBook excelWorkBook = WorkBookUIUtility.GetWorkBookUI(() => new ExcelWorkBook(dateFormater, workbookName),
                    prePaidDepositDS, inputDataSetToWorkSheetList);

                excelWorkBook.SaveFile(excelReportFileName);
            }
            catch (Exception ex)
            {               
                AppResources.Culture = StringUtil.equalsIgnoreCase(userLanguagePref, LanguagePreferences.ENGLISH) ? English : french;
                logger.fatal("Exception in GeneratePrePaidReport.generatePrePaidDepositExcelReport():" + ex);
                throw new Exception("Exception in GeneratePrePaidReport.generatePrePaidDepositExcelReport():" + ex.Message, ex);
            }

            logger.info("Exiting GeneratePrePaidReport.generatePrePaidDepositExcelReport()");

            return excelReportFileName;
        }

        /// <summary>
        /// Each ColumnKey must match a column of the query result, since the workbook reads the raw
        /// query table. The ten groups become the workbook columns in this order; only the last
        /// group has its own header and spans two columns.
        /// </summary>
        private List<InputDataTableColumnGroup> getPrePaidDepositeExcelColumnHeader()
        {
            var cartIdCol = new InputDataTableColumnFilter
            {
                ColumnKey = "CART_ID",
                HeaderText = AppResources.lblCartId.ToUpper(),
                ColumnWidth = 14,
            };

            var canCol = new InputDataTableColumnFilter
            {
                ColumnKey = "CAN",
                HeaderText = AppResources.lblAccountNo.ToUpper(),
                ColumnWidth = 20,
                DataHAlignment = HorizontalAlignment.Right
            };

            // Typed as DateTime so the workbook builder formats it through the DateFormatter
            // passed to the workbook, unlike the text date used in the PDF.
            var paymentDateCol = new InputDataTableColumnFilter
            {
                ColumnKey = "FIN_PAY_DT",
                DataVAlignment = VerticalAlignment.Top,
                DataWrapText = true,
                HeaderText = AppResources.lblPaymentDate.ToUpper(),
                Datatype = DataItemColumnDataType.DateTime,
                ColumnWidth = 21,
            };

            var paymentNoCol = new InputDataTableColumnFilter
            {
                ColumnKey = "PAYMENT_NO",
                DataVAlignment = VerticalAlignment.Top,
                DataWrapText = true,
                HeaderText = AppResources.lblPaymentNo.ToUpper(),
                ColumnWidth = 19,
            };

            var authCodeCol = new InputDataTableColumnFilter
            {
                ColumnKey = "AUTH_CD",
                DataVAlignment = VerticalAlignment.Top,
                DataWrapText = true,
                HeaderText = AppResources.lblAuthorizationNo.ToUpper(),
                ColumnWidth = 19,
            };

            var creditCardMaskNoCol = new InputDataTableColumnFilter
            {
                ColumnKey = "CREDIT_CARD_MASK_NBR",
                DataVAlignment = VerticalAlignment.Top,
                DataWrapText = true,
                HeaderText = AppResources.lblCreditCardMaskNBR.ToUpper(),
                ColumnWidth = 20,
            };

            var paymentMethodCol = new InputDataTableColumnFilter
            {
                ColumnKey = "PAYMENT_METHOD",
                DataVAlignment = VerticalAlignment.Top,
                DataWrapText = true,
                HeaderText = AppResources.lblPaymentMethod.ToUpper(),
                ColumnWidth = 17,
            };

            var invoiceNoCol = new InputDataTableColumnFilter
            {
                ColumnKey = "INVOICE_NBR",
                DataVAlignment = VerticalAlignment.Top,
                DataWrapText = true,
                HeaderText = AppResources.lblInvoiceNo.ToUpper(),
                Datatype = DataItemColumnDataType.String,
                ColumnWidth = 10,
                DataHAlignment = HorizontalAlignment.Center
            };

            var programAreaCol = new InputDataTableColumnFilter
            {
                ColumnKey = "PROGRAM_AREA",
                DataVAlignment = VerticalAlignment.Top,
                DataWrapText = true,
                HeaderText = AppResources.lblPrePaidType.ToUpper(),
                ColumnWidth = 14,
            };


            // Inserting a space before the opening parenthesis turns a label such as "AMOUNT(X)"
            // into "AMOUNT (X)".
            var totalCADCol = new InputDataTableColumnFilter
            {
                ColumnKey = "FIN_PAY_AMT_CAD",
                HeaderText = AppResources.CashDrawerDollar.ToUpper().Replace("(", " ("),
                ColumnWidth = 18,
            };

            var totalUSDCol = new InputDataTableColumnFilter
            {
                ColumnKey = "FIN_PAY_AMT_USD",
                HeaderText = AppResources.lblUSDDollarForCanada.ToUpper().Replace("(", " ("),
                ColumnWidth = 21,
            };

            // Wrapping single columns in their own groups lets the CAD and USD columns share one
            // "PAYMENT AMOUNT" header above them.
            return new List<InputDataTableColumnGroup>
            {
               new InputDataTableColumnGroup{Columns = new List<InputDataTableColumnFilter>{cartIdCol}},
                new InputDataTableColumnGroup{Columns = new List<InputDataTableColumnFilter>{canCol}},
                new InputDataTableColumnGroup{Columns = new List<InputDataTableColumnFilter>{paymentDateCol}},
                new InputDataTableColumnGroup{Columns = new List<InputDataTableColumnFilter>{paymentNoCol}},
                new InputDataTableColumnGroup{Columns = new List<InputDataTableColumnFilter>{authCodeCol}},
                new InputDataTableColumnGroup{Columns = new List<InputDataTableColumnFilter>{creditCardMaskNoCol}},
                new InputDataTableColumnGroup{Columns = new List<InputDataTableColumnFilter>{paymentMethodCol}},
                new InputDataTableColumnGroup{Columns = new List<InputDataTableColumnFilter>{invoiceNoCol}},
                new InputDataTableColumnGroup{Columns = new List<InputDataTableColumnFilter>{programAreaCol}},
                new InputDataTableColumnGroup
                {
                    HeaderText = "PAYMENT AMOUNT",
                    Columns = new List<InputDataTableColumnFilter>{totalCADCol,totalUSDCol}
                }
            };
        }

        /// <summary>
        /// Produces four label/value pairs in a fixed order: account, from date, to date and
        /// application type. As in the PDF, an account number of zero or less shows as blank, and
        /// appType is looked up in supplimentTypeFullName.
        /// </summary>
        private List<SearchParameter> getPrePiadSearchParameter(DateTime fromDate, DateTime toDate, string appType, int accountNO)
        {
            List<SearchParameter> searchParameters = new List<SearchParameter>();

            searchParameters.Add(new SearchParameter(AppResources.lblAccountNo.ToUpper(),
                accountNO > 0 ? accountNO.ToString() : string.Empty));
            searchParameters.Add(new SearchParameter(AppResources.lblFromDate.ToUpper(),
                StringUtil.DateToString(fromDate)));
            searchParameters.Add(new SearchParameter(AppResources.lblTOD2.ToUpper(),
                StringUtil.DateToString(toDate)));
            searchParameters.Add(new SearchParameter(AppResources.hdrAppType.ToUpper(),
                Convert.ToString(Constants.supplimentTypeFullName[appType])));

            return searchParameters;
        }
    }
}
