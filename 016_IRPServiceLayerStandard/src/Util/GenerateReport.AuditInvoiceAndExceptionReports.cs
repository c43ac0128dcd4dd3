/*
 * Builds the PDF documents for an audit error-correction invoice and two list reports, the
 * inactive accounts and the AAVT 40000 exceptions. generateAuditInvoiceReports gathers the
 * correction years and sorts them. It creates a multi-year summary only when there is more than
 * one year. It then adds voucher, installment, cover-letter and audit reports for each year and
 * merges them all into one PDF. Every report fills tables from the CrystalReport.xsd schema,
 * exports the report to disk and returns the file path. The ref page counter is passed through
 * each generator so it holds the total page count of all parts.
 */
using System;
using System.IO;
using System.Data;
using System.Linq;
using System.Collections.Generic;
using Ionic.Zip;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Interface;
using Utility.Standard.Vo;
using System.ServiceModel;
using IRPServiceLayer.Standard.Service.IQuery;

using IRPDataLayer.Standard.Dao;
using IRPDataLayer.ErrorCorrection.Dao;
using Newtonsoft.Json;
using GenDataLayer.Standard.Dao;
using Utility.Standard.Dto.Errorcorrection;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;

#region NameSpace

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {

        /// <summary>
        /// Builds one summary PDF with a block of fee rows for each correction year, then grand
        /// totals after the last year. It returns the PDF path and adds the PDF's page count to
        /// totalNoOfPages. Header data (fleet, supplement, address, case number) comes from the
        /// session's fleet and supplement. Fee figures come from each CorrectionDto in list order,
        /// so the caller's sort decides the order of the blocks. Any failure is logged and rethrown
        /// wrapped in a new Exception.
        /// </summary>
        public string generateAuditInvoiceSummaryForMultipleYears(SessionContext irpSessionContext, List<CorrectionDto> correctionDtosMultipleYears, ref int totalNoOfPages)
        {
            #region Variable Declaration
            int invoiceNbrInd = 0;
            string invoiceDate = null;
            int can = 0;
            int tinNbr = 0;
            string dba = null;
            string registrantName = null;
            string attentionTo = "";
            string addrLine1 = "";
            string addrLine2 = "";
            string addrLine3 = "";
            string faxNo = "";
            short fleetNbr = irpSessionContext.getFleetNumber();
            short suppNbr = irpSessionContext.getSupplementNbr();
            short fltExpCcyy = irpSessionContext.getFleetExpCcYy();
            short fltExpMm = irpSessionContext.getFleetExpMm(); ;
            decimal jurisDif = 0.00m;
            decimal sumJurisDif = 0.00m;
            decimal total = 0.00m;
            decimal sumTotal = 0.00m;
            decimal errCorrectAtaT = 0.00m;
            decimal sumErrCorrectAtaT = 0.00m;
            decimal sumFeesTotal = 0.00m;
            decimal sumTotalPenalty = 0.00m;
            decimal sumOtherAdjustment = 0.00m;
            string cvor = "";
            int percentageAssessed = 0;
            decimal ExchangeRate = 0.00m;

            #endregion
            // The session account number is converted to int. This value keys every lookup below
            // and names the output file.
            int can1 = System.Convert.ToInt32(irpSessionContext.getAccountNumber());
            string reportFilePath = null;
            // The timestamp starts with a dot and is appended right after the year in the file
            // name, giving one file per second.
            string timeStamp = DateTime.Now.ToString(".MM.dd.yyyy.HH.mm.ss");
            string folderPath = Constants.ReportFolderPath.IRP.AuditCarrierReportPath;
            // The file name joins the account, fleet, supplement and expiry year with dots, then
            // the timestamp and the .pdf suffix.
            string temp = "AuditSummaryMultiple_" + can1.ToString() + "." + fleetNbr.ToString() + "." + suppNbr.ToString() + "." + fltExpCcyy.ToString() + timeStamp + ".pdf";
            string reportFile = "";

            var accountQueryService = _iAccountQueryService;
            EntClientDto entClientDto = null;
            EntClientAddressDto entMailClientAddressDto = null;
            EntClientAddressDto entPhClientAddressDto = null;
            EntClientAddressDto entClientAddressDto = null;
            try
            {
                DataSet summaryDataSet = new DataSet();
                // The schema defines every table the report reads. Rows are created from these
                // tables and must be added back before export or the report will not see them.
                summaryDataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable reportInfo = summaryDataSet.Tables[Constants.ReportTableName.ReportInfoTable];
                DataRow reportInfoRow = reportInfo.NewRow();
                DataTable accountInfo = summaryDataSet.Tables[Constants.ReportTableName.AccountInfoTable];
                DataRow accountInfoRow = accountInfo.NewRow();
                DataTable fleetInfo = summaryDataSet.Tables[Constants.ReportTableName.FleetInfoTable];
                DataRow fleetInfoRow = fleetInfo.NewRow();
                DataTable jurInfo = summaryDataSet.Tables["JurInfo"];
                DataTable invoiceInfo = summaryDataSet.Tables["InvoiceInfo"];
                DataTable feesInfo = summaryDataSet.Tables["FeesInfoProd"];
                DataRow invoiceInfoRow = invoiceInfo.NewRow();

                reportInfoRow["Header1"] = "";
                string waterMark = "";
                waterMark = irpSettings.WaterMarkTxt;
                reportInfoRow["watermark"] = waterMark;
                reportInfo.Rows.Add(reportInfoRow);

                // The client record is found through the client CAN mapped from the account
                // number, not the account number itself.
                int clientCan = _accountDao.getCan(can1);
                entClientDto = _iCustomerQueryService.getEntClientDtoByCan(clientCan);
                var regTypedelimiter = entClientDto.regType.Equals("I") ? " ," : ";";
                // When no fleet is found, can, tinNbr, dba and registrantName keep their defaults
                // (0 or null) and still print.
                _fleetDto = _fleetDao.fetchFleet(can1, fleetNbr, fltExpCcyy, fltExpMm);
                if (_fleetDto != null)
                {
                    can = _fleetDto.getAccountNbr();
                    fleetNbr = _fleetDto.getFleetNbr();
                    string fNbr = fleetNbr.ToString("0#");
                    tinNbr = _fleetDto.getTinNbr();
                    dba = _fleetDto.getDba();
                    registrantName = _fleetDto.RegistrantName.Trim();
                }

                // The supplement drives the invoice number, the invoice date, the expiry year, the
                // 30-day date and the exchange rate. It is also used unguarded further down.
                _supplementDto = _supplementDao.getSupplement(can1, fleetNbr, fltExpCcyy, fltExpMm, irpSessionContext.getSupplementNbr());
                if (_supplementDto != null)
                {
                    suppNbr = _supplementDto.SuppNbr;
                    invoiceNbrInd = _supplementDto.InvoiceNbrInd;
                    invoiceDate = StringUtil.DateToString(_supplementDto.InvoiceD);

                }

                var irpAccountDto = accountQueryService.getAccount(can1);
                if (irpAccountDto != null)
                {

                    faxNo = irpAccountDto.CarrierName;
                }


                if (entClientDto.address != null)
                {

                    // Find returns the first MAIL-type address, or null when there is none.
                    entMailClientAddressDto = entClientDto.address.Find(delegate (Utility.Standard.Dto.Enterprise.EntClientAddressDto a) { return a.addrType.Equals(Constants.AddressTypeParty.MAIL); });

                    // The physical address stays null when the address list holds none, so a
                    // mailing address alone is enough.
                    entPhClientAddressDto = entClientDto.address.Where(a => a.addrType.Equals(Constants.AddressTypeParty.PHYSICAL)).FirstOrDefault();
                }
                // The mailing address is preferred. The attention line is built only from a
                // mailing address, so a fallback to the physical address prints no attention line.
                if (entMailClientAddressDto != null)
                {
                    if (entMailClientAddressDto.AttnTo != null && StringUtil.isNotBlank(entMailClientAddressDto.AttnTo)) attentionTo = AppResources.lblAttn + entMailClientAddressDto.AttnTo.ToString();

                    entClientAddressDto = entMailClientAddressDto;
                }
                else
                {

                    entClientAddressDto = entPhClientAddressDto;
                }

                addrLine1 = entClientAddressDto.addrlineOne;
                addrLine2 = entClientAddressDto.addrlineTwo;
                // The third address line is the city, then the base jurisdiction, then the zip
                // code formatted for that jurisdiction.
                addrLine3 = entClientAddressDto.city + " " + utilSettings.BaseJuris + "  " + appUtil.convertZipCode(entClientAddressDto.zip, utilSettings.BaseJuris);


                // Barcode image for the mailing address
                string zipCode = entClientAddressDto.zip;
                string filePath = Constants.ReportFolderPath.IRP.AuditReportpdfFilePath;
                // The barcode image name includes a second-resolution timestamp so that repeated
                // runs write separate jpg files.
                string auditAddressBarcodeImage = "AuditSummaryMultiple__AddressBarcode" + can.ToString() + "." + _supplementDto.FltNbr.ToString() + "." + _supplementDto.SuppNbr.ToString() + "." + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg";
                // The column stores whatever generateAddressBarcode returns for the address
                // jurisdiction and zip code, placed in the audit pdf folder.
                reportInfoRow["AddressBarcodeImage"] = appUtil.generateAddressBarcode(entClientAddressDto.juris, zipCode, filePath, auditAddressBarcodeImage);

                fleetInfoRow["RegName"] = registrantName;
                fleetInfoRow["DBAName"] = dba;
                fleetInfoRow["FleetNo"] = fleetNbr.ToString("000");
                fleetInfoRow["SuppNo"] = suppNbr.ToString();
                fleetInfoRow["FleetExpDt"] = _supplementDto.getFltExpCcYy().ToString();
                // The date shown is 30 days after the invoice date. For example, an invoice dated
                // the 10th of a 31-day month gives the 9th of the next month.
                fleetInfoRow["RegYear"] = StringUtil.DateToString(_supplementDto.getInvoiceD().AddDays(30));

                // A missing fleet defaults the fleet type to intrastate.
                fleetInfoRow["CMVFleetType"] = _fleetDto != null ? _fleetDto.CMVFleetType : Constants.CMVFleetTypes.INTRASTATE;

                // The supplement exchange rate is used when it is nonzero. When it is zero,
                // BaseTrlFeeM is used instead, unless its text is blank. The += onto 0.00 simply
                // assigns the chosen value.
                ExchangeRate += (_supplementDto.ExchangeRate != 0.000000m || !(StringUtil.isNotBlank(_supplementDto.BaseTrlFeeM.ToString()))) ? _supplementDto.ExchangeRate : _supplementDto.BaseTrlFeeM;
                fleetInfoRow["ExchangeRate"] = ExchangeRate.ToString();

                fleetInfo.Rows.Add(fleetInfoRow);

                accountInfoRow["DBAName"] = dba;
                accountInfoRow["PhAddr1"] = addrLine1;
                accountInfoRow["PhAddr2"] = addrLine2;
                accountInfoRow["PhAddr3"] = addrLine3;
                accountInfoRow["Name2"] = attentionTo;
                accountInfoRow["CVOR"] = cvor;
                accountInfoRow["TIN"] = tinNbr.ToString();
                accountInfoRow["AccountInfoCan"] = can.ToString();
                invoiceInfoRow["InvoiceNo"] = invoiceNbrInd.ToString();
                invoiceInfoRow["InvoiceDt"] = invoiceDate;

                // The session's own correction, matched by CorUid, provides the case number. It is
                // written both as Payer and in the BussPhone column.
                var dt = correctionDtosMultipleYears.First(a => a.CorUid == irpSessionContext.CorUid);
                if (dt != null)
                {
                    invoiceInfoRow["Payer"] = dt.getCaseNbr();
                    accountInfoRow["BussPhone"] = dt.getCaseNbr();
                }
                else
                {
                    invoiceInfoRow["Payer"] = string.Empty;
                    accountInfoRow["BussPhone"] = string.Empty;
                }
                accountInfo.Rows.Add(accountInfoRow);
                invoiceInfo.Rows.Add(invoiceInfoRow);
                decimal activeYearAuditAmount = 0.00m;
                decimal lastYearAuditAmount = 0.00m;
                // The negative available balance is turned into a positive amount due. A CrAmtCur
                // of -250.00 prints as 250.00 in the previous-audit-due row.
                var accountBalance = _mvCustCrEscrowDao.getNegativeAvlBalForAudit(can1);
                if (accountBalance != null)
                {
                    lastYearAuditAmount = -1 * accountBalance.CrAmtCur;
                }

                // Each iteration handles one correction year. It loads that year's correction
                // supplement, original and corrected vehicle fees, supplement fees, invoice and
                // prepayment, and then appends that year's rows to FeesInfoProd.
                for (int i = 0; i < correctionDtosMultipleYears.Count; i++)
                {

                    int accountNo = correctionDtosMultipleYears[i].AccountNo;
                    short fleetNo = correctionDtosMultipleYears[i].FleetNo;
                    short fltExpYear = correctionDtosMultipleYears[i].FltExpYear;
                    short fltExpMonth = correctionDtosMultipleYears[i].FltExpMonth;
                    short corSupplementNbr = correctionDtosMultipleYears[i].getCorSuppNbr();
                    short supplementNbr = correctionDtosMultipleYears[i].SuppNo;
                    int tempCorUid = correctionDtosMultipleYears[i].CorUid;
                    SupplementDto corSupplementDto = _supplementDao.getSupplement(accountNo, fleetNo, fltExpYear, fltExpMonth, corSupplementNbr);

                    CorrectionDto correctionDto = correctionDtosMultipleYears.First(a => a.CorUid == tempCorUid);
                    // The original vehicle fees are the baseline. The corrected fees on the next
                    // line are limited to unprocessed rows, and both are filtered to the base
                    // jurisdiction.
                    CorrectionVehicleFeeDto[] corrOriVehFeeDtos = _correctionOriginalVehicleFeeDao.getJurisFees(accountNo, fleetNo, fltExpYear, fltExpMonth, tempCorUid, utilSettings.BaseJuris);
                    CorrectionVehicleFeeDto[] corrVehFeeDtos = _correctionVehicleFeeDao.getJurisFees(accountNo, fleetNo, fltExpYear, fltExpMonth, tempCorUid, utilSettings.BaseJuris, Constants.StatusInd.UNPROCESSED);
                    EntInvoiceDto entInvoiceDto = _iBillingQueryService.fetchInvoiceFor(corSupplementDto.InvoiceNbrInd);
                    CorrectionSupplementFeeDto[] supplementFees = _correctionSupplementFeeDao.getSupplementFeeDetail(accountNo, fleetNo, fltExpYear, fltExpMonth, tempCorUid);
                    // Get PrePayment Deposit data                   
                    MvCustCrEscrowDto prePaymentDetails = _iBillingQueryService.getMvCustCrEscrowForPrePayment(accountNo, corSupplementDto.SessionNbr, Constants.EscrowReasonCodes.PAYMENT_DEPOSIT, Constants.MODULE_CODE_IRP);
                    // When no payment-deposit escrow exists for the supplement's session, the
                    // prepayment is zero.
                    decimal prePayment = prePaymentDetails != null ? prePaymentDetails.CrAmtCur : 0.00m;

                    // Running figures are reset for each year, so each block shows only that
                    // year's amounts. Only activeYearAuditAmount carries across years.
                    jurisDif = 0.00m;
                    sumJurisDif = 0.00m;
                    errCorrectAtaT = 0.00m;
                    sumErrCorrectAtaT = 0.00m;
                    percentageAssessed = 0; sumFeesTotal = 0.00m; sumTotalPenalty = 0.00m; sumTotal = 0.00m; sumOtherAdjustment = 0.00m; total = 0.00m;

                    foreach (var corrOriVehFeeDto in corrOriVehFeeDtos)
                    {
                        // tempcredit is the original full fee minus its credit. For example, a fee
                        // of 500 with a credit of 100 gives 400, and these values add up into
                        // errCorrectAtaT.
                        var tempcredit = corrOriVehFeeDto.VehFullM - corrOriVehFeeDto.CreditM;
                        errCorrectAtaT = errCorrectAtaT + tempcredit;
                        // The corrected row must match on jurisdiction, vehicle and supplement
                        // number. When nothing matches, the difference is zero for that vehicle.
                        var secondColumnAmount = corrVehFeeDtos.FirstOrDefault(a => a.Jur == corrOriVehFeeDto.Jur && a.VehId == corrOriVehFeeDto.VehId && a.SupNbr == corrOriVehFeeDto.SupNbr);
                        var difference = 0.00m;
                        if (secondColumnAmount != null)
                        {
                            // For example, with tempcredit 400, a corrected IrpFeeM of 600 and a
                            // CreditM of 150, the difference is 600 - (150 - 400) = 850.
                            difference += secondColumnAmount.IrpFeeM - (secondColumnAmount.CreditM - tempcredit);
                        }
                        sumErrCorrectAtaT += difference;

                    }
                    sumFeesTotal += errCorrectAtaT - jurisDif;

                    if (supplementFees != null && supplementFees.Length > 0)
                    {
                        // The penalty is the sum of AdmFeeM over the three penalty fee types. It
                        // is assigned rather than added, so it stays at the reset zero when the
                        // year has no supplement fees.
                        sumTotalPenalty = supplementFees.Where(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, "RLFPTY", "RLPPTY", "ALPPTY"))
                            .Sum(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, "RLFPTY", "RLPPTY", "ALPPTY") ? a.AdmFeeM : 0.00m);
                    }

                    // sumTotal is captured before the penalty is added on the next line. The IRP
                    // fee row therefore excludes the penalty, while total includes it.
                    sumTotal += sumErrCorrectAtaT - sumJurisDif;
                    sumErrCorrectAtaT += sumTotalPenalty;

                    if (entInvoiceDto != null)
                    {
                        // The invoice adjustment is added first. Each audit fee adjustment for the
                        // correction supplement is then added as well.
                        sumOtherAdjustment += Convert.ToDecimal(entInvoiceDto.InvoiceAdjAmtUsd);
                    }

                    var mcsIrAuditFeeAdjustmentDtos = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(accountNo, fleetNo, fltExpYear, fltExpMonth, corSupplementNbr);
                    if (mcsIrAuditFeeAdjustmentDtos.Count > 0)
                    {
                        foreach (var mcsAuditAdj in mcsIrAuditFeeAdjustmentDtos)
                        {
                            sumOtherAdjustment += (StringUtil.ConvertToDecimal(mcsAuditAdj.FeeDueM.ToString()));
                        }
                    }


                    // Continuing the example: 850 + a 50 penalty = 900, and 900 - 400 + 0
                    // adjustment = 500. The IRP fee row shows 850 - 400 = 450.
                    total += sumErrCorrectAtaT - errCorrectAtaT + sumOtherAdjustment;
                    // The year's total is added here, before the reduction below is subtracted.
                    // TOTAL DUE therefore sums each year's total without that reduction.
                    activeYearAuditAmount += total;


                    // get the percentage assessed value
                    var mcsIrClientAuditPercentDto = _mcsIrClientAuditPercentDao.getMcsIrClientAuditPercentDto(accountNo, fleetNo, fltExpYear, fltExpMonth, corSupplementNbr);
                    if (mcsIrClientAuditPercentDto != null)
                    {
                        percentageAssessed = mcsIrClientAuditPercentDto.PercentAssessed;
                    }


                    decimal countyTaxReimbursement = 0;
                    // The county credit consumed on the correction's vehicles reduces the invoice
                    // reduction computed below.
                    var vehSuppDtls = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(corSupplementDto.AccountNbr, corSupplementDto.FltNbr,
                                    corSupplementDto.FltExpCcYy, corSupplementDto.FltExpMm, corSupplementDto.SuppNbr, corSupplementDto.UId);
                    if (vehSuppDtls != null)
                    {
                        foreach (var item in vehSuppDtls)
                        {
                            countyTaxReimbursement = countyTaxReimbursement + item.CountyCreditConsumedAmt;
                        }
                    }
                    decimal totalReductionFee = 0;
                    if (entInvoiceDto != null)
                    {
                        // For example, an original invoice of 1000, an amount due of 700 and a
                        // county credit of 100 give a reduction of 200. That reduction lowers this
                        // year's printed TOTAL.
                        totalReductionFee = entInvoiceDto.OriginalInvoiceAmtUsd - entInvoiceDto.InvoiceAmtDueUsd - countyTaxReimbursement;
                    }
                    total = total - totalReductionFee;

                    DataRow dataSetAuditTotal = feesInfo.NewRow();


                    // The label names the correction year as month/year, taken from the matched
                    // correction.
                    dataSetAuditTotal["AdminFee"] = "AUDITED IRP FEES (" + correctionDto.FltExpMonth + "/" + correctionDto.FltExpYear + ")";
                    dataSetAuditTotal["TotDue"] = Utility.Standard.Util.StringUtil.amtToString(sumTotal - sumFeesTotal, true);
                    feesInfo.Rows.Add(dataSetAuditTotal);

                    // The AAVT fee row exists only when the base jurisdiction is Pellavel. Other
                    // jurisdictions get one row fewer per year.
                    if (Utility.Standard.Util.StringUtil.equalsIgnoreCase(utilSettings.BaseJuris, Constants.PELLAVEL_JURIS))
                    {
                        dataSetAuditTotal = feesInfo.NewRow();
                        dataSetAuditTotal["AdminFee"] = "AUDITED AAVT FEES";
                        dataSetAuditTotal["TotDue"] = Utility.Standard.Util.StringUtil.amtToString(sumJurisDif - jurisDif, true);
                        feesInfo.Rows.Add(dataSetAuditTotal);
                    }
                    // The penalty and other-adjustment rows always print, even when their amount
                    // is zero.
                    dataSetAuditTotal = feesInfo.NewRow();
                    dataSetAuditTotal["AdminFee"] = "PENALTY";
                    dataSetAuditTotal["TotDue"] = Utility.Standard.Util.StringUtil.amtToString(sumTotalPenalty, true);
                    feesInfo.Rows.Add(dataSetAuditTotal);
                    dataSetAuditTotal = feesInfo.NewRow();
                    dataSetAuditTotal["AdminFee"] = "OTHER ADJUSTMENT (if applicable)";
                    dataSetAuditTotal["TotDue"] = Utility.Standard.Util.StringUtil.amtToString(sumOtherAdjustment, true);
                    feesInfo.Rows.Add(dataSetAuditTotal);

                    dataSetAuditTotal = feesInfo.NewRow();
                    dataSetAuditTotal["AdminFee"] = "TOTAL";
                    dataSetAuditTotal["TotDue"] = Utility.Standard.Util.StringUtil.amtToString(total, true);
                    feesInfo.Rows.Add(dataSetAuditTotal);

                    dataSetAuditTotal = feesInfo.NewRow();
                    dataSetAuditTotal["AdminFee"] = "PRE PAYMENT AMOUNT";
                    dataSetAuditTotal["TotDue"] = Utility.Standard.Util.StringUtil.amtToString(prePayment, true);
                    feesInfo.Rows.Add(dataSetAuditTotal);

                    dataSetAuditTotal = feesInfo.NewRow();
                    dataSetAuditTotal["AdminFee"] = "REMAINING AMOUNT";
                    // With a prepayment, the remaining amount never goes below zero. For example,
                    // a total of 300 with a prepayment of 500 gives 0.00, and 800 with 500 gives
                    // 300.00. Without an escrow record, the total prints as it is.
                    dataSetAuditTotal["TotDue"] = (Utility.Standard.Util.StringUtil.amtToString((prePaymentDetails != null) ? ((total < prePayment) ? 0.00m : (total - prePayment)) : total, true));
                    feesInfo.Rows.Add(dataSetAuditTotal);

                    // A blank spacer row separates one year's block from the next.
                    dataSetAuditTotal = feesInfo.NewRow();
                    dataSetAuditTotal["AdminFee"] = "";
                    dataSetAuditTotal["TotDue"] = "";
                    feesInfo.Rows.Add(dataSetAuditTotal);
                    // Only after the last year are TOTAL DUE (the sum over all years) and the
                    // previous-audit balance appended.
                    if (i == correctionDtosMultipleYears.Count - 1)
                    {
                        dataSetAuditTotal = feesInfo.NewRow();
                        dataSetAuditTotal["AdminFee"] = "TOTAL DUE";
                        dataSetAuditTotal["TotDue"] = Utility.Standard.Util.StringUtil.amtToString(activeYearAuditAmount, true);
                        feesInfo.Rows.Add(dataSetAuditTotal);
                        dataSetAuditTotal = feesInfo.NewRow();
                        dataSetAuditTotal["AdminFee"] = AppResources.lblPrevAudDue.ToUpper();
                        dataSetAuditTotal["TotDue"] = Utility.Standard.Util.StringUtil.amtToString(lastYearAuditAmount, true);
                        feesInfo.Rows.Add(dataSetAuditTotal);
                    }

                }

                reportFilePath = folderPath + temp;
                reportFile = reportFilePath;
                // The folder is created on demand so that the export does not fail on a fresh
                // server.
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AuditInvBillingMultiple,
                    summaryDataSet, string.Empty, string.Empty, reportFilePath, false);
                // A count of -1 means the pages could not be read. In that case the running total
                // is left as it is.
                int noOfPages = XmlFileUtility.getNoOfPagesOfPdfReport(reportFilePath);
                if (noOfPages != -1)
                {
                    totalNoOfPages = totalNoOfPages + noOfPages;
                }


            }
            catch (Exception e)
            {
                // The original exception is logged and kept as InnerException. The caller still
                // receives a plain Exception with this method named in the message.
                logger.fatal("Exception in GenerateReport.generateAuditInvoiceSummaryForMultipleYears() :" + e.Message, e);
                throw new Exception("Exception at GenerateReport.generateAuditInvoiceSummaryForMultipleYears() : " + e.Message, e);
            }
            finally { }
            return reportFile;
        }


        /// <summary>
        /// Returns the path of one merged PDF for the session's correction plus any extra
        /// correction years passed in. Every generated part adds its pages to a shared counter.
        /// Failures are logged and rethrown wrapped in a new Exception.
        /// </summary>
        public string generateAuditInvoiceReports(SessionContext context, List<CorrectionDto> correctionDtosMultipleYears)
        {
            var mergeReport = string.Empty;
            try
            {
                var totalNoOfpages = 0;
                var filesList = new List<string>();
                // The fleet is read once from the original context. Its CMV fleet type then
                // selects the audit report layout for every year.
                var fleetDto = _iFleetQueryService.getFleet(context.AccountNumber, context.FleetNumber, context.FleetExpCcYy, context.ExtFleetExpMm);
                // A null list is replaced so the session's own correction can still be added. The
                // result is a single-year run.
                correctionDtosMultipleYears = correctionDtosMultipleYears ?? new List<CorrectionDto>();
                correctionDtosMultipleYears.Add(_iErrorCorrectionQueryService.getCorDetails(context.CorUid));
                // Sorting by expiry year, then month, fixes the order of both the summary blocks
                // and the per-year documents in the merged file.
                correctionDtosMultipleYears = correctionDtosMultipleYears.OrderBy(a => a.FltExpYear).ThenBy(a => a.FltExpMonth).ToList();

                // The multi-year summary is made only when at least two corrections exist. It is
                // always the first file in the merge.
                if (correctionDtosMultipleYears.Count > 1)
                {
                    filesList.Add(generateAuditInvoiceSummaryForMultipleYears(context, correctionDtosMultipleYears, ref totalNoOfpages));
                }

                for (var i = 0; i < correctionDtosMultipleYears.Count; i++)
                {
                    // A copy of the context is pointed at each year's correction, so each per-year
                    // report reads that year's account, fleet, expiry and supplement. The original
                    // context is left unchanged.
                    var tempIrpSessionContext = new SessionContext(context);
                    tempIrpSessionContext.AccountNumber = correctionDtosMultipleYears[i].AccountNo;
                    tempIrpSessionContext.AccountNumber = correctionDtosMultipleYears[i].AccountNo;
                    tempIrpSessionContext.FleetNumber = correctionDtosMultipleYears[i].FleetNo;
                    tempIrpSessionContext.FleetExpCcYy = correctionDtosMultipleYears[i].FltExpYear;
                    tempIrpSessionContext.FleetExpMm = correctionDtosMultipleYears[i].FltExpMonth;
                    // SupplementNbr becomes the correction supplement, and the supplement the
                    // correction was made against is kept in OldSupplementNbr.
                    tempIrpSessionContext.SupplementNbr = correctionDtosMultipleYears[i].getCorSuppNbr();
                    tempIrpSessionContext.OldSupplementNbr = correctionDtosMultipleYears[i].SuppNo;
                    tempIrpSessionContext.CorUid = correctionDtosMultipleYears[i].CorUid;
                    var supplementDto = _iSupplementQueryService.getSupplement(tempIrpSessionContext.AccountNumber, tempIrpSessionContext.FleetNumber, tempIrpSessionContext.FleetExpCcYy, tempIrpSessionContext.FleetExpMm, tempIrpSessionContext.SupplementNbr);
                    // An installment-plan supplement adds a voucher and an installment agreement
                    // ahead of that year's other documents.
                    if (supplementDto != null && supplementDto.QuatPaymF == Constants.FlagY) // Installement Plan
                    {
                        filesList.Add(generateVoucherReport(tempIrpSessionContext, ref totalNoOfpages, false));
                        filesList.Add(generateInstallmentAgrementReport(tempIrpSessionContext, ref totalNoOfpages, false));
                    }
                    // The cover letter is added only when the global flag is on.
                    if (Constants.GenerateAuditInvoiceCoverLetter) // defect id-2913 generating Audit Cover Letter invoice based on the flag value
                    {
                        filesList.Add(generateAuditCoverLetterInvoiceReport(tempIrpSessionContext, ref totalNoOfpages));
                    }

                    // An intrastate fleet gets the intrastate audit layout. Any other fleet type,
                    // or a missing fleet, gets the standard audit report.
                    if (fleetDto != null && StringUtil.equalsIgnoreCase(fleetDto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE))
                    {
                        filesList.Add(generateIntrastateAuditReport(tempIrpSessionContext, ref totalNoOfpages));
                    }
                    else
                    {
                        filesList.Add(generateAuditReport(tempIrpSessionContext, ref totalNoOfpages));
                    }
                }

                var filePath = irpSettings.MergeFilePath;
                // The merged file name uses the original context values and a second-resolution
                // timestamp. getReportFileName then adds the PDF suffix.
                var supplementFile = "Invoice_Audit_" + context.getAccountNumber().ToString() + "." + context.getFleetNumber().ToString() + "." + context.getFleetExpCcYy().ToString() + "." + context.getFleetExpMm().ToString() + "." + context.getSupplementNbr().ToString() + "." + DateTime.Now.ToString("MM.dd.yyyy.HH.mm.ss");
                supplementFile = appUtil.getReportFileName(supplementFile, Constants.CredentialFileSuffix.PDF, "");
                // The parts are merged in list order into MergeFilePath, and the merged file's
                // path is returned.
                mergeReport = appUtil.mergePdfFiles(filesList, filePath, supplementFile, false);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateAuditInvoiceReports() :" + e.Message, e);
                throw new Exception("Exception at GenerateReport.generateAuditInvoiceReports() : " + e.Message, e);
            }
            return mergeReport;
        }


        /// <summary>
        /// Exports the inactive accounts (their number, status and status date) as a PDF and returns its path; printed when
        /// ElectronicDeliveryType is P (Message then holds the print's answer). isRecordFound tells whether any was found.
        /// </summary>
        public string generateInactiveAccountReport(ref bool isRecordFound)
        {
            logger.debug("Entering GenerateReport.generateInactiveAccountReport()");
            string folderPath = Constants.ReportFolderPath.IRP.AccountListReportPath;
            // The name includes the date and a time down to milliseconds, so reports run close
            // together do not overwrite each other.
            string reportFile = appUtil.getReportFileName(folderPath + "Inactive_Account_Report_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff"), Constants.CredentialFileSuffix.PDF, string.Empty);
            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }
                DataSet dataSet = new DataSet();
                dataSet.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                List<AccountDto> accountDtos = _iAccountQueryService.getInactiveClientDto();
                // The flag is set before the export, so it still shows whether any inactive
                // accounts exist when the export later throws.
                isRecordFound = accountDtos.Count > 0;

                DataRow reportInfoRow = dataSet.Tables[CRTables.ReportInfo].NewRow();
                reportInfoRow["Header1"] = AppResources.lblInactiveAccount;
                reportInfoRow["RunDate"] = StringUtil.DateToString(DateTime.Now);
                // The count column shows the number of accounts listed. An empty list still
                // exports a report with no detail rows.
                reportInfoRow["count"] = accountDtos.Count;
                reportInfoRow["watermark"] = irpSettings.WaterMarkTxt;
                dataSet.Tables[CRTables.ReportInfo].Rows.Add(reportInfoRow);
                DataTable inactiveAccountTable = dataSet.Tables[CRTables.InactiveAccount];
                foreach (AccountDto accountDto in accountDtos)
                {
                    DataRow row = inactiveAccountTable.NewRow();
                    row["AccountNbr"] = accountDto.AccountNbr;
                    row["AcStatusInd"] = accountDto.AcStatusInd;
                    row["AcStatEffDt"] = StringUtil.DateToString(accountDto.AcStatEffDt);
                    inactiveAccountTable.Rows.Add(row);
                }
                // This export names the PDF format explicitly.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.InactiveAccountReport, dataSet, string.Empty, string.Empty, reportFile, false, ExportFormatType.PortableDocFormat);
                // The file is sent to printReport under the inactive account label with no session
                // context.
                printReport(reportFile, AppResources.lblInactiveAccount, null);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateInactiveAccountReport():" + e);
                throw new Exception("Exception in GenerateReport.generateInactiveAccountReport():" + e.Message, e);
            }
            logger.debug("Exiting GenerateReport.generateInactiveAccountReport()");
            return reportFile;
        }

        /// <summary>
        /// Writes each AAVT 40000 exception as a row of the FleetInfo table, reusing its columns.
        /// It then exports and prints the PDF and returns its path. Failures are logged with the
        /// full exception text and rethrown wrapped in a new Exception.
        /// </summary>
        public string generateException40000Report(List<Exception_40000_Dto> Exception40000Dtos, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateException40000Report()");

            var folderPath = Constants.ReportFolderPath.IRP.ClearingHouseReportPath;
            var temp = folderPath + "AAVT_ERROR_Report_" + DateTime.Now.ToString("yyyyMMdd") + "_" + DateTime.Now.ToString("HHmmssfff");
            // The user id is passed into the file name helper, so each user's runs are named
            // apart.
            temp = appUtil.getReportFileName(temp, Constants.CredentialFileSuffix.PDF, context.UserId);
            try
            {
                if (!Directory.Exists(folderPath))
                {
                    Directory.CreateDirectory(folderPath);
                }

                DataSet inactiveAccountDataSet = new DataSet();
                // The schema path is resolved with getServerMapPathForAsync, unlike the
                // getPhysicalPath calls in the other reports.
                inactiveAccountDataSet.ReadXmlSchema(appUtil.getServerMapPathForAsync("~/Reports/CrystalReport.xsd"));
                DataTable inactiveAccountTable = inactiveAccountDataSet.Tables[Constants.ReportTableName.InactiveAccountTable];
                DataTable fileInfoTable = inactiveAccountDataSet.Tables[Constants.ReportTableName.FleetInfoTable];
                DataTable reportInfo = inactiveAccountDataSet.Tables[Constants.ReportTableName.ReportInfoTable];

                DataRow reportInfoRow = reportInfo.NewRow();
                reportInfoRow["Header1"] = utilSettings.CMVReportHeader;
                string waterMark = "";
                waterMark = irpSettings.WaterMarkTxt;
                reportInfoRow["watermark"] = waterMark;

                // The JurName column carries the configured inactive-account day count.
                reportInfoRow["JurName"] = irpSettings.InactiveAccountDays.ToString();
                reportInfo.Rows.Add(reportInfoRow);

                foreach (var exc in Exception40000Dtos)
                {
                    DataRow fileInfoRow = fileInfoTable.NewRow();

                    fileInfoRow["Can"] = exc.DT_ACCT_NUM;
                    // The numbers are zero-padded for display. Fleet 7 prints as 007, supplement
                    // 12 as 012, and expiry month 3 as 03 followed by a slash and the year.
                    fileInfoRow["FleetNo"] = exc.DT_FLEET_NUM.ToString("000");
                    fileInfoRow["SuppNo"] = exc.DT_ACCT_SUP_NUM.ToString("000");
                    fileInfoRow["SuppEffDate"] = exc.DT_EXP_MM.ToString("00") + "/" + exc.DT_EXP_CCYY;
                    fileInfoRow["Name1"] = exc.DT_FLEET_APPORT_PCT;
                    fileInfoRow["RegMTH"] = exc.DT_REG_NUMBER_OF_MTHS;
                    fileInfoRow["RegName"] = exc.DT_VEHICLE_VIN;
                    fileInfoRow["WgtGrp"] = exc.DT_REG_COMB_GROSS_WGT;

                    // The error text goes in contactName and the error type in Key1, because the
                    // report reads these FleetInfo columns.
                    fileInfoRow["contactName"] = exc.DT_ERROR;
                    fileInfoRow["Key1"] = exc.DT_ERROR_TYPE;

                    fileInfoTable.Rows.Add(fileInfoRow);
                }

                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AAVTException40000Report,
                    inactiveAccountDataSet, string.Empty, string.Empty, temp, false);
                // The report is printed with the caller's context, under the inactive account
                // label.
                printReport(temp, AppResources.lblInactiveAccount, context);
            }
            catch (Exception e)
            {
                logger.fatal("Exception in GenerateReport.generateException40000Report():" + e.ToString());
                throw new Exception("Exception in GenerateReport.generateException40000Report():" + e.Message, e);
            }
            finally { }
            logger.debug("Exiting GenerateReport.generateException40000Report()");
            return temp;
        }
    }
}
#endregion
