/*
 * Builds a single-user activity summary report. It queries activity totals for a user and date
 * range, then fills a DataSet whose table layout comes from an XSD schema with one header row and
 * one row per result. It exports that DataSet as a PDF, optionally sent to a printer, or as an
 * Excel file, depending on the delivery type. The class-level IsPrintRequired,
 * ElectronicDeliveryType, message and logger are shared with the rest of the partial class, and
 * this method overwrites IsPrintRequired and message. The method returns the generated file's
 * path, or an empty string when nothing is exported.
 */
using System;
using System.IO;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using System.Data;

using static Utility.Standard.Util.Constants;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Vo;

namespace EntServiceLayer.Standard.Util {

    public partial class EntGenerateReport {

        /// <summary>
        /// User Summary Report
        /// </summary>
        public string generateSummaryIndividualUser(string userId, DateTime fromDate, DateTime toDate, string delType, string locId, string appType, string printer, ref bool isDataFound, SessionContext context) {

            ActivityLogDto[] summActivitiesDto = null;
            // The ref flag is reset here and becomes true only once at least one activity row is
            // written, so callers can tell an empty report from a filled one.
            isDataFound = false;
            bool error = false;
            AppErrors appErrors = new AppErrors();
            var set = new DataSet();
            // The schema defines the ReportInfo and Summary_Int_Ext_user tables looked up below;
            // without it those lookups would return null.
            set.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
            string path = ReportFolderPath.Enterprise.SummaryIntExtUserpdf;
            string pdfPath = string.Empty;
            string reportpath = path + "ENT" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            reportpath = Constants.AppUtil.getReportFileName(reportpath,
                Constants.CredentialFileSuffix.PDF, context.getUserId());
            try {
                // The query gets the day after toDate as its upper bound (a toDate of the 10th is
                // sent as the 11th), while the report header below still shows the requested
                // toDate.
                DateTime tempToDate = toDate.AddDays(1);
                summActivitiesDto = _ActivityLogQueryService.getSummActivitiesForUser(userId, fromDate, tempToDate, locId, appType);
                // ReportInfo always receives exactly one row holding the header text, the date
                // range and the watermark, whether or not any activity is found.
                DataTable tbl = set.Tables["ReportInfo"];
                DataRow r = tbl.NewRow();
                r["Header1"] = Constants.UtilSettings.CMVReportHeader;
                r["FromDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate));
                r["ToDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate));
                string wateMarkTxt = "";
                wateMarkTxt = Constants.IrpSettings.WaterMarkTxt;
                r["watermark"] = wateMarkTxt;
                tbl.Rows.Add(r);

                // A null result skips the rows and the export entirely, so the method returns an
                // empty path.
                if (summActivitiesDto != null) {
                    //  report data population
                    if (summActivitiesDto.Length == 0) {
                        DataTable tableSummary = set.Tables["Summary_Int_Ext_user"];
                        DataRow row = tableSummary.NewRow();
                        row["USER_ID"] = (AppResources.lblUser + AppResources.lblcolon).ToUpper();
                        row["FrmDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate.Date));
                        row["ToDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate.Date));
                        row["UserType"] = userId == null ? string.Empty : userId.ToUpper();
                        row["USER_TS"] = (AppResources.lblEnterprise + " - " + AppResources.hdrSummaryIndividualUser + " " + AppResources.lblReport).ToUpper();
                        tableSummary.Rows.Add(row);
                    }
                    // Each DTO becomes one row. Schema column names are reused for unrelated
                    // totals, for example FL_EXP_MM holds cancelled payments and CrdAuthNo holds
                    // permit vehicles, so the report template must read the same columns.
                    for (int j = 0; j < summActivitiesDto.Length; j++) {
                        isDataFound = true;
                        DataTable table = set.Tables["Summary_Int_Ext_user"];
                        DataRow dr = table.NewRow();
                        dr["Labelnm"] = (AppResources.lblUserId + AppResources.lblcolon).ToUpper();
                        dr["USER_ID"] = (AppResources.lblUser + AppResources.lblcolon).ToUpper();
                        dr["FrmDate"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(fromDate.Date));
                        dr["ToDt"] = StringUtil.DateToString(StringUtil.ConvertToDateTime(toDate.Date));
                        // A null UserId on a DTO would throw here, and the catch block below would
                        // rewrap it.
                        dr["UserType"] = summActivitiesDto[j].UserId.ToUpper();
                        dr["USER_TS"] = (AppResources.lblEnterprise + " - " + AppResources.hdrSummaryIndividualUser + " " + AppResources.lblReport).ToUpper();
                        dr["Signons"] = summActivitiesDto[j].getTotSignons();
                        dr["Activities"] = summActivitiesDto[j].getTotActivities();
                        dr["Customers"] = summActivitiesDto[j].getTotClients();
                        dr["ACCOUNT_NBR"] = summActivitiesDto[j].getTotAccounts();
                        dr["Payments"] = summActivitiesDto[j].getTotPayments();
                        dr["FL_EXP_MM"] = summActivitiesDto[j].getTotPaymentsCancel();
                        dr["Amendments"] = summActivitiesDto[j].getTotPermits();
                        dr["CrdAuthNo"] = summActivitiesDto[j].getTotPermitVehicles();
                        dr["FL_NBR"] = summActivitiesDto[j].getToPermitstPostPayments();
                        // These five columns each hold the sum of a base total and the matching
                        // CMV total, so a fleet count of 3 and a CMV fleet count of 2 show as 5.
                        dr["Fleets"] = summActivitiesDto[j].getTotFleets() + summActivitiesDto[j].TotalCMVFleets;
                        dr["Supplements"] = summActivitiesDto[j].getTotIrpSupplements() + summActivitiesDto[j].TotalCMVSupplements;
                        dr["Invoices"] = summActivitiesDto[j].getTotIrpInvoices() + summActivitiesDto[j].TotalCMVInvoices;
                        dr["Users"] = summActivitiesDto[j].getTotVehicles() + summActivitiesDto[j].TotalCMVVehicles;
                        dr["SUP_NBR"] = summActivitiesDto[j].getTotPostPayments() + summActivitiesDto[j].TotalCMVPostPaymnets;
                        dr["WEB_USER"] = summActivitiesDto[j].getTotIftaSupplements();
                        dr["WebPayId"] = summActivitiesDto[j].getTotIftaInvoices();
                        dr["TaxReturn"] = summActivitiesDto[j].getTotalTaxReturns();
                        dr["AppType"] = summActivitiesDto[j].getToIftatPostPayments();
                        dr["FUEL_TYPE"] = summActivitiesDto[j].getToFtaxtPostPayments();
                        // These four totals pass through StringUtil.ConvertToInt before being
                        // stored, unlike the other totals, which are stored as returned.
                        dr["FL_EXP_CCYY"] = StringUtil.ConvertToInt(summActivitiesDto[j].getTotFtaxLicenses());
                        dr["PAY_REF_ID"] = StringUtil.ConvertToInt(summActivitiesDto[j].getTotFtaxInvoices());
                        dr["IP_ADDR"] = StringUtil.ConvertToInt(summActivitiesDto[j].getTotalFtaxTaxReturns());
                        dr["TotUser"] = StringUtil.ConvertToInt(summActivitiesDto[j].TotFtaxPostPaymnets);
                        dr["PaymentAmtCAD"] = summActivitiesDto[j].TotalEntPmtSupplements;
                        dr["WEB_PAY_UID"] = summActivitiesDto[j].TotalEntPmtInvoices;
                        dr["FINANCIAL_TRANS"] = summActivitiesDto[j].TotalEntPmtPostPaymnets;
                        // The SIN flag marks these rows as the individual-user variant, and the
                        // same value is passed to the Excel generator below.
                        dr["flag"] = "SIN";
                        table.Rows.Add(dr);
                    }
                    // processing report to crystal template.
                    path = Constants.ReportFolderPath.Enterprise.SummaryIntExtUserpdf;
                    // The output folder is created on demand so the export does not fail on a
                    // first run.
                    if (!Directory.Exists(path)) {
                        Directory.CreateDirectory(path);
                    }
                    string reportPath = "";
                    // The millisecond timestamp keeps file names from repeated runs apart; the
                    // base name then goes to getReportFileName with the PDF suffix and the current
                    // user's id.
                    string currDateFormat = DateTime.Now.ToString("dd.MM.yyyy.HH.mm.ss.fff");
                    reportPath = path + "SummaryIndividualUserReport_" + currDateFormat;
                    // D, E and P all export a PDF and X exports Excel. Any other delivery type
                    // writes no file and returns an empty path.
                    if (delType == "D" || delType == "E" || delType == "P") {
                        pdfPath = Constants.AppUtil.getReportFileName(reportPath,
                        Constants.CredentialFileSuffix.PDF, context.getUserId());
                        // Printing is decided by the class-level ElectronicDeliveryType and not by
                        // delType, so a D or E request can still print if that property is P.
                        IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;
                        error = Constants.AppUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.SummaryIntExtUser,
                            set, string.Empty, string.Empty, pdfPath, IsPrintRequired, ExportFormatType.PortableDocFormat, null, printer);
                        // The export returns true when the file was written, despite the
                        // flag's name, so a failed D or E export returns no path.
                        if (!error && !IsPrintRequired) {
                            pdfPath = string.Empty;
                        }
                        // Status messages are set only when printing is requested. Without a
                        // printer name, an application error is recorded and its text is set as
                        // the message.
                        if (IsPrintRequired) {
                            if (StringUtil.IsNotNull(printer)) {
                                if (error) {
                                    // GEN1238 is used when the export flag is true and GEN1134
                                    // when it is false; both are formatted with the report's
                                    // display name.
                                    message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), AppResources.lblSummary4IndividualUser + " " + AppResources.hdrReports);
                                } else {
                                    message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), AppResources.lblSummary4IndividualUser + " " + AppResources.hdrReports);
                                }
                            } else {
                                // The IRPPAY67 application message is added to the local
                                // appErrors, which is not returned, so callers see it only through
                                // message.
                                appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67));
                                message = Constants.UtilSettings.ApplicationMessages(Constants.ErrorMessages.IRPPAY67).Message;
                            }
                        }
                    } else if (delType == "X") {
                        // The Excel path reuses the same filled DataSet and base file name and
                        // returns whatever path the generator produces.
                        pdfPath = generateExcelSummaryIntExtUserReport(set, reportPath, "SIN", context);
                    }
                }
            } catch (Exception ex) {
                // Any failure, including schema, query or export errors, is logged at fatal level
                // and rethrown wrapped with the original as the inner exception, so no partial
                // path is returned.
                logger.fatal("Exception in EntGenerateReport.generateSummaryIndividualUser():" + ex.ToString());
                throw new Exception("Exception in EntGenerateReport.generateSummaryIndividualUser():" + ex.Message, ex);
            }
            logger.debug("Exiting EntGenerateReport.generateSummaryIndividualUser()");
            // This is the PDF path, the Excel path or an empty string, depending on the branch
            // taken above.
            return pdfPath;
        }

    }

}
