/*
 * Builds the billing section of a supplement inquiry view from the fleet, supplement, invoice and
 * fee records that match the keys already in the model. Supplements in states I, P, C or R get a
 * computed breakdown: jurisdiction fees and credits are gathered from vehicle, base-vehicle,
 * credit and invoice queries, and each stored supplement fee is sorted into a typed total. Fixed
 * fee rows come first, then rows for code-table service fee types, and then stored fee amounts are
 * laid over the rows whose codes match. That order matters, because a code-table row is skipped
 * when its code is already present. Other states get the same row layout with zero amounts, plus
 * the same overlay of stored fees.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Models.Billing;
using Utility.Core.Models.Supplement;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;

namespace IRPMvc.Core.Controllers {
   public partial class SupplementController : BaseController {

      /// <summary>
      /// Fills and returns the same model instance it receives. The key properties are converted
      /// with Convert, so text that is not numeric or does not fit the target type throws before
      /// any query runs. For example, a supplement number above 32767 overflows Int16. The
      /// supplement and fleet records are used without null checks, so both lookups must find a
      /// record for these keys.
      /// </summary>
      private SupplementInquiryViewVM FillMainPanel(SupplementInquiryViewVM model) {
         // Assigned in both state branches, from the error-correction fee service or the payment
         // service. It is never left null before it is turned into a list.
         SuppFeeDto[] suppFees = null;
         int accountNo = Convert.ToInt32(model.AccountNO);
         short fleetNo = Convert.ToInt16(model.FleetNo);
         short expiryMonth = Convert.ToInt16(model.FleetExpiryMonth);
         short expiryYear = Convert.ToInt16(model.FleetExpiryYear);
         short supplementNo = Convert.ToInt16(model.SupplementNo);
         // The same five converted keys are passed to most of the lookups below. Some later calls
         // use the supplement's own key fields instead, and the scheduled-fee split uses the web
         // context's keys.
         SupplementDto supplement = _iSupplementQueryService.getSupplement(accountNo, fleetNo, expiryYear, expiryMonth, supplementNo);
         FleetDto fleet = _iFleetQueryService.getFleet(accountNo, fleetNo, expiryYear, expiryMonth);
         // The month is zero-padded to two digits and the year is added unpadded. A month of 3
         // therefore gives "03/" followed by the year.
         model.FleetExpiryMonthYear = expiryMonth.ToString("00") + "/" + expiryYear.ToString();
         model.InvoiceDate = StringUtil.DateToString(supplement.getInvoiceD());
         model.DbaName = fleet.DBA;
         // Intrastate fleets resolve their fleet type through the FLTTYPEI code table and all
         // other fleets through FLTTYPE. Both lookups use the user's language preference and the
         // hyphenated description format.
         if (StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)) {
            model.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPEI", fleet.FltType, webContext.UserLanguagePref);
         } else {
            model.CMVFleetType = _iCodeTableQueryService.getCodeTableDescWithHyphen("FLTTYPE", fleet.FltType, webContext.UserLanguagePref);
         }
         // Supplement types EOD, EOU and AUD count as error corrections. For these, the fee
         // records and the county and permit credits are read from correction tables instead of
         // the regular ones, except where state P or C routes them back to the regular path.
         bool isErrorCorrection = StringUtil.equalsIgnoreCaseOr(supplement.SuppTypeInd, new string[] { "EOD", "EOU", "AUD" });

         // Only states I, P, C and R reach the computed breakdown. Every other state goes to the
         // final else branch, which builds the same rows with zero amounts and does not read the
         // invoice.
         if (StringUtil.equalsIgnoreCaseOr(supplement.getSuppStateInd(), new string[] { "I", "P", "C", "R" })) {
            // Every accumulator starts at zero. Many of them change only in particular branches,
            // so any total left untouched is displayed as 0.00.
            decimal baseJurisFee = 0.00m;
            decimal baseJurisCredit = 0.00m;
            decimal foreignJurFees = 0.00m;
            decimal foreignJurCreditApplied = 0.00m;
            decimal usJurisdictionFee = 0.00m;
            decimal usCreditApplied = 0.00m;
            decimal foreignJurisdictionFeeCad = 0.00m;
            decimal cadCreditApplied = 0.00m;
            decimal netUsFee = 0.00m;
            decimal netUsCredit = 0.00m;
            decimal escrowAvailable = 0.00m;
            decimal plateFees = 0.0m;
            decimal replacePermitFee = 0.0m;
            decimal replaceValidationStickerFee = 0.0m;
            decimal replacePlateFee = 0.0m;
            decimal nsfFees = 0.0m;
            decimal hstFee = 0.0m;
            decimal rstFee = 0.0m;
            decimal denialFees = 0.0m;
            decimal stickerFee = 0.0m;
            decimal specialPermitFee = 0.0m;
            decimal temporaryAuthorityFee = 0.0m;
            decimal nsfFeesUsd = 0.00m;
            decimal usFee = 0.00m;
            decimal usCredit = 0.00m;
            decimal cadFee = 0.00m;
            decimal cadCredit = 0.00m;
            decimal countyCredit = 0.00m;
            decimal permitCredit = 0.00m;
            decimal countyStateCredit = 0.00m;
            decimal cabCardFee = 0.00m;
            decimal invoiceAdjUsd = 0.00m;
            decimal creditApplied = 0.00m;
            decimal adminFees = 0.00m;
            decimal registrationFee = 0.00m;
            decimal originalInvoiceUsd = 0.00m;
            decimal invoiceDueUsd = 0.00m;
            decimal mailingFee = 0.00m;
            decimal adjustMailingFee = 0.00m;
            decimal insuranceFee = 0.00m;
            decimal litterFee = 0.00m;
            decimal projectChoiceFee = 0.00m;
            decimal transferFee = 0.00m;
            decimal inspectionFee = 0.00m;
            decimal reInspectionFee = 0.00m;
            decimal lateInspectionFee = 0.00m;
            decimal foreignJurCreditCad = 0.0m;
            decimal originalInvoiceCad = 0.0m;
            decimal invoiceDueCad = 0.0m;
            decimal invoiceAdjCad = 0.0m;
            decimal lateRenewalPenalty = 0.00m;
            decimal auditAdjustmentFee = 0.00m;
            decimal transferPlateFee = 0m;
            // Both row lists are replaced, not appended to, so rows from an earlier fill of the
            // same model do not carry over.
            model.FeeDetailRowsForForeignCurrency = new List<BillingVM.FeeDetailRow>();
            model.FeeDetailRows = new List<BillingVM.FeeDetailRow>();
            // Combined with the DisplayDeleteVehicleCredit setting, this flag becomes the final
            // argument of the vehicle fee lookup below.
            bool isAxVinConverted = _iSupplementQueryService.isAXVinConvertedData(accountNo, fleetNo, expiryYear, expiryMonth, supplementNo);
            // The invoice may be null. Its amounts are copied only when it exists, and otherwise
            // the invoice totals stay at zero.
            EntInvoiceDto invoice = _iEntInvoiceQueryService.fetchInvDtls(supplement.getInvoiceNbrInd());
            // The vehicle fee lookup is skipped only when the fleet is intrastate and the base
            // jurisdiction is "ID". Otherwise it fills the base, CAD and US fee and credit
            // accumulators through ref parameters, and those values feed the net calculations
            // below.
            if (!StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE) || !StringUtil.equalsIgnoreCase("ID", Constants.UtilSettings.BaseJuris)) {
               _iVehicleQueryService.getVehiclesFees(accountNo, fleetNo, expiryYear, expiryMonth, supplementNo, Constants.UtilSettings.BaseJuris, ref baseJurisFee, ref baseJurisCredit, ref cadFee, ref cadCredit, ref usFee, ref usCredit, isAxVinConverted || Constants.DisplayDeleteVehicleCredit);
            }
            // The count of this list is read without a null check in the next blocks and in the
            // installment sum, so the query must return a list, even an empty one.
            List<BaseVehFeesDto> baseVehFees = _iVehicleQueryService.getBaseVehFeesDtos(accountNo, fleetNo, expiryYear, expiryMonth, supplementNo);
            // Error-correction supplements outside states P and C take their base and US fees and
            // credits from the correction fee query. Because the accumulators are passed by ref,
            // that query sees the values filled by the regular lookup above.
            if (isErrorCorrection && !StringUtil.equalsIgnoreCaseOr(supplement.SuppStateInd, new string[] { "P", "C" })) {
               List<CorrectionBaseVehFeesDto> correctionBaseVehFees = _iErrorCorrectionPaymentQueryService.getCorBaseVehFee(accountNo, fleetNo, expiryYear, expiryMonth, supplement.UId);
               _iVehicleQueryService.getVehicleFeesErrorCorrection(accountNo, fleetNo, expiryYear, expiryMonth, supplement.SuppNbr, Constants.UtilSettings.BaseJuris, ref baseJurisFee, ref baseJurisCredit, ref usFee, ref usCredit);
               if (correctionBaseVehFees.Count > 0 && !StringUtil.equalsIgnoreCaseOr(supplement.SuppStateInd, new string[] { "P", "C" })) {
                  // The net US figure is the US total less the base-jurisdiction share, computed
                  // separately for fees and credits. For example, a US fee of 500 and a base fee
                  // of 200 give 300. It is set only when correction base-vehicle rows exist.
                  netUsFee += usFee - baseJurisFee;
                  netUsCredit += usCredit - baseJurisCredit;
               }
            }
            // For intrastate fleets, the base and weight amounts of each base-vehicle row are
            // added to the base-jurisdiction totals. Two rows with base 100 plus weight 50 and
            // base 80 plus weight 20 add 250 to the fee.
            if (baseVehFees.Count > 0) {
               if (StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)) {
                  baseJurisFee += baseVehFees.Sum(a => a.BaseM + a.WeightFeeM);
                  baseJurisCredit += baseVehFees.Sum(a => a.BaseCreditM + a.WeightCreditM);
               }
            }
            // Regular supplements, and corrections already in state P or C, copy the US and CAD
            // totals into the display accumulators. Non-intrastate fleets then derive the net US
            // amounts from those totals.
            if (!isErrorCorrection || StringUtil.equalsIgnoreCaseOr(supplement.SuppStateInd, new string[] { "P", "C" })) {
               usJurisdictionFee += usFee;
               usCreditApplied += usCredit;
               foreignJurisdictionFeeCad += cadFee;
               cadCreditApplied += cadCredit;
               if (!StringUtil.equalsIgnoreCase(fleet.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE)) {
                  // In a Canadian jurisdiction the base fee is taken out of the CAD foreign fee
                  // itself, and the net credit keeps the full base credit. Elsewhere both fee and
                  // credit subtract the base amounts. With US 300, CAD 100 and base 150, the net
                  // fee is 250 in both cases, while the CAD display value becomes -50 only in the
                  // Canadian case.
                  if (Constants.IsCanadianJurisdiction) {
                     foreignJurisdictionFeeCad -= baseJurisFee;
                     netUsFee = usJurisdictionFee + foreignJurisdictionFeeCad;
                     netUsCredit = usCreditApplied + cadCreditApplied;
                  } else {
                     netUsFee = usJurisdictionFee + foreignJurisdictionFeeCad - baseJurisFee;
                     netUsCredit = usCreditApplied + cadCreditApplied - baseJurisCredit;
                  }
               }
            }
            // This starts the Credit Applied display value with the base and weight credits of the
            // base-vehicle rows. The old supplement's GVW credits and the county-state credit are
            // added to it later.
            if (baseVehFees != null && baseVehFees.Count > 0) {
               creditApplied += baseVehFees.Sum(a => a.BaseCreditM + a.WeightCreditM);
            }
            // For DEV supplements, when deleted-vehicle credits are not displayed, the base credit
            // is cleared. The same check runs again after consumed credits are added, so those
            // credits cannot bring it back.
            if (supplement.getSuppTypeInd() == "DEV" && !Constants.DisplayDeleteVehicleCredit) {
               baseJurisCredit = 0.00m;
            }
            // These vehicle records are also passed to the quarterly installment calculation. The
            // county credit summed from them here is recomputed after the correction branch below.
            VehicleSupplementDto[] vehicleSupplements = _iVehicleQueryService.fetchVehicleSuppDetails(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm, supplement.SuppNbr);
            if (vehicleSupplements != null) {
               foreach (VehicleSupplementDto vehicleSupplement in vehicleSupplements) {
                  countyCredit += vehicleSupplement.CountyCreditConsumedAmt;
               }
            }
            // Like the vehicle records, the permit credit list is kept for the installment
            // calculation. Its sum is replaced by correction permit credits when the supplement is
            // an error correction and such credits exist.
            List<VehiclePermitCreditDto> permitCredits = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm, supplement.SuppNbr, 0);
            if (permitCredits != null) {
               foreach (VehiclePermitCreditDto vehiclePermitCredit in permitCredits) {
                  permitCredit += vehiclePermitCredit.ActualCreditPermitAmount;
               }
            }
            // Only audit supplements total the fee-due amounts of their audit adjustments. The
            // returned list is iterated without a null check.
            if (StringUtil.equalsIgnoreCase(supplement.SuppTypeInd, "AUD")) {
               List<McsIrAuditFeeAdjustmentDto> auditFeeAdjustments = _iAuditFeeAdjustmentQueryService.getAuditFeeAdjustmentDtos(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm, supplement.SuppNbr);
               foreach (McsIrAuditFeeAdjustmentDto auditFeeAdjustment in auditFeeAdjustments) {
                  auditAdjustmentFee += auditFeeAdjustment.FeeDueM;
               }
            }
            if (isErrorCorrection) {
               // Correction fee records are cast to SuppFeeDto so that both sources share one list
               // type for the bucketing and overlay loops.
               suppFees = _iVehicleErrorCorrectionQueryService.getSuppFeeFor(accountNo, fleetNo, expiryYear, expiryMonth, supplementNo, supplement.UId).Select(a => (SuppFeeDto)a).ToArray();
            } else {
               suppFees = _iPaymentQueryService.getSuppFeeFor(accountNo, fleetNo, expiryYear, expiryMonth, supplementNo);
            }
            decimal consumedCredit = 0.0m;
            // The three credit lookups differ only in credit type: GVW, county and county-state.
            // Each one filters on consumed status, this supplement's number and its invoice
            // number. The trailing -1, -1, 0, 0 arguments are passed as they are.
            List<McsIrVehCreditDto> gvwCredits = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplement.AccountNbr, Constants.CREDIT.GVW_CREDIT, supplement.FltExpCcYy, supplement.FltExpMm, supplement.FltNbr, Constants.paymentStatusInd.Consumed, (int)supplement.SuppNbr, supplement.InvoiceNbrInd, -1, -1, 0, 0);
            List<McsIrVehCreditDto> countyCredits = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplement.AccountNbr, Constants.CREDIT.CNTY_CREDIT, supplement.FltExpCcYy, supplement.FltExpMm, supplement.FltNbr, Constants.paymentStatusInd.Consumed, (int)supplement.SuppNbr, supplement.InvoiceNbrInd, -1, -1, 0, 0);
            List<McsIrVehCreditDto> countyStateCredits = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplement.AccountNbr, Constants.CREDIT.CNTY_STATE_CREDIT, supplement.FltExpCcYy, supplement.FltExpMm, supplement.FltNbr, Constants.paymentStatusInd.Consumed, (int)supplement.SuppNbr, supplement.InvoiceNbrInd, -1, -1, 0, 0);
            // The first sum assigns and the next two add, so the consumed credit is the total of
            // all three lists. With 40, 10 and 5 it is 55, and that amount is added to the
            // base-jurisdiction credit.
            if (gvwCredits.Count > 0) consumedCredit = gvwCredits.Sum(m => m.ConCrdtM);
            if (countyCredits.Count > 0) consumedCredit += countyCredits.Sum(m => m.ConCrdtM);
            if (countyStateCredits.Count > 0) consumedCredit += countyStateCredits.Sum(m => m.ConCrdtM);
            baseJurisCredit += consumedCredit;
            if (supplement.getSuppTypeInd() == "DEV" && !Constants.DisplayDeleteVehicleCredit) {
               baseJurisCredit = 0.00m;
            }
            // Corrections take their county, county-state and permit credits from the correction
            // vehicle and permit records, found through the correction supplement's number. Each
            // value is replaced only when its list is non-empty, so otherwise the totals from the
            // regular records remain.
            if (isErrorCorrection) {
               CorrectionSupplementDto correctionSupplement = _iErrorCorrectionSupplementQueryService.fetchErrorCorrectionSearchSupplementFor(supplement.getAccountNbr(), supplement.getFltNbr(), supplement.getFltExpCcYy(), supplement.getFltExpMm(), supplement.getUId());
               CorrectionVehicleSupplementDto[] correctionVehicles = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(supplement.getAccountNbr(), supplement.getFltNbr(), supplement.getFltExpCcYy(), supplement.getFltExpMm(), ((SupplementDto)correctionSupplement).SuppNbr, supplement.getUId());
               if (correctionVehicles.Length != 0) {
                  countyCredit = correctionVehicles.Select(a => ((VehicleSupplementDto)a).CountyCreditConsumedAmt).Sum();
                  countyStateCredit = correctionVehicles.Sum(a => ((VehicleSupplementDto)a).CntyStateCreditConAmt);
               }
               List<CorrectionVehiclePermitCreditDto> correctionPermitCredits = _iErrorCorrectionVehiclePermitCreditQueryService.fetchCorrctionCorrectionVehiclePermitCreditDtoList(supplement.getAccountNbr(), supplement.getFltNbr(), supplement.getFltExpCcYy(), supplement.getFltExpMm(), ((SupplementDto)correctionSupplement).SuppNbr, 0, supplement.getUId());
               if (correctionPermitCredits.Count > 0) {
                  permitCredit = correctionPermitCredits.Sum(a => ((VehiclePermitCreditDto)a).ActualCreditPermitAmount);
               }
            } else {
               // The county-state credit is set only here or in the correction branch. If neither
               // source has records it stays at zero in the Credit Applied total.
               if (vehicleSupplements != null) {
                  countyCredit = vehicleSupplements.Select(a => a.CountyCreditConsumedAmt).Sum();
                  countyStateCredit = vehicleSupplements.Sum(a => a.CntyStateCreditConAmt);
               }
               if (permitCredits != null) {
                  permitCredit = permitCredits.Sum(a => a.ActualCreditPermitAmount);
               }
            }
            model.RegistrationFee = StringUtil.amtToString(registrationFee, true);
            // Zero amounts go straight to 0.00, and others are rounded to two places. Math.Round
            // without a mode rounds halves to even, so 12.345 gives 12.34 and 12.355 gives 12.36.
            model.CountyCredit = StringUtil.amtToString(countyCredit.Equals(decimal.Zero) ? 0.00m : Math.Round(countyCredit, 2), true);
            model.PermitCredit = StringUtil.amtToString(permitCredit.Equals(decimal.Zero) ? 0.00m : Math.Round(permitCredit, 2), true);
            model.ForeignJurFees = StringUtil.amtToString(foreignJurFees.Equals(decimal.Zero) ? 0.00m : Math.Round(foreignJurFees, 2), true);
            model.ForeignJurFeesCAD = StringUtil.amtToString(foreignJurisdictionFeeCad.Equals(decimal.Zero) ? 0.0m : Math.Round(foreignJurisdictionFeeCad, 2), true);
            model.ForeignJurCreditApplied = StringUtil.amtToString(foreignJurCreditApplied.Equals(decimal.Zero) ? 0.00m : Math.Round(foreignJurCreditApplied, 2), true);
            model.ForeignJurCreditFeesCAD = StringUtil.amtToString(foreignJurCreditCad.Equals(decimal.Zero) ? 0.00m : Math.Round(foreignJurCreditCad, 2), true);
            // The consumed GVW credits recorded under the web context's old supplement number are
            // added to the credit total. The query filters and the invoice number stay the same as
            // above.
            List<McsIrVehCreditDto> oldGvwCredits = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplement.AccountNbr, Constants.CREDIT.GVW_CREDIT, supplement.FltExpCcYy, supplement.FltExpMm, supplement.FltNbr, Constants.paymentStatusInd.Consumed, (int)webContext.OldSupplementNbr, supplement.InvoiceNbrInd, -1, -1, 0, 0);
            if (oldGvwCredits.Count > 0) creditApplied += oldGvwCredits.Sum(m => m.ConCrdtM); else creditApplied += 0.00m;
            model.EscrowAvailable = StringUtil.amtToString(escrowAvailable.Equals(decimal.Zero) ? 0.00m : Math.Round(escrowAvailable, 2), true);
            // A renewal supplement whose state contains "P" shows its raw state code when the
            // user's role appears in the comma-separated AllowToCloseRenewal setting. Every other
            // supplement shows the hyphenated SUPPSTS description in the user's language.
            if (StringUtil.equalsIgnoreCaseOr(model.SuppDesc, new string[] { "RENEWAL", "RENEW FLEET" }) && StringUtil.containsIgnoreCase(supplement.getSuppStateInd(), "P") && Constants.UtilSettings.AllowToCloseRenewal.Split(",", StringSplitOptions.None).Contains(webContext.Role)) {
               model.SuppStatus = supplement.getSuppStateInd();
            } else {
               model.SuppStatus = _iCodeTableQueryService.getCodeTableDescWithHyphen("SUPPSTS", supplement.getSuppStateInd(), webContext.UserLanguagePref);
            }
            // Credit Applied combines the base and weight credits, the old supplement's GVW
            // credits and the county-state credit.
            model.CreditApplied = StringUtil.amtToString(creditApplied + countyStateCredit, true);
            if (invoice != null) {
               invoiceDueUsd = invoice.InvoiceAmtDueUsd;
               invoiceDueCad = invoice.InvoiceAmtDueCad;
               originalInvoiceUsd = Convert.ToDecimal(invoice.OriginalInvoiceAmtUsd);
               // The adjustment amounts are formatted with "0.00" and parsed back, which rounds
               // them to two places. Both steps use the current culture.
               invoiceAdjUsd = Convert.ToDecimal(invoice.InvoiceAdjAmtUsd.ToString("0.00"));
               originalInvoiceCad = Convert.ToDecimal(invoice.OriginalInvoiceAmtCad);
               invoiceAdjCad = Convert.ToDecimal(invoice.InvoiceAdjAmtCad.ToString("0.00"));
            }
            // Canadian jurisdictions show Total Due CAD as the original CAD amount minus the CAD
            // adjustment, for example 1000 minus 25 gives 975, and take the manual adjustment from
            // CAD. Other jurisdictions take the manual adjustment from USD.
            if (Constants.IsCanadianJurisdiction) {
               model.TotalDueCAD = StringUtil.amtToString(originalInvoiceCad - invoiceAdjCad, true);
               model.ManualAdjBaseJur = StringUtil.amtToString(invoiceAdjCad, true);
            } else {
               model.ManualAdjBaseJur = StringUtil.amtToString(invoiceAdjUsd, true);
            }
            // The Net Amount Due and Total Due strings are always the USD figures in this branch.
            // The CAD net is exposed separately.
            model.NetAmountDue = StringUtil.amtToString(invoiceDueUsd, true);
            model.NetAmountDueCAD = StringUtil.amtToString(invoiceDueCad, true);
            model.TotalDue = StringUtil.amtToString(originalInvoiceUsd - invoiceAdjUsd, true);
            List<SuppFeeDto> suppFeeList = suppFees.ToList();
            // Each fee record is routed by its type code to one total and, for most types, one
            // waive flag. CAB, SPLPMT, TA and RST assign instead of adding, so the last such
            // record wins. Summed groups take their waive flag from the last record of the group.
            // Single-code checks other than ADM compare case-sensitively.
            foreach (SuppFeeDto suppFee in suppFees) {
               if (suppFee.getAdmFeeType() == "CAB") {
                  cabCardFee = suppFee.getAdmFeeM();
                  model.CabCardWaive = suppFee.WaiveFlag == "Y";
               } else if (StringUtil.equalsIgnoreCaseOr(suppFee.getAdmFeeType(), new string[] { "PLT", "DPL" })) {
                  plateFees += suppFee.getAdmFeeM();
                  model.PlateWaive = suppFee.WaiveFlag == "Y";
               } else if (StringUtil.equalsIgnoreCaseOr(suppFee.getAdmFeeType(), new string[] { "STKR", "DST" })) {
                  stickerFee += suppFee.getAdmFeeM();
                  model.StickerWaive = suppFee.WaiveFlag == "Y";
               } else if (suppFee.getAdmFeeType() == "SPLPMT") {
                  specialPermitFee = suppFee.getAdmFeeM();
                  model.SpecialPermitWaive = suppFee.WaiveFlag == "Y";
               } else if (suppFee.getAdmFeeType() == "TA") {
                  temporaryAuthorityFee = suppFee.getAdmFeeM();
                  model.TemporaryAuthorityWaive = suppFee.WaiveFlag == "Y";
               } else if (StringUtil.equalsIgnoreCase(suppFee.getAdmFeeType(), "ADM")) {
                  adminFees += suppFee.getAdmFeeM();
                  model.AdminFeeWaive = suppFee.WaiveFlag == "Y";
               } else if (suppFee.getAdmFeeType() == "SHP") {
                  mailingFee += suppFee.getAdmFeeM();
                  // A mailing fee that is not waived adds the negated difference between its
                  // original and current amounts to the adjustment. An original of 10 and a
                  // current amount of 6 add -4.
                  if (StringUtil.equalsIgnoreCase(suppFee.WaiveFlag, "Y")) {
                     model.MailingFeeWaive = true;
                  } else {
                     model.MailingFeeWaive = false;
                     adjustMailingFee += (suppFee.OriFeeM - suppFee.AdmFeeM) * decimal.MinusOne;
                  }
               } else if (suppFee.getAdmFeeType() == "LTTR") {
                  litterFee += suppFee.getAdmFeeM();
                  model.LitterFeeWaive = suppFee.WaiveFlag == "Y";
               } else if (suppFee.getAdmFeeType() == "INS") {
                  insuranceFee += suppFee.getAdmFeeM();
                  model.InsuranceFeeWaive = suppFee.WaiveFlag == "Y";
               } else if (suppFee.getAdmFeeType() == "PC") {
                  projectChoiceFee += suppFee.getAdmFeeM();
                  model.ProjectChoiceWaive = suppFee.WaiveFlag == "Y";
               } else if (suppFee.getAdmFeeType() == "TRF") {
                  transferFee += suppFee.getAdmFeeM();
                  model.TransferPlateWaive = suppFee.WaiveFlag == "Y";
               } else if (suppFee.getAdmFeeType() == "INSP") {
                  inspectionFee += suppFee.getAdmFeeM();
                  model.InspectionFeeWaive = suppFee.WaiveFlag == "Y";
               } else if (suppFee.getAdmFeeType() == "RINS") {
                  reInspectionFee += suppFee.getAdmFeeM();
                  model.ReInspectionFeeWaive = suppFee.WaiveFlag == "Y";
               } else if (suppFee.getAdmFeeType() == "LINS") {
                  lateInspectionFee += suppFee.getAdmFeeM();
                  model.LateInspectionFeeWaive = suppFee.WaiveFlag == "Y";
               } else if (suppFee.getAdmFeeType() == "RPT") {
                  replacePermitFee += suppFee.getAdmFeeM();
                  model.ReplacePermitFeeOverride = suppFee.WaiveFlag == "Y";
               } else if (suppFee.getAdmFeeType() == "RVT") {
                  replaceValidationStickerFee += suppFee.getAdmFeeM();
                  model.ReplaceValidationStickerFeeOverride = suppFee.WaiveFlag == "Y";
               } else if (StringUtil.equalsIgnoreCaseOr(suppFee.getAdmFeeType(), new string[] { "RTG", "RTN" })) {
                  replacePlateFee += suppFee.getAdmFeeM();
                  model.ReplacePlateFeeOverride = suppFee.WaiveFlag == "Y";
               } else if (StringUtil.equalsIgnoreCaseOr(suppFee.getAdmFeeType(), new string[] { "NSF", "NSA", "NSC", "NSP" })) {
                  nsfFees += suppFee.getAdmFeeM();
               } else if (StringUtil.equalsIgnoreCaseOr(suppFee.getAdmFeeType(), new string[] { "01H", "08H" })) {
                  hstFee += suppFee.getAdmFeeM();
               } else if (suppFee.getAdmFeeType() == "RST") {
                  rstFee = suppFee.getAdmFeeM();
               } else if (StringUtil.equalsIgnoreCaseOr(suppFee.getAdmFeeType(), new string[] { "DEN", "DFC", "TLL" })) {
                  denialFees += suppFee.getAdmFeeM();
                  model.DenialFeeOverride = suppFee.WaiveFlag == "Y";
               }
            }
            // When the base-vehicle fee setting is on, the billing service adjusts the
            // base-jurisdiction fee and credit by ref from the base-vehicle rows. This call uses
            // the web context's keys, not the model's converted keys.
            if (Constants.isBaseVehFeeExists) {
               _iBillingQueryService.getSplitedScheduledFees(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr, baseVehFees, ref baseJurisFee, ref baseJurisCredit);
            }
            McsIrSupFeeUsdDto[] usdFees = _iBillingQueryService.getSuppFeeUSDFor(accountNo, fleetNo, expiryYear, expiryMonth, supplementNo);
            // Only the first USD fee record is read, and its amount becomes the NSF amount for the
            // foreign-currency list.
            if (usdFees.Length != 0) {
               nsfFeesUsd = usdFees[0].AdmFeeM;
            }
            // The fixed rows are added first so that their codes block code-table rows with the
            // same code in the loop below. Their codes also drive both overlay passes. The waive
            // argument comes from the flags set during bucketing.
            model.FeeDetailRows.Add(addToFeeList("JRB", AppResources.lblBaseJurisdictionFee, baseJurisFee.Equals(decimal.Zero) ? 0.00m : Math.Round(baseJurisFee, 2), false, true, baseJurisFee != decimal.Zero, false));
            model.FeeDetailRows.Add(addToFeeList("JRFCAD", AppResources.lblForeignJurisdictionFeeCA, foreignJurisdictionFeeCad, false, true, false, false));
            // The credit row shows the base jurisdiction credit, including consumed credits.
            model.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblCreditAppliedFees, baseJurisCredit.Equals(decimal.Zero) ? 0.00m : Math.Round(baseJurisCredit, 2), false, true, baseJurisCredit != decimal.Zero, false));
            model.FeeDetailRows.Add(addToFeeList("PLT", AppResources.lblPlateTransferFee, plateFees, model.PlateWaive, true, plateFees != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("RPT", AppResources.lblReplecePermit, replacePermitFee, model.ReplacePermitFeeOverride, true, replacePermitFee != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("RVT", AppResources.lblReplaceValidationSticker, replaceValidationStickerFee, model.ReplaceValidationStickerFeeOverride, true, replaceValidationStickerFee != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("CAB", AppResources.lblReplaceCabCard, cabCardFee, model.CabCardWaive, true, cabCardFee != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("RTG", AppResources.lblReplacePlateFee, replacePlateFee, model.ReplacePlateFeeOverride, true, replacePlateFee != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("ADM", AppResources.lblAdminFees, adminFees, model.AdminFeeWaive, true, adminFees != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("01H", AppResources.lblHST, hstFee, false, true, hstFee != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("RST", AppResources.lblRST, rstFee, false, true, rstFee != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("DEN", AppResources.lblDenialFees, denialFees, model.DenialFeeOverride, true, denialFees != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("NSF", AppResources.lblNSFFees, nsfFees, false, true, nsfFees != decimal.Zero, true));
            // The foreign-currency list holds the US fee and credit, the USD NSF amount and the
            // USD rounding adjustment. It receives its own totals rows later.
            model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRF", AppResources.lblUSJurisdictionFee, usJurisdictionFee, false, true, false, false));
            model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRFC", AppResources.lblCreditAppliedFees, usCreditApplied, false, true, false, false));
            model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NSF", AppResources.lblNSFFees, nsfFeesUsd, false, true, nsfFees != decimal.Zero, true));
            model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("US Rounding Adj Fees", AppResources.lblInvoiceAdjAmtUsd, invoiceAdjUsd, false, true, invoiceAdjUsd != decimal.Zero, true));
            // Service fee types are narrowed by application type: fleets whose type is not "C"
            // keep types containing "I", and "C" fleets keep types containing "C". Each branch
            // then drops its own list of codes and sorts by the fee GL code.
            List<CdSrvcFeeTypeDto> feeTypes = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList();
            if (!StringUtil.equalsIgnoreCase(fleet.CMVFleetType, "C")) {
               feeTypes = feeTypes.Where(a => StringUtil.contains(a.ApplicationType, "I")).OrderBy(a => a.FeeGlCd).ToList();
               // For an "ID" base jurisdiction this exclusion list adds the base, sticker, decal
               // and plate codes and AUD_REG. AUD_REG is added back as its own row for audit
               // supplements.
               if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID")) {
                  feeTypes = feeTypes.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[] { "BF1", "BF2", "STKR", "DST", "DPL", "PLT", "AUD_REG" })).OrderBy(a => a.FeeGlCd).ToList();
               }
            } else {
               feeTypes = feeTypes.Where(a => StringUtil.contains(a.ApplicationType, "C")).OrderBy(a => a.FeeGlCd).ToList();
               feeTypes = feeTypes.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[] { "FF1", "FF2", "PC_REG_1", "PC_REG_2", "STKR", "DST", "DPL", "PLT", "NSF_BANK", "AUD_REG", "TRLPTF", "TRLRTF1", "TRLRTF2", "TRLATF", "TRLLTF", "RINST", "AUDRINST", "INSPNLTY1I", "INSPNLTY2I" })).OrderBy(a => a.FeeGlCd).ToList();
            }
            if (feeTypes != null) {
               // Converted rows whose code is already present are skipped, so the fixed rows take
               // priority. Miscellaneous fee types are dropped only when the IRP function is DEV.
               // Every other type is re-added with no waiver and is shown when its amount is
               // non-zero.
               List<BillingVM.FeeDetailRow> feeTypeRows = _iBillingQueryService.convertToFeeDetails(feeTypes).ToVMs();
               foreach (BillingVM.FeeDetailRow feeDetailRow in feeTypeRows) {
                  if (model.FeeDetailRows.Any(x => x.FeeCode == feeDetailRow.FeeCode)) {
                     continue;
                  }
                  feeDetailRow.isWaivable = true;
                  bool isMiscellaneousFee = StringUtil.equalsIgnoreCaseOr(feeDetailRow.FeeCode, Constants.MiscellaneousfeeType.ToArray());
                  if ((isMiscellaneousFee && !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "DEV" })) || !isMiscellaneousFee) {
                     model.FeeDetailRows.Add(addToFeeList(feeDetailRow.FeeCode, feeDetailRow.FeeDescription, feeDetailRow.FeeAmount, false, true, feeDetailRow.FeeAmount != decimal.Zero, true));
                  }
               }
            }
            // Overlay pass: every row whose code exactly matches a stored fee type takes its
            // amount, waive flag and display flag from the first matching record. An LRP row takes
            // the late renewal penalty instead of the stored amount.
            if (suppFeeList != null) {
               foreach (BillingVM.FeeDetailRow feeDetailRow in model.FeeDetailRows) {
                  if (suppFeeList.Any(x => x.AdmFeeType == feeDetailRow.FeeCode)) {
                     SuppFeeDto matchingFee = suppFeeList.FirstOrDefault(x => x.AdmFeeType == feeDetailRow.FeeCode);
                     feeDetailRow.FeeAmount = matchingFee.AdmFeeType == "LRP" ? lateRenewalPenalty : matchingFee.AdmFeeM;
                     feeDetailRow.WaiveF = matchingFee.WaiveFlag == "Y";
                     feeDetailRow.DisplayInFooter = matchingFee.AdmFeeM != decimal.Zero;
                     // The PLT row adds the first DPL amount and takes DPL's waive and display
                     // flags, so a PLT of 20 with a DPL of 5 shows 25. The STKR row does the same
                     // with DST.
                     if (feeDetailRow.FeeCode == "PLT" && suppFeeList.Any(x => x.AdmFeeType == "DPL")) {
                        SuppFeeDto duplicatePlateFee = suppFeeList.FirstOrDefault(x => x.AdmFeeType == "DPL");
                        feeDetailRow.FeeAmount += duplicatePlateFee.AdmFeeM;
                        feeDetailRow.WaiveF = duplicatePlateFee.WaiveFlag == "Y";
                        feeDetailRow.DisplayInFooter = duplicatePlateFee.AdmFeeM != decimal.Zero;
                     }
                     if (feeDetailRow.FeeCode == "STKR" && suppFeeList.Any(x => x.AdmFeeType == "DST")) {
                        SuppFeeDto duplicateStickerFee = suppFeeList.FirstOrDefault(x => x.AdmFeeType == "DST");
                        feeDetailRow.FeeAmount += duplicateStickerFee.AdmFeeM;
                        feeDetailRow.WaiveF = duplicateStickerFee.WaiveFlag == "Y";
                        feeDetailRow.DisplayInFooter = duplicateStickerFee.AdmFeeM != decimal.Zero;
                     }
                     // Only for an "MO" base jurisdiction, a waive flag other than "N" is copied
                     // into the row's selected waiver reason.
                     if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO")) {
                        if (!StringUtil.equalsIgnoreCase(matchingFee.WaiveFlag, "N")) {
                           feeDetailRow.WaiverReasonsSelect = matchingFee.WaiveFlag;
                        }
                     }
                  }
               }
            }
            // With no LPP record and a positive late renewal penalty, the LRP row is set to that
            // penalty with no waiver. The row is looked up with FirstOrDefault and used without a
            // null check.
            if (!suppFeeList.Any(a => a.AdmFeeType.Equals("LPP")) && lateRenewalPenalty > decimal.Zero) {
               BillingVM.FeeDetailRow lateRenewalRow = model.FeeDetailRows.Where(a => a.FeeCode.Equals("LRP")).FirstOrDefault();
               lateRenewalRow.FeeAmount = lateRenewalPenalty;
               lateRenewalRow.WaiveF = false;
            }
            // Audit supplements get an AUD_REG row with the rounded base fee and a row with the
            // summed audit adjustments. Both are added after the first overlay pass.
            if (StringUtil.equalsIgnoreCase(supplement.SuppTypeInd, "AUD")) {
               model.FeeDetailRows.Add(addToFeeList("AUD_REG", AppResources.lblAuditIxtavanReg, Math.Round(baseJurisFee, 2), false, true, baseJurisFee != decimal.Zero, false));
            }
            if (StringUtil.equalsIgnoreCase(supplement.SuppTypeInd, "AUD")) {
               model.FeeDetailRows.Add(addToFeeList("AuditAdjustmentFee", AppResources.lblAuditAdjFee, auditAdjustmentFee, false, true, auditAdjustmentFee != decimal.Zero, false));
            }
            // The main list's totals use CAD amounts in a Canadian jurisdiction and USD otherwise.
            // The foreign-currency list's totals are always USD.
            model.FeeDetailRows.Add(addToFeeList("TotalDue", AppResources.lblTotalDueAmount, Constants.IsCanadianJurisdiction ? originalInvoiceCad - invoiceAdjCad : originalInvoiceUsd - invoiceAdjUsd, false, true, true, false));
            model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("TotalDue", AppResources.lblTotalDueAmount, originalInvoiceUsd - invoiceAdjUsd, false, true, true, false));
            model.FeeDetailRows.Add(addToFeeList("NetAmountDue", AppResources.lblNetDueAmount, Constants.IsCanadianJurisdiction ? invoiceDueCad : invoiceDueUsd, false, true, true, false));
            model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NetAmountDue", AppResources.lblNetDueAmount, invoiceDueUsd, false, true, true, false));
            // This second overlay pass also reaches the rows added after the first pass, such as
            // AUD_REG and the totals, whenever a stored fee carries the same code. For rows that
            // were already matched, it uses the stored amount for LRP as well and sets no waiver
            // reason.
            if (suppFeeList != null) {
               foreach (BillingVM.FeeDetailRow feeDetailRow in model.FeeDetailRows) {
                  if (suppFeeList.Any(x => x.AdmFeeType == feeDetailRow.FeeCode)) {
                     SuppFeeDto matchingFee = suppFeeList.FirstOrDefault(x => x.AdmFeeType == feeDetailRow.FeeCode);
                     feeDetailRow.FeeAmount = matchingFee.AdmFeeM;
                     feeDetailRow.WaiveF = matchingFee.WaiveFlag == "Y";
                     feeDetailRow.DisplayInFooter = matchingFee.AdmFeeM != decimal.Zero;
                     if (feeDetailRow.FeeCode == "PLT" && suppFeeList.Any(x => x.AdmFeeType == "DPL")) {
                        SuppFeeDto duplicatePlateFee = suppFeeList.FirstOrDefault(x => x.AdmFeeType == "DPL");
                        feeDetailRow.FeeAmount += duplicatePlateFee.AdmFeeM;
                        feeDetailRow.WaiveF = duplicatePlateFee.WaiveFlag == "Y";
                        feeDetailRow.DisplayInFooter = duplicatePlateFee.AdmFeeM != decimal.Zero;
                     }
                     if (feeDetailRow.FeeCode == "STKR" && suppFeeList.Any(x => x.AdmFeeType == "DST")) {
                        SuppFeeDto duplicateStickerFee = suppFeeList.FirstOrDefault(x => x.AdmFeeType == "DST");
                        feeDetailRow.FeeAmount += duplicateStickerFee.AdmFeeM;
                        feeDetailRow.WaiveF = duplicateStickerFee.WaiveFlag == "Y";
                        feeDetailRow.DisplayInFooter = duplicateStickerFee.AdmFeeM != decimal.Zero;
                     }
                  }
               }
            }
            bool isInstallmentPlan = false;
            // The installment plan requires both the global setting and a "Y" quarterly payment
            // flag on the supplement.
            if (Constants.IsInstallmentPlanAllowed && StringUtil.equalsIgnoreCase(supplement.QuatPaymF, "Y")) {
               isInstallmentPlan = true;
            }
            decimal installmentAmount = 0.00m;
            if (isInstallmentPlan) {
               decimal quarterAmount1 = 0.00m;
               decimal quarterAmount2 = 0.00m;
               decimal quarterAmount3 = 0.00m;
               decimal quarterAmount4 = 0.00m;
               decimal quarterRegFee = 0.00m;
               decimal quarterRegCredit = 0.00m;
               decimal quarterFee = 0.00m;
               decimal quarterCredit = 0.00m;
               decimal quarterAmount5 = 0.00m;
               decimal quarterAmount6 = 0.00m;
               decimal quarterAmount7 = 0.00m;
               decimal quarterAmount8 = 0.00m;
               // The quarterly calculation receives the records loaded above and fills twelve
               // amounts by ref. Quarter amount 1 and the quarter fee are added to the
               // registration fee, and quarter amounts 2 to 4 and the quarter credit are added to
               // the registration credit.
               VehicleFeeDto[] vehicleFees = _iVehicleQueryService.getVehiclesFees(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.FltExpMm, supplement.SuppNbr);
               _iBillingCommandService.CalculateRegandCreditForQuaterPayment(fleet, supplement, vehicleSupplements, baseVehFees, permitCredits, vehicleFees, ref quarterRegFee, ref quarterRegCredit, ref quarterFee, ref quarterCredit, ref quarterAmount1, ref quarterAmount2, ref quarterAmount3, ref quarterAmount4, ref quarterAmount5, ref quarterAmount6, ref quarterAmount7, ref quarterAmount8);
               quarterRegFee += quarterFee;
               quarterRegFee += quarterAmount1;
               quarterRegCredit += quarterCredit;
               quarterRegCredit += quarterAmount2;
               quarterRegCredit += quarterAmount3;
               quarterRegCredit += quarterAmount4;
               // The installment amount is the sum of five parts. The first is the stored fees,
               // excluding reinstatement and installment penalty types. The others are the USD
               // adjustment, the net base-vehicle weight fee, the net quarterly registration and
               // the net US amount. For example, 50 + 1 + 30 + 200 + 120 gives 401.
               installmentAmount += suppFeeList != null ? suppFeeList.Where(a => !StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, new string[] { "RINST", "AUDRINST", "INSPNLTY1", "INSPNLTY2", "INSPNLTY1I", "INSPNLTY2I" })).Sum(a => a.AdmFeeM) : 0.00m;
               installmentAmount += invoiceAdjUsd;
               installmentAmount += baseVehFees.Sum(a => a.WeightFeeM - a.WeightCreditM);
               installmentAmount += quarterRegFee - quarterRegCredit;
               installmentAmount += netUsFee - netUsCredit;
            }
            // These strings repeat the bucketed totals. Decal, TVC and Tag reuse the sticker,
            // temporary authority and replacement plate totals, and only admin, mailing and the
            // mailing adjustment are rounded.
            model.CabCardFee = StringUtil.amtToString(cabCardFee, true);
            model.PlateFees = StringUtil.amtToString(plateFees, true);
            model.StickerFee = StringUtil.amtToString(stickerFee, true);
            model.SpecialPermitFee = StringUtil.amtToString(specialPermitFee, true);
            model.TemporaryAuthorityFee = StringUtil.amtToString(temporaryAuthorityFee, true);
            model.AdminFees = StringUtil.amtToString(adminFees.Equals(decimal.Zero) ? 0.00m : Math.Round(adminFees, 2), true);
            model.MailingFee = StringUtil.amtToString(mailingFee.Equals(decimal.Zero) ? 0.00m : Math.Round(mailingFee, 2), true);
            model.AdjustMailingFee = StringUtil.amtToString(adjustMailingFee.Equals(decimal.Zero) ? 0.00m : Math.Round(adjustMailingFee, 2), true);
            model.InsuranceFee = StringUtil.amtToString(insuranceFee, true);
            model.LitterFee = StringUtil.amtToString(litterFee, true);
            model.ProjectChoiceFee = StringUtil.amtToString(projectChoiceFee, true);
            model.TransferFee = StringUtil.amtToString(transferFee, true);
            model.DecalFee = StringUtil.amtToString(stickerFee, true);
            model.TVCFee = StringUtil.amtToString(temporaryAuthorityFee, true);
            model.InspectionFee = StringUtil.amtToString(inspectionFee, true);
            model.ReInspectionFee = StringUtil.amtToString(reInspectionFee, true);
            model.LateInspectionFee = StringUtil.amtToString(lateInspectionFee, true);
            model.TransferPlateFee = StringUtil.amtToString(transferPlateFee, true);
            model.ReplacePermitFee = StringUtil.amtToString(replacePermitFee, true);
            model.ReplaceValidationStickerFee = StringUtil.amtToString(replaceValidationStickerFee, true);
            model.TagFee = StringUtil.amtToString(replacePlateFee, true);
            model.DenialFees = StringUtil.amtToString(denialFees, true);
            model.HST = StringUtil.amtToString(hstFee, true);
            model.NSFFees = StringUtil.amtToString(nsfFees, true);
            model.RST = StringUtil.amtToString(rstFee, true);
            // The first table holds one row per installment plan. When it has no rows the
            // installment panel is hidden.
            DataSet quarterData = _iSupplementQueryService.getDataForQuarterSuppInq(supplement.AccountNbr, supplement.FltNbr, supplement.FltExpCcYy, supplement.SuppNbr, string.Empty);
            if (quarterData != null && quarterData.Tables.Count > 0 && quarterData.Tables[0].Rows.Count > 0) {
               model.InstallmentGridRows = new List<SupplementInquiryViewVM.InstallmentGrid>();
               for (int rowIndex = 0; rowIndex < quarterData.Tables[0].Rows.Count; rowIndex++) {
                  DataRow dataRow = quarterData.Tables[0].Rows[rowIndex];
                  // The plan 1 row has its AMT_PAID replaced in memory with the computed
                  // installment amount before it is read. That amount is 0.00 when no installment
                  // plan applies.
                  if (dataRow["PLAN_NBR"].ToString() == "1") dataRow["AMT_PAID"] = installmentAmount;
                  SupplementInquiryViewVM.InstallmentGrid installment = new SupplementInquiryViewVM.InstallmentGrid();
                  installment.Quarter = dataRow["PLAN_NBR"].ToString();
                  // Date columns are parsed from text and then reformatted with the application's
                  // date format, so every date in the grid displays the same way.
                  installment.PaymentRecieptDate = StringUtil.ConvertToDateTime(dataRow["PAY_RECIEPT_DT"].ToString()).ToString(Constants.DateFormat);
                  installment.PaymentDate = StringUtil.ConvertToDateTime(dataRow["PAY_DATE"].ToString()).ToString(Constants.DateFormat);
                  installment.InvoiceNo = dataRow["INVOICE_NBR"].ToString();
                  installment.InvoiceDate = StringUtil.ConvertToDateTime(dataRow["INVOICE_DT"].ToString()).ToString(Constants.DateFormat);
                  installment.CartId = dataRow["CART_ID"].ToString();
                  installment.Amountpaid = StringUtil.ConvertToDecimal(dataRow["AMT_PAID"].ToString());
                  installment.QuaterRegestrationFee = StringUtil.ConvertToDecimal(dataRow["AMOUNT_DUE"].ToString());
                  // Each waiver column is shown as a hyphen, the localized waive label and the raw
                  // flag, but only when the flag is "Y". Otherwise the text is empty.
                  installment.WaiveF_ReinstatementFees = StringUtil.equalsIgnoreCase(dataRow["REINSTATEMENT_FEE_WAIVE_F"].ToString(), "Y") ? " - " + AppResources.lblWaive + " : " + dataRow["REINSTATEMENT_FEE_WAIVE_F"]?.ToString() : string.Empty;
                  installment.WaiveF_InstallmentPenalty_1 = StringUtil.equalsIgnoreCase(dataRow["PENALTY_ONE_FEE_WAIVE_F"].ToString(), "Y") ? " - " + AppResources.lblWaive + " : " + dataRow["PENALTY_ONE_FEE_WAIVE_F"]?.ToString() : string.Empty;
                  installment.WaiveF_InstallmentPenalty_2 = StringUtil.equalsIgnoreCase(dataRow["PENALTY_TWO_FEE_WAIVE_F"].ToString(), "Y") ? " - " + AppResources.lblWaive + " : " + dataRow["PENALTY_TWO_FEE_WAIVE_F"]?.ToString() : string.Empty;
                  installment.ReinstatementFees = StringUtil.ConvertToDecimal(dataRow["REINSTANTEMENT_FEE"].ToString());
                  installment.InstallmentPenalty_1 = StringUtil.ConvertToDecimal(dataRow["PENALTY_ONE_FEE"].ToString());
                  installment.InstallmentPenalty_2 = StringUtil.ConvertToDecimal(dataRow["PENALTY_TWO_FEE"].ToString());
                  model.InstallmentGridRows.Add(installment);
               }
               model.showInstallmentPanel = true;
            } else {
               model.showInstallmentPanel = false;
            }
         } else {
            // States outside I, P, C and R keep every amount at zero and read no invoice or
            // vehicle data. Only the stored fee records are loaded, for the overlay.
            decimal registrationFee = 0m;
            decimal creditApplied = 0.00m;
            decimal countyCredit = 0m;
            decimal foreignJurFees = 0m;
            decimal foreignJurCreditApplied = 0m;
            decimal baseJurisFee = 0.00m;
            decimal usJurisdictionFee = 0.00m;
            decimal foreignJurisdictionFeeCad = 0.00m;
            decimal adminFees = 0m;
            decimal cabCardFee = 0m;
            decimal powerUnitPlateFee = 0m;
            decimal transferPlateFee = 0m;
            decimal manualAdjBaseJur = 0m;
            decimal netAmountDue = 0m;
            decimal totalDue = 0m;
            decimal plateFees = 0.0m;
            decimal stickerFee = 0.0m;
            decimal lateRenewalPenalty = 0.00m;
            decimal specialPermitFee = 0.0m;
            decimal temporaryAuthorityFee = 0.0m;
            decimal insuranceFee = 0.0m;
            decimal litterFee = 0.0m;
            decimal projectChoiceFee = 0.00m;
            decimal transferFee = 0.00m;
            decimal foreignJurFeesCad = 0m;
            decimal foreignJurCreditCad = 0m;
            // The installment panel is never shown for these states.
            model.showInstallmentPanel = false;
            decimal invoiceAdjUsd = 0.00m;
            decimal originalInvoiceUsd = 0.00m;
            decimal invoiceDueUsd = 0.00m;
            decimal originalInvoiceCad = 0.0m;
            decimal invoiceDueCad = 0.0m;
            decimal invoiceAdjCad = 0.0m;
            decimal replacePermitFee = 0.0m;
            decimal replaceValidationStickerFee = 0.0m;
            decimal replacePlateFee = 0.0m;
            decimal nsfFees = 0.0m;
            decimal hstFee = 0.0m;
            decimal rstFee = 0.0m;
            decimal denialFees = 0.0m;
            decimal cabCardRowFee = 0.00m;
            decimal adminRowFee = 0.00m;
            decimal usCreditApplied = 0.00m;
            decimal nsfFeesUsd = 0.00m;
            model.FeeDetailRows = new List<BillingVM.FeeDetailRow>();
            model.FeeDetailRowsForForeignCurrency = new List<BillingVM.FeeDetailRow>();
            // The fee types are fetched before the fixed rows are added. They are filtered the
            // same way as in the computed branch, except for the "ID" exclusion list.
            List<CdSrvcFeeTypeDto> feeTypes = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList();
            if (isErrorCorrection) {
               suppFees = _iVehicleErrorCorrectionQueryService.getSuppFeeFor(accountNo, fleetNo, expiryYear, expiryMonth, supplementNo, supplement.UId).Select(a => (SuppFeeDto)a).ToArray();
            } else {
               suppFees = _iPaymentQueryService.getSuppFeeFor(accountNo, fleetNo, expiryYear, expiryMonth, supplementNo);
            }
            List<SuppFeeDto> suppFeeList = suppFees.ToList();
            model.FeeDetailRows.Add(addToFeeList("JRB", AppResources.lblBaseJurisdictionFee, baseJurisFee.Equals(decimal.Zero) ? 0.00m : Math.Round(baseJurisFee, 2), false, true, baseJurisFee != decimal.Zero, false));
            model.FeeDetailRows.Add(addToFeeList("JRFCAD", AppResources.lblForeignJurisdictionFeeCA, foreignJurisdictionFeeCad, false, true, false, false));
            model.FeeDetailRows.Add(addToFeeList("JRBC", AppResources.lblCreditAppliedFees, creditApplied.Equals(decimal.Zero) ? 0.00m : Math.Round(creditApplied, 2), false, true, creditApplied != decimal.Zero, false));
            model.FeeDetailRows.Add(addToFeeList("PLT", AppResources.lblPlateTransferFee, plateFees, model.PlateWaive, true, plateFees != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("RPT", AppResources.lblReplecePermit, replacePermitFee, model.ReplacePermitFeeOverride, true, replacePermitFee != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("RVT", AppResources.lblReplaceValidationSticker, replaceValidationStickerFee, model.ReplaceValidationStickerFeeOverride, true, replaceValidationStickerFee != decimal.Zero, true));
            // The CAB and ADM rows use their own zero row amounts. The overlay can still replace
            // those amounts with stored fee values.
            model.FeeDetailRows.Add(addToFeeList("CAB", AppResources.lblReplaceCabCard, cabCardRowFee, model.CabCardWaive, true, cabCardRowFee != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("RTG", AppResources.lblReplacePlateFee, replacePlateFee, model.ReplacePlateFeeOverride, true, replacePlateFee != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("ADM", AppResources.lblAdminFees, adminRowFee, model.AdminFeeWaive, true, adminRowFee != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("01H", AppResources.lblHST, hstFee, false, true, hstFee != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("RST", AppResources.lblRST, rstFee, false, true, rstFee != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("DEN", AppResources.lblDenialFees, denialFees, model.DenialFeeOverride, true, denialFees != decimal.Zero, true));
            model.FeeDetailRows.Add(addToFeeList("NSF", AppResources.lblNSFFees, nsfFees, false, true, nsfFees != decimal.Zero, true));
            model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRF", AppResources.lblUSJurisdictionFee, usJurisdictionFee, false, true, false, false));
            model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("JRFC", AppResources.lblCreditAppliedFees, usCreditApplied, false, true, false, false));
            model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NSF", AppResources.lblNSFFees, nsfFeesUsd, false, true, nsfFees != decimal.Zero, true));
            model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("US Rounding Adj Fees", AppResources.lblInvoiceAdjAmtUsd, invoiceAdjUsd, false, true, invoiceAdjUsd != decimal.Zero, true));
            if (!StringUtil.equalsIgnoreCase(fleet.CMVFleetType, "C")) {
               feeTypes = feeTypes.Where(a => StringUtil.contains(a.ApplicationType, "I")).OrderBy(a => a.FeeGlCd).ToList();
               if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID")) {
                  // This "ID" exclusion list adds the reinstatement and penalty codes but not
                  // AUD_REG, unlike the list in the computed branch.
                  feeTypes = feeTypes.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[] { "BF1", "BF2", "STKR", "DST", "DPL", "PLT", "RINST", "AUDRINST", "INSPNLTY1", "INSPNLTY2" })).OrderBy(a => a.FeeGlCd).ToList();
               }
            } else {
               feeTypes = feeTypes.Where(a => StringUtil.contains(a.ApplicationType, "C")).OrderBy(a => a.FeeGlCd).ToList();
               feeTypes = feeTypes.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[] { "FF1", "FF2", "PC_REG_1", "PC_REG_2", "STKR", "DST", "DPL", "PLT", "NSF_BANK", "AUD_REG", "TRLPTF", "TRLRTF1", "TRLRTF2", "TRLATF", "TRLLTF", "RINST", "AUDRINST", "INSPNLTY1I", "INSPNLTY2I" })).OrderBy(a => a.FeeGlCd).ToList();
            }
            if (feeTypes != null) {
               List<BillingVM.FeeDetailRow> feeTypeRows = _iBillingQueryService.convertToFeeDetails(feeTypes).ToVMs();
               foreach (BillingVM.FeeDetailRow feeDetailRow in feeTypeRows) {
                  if (model.FeeDetailRows.Any(x => x.FeeCode == feeDetailRow.FeeCode)) {
                     continue;
                  }
                  feeDetailRow.isWaivable = true;
                  bool isMiscellaneousFee = StringUtil.equalsIgnoreCaseOr(feeDetailRow.FeeCode, Constants.MiscellaneousfeeType.ToArray());
                  if ((isMiscellaneousFee && !StringUtil.equalsIgnoreCaseOr(webContext.IrpFunction, new string[] { "DEV" })) || !isMiscellaneousFee) {
                     model.FeeDetailRows.Add(addToFeeList(feeDetailRow.FeeCode, feeDetailRow.FeeDescription, feeDetailRow.FeeAmount, false, true, feeDetailRow.FeeAmount != decimal.Zero, true));
                  }
               }
            }
            if (suppFeeList != null) {
               // There is a single overlay pass here, and it runs before the totals rows are
               // added. The rules match the computed branch's first pass, except that no waiver
               // reason is set.
               foreach (BillingVM.FeeDetailRow feeDetailRow in model.FeeDetailRows) {
                  if (suppFeeList.Any(x => x.AdmFeeType == feeDetailRow.FeeCode)) {
                     SuppFeeDto matchingFee = suppFeeList.FirstOrDefault(x => x.AdmFeeType == feeDetailRow.FeeCode);
                     feeDetailRow.FeeAmount = matchingFee.AdmFeeType == "LRP" ? lateRenewalPenalty : matchingFee.AdmFeeM;
                     feeDetailRow.WaiveF = matchingFee.WaiveFlag == "Y";
                     feeDetailRow.DisplayInFooter = matchingFee.AdmFeeM != decimal.Zero;
                     if (feeDetailRow.FeeCode == "PLT" && suppFeeList.Any(x => x.AdmFeeType == "DPL")) {
                        SuppFeeDto duplicatePlateFee = suppFeeList.FirstOrDefault(x => x.AdmFeeType == "DPL");
                        feeDetailRow.FeeAmount += duplicatePlateFee.AdmFeeM;
                        feeDetailRow.WaiveF = duplicatePlateFee.WaiveFlag == "Y";
                        feeDetailRow.DisplayInFooter = duplicatePlateFee.AdmFeeM != decimal.Zero;
                     }
                     if (feeDetailRow.FeeCode == "STKR" && suppFeeList.Any(x => x.AdmFeeType == "DST")) {
                        SuppFeeDto duplicateStickerFee = suppFeeList.FirstOrDefault(x => x.AdmFeeType == "DST");
                        feeDetailRow.FeeAmount += duplicateStickerFee.AdmFeeM;
                        feeDetailRow.WaiveF = duplicateStickerFee.WaiveFlag == "Y";
                        feeDetailRow.DisplayInFooter = duplicateStickerFee.AdmFeeM != decimal.Zero;
                     }
                  }
               }
            }
            if (!suppFeeList.Any(a => a.AdmFeeType.Equals("LPP")) && lateRenewalPenalty > decimal.Zero) {
               BillingVM.FeeDetailRow lateRenewalRow = model.FeeDetailRows.Where(a => a.FeeCode.Equals("LRP")).FirstOrDefault();
               lateRenewalRow.FeeAmount = lateRenewalPenalty;
               lateRenewalRow.WaiveF = false;
            }
            // The totals rows show zero because these invoice variables are never read from an
            // invoice in this branch.
            model.FeeDetailRows.Add(addToFeeList("TotalDue", AppResources.lblTotalDueAmount, Constants.IsCanadianJurisdiction ? originalInvoiceCad - invoiceAdjCad : originalInvoiceUsd - invoiceAdjUsd, false, true, true, false));
            model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("TotalDue", AppResources.lblTotalDueAmount, originalInvoiceUsd - invoiceAdjUsd, false, true, true, false));
            model.FeeDetailRows.Add(addToFeeList("NetAmountDue", AppResources.lblNetDueAmount, Constants.IsCanadianJurisdiction ? invoiceDueCad : invoiceDueUsd, false, true, true, false));
            model.FeeDetailRowsForForeignCurrency.Add(addToFeeList("NetAmountDue", AppResources.lblNetDueAmount, invoiceDueUsd, false, true, true, false));
            // These display strings are all zero-formatted. Stored fee amounts reach only the
            // rows, not these fields.
            model.RegistrationFee = StringUtil.amtToString(registrationFee, true);
            model.CreditApplied = StringUtil.amtToString(creditApplied, true);
            model.CountyCredit = StringUtil.amtToString(countyCredit, true);
            model.ForeignJurFees = StringUtil.amtToString(foreignJurFees, true);
            model.ForeignJurCreditApplied = StringUtil.amtToString(foreignJurCreditApplied, true);
            model.ForeignJurFeesCAD = StringUtil.amtToString(foreignJurFeesCad, true);
            model.ForeignJurCreditFeesCAD = StringUtil.amtToString(foreignJurCreditCad, true);
            model.AdminFees = StringUtil.amtToString(adminFees, true);
            model.CabCardFee = StringUtil.amtToString(cabCardFee, true);
            model.PowerUnitPlateFee = StringUtil.amtToString(powerUnitPlateFee, true);
            model.TransferPlateFee = StringUtil.amtToString(transferPlateFee, true);
            model.ManualAdjBaseJur = StringUtil.amtToString(manualAdjBaseJur, true);
            model.NetAmountDue = StringUtil.amtToString(netAmountDue, true);
            model.TotalDue = StringUtil.amtToString(totalDue, true);
            model.PlateFees = StringUtil.amtToString(plateFees, true);
            model.StickerFee = StringUtil.amtToString(stickerFee, true);
            model.SpecialPermitFee = StringUtil.amtToString(specialPermitFee, true);
            model.TemporaryAuthorityFee = StringUtil.amtToString(temporaryAuthorityFee, true);
            model.InsuranceFee = StringUtil.amtToString(insuranceFee, true);
            model.LitterFee = StringUtil.amtToString(litterFee, true);
            model.ProjectChoiceFee = StringUtil.amtToString(projectChoiceFee, true);
            model.TransferFee = StringUtil.amtToString(transferFee, true);
            model.DecalFee = StringUtil.amtToString(stickerFee, true);
            model.TVCFee = StringUtil.amtToString(temporaryAuthorityFee, true);
            model.ReplacePermitFee = StringUtil.amtToString(replacePermitFee, true);
            model.ReplaceValidationStickerFee = StringUtil.amtToString(replaceValidationStickerFee, true);
            model.TagFee = StringUtil.amtToString(replacePlateFee, true);
            model.DenialFees = StringUtil.amtToString(denialFees, true);
            model.HST = StringUtil.amtToString(hstFee, true);
            model.NSFFees = StringUtil.amtToString(nsfFees, true);
            model.RST = StringUtil.amtToString(rstFee, true);
         }
         // The waiver reason dropdown is filled after both branches. It is built from the
         // configured waiver reasons with their codes.
         model.WaiverReasonsList = Constants.AppUtil.getSelectListItemsWithCode(Constants.WaiverReasons, true, "").ToSelectListItems();
         return model;
      }
   }
}
