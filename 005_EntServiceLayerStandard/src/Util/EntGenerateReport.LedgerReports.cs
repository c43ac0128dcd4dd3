/*
 * Builds the enterprise ledger report as a PDF, in a detail or a summary layout, and can also
 * merge both layouts into one combined PDF. GenerateLedgerReport loads a dataset schema and fills
 * one header row. It fetches ledger rows for the date range, office and user, groups them by
 * office, then by last-updating user, then by financial transaction, and writes one totals row per
 * transaction. Each row sums fees by program area, payments by pay type, and refunds from escrow
 * or refund records. The filled dataset goes to a report template that exports to disk and may
 * print. GenerateCombinedLedgerReports calls GenerateLedgerReport once per layout and merges the
 * two files.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using EntDataLayer.Standard.Dao;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using GenDataLayer.Standard.Dao;
using ExcelUtility;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;
using Utility.Standard.Vo;
using System.IO;
using Utility.Standard.Dto;
using Utility.Standard.Resources;
using System.Transactions;

namespace EntServiceLayer.Standard.Util
{
    public partial class EntGenerateReport
    {


        /// <summary>
        /// generate Ledger Report
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="totalCount"></param>
        /// <param name="printerName"></param>
        /// <param name="ReportType"></param>
        /// <param name="isAllSelected"></param>
        /// <returns></returns>
        public string GenerateLedgerReport(string officeID, string userId, DateTime fromDate, DateTime toDate, ref int totalCount, string printerName, string ReportType, string ledgerReportOption, bool isAllSelected, SessionContext context)
        {
            logger.debug("Entering ENTGenerateReport.GenerateLedgerReport()");
            string reportCode = string.Empty;
            string DeatilfilePath = "";
            // "D" selects the detail folder and any other value selects the summary folder; the
            // same test picks the title, the template and the file name further down.
            DeatilfilePath = ReportType == "D" ? Constants.ReportFolderPath.Enterprise.ENTLedgerDetailReport : Constants.ReportFolderPath.Enterprise.ENTLedgerSummaryReport;
            // The name is the folder, then ENT_DETAIL_LEDGER or ENT_SUMMARY_LEDGER, then the
            // current date as yyyyMMdd, an underscore and the time as HHmmssfff, so two runs in
            // the same millisecond would get the same name.
            string resultfileName = DeatilfilePath + "ENT_" + (ReportType == "D" ? "DETAIL" : "SUMMARY") + "_LEDGER" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            bool printDailog = false;
            AppErrors appErrors = new AppErrors();
            try
            {
                // The PDF suffix and session user id are applied through getReportFileName, and
                // this adjusted name is both the export target and the method's return value.
                resultfileName = Constants.AppUtil.getReportFileName(resultfileName, CredentialFileSuffix.PDF, context.getUserId());
                // The folder is created on first use so the export does not fail on a missing
                // directory.
                if (!Directory.Exists(DeatilfilePath))
                {
                    Directory.CreateDirectory(DeatilfilePath);
                }

                DataSet xmlData = new DataSet();
                // The schema must define the ReportInfo and SummaryLedger tables used below, since
                // the indexers return null for a missing table and the next calls would then
                // throw.
                xmlData.ReadXmlSchema(Constants.AppUtil.getPhysicalPath("~/Reports/EntCrystal.xsd"));
                DataTable General = xmlData.Tables["ReportInfo"];
                DataRow row = General.NewRow();
                // The title is upper-cased after the localized label is joined, so the "Enterprise
                // - " prefix is upper-cased too.
                row["Header1"] = (ReportType == "D" ? "Enterprise - " + AppResources.lblLedgerDetails : "Enterprise - " + AppResources.lblLedgerSummary).ToUpper();
                string waterMarkTxt = "";
                waterMarkTxt = IrpSettings.WaterMarkTxt;
                row["watermark"] = waterMarkTxt;
                // The header uses the dates exactly as passed in, before the conversion applied to
                // them for the query.
                row["Header2"] = getLedgerReportHeader(ledgerReportOption, fromDate, toDate);
                General.Rows.Add(row);

                DataTable mcsfinTrans = xmlData.Tables["SummaryLedger"];
                fromDate = StringUtil.ConvertToDateTime(fromDate);
                toDate = StringUtil.ConvertToDateTime(toDate);
                DataRow xRow = null;
                // The query receives the converted dates, DateTime.MinValue, the user, the office,
                // two true flags and the ledger option; the report rows depend wholly on what this
                // returns.
                List<LedgerSummaryDtoVO> ledgerDtos = _mvUserActivityLogDao.getAllsupplementforLedgerReport(fromDate, toDate, DateTime.MinValue, userId, officeID, true, true, ledgerReportOption);
                // The caller's count is the number of raw ledger rows fetched, not the number of
                // report rows written, which is one per transaction group.
                totalCount = ledgerDtos.Count;
                if (ledgerDtos.Count > 0)
                {
                    // The first grouping level is the office; GroupBy keeps keys in order of first
                    // appearance, so offices appear in the order the query returned them.
                    List<IGrouping<String, LedgerSummaryDtoVO>> groupDtos = ledgerDtos.GroupBy(y => y.OfficeId).ToList();
                    foreach (var office_IDS in groupDtos)
                    {
                        List<LedgerSummaryDtoVO> ledgerFilterList = ledgerDtos.Where(y => y.OfficeId.Equals(office_IDS.Key)).ToList();
                        List<IGrouping<String, LedgerSummaryDtoVO>> groupUsers = ledgerFilterList.GroupBy(y => y.LastUpdUserid).ToList();
                        foreach (var user in groupUsers)
                        {
                            // This selects the same rows as the current user group; the copy is
                            // then sorted by CartId so transactions come out in cart order.
                            List<LedgerSummaryDtoVO> ledgerByOffice = ledgerFilterList.Where(y => y.LastUpdUserid.Equals(user.Key)).ToList();
                            List<MvFinPayMethodDto> mvFinPayMethodDtos = new List<MvFinPayMethodDto>();
                            ledgerByOffice = ledgerByOffice.OrderBy(a => a.CartId).ToList();
                            // Each FinTrans value becomes one output row, and the groups follow
                            // the CartId order of their first row.
                            List<IGrouping<int, LedgerSummaryDtoVO>> transByOffice = ledgerByOffice.GroupBy(X => X.FinTrans).ToList();
                            foreach (var finTransId in transByOffice)
                            {
                                try
                                {
                                    // Every accumulator starts at zero for each transaction, so no
                                    // amount carries over from one report row to the next.
                                    decimal irpFees = 0;
                                    decimal iftaFees = 0;
                                    decimal permitFees = 0;
                                    decimal fueltaxFees = 0;
                                    decimal Prepay = 0;
                                    decimal escrowDeposit = 0;
                                    decimal Cash = 0;
                                    decimal eCheck = 0;
                                    decimal Certi = 0;
                                    decimal cashierCheck = 0;
                                    decimal checkAmt = 0;
                                    decimal cardAmt = 0;
                                    decimal moneyOrder = 0;
                                    decimal escrow = 0;
                                    decimal refund = 0;
                                    decimal creditCardInternal = 0;
                                    decimal taxCommission = 0;
                                    decimal wireTransfer = 0;
                                    decimal prePaid = 0;
                                    decimal vendorPayment = 0;
                                    decimal achAmt = 0;
                                    decimal otherCardAmt = 0;
                                    int cartId = 0;
                                    string Buchange = "";
                                    string accountNumber = String.Empty;
                                    List<LedgerSummaryDtoVO> filterAccNo = ledgerByOffice.Where(y => y.FinTrans.Equals(finTransId.Key)).ToList();
                                    foreach (LedgerSummaryDtoVO LedgerTransByOffice in filterAccNo)
                                    {
                                        // Each ledger line goes to exactly one fee column or to
                                        // escrowDeposit, decided by program area and by escrow
                                        // markers in its description; lines with any other program
                                        // area are not counted anywhere.
                                        switch (LedgerTransByOffice.ProgramArea)
                                        {
                                            case "IRP":
                                                // Description is trimmed before the test, so a null
                                                // Description throws here, and the outer catch then
                                                // fails the whole report.
                                                if (StringUtil.containsIgnoreCase(LedgerTransByOffice.Description.Trim(), EscrowDescription.ESCIRP) || StringUtil.containsIgnoreCase(LedgerTransByOffice.Description.Trim(), EscrowDescription.PREIRP))
                                                {
                                                    escrowDeposit = escrowDeposit + LedgerTransByOffice.InvoiceAmtDueUsd;
                                                }
                                                else
                                                {
                                                    irpFees = irpFees + LedgerTransByOffice.InvoiceAmtDueUsd;
                                                }
                                                break;
                                            case "IFTA":

                                                if (StringUtil.containsIgnoreCase(LedgerTransByOffice.Description.Trim(), EscrowDescription.ESCIFT))
                                                {
                                                    escrowDeposit = escrowDeposit + LedgerTransByOffice.InvoiceAmtDueUsd;
                                                }
                                                else
                                                {
                                                    iftaFees = iftaFees + LedgerTransByOffice.InvoiceAmtDueUsd;
                                                }
                                                break;
                                            // Permit and O/O lines share one branch and both add
                                            // to permitFees unless the description carries the
                                            // permit escrow marker.
                                            case "PRMT":
                                            case "O/O":

                                                if (StringUtil.containsIgnoreCase(LedgerTransByOffice.Description.Trim(), EscrowDescription.ESCPMT))
                                                {
                                                    escrowDeposit = escrowDeposit + LedgerTransByOffice.InvoiceAmtDueUsd;
                                                }
                                                else
                                                {
                                                    permitFees = permitFees + LedgerTransByOffice.InvoiceAmtDueUsd;
                                                }
                                                break;
                                            case "FTAX":
                                                // Fuel-tax lines whose description contains any of
                                                // the four bond or escrow markers count as escrow
                                                // deposits; all other fuel-tax lines count as
                                                // fuel-tax fees.
                                                if (StringUtil.containsIgnoreCase(LedgerTransByOffice.Description.Trim(), EscrowDescription.BNDCNG) || StringUtil.containsIgnoreCase(LedgerTransByOffice.Description.Trim(), EscrowDescription.BNDLPG) || StringUtil.containsIgnoreCase(LedgerTransByOffice.Description.Trim(), EscrowDescription.ESCCNG) || StringUtil.containsIgnoreCase(LedgerTransByOffice.Description.Trim(), EscrowDescription.ESCLPG))
                                                {
                                                    escrowDeposit = escrowDeposit + LedgerTransByOffice.InvoiceAmtDueUsd;
                                                }
                                                else
                                                {
                                                    fueltaxFees = fueltaxFees + LedgerTransByOffice.InvoiceAmtDueUsd;
                                                }
                                                break;
                                            // LIC and ENT lines check the description without
                                            // trimming it, and non-escrow amounts are added to the
                                            // IRP fee total rather than to a separate column.
                                            case "LIC":
                                                if (StringUtil.containsIgnoreCase(LedgerTransByOffice.Description, EscrowDescription.ESCENT))
                                                {
                                                    escrowDeposit = escrowDeposit + LedgerTransByOffice.InvoiceAmtDueUsd;
                                                }
                                                else
                                                {
                                                    irpFees += LedgerTransByOffice.InvoiceAmtDueUsd;
                                                }
                                                break;
                                            case "ENT":
                                                if (StringUtil.containsIgnoreCase(LedgerTransByOffice.Description, EscrowDescription.ESCENT))
                                                {
                                                    escrowDeposit = escrowDeposit + LedgerTransByOffice.InvoiceAmtDueUsd;
                                                }
                                                else
                                                {
                                                    irpFees = irpFees + LedgerTransByOffice.InvoiceAmtDueUsd;
                                                }
                                                break;
                                        }

                                    }


                                    // Cart, bank code and account number come from the first line
                                    // of the transaction; all lines in the group share the same
                                    // FinTrans.
                                    if (filterAccNo.Count() > 0)
                                    {
                                        cartId = filterAccNo[0].CartId;
                                        Buchange = filterAccNo[0].BuCode == null ? "" : filterAccNo[0].BuCode;
                                        accountNumber = filterAccNo[0].AccountNbr.ToString();
                                        // Pay methods are fetched once per transaction, so the
                                        // report makes one lookup per output row.
                                        mvFinPayMethodDtos = _mvFinPayMethodDao.getMvFinPayMethodDtos(filterAccNo[0].FinTrans);
                                        foreach (MvFinPayMethodDto mvFinPayMethodDto in mvFinPayMethodDtos)
                                        {
                                            // Each pay method adds its amount to one bucket chosen
                                            // by its pay type code; codes not listed are ignored.
                                            // WVCRD and UICRV share a bucket, and all the escrow
                                            // and bond codes add to the single escrow total.
                                            switch (mvFinPayMethodDto.PayType)
                                            {
                                                case "UICSH":
                                                    Cash = Cash + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "ACH":
                                                    achAmt = achAmt + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UICEF":
                                                    Certi = Certi + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UICHK":
                                                    checkAmt = checkAmt + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIECH":
                                                    eCheck = eCheck + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UICCH":
                                                    cashierCheck = cashierCheck + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UICRD":
                                                    cardAmt = cardAmt + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIMOR":
                                                    moneyOrder = moneyOrder + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "WVCRD":
                                                    otherCardAmt = otherCardAmt + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UICRV":
                                                    otherCardAmt = otherCardAmt + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "PREPAY":
                                                    Prepay = Prepay + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UICRI":
                                                    creditCardInternal = creditCardInternal + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UITAX":
                                                    taxCommission = taxCommission + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "PREIRP":
                                                    prePaid = prePaid + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIWTR":
                                                    wireTransfer = wireTransfer + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIESCENT":
                                                    escrow = escrow + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIIPR":
                                                    escrow = escrow + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIESCIRP":
                                                    escrow = escrow + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIESCIFT":
                                                    escrow = escrow + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIBNDIFT":
                                                    escrow = escrow + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIESCPMT":
                                                    escrow = escrow + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIBNDPMT":
                                                    escrow = escrow + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIESCCNG":
                                                    escrow = escrow + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIESCLPG":
                                                    escrow = escrow + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIBNDLPG":
                                                    escrow = escrow + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIBNDCNG":
                                                    escrow = escrow + mvFinPayMethodDto.PayAmt;
                                                    break;
                                                case "UIVDPAY":
                                                    vendorPayment = vendorPayment + mvFinPayMethodDto.PayAmt;
                                                    break;
                                            }
                                        }
                                        // Escrow and refund records are both fetched for the
                                        // transaction, but only one of the two sources is used for
                                        // the refund figure.
                                        List<MvCustCrEscrowDto> custCrEscrowFilter = _MvCustCrEscrowDao.getMvCustCrEscrowDtosByFinalcialTransId(filterAccNo[0].FinTrans);

                                        McsRefundTransDto[] mcsRefundTrans = _McsRefundTransDao.getRefundDetailForInquiry(filterAccNo[0].FinTrans);

                                        // When escrow records exist, refund records are ignored,
                                        // and only the first escrow record counts.
                                        if (custCrEscrowFilter.Count > 0)
                                        {
                                            if (StringUtil.equalsIgnoreCaseOr(custCrEscrowFilter[0].EscrowReason, new string[] { Constants.EscrowReasonCodes.PAYMENT_COLLECTION, Constants.EscrowReasonCodes.NEGATIVE_PAYMENT }))
                                            {
                                                // The refund is current credit minus previous
                                                // credit; for example, a previous credit of 100 and
                                                // a current credit of 40 give -60.
                                                refund = refund + ((custCrEscrowFilter[0].CrAmtPrev - custCrEscrowFilter[0].CrAmtCur) * -1);
                                            }
                                        }
                                        else if (mcsRefundTrans.Count() > 0)
                                        {
                                            // All refund records are summed when there is no
                                            // escrow record. Types OP, EC and AD always count. DEV
                                            // counts only when the base jurisdiction setting is
                                            // "ID".
                                            foreach (McsRefundTransDto mcsRefundTran in mcsRefundTrans)
                                            {
                                                if (StringUtil.equalsIgnoreCaseOr(mcsRefundTran.TransTypeInd, new string[] { "OP", "EC", "AD" }))
                                                    refund = refund + mcsRefundTran.RefundMUsd;
                                                else if (StringUtil.equalsIgnoreCase("ID", Constants.UtilSettings.BaseJuris) && StringUtil.equalsIgnoreCase(mcsRefundTran.TransTypeInd, "DEV"))
                                                    refund = refund + mcsRefundTran.RefundMUsd;
                                            }
                                        }
                                    }

                                    DataRow dr = mcsfinTrans.NewRow();
                                    // A location is looked up for every row; when none is found,
                                    // only the raw office key is shown.
                                    var locationDto = _CdLocationDao.getCdLocationDto(Convert.ToString(office_IDS.Key));
                                    dr["OfficeId"] = (locationDto != null ? (office_IDS.Key + " - " + locationDto.LocName) : office_IDS.Key);
                                    dr["UserId"] = user.Key;
                                    dr["CartId"] = cartId;
                                    dr["Bank_Id"] = Buchange;
                                    dr["AccountNo"] = accountNumber;
                                    dr["IRPFEES"] = irpFees;
                                    dr["IFTAFEES"] = iftaFees;
                                    dr["PERMITFEES"] = permitFees;
                                    dr["FUELTAXFEES"] = fueltaxFees;
                                    dr["USD_PREPAY"] = Prepay;
                                    dr["ESCROWDEPOSIT"] = escrowDeposit;
                                    // When cash is not allowed, the Cash column holds the ACH
                                    // total instead of the cash total.
                                    if (Constants.isCashAllowed)
                                    {
                                        dr["Cash"] = Cash;
                                    }
                                    else
                                    {
                                        dr["Cash"] = achAmt;
                                    }

                                    dr["ECheck"] = eCheck;
                                    dr["CertiAmt"] = Certi;
                                    dr["CashierCheck"] = cashierCheck;
                                    dr["CheckAmount"] = checkAmt;
                                    dr["CredtiCardAmt"] = cardAmt;
                                    dr["MoneyOrderAmt"] = moneyOrder;
                                    dr["Escrow"] = escrow;
                                    dr["Refund"] = refund;
                                    dr["CreditCardInternal"] = creditCardInternal;
                                    dr["TaxCommission"] = taxCommission;
                                    dr["WireTransfer"] = wireTransfer;
                                    dr["PrePaid"] = prePaid;
                                    // MoneyOrderAmt is assigned a second time, so the column ends
                                    // up holding the money-order total plus the vendor-payment
                                    // total.
                                    dr["MoneyOrderAmt"] = moneyOrder + vendorPayment;
                                    mcsfinTrans.Rows.Add(dr);
                                }
                                catch
                                {
                                    throw;
                                }
                            }
                        }
                    }
                }
                else
                {
                    // With no ledger rows, one row is added that holds only the office, so the
                    // template still has data to render; the office code "O" shows as blank.
                    xRow = mcsfinTrans.NewRow();
                    var locationDto = _CdLocationDao.getCdLocationDto(Convert.ToString(officeID));
                    xRow["OfficeId"] = officeID.Equals("O") ? string.Empty : (locationDto != null ? (officeID + " - " + locationDto.LocName) : officeID);
                    mcsfinTrans.Rows.Add(xRow);
                }

                // Whether to print depends only on the delivery type being "P"; the flag is passed
                // to the export and decides whether a confirmation message is built.
                IsPrintRequired = ElectronicDeliveryType == "P" ? true : false;
                // The template follows the report type, and the dataset is exported as PDF to
                // resultfileName with the print flag and printer name; the boolean result picks
                // the success or failure message below.
                printDailog = Constants.AppUtil.reportLoadAndExportToDisk(false, false, ReportType == "D" ? Constants.Urls.CrystalRepots.ENTDailyDetailLedgerReport : Constants.Urls.CrystalRepots.ENTSummaryLedgerReport, xmlData, string.Empty, string.Empty, resultfileName, IsPrintRequired, ExportFormatType.PortableDocFormat, null, printerName);
                // The printer name is stored as the delivery detail whether or not printing was
                // requested.
                elecDelDetails = printerName;
                // The combined report passes isAllSelected as true, so both of its parts use the
                // combined ledger header in their messages.
                String confirmationPopUpMsg = isAllSelected ? AppResources.hdrLedgerReport : (ReportType == "D" ? AppResources.lblLedgerDetails : AppResources.lblLedgerSummary);
                if (IsPrintRequired)
                {
                    // Printing with no printer name records an application error and puts its
                    // text in the message.
                    if (StringUtil.IsNotNull(printerName))
                    {
                        // GEN1238 is used when the export reports success and GEN1134 otherwise,
                        // each formatted with the report label.
                        if (printDailog)
                        {
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1238), confirmationPopUpMsg);
                        }
                        else
                            message = string.Format(utilSettings.ErrorMessages(ErrorMessages.GEN1134), confirmationPopUpMsg);
                    }
                    else
                        appErrors.addAppError(Constants.UtilSettings.ApplicationMessages(ErrorMessages.IRPPAY67));
                        message = utilSettings.ErrorMessages(ErrorMessages.IRPPAY67);
                }
            }
            catch (Exception exp)
            {
                // The exception is logged and rethrown with the original kept as the inner
                // exception, so callers see one wrapper per failing report.
                logger.fatal("Exception in ENTGenerateReport.GenerateLedgerReport():" + exp);
                throw new Exception("Exception in ENTGenerateReport.GenerateLedgerReport():" + exp.Message, exp);
            }
            logger.debug("Exiting ENTGenerateReport.GenerateLedgerReport()");
            return resultfileName;
        }
        /// <summary>
        /// This method is used to get ledger report header
        /// </summary>
        /// <param name="ledgerReportGenerateOption"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <returns></returns>
        private string getLedgerReportHeader(string ledgerReportGenerateOption, DateTime fromDate, DateTime toDate)
        {
            string headerInfo = string.Empty;
            // Only the exact option "PAYMENT_DATE" shows a date range. Any other value, including
            // null, shows only fromDate as the deposit date and leaves toDate out of the header.
            if (ledgerReportGenerateOption == "PAYMENT_DATE")
            {
                headerInfo = "PAYMENT FROM DATE: " + StringUtil.DateToString(fromDate) + " TO DATE: " + StringUtil.DateToString(toDate);
            }
            else
            {
                headerInfo = "DEPOSIT DATE: " + StringUtil.DateToString(fromDate);
            }
            return headerInfo;
        }
        /// <summary>
        /// This method is used to combined ledger report
        /// </summary>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="totalCount"></param>
        /// <param name="printerName"></param>
        /// <param name="ledgerReportOption"></param>
        /// <param name="context"></param>
        /// <returns></returns>
        public string GenerateCombinedLedgerReports(string officeID, string UserId, DateTime fromDate, DateTime toDate, ref int totalCount, string printerName, string ReportType, string ledgerReportOption, SessionContext context)
        {
            logger.debug("Entering ENTGenerateReport.GenerateCombinedLedgerReports()");
            // Unlike the single report, the file name here carries no folder prefix; the folder is
            // passed to the merge separately.
            string DeatilfilePath = Constants.ReportFolderPath.Enterprise.ENTLedgerCombinedReport;
            string resultfileName = "ENT_COMBINED_LEDGER" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            resultfileName = Constants.AppUtil.getReportFileName(resultfileName, CredentialFileSuffix.PDF, context.getUserId());
            try
            {
                if (!Directory.Exists(DeatilfilePath))
                {
                    Directory.CreateDirectory(DeatilfilePath);
                }
                List<string> resultFileNames = new List<string>();
                string detailedReportFileName = string.Empty;
                int detailedCount = 0;
                int summaryCount = 0;
                string summaryReportFileName = string.Empty;
                // Detail is built first and summary second, each writing its own PDF and running
                // its own print step with the same printer name. The two counts are added
                // together, so which variable receives which count does not change the total.
                detailedReportFileName = GenerateLedgerReport(officeID, UserId, fromDate, toDate, ref summaryCount, printerName, "D", ledgerReportOption, true, context);
                summaryReportFileName = GenerateLedgerReport(officeID, UserId, fromDate, toDate, ref detailedCount, printerName, "S", ledgerReportOption, true, context);
                // Both calls run the same query with the same arguments, so the total is the sum
                // of two fetches of the same ledger rows.
                totalCount = detailedCount + summaryCount;
                resultFileNames.Add(detailedReportFileName);
                resultFileNames.Add(summaryReportFileName);
                // The parts are merged in detail-then-summary order, and the name returned by the
                // merge, not the earlier one, is what the caller receives.
                resultfileName = Constants.AppUtil.mergePdfFiles(resultFileNames, DeatilfilePath, resultfileName, false);
               
            }
            catch (Exception exp)
            {
                logger.fatal("Exception in ENTGenerateReport.GenerateCombinedLedgerReports():" + exp);
                // Failures from either part, already wrapped by GenerateLedgerReport, are wrapped
                // once more here, so the original error sits two inner exceptions deep.
                throw new Exception("Exception in ENTGenerateReport.GenerateCombimedLedgerReports():" + exp.Message, exp);
            }
            logger.debug("Exiting ENTGenerateReport.GenerateCombinedLedgerReports()");
            return resultfileName;
        }
    }
}
