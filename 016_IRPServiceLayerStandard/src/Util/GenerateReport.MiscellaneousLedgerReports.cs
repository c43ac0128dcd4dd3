/*
 * Builds two PDF ledger reports of miscellaneous fees: a per-transaction detail report and a
 * summary report. Both methods follow the same path. They load an empty DataSet from an XSD schema
 * and add one header row. They query ledger records, group them by office and then by
 * last-updating user, and for each record look up its invoice and its fee lines. They add the fee
 * lines into fixed columns of the SummaryLedger table, then hand the DataSet to appUtil, which
 * writes the PDF to a timestamped path that is returned. Both methods set the shared
 * elecDelDetails field to the printer name, but only the detail method then calls printReport.
 */
using IRPDataLayer.Standard.Dao;
using Utility.Standard.Interface;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Vo;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using GenServiceLayer.Standard.Service;
using GenServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {

        #region GenerateMiscellaneousDailyDetailLedgerReport List

        /// <summary>
        /// This method generates the Miscellaneous  Daily Detailed Ledger Report.
        /// </summary>
        /// <param name="fromdate">From Date filter</param>
        /// <param name="toDate">To Date filter</param>
        /// <param name="reportByOption">reportByOption filter</param>
        /// <param name="printerName">printerName filter</param>
        /// <param name="officeID">officeID filter</param>
        /// <returns>String</returns>
        public string GenerateMiscellaneousDailyDetailLedgerReport(DateTime fromdate, DateTime toDate, string officeID, ref int totalCount, string printerName, string reportByOption, string reportType, string ledgerReportOption, SessionContext context)
        {
            logger.debug("Entering GenerateReport.GenerateMiscellaneousDailyDetailLedgerReport()");
            // The target folder comes from configuration. The full file name is finished only
            // inside the try block, so a failure there is logged and wrapped like any other.
            string destinationFolderPath = Constants.ReportFolderPath.IRP.LegderDailyReport;
            // The file name carries the date and the time down to milliseconds, so two runs
            // seconds apart get different names. The "HH" pattern is a 24-hour clock.
            string reportPath = destinationFolderPath + "IRP_DAILY_DETAIL_LEDGER_MISCELLANEOUS" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            try
            {

                // The file name is rebuilt from the timestamped stem, the PDF suffix and the user
                // id. A null user id is passed as an empty string. The returned path replaces the
                // stem and is the value the method returns.
                reportPath = appUtil.getReportFileName(reportPath, Constants.CredentialFileSuffix.PDF, (context.UserId == null ? "" : context.UserId));

                //Create the Directory if it doesnt exist
                if (!System.IO.Directory.Exists(destinationFolderPath))
                {
                    // CreateDirectory also creates any missing parent folders, so a nested
                    // configured path works on the first run.
                    System.IO.Directory.CreateDirectory(destinationFolderPath);
                }

                //Step1 : Set Report DataSet
                DataSet dsData = new DataSet();
                // ReadXmlSchema loads only the table and column definitions, so every table starts
                // with no rows. The schema must define ReportInfo, SummaryLedger and FeesInfoProd.
                // The name lookups below return null for a missing table, and the first NewRow
                // call on it would then fail.
                dsData.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                //Step2 : Set ReportInfo to the Dataset
                DataTable tblInfo = dsData.Tables["ReportInfo"];
                // ReportInfo gets exactly one row. It carries the report header, the watermark
                // text and the RunDate label that the report layout prints.
                DataRow rowInfo = tblInfo.NewRow();
                rowInfo["Header1"] = utilSettings.CMVReportHeader;
                string watermark = "";
                watermark = irpSettings.WaterMarkTxt;
                rowInfo["watermark"] = watermark;
                // The RunDate label is built by getLedgerReportName from the ledger option and the
                // date range. The values are passed exactly as the caller supplied them.
                rowInfo["RunDate"] = this.getLedgerReportName(ledgerReportOption, fromdate, toDate);
                tblInfo.Rows.Add(rowInfo);

                // The user filter is always empty here, so the detail query is not narrowed to one
                // user. The summary method narrows it for clerks.
                string userId = string.Empty;

                DataTable tblLedgerSummary = dsData.Tables["SummaryLedger"];
                DataTable tblRefundSummary = dsData.Tables["SummaryRefund"];
                DataTable tblGASumm = dsData.Tables["FeesInfoProd"];

                DataRow rowLedgerSummary = null;
                DateTime paymentDate = DateTime.MinValue;
                decimal totalGAAmt = 0;

                LedgerReportAdditionalData objAddLdRepDt = new LedgerReportAdditionalData();

                // The query gets the date range, DateTime.MinValue, the empty user id, the office
                // and the ledger option. The second boolean is false here and true in the summary
                // call; apart from the user id, that is the only difference between the two
                // queries.
                List<LedgerSummaryDtoVO> dtos = _supplementDao.getAllMiscellaneoussupplementforLedgerReport(fromdate, toDate, DateTime.MinValue, userId, officeID, true, false, ledgerReportOption);

                // Add data Rows
                if (dtos.Count > 0)
                {
                    // OrderBy is a stable sort. Office groups therefore come out in ascending
                    // OfficeId order, and within one office the records keep the order the query
                    // returned. As a result, user groups follow the order in which each user first
                    // appears.
                    dtos = dtos.OrderBy(a => a.OfficeId).ToList();

                    // GroupBy yields groups in the order their keys first appear, which after the
                    // sort above is ascending office order.
                    List<IGrouping<string, LedgerSummaryDtoVO>> Office_IDS = dtos.GroupBy(y => y.OfficeId).ToList();
                    List<int> inspectionTypeSums = new List<int>();

                    foreach (IGrouping<String, LedgerSummaryDtoVO> office_IDS in Office_IDS)
                    {

                        // Filtering the full list by the group key gives the same records, in the
                        // same order, as the members of office_IDS.
                        List<LedgerSummaryDtoVO> lstByOffice = dtos.Where(y => y.OfficeId.Equals(office_IDS.Key)).ToList();

                        List<IGrouping<string, LedgerSummaryDtoVO>> users = lstByOffice.GroupBy(y => y.LastUpdUserid).ToList();

                        foreach (IGrouping<string, LedgerSummaryDtoVO> user in users)
                        {
                            // This is the same re-filter one level down. Each user's records keep
                            // their query order, and each record becomes one detail row.
                            List<LedgerSummaryDtoVO> listByUser = lstByOffice.Where(y => y.LastUpdUserid.Equals(user.Key)).ToList();
                            foreach (LedgerSummaryDtoVO dto in listByUser)
                            {
                                // Every bucket is reset for each record, so a row shows only that
                                // record's own fees and never a running total.
                                decimal reinstatementFee = 0.00m;
                                decimal inspectionFee = 0.0m;
                                decimal reinspectionFee = 0.0m;
                                decimal penaltyFee = 0.0m;
                                decimal lateinspectionfee = 0.0m;
                                decimal subragefee = 0.0m;

                                decimal ctfFee = 0.0m;
                                decimal ksintercmvfee = 0.0m;
                                decimal cleanairfee = 0.0m;
                                decimal subtotalfee = 0.0m;
                                decimal saleTaxFee = 0.0m;
                                decimal chkreturnFee = 0.0m;
                                decimal otherFee = 0.0m;

                                // paymentDate is overwritten for each record before it is
                                // formatted into the row below.
                                paymentDate = dto.PaymentD;
                                EntInvoiceDto entInvoiceDto = null;
                                // There is one invoice lookup and one fee query per record, so the
                                // number of data calls grows linearly with the number of records.
                                // When no invoice is found, the subtotal for the row stays 0.
                                entInvoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(dto.InvoiceNbr, dto.AccountNbr);
                                if (entInvoiceDto != null)
                                {
                                    decimal invTotDueUSD = 0;
                                    decimal invTotDueCAD = 0;
                                    invTotDueUSD = entInvoiceDto.InvoiceAmtDueUsd;
                                    invTotDueCAD = entInvoiceDto.InvoiceAmtDueCad;
                                    subtotalfee += invTotDueUSD;
                                    totalGAAmt += invTotDueUSD; //total amount used to populate credit amount in ledger to align with CMV ledger
                                }

                                // The fee lines are fetched by the record's session number and
                                // financial transaction. An empty list leaves every bucket at
                                // zero, but the record still gets a row.
                                List<McsMiscellaneousFeeDto> listOfMiscellaneousFees = _iMiscellaneousFeeQueryService.getMiscellaneousDtoForLedger(dto.SessionNbr, dto.FinTrans);

                                if (listOfMiscellaneousFees.Count > 0)
                                {
                                    foreach (McsMiscellaneousFeeDto mcsMiscellaneousFee in listOfMiscellaneousFees)
                                    {
                                        // Each fee line adds its FeeAMT to the bucket chosen by
                                        // its service fee type code. Codes not listed here match
                                        // no case and are dropped without an error. For example,
                                        // lines RINST 10, RINST 5 and XYZ 4 give reinstatementFee
                                        // 15, and the 4 appears nowhere.
                                        switch (mcsMiscellaneousFee.SrvcFeeType)
                                        {
                                            case "RINST":
                                                reinstatementFee = reinstatementFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "NSF_BANK":
                                                subragefee = subragefee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "TFR":
                                                inspectionFee = inspectionFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "TF":
                                                reinspectionFee = reinspectionFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "TPF":
                                                penaltyFee = penaltyFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "ROL":
                                                lateinspectionfee = lateinspectionfee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "VIF":
                                                cleanairfee = cleanairfee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "UCR":
                                                ctfFee = ctfFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "IFTAF":
                                                ksintercmvfee = ksintercmvfee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "SALES_TAX":
                                                saleTaxFee = saleTaxFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "CHKRD":
                                                chkreturnFee = chkreturnFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "OTHER":
                                                otherFee = otherFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                        }
                                    }
                                }
                                //Load Report Detail Report Data
                                rowLedgerSummary = tblLedgerSummary.NewRow();
                                // The office and user columns take the group keys, which equal the
                                // record's own OfficeId and LastUpdUserid.
                                rowLedgerSummary["OFFICEIDL"] = office_IDS.Key;
                                rowLedgerSummary["UserIdL"] = user.Key;
                                rowLedgerSummary["AccountNoL"] = dto.AccountNbr;
                                rowLedgerSummary["InvoiceNO"] = dto.InvoiceNbr;
                                // The payment date is stored as the string produced by
                                // StringUtil.DateToString, not as a DateTime.
                                rowLedgerSummary["PaymentDateL"] = StringUtil.DateToString(paymentDate);
                                rowLedgerSummary["ReInstatementFee"] = reinstatementFee;
                                rowLedgerSummary["InspectionFee"] = inspectionFee;
                                rowLedgerSummary["ReInspectionFee"] = reinspectionFee;
                                rowLedgerSummary["PenaltyFee"] = penaltyFee;
                                rowLedgerSummary["LateInspectionFee"] = lateinspectionfee;
                                rowLedgerSummary["Subragefee"] = subragefee;
                                // Each bucket is written to a fixed column whose name differs from
                                // its fee code. Here the UCR sum goes to KSCMVFee, and in the
                                // lines below SALES_TAX goes to KSInterReg and OTHER to
                                // TransferFees. The report layout reads these columns by name.
                                rowLedgerSummary["KSCMVFee"] = ctfFee;
                                rowLedgerSummary["KSInterCMV"] = ksintercmvfee;
                                rowLedgerSummary["KSInterReg"] = saleTaxFee;
                                // In the detail report the CHKRD sum goes to InstallmentFee. The
                                // summary method writes the same bucket to HunterPermitFee
                                // instead.
                                rowLedgerSummary["InstallmentFee"] = chkreturnFee;
                                rowLedgerSummary["TransferFees"] = otherFee;
                                rowLedgerSummary["Cleanairfee"] = cleanairfee;

                                // CertiAmt holds the invoice's USD amount due, or 0 when no
                                // invoice matched. It is not the sum of the fee buckets.
                                rowLedgerSummary["CertiAmt"] = subtotalfee;

                                tblLedgerSummary.Rows.Add(rowLedgerSummary);

                            }
                        }
                    }
                }

                // The count is taken before the placeholder row below is added, so the caller sees
                // 0 when the query found nothing.
                totalCount = tblLedgerSummary.Rows.Count;

                // DataRow to display message when detail report
                if (tblLedgerSummary.Rows.Count == 0)
                {
                    // This placeholder row gives the report layout one row to render when there is
                    // no data. Every other column in it is left unset.
                    rowLedgerSummary = tblLedgerSummary.NewRow();
                    // The office value "O" is shown as blank, and any other office id is printed
                    // as given.
                    rowLedgerSummary["OFFICEIDL"] = officeID.Equals("O") ? string.Empty : officeID;
                    tblLedgerSummary.Rows.Add(rowLedgerSummary);
                }


                // Only the DataSet passed here reaches the PDF. The totals tables fetched earlier
                // are never filled in this method.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.MISCDailyDetailLedgerReport, dsData, string.Empty, string.Empty,
                      reportPath, false, ExportFormatType.PortableDocFormat, null, null);

                // The printer name is stored on the instance before printReport runs, so
                // printReport can read it from the shared field.
                this.elecDelDetails = printerName;
                string title = string.Empty;
                // The title is compared case-insensitively, so "d" and "D" both select the daily
                // detail title. Any other value, including null, gets the supplement fee report
                // title.
                if (StringUtil.equalsIgnoreCase(reportType, "D"))
                {
                    title = Utility.Standard.Resources.AppResources.lbldailydetailsuppfee;
                }
                else
                {
                    title = Utility.Standard.Resources.AppResources.lblSupplementFeeReport;
                }
                this.printReport(reportPath, title, context);
            }
            catch (Exception e)
            {
                // The full exception, including its stack trace, is logged. It is then rethrown
                // wrapped with the method name, and the original is kept as the inner exception,
                // so callers get no path when a step fails.
                logger.fatal("Exception in GenerateReport.GenerateMiscellaneousDailyDetailLedgerReport():" + e);
                throw new Exception(("Exception in GenerateReport.GenerateMiscellaneousDailyDetailLedgerReport():" + e.Message),e);
            }

            logger.debug("Exiting GenerateReport.GenerateMiscellaneousDailyDetailLedgerReport()");

            return reportPath;
        }
        #endregion

        #region GenerateMiscellaneousSummaryDailyRecieptReport DataSet

        /// <summary>
        /// This method generates the Miscellaneous Summary Daily Receipt Report.
        /// </summary>
        /// <param name="fromDate">From Date filter</param>
        /// <param name="toDate">To Date filter</param>
        /// <param name="printerName">printerName filter</param>
        /// <param name="reportByOption">reportByOption filter</param>
        /// <returns>String</returns>
        public string GenerateMiscellaneousSummaryDailyRecieptReport(string officeID,DateTime fromDate, DateTime toDate, ref int totalCount, string printerName, string reportByOption, string ledgerReportOption, SessionContext context)
        {
            // Same data flow as the detail report, with four differences: the user filter applies
            // to clerks, records without fee lines produce no row, the fee and invoice totals go
            // into FeesInfoProd, and the method exports without printing.
            logger.debug("Entering GenerateReport.GenerateMiscellaneousSummaryDailyRecieptReport()");
            string userId = string.Empty;
            string destinationFolderPath = Constants.ReportFolderPath.IRP.LegderSummaryReport;
            // The file name uses the same date and time pattern as the detail report, under the
            // summary folder and with a summary prefix.
            string reportPath = destinationFolderPath + "IRP_SUMMARY_LEDGER_MISCELLANEOUS" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            try
            {
                reportPath = appUtil.getReportFileName(reportPath, Constants.CredentialFileSuffix.PDF, (context.UserId == null ? "" : context.UserId));

                //Create the Directory if it doesnt exist
                if (!System.IO.Directory.Exists(destinationFolderPath))
                {
                    System.IO.Directory.CreateDirectory(destinationFolderPath);
                }

                //Step1 : Set Report DataSet
                DataSet dsData = new DataSet();
                dsData.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));

                userId = string.Empty;
                // Both strings are upper-cased before the comparison, so any casing of "Clerk"
                // limits the query to the caller's own user id. Every other role sees all users.
                if (context.Role.ToUpper().Equals("Clerk".ToUpper()))
                {
                    userId = context.UserId;
                }

                //Step2 : Set ReportInfo to the Dataset
                DataTable tblInfo = dsData.Tables["ReportInfo"];
                DataRow rowInfo = tblInfo.NewRow();
                rowInfo["Header1"] = utilSettings.CMVReportHeader;
                string watermark = "";
                watermark = irpSettings.WaterMarkTxt;
                rowInfo["watermark"] = watermark;
                // The label is built before the dates are converted below, so RunDate shows the
                // dates as the caller passed them.
                rowInfo["RunDate"] = this.getLedgerReportName(ledgerReportOption, fromDate, toDate);
                tblInfo.Rows.Add(rowInfo);

                DataTable tblLedgerSummary = dsData.Tables["SummaryLedger"];
                DataTable tblRefundSummary = dsData.Tables["SummaryRefund"];
                DataTable tblGASumm = dsData.Tables["FeesInfoProd"];

                // The converted dates are the ones sent to the query. Only the RunDate label above
                // uses the unconverted values.
                fromDate = StringUtil.ConvertToDateTime(fromDate);
                toDate = StringUtil.ConvertToDateTime(toDate);

                DataRow rowLedgerSummary = null;
                DataRow rowGASumm = null;

                decimal totalCreditAmt = 0;
                decimal totalGAAmt = 0;
                decimal totalAdFee = 0;

                // The second boolean is true here. The user id is the clerk's own id or empty.
                List<LedgerSummaryDtoVO> dtos = _supplementDao.getAllMiscellaneoussupplementforLedgerReport(fromDate, toDate, DateTime.MinValue, userId, officeID, true, true, ledgerReportOption);

                // Add data Rows
                if (dtos.Count > 0)
                {
                    // There is no sort first, so office groups come out in the order each OfficeId
                    // first appears in the query result.
                    List<IGrouping<string, LedgerSummaryDtoVO>> Office_IDS = dtos.GroupBy(y => y.OfficeId).ToList();

                    foreach (IGrouping<String, LedgerSummaryDtoVO> office_IDS in Office_IDS)
                    {

                        List<LedgerSummaryDtoVO> lstByOffice = dtos.Where(y => y.OfficeId.Equals(office_IDS.Key)).ToList();

                        List<int> inspectionTypeSums = new List<int>();

                        List<IGrouping<string, LedgerSummaryDtoVO>> users = lstByOffice.GroupBy(y => y.LastUpdUserid).ToList();

                        foreach (IGrouping<string, LedgerSummaryDtoVO> user in users)
                        {
                            List<LedgerSummaryDtoVO> listByUser = lstByOffice.Where(y => y.LastUpdUserid.Equals(user.Key)).ToList();

                            // The invoice variable is declared once per user but reassigned for
                            // every record. A failed lookup therefore gives null, never the
                            // previous record's invoice.
                            EntInvoiceDto entInvoiceDto = null;
                            foreach (LedgerSummaryDtoVO dto in listByUser)
                            {
                                decimal reinstatementFee = 0.00m;
                                decimal inspectionFee = 0.0m;
                                decimal reinspectionFee = 0.0m;
                                decimal penaltyFee = 0.0m;
                                decimal lateinspectionfee = 0.0m;
                                decimal nsfbankFee = 0.0m;
                                decimal ctfFee = 0.0m;
                                decimal ksintercmvfee = 0.0m;
                                decimal otherFee = 0.0m;
                                decimal cleanairfee = 0.0m;
                                decimal subtotalfee = 0.0m;
                                decimal chkreturnFee = 0.0m;
                                decimal saleTaxFee = 0.0m;

                                // When no invoice matches, the row's subtotal stays 0 and the
                                // grand total is unchanged for this record.
                                entInvoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(dto.InvoiceNbr, dto.AccountNbr);
                                if (entInvoiceDto != null)
                                {
                                    decimal invTotDueUSD = 0;
                                    decimal invTotDueCAD = 0;
                                    invTotDueUSD = entInvoiceDto.InvoiceAmtDueUsd;
                                    invTotDueCAD = entInvoiceDto.InvoiceAmtDueCad;
                                    subtotalfee += invTotDueUSD; //total amount used to populate credit amount in ledger to align with CMV ledger
                                    totalGAAmt += invTotDueUSD;
                                }

                                List<McsMiscellaneousFeeDto> listOfMiscellaneousFees = _iMiscellaneousFeeQueryService.getMiscellaneousDtoForLedger(dto.SessionNbr, dto.FinTrans);

                                if (listOfMiscellaneousFees.Count > 0)
                                {
                                    foreach (McsMiscellaneousFeeDto mcsMiscellaneousFee in listOfMiscellaneousFees)
                                    {
                                        // The codes and buckets match the detail method's switch.
                                        // Unknown codes are skipped in the same way.
                                        switch (mcsMiscellaneousFee.SrvcFeeType)
                                        {
                                            case "RINST":
                                                reinstatementFee = reinstatementFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "NSF_BANK":
                                                nsfbankFee = nsfbankFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "TFR":
                                                inspectionFee = inspectionFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "TF":
                                                reinspectionFee = reinspectionFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "TPF":
                                                penaltyFee = penaltyFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "ROL":
                                                lateinspectionfee = lateinspectionfee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "VIF":
                                                cleanairfee = cleanairfee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "UCR":
                                                ctfFee = ctfFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "IFTAF":
                                                ksintercmvfee = ksintercmvfee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "SALES_TAX":
                                                saleTaxFee = saleTaxFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "CHKRD":
                                                chkreturnFee = chkreturnFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                            case "OTHER":
                                                otherFee = otherFee + mcsMiscellaneousFee.FeeAMT;
                                                break;
                                        }
                                    }
                                    // totalAdFee adds all twelve buckets of every record that has
                                    // fee lines. For example, RINST 15 and OTHER 2.50 add 17.50,
                                    // and a dropped unknown code adds nothing.
                                    totalAdFee = totalAdFee + (reinstatementFee + nsfbankFee + inspectionFee + reinspectionFee + penaltyFee +
                                    lateinspectionfee + cleanairfee + ctfFee + ksintercmvfee + saleTaxFee + chkreturnFee + otherFee);
                                }
                                // A record with no fee lines produces no row, yet its invoice
                                // amount has already been added to totalGAAmt. The credit total
                                // can therefore include records that the table does not list.
                                if (listOfMiscellaneousFees.Count > 0)
                                {
                                    //Load Report Detail Report Data
                                    rowLedgerSummary = tblLedgerSummary.NewRow();
                                    rowLedgerSummary["OFFICEIDL"] = office_IDS.Key;
                                    rowLedgerSummary["UserIdL"] = user.Key;
                                    rowLedgerSummary["ReInstatementFee"] = reinstatementFee;
                                    rowLedgerSummary["InspectionFee"] = inspectionFee;
                                    rowLedgerSummary["ReInspectionFee"] = reinspectionFee;
                                    rowLedgerSummary["PenaltyFee"] = penaltyFee;
                                    rowLedgerSummary["LateInspectionFee"] = lateinspectionfee;
                                    // The NSF_BANK sum is written to the Subragefee column, the
                                    // same column the detail report uses for it.
                                    rowLedgerSummary["Subragefee"] = nsfbankFee;
                                    rowLedgerSummary["KSCMVFee"] = ctfFee;
                                    rowLedgerSummary["KSInterCMV"] = ksintercmvfee;
                                    rowLedgerSummary["KSInterReg"] = saleTaxFee;
                                    // In the summary report the CHKRD sum goes to HunterPermitFee
                                    // rather than the detail report's InstallmentFee.
                                    rowLedgerSummary["HunterPermitFee"] = chkreturnFee;
                                    rowLedgerSummary["TransferFees"] = otherFee;
                                    rowLedgerSummary["Cleanairfee"] = cleanairfee;

                                    // CertiAmt again holds the invoice's USD amount due, or 0 when
                                    // no invoice was found.
                                    rowLedgerSummary["CertiAmt"] = subtotalfee;

                                    tblLedgerSummary.Rows.Add(rowLedgerSummary);
                                }
                            }
                        }
                    }
                }

                // The count is taken before any placeholder row is added, so it is 0 when no
                // record had fee lines.
                totalCount = tblLedgerSummary.Rows.Count;
                // DataRow to display message when detail report
                if (tblLedgerSummary.Rows.Count == 0)
                {
                    rowLedgerSummary = tblLedgerSummary.NewRow();
                    // As in the detail report, the office value "O" is shown as blank in the
                    // placeholder row.
                    rowLedgerSummary["OFFICEIDL"] = officeID.Equals("O") ? string.Empty : officeID;
                    tblLedgerSummary.Rows.Add(rowLedgerSummary);
                }

                //GrossAdFee
                rowGASumm = tblGASumm.NewRow();
                // The credit amount column holds the invoice total accumulated in totalGAAmt.
                totalCreditAmt = totalGAAmt;
                // The FeesInfoProd table always gets exactly one row, even when there is no data.
                // In that case both totals are 0.
                rowGASumm["GACreditAmt"] = totalCreditAmt;
                // The total of all fee buckets across the rows that were written.
                rowGASumm["TotAdminFee"] = totalAdFee;
                tblGASumm.Rows.Add(rowGASumm);

                // This export passes true and the DataSet a second time, where the detail call
                // passes false and null. That is the only difference between the two export calls.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.MISCSummaryLedgerReport, dsData, string.Empty, string.Empty,
                     reportPath, true, ExportFormatType.PortableDocFormat, dsData, null);

                // The printer name is stored on the shared field, but no print call follows, so
                // the caller receives the path and decides what to do with it.
                this.elecDelDetails = printerName;

            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.GenerateMiscellaneousSummaryDailyRecieptReport():" + e);
                // As in the detail method, the exception is logged and rethrown wrapped, with the
                // original kept as the inner exception.
                throw new Exception("Exception in GenerateReport.GenerateMiscellaneousSummaryDailyRecieptReport():" + e.Message,e);
            }
            logger.debug("Exiting GenerateReport.GenerateMiscellaneousSummaryDailyRecieptReport()");
            // The path returned is the one built by getReportFileName.
            return reportPath;
        }
        #endregion
 

    }
}
