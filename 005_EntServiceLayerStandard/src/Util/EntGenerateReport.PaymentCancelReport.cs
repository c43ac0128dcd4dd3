/*
 * Builds the payment cancellation report for a date range, user, application type and office, then
 * writes it as a PDF (optionally printed) or an Excel file and returns the file's path. Two calls
 * to the activity-log query service fetch cancellation records. The first is filtered by cancel
 * types chosen from the application type, the second by a fixed list of payment-cancel types.
 * Their records become rows of the Summary_Int_Ext_user table in a DataSet shaped by the
 * EntCrystal.xsd schema, enriched with invoice program transactions and web-payment data from
 * DAOs, next to one ReportInfo row with the header, date range and watermark. When neither query
 * returns anything, one placeholder row is added instead, and the delivery type then picks the
 * export path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Web;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Interface;
using NPOI.SS.Formula.Functions;
using Unity;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Interface;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using GenServiceLayer.Standard.Service.IQuery;
using static Utility.Standard.Util.Constants.ReportFolderPath;
using Utility.Standard.Vo;
using Newtonsoft.Json;


namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {      
        #region Report Generations

        #region Payment Cancellation Report
        /// <summary>
        /// Returns the generated file path, or an empty string when delType is none of D, E, P or
        /// X. isDataFound tells the caller whether either query returned records.
        /// </summary>
        public string GeneratePaymentCancelReport(DateTime fromDate, DateTime toDate, string userId, String appType, string locId, SessionContext context, String delType, string printer, ref bool isDataFound)
        {
            // Cleared up front so it becomes true only once a query has returned records; an
            // exception before that point leaves it false.
            isDataFound = false;
            bool loadExport = false;
            AppErrors ErrorDto = new AppErrors();

            logger.debug("Entering EntGenerateReport.GeneratePaymentCancelReport()");
            String fileName = "";
            String printFileName = "";
            // The file name is built by plain concatenation onto this folder path, so the file
            // lands inside the folder only if the path ends with a directory separator.
            String pdfDestination = Constants.ReportFolderPath.Enterprise.PaymentCancelpdfFilePath;
            // The file name gets a date stamp and a time stamp down to milliseconds, so
            // near-simultaneous runs get different names. The "HH" format is a 24-hour clock, so a
            // run at 01:00 and one at 13:00 on the same day give different time parts.
            fileName = pdfDestination + "Payment_Cancellation_Report" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            try
            {
                // Creates the output folder on first use; Directory.CreateDirectory also creates
                // any missing parent folders.
                if (!Directory.Exists(pdfDestination))
                {
                    Directory.CreateDirectory(pdfDestination);
                }
                DataSet detailsDataSet = new DataSet();
                DataSet manynullDataSet = new DataSet();
                // Loading only the schema gives empty typed tables for the rows added below. The
                // tables are then looked up by name, so a table renamed in the .xsd makes those
                // lookups return null and the row code fail.
                detailsDataSet.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));

                DateTime minusdate = fromDate.AddDays(-1);
                // Only addDate is passed on: both queries get fromDate as the lower bound and the
                // day after toDate as the upper bound.
                DateTime addDate = toDate.AddDays(1);
                // A blank or whitespace-only userId is replaced by a single space before it
                // reaches the queries; userId must not be null, since Trim is called on it.
                if (userId.Trim() == "")
                {
                    userId = " ";
                }

                string[] appTypers = null;
                string[] appTypers1 = null;
                string[] appTypeIRP = { "IRP-CANCEL PAYMENT" };
                string[] appTypeIFTA = { "IFTA-CANCEL PAYMENT", "IFTA-CANCEL PAYMENT" };
                string[] appTypePermit = { "PERMIT-CANCEL PAYMENT" };
                string[] appTypesuppPermit = { "SUPPLEMENT CANCEL" };
                string[] appTypesuppFTAX = { "FTAX-CANCEL PAYMENT" };

                string isIrpFound = String.Empty;
                string isIntrastateFound = String.Empty;
                string isEntPermitFound = String.Empty;
                string isIftaFound = String.Empty;
                string isEstateFound = String.Empty;
                string isPermitFound = String.Empty;
                string isFtaxFound = String.Empty;

                if (StringUtil.equalsIgnoreCase(appType, "ALL"))
                {
                    appTypers = new string[] { "SUPPLEMENT CANCEL", "IRP-CANCEL PAYMENT", "IFTA-CANCEL PAYMENT", "IFTA-CANCEL PAYMENT", "PERMIT-CANCEL PAYMENT", "FTAX-CANCEL PAYMENT" };
                }
                else if (StringUtil.equalsIgnoreCaseOr(appType, "I", "C"))
                {
                    appTypers = appTypeIRP;

                }
                else if (StringUtil.equalsIgnoreCase(appType, "F"))
                {
                    appTypers = appTypeIFTA;
                }
                else if (StringUtil.equalsIgnoreCase(appType, "O"))
                {
                    appTypers = appTypePermit;
                }
                else if (StringUtil.equalsIgnoreCase(appType, "T"))
                {
                    appTypers = appTypesuppFTAX;
                }
                else if (StringUtil.equalsIgnoreCaseOr(appType, "E", "H"))
                {
                    appTypers = appTypesuppPermit;
                }
                // The second query always uses these three cancel types, whatever appType is,
                // though appType is still passed along to it.
                appTypers1 = new string[] { "CANCEL PAYMENT", "PAYMENT CANCEL-SUPP", "PAYMENT CANCEL CC" };
                // Sorting by LastUpdTs puts the records in update order before they become report
                // rows.
                List<ActivityLogDto> details = _ActivityLogQueryService.getPaymentCancelAmtDetails(userId, fromDate, addDate, appType, locId, appTypers).OrderBy(a => a.LastUpdTs).ToList();

                if (details.Where(a => a.AppType == "I").ToList().Count > 0 || details.Where(a => a.AppType == "C").ToList().Count > 0)
                {
                    isIrpFound = "IRPFOUND";
                }
                if (details.Where(a => a.AppType == "H").ToList().Count > 0)
                {
                    isEntPermitFound = "ENTPERMITFOUND";
                }
                if (details.Where(a => a.AppType == "T").ToList().Count > 0 || details.Where(a => a.AppType == "H").ToList().Count > 0)
                {
                    isEstateFound = "ENTFOUND";
                }
                if (details.Where(a => a.AppType == "P").ToList().Count > 0)
                {
                    isPermitFound = "PERMITFOUND";
                }
                if (details.Where(a => a.AppType == "O").ToList().Count > 0)//New Other Permits from ELNENOR
                {
                    isPermitFound = "PERMITFOUND";
                }

                // Same ordering as above, which the merging of neighbouring second-query records
                // below depends on.
                List<ActivityLogDto> details1 = _ActivityLogQueryService.getPaymentCancelAmtDetails(userId, fromDate, addDate, appType, locId, appTypers1).OrderBy(a => a.LastUpdTs).ToList();

                // Any second-query record also sets the enterprise flag, so isEntFound on both
                // kinds of row reflects both queries.
                if (details1.Count > 0)
                {
                    isEstateFound = "ENTFOUND";
                }

                DataTable dataTable0 = detailsDataSet.Tables["Summary_Int_Ext_user"];

                DataTable dt = detailsDataSet.Tables["PrePaid_Account"];
                DataTable officeDT = detailsDataSet.Tables["Office"];

                DataRow dataRow = dt.NewRow();
                DataRow officeDTRowOne = officeDT.NewRow();

                DataTable dtReportInfo = detailsDataSet.Tables["ReportInfo"];

                DataRow drReportInfo = dtReportInfo.NewRow();
                // The ReportInfo row is added in every case, including when no records are found.
                drReportInfo["Header1"] = Constants.UtilSettings.CMVReportHeader;
                drReportInfo["FromDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate));
                drReportInfo["ToDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate));

                string waterMark = "";
                waterMark = Constants.IrpSettings.WaterMarkTxt;
                drReportInfo["watermark"] = waterMark;
                dtReportInfo.Rows.Add(drReportInfo);

                // If either query returned records, the summary table gets real rows; otherwise
                // the else branch adds a single placeholder row.
                if (details.Count() > 0 || details1.Count() > 0)
                {

                    isDataFound = true;
                    List<MvWebPayDto> paymentMerchantDtos = new List<MvWebPayDto>();

                    // Second-query rows are added first, so they come before first-query rows in
                    // the table; they carry the lblsameday label, the others lblnextday.
                    if (details1.Count() > 0)
                    {
                        for (int i = 0; i < details1.Count; i++)
                        {
                            // Consecutive records with the same LastUpdUserId merge into the last
                            // added row instead of making a new one, appending their InvId and
                            // WorkStationId with ", ". For example, sorted records with
                            // LastUpdUserId 10, 10, 12 and InvIds 5, 6, 7 give two rows, the first
                            // with flag "5, 6". Only neighbours merge, so 10, 12, 10 gives three
                            // rows. The other fields of a merged record are not written anywhere.
                            if ((i > 0) && (details1[i].LastUpdUserId == details1[i - 1].LastUpdUserId))
                            {
                                dataTable0.Rows[dataTable0.Rows.Count - 1]["flag"] = Convert.ToString(dataTable0.Rows[dataTable0.Rows.Count - 1]["flag"]) + ", " + details1[i].InvId;
                                dataTable0.Rows[dataTable0.Rows.Count - 1]["Session_No"] = Convert.ToString(dataTable0.Rows[dataTable0.Rows.Count - 1]["Session_No"]) + ", " + details1[i].WorkStationId;
                                continue;
                            }
                            DataRow dr0 = dataTable0.NewRow();
                            dr0["UserType"] = AppResources.lblsameday;

                            dr0["FrmDate"] = StringUtil.DateToString(fromDate);
                            dr0["ToDt"] = StringUtil.DateToString(toDate);
                            dr0["OFFICE_ID"] = details1[i].OfficeId;
                            dr0["ACCOUNT_NBR"] = details1[i].AccountNo;
                            dr0["FINANCIAL_TRANS"] = details1[i].LastUpdUserId;
                            dr0["PAY_REF_ID"] = details1[i].PayRefId;
                            dr0["flag"] = details1[i].InvId;
                            // FltNbr and SuppNo are zero-padded to three digits, so 7 becomes
                            // "007"; a value of 1000 or more keeps all its digits.
                            dr0["FL_NBR"] = details1[i].FltNbr.ToString("000");
                            dr0["Session_No"] = details1[i].WorkStationId;
                            dr0["FUEL_TYPE"] = details1[i].FuelType;
                            dr0["SUP_NBR"] = details1[i].SuppNo.ToString("000");
                            // Second-query amounts go through ConvertToDecimal, while first-query
                            // rows assign FinPayAmtUSD and FinPayAmtCAD as they are.
                            dr0["PaymentAmtCAD"] = StringUtil.ConvertToDecimal(details1[i].FinPayAmtCAD);
                            dr0["PaymentAmtUSD"] = StringUtil.ConvertToDecimal(details1[i].FinPayAmtUSD);
                            dr0["AUTH_CD"] = details1[i].Vin;
                            dr0["PAY_AMT"] = StringUtil.ConvertToDecimal(details1[i].IpAddress);
                            dr0["TimeStamp"] = StringUtil.DateTimeToString(details1[i].UserTimeStamp);
                            dr0["USER_ID"] = details1[i].UserId;

                            // Collects the invoice ids linked to this payment reference, loads
                            // those invoices and joins their program transactions with ", " into
                            // ACTIVITY_CODE. When the DAO returns null, the column is left unset.
                            List<MvInvPayDto> mvInvPayDtos = _MvInvPayDao.getInvPayDtosGivenPayRefId(details1[i].PayRefId);
                            if (mvInvPayDtos != null)
                            {
                                List<int> invoiceIds = new List<int>();
                                foreach (var mvInvPayDto in mvInvPayDtos)
                                {
                                    invoiceIds.Add(mvInvPayDto.InvId);
                                }
                                var invoiceList = _EntInvoiceDao.getInvoiceDtos(invoiceIds.ToArray());

                                dr0["ACTIVITY_CODE"] = StringUtil.join(invoiceList.Select(a => a.getProgramTxn()).ToArray(), ", ");
                            }
                            dr0["Activities"] = details1[i].PermitYear;
                            dr0["Users"] = details1[i].PermitCode;
                            dr0["WEB_PAY_UID"] = details1[i].WebPayUid;
                            dr0["Labelnm"] = details1[i].PermitNbr;
                            dr0["Fleets"] = details1[i].ApplicationNbr;
                            // AppType starts as the trimmed code and is replaced by a display
                            // label for known codes: E, H and T all map to the upper-cased
                            // enterprise title. Any unlisted code keeps its raw trimmed value.
                            string appTypeVal = details1[i].AppType;
                            dr0["AppType"] = (appTypeVal.Trim());
                            if (StringUtil.equalsIgnoreCase(appTypeVal, "E") || StringUtil.equalsIgnoreCase(appTypeVal, "H"))
                            {
                                dr0["AppType"] = AppResources.lblDefaultTitleEnterprise.ToUpper();
                            }
                            else if (StringUtil.equalsIgnoreCase(appTypeVal, "T"))
                            {
                                dr0["AppType"] = AppResources.lblDefaultTitleEnterprise.ToUpper();
                            }
                            else if (StringUtil.equalsIgnoreCase(appTypeVal, "I") || StringUtil.equalsIgnoreCase(appTypeVal, "C"))
                            {
                                dr0["AppType"] = "IRP";
                            }
                            else if (StringUtil.equalsIgnoreCase(appTypeVal, "F"))
                            {
                                dr0["AppType"] = "IFTA";
                            }
                            else if (StringUtil.equalsIgnoreCase(appTypeVal, "O"))//New Other Permits from ELNENOR
                            {
                                dr0["AppType"] = AppResources.lblAppTypeOO.ToUpper();
                            }
                            dr0["isEntFound"] = isEstateFound;
                            // Of the web payments for this reference, only those whose PayType
                            // contains "UI" are used. Each match overwrites AUTH_CD_USD and
                            // PAY_AMT_USD, so the last match wins. Each match also appends its
                            // WebPayUid to WEB_PAY_UID when StringUtil.IsNotNull accepts the
                            // column's current text.
                            paymentMerchantDtos = _MvWebPayDao.getWebPaymentByPayRefNbr(details1[i].PayRefId);
                            if (paymentMerchantDtos.Count > 0)
                            {
                                for (int j = 0; j < paymentMerchantDtos.Count; j++)
                                {
                                    if (StringUtil.contains(paymentMerchantDtos[j].PayType, "UI"))
                                    {
                                        dr0["AUTH_CD_USD"] = paymentMerchantDtos[j].Auth;
                                        dr0["PAY_AMT_USD"] = paymentMerchantDtos[j].PayAmt;

                                        if (StringUtil.IsNotNull(Convert.ToString(dr0["WEB_PAY_UID"])))
                                        {
                                            dr0["WEB_PAY_UID"] = Convert.ToString(dr0["WEB_PAY_UID"]) + ", " + paymentMerchantDtos[j].WebPayUid;
                                        }
                                    }
                                }
                            }
                            dataTable0.Rows.Add(dr0);
                        }
                    }

                    if (details.Count() > 0)
                    {
                        for (int i = 0; i < details.Count; i++)
                        {
                            // First-query records get one row each, with no merging by user.
                            DataRow dr0 = dataTable0.NewRow();
                            dr0["UserType"] = AppResources.lblnextday;
                            dr0["FrmDate"] = StringUtil.DateToString(fromDate);
                            dr0["ToDt"] = StringUtil.DateToString(toDate);
                            dr0["OFFICE_ID"] = details[i].OfficeId;
                            dr0["ACCOUNT_NBR"] = details[i].AccountNo;
                            dr0["TimeStamp"] = StringUtil.DateTimeToString(details[i].UserTimeStamp);
                            dr0["USER_ID"] = details[i].UserId.ToUpper();

                            // Unlike the mapping for second-query rows, IRP records here also set
                            // APPLICATION_TYPE, and P maps to the other-permits label along with
                            // O.
                            string appTypeVal = details[i].AppType;
                            dr0["AppType"] = appTypeVal.Trim();
                            if ((StringUtil.equalsIgnoreCase(appTypeVal, "E")) || (StringUtil.equalsIgnoreCase(appTypeVal, "H")))
                            {
                                dr0["AppType"] = AppResources.lblDefaultTitleEnterprise.ToUpper();
                            }
                            else if ((StringUtil.equalsIgnoreCase(appTypeVal, "I")) || (StringUtil.equalsIgnoreCase(appTypeVal, "C")))
                            {
                                dr0["AppType"] = "IRP";
                                dr0["APPLICATION_TYPE"] = "IRP";
                            }
                            else if (StringUtil.equalsIgnoreCase(appTypeVal, "F"))
                            {
                                dr0["AppType"] = "IFTA";
                            }
                            else if ((StringUtil.equalsIgnoreCase(appTypeVal, "P")) || (StringUtil.equalsIgnoreCase(appTypeVal, "O")))//New Other Permits from ELNENOR
                            {
                                dr0["AppType"] = AppResources.lblAppTypeOO.ToUpper();
                            }
                            else if (StringUtil.equalsIgnoreCase(appTypeVal, "T"))
                            {
                                dr0["AppType"] = AppResources.lblDefaultTitleEnterprise.ToUpper();
                            }
                            dr0["Session_No"] = details[i].WorkStationId;
                            dr0["FUEL_TYPE"] = details[i].FuelType;
                            dr0["FL_NBR"] = details[i].FltNbr.ToString("000");
                            dr0["SUP_NBR"] = details[i].SuppNo.ToString("000");
                            dr0["PaymentAmtUSD"] = details[i].FinPayAmtUSD;
                            dr0["PaymentAmtCAD"] = details[i].FinPayAmtCAD;
                            dr0["WEB_PAY_UID"] = details[i].WebPayUid;
                            dr0["FINANCIAL_TRANS"] = details[i].LastUpdUserId;
                            dr0["FL_EXP_MM"] = details[i].FltExpMm.ToString("00"); ;
                            dr0["Activities"] = details[i].PermitYear;
                            dr0["Users"] = details[i].PermitCode;
                            // Copies the flags computed from the query results onto each
                            // first-query row.
                            dr0["IsIrpFound"] = isIrpFound;
                            dr0["IsIntrastateFound"] = isIntrastateFound;
                            dr0["IsEntPermitFound"] = isEntPermitFound;
                            dr0["IsIftaFound"] = isIftaFound;
                            dr0["isPermitFound"] = isPermitFound; //New Other Permits from ELNENOR
                            dr0["isFtaxFound"] = isFtaxFound;
                            // Made of the two-digit month, a slash and FleetExpCcYy; for example,
                            // month 3 gives "03/" followed by the year value.
                            dr0["FL_EXP_CCYY"] = details[i].FltExpMm.ToString("00") + "/" + details[i].FleetExpCcYy;
                            dr0["isEntFound"] = isEstateFound;
                            dr0["PAY_REF_ID"] = details[i].PayRefId;
                            dr0["flag"] = details[i].InvId;

                            List<MvInvPayDto> mvInvPayDtos = _MvInvPayDao.getInvPayDtosGivenPayRefId(details[i].PayRefId);
                            if (mvInvPayDtos != null)
                            {
                                List<int> invoiceIds = new List<int>();
                                foreach (var mvInvPayDto in mvInvPayDtos)
                                {
                                    invoiceIds.Add(mvInvPayDto.InvId);
                                }
                                var invoiceList = _EntInvoiceDao.getInvoiceDtos(invoiceIds.ToArray());

                                dr0["ACTIVITY_CODE"] = StringUtil.join(invoiceList.Select(a => a.getProgramTxn()).ToArray(), ", ");
                            }

                            dr0["AUTH_CD"] = details[i].Vin;
                            dr0["PAY_AMT"] = StringUtil.ConvertToDecimal((details[i].IpAddress));
                            dr0["Labelnm"] = details[i].PermitNbr;
                            dr0["Fleets"] = details[i].ApplicationNbr;

                            // Same "UI" web-payment rule as for second-query rows: the last match
                            // sets the USD auth and amount, and every match extends WEB_PAY_UID
                            // when it already holds a value.
                            paymentMerchantDtos = _MvWebPayDao.getWebPaymentByPayRefNbr(details[i].PayRefId);
                            if (paymentMerchantDtos.Count > 0)
                            {
                                for (int j = 0; j < paymentMerchantDtos.Count; j++)
                                {
                                    if (StringUtil.contains(paymentMerchantDtos[j].PayType, "UI"))
                                    {
                                        dr0["AUTH_CD_USD"] = paymentMerchantDtos[j].Auth;
                                        dr0["PAY_AMT_USD"] = paymentMerchantDtos[j].PayAmt;

                                        if (StringUtil.IsNotNull(Convert.ToString(dr0["WEB_PAY_UID"])))
                                        {
                                            dr0["WEB_PAY_UID"] = Convert.ToString(dr0["WEB_PAY_UID"]) + ", " + paymentMerchantDtos[j].WebPayUid;
                                        }
                                    }
                                }
                            }
                            dataTable0.Rows.Add(dr0);
                        }
                    }
                }
                else
                {
                    // With no records, the report still gets one row carrying the date range, the
                    // office filter, the application label and a heading.
                    DataRow drLine = dataTable0.NewRow();

                    drLine["FrmDate"] = StringUtil.DateToString(fromDate);
                    drLine["ToDt"] = StringUtil.DateToString(toDate);


                    string isLineApp;
                    isLineApp = appType;

                    // isLineApp is tested again after each reassignment, so the checks form a
                    // chain where the last match wins. For example, ALL with both IRP and IFTA
                    // present becomes the enterprise title, then IRP, then IFTA, and sets both
                    // IsIrpFound and IsIftaFound. A code none of the checks match, such as C or H,
                    // is shown as its raw trimmed value.
                    if (StringUtil.equalsIgnoreCase(isLineApp, "E") || StringUtil.equalsIgnoreCase(appType, "ALL"))
                    {
                        drLine["UserType"] = AppResources.lblsameday;
                        isLineApp = AppResources.lblDefaultTitleEnterprise.ToUpper();
                    }

                    if (StringUtil.equalsIgnoreCase(isLineApp, "I") || (StringUtil.equalsIgnoreCase(appType, "ALL") && Constants.IsIRPAppPresent))
                    {
                        isLineApp = "IRP";
                        isIrpFound = "IRPFOUND";

                        drLine["IsIrpFound"] = isIrpFound;
                    }

                    if (StringUtil.equalsIgnoreCase(isLineApp, "F") || (StringUtil.equalsIgnoreCase(appType, "ALL") && Constants.IsIFTAAppPresent))
                    {
                        isLineApp = "IFTA";
                        isIftaFound = "IFTAFOUND";

                        drLine["IsIftaFound"] = isIftaFound;
                    }

                    // The single-letter checks from here on match only when no earlier branch has
                    // replaced isLineApp with a label.
                    if (StringUtil.equalsIgnoreCase(isLineApp, "P"))
                    {
                        isLineApp = AppResources.lblPermits.ToUpper();
                        isPermitFound = "PERMITFOUND";

                        drLine["isPermitFound"] = isPermitFound;
                    }

                    if (StringUtil.equalsIgnoreCase(isLineApp, "O"))
                    {
                        isLineApp = AppResources.lblAppTypeOO.ToUpper();
                        isPermitFound = "PERMITFOUND";

                        drLine["isPermitFound"] = isPermitFound;
                    }
                    // T gets the fuel-tax title here, while data rows of type T use the enterprise
                    // title.
                    if(StringUtil.equalsIgnoreCase(isLineApp, "T"))
                    {
                        isLineApp = AppResources.lblDefaultTitleFuelTax.ToUpper();
                        isFtaxFound = "FTAXFOUND";

                        drLine["isFtaxFound"] = isFtaxFound;
                    }

                    drLine["AppType"] = isLineApp.Trim();
                    // OFFICE_ID takes the locId filter itself, since no record supplies an office.
                    drLine["OFFICE_ID"] = locId;
                    drLine["Header"] = AppResources.lblBoth.ToUpper();
                    dataTable0.Rows.Add(drLine);
                }
                // D, E and P all export a PDF. Whether it is also printed depends on the
                // ElectronicDeliveryType field, not on delType.
                if (StringUtil.equalsIgnoreCaseOr(delType, "D", "E", "P"))
                {
                    // The final path comes from getReportFileName, using the timestamped fileName,
                    // the PDF suffix and the session user's id.
                    printFileName = Constants.AppUtil.getReportFileName(fileName, Constants.CredentialFileSuffix.PDF, context.getUserId());
                    // Sets the shared IsPrintRequired field, which keeps this value after the call
                    // returns.
                    IsPrintRequired = (ElectronicDeliveryType == "P");

                    // The filled DataSet is passed twice, and the boolean result selects between
                    // the success and failure messages below.
                    loadExport = Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.PaymentCancellation, detailsDataSet, String.Empty, String.Empty, printFileName, IsPrintRequired, ExportFormatType.PortableDocFormat, detailsDataSet, printer);
                    // When no printing is needed, message is left as it was.
                    if (IsPrintRequired)
                    {
                        // Without a printer, an error is added to a local ErrorDto and is also
                        // set as the message, as the other outcomes are.
                        if (StringUtil.IsNotNull(printer))
                        {
                            if (loadExport)
                            {
                                message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1238), AppResources.hdrPaymentCancallationReport);
                            }
                            else
                            {
                                message = string.Format(utilSettings.ErrorMessages(Constants.ErrorMessages.GEN1134), AppResources.hdrPaymentCancallationReport);
                            }
                        }
                        else
                        {
                            ErrorDto.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
                            message = Convert.ToString(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCase(delType, "X"))
                {
                    // Excel delivery hands the filled DataSet to
                    // generateExcelPaymentCancallationDetail and returns the path it gives back.
                    // Any other delType returns an empty string, with the DataSet built but
                    // nothing exported.
                    printFileName = generateExcelPaymentCancallationDetail(detailsDataSet, fromDate, toDate, fileName, userId, appType, context);
                }
            }
            catch (Exception ex)
            {
                // Any failure, from schema loading through queries to export, is logged as fatal
                // and rethrown with the original kept as InnerException.
                logger.fatal("Exception in EntGenerateReport.GeneratePaymentCancelReport():" + ex);
                throw new Exception("Exception in EntGenerateReport.GeneratePaymentCancelReport():" + ex.Message, ex);

            }
            logger.debug("Exiting EntGenerateReport.GeneratePaymentCancelReport()");
            return printFileName;
        }
        #endregion Payment Cancellation Report
  
        #endregion
    }
}
