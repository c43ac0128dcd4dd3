/*
 * Builds the fee breakdown shown when billing a correction supplement, filling a BillingVM with
 * one list of fee rows in base currency and one in foreign currency. It sums fee, credit and
 * adjustment amounts from the passed vehicle fees and invoice, and from several query services
 * keyed by the account, fleet and supplement numbers held in webContext. It then appends rows in a
 * fixed order chosen by UtilSettings.BaseJuris and Constants.IsCanadianJurisdiction, overlays
 * amounts stored on the supplement fee records, and adds the total rows. Rows must exist before
 * the overlay runs, and total rows are added after it, so stored fee records never change the
 * totals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Core.Extensions;
using Utility.Core.Models.Billing;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Resources;
using Utility.Standard.Util;
using static Utility.Standard.Util.Constants;

namespace IRPMvc.Core.Controllers;
public partial class BillingController : BaseController
{
    #region Startingpoint of CORRECTION
    /// <summary>
    /// Every row goes through addToFeeList. Its argument order matches the call that copies
    /// service-fee rows: code, description, amount, waive flag, visible flag, a flag for showing
    /// the row in the footer (usually amount != 0), and a waivable flag. The method returns nothing
    /// and writes only into model.
    /// </summary>
    private void convertCorrectionSuppFeeDtoToFormDto(CorrectionSupplementFeeDto[] correctionSupplementFeeDtos, SupplementDto supplementDto, CorrectionVehicleFeeDto[] correctionVehicleFeeDtos, EntInvoiceDto entInvoiceDto, BillingVM model)
    {
        logger.debug("Entered Billing.convertCorrectionSuppFeeDtoToFormDto");

        try
        {
            // Running totals start at zero, and each source below adds into them. Several are
            // never assigned again, so the rows built from them carry zero unless the supplement
            // fee overlay later replaces the amount.
            decimal totalBaseM = 0.00m;
            decimal totalCreditM = 0.00m;
            decimal totalForeignM = 0.00m;
            decimal totalForeignCreditM = 0.00m;

            decimal totalAuditAdjFee = 0.00m;
            decimal totalAuditAdjFeeForeign = 0.00m;

            decimal showFees = 0m;

            decimal finalTotal = 0.00m;
            decimal finalBaseM = 0.00m;

            decimal totalAddBaseM = 0.00m;
            decimal totalAddCreditM = 0.00m;
            decimal totalForeignAddBaseM = 0.00m;
            decimal totalForeignAddCreditM = 0.00m;

            decimal totalVStateBasicM = 0.00m;
            decimal totalVStateBasicCrdtM = 0.00m;

            decimal totalOtherJurisM = 0.00m;
            decimal totalOtherJurisCrdtM = 0.00m;

            decimal totalPspAmount = 0.00m;
            decimal totalPercAmount = 0.00m;

            decimal resultGVW_CNTY_STATE_Amt = 0.00m;

            decimal totalTaxesLvied = 0.00m;
            decimal totalTaxesCollected = 0.00m;
            decimal revisedTaxesLvied = 0.00m;
            decimal revisedTaxesCollected = 0.00m;

            decimal bloodBankFee = 0.00m;
            decimal purpleHeartFee = 0.00m;
            decimal organDonorFee = 0.00m;
            decimal recyclingFee = 0.00m;
            decimal activeDutyFee = 0.00m;
            decimal powMiaFee = 0.00m;
            decimal emergencyVehicleFee = 0.00m;
            decimal plateFee = 0.00m;


            decimal agcyFuelLeviedAdj = 0.00m;
            decimal agcyFuelLeviedDiffAdj = 0.00m;
            decimal agcyFuelCollectedDiffAdj = 0.00m;

            decimal agcyMileCollectedAdj = 0.00m;
            decimal agcyMileCollectedDiffAdj = 0.00m;

            decimal refundGVWAmount = 0.00m;
            decimal CountyAmount = 0.00m;
            decimal STEPAmount = 0.00m;


            // Both lists are replaced on every call, so rows from an earlier call on the same
            // model are discarded. The foreign list stays empty unless the audit or Canadian
            // branches fill it.
            model.FeeDetailRows = new List<BillingVM.FeeDetailRow>();
            model.FeeDetailRowsForForeignCurrency = new List<BillingVM.FeeDetailRow>();

            // The fleet is read from the webContext keys, not from supplementDto. Its CMVFleetType
            // and FltType pick the intrastate and trailer branches further down.
            FleetDto fleetCtx = _iFleetQueryService.getFleet(Convert.ToInt32(webContext.AccountNumber), webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm);
            // When no supplement fee array is passed, none of the fee work runs. The model keeps
            // only the two fresh empty lists, and its other fields are left as they were.
            if (correctionSupplementFeeDtos != null)
            {
                logger.debug("Completed Billing.convertCorrectionSuppFeeDtoToFormDto : supp fee dto length : " + correctionSupplementFeeDtos.Length);
                decimal agcyFuelLeviedTotalAdj = 0.00m;
                decimal agcyFuelCollectedTotalAdj = 0.00m;
                decimal agcyMileLeviedTotalAdj = 0.00m;
                decimal agcyMileCollectedTotalAdj = 0.00m;
                // For the EOU supplement type these four adjustment totals are negated. They are
                // still zero here, so the result for them is zero either way.
                if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, SUPP_TYPE.EOU))
                {
                    agcyFuelLeviedTotalAdj = -1 * agcyFuelLeviedTotalAdj;
                    agcyFuelCollectedTotalAdj = -1 * agcyFuelCollectedTotalAdj;
                    agcyMileLeviedTotalAdj = -1 * agcyMileLeviedTotalAdj;
                    agcyMileCollectedTotalAdj = -1 * agcyMileCollectedTotalAdj;
                }
                model.AuditPenaltyFee = model.AuditPenaltyFee + totalPspAmount;

                // Splits the corrected vehicle fees three ways by jurisdiction. Rows for the base
                // jurisdiction go to totalBaseM and totalCreditM. Other jurisdictions whose
                // country code is US go to totalForeignM and its credit, and those coded CA go to
                // totalAddBaseM and its credit. For example, base rows of 100, a US row of 40 and
                // a CA row of 25 give 100, 40 and 25. Rows of any other country code are not
                // counted anywhere.
                if (correctionVehicleFeeDtos != null)
                {
                    totalBaseM = totalBaseM + correctionVehicleFeeDtos.Where(a => a.Jur == UtilSettings.BaseJuris).Sum(a => a.IrpFeeM);
                    totalCreditM = totalCreditM + correctionVehicleFeeDtos.Where(a => a.Jur == UtilSettings.BaseJuris).Sum(a => a.CreditM);
                    totalForeignM = totalForeignM + correctionVehicleFeeDtos.Where(a => a.Jur != UtilSettings.BaseJuris && AppUtil.getCountryCode(a.Jur.Trim()) == "US").Sum(a => a.IrpFeeM);
                    totalForeignCreditM = totalForeignCreditM + correctionVehicleFeeDtos.Where(a => a.Jur != UtilSettings.BaseJuris && AppUtil.getCountryCode(a.Jur.Trim()) == "US").Sum(a => a.CreditM);
                    totalAddBaseM = totalAddBaseM + correctionVehicleFeeDtos.Where(a => a.Jur != UtilSettings.BaseJuris && AppUtil.getCountryCode(a.Jur.Trim()) == "CA").Sum(a => a.IrpFeeM);
                    totalAddCreditM = totalAddCreditM + correctionVehicleFeeDtos.Where(a => a.Jur != UtilSettings.BaseJuris && AppUtil.getCountryCode(a.Jur.Trim()) == "CA").Sum(a => a.CreditM);                
                }
                // Base vehicle fees for this correction, keyed by webContext including CorUid.
                // Count is read on the result without a null check, so the service is expected to
                // return a list, even an empty one.
                List<CorrectionBaseVehFeesDto> correctionBaseVehFeesDtoList = _iErrorCorrectionPaymentQueryService.getCorBaseVehFee(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.CorUid);
                if (correctionBaseVehFeesDtoList.Count > 0)
                {
                    // Each fee and credit pair from the base vehicle fees goes into its own total.
                    // County registration, electric, hybrid and equal-highway amounts later fill
                    // separate rows, the last three only for an ID intrastate fleet.
                    totalForeignAddBaseM = totalForeignAddBaseM + correctionBaseVehFeesDtoList.Sum(a => a.BaseCntyRegM);
                    totalForeignAddCreditM = totalForeignAddCreditM + correctionBaseVehFeesDtoList.Sum(a => a.BaseCntyRegCreditM);

                    totalVStateBasicM = totalVStateBasicM + correctionBaseVehFeesDtoList.Sum(a => a.ElectricFeeM);
                    totalVStateBasicCrdtM = totalVStateBasicCrdtM + correctionBaseVehFeesDtoList.Sum(a => a.ElectricCreditM);

                    totalOtherJurisM = totalOtherJurisM + correctionBaseVehFeesDtoList.Sum(a => a.HybridFeeM);
                    totalOtherJurisCrdtM = totalOtherJurisCrdtM + correctionBaseVehFeesDtoList.Sum(a => a.HybridCreditM);

                    totalPspAmount = totalPspAmount + correctionBaseVehFeesDtoList.Sum(a => a.EqualHWYFeeM);
                    totalPercAmount = totalPercAmount + correctionBaseVehFeesDtoList.Sum(a => a.EqualHWYFeeCreditM);
                }
                // For intrastate fleets the base and weight fees, and their credits, are also
                // added to the base-jurisdiction totals. This raises the JRB and JRBC rows and the
                // AUD_REG row.
                if (StringUtil.equalsIgnoreCase(fleetCtx.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
                {
                    totalBaseM = totalBaseM + correctionBaseVehFeesDtoList.Sum(a => a.BaseM + a.WeightFeeM);
                    totalCreditM = totalCreditM + correctionBaseVehFeesDtoList.Sum(a => a.BaseCreditM + a.WeightCreditM);
                }

                // Audit fee adjustments are gathered only for the AUD supplement type. A Canadian
                // base jurisdiction keeps CA-coded adjustments in base currency and sends all
                // others to the foreign total. Any other base jurisdiction sends every adjustment
                // to the foreign total, so its base-currency audit adjustment row stays zero.
                if (StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, SUPP_TYPE.AUD)){
                    List<McsIrAuditFeeAdjustmentDto> auditFeeAdjustmentDtos = _iAuditFeeAdjustmentQueryService.getAuditFeeAdjustmentDtos(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                    foreach (McsIrAuditFeeAdjustmentDto auditFeeAdjustmentDto in auditFeeAdjustmentDtos)
                    {
                        if (Constants.IsCanadianJurisdiction)
                        {
                            if (AppUtil.getCountryCode(auditFeeAdjustmentDto.Jur) == "CA")
                            {
                                totalAuditAdjFee = totalAuditAdjFee + auditFeeAdjustmentDto.FeeDueM;
                            }
                            else
                            {
                                totalAuditAdjFeeForeign = totalAuditAdjFeeForeign + auditFeeAdjustmentDto.FeeDueM;
                            }
                        }
                        else
                        {
                            totalAuditAdjFeeForeign = totalAuditAdjFeeForeign + auditFeeAdjustmentDto.FeeDueM;
                        }
                    }
                }

                // Vehicle correction details are looked up under the previous supplement number.
                // Consumed county credit becomes the county plate credit row, and consumed
                // county-state credit (STEPAmount) is added to the revised credit row below.
                CorrectionVehicleSupplementDto[] correctionVehicleSupplementDtoArray = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), webContext.OldSupplementNbr,supplementDto.getUId());
                if (correctionVehicleSupplementDtoArray.Length != 0)
                {
                    CountyAmount = CountyAmount + correctionVehicleSupplementDtoArray.Select(a => a.CountyCreditConsumedAmt).Sum();
                    STEPAmount = STEPAmount+ correctionVehicleSupplementDtoArray.Select(a => a.CntyStateCreditConAmt).Sum();
                }

                // Sums the actual permit credit over every permit credit record of the previous
                // supplement. The total appears only as the ID permit credit row.
                List<CorrectionVehiclePermitCreditDto> correctionVehiclePermitCreditDto = _iErrorCorrectionVehiclePermitCreditQueryService.fetchCorrctionCorrectionVehiclePermitCreditDtoList(supplementDto.getAccountNbr(), supplementDto.getFltNbr(), supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), webContext.OldSupplementNbr, 0, supplementDto.getUId());
                if (correctionVehiclePermitCreditDto != null){
                    foreach(CorrectionVehiclePermitCreditDto vehicleCreditDto in correctionVehiclePermitCreditDto){
                        refundGVWAmount = refundGVWAmount + vehicleCreditDto.ActualCreditPermitAmount;
                    }
                }

                // The invoice is read without a null check, so entInvoiceDto must be set here. USD
                // amounts feed totalTaxesLvied, finalTotal and revisedTaxesLvied, and CAD amounts
                // feed the matching three. For example, an original of 500 and an adjustment of
                // 120 give a total due of 380, a net amount of 500 and a manual adjustment of 120.
                totalTaxesLvied = totalTaxesLvied + (entInvoiceDto.OriginalInvoiceAmtUsd - entInvoiceDto.InvoiceAdjAmtUsd);
                finalTotal = finalTotal + entInvoiceDto.OriginalInvoiceAmtUsd;
                revisedTaxesLvied = revisedTaxesLvied + entInvoiceDto.InvoiceAdjAmtUsd;

                totalTaxesCollected = totalTaxesCollected + (entInvoiceDto.OriginalInvoiceAmtCad - entInvoiceDto.InvoiceAdjAmtCad);

                finalBaseM = finalBaseM + entInvoiceDto.OriginalInvoiceAmtCad;
                revisedTaxesCollected = revisedTaxesCollected + entInvoiceDto.InvoiceAdjAmtCad;

                // The same query is made three times, changing only the credit type. Each call
                // asks for credits with Consumed status under the previous supplement and invoice
                // number. The trailing -1, -1, 0, 0 arguments are passed the same way in all three
                // calls.
                List<McsIrVehCreditDto> GVW_CREDIT_list = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, CREDIT.GVW_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, paymentStatusInd.Consumed, (int)webContext.OldSupplementNbr, supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                List<McsIrVehCreditDto> CNTY_CREDIT_list = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, CREDIT.CNTY_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, paymentStatusInd.Consumed, (int)webContext.OldSupplementNbr, supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                List<McsIrVehCreditDto> CNTY_STATE_CREDIT_list = _iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, CREDIT.CNTY_STATE_CREDIT, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, paymentStatusInd.Consumed, (int)webContext.OldSupplementNbr, supplementDto.InvoiceNbrInd, -1, -1, 0, 0);
                decimal GVW_CNTY_STATE_Amt = 0.00m;
                decimal CNTY_Amt = 0.00m;
                decimal CNTY_STATE_Amt = 0.00m;
                // Each list's consumed credit is summed separately, and an empty or null list
                // leaves its sum at zero.
                if (GVW_CREDIT_list.Count > 0)
                {
                    GVW_CNTY_STATE_Amt = GVW_CREDIT_list.Sum(m => m.ConCrdtM);
                }
                if (CNTY_CREDIT_list != null && CNTY_CREDIT_list.Count > 0)
                {
                    CNTY_Amt = CNTY_CREDIT_list.Sum(m => m.ConCrdtM);
                }
                if (CNTY_STATE_CREDIT_list != null && CNTY_STATE_CREDIT_list.Count > 0)
                {
                    CNTY_STATE_Amt = CNTY_STATE_CREDIT_list.Sum(m => m.ConCrdtM);
                }
                // The three credit sums are added to the base credit together. For example, 10, 5
                // and 2 raise totalCreditM by 17. resultGVW_CNTY_STATE_Amt then adds STEPAmount,
                // so consumed credits and county-state credit appear on one revised credit line.
                if (GVW_CREDIT_list.Count > 0 || CNTY_CREDIT_list.Count > 0 || CNTY_STATE_CREDIT_list.Count > 0)
                    totalCreditM = totalCreditM + StringUtil.ConvertToDecimal(GVW_CNTY_STATE_Amt + CNTY_Amt + CNTY_STATE_Amt);
                resultGVW_CNTY_STATE_Amt = 0.00m;
                resultGVW_CNTY_STATE_Amt = totalCreditM + STEPAmount;
                // An ID base jurisdiction on an AUD supplement shows the registration fee row at
                // zero with the footer flag off. The audit registration amount appears instead in
                // the AUD_REG row added when IsAudit is set.
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, BaseJuris.ID) && StringUtil.equalsIgnoreCase(supplementDto.SuppTypeInd, SUPP_TYPE.AUD))
                {
                        model.FeeDetailRows.Add(addToFeeList(FeeCode.JRB, AppResources.lblRegistrationFee, decimal.Zero, false, true, false, false));
                }
                else 
                {
                   // The revised fee row combines base-jurisdiction fees and CA-coded fees, and
                   // shows in the footer only when that sum is not zero.
                   model.FeeDetailRows.Add(addToFeeList(FeeCode.JRB, AppResources.lblRevisedFeesErr, totalBaseM + totalAddBaseM, false, true, totalBaseM + totalAddBaseM != decimal.Zero, false));
                }

                // The revised credit row adds the CA-coded credits to the combined credit figure
                // worked out above.
                model.FeeDetailRows.Add(addToFeeList(FeeCode.JRBC, AppResources.lblRevisedCreditErr, resultGVW_CNTY_STATE_Amt + totalAddCreditM, false, true, resultGVW_CNTY_STATE_Amt + totalAddCreditM != decimal.Zero, false));

                // Foreign jurisdiction rows are skipped for ON. A Canadian base jurisdiction uses
                // code JRFCAD and CA amounts only, because its US amounts go to the
                // foreign-currency list. Otherwise the row uses JRF and CA plus US amounts. In
                // both cases the footer flag tests the combined CA plus US sum.
                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, new string[] { BaseJuris.ON }))
                {
                    model.FeeDetailRows.Add(addToFeeList(Constants.IsCanadianJurisdiction ? FeeCode.JRFCAD : FeeCode.JRF, AppResources.lblForeignJurisdictionFee, Constants.IsCanadianJurisdiction ? totalAddBaseM : totalAddBaseM + totalForeignM, false, true, totalAddBaseM + totalForeignM != decimal.Zero, false));

                    model.FeeDetailRows.Add(addToFeeList(FeeCode.JRFC, AppResources.lblForeignJurCrdApplied, Constants.IsCanadianJurisdiction ? totalAddCreditM : totalAddCreditM + totalForeignCreditM, false, true, totalAddCreditM + totalForeignCreditM != decimal.Zero, false));
                }

                // The county plate credit row is left out for DC, CT and ON.
                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, new string[] { BaseJuris.DC, BaseJuris.CT, BaseJuris.ON }))
                {
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.CountyCredit, AppResources.lblCntyPlateCredit, CountyAmount, false, true, CountyAmount != decimal.Zero, false));
                }

                if (StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, new string[] { BaseJuris.ID }))
                {
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.PermitCredit, AppResources.lblpermitcredit, refundGVWAmount, false, true, refundGVWAmount != decimal.Zero, false));
                }

                // The service-fee code table supplies the extra fee rows and the descriptions for
                // the ID electric, hybrid and ACHD rows. For ON it stays unfiltered, but the block
                // that copies it skips ON.
                List<CdSrvcFeeTypeDto> cdSrvcFeeTypeDtos = _iCodeTableQueryService.getCdSrvcFeeTypeDtoList();

                if (!StringUtil.equalsIgnoreCaseOr(UtilSettings.BaseJuris, new string[] { BaseJuris.ON }))
                {
                    if (!webContext.IsIntrastateFleet)
                    {
                        // Non-intrastate fleets keep fee types whose ApplicationType contains "I",
                        // sorted by FeeGlCd. For ID the listed types are then removed as well.
                        cdSrvcFeeTypeDtos = cdSrvcFeeTypeDtos.Where(a => StringUtil.contains(a.ApplicationType, "I")).OrderBy(a => a.FeeGlCd).ToList();
                        if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, BaseJuris.ID))
                            cdSrvcFeeTypeDtos = cdSrvcFeeTypeDtos.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[] { "BF1", "BF2", "STKR", "DST", "DPL", "PLT", "AUD_REG", "RINST", "AUDRINST", "INSPNLTY1", "INSPNLTY2" })).OrderBy(a => a.FeeGlCd).ToList();
                    }
                    else
                    {
                        // Intrastate fleets keep fee types whose ApplicationType contains "C",
                        // with a longer exclusion list and the same FeeGlCd ordering.
                        cdSrvcFeeTypeDtos = cdSrvcFeeTypeDtos.Where(a => StringUtil.contains(a.ApplicationType, "C")).OrderBy(a => a.FeeGlCd).ToList();

                        cdSrvcFeeTypeDtos = cdSrvcFeeTypeDtos.Where(a => !StringUtil.equalsIgnoreCaseOr(a.SrvcFeeType, new string[] { "AUDRINST", "FF1", "FF2", "PC_REG_1", "PC_REG_2", "STKR", "DST", "DPL", "PLT", "NSF_BANK", "AUD_REG", "TRLPTF", "TRLRTF1", "TRLRTF2", "TRLATF", "TRLLTF", "RINST", "INSPNLTY1I", "INSPNLTY2I" })).OrderBy(a => a.FeeGlCd).ToList();
                        
                    }
                    // The code table must hold ELECTRIC, HYBRID and ACHD entries after filtering.
                    // If one is missing, FirstOrDefault returns null, reading CdDesc throws, and
                    // the catch below rethrows the error wrapped.
                    if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, BaseJuris.ID) && StringUtil.equalsIgnoreCase(fleetCtx.CMVFleetType, CMV_FLEET_TYPES.INTRASTATE))
                    {
                        model.FeeDetailRows.Add(addToFeeList(FeeCode.ELECTRIC, cdSrvcFeeTypeDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ELECTRIC")).FirstOrDefault().CdDesc, totalVStateBasicM, false, true, totalVStateBasicM != decimal.Zero, false));
                        model.FeeDetailRows.Add(addToFeeList(FeeCode.ELECTRIC_CREDIT, AppResources.lblElectricFeeCredit, totalVStateBasicCrdtM, false, true, totalVStateBasicCrdtM != decimal.Zero, false));

                        model.FeeDetailRows.Add(addToFeeList(FeeCode.HYBRID, cdSrvcFeeTypeDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "HYBRID")).FirstOrDefault().CdDesc, totalOtherJurisM, false, true, totalOtherJurisM != decimal.Zero, false));
                        model.FeeDetailRows.Add(addToFeeList(FeeCode.HYBRID_CREDIT, AppResources.lblHybridFeeCredit, totalOtherJurisCrdtM, false, true, totalOtherJurisCrdtM != decimal.Zero, false));

                        model.FeeDetailRows.Add(addToFeeList(FeeCode.ACHD, cdSrvcFeeTypeDtos.Where(a => StringUtil.equalsIgnoreCase(a.SrvcFeeType, "ACHD")).FirstOrDefault().CdDesc, totalPspAmount, false, true, totalPspAmount != decimal.Zero, false));
                        model.FeeDetailRows.Add(addToFeeList(FeeCode.ACHD_CREDIT, AppResources.lblACHDFeeCredit, totalPercAmount, false, true, totalPercAmount != decimal.Zero, false));
                    }

                    // PLT is added before the service-fee rows are copied, so the copy step skips
                    // any code-table PLT entry because of its duplicate check.
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.PLT, AppResources.lblPlateFees, plateFee, false, true, plateFee != decimal.Zero,true));

                    // The decal row is marked not waivable for a permanent trailer fleet and
                    // waivable for every other fleet type.
                    if (StringUtil.equalsIgnoreCase(fleetCtx.FltType, CMVFleetTypes.Permanent_Trailer_Fleet))
                    {
                        model.FeeDetailRows.Add(addToFeeList("STKR", AppResources.lblDecalFee, agcyFuelLeviedAdj + agcyFuelLeviedDiffAdj, false, true, agcyFuelLeviedAdj + agcyFuelLeviedDiffAdj != decimal.Zero,false));
                    }
                    else
                    {
                        model.FeeDetailRows.Add(addToFeeList("STKR", AppResources.lblDecalFee, agcyFuelLeviedAdj + agcyFuelLeviedDiffAdj, false, true, agcyFuelLeviedAdj + agcyFuelLeviedDiffAdj != decimal.Zero,true));
                    }
                }

                // Turns the filtered code-table entries into fee rows and appends those whose code
                // is not already present. Earlier rows win on duplicate codes. Miscellaneous fee
                // types are dropped on EOD and AUD supplements. Each copied row is marked waivable
                // and shows in the footer only when its amount is not zero.
                if (cdSrvcFeeTypeDtos != null && !StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, BaseJuris.ON))
                {
                    List<BillingVM.FeeDetailRow> feeDetailRows = _iBillingQueryService.convertToFeeDetails(cdSrvcFeeTypeDtos).ToVMs();
                    foreach (BillingVM.FeeDetailRow feeDetailRow in feeDetailRows)
                    {
                        if (!(StringUtil.equalsIgnoreCaseOr(feeDetailRow.FeeCode, Constants.MiscellaneousfeeType.ToArray()) && StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { SUPP_TYPE.EOD, SUPP_TYPE.AUD })))
                        {
                            if (model.FeeDetailRows.Any(x => x.FeeCode == feeDetailRow.FeeCode))
                                continue;
                            feeDetailRow.isWaivable = true;
                            model.FeeDetailRows.Add(addToFeeList(feeDetailRow.FeeCode, feeDetailRow.FeeDescription, feeDetailRow.FeeAmount, feeDetailRow.WaiveF, feeDetailRow.VisibleF, feeDetailRow.FeeAmount != decimal.Zero, feeDetailRow.isWaivable));
                        }
                    }
                }
                // On audits, AUD_REG repeats totalBaseM, and the audit adjustment is split between
                // the two lists as sorted above.
                if (IsAudit)
                {
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.AUD_REG, AppResources.lblAuditIxtavanReg, totalBaseM, false, true, totalBaseM != decimal.Zero, false));
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.AuditAdjustmentFee, AppResources.lblAuditAdjFee, totalAuditAdjFee, false, true, totalAuditAdjFee != decimal.Zero, false));
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList(FeeCode.AuditAdjustmentFee, AppResources.lblAuditAdjFee, totalAuditAdjFeeForeign, false, true, totalAuditAdjFeeForeign != decimal.Zero, false));
                }
                // ON gets its own fixed set of rows, each filled from the local total passed to
                // it. Most of these amounts are replaced by the supplement fee overlay that
                // follows.
                if (StringUtil.equalsIgnoreCase(UtilSettings.BaseJuris, BaseJuris.ON))
                {
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.PXF, AppResources.lblPlateTransferFee, purpleHeartFee, false, true, purpleHeartFee != decimal.Zero, true));
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.RPT, AppResources.lblReplecePermit, bloodBankFee, false, true, bloodBankFee != decimal.Zero, true));
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.RVT, AppResources.lblReplaceValidationSticker, organDonorFee, false, true, organDonorFee != decimal.Zero, true));
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.RCC, AppResources.lblReplaceCabCard, recyclingFee, false, true, recyclingFee != decimal.Zero, true));
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.RTN, AppResources.lblReplacePlateFee, activeDutyFee, false, true, activeDutyFee != decimal.Zero, true));
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.ADM, AppResources.lblAdminFees, powMiaFee, false, true, powMiaFee != decimal.Zero, true));
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.HST, AppResources.lblHST, emergencyVehicleFee, false, true, emergencyVehicleFee != decimal.Zero, false));
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.RST, AppResources.lblRST, agcyMileCollectedAdj + agcyMileCollectedDiffAdj, false, true, agcyMileCollectedAdj + agcyMileCollectedDiffAdj != decimal.Zero,false));
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.DEN, AppResources.lblDenialFees, agcyMileCollectedTotalAdj, false, true, agcyMileCollectedTotalAdj != decimal.Zero, false));
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.NSF, AppResources.lblNSFFees, showFees, false, true, showFees != decimal.Zero, false));
                }
                // The supplement fee records are now laid over the rows built so far. Only rows
                // already in the list can be matched, and that is why total rows are added
                // afterwards.
                List<CorrectionSupplementFeeDto> correctionSupplementFeeDtoList = correctionSupplementFeeDtos.ToList<CorrectionSupplementFeeDto>();
                if (correctionSupplementFeeDtoList != null)
                {
                    // A row whose code matches a record's AdmFeeType takes that record's amount
                    // and waive flag ("Y" means waived), and shows in the footer only when the
                    // amount is not zero. If two records share a type, the first one wins, and
                    // records with no matching row are ignored.
                    foreach (BillingVM.FeeDetailRow feeDetailRow in model.FeeDetailRows)
                    {
                        if (correctionSupplementFeeDtoList.Any(x => x.AdmFeeType == feeDetailRow.FeeCode))
                        {
                            feeDetailRow.FeeAmount = correctionSupplementFeeDtoList.FirstOrDefault(x => x.AdmFeeType == feeDetailRow.FeeCode).AdmFeeM;
                            feeDetailRow.WaiveF = correctionSupplementFeeDtoList.FirstOrDefault(x => x.AdmFeeType == feeDetailRow.FeeCode).WaiveFlag == "Y";
                            feeDetailRow.DisplayInFooter = correctionSupplementFeeDtoList.FirstOrDefault(x => x.AdmFeeType == feeDetailRow.FeeCode).AdmFeeM != decimal.Zero ?true : false;
                        }
                    }
                    // The DEN row is rebuilt as the sum of the DEN, DFC and TLL records. It is
                    // reset to zero first, so the amount written by the overlay above is not
                    // counted twice. For example, DEN 25 and TLL 10 give 35. The waive and footer
                    // flags come from the last of the three present, in DEN, DFC, TLL order.
                    if (correctionSupplementFeeDtoList.Any(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, new string[] { FeeCode.DEN, FeeCode.DFC, FeeCode.TLL })))
                    {
                        foreach (BillingVM.FeeDetailRow feeDetailRow in model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, new string[] { FeeCode.DEN })))
                        {
                            feeDetailRow.FeeAmount = 0.00m;
                            if (correctionSupplementFeeDtoList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.DEN })).FirstOrDefault() != null)
                            {
                                feeDetailRow.FeeAmount = feeDetailRow.FeeAmount + correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.DEN })).AdmFeeM;
                                feeDetailRow.WaiveF = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.DEN })).WaiveFlag == "Y";
                                feeDetailRow.DisplayInFooter = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.DEN })).AdmFeeM != decimal.Zero ?true : false;
                            }
                            if (correctionSupplementFeeDtoList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.DFC })).FirstOrDefault() != null)
                            {
                                feeDetailRow.FeeAmount = feeDetailRow.FeeAmount + correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.DFC })).AdmFeeM;
                                feeDetailRow.WaiveF = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.DFC })).WaiveFlag == "Y";
                                feeDetailRow.DisplayInFooter = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.DFC })).AdmFeeM != decimal.Zero ?true : false;
                            }
                            if (correctionSupplementFeeDtoList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.TLL })).FirstOrDefault() != null)
                            {
                                feeDetailRow.FeeAmount = feeDetailRow.FeeAmount + correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.TLL })).AdmFeeM;
                                feeDetailRow.WaiveF = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.TLL })).WaiveFlag == "Y";
                                feeDetailRow.DisplayInFooter = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.TLL })).AdmFeeM != decimal.Zero ?true : false;
                            }
                        }
                    }

                    // The NSF row is rebuilt the same way from the NSF, NSA and NSP records: reset
                    // to zero, then summed, with flags taken from the last code present.
                    if (correctionSupplementFeeDtoList.Any(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, new string[] { FeeCode.NSF, FeeCode.NSA, FeeCode.NSP })))
                    {
                        foreach (BillingVM.FeeDetailRow feeDetailRow in model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, new string[] { FeeCode.NSF })))
                        {
                            feeDetailRow.FeeAmount = 0.00m;
                            if (correctionSupplementFeeDtoList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.NSF })).FirstOrDefault() != null)
                            {
                                feeDetailRow.FeeAmount = feeDetailRow.FeeAmount + correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.NSF })).AdmFeeM;
                                feeDetailRow.WaiveF = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.NSF })).WaiveFlag == "Y";
                                feeDetailRow.DisplayInFooter = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.NSF })).AdmFeeM != decimal.Zero ?true : false;
                            }
                            if (correctionSupplementFeeDtoList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.NSA })).FirstOrDefault() != null)
                            {
                                feeDetailRow.FeeAmount = feeDetailRow.FeeAmount + correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.NSA })).AdmFeeM;
                                feeDetailRow.WaiveF = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.NSA })).WaiveFlag == "Y";
                                feeDetailRow.DisplayInFooter = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.NSA })).AdmFeeM != decimal.Zero ?true : false;
                            }
                            if (correctionSupplementFeeDtoList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.NSP })).FirstOrDefault() != null)
                            {
                                feeDetailRow.FeeAmount = feeDetailRow.FeeAmount + correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.NSP })).AdmFeeM;
                                feeDetailRow.WaiveF = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.NSP })).WaiveFlag == "Y";
                                feeDetailRow.DisplayInFooter = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.NSP })).AdmFeeM != decimal.Zero ?true : false;
                            }
                        }
                    }
                    // The HST row is rebuilt from the HST, 01H and 08H records in the same
                    // reset-then-sum way, again with flags from the last code present.
                    if (correctionSupplementFeeDtoList.Any(a => StringUtil.equalsIgnoreCaseOr(a.AdmFeeType, new string[] { FeeCode.HST, "01H", "08H" })))
                    {
                        foreach (BillingVM.FeeDetailRow feeDetailRow in model.FeeDetailRows.Where(a => StringUtil.equalsIgnoreCaseOr(a.FeeCode, new string[] { FeeCode.HST })))
                        {
                            feeDetailRow.FeeAmount = 0.00m;
                            if (correctionSupplementFeeDtoList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.HST })).FirstOrDefault() != null)
                            {
                                feeDetailRow.FeeAmount = feeDetailRow.FeeAmount + correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.HST })).AdmFeeM;
                                feeDetailRow.WaiveF = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.HST })).WaiveFlag == "Y";
                                feeDetailRow.DisplayInFooter = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { FeeCode.HST })).AdmFeeM != decimal.Zero ?true : false;
                            }
                                if (correctionSupplementFeeDtoList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "01H" })).FirstOrDefault() != null)
                            {
                                feeDetailRow.FeeAmount = feeDetailRow.FeeAmount + correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "01H" })).AdmFeeM;
                                feeDetailRow.WaiveF = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "01H" })).WaiveFlag == "Y";
                                feeDetailRow.DisplayInFooter = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "01H" })).AdmFeeM != decimal.Zero ?true : false;
                            }
                            if (correctionSupplementFeeDtoList.Where(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "08H" })).FirstOrDefault() != null)
                            {
                                feeDetailRow.FeeAmount = feeDetailRow.FeeAmount + correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "08H" })).AdmFeeM;
                                feeDetailRow.WaiveF = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "08H" })).WaiveFlag == "Y";
                                feeDetailRow.DisplayInFooter = correctionSupplementFeeDtoList.FirstOrDefault(x => StringUtil.equalsIgnoreCaseOr(x.AdmFeeType, new string[] { "08H" })).AdmFeeM != decimal.Zero ?true : false;
                            }
                        }
                    }
                   
                }
                // The total rows are added last so the overlay cannot change them. A Canadian base
                // jurisdiction reads the CAD invoice figures and every other one reads the USD
                // figures. ManualAdjBaseJur holds the adjustment as a formatted string from
                // amtToString.
                if (entInvoiceDto != null)
                {
                    model.FeeDetailRows.Add(addToFeeList(FeeCode.TotalDue, AppResources.lblTotalDue, Constants.IsCanadianJurisdiction ? totalTaxesCollected : totalTaxesLvied, false, true, true, false));

                    model.FeeDetailRows.Add(addToFeeList(FeeCode.NetAmountDue, AppResources.lblNetAmount, Constants.IsCanadianJurisdiction ? finalBaseM : finalTotal, false, true, true, false));

                    model.ManualAdjBaseJur = Constants.IsCanadianJurisdiction ? revisedTaxesCollected.amtToString() : revisedTaxesLvied.amtToString();
                }
                // For a Canadian base jurisdiction the foreign-currency list is replaced with a
                // fresh list. It holds the US-coded fees and credits and the USD invoice totals,
                // and its NSF row always has the footer flag off.
                if (Constants.IsCanadianJurisdiction)
                {
                    model.FeeDetailRowsForForeignCurrency = new List<BillingVM.FeeDetailRow>();
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList(FeeCode.JRF, AppResources.lblRevisedFeesErr, totalForeignM, false, true, totalForeignM != decimal.Zero, false));
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList(FeeCode.JRFC, AppResources.lblRevisedCreditErr, totalForeignCreditM, false, true, totalForeignCreditM != decimal.Zero, false));
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList(FeeCode.NSF, AppResources.lblNSFFees, showFees, false, true, false, false));
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList(FeeCode.TotalDue, AppResources.lblTotalDue, totalTaxesLvied, false, true, true, false));
                    model.FeeDetailRowsForForeignCurrency.Add(addToFeeList(FeeCode.NetAmountDue, AppResources.lblNetAmount, finalTotal, false, true, true, false));
                }

                // The mailing fee figures come from adjustment totals that are still zero at this
                // point. prevAdjustMailingFee stores the starting adjusted value alongside the
                // current one. MailIn is true when the supplement's mailing method equals Mail_In,
                // ignoring case.
                model.MailingFee = agcyFuelCollectedTotalAdj;
                model.AdjustMailingFee = agcyFuelCollectedDiffAdj;
                model.prevAdjustMailingFee = model.AdjustMailingFee;
                model.MailIn = StringUtil.equalsIgnoreCase(supplementDto.MailF, MailingMethods.Mail_In);

                // A stored audit percentage record turns on the charge assessment and supplies its
                // percentage as a string. Without a record the assessment is off and the existing
                // percentage text is left alone.
                McsIrClientAuditPercentDto mcsIrClientAuditPercentDto = _iAuditFeeAdjustmentQueryService.getMcsIrClientAuditPercentDto(webContext.AccountNumber, webContext.FleetNumber, webContext.FleetExpCcYy, webContext.FleetExpMm, webContext.SupplementNbr);
                if (mcsIrClientAuditPercentDto != null){
                    model.ChargeAssessment = true;
                    model.ChargeAssessmentPercentage = mcsIrClientAuditPercentDto.PercentAssessed.ToString();
                }
                else{
                    model.ChargeAssessment = false;
                }
                // DateTime.MinValue marks an unset bill receipt date, and in that case the model's
                // delivery date is left unchanged.
                if (supplementDto.getBillReceiptD() != DateTime.MinValue)
                {
                    model.DeliVeryDate = supplementDto.getBillReceiptD();
                }
            }
        }
        catch (Exception ex)
        {
            // Any failure is logged as fatal and rethrown with the method name prefixed, keeping
            // the original exception as the inner one. The exit log line below is written only on
            // success.
            logger.fatal("Exception occured in Billing.convertCorrectionSuppFeeDtoToFormDto : " + ex?.ToString());
            throw new Exception("BillingAction::convertCorrectionSuppFeeDtoToFormDto() ->" + ex.Message, ex);
        }
        logger.debug("Exited Billing.convertCorrectionSuppFeeDtoToFormDto");
    }
    #endregion of CORRECTION
}
