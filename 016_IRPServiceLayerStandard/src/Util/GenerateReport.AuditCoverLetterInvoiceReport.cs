/*
 * Builds the audit cover-letter invoice as a PDF for the account, fleet, supplement and expiration
 * in the session, and returns the saved file path. It gathers account, fleet, supplement, address,
 * escrow and error-correction fee records through the class's injected DAOs and query services. It
 * derives the fee totals from those records and fills one row in each of five tables taken from
 * the report's XSD schema. It then exports the dataset through the audit billing Crystal Report
 * and prints the file. The number of PDF pages is added to the caller's running page count.
 */
using IRPDataLayer.Standard.Dao;
using IRPServiceLayer.Standard.Service.IQuery;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Utility.Standard.Interface;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Errorcorrection;
using System.Linq;
using Utility.Standard.Vo;
using IRPServiceLayer.Standard.ErrorCorrection.Service.IQuery;
using Newtonsoft.Json;
using Utility.Standard.Resources;
using IRPDataLayer.ErrorCorrection.Dao;
using IRPServiceLayer.Standard.Enterprise.Service.IQuery;
using GenDataLayer.Standard.Dao;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {


        /// <summary>
        /// A supplement record must be found for the session keys, because the barcode file name
        /// and every error-correction lookup read its fields. totalNoOfPages is passed by reference
        /// and grows by this PDF's page count.
        /// </summary>
        public string generateAuditCoverLetterInvoiceReport(SessionContext irpSessionContext, ref int totalNoOfPages)
        {
            int invoiceNubmer = 0;
            string invoiceDate = null; int accountNbr = 0, tinNbr = 0;
            string companyName = null, carrier = null;
            string dba = null, phAddr1 = "", phAddr2 = "", phAddr3 = "", cVOR = "";
            // These session values seed the lookups. fleet and suppNbr are later replaced by the
            // values stored on the fetched fleet and supplement records.
            short fleet = irpSessionContext.getFleetNumber();
            short suppNbr = irpSessionContext.getSupplementNbr();
            short expirationYr = irpSessionContext.getFleetExpCcYy();
            short expirationMo = irpSessionContext.getFleetExpMm();
            decimal stateRegFee = 0.00M;
            decimal csIrpAmount = 0.00M;
            decimal feeM = 0.00M;
            decimal totalFees = 0.00M;
            decimal adminFees = 0.00M;
            decimal exchangeRate = 0.00M;
            decimal feeAmount = 0.00M;
            decimal errCorrectionAmount = 0.00M;
            decimal hstFee = 0.00M;
            decimal rstFee = 0.00M;
            decimal auditFees = 0.00M;
            decimal credit = 0.00M;
            int apportionmentFactor = 0;
            string de = "";
            decimal csIrpAmount3PMS = 0.00M;
            decimal totalCountyAmtAcutial = 0.00M;
            decimal irpAmount = 0.00M;


            int accountno = Convert.ToInt32(irpSessionContext.getAccountNumber());
            // The timestamp follows the pattern ".MM.dd.yyyy.HH.mm.ss", which keeps repeated runs
            // for the same account, fleet, supplement and year from writing to the same PDF name.
            string dateofprint = DateTime.Now.ToString(".MM.dd.yyyy.HH.mm.ss");
            string path = Constants.ReportFolderPath.IRP.AuditReportpdfFilePath;
            string pdfName = "AuditSummuryP1_" + accountno + "." + fleet + "." + suppNbr + "." + expirationYr + dateofprint + ".pdf";
            string savePath = "";

            IAccountQueryService dao = _iAccountQueryService;
            EntClientDto clientDto = null;
            EntClientAddressDto eaDto = null;
            EntClientAddressDto pfAddr = null;
            EntClientAddressDto addr = null;

            try
            {
                var dst = new DataSet();
                // The table and column names used below come from this schema. Rows are created
                // with NewRow so that they carry exactly the schema's columns.
                dst.ReadXmlSchema(appUtil.getPhysicalPath("~/Reports/CrystalReport.xsd"));
                DataTable dtReportReceipt = dst.Tables["ReportInfo"];

                DataTable dtAccountInfo = dst.Tables["AccountInfo"];
                DataTable dtFleetInfo = dst.Tables["FleetInfo"];
                DataTable dtJurInfo = dst.Tables["JurInfo"];
                DataTable dtInvInfo = dst.Tables["InvoiceInfo"];

                DataRow drrep = dtReportReceipt.NewRow();
                DataRow drrep1 = dtAccountInfo.NewRow();
                DataRow drrep2 = dtFleetInfo.NewRow();
                DataRow drrep3 = dtJurInfo.NewRow();
                DataRow drrep4 = dtInvInfo.NewRow();

                ////recite watermark
                drrep["Header1"] = "";
                var watermarkYear = "";
                watermarkYear = irpSettings.WaterMarkTxt;
                drrep["watermark"] = watermarkYear;

                //get account information
                var can = _accountDao.getCan(accountno);
                clientDto = _iCustomerQueryService.getEntClientDtoByCan(can);

                // When a fleet record exists, its values replace the session fleet number used by
                // all later lookups. de formats the fleet with at least two digits, so fleet 5
                // gives "05".
                _fleetDto = _fleetDao.fetchFleet(accountno, fleet, expirationYr, expirationMo);
                if (_fleetDto != null)
                {
                    accountNbr = _fleetDto.getAccountNbr();
                    fleet = _fleetDto.getFleetNbr();
                    de = fleet.ToString("0#");
                    tinNbr = _fleetDto.getTinNbr();
                    dba = _fleetDto.getDba();
                    companyName = _fleetDto.RegistrantName.Trim();
                }
                //get negative balance if exists
                var cnegativeEscrowDto = _mvCustCrEscrowDao.getNegativeAvlBalForAudit(accountno);
                if (cnegativeEscrowDto != null)
                {
                    // The negative escrow balance is flipped to a positive amount due. A CrAmtCur
                    // of -40 becomes 40, which is later shown as Difference and added into
                    // FeeDueCad.
                    totalCountyAmtAcutial = (-1) * cnegativeEscrowDto.CrAmtCur;
                }
                // suppNbr is taken from the record, and the invoice number and date are read from
                // it for the invoice lookup and the InvoiceInfo row.
                _supplementDto = _supplementDao.getSupplement(accountno, fleet, expirationYr, expirationMo, irpSessionContext.getSupplementNbr());

                if (_supplementDto != null)
                {
                    suppNbr = _supplementDto.SuppNbr;
                    invoiceNubmer = _supplementDto.InvoiceNbrInd;
                    invoiceDate = StringUtil.DateToString(_supplementDto.InvoiceD);
                }
                var dto = dao.getAccount(accountno);
                if (dto != null)
                {
                    carrier = dto.CarrierName;
                }
                // The mailing ("M") and physical ("P") addresses are looked up when the client has
                // an address list; either may be missing.
                if (clientDto != null && clientDto.address != null)
                {
                    // Find and Where(...).FirstOrDefault both return the first matching address,
                    // or null when there is none.
                    pfAddr = clientDto.address.Find(a => (a.addrType.Equals("M")));
                    addr = clientDto.address.Where(a => (a.addrType.Equals("P"))).FirstOrDefault();
                }
                // The mailing address is used only if its first line has text. Only in that case
                // can CVOR get a value: the upper-cased Canada label when the country is "CA",
                // otherwise empty.
                if (pfAddr != null && !StringUtil.isEmptyTrim(pfAddr.addrlineOne))
                {
                    eaDto = pfAddr;
                    cVOR = pfAddr.country == "CA" ? AppResources.lblCanada.ToUpper() : "";
                }
                else
                {
                    // Otherwise the physical address is used, falling back to the mailing address
                    // even when its first line is blank. Both may be null.
                    eaDto = addr ?? pfAddr;
                }

                if (eaDto != null)
                {
                    phAddr1 = eaDto.addrlineOne;
                    phAddr2 = eaDto.addrlineTwo;
                    // The third address line is city, a space, jurisdiction, two spaces, then the
                    // ZIP as formatted by convertZipCode for that jurisdiction.
                    phAddr3 = eaDto.city + " " + eaDto.juris + "  " + appUtil.convertZipCode(eaDto.zip, eaDto.juris);
                }

                var v4 = eaDto?.zip;
                savePath = path + pdfName;
                // The output folder is created on first use so that the export can write savePath.
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                var barcodeFilepath = Constants.ReportFolderPath.IRP.AuditReportpdfFilePath;
                var barcodeReportName = "AuditSummuryP1__AddressBarcode" + accountNbr + "." + _supplementDto.FltNbr + "." + _supplementDto.SuppNbr + "." + DateTime.Now.ToString("yyyy-MM-dd-HH-mm-ss") + ".jpg";
                if (eaDto != null)
                    drrep["AddressBarcodeImage"] =  appUtil.generateAddressBarcode(eaDto.juris, v4, barcodeFilepath, barcodeReportName);


                ///////////////// to get jurisdiction fee and supplemental fee amounts and Tax/fee data /////////////////////////
                //get base info for registrant

                CorrectionVehicleFeeDto[] jurisVehicleFees = _correctionOriginalVehicleFeeDao.getJurisFees(accountno, fleet, expirationYr, expirationMo, _supplementDto.getUId(), utilSettings.BaseJuris);
                // The first query returns the original base-jurisdiction vehicle fees. This one,
                // passed "U", returns the updated fee rows used for administrative fees.
                CorrectionVehicleFeeDto[] jurisVehicleFeesAfter = _correctionVehicleFeeDao.getJurisFees(accountno, fleet, expirationYr, expirationMo, _supplementDto.getUId(), utilSettings.BaseJuris, "U");
                _entInvoiceDto = _iBillingQueryService.fetchInvoiceFor(invoiceNubmer);
                CorrectionDto corDtolatest = _correctionDao.get(accountno, fleet, expirationYr, expirationMo, _supplementDto.getUId());
                List<CorrectionBaseVehFeesDto> correctionBaseFeeDtolst = _iErrorCorrectionPaymentQueryService.getCorBaseVehFee(accountno, fleet, expirationYr, expirationMo, _supplementDto.getUId());
                CorrectionSupplementFeeDto[] SuppleFeeDetails = _correctionSupplementFeeDao.getSupplementFeeDetail(accountno, fleet, expirationYr, expirationMo, _supplementDto.getUId()); ;
                MvCustCrEscrowDto mvCustCrEscrowDto = _iBillingQueryService.getMvCustCrEscrowForPrePayment(_supplementDto.AccountNbr, _supplementDto.SessionNbr,
                                                        Constants.EscrowReasonCodes.PAYMENT_DEPOSIT, "IRP");
                foreach (var corrOriVehFeeDto in jurisVehicleFees)
                {
                    // credit is the sum of full vehicle fee minus credit over all original rows.
                    // For rows of 300-50 and 250-0, credit is 500.
                    feeAmount = corrOriVehFeeDto.VehFullM - corrOriVehFeeDto.CreditM;
                    credit += feeAmount;
                    CorrectionVehicleFeeDto corrVehFeeDto = jurisVehicleFeesAfter.FirstOrDefault(a => (a.Jur == corrOriVehFeeDto.Jur && a.VehId == corrOriVehFeeDto.VehId && a.SupNbr == corrOriVehFeeDto.SupNbr));
                }

                foreach (var corrVehFeeDto in jurisVehicleFeesAfter)
                {
                    // Rows for the base jurisdiction are skipped by a case-insensitive comparison,
                    // so adminFees sums IRP fee minus credit only for the other jurisdictions.
                    if (!StringUtil.equalsIgnoreCase(corrVehFeeDto.Jur, utilSettings.BaseJuris))
                    {
                        adminFees += corrVehFeeDto.IrpFeeM - corrVehFeeDto.CreditM;
                    }
                }
                //sum up rst and hst fee amount from correction base fees.
                foreach (CorrectionBaseVehFeesDto correctionBaseFees in correctionBaseFeeDtolst)
                {
                    // Each base fee row adds its net county registration amount to rstFee and its
                    // net base amount to hstFee.
                    rstFee += correctionBaseFees.BaseCntyRegM - correctionBaseFees.BaseCntyRegCreditM;
                    hstFee += correctionBaseFees.BaseM - correctionBaseFees.BaseCreditM;
                }

                //use value from Invoice to set FEEM value.

                if (_entInvoiceDto != null)
                {
                    // csIrpAmount starts from the invoice's adjustment amount. It stays zero when
                    // no invoice is found for the supplement's invoice number.
                    csIrpAmount += Convert.ToDecimal(_entInvoiceDto.InvoiceAdjAmtUsd);
                }

                //get amount for audit fee adjustment.
                List<McsIrAuditFeeAdjustmentDto> feeAdjustmentDtolst = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(accountno, fleet, expirationYr, expirationMo, _supplementDto.SuppNbr);
                // Each audit fee adjustment's FeeDueM is added to csIrpAmount after a round trip
                // through its string form.
                if (feeAdjustmentDtolst.Count > 0)
                {
                    foreach (McsIrAuditFeeAdjustmentDto auditFeeAdjustmentdto in feeAdjustmentDtolst)
                    {
                        csIrpAmount += StringUtil.ConvertToDecimal(auditFeeAdjustmentdto.FeeDueM.ToString());
                    }
                }

                //sum up IRP Amount and Amount due from invoice for Fee amount
                totalFees += credit + (_entInvoiceDto != null ? _entInvoiceDto.InvoiceAmtDueUsd : 0.00M) - csIrpAmount;
                stateRegFee += credit - irpAmount;

                //get fee amount for supplemnt.
                if (SuppleFeeDetails != null && SuppleFeeDetails.Length > 0)
                {
                    // Only rows whose AdmFeeType matches one of the four listed codes, ignoring
                    // case, add their AdmFeeM. Every other row adds zero.
                    errCorrectionAmount += SuppleFeeDetails.Sum(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, "AUDPTY", "RLFPTY",
                        "RLPPTY", "ALPPTY") ? a.AdmFeeM : 0.00M);
                }

                // auditFees captures totalFees before the error-correction amount is added. In the
                // example above, that is 680.
                auditFees += totalFees - csIrpAmount3PMS;
                totalFees += errCorrectionAmount;
                // Continuing the example with errCorrectionAmount 50: totalFees becomes 730, and
                // feeM = 730 - 500 + 120 = 350. The credit and csIrpAmount terms cancel, so feeM
                // equals the invoice amount due plus the error-correction amount.
                feeM += totalFees - credit + csIrpAmount;

                //get audit issued data to caculate apportionment fee and apportionment factor
                McsIrClientAuditPercentDto ircapDto = _mcsIrClientAuditPercentDao.getMcsIrClientAuditPercentDto(accountno, fleet, expirationYr, expirationMo, suppNbr);
                if (ircapDto != null)
                {
                    // PercentAssessed is an integer percentage. It is printed with " %" appended
                    // and stays 0 when no audit-percent record exists.
                    apportionmentFactor = ircapDto.PercentAssessed;
                }

                decimal county_credit_consumed_amt = 0.00M;

                CorrectionVehicleSupplementDto[] corrVehicleSupplements = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(_supplementDto.AccountNbr, _supplementDto.FltNbr,
                                                                                 _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.SuppNbr, _supplementDto.UId);

                if (corrVehicleSupplements != null)
                {
                    foreach (var corrVehSupDto in corrVehicleSupplements)
                    {
                        //consumed amount for county audit fee and county correction fee
                        county_credit_consumed_amt += corrVehSupDto.CountyCreditConsumedAmt;
                    }
                }

                decimal sub3FeeM = 0.00M;

                if (feeM > 0)
                {
                    drrep3["TotalFees"] = StringUtil.amtToString(feeM, true);
                    drrep2["RegYear"] = StringUtil.DateToString(_supplementDto.getInvoiceD().AddDays(30));
                }
                drrep2["RegName"] = companyName;
                // Fleet and supplement numbers are zero-padded to three digits, so 5 prints as
                // "005".
                drrep2["FleetNo"] = fleet.ToString("000");
                drrep2["SuppNo"] = suppNbr.ToString("000");
                // The due date printed under RegYear is the supplement's invoice date plus 30
                // days.
                drrep2["RegYear"] = StringUtil.DateToString(_supplementDto.getInvoiceD().AddDays(30));
                // The fleet dates are left empty when no correction record exists.
                drrep2["FleetEffDt"] = corDtolatest != null ? StringUtil.DateToString(corDtolatest.MlgFromDt.Date) : String.Empty;
                drrep2["FleetExpDt"] = corDtolatest != null ? StringUtil.DateToString(corDtolatest.MlgToDt.Date) : String.Empty;
                // The supplement's exchange rate is used when it is nonzero. Otherwise BaseTrlFeeM
                // is used when its text is not blank, and the zero exchange rate is the last
                // fallback.
                exchangeRate += !(_supplementDto.ExchangeRate == 0.000000M) ? _supplementDto.ExchangeRate :
                                    (StringUtil.isNotBlank(_supplementDto.BaseTrlFeeM.ToString()) ? _supplementDto.BaseTrlFeeM : _supplementDto.ExchangeRate);
                drrep2["ExchangeRate"] = exchangeRate.ToString();
                // The CVOR category of the correction fleet record is mapped to the tier text by
                // getTierValue. The record must exist, since FlCvor is read from it directly.
                var feeCategoryCvor = _correctionFleetDao.getCorrFlDetails(accountno, fleet, expirationYr, expirationMo, _supplementDto.UId).FlCvor;
                drrep2["TEAR"] = getTierValue(feeCategoryCvor);
                dtFleetInfo.Rows.Add(drrep2);

                drrep1["DBAName"] = dba;
                drrep1["PhAddr1"] = phAddr1;
                drrep1["PhAddr2"] = phAddr2;
                drrep1["PhAddr3"] = phAddr3;
                drrep1["CVOR"] = cVOR;
                drrep1["TIN"] = tinNbr.ToString();
                drrep1["AccountInfoCan"] = accountNbr.ToString();
                // IrpEscrow shows the current prepayment deposit credit found for the supplement's
                // session, or 0.00 when there is none.
                drrep1["IrpEscrow"] = StringUtil.amtToString(mvCustCrEscrowDto != null ? mvCustCrEscrowDto.CrAmtCur : 0.00M, true);

                drrep4["InvoiceNo"] = invoiceNubmer.ToString();
                drrep4["InvoiceDt"] = invoiceDate;
                if (corDtolatest != null)
                {
                    // Payer and BussPhone both show the correction case number, and both are left
                    // empty when there is no correction record.
                    drrep4["Payer"] = corDtolatest.getCaseNbr();
                    drrep1["BussPhone"] = corDtolatest.getCaseNbr();
                }
                else
                {
                    drrep4["Payer"] = String.Empty;
                    drrep1["BussPhone"] = String.Empty;
                }

                // Each row is added to its table only after its columns are filled, and each table
                // receives exactly one row.
                dtAccountInfo.Rows.Add(drrep1);
                dtInvInfo.Rows.Add(drrep4);

                feeM -= sub3FeeM;

                drrep3["Fee"] = StringUtil.amtToString(stateRegFee, true);
                drrep3["IrpAmount"] = StringUtil.amtToString(irpAmount, true);
                drrep3["TotalCredit"] = StringUtil.amtToString(credit, true);

                drrep3["AuditFees"] = StringUtil.amtToString(auditFees, true);
                drrep3["AuditAmount"] = StringUtil.amtToString(csIrpAmount3PMS, true);
                drrep3["ErrCorrAmount"] = StringUtil.amtToString(errCorrectionAmount, true);
                // The FeeM column shows csIrpAmount, the invoice adjustment plus audit fee
                // adjustments, not the feeM variable.
                drrep3["FeeM"] = StringUtil.amtToString(csIrpAmount, true);
                drrep3["TotalFees"] = StringUtil.amtToString(totalFees, true);


                drrep3["ApportionFactor"] = apportionmentFactor.ToString() + " %";

                drrep3["FeeDueUsd"] = StringUtil.amtToString(feeM, true);
                drrep3["Difference"] = StringUtil.amtToString(totalCountyAmtAcutial, true);
                // FeeDueCad adds the flipped negative balance to feeM. With feeM 350 and a
                // Difference of 40, it shows 390.
                drrep3["FeeDueCad"] = StringUtil.amtToString(feeM + totalCountyAmtAcutial, true);

                drrep3["HstFee"] = StringUtil.amtToString(hstFee, true);
                drrep3["RstFee"] = StringUtil.amtToString(rstFee, true);
                drrep3["AdminFees"] = StringUtil.amtToString(adminFees, true);

                dtJurInfo.Rows.Add(drrep3);

                // The current escrow credit is applied against feeM without going below zero. With
                // feeM 350, escrow 100 gives 250, escrow 400 gives 0, and no escrow record gives
                // 350.
                drrep["TotalDue"] = StringUtil.amtToString(mvCustCrEscrowDto != null ? (feeM > mvCustCrEscrowDto.CrAmtCur ? feeM - mvCustCrEscrowDto.CrAmtCur : 0.00M) : feeM, true);
                dtReportReceipt.Rows.Add(drrep);


                // The filled dataset is bound to the audit invoice billing report and exported as
                // a PDF to savePath, which printReport and the page count below read back.
                appUtil.reportLoadAndExportToDisk(false, false, Constants.Urls.CrystalRepots.AuditInvBilling, dst, string.Empty, string.Empty, savePath,
                    false, ExportFormatType.PortableDocFormat);

                printReport(savePath, AppResources.lblFeeNotice, irpSessionContext);
                int noOfPagesReportInvoice = XmlFileUtility.getNoOfPagesOfPdfReport(savePath);
                // A page count of -1 from getNoOfPagesOfPdfReport leaves the caller's running
                // total unchanged.
                if (noOfPagesReportInvoice != -1)
                {
                    totalNoOfPages = totalNoOfPages + noOfPagesReportInvoice;
                }
            }
            catch (Exception e)
            {
                // Any failure is logged as fatal, then rethrown wrapped in a new Exception that
                // keeps the original as its inner exception, so no path is returned on error.
                logger.fatal("Exception in GenerateReport.generateAuditCoverLetterInvoiceReport() :" + e.Message, e);
                throw new Exception("Exception at GenerateReport.generateAuditCoverLetterInvoiceReport() : " + e.Message, e);
            }
            finally
            {
            }
            return savePath;
        }
    }
}
