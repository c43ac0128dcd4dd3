/*
 * Builds a daily county detail ledger as a CSV file and returns the file's name. Supplements for
 * the date range are sorted and grouped by preferred location, and each group becomes one
 * DataTable with a row per supplement and a county total row, while grand-total accumulators carry
 * across groups. For each supplement, fees come from several DAOs and query services and are
 * netted against credits, and the supplement type decides which category totals receive them. The
 * last table then gets a county grand total and a block of label/value summary rows. All tables,
 * their county titles and two headers then go to the shared CSV writer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using Unity;
using NPOI.SS.UserModel;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;
using GenServiceLayer.Standard.Service.Impl;
using System.Data;
using System.Web;
using System.Resources;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Resources;
using Microsoft.AspNetCore.Http;
using Utility.Standard.Dto;
using System.Diagnostics.CodeAnalysis;

namespace IRPServiceLayer.Standard.Util
{
    public partial class GenerateReport
    {
        /// <summary>
        /// Returns the generated file's name and sets totalCount to the number of supplements
        /// fetched for the range, including those later skipped for having no supplement record.
        /// Any exception is logged and rethrown wrapped, so callers get no file name, though
        /// totalCount may already have been set.
        /// </summary>
        public String generateCountyDetailReportCSV(DateTime fromdate, DateTime toDate, ref int totalCount, String ledgerReportOption, SessionContext context)
        {
            logger.debug("Entering GenerateReport.generateCountyDetailReportCSV()");
            // Holds one DataTable per county group, or a single empty one when no supplements are
            // found.
            List<DataTable> dataTables = new List<DataTable>();
            // Holds one title per table, kept in the same order as dataTables so the two lists
            // stay aligned index by index.
            List<string> sequenceNamesForCountyTotals = new List<string>();
            String fileName = string.Empty;
            string userId = string.Empty;

            // Only the CSR Ledger Report function (case-insensitive) passes the session user to
            // the supplement queries; any other function leaves userId empty.
            if (StringUtil.equalsIgnoreCase(context.IrpFunction, "CSR Ledger Report"))
            {
                userId = ((BaseSessionContext)context).UserId;
            }
            // These accumulate across every county group and feed only the summary rows appended
            // after the county grand total, never a table column.
            decimal grandTotalIrpFeesForErrorCorrection = 0, grandTotalIrpFeesForoTheAuditersEod = 0;
            decimal grandTotalIrpFeesForOtherSupplement = 0, grandTotalBaseFeesForErrorCorrection = 0;
            decimal grandTotalBaseFeesForAudit = 0, grandTotalBaseFeesForOtherSupplement = 0, grandTotalAdminFees = 0;
            decimal grandTotalCreditOred = 0, grandTotalCreditConsumed = 0, grandTotalAmount = 0, trailerFees = 0, grandTotalUnaldenhunter = 0, grandTotalMAnualAdjust = 0;
            try
            {
                /* fetching the CD_COUNTY without jurisdiction code 2, ordered by vendor account */
                List<CdCountyDto> cdcountyDtos = _iCdCountyQueryService.getAllCountyDetails().Where(a => a.FipsJurCd != 2).OrderBy(a => a.VendorAccount).ToList();
                //To get the total unladen/hunter permit fees
                List<LedgerSummaryDtoVO> permitsList = _supplementDao.getAllHuntersupplementforLedgerReport(fromdate, toDate, DateTime.MinValue, userId, string.Empty, true, true, ledgerReportOption);
                // Permit supplements are totalled separately from the county tables. Each permit
                // adds the invoice amount due found by its invoice number and CAN. A permit with
                // no PermitSuppDto is skipped, and a found permit with no matching invoice adds
                // nothing.
                foreach (LedgerSummaryDtoVO ledgerSummaryDtoVO in permitsList)
                {
                    // The invoice number is converted to int for the permit lookup, while the
                    // invoice lookup below uses the invoice number and CAN stored on the permit
                    // record itself.
                    PermitSuppDto permitSuppDto = _iPermitSuppQueryService.getPermitDto(StringUtil.ConvertToInt(ledgerSummaryDtoVO.InvoiceNbr));
                    if (permitSuppDto != null)
                    {
                        EntInvoiceDto entInvoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(permitSuppDto.InvoiceNbr, permitSuppDto.Can);
                        grandTotalUnaldenhunter += entInvoiceDto != null ? entInvoiceDto.InvoiceAmtDueUsd : 0;
                    }
                }
                LedgerReportAdditionalData ledgerReportDatas = new LedgerReportAdditionalData();
                /* get all suppliments */
                List<LedgerSummaryDtoVO> ledgerSummaryDtoVOs = _supplementDao.getAllsupplementforLedgerReport(fromdate, toDate, DateTime.MinValue, userId, string.Empty, true, false, ledgerReportOption);

                // Set before any filtering, so supplements later skipped because no supplement
                // record is found are still counted.
                totalCount = ledgerSummaryDtoVOs.Count;
                // These column grand totals are built by adding each county's total row and are
                // written as the COUNTY GRAND TOTAL row.
                decimal grandAmountStateFees = 0, grandAmountAdminFees = 0, grandAmountCountyFees = 0, grandAmountForeignFees = 0, grandAmountTotal = 0;
                decimal grandAmountCabCard = 0, grandAmountPlate = 0, grandAmountSticker = 0, grandAmountAdministrative = 0, grandAmountMailing = 0;
                if (ledgerSummaryDtoVOs.Count > 0)
                {
                    /* Ordering from supplement based on prferedLocation */
                    ledgerSummaryDtoVOs = ledgerSummaryDtoVOs.OrderBy(a => a.preferedLocation).ToList();
                    // Grouping after ordering keeps the groups in ascending preferred-location
                    // order, which sets both the table order and the order of the county titles
                    // that must match it.
                    List<IGrouping<string, LedgerSummaryDtoVO>> listofGroupedLedgerSummaryDtoVOs = ledgerSummaryDtoVOs.GroupBy(y => y.preferedLocation).ToList();
                    List<int> countytotals = new List<int>();
                    foreach (IGrouping<string, LedgerSummaryDtoVO> prferloc in listofGroupedLedgerSummaryDtoVOs)
                    {
                        // These column names are the keys every row assignment below uses; the
                        // else branch builds an identical table so the summary rows have the same
                        // columns to fill.
                        DataTable export = new DataTable();
                        export.Columns.Add("ACCOUNT NO.", typeof(string));
                        export.Columns.Add("FLEET NO.", typeof(string));
                        export.Columns.Add("SUPP NO.", typeof(string));
                        export.Columns.Add("EXP MO/YEAR", typeof(string));
                        export.Columns.Add("PAYMENT DATE", typeof(string));
                        export.Columns.Add("LEGAL NAME", typeof(string));
                        export.Columns.Add("STATE FEES 2513", typeof(string));
                        export.Columns.Add("ADMIN FEES 2514", typeof(string));
                        export.Columns.Add("COUNTY FEES 2515", typeof(string));
                        export.Columns.Add("FOREIGN IRP FEES 2520", typeof(string));
                        export.Columns.Add("TOTAL", typeof(string));
                        export.Columns.Add("CAB CARD FEE", typeof(string));
                        export.Columns.Add("PLATE FEE", typeof(string));
                        export.Columns.Add("STICKER FEE", typeof(string));
                        export.Columns.Add("ADMINISTRATIVE FEES", typeof(string));
                        export.Columns.Add("MAILING FEES", typeof(string));
                        decimal countyStateFees = 0, countyAdminFees = 0, countyCountyFees = 0, countyForeignFees = 0, countyTotal = 0;
                        decimal countyCabCard = 0, countyPlate = 0, countySticker = 0, countyAdministrative = 0, countyMailing = 0;
                        // Yields the same supplements as the group itself, in the sorted order.
                        List<LedgerSummaryDtoVO> ledgerlist = ledgerSummaryDtoVOs.Where(y => y.preferedLocation.Equals(prferloc.Key)).ToList();
                        foreach (LedgerSummaryDtoVO ledgerSummaryDtoVO in ledgerlist)
                        {
                            // Per-supplement amounts are declared inside the loop, so they reset
                            // for each supplement and one row's fees never reach the next.
                            decimal amountCabCard = 0, amountPlate = 0, amountSticker = 0, amountTotal = 0, amountShip = 0, amountAdministrative = 0, amountPayment = 0;
                            decimal amountMailRecovery = 0;
                            DateTime paymentDate = new DateTime();
                            decimal stateFee = 0, countyFee = 0, irpFee = 0, sumOfforiegnFees = 0, auditFeeAdjustmentFees = 0;
                            String registrantName = string.Empty;
                            SupplementDto supplementDtoForExpired = new SupplementDto();
                            supplementDtoForExpired = _supplementDao.getSupplement(ledgerSummaryDtoVO.InvoiceNbr);
                            // A supplement with no record produces no row and adds to no total.
                            if (supplementDtoForExpired != null)
                            {
                                McsRefundTransDto[] refundTransDtos = null;
                                if (supplementDtoForExpired != null)
                                {
                                    // These lookups all key on the supplement's account, fleet,
                                    // expiry year and month, and supplement number (the fleet
                                    // lookup omits the supplement number), so every fee source
                                    // refers to the same supplement.
                                    VehicleFeeDto[] fees = _vehicleFeeDao.getVehiclesFees(supplementDtoForExpired.AccountNbr, supplementDtoForExpired.FltNbr, supplementDtoForExpired.FltExpCcYy, supplementDtoForExpired.FltExpMm, supplementDtoForExpired.SuppNbr);
                                    List<SuppFeeDto> suppFeeDtoListForExpired = _suppFeeDao.getSuppFeeFor(supplementDtoForExpired.AccountNbr, supplementDtoForExpired.FltNbr, supplementDtoForExpired.FltExpCcYy, supplementDtoForExpired.FltExpMm, supplementDtoForExpired.SuppNbr);
                                    EntInvoiceDto entInvoiceDto = _entInvoiceDao.getEntInvoiceForCANandInvoiceNbr(supplementDtoForExpired.InvoiceNbrInd, supplementDtoForExpired.AccountNbr);
                                    VehicleSupplementDto[] vehicleSupplementDtos = _vehicleSupplementDao.fetchVehicleSuppDetails(supplementDtoForExpired.AccountNbr, supplementDtoForExpired.FltNbr, supplementDtoForExpired.FltExpCcYy, supplementDtoForExpired.FltExpMm, supplementDtoForExpired.SuppNbr);
                                    List<BaseVehFeesDto> baseVehFeesDtos = _vehicleFeeDao.getBaseVehFeesDtos(supplementDtoForExpired.AccountNbr, supplementDtoForExpired.FltNbr, supplementDtoForExpired.FltExpCcYy, supplementDtoForExpired.FltExpMm, supplementDtoForExpired.SuppNbr);
                                    FleetDto fleetdto = _fleetDao.fetchFleet(supplementDtoForExpired.AccountNbr, supplementDtoForExpired.FltNbr, supplementDtoForExpired.FltExpCcYy, supplementDtoForExpired.FltExpMm);
                                    //get the refund 
                                    refundTransDtos = _mcsRefundTransDao.getRefundDetailForInquiry(ledgerSummaryDtoVO.FinTrans);
                                    // _supplementDto is an instance field that the audit, credit
                                    // and type checks below read, so this assignment must stay
                                    // ahead of them; its value also remains on the object after
                                    // the method returns.
                                    _supplementDto = _supplementDao.getSupplement(ledgerSummaryDtoVO.InvoiceNbr);
                                    // Copies the supplement keys onto the ledger entry, and the
                                    // row formatting below reads them from the entry rather than
                                    // from the supplement record.
                                    ledgerSummaryDtoVO.AccountNbr = supplementDtoForExpired.AccountNbr;
                                    ledgerSummaryDtoVO.FltNbr = supplementDtoForExpired.FltNbr;
                                    ledgerSummaryDtoVO.SuppNbr = supplementDtoForExpired.SuppNbr;
                                    ledgerSummaryDtoVO.SupType = supplementDtoForExpired.SuppTypeInd;
                                    ledgerSummaryDtoVO.FltExpMm = supplementDtoForExpired.FltExpMm;
                                    ledgerSummaryDtoVO.FltExpCcyy = supplementDtoForExpired.FltExpCcYy;
                                    paymentDate = ledgerSummaryDtoVO.PaymentD;
                                    registrantName = fleetdto.RegistrantName;
                                    // Only audit supplements have fee adjustments, and here the
                                    // type match is exact and case-sensitive. Base-jurisdiction
                                    // amounts join the state fee, and all others go into irpFee,
                                    // which reaches only the foreign column and the row total, not
                                    // the per-type foreign category totals. Example: adjustments
                                    // of 40 base and 25 foreign give auditFeeAdjustmentFees 40 and
                                    // irpFee 25.
                                    if (_supplementDto.SuppTypeInd == "AUD")
                                    {
                                        //get mcsIrAuditFeeAdjustment
                                        List<McsIrAuditFeeAdjustmentDto> auditFeeAdjustmentDtoList = _mcsIrAuditFeeAdjustmentDao.getAuditFeeAdjustmentDtos(_supplementDto.AccountNbr, _supplementDto.FltNbr, _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.SuppNbr);
                                        foreach (McsIrAuditFeeAdjustmentDto mcsIrAuditFeeAdjustmentDto in auditFeeAdjustmentDtoList)
                                        {
                                            // Uses plain equality, with no trimming or case
                                            // folding, unlike the foreign-fee filter further down.
                                            if (mcsIrAuditFeeAdjustmentDto.Jur == utilSettings.BaseJuris)
                                            {
                                                auditFeeAdjustmentFees = auditFeeAdjustmentFees + mcsIrAuditFeeAdjustmentDto.FeeDueM;
                                            }
                                            else
                                            {
                                                irpFee = irpFee + mcsIrAuditFeeAdjustmentDto.FeeDueM;
                                            }
                                        }
                                    }
                                    // Without an invoice, the total collected and the manual
                                    // adjustment both stay 0 for this supplement, but its row is
                                    // still written.
                                    if (entInvoiceDto != null)
                                    {
                                        amountPayment = entInvoiceDto.InvoiceAdjAmtUsd; //get amountPayment amount from EntInvoiceDto
                                        amountTotal = entInvoiceDto.InvoiceAmtDueUsd; //get invoiceAmount amount from EntInvoiceDto
                                        // TOTAL FEES COLLECTED is the sum of invoice amounts due
                                        // only, independent of the fee columns computed below.
                                        grandTotalAmount += amountTotal; //total amount collected

                                    }
                                    foreach (SuppFeeDto suppFee in suppFeeDtoListForExpired)
                                    {
                                        // Waived fees add nothing, and fee types other than the
                                        // five handled below are ignored as well.
                                        if (StringUtil.equalsIgnoreCase(suppFee.WaiveFlag, "Y"))
                                        {
                                            //for waiver case no amount to to get calculated
                                        }
                                        else
                                        {
                                            switch (suppFee.AdmFeeType)
                                            {
                                                case "CAB":
                                                    amountCabCard = amountCabCard + suppFee.AdmFeeM;
                                                    break;
                                                case "PLT":
                                                    amountPlate = amountPlate + suppFee.AdmFeeM;

                                                    break;
                                                case "STKR":
                                                    amountSticker = amountSticker + suppFee.AdmFeeM;
                                                    break;
                                                case "SHP":
                                                    amountShip = amountShip + suppFee.AdmFeeM;   //To get  Mailing fee for each supplement
                                                    break;
                                                case "ADM":
                                                    amountAdministrative = amountAdministrative + suppFee.AdmFeeM;
                                                    break;
                                            }
                                        }
                                    }
                                    // The ADMIN FEES column is the sum of all five fee types,
                                    // mailing included, while each type also has its own column.
                                    // Example: CAB 5, PLT 10 and SHP 3 give ADMIN FEES 18 and
                                    // MAILING FEES 3.
                                    amountMailRecovery = amountCabCard + amountPlate + amountSticker + amountShip + amountAdministrative;
                                    grandTotalAdminFees = grandTotalAdminFees + amountMailRecovery;
                                    //get creditViewList
                                    List<McsIrVehCreditDto> mcsIrVehCreditDtoStateCredtList = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(_supplementDto.AccountNbr,
                                        Constants.CREDIT.CNTY_STATE_CREDIT, _supplementDto.FltExpCcYy, _supplementDto.FltExpMm,
                                        _supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)_supplementDto.SuppNbr, _supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                                    // Both credit lists hold only consumed credits for this
                                    // supplement's invoice, and the loop below matches them to
                                    // vehicles by ConVehId.
                                    List<McsIrVehCreditDto> mcsIrVehCreditDtoList1 = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(_supplementDto.AccountNbr,
                                        Constants.CREDIT.CNTY_CREDIT, _supplementDto.FltExpCcYy, _supplementDto.FltExpMm, _supplementDto.FltNbr,
                                        Constants.paymentStatusInd.Consumed, (int)_supplementDto.SuppNbr, _supplementDto.InvoiceNbrInd, -1, -1, 0, 0);

                                    // Each vehicle's net state and county fee is its base amount
                                    // minus its base credit, minus any consumed credits recorded
                                    // for that vehicle. Example: BaseM 500, BaseCreditM 100 and
                                    // one state credit of 50 give getStateFees 350.
                                    foreach (BaseVehFeesDto itemFee in baseVehFeesDtos)
                                    {
                                        // Reset for each vehicle so the trailer test below adds
                                        // only this vehicle's fees.
                                        decimal getStateFees = 0, getInterFees = 0;
                                        // auditFeeAdjustmentFees is added to state fees once per
                                        // supplement, after this loop.
                                        getStateFees += (itemFee.BaseM - itemFee.BaseCreditM);
                                        getInterFees += itemFee.BaseCntyRegM - itemFee.BaseCntyRegCreditM;
                                        if (mcsIrVehCreditDtoStateCredtList.Any(a => a.ConVehId == itemFee.VehId))
                                        {
                                            getStateFees -= mcsIrVehCreditDtoStateCredtList.Where(m => m.ConVehId == itemFee.VehId).Sum(m => m.ConCrdtM);
                                        }
                                        if (mcsIrVehCreditDtoList1.Any(a => a.ConVehId == itemFee.VehId))
                                        {
                                            getInterFees -= mcsIrVehCreditDtoList1.Where(m => m.ConVehId == itemFee.VehId).Sum(m => m.ConCrdtM);
                                        }
                                        // The vehicle record is fetched only to test its body
                                        // style; a body style in the trailer list, compared
                                        // case-insensitively, adds this vehicle's net state plus
                                        // county fee to the trailer total.
                                        VehicleDto vehicleDto = _iVehicleQueryService.fetchVehicleDetails(itemFee.AccountNbr, itemFee.FltNbr, itemFee.FltExpCcYy, itemFee.FltExpMm, itemFee.SupNbr, itemFee.VehId);
                                        if (StringUtil.equalsIgnoreCaseOr(vehicleDto.BodyStyleInd, Constants.TrailerFleetBodyTypes.ToArray()))
                                        {
                                            trailerFees += getStateFees + getInterFees;
                                        }
                                        stateFee += getStateFees;
                                        countyFee += getInterFees;
                                    }
                                    // Added after the trailer totals were taken, so audit
                                    // adjustments never count as trailer fees.
                                    stateFee += auditFeeAdjustmentFees;
                                    // The supplement type routes state plus county fees to one of
                                    // three base-fee categories: EOD or EOU to error correction,
                                    // AUD to audit, and anything else to other.
                                    if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppTypeInd, "EOD", "EOU"))
                                    {
                                        grandTotalBaseFeesForErrorCorrection += stateFee + countyFee;
                                    }
                                    else if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppTypeInd, "AUD"))
                                    {
                                        grandTotalBaseFeesForAudit += stateFee + countyFee;
                                    }
                                    else
                                    {
                                        grandTotalBaseFeesForOtherSupplement += stateFee + countyFee;
                                    }
                                    // These vehicle supplement credits are subtracted after the
                                    // category totals above were taken, so the row and county
                                    // columns show fees net of them while the TOTAL BASE FEES rows
                                    // do not. Example: state 350, county 40 and a county-state
                                    // credit of 30 add 390 to the category but show 320 under
                                    // STATE FEES.
                                    if (vehicleSupplementDtos.Count() > 0)
                                    {
                                        decimal cntyStateCreditConAmt = vehicleSupplementDtos.Sum(a => a.CntyStateCreditConAmt);
                                        decimal counycreditconsume = vehicleSupplementDtos.Sum(a => a.CountyCreditConsumedAmt);
                                        grandTotalCreditOred += cntyStateCreditConAmt;
                                        grandTotalCreditConsumed += counycreditconsume;
                                        // Both amounts are also reported as one sum in the TOTAL
                                        // BASE CREDIT summary row.
                                        stateFee += -1 * cntyStateCreditConAmt;
                                        countyFee += -1 * counycreditconsume;
                                    }
                                    //for foreign IRP fees
                                    if (fees.Length > 0)
                                    {
                                        // Foreign fees are all fee rows whose jurisdiction,
                                        // trimmed and upper-cased, differs from the base
                                        // jurisdiction, each counted as IRP fee minus credit.
                                        // Example: foreign rows of 100 less 20 and 50 less 0 give
                                        // 130, and the base-jurisdiction row is left out.
                                        sumOfforiegnFees = fees.Where(y => y.getJur().Trim().ToUpper() !=
                                                                                   utilSettings.BaseJuris.Trim().ToUpper())
                                                                       .Select(y => y.IrpFeeM - y.CreditM).Sum();

                                        // Uses the same three-way split by supplement type as the
                                        // base fees; when fees is empty, nothing is added to any
                                        // category.
                                        if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppTypeInd, "EOD", "EOU"))
                                        {
                                            grandTotalIrpFeesForErrorCorrection += sumOfforiegnFees;
                                        }
                                        else if (StringUtil.equalsIgnoreCaseOr(_supplementDto.SuppTypeInd, "AUD"))
                                        {
                                            grandTotalIrpFeesForoTheAuditersEod += sumOfforiegnFees;
                                        }
                                        else
                                        {
                                            grandTotalIrpFeesForOtherSupplement += sumOfforiegnFees;
                                        }
                                    }
                                    DataRow totalsuppliment = export.NewRow();
                                    totalsuppliment["ACCOUNT NO."] = ledgerSummaryDtoVO.AccountNbr.ToString();
                                    // The "000" format pads to three digits, so fleet 7 shows as
                                    // 007; the month below is padded to two digits, so month 3
                                    // shows as 03 before the slash and year.
                                    totalsuppliment["FLEET NO."] = ledgerSummaryDtoVO.FltNbr.ToString("000");
                                    totalsuppliment["SUPP NO."] = ledgerSummaryDtoVO.SuppNbr.ToString("000");
                                    totalsuppliment["EXP MO/YEAR"] = ledgerSummaryDtoVO.FltExpMm.ToString("00") + "/" + ledgerSummaryDtoVO.FltExpCcyy.ToString();
                                    totalsuppliment["PAYMENT DATE"] = StringUtil.DateToString(paymentDate);
                                    totalsuppliment["LEGAL NAME"] = "\"" + registrantName + "\""; //quoted so that commas in the legal name stay in one column of the report.
                                    // Each amount is written as "$" followed by the decimal's own
                                    // text, so -12.5 shows as "$-12.5" and the decimal's scale is
                                    // kept, as in 12.50 staying "$12.50".
                                    totalsuppliment["STATE FEES 2513"] = "$" + stateFee.ToString();
                                    totalsuppliment["ADMIN FEES 2514"] = "$" + amountMailRecovery.ToString();
                                    totalsuppliment["COUNTY FEES 2515"] = "$" + countyFee.ToString();
                                    totalsuppliment["FOREIGN IRP FEES 2520"] = "$" + (sumOfforiegnFees + irpFee).ToString();
                                    // The row total adds foreign fees, foreign audit adjustments,
                                    // state, county and the admin column; the five fee-type
                                    // columns are parts of the admin column and are not added
                                    // again.
                                    totalsuppliment["TOTAL"] = "$" + (sumOfforiegnFees + irpFee + stateFee + countyFee + amountMailRecovery).ToString();
                                    totalsuppliment["CAB CARD FEE"] = "$" + amountCabCard.ToString();
                                    totalsuppliment["PLATE FEE"] = "$" + amountPlate.ToString();
                                    totalsuppliment["STICKER FEE"] = "$" + amountSticker.ToString();
                                    totalsuppliment["ADMINISTRATIVE FEES"] = "$" + amountAdministrative.ToString();
                                    totalsuppliment["MAILING FEES"] = "$" + amountShip.ToString();
                                    // Supplement rows go in ledger order within the county, ahead
                                    // of the county total row added after the loop.
                                    export.Rows.Add(totalsuppliment);
                                    /*Calculation of Total*/
                                    countyStateFees = countyStateFees + stateFee;
                                    countyAdminFees = countyAdminFees + amountMailRecovery;
                                    countyCountyFees = countyCountyFees + countyFee;
                                    // County totals repeat the row formulas, so the county row
                                    // equals the sum of its supplement rows.
                                    countyForeignFees = countyForeignFees + (sumOfforiegnFees + irpFee);
                                    countyTotal = countyTotal + (sumOfforiegnFees + irpFee + stateFee + countyFee + amountMailRecovery);
                                    countyCabCard = countyCabCard + amountCabCard;
                                    countyPlate = countyPlate + amountPlate;
                                    countySticker = countySticker + amountSticker;
                                    countyAdministrative = countyAdministrative + amountAdministrative;
                                    countyMailing = countyMailing + amountShip;
                                    // Added for every supplement with a record; it adds 0 when no
                                    // invoice was found.
                                    grandTotalMAnualAdjust = grandTotalMAnualAdjust + amountPayment;
                                }
                            }
                        }
                        /* county total calculation */
                        DataRow totalsuppliment1 = export.NewRow();  //To get the total for the county
                        // Marks the county total row; the descriptive columns stay empty so only
                        // the amounts show.
                        totalsuppliment1["ACCOUNT NO."] = "COUNTY TOTAL";
                        totalsuppliment1["FLEET NO."] = string.Empty;
                        totalsuppliment1["SUPP NO."] = string.Empty;
                        totalsuppliment1["EXP MO/YEAR"] = string.Empty;
                        totalsuppliment1["PAYMENT DATE"] = string.Empty;
                        totalsuppliment1["LEGAL NAME"] = string.Empty;
                        totalsuppliment1["STATE FEES 2513"] = "$" + countyStateFees.ToString();
                        totalsuppliment1["ADMIN FEES 2514"] = "$" + countyAdminFees.ToString();
                        totalsuppliment1["COUNTY FEES 2515"] = "$" + countyCountyFees.ToString();
                        totalsuppliment1["FOREIGN IRP FEES 2520"] = "$" + countyForeignFees.ToString();
                        totalsuppliment1["TOTAL"] = "$" + countyTotal.ToString();
                        totalsuppliment1["CAB CARD FEE"] = "$" + countyCabCard.ToString();
                        totalsuppliment1["PLATE FEE"] = "$" + countyPlate.ToString();
                        totalsuppliment1["STICKER FEE"] = "$" + countySticker.ToString();
                        totalsuppliment1["ADMINISTRATIVE FEES"] = "$" + countyAdministrative.ToString();
                        totalsuppliment1["MAILING FEES"] = "$" + countyMailing.ToString();
                        // The county total is the last row of this county's table until the final
                        // table also receives the grand total block.
                        export.Rows.Add(totalsuppliment1);
                        /*Common Grand Total*/
                        grandAmountStateFees = grandAmountStateFees + countyStateFees;
                        grandAmountAdminFees = grandAmountAdminFees + countyAdminFees;
                        grandAmountCountyFees = grandAmountCountyFees + countyCountyFees;
                        grandAmountForeignFees = grandAmountForeignFees + countyForeignFees;
                        grandAmountTotal = grandAmountTotal + countyTotal;
                        grandAmountCabCard = grandAmountCabCard + countyCabCard;
                        grandAmountPlate = grandAmountPlate + countyPlate;
                        grandAmountSticker = grandAmountSticker + countySticker;
                        grandAmountAdministrative = grandAmountAdministrative + countyAdministrative;
                        grandAmountMailing = grandAmountMailing + countyMailing;
                        // The table and its title are added together, so both lists grow in step.
                        dataTables.Add(export);
                        /* looking up the county name by fips code */
                        String county = cdcountyDtos.Any(a => a.FipsCntyCd == StringUtil.ConvertToInt(prferloc.Key)) ? cdcountyDtos.FirstOrDefault(a => a.FipsCntyCd == StringUtil.ConvertToInt(prferloc.Key)).CntyName : string.Empty;
                        // The county name comes from the first county record whose FipsCntyCd
                        // equals the group key converted to int; with no match, the title ends in
                        // " - " with no name. Example: key "5" gives "COUNTY,5 - " followed by
                        // that record's CntyName.
                        sequenceNamesForCountyTotals.Add("COUNTY," + prferloc.Key + " - " + county);
                    }
                }
                else
                {
                    // With no supplements, one empty table with the same columns and an empty
                    // title is added, so the grand total and summary rows below still have a table
                    // to go into, and every total prints as "$0".
                    DataTable export = new DataTable();
                    export.Columns.Add("ACCOUNT NO.", typeof(string));
                    export.Columns.Add("FLEET NO.", typeof(string));
                    export.Columns.Add("SUPP NO.", typeof(string));
                    export.Columns.Add("EXP MO/YEAR", typeof(string));
                    export.Columns.Add("PAYMENT DATE", typeof(string));
                    export.Columns.Add("LEGAL NAME", typeof(string));
                    export.Columns.Add("STATE FEES 2513", typeof(string));
                    export.Columns.Add("ADMIN FEES 2514", typeof(string));
                    export.Columns.Add("COUNTY FEES 2515", typeof(string));
                    export.Columns.Add("FOREIGN IRP FEES 2520", typeof(string));
                    export.Columns.Add("TOTAL", typeof(string));
                    export.Columns.Add("CAB CARD FEE", typeof(string));
                    export.Columns.Add("PLATE FEE", typeof(string));
                    export.Columns.Add("STICKER FEE", typeof(string));
                    export.Columns.Add("ADMINISTRATIVE FEES", typeof(string));
                    export.Columns.Add("MAILING FEES", typeof(string));
                    dataTables.Add(export);
                    sequenceNamesForCountyTotals.Add(string.Empty);
                }
                // The grand total and summary rows go onto the last county table, after its COUNTY
                // TOTAL row, rather than into a table of their own.
                DataTable dtTotal = dataTables[dataTables.Count - 1];
                DataRow dr = dtTotal.NewRow();
                dr["ACCOUNT NO."] = "COUNTY GRAND TOTAL";
                dr["FLEET NO."] = string.Empty;
                dr["SUPP NO."] = string.Empty;
                dr["EXP MO/YEAR"] = string.Empty;
                dr["PAYMENT DATE"] = string.Empty;
                dr["LEGAL NAME"] = string.Empty;
                dr["STATE FEES 2513"] = "$" + grandAmountStateFees.ToString();
                dr["ADMIN FEES 2514"] = "$" + grandAmountAdminFees.ToString();
                dr["COUNTY FEES 2515"] = "$" + grandAmountCountyFees.ToString();
                dr["FOREIGN IRP FEES 2520"] = "$" + grandAmountForeignFees.ToString();
                dr["TOTAL"] = "$" + grandAmountTotal.ToString();
                dr["CAB CARD FEE"] = "$" + grandAmountCabCard.ToString();
                dr["PLATE FEE"] = "$" + grandAmountPlate.ToString();
                dr["STICKER FEE"] = "$" + grandAmountSticker.ToString();
                dr["ADMINISTRATIVE FEES"] = "$" + grandAmountAdministrative.ToString();
                dr["MAILING FEES"] = "$" + grandAmountMailing.ToString();
                dtTotal.Rows.Add(dr);
                // Two empty rows separate the grand total from the summary block.
                dtTotal.Rows.Add(dtTotal.NewRow());
                dtTotal.Rows.Add(dtTotal.NewRow());
                //for getting foreign fees by error correction total
                dr = dtTotal.NewRow();
                // Summary rows use only the first two columns: the label goes in ACCOUNT NO. and
                // the amount in FLEET NO.
                dr["ACCOUNT NO."] = "TOTAL FOREIGN FEES BY ERROR CORRECTION";
                dr["FLEET NO."] = "$" + grandTotalIrpFeesForErrorCorrection.ToString();
                dtTotal.Rows.Add(dr);
                //for getting foreign fees by audit total
                dr = dtTotal.NewRow();
                dr["ACCOUNT NO."] = "TOTAL FOREIGN FEES BY AUDIT";
                dr["FLEET NO."] = "$" + grandTotalIrpFeesForoTheAuditersEod.ToString();
                dtTotal.Rows.Add(dr);
                dr = dtTotal.NewRow();
                dr["ACCOUNT NO."] = "TOTAL FOREIGN FEES BY OTHER SUPPLEMENTS";
                dr["FLEET NO."] = "$" + grandTotalIrpFeesForOtherSupplement.ToString();
                dtTotal.Rows.Add(dr);
                dr = dtTotal.NewRow();
                dr["ACCOUNT NO."] = "TOTAL BASE FEES BY ERROR CORRECTION";
                dr["FLEET NO."] = "$" + grandTotalBaseFeesForErrorCorrection.ToString();
                dtTotal.Rows.Add(dr);
                dr = dtTotal.NewRow();
                dr["ACCOUNT NO."] = "TOTAL BASE FEES BY AUDIT";
                dr["FLEET NO."] = "$" + grandTotalBaseFeesForAudit.ToString();
                dtTotal.Rows.Add(dr);
                dr = dtTotal.NewRow();
                dr["ACCOUNT NO."] = "TOTAL BASE FEES BY OTHER SUPPLEMENT";
                dr["FLEET NO."] = "$" + grandTotalBaseFeesForOtherSupplement.ToString();
                dtTotal.Rows.Add(dr);
                dr = dtTotal.NewRow();
                dr["ACCOUNT NO."] = "TOTAL IRP FEES";
                // TOTAL IRP FEES is the sum of the six category totals. It therefore includes
                // base-jurisdiction audit adjustments but not the foreign ones held in irpFee, and
                // its base part is taken before vehicle supplement credits are subtracted.
                dr["FLEET NO."] = "$" + (grandTotalBaseFeesForOtherSupplement + grandTotalBaseFeesForAudit + grandTotalBaseFeesForErrorCorrection + grandTotalIrpFeesForErrorCorrection + grandTotalIrpFeesForoTheAuditersEod + grandTotalIrpFeesForOtherSupplement).ToString();
                dtTotal.Rows.Add(dr);
                dr = dtTotal.NewRow();
                dr["ACCOUNT NO."] = "TOTAL TRAILER FEES";
                dr["FLEET NO."] = "$" + trailerFees.ToString();
                dtTotal.Rows.Add(dr);
                dr = dtTotal.NewRow();
                dr["ACCOUNT NO."] = "TOTAL ADMIN FEES COLLECTED";
                dr["FLEET NO."] = "$" + grandTotalAdminFees.ToString();
                dtTotal.Rows.Add(dr);
                dr = dtTotal.NewRow();
                dr["ACCOUNT NO."] = "TOTAL BASE CREDIT";
                dr["FLEET NO."] = "$" + (grandTotalCreditConsumed + grandTotalCreditOred).ToString();
                dtTotal.Rows.Add(dr);
                dr = dtTotal.NewRow();
                // Permit fees appear only here; they are in no county table and not in TOTAL FEES
                // COLLECTED.
                dr["ACCOUNT NO."] = "TOTAL UNLADEN/HUNTER PERMIT FEES";
                dr["FLEET NO."] = "$" + grandTotalUnaldenhunter.ToString();
                dtTotal.Rows.Add(dr);
                dr = dtTotal.NewRow();
                dr["ACCOUNT NO."] = "TOTAL MANUAL ADJUSTMENT";
                dr["FLEET NO."] = "$" + grandTotalMAnualAdjust.ToString();
                dtTotal.Rows.Add(dr);
                dr = dtTotal.NewRow();
                dr["ACCOUNT NO."] = "TOTAL FEES COLLECTED";
                dr["FLEET NO."] = "$" + grandTotalAmount.ToString();
                dtTotal.Rows.Add(dr);
                // The leading commas push the title into the third CSV column, and the newline
                // splits the header into two lines, the second built by getLedgerReportName from
                // the option and the date range.
                string strHeader1 = ",,IRP - DAILY COUNTY DETAIL\n,," + getLedgerReportName(ledgerReportOption, fromdate, toDate);
                string dirpath = Constants.ReportFolderPath.IRP.LegderDailyReport;
                
                // The file name carries the date and a 24-hour time with milliseconds
                // ("HHmmssfff"). Two runs at the same clock time in the morning and the afternoon
                // get different stamps.
                string filenameInput = dirpath + "IRP_DAILY_COUNTY_DETAIL_LEDGER" + System.DateTime.Now.ToString("yyyyMMdd") + "_" + System.DateTime.Now.ToString("HHmmssfff");
                // The user id falls back to an empty string when the session has none.
                fileName = appUtil.getReportFileName(filenameInput, Constants.CredentialFileSuffix.CSV, ((BaseSessionContext)context).UserId == null ? "" : ((BaseSessionContext)context).UserId);
                //Create a directory if it does not exist
                if (!Directory.Exists(dirpath))
                {
                    Directory.CreateDirectory(dirpath);
                }
                // The second header holds an upper-cased resource label and the run date, which is
                // today's date rather than the report range.
                String strHeader2 = ",," + AppResources.lblsynevel.ToUpper() + ",,,,,Run Date : " + StringUtil.DateToString(System.DateTime.Today);
                //while generating CSV file for county detail ledger report calling generic csv method
                generateCSVFile(dataTables, fileName, strHeader2, sequenceNamesForCountyTotals.ToArray(), false, null, strHeader1, true);

            }
            catch (Exception ex)
            {
                // The fatal log gets the exception's full text, stack trace included, and the
                // rethrown exception keeps the original as its inner exception, with the method
                // name prefixed to its message.
                logger.fatal("Exception in GenerateReport.generateCountyDetailReportCSV():" + ex);
                throw new Exception("Exception in GenerateReport.generateCountyDetailReportCSV():" + ex.Message, ex);
            }
            logger.debug("Exiting GenerateReport.generateCountyDetailReportCSV()");
            // Reached only on success; the value is the one returned by getReportFileName, not
            // filenameInput.
            return fileName;
        }
    }
}
