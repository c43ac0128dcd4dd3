/*
 * Builds the fee lines for one supplement's service transaction by walking the configured fee
 * types in list order and giving each line an amount. Each fee type picks its own formula: a fee
 * amount supplied with the supplement, the invoice adjustment, sums of fee-minus-credit pairs over
 * the per-vehicle fee rows, installment quarter figures from the billing or audit services, or the
 * foreign-jurisdiction totals. Two running credits, the county credit and the permit vehicle
 * credit, are by-value parameters that the loop reduces or clears as lines use them, so the order
 * of the fee-type list decides which lines absorb them. The base-jurisdiction setting and the
 * error-correction and audit flags choose between formula variants. Every line then gets today's
 * date and fixed override defaults before it is added to the result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel.Channels;
using Unity;
using Utility.Standard.Dto;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using IRPServiceLayer.Standard.Enterprise.Service.ICommand;
using Utility.Standard.Util;

namespace IRPServiceLayer.Standard.Enterprise.Service.Impl.CommandService
{
    public partial class EntPaymentCommandService : IEntPaymentCommandService
    {
        /// <summary>
        /// Returns one MvSrvcTransFeeDto per entry of cdSrvcTransFeeDtoList, in the same order, and
        /// never filters entries out. A fee type that matches no branch still yields a line, with
        /// only its name, GL code, date and override fields set. Consumedcountycredit and
        /// PermitConsVehCrd are plain value parameters. Changing them affects only later iterations
        /// of this loop and never the caller. suppDto must be non-null because its keys are read
        /// before the loop starts. baseVehFeesDtos must be non-null for any fee type whose formula
        /// sums over it.
        /// </summary>
        private List<MvSrvcTransFeeDto> converToMvSrvcTransFeeDtoList(List<CdSrvcFeeTypeDto> cdSrvcTransFeeDtoList, List<SuppFeeDto> suppFeeDtoList, decimal baseFee, decimal baseCredit, decimal cadAllFee, decimal cadAllCrdt, decimal usdAllFee, decimal usdCrdtM, EntInvoiceDto entinvoiceDto, List<BaseVehFeesDto> baseVehFeesDtos, SupplementDto suppDto, decimal Consumedcountycredit, decimal countyStateCreditConsumedAmt, decimal ConsumedGVWCredit, decimal consumedCountyVehCredit, decimal consumedCountyStateVehCredit, decimal baseVehAdjustmentFee, decimal foreignFeeAdjustmentFee, SessionContext context, bool IsErrorCorr, bool IsAudit, decimal PermitConsVehCrd)
        {
            // The result list is filled in the same order as the configured fee types, one entry
            // per iteration.
            List<MvSrvcTransFeeDto> mvSrvcTransFeeDtoList = new List<MvSrvcTransFeeDto>();
            // Fetched once before the loop. Only the non-audit installment path reads it, and
            // there it goes to the billing service's quarter calculation.
            VehicleSupplementDto[] vehSuppDetails = null;

            // The supplement's vehicle details are loaded by account, fleet, fleet expiry year and
            // month, and supplement number. The same five-part key is used for every later
            // per-supplement lookup in this method.
            vehSuppDetails = this._iVehicleQueryService.fetchVehicleSuppDetails(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);

           

            // Each pass runs one if/else-if chain, so only the first matching fee-type branch sets
            // the amount. A type listed in a later branch with the same name never reaches that
            // branch.
            foreach (CdSrvcFeeTypeDto srvcFeeDto in cdSrvcTransFeeDtoList)
            {
                // Name and GL code are copied straight from the fee-type configuration. Only
                // SrvcFeeAmt depends on the branch taken below.
                MvSrvcTransFeeDto mvSrvcTransFeeDto = new MvSrvcTransFeeDto();
                mvSrvcTransFeeDto.SrvcTransFeeNm = srvcFeeDto.SrvcFeeType;
                mvSrvcTransFeeDto.SrvcTransGlCd = srvcFeeDto.FeeGlCd;

                // A fee supplied with the supplement takes priority over every computed formula
                // below. The first SuppFeeDto whose AdmFeeType equals the fee type, compared
                // case-sensitively, supplies the amount. Because this branch is checked first, a
                // supplied entry named "REG" or "BF1" stops the computed formulas for that type,
                // and the running credits are not touched on that iteration.
                if (suppFeeDtoList.Any(a => a.AdmFeeType.Equals(srvcFeeDto.SrvcFeeType)))
                {
                    // The matching AdmFeeM goes through Convert.ToDecimal. Any() has already
                    // confirmed that a match exists, so FirstOrDefault here returns the first
                    // matching entry's amount.
                    mvSrvcTransFeeDto.SrvcFeeAmt = Convert.ToDecimal(suppFeeDtoList.Where(a => a.AdmFeeType.Equals(srvcFeeDto.SrvcFeeType)).Select(a => a.AdmFeeM).FirstOrDefault());
                }

                //MADJ Adjustment Fee
                else if (StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "MADJ", "MADJI"))
                {
                    // A zero invoice adjustment leaves SrvcFeeAmt unset, so the MADJ or MADJI line
                    // keeps whatever amount the new DTO starts with.
                    if (entinvoiceDto.InvoiceAdjAmtUsd != decimal.Zero)
                    {
                        // The adjustment is taken in USD as stored on the invoice, without
                        // conversion or credit deduction.
                        mvSrvcTransFeeDto.SrvcFeeAmt = entinvoiceDto.InvoiceAdjAmtUsd;
                    }
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("REG") || srvcFeeDto.SrvcFeeType.Equals("IPTF")) //MSN-122 and 326
                {
                    // REG and IPTF amounts are computed only when the base jurisdiction is WY or
                    // WV, compared case-insensitively. For any other jurisdiction this branch sets
                    // no amount, and the later GVW/REG branch is not reached for REG.
                    if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WY"))
                    {
                        // WY uses base fee less base credit summed over all vehicles, plus the
                        // base vehicle adjustment, less both county-state consumed credits.
                        // Example: bases 300 and 200, credits 50 and 0, adjustment 20,
                        // county-state 30, county-state vehicle 10 gives 450 + 20 - 30 - 10 = 430.
                        mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.BaseM - a.BaseCreditM) + baseVehAdjustmentFee - countyStateCreditConsumedAmt
                            - consumedCountyStateVehCredit;
                    }
                    else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "WV"))
                    {
                        // WV uses weight fees instead of base fees. It subtracts the consumed GVW
                        // credit, the county credit and the full permit vehicle credit directly,
                        // without the clamp used by other branches. Example: weight net 600, GVW
                        // credit 40, county 25, permit 35 gives 500.
                        mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.WeightFeeM - a.WeightCreditM) - ConsumedGVWCredit
                            - Consumedcountycredit - PermitConsVehCrd;
                        // Clearing the county credit after WV has used it means a later line in
                        // the same loop, such as CREG or JRB, subtracts zero instead of deducting
                        // it again. PermitConsVehCrd is not cleared here.
                        Consumedcountycredit = 0;
                    }
                   
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("ADVL"))
                {
                    // ADVL uses the same base-plus-adjustment sum as the WY REG formula but
                    // deducts only the county-state vehicle credit, not the county-state credit
                    // amount. It does not touch either running credit.
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.BaseM - a.BaseCreditM) + baseVehAdjustmentFee
                        - consumedCountyStateVehCredit;
                }
                else if (StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "BF1", "FF1", "PC_REG_1", "AUD_REG"))
                {
                    //Base Registration Fee and Passenger car / Commercial Reg with First two months installment option
                    if (StringUtil.equalsIgnoreCase(suppDto.PaymentOption, Constants.PaymentType.Installment))
                    {
                        // All twelve accumulators start at zero and are filled by reference by the
                        // quarter calculation below. Any figure that the called service leaves
                        // untouched therefore stays zero in the formulas that follow.
                        decimal purchaseVehicleM = 0.00M;
                        decimal purchaseCreditM = 0.00M;
                        decimal baseFeeQ1M = 0.00M;
                        decimal baseCreditQ1M = 0.00M;
                        decimal baseFeeQ2M = 0.00M;
                        decimal baseCreditQ2M = 0.00M;
                        decimal baseFeeQ3M = 0.00M;
                        decimal baseCreditQ3M = 0.00M;
                        decimal baseFeeQ4M = 0.00M;
                        decimal baseCreditQ4M = 0.00M;
                        decimal baseFeeFMCrM = 0.00M;
                        decimal baseCreditFMCrM = 0.00M;

                        // The fleet and the supplement's permit credits are fetched again on every
                        // installment fee line. Each installment-type entry in the list costs
                        // these lookups.
                        FleetDto fleetDto = this._iFleetQueryService.getFleet(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm);
                        // The trailing 0 is passed as the last filter argument of the permit
                        // credit query. The permit credits fetched here feed only the non-audit
                        // quarter calculation, because the audit path loads its own correction
                        // permit credits.
                        List<VehiclePermitCreditDto> vehPermitCreditDtos = _iVehiclePermitCreditQueryService.fetchVehiclePermitCreditDtoList(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr, 0);

                        // Audit mode takes vehicle, fee and permit-credit data from the
                        // error-correction tables keyed by the supplement's UId. It never uses the
                        // live supplement rows or the baseVehFeesDtos argument.
                        if (IsAudit)
                        {
                            // Correction vehicle details are first looked up under the previous
                            // supplement number held in the session context.
                            CorrectionVehicleSupplementDto[] vehicleSupplementDtos = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(suppDto.getAccountNbr(), suppDto.getFltNbr(), suppDto.getFltExpCcYy(), suppDto.getFltExpMm(), context.OldSupplementNbr, suppDto.UId);
                            // If the previous supplement number finds nothing, the lookup is
                            // repeated with -1 in the supplement position. Both the correction fee
                            // and permit-credit queries below also pass -1 there.
                            if (vehicleSupplementDtos == null || vehicleSupplementDtos.Length == 0)
                            {
                                vehicleSupplementDtos = _iVehicleErrorCorrectionQueryService.fetchCorrVehDetails(suppDto.getAccountNbr(), suppDto.getFltNbr(), suppDto.getFltExpCcYy(), suppDto.getFltExpMm(), -1, suppDto.UId);
                            }
                            List<CorrectionBaseVehFeesDto> correctionBaseVehFeesDtos = _correctionBaseVehFeesDao.getCorBaseVehFee(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.UId, -1);
                            List<CorrectionVehiclePermitCreditDto> vehicleCorrectionPermitCreditDtos = _iErrorCorrectionVehiclePermitCreditQueryService.fetchCorrctionCorrectionVehiclePermitCreditDtoList(suppDto.getAccountNbr(), suppDto.getFltNbr(), suppDto.getFltExpCcYy(), suppDto.getFltExpMm(), -1, 0, suppDto.getUId());
                            // The audit billing service writes the purchase, the four quarters and
                            // the FMCr fee and credit pairs into the local accumulators through
                            // ref parameters.
                            _iAuditBillingQueryService.CalculateRegandCreditForQuaterPaymentForAudit(fleetDto, suppDto, vehicleSupplementDtos, correctionBaseVehFeesDtos, vehicleCorrectionPermitCreditDtos, ref purchaseVehicleM, ref purchaseCreditM, ref baseFeeQ1M, ref baseCreditQ1M,
                                                                                            ref  baseFeeQ2M, ref baseCreditQ2M, ref baseFeeQ3M, ref baseCreditQ3M, ref baseFeeQ4M, ref baseCreditQ4M, ref baseFeeFMCrM, ref baseCreditFMCrM, suppDto.UId);
                        }
                        else
                        {
                            // The non-audit path passes the caller's baseVehFeesDtos, the pre-loop
                            // vehicle details and freshly fetched per-vehicle fees. The billing
                            // command service fills the same twelve accumulators.
                            var vehicleFeesList = this._iVehicleQueryService.getVehiclesFees(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);
                            this._iBillingCommandService.CalculateRegandCreditForQuaterPayment(fleetDto, suppDto, vehSuppDetails, baseVehFeesDtos, vehPermitCreditDtos, vehicleFeesList, ref purchaseVehicleM, ref purchaseCreditM,
                                                                                         ref baseFeeQ1M, ref baseCreditQ1M, ref baseFeeQ2M, ref baseCreditQ2M, ref baseFeeQ3M, ref baseCreditQ3M, ref baseFeeQ4M, ref baseCreditQ4M, ref baseFeeFMCrM, ref baseCreditFMCrM);
                        }

                        // These three steps compute purchase + Q1 + Q2 - Q4 credit - Q4 fee.
                        // Example: purchase 100, Q1 50, Q2 40, Q4 fee 30, Q4 credit 5 gives 100 +
                        // 50 + 40 - 5 - 30 = 155. Q3 is subtracted separately in the non-PC
                        // formula, and neither formula adds it.
                        purchaseVehicleM = purchaseVehicleM + baseFeeQ1M;
                        purchaseVehicleM += baseFeeQ2M - baseCreditQ4M;
                        purchaseVehicleM -= baseFeeQ4M;
                        // Purchase credit gains the Q1 and Q2 credits, so the non-PC formula below
                        // subtracts purchase, Q1 and Q2 credits together.
                        purchaseCreditM += baseCreditQ1M;
                        purchaseCreditM += baseCreditQ2M;
                        // In installment mode, PC_REG_1 ignores the purchase totals built above
                        // and uses only the Q4 and FMCr figures.
                        if (StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "PC_REG_1"))
                        {
                            // Example: Q4 fee 80, Q4 credit 10, FMCr fee 20, FMCr credit 5 gives
                            // 80 + 10 - 20 - 5 = 65.
                            mvSrvcTransFeeDto.SrvcFeeAmt = baseFeeQ4M + baseCreditQ4M - baseFeeFMCrM - baseCreditFMCrM;
                            // In the installment branches the permit credit tracker is reduced by
                            // the line amount, but the amount itself is never lowered. Example:
                            // amount 65, credit 100 leaves the credit at 35 and the amount at 65.
                            if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                            {
                                if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                                {
                                    PermitConsVehCrd = 0;
                                }
                                else
                                {
                                    PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                }
                            }
                            else
                            {
                                if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                                {
                                    PermitConsVehCrd = 0;
                                }
                                else
                                {
                                    PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                }
                            }
                        }
                        else
                        {
                            // Non-PC installment amount is the adjusted purchase total less
                            // purchase credits, plus the base vehicle adjustment, less Q3 fee and
                            // credit. Example: 155 - 60 + 10 - 20 - 5 = 80.
                            mvSrvcTransFeeDto.SrvcFeeAmt = purchaseVehicleM - purchaseCreditM + baseVehAdjustmentFee
                                - baseFeeQ3M - baseCreditQ3M;
                            // The same credit bookkeeping as the PC_REG_1 case applies. An amount
                            // larger than the remaining permit credit clears the credit, and a
                            // smaller one reduces it by the amount, while the line amount stays as
                            // computed.
                            if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                            {
                                if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                                {
                                    PermitConsVehCrd = 0;
                                }
                                else
                                {
                                    PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                }
                            }
                            else
                            {
                                if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                                {
                                    PermitConsVehCrd = 0;
                                }
                                else
                                {
                                    PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                }
                            }
                        }

                    }
                    else
                    {
                        // Only a normal transaction, neither error correction nor audit, splits
                        // BF1, FF1 and PC_REG_1 by vehicle body style and jurisdiction.
                        // Corrections and audits use the single all-vehicle base formula in the
                        // else branch.
                        if(!IsErrorCorr && !IsAudit)
                        {
                            if (StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "PC_REG_1"))
                            {
                                // Vehicles are matched to fee rows by VehicleID equal to VehId,
                                // and BodyStyleInd must be exactly "PC", case-sensitive. A fee row
                                // whose vehicle is missing from the supplement's vehicle list
                                // counts toward neither PC_REG_1 nor FF1.
                                List<VehicleDto> tempVehicleDtos = _vehicleDao.fetchNoOfVehicles(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr).Where(x => x.BodyStyleInd == "PC").ToList();
                                // The base vehicle adjustment and the whole county credit go onto
                                // this PC line. Example: PC base net 250, adjustment 15, county
                                // credit 40 gives 225.
                                mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Where(x => tempVehicleDtos.Any(y => y.VehicleID == x.VehId)).Sum(a => a.BaseM - a.BaseCreditM) + baseVehAdjustmentFee - Consumedcountycredit;
                                // The county credit has been applied here, so it is zeroed to keep
                                // later lines from subtracting it again.
                                Consumedcountycredit = 0;
                                // For a positive amount, the remaining permit credit is taken off
                                // the line, but never more than the line amount. Example: amount
                                // 150 with credit 40 gives 110 and credit 0. Amount 30 with credit
                                // 40 gives 0 and leaves credit 10 for the next line.
                                if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                                {
                                    if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                                    {
                                        mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                        PermitConsVehCrd = 0;
                                    }
                                    else
                                    {
                                        PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                        mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                    }
                                }
                                else
                                {
                                    if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                                    {
                                        mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                        PermitConsVehCrd = 0;
                                    }
                                    else
                                    {
                                        mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                        PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                    }
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "FF1"))
                            {
                                // Non-PC vehicles only, the complement of the PC_REG_1 selection.
                                // The adjustment is carried by PC_REG_1 when that line is configured.
                                List<VehicleDto> tempVehicleDtos = _vehicleDao.fetchNoOfVehicles(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr).Where(x => x.BodyStyleInd != "PC").ToList();
                                // With configuration base 300 for non-PC vehicles, adjustment 15
                                // and county credit 40: if a PC_REG_1 line exists, the amount is
                                // 300 - 40 = 260. Without one, it is 300 + 15 - 40 = 275. The
                                // county credit goes to whichever of these lines comes first in
                                // the list.
                                mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Where(x => tempVehicleDtos.Any(y => y.VehicleID == x.VehId)).Sum(a => a.BaseM - a.BaseCreditM) + (cdSrvcTransFeeDtoList.Any(f => StringUtil.equalsIgnoreCaseOr(f.SrvcFeeType, "PC_REG_1")) ? 0.0M : baseVehAdjustmentFee) - Consumedcountycredit;
                                Consumedcountycredit = 0;
                                // Same permit credit clamp as above: the line is lowered by at
                                // most its own amount, and any credit left over carries on to
                                // later lines.
                                if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                                {
                                    if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                                    {
                                        mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                        PermitConsVehCrd = 0;
                                    }
                                    else
                                    {
                                        PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                        mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                    }
                                }
                                else
                                {
                                    if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                                    {
                                        mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                        PermitConsVehCrd = 0;
                                    }
                                    else
                                    {
                                        mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                        PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                    }
                                }
                            }
                            else if (StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "BF1") && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                            {

                                // For MO, BF1 is built from weight fees rather than base fees. It
                                // deducts the GVW, county-state vehicle and county credits.
                                // Example: weight net 700, GVW 50, county-state vehicle 20, county
                                // 30 gives 600.
                                mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.WeightFeeM - a.WeightCreditM) -
                                              ConsumedGVWCredit - consumedCountyStateVehCredit - Consumedcountycredit;
                                // Consumedcountycredit is subtracted in this MO formula and then
                                // zeroed, so later lines in this loop do not deduct it again.
                                Consumedcountycredit = 0;
                                // Example of the clamp here: 600 against a permit credit of 650
                                // sets the line to 0 and leaves 50 of credit for later lines.
                                if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                                {
                                    if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                                    {
                                        mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                        PermitConsVehCrd = 0;
                                    }
                                    else
                                    {
                                        PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                        mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                    }
                                }
                                else
                                {
                                    if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                                    {
                                        mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                        PermitConsVehCrd = 0;
                                    }
                                    else
                                    {
                                        mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                        PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                    }
                                }


                            }
                            else
                            {
                                // Generic first-installment base formula for normal transactions:
                                // all vehicles' base net plus the adjustment, less the county
                                // credit. The permit credit clamp follows.
                                mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.BaseM - a.BaseCreditM) + baseVehAdjustmentFee - Consumedcountycredit;
                                Consumedcountycredit = 0;
                                if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                                {
                                    if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                                    {
                                        mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                        PermitConsVehCrd = 0;
                                    }
                                    else
                                    {
                                        PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                        mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                    }
                                }
                                else
                                {
                                    if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                                    {
                                        mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                        PermitConsVehCrd = 0;
                                    }
                                    else
                                    {
                                        mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                        PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Error-correction and audit transactions use the all-vehicle base
                            // formula for every BF1, FF1 and PC_REG_1 line, with no body-style or
                            // jurisdiction split.
                            mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.BaseM - a.BaseCreditM) + baseVehAdjustmentFee - Consumedcountycredit;
                            Consumedcountycredit = 0;
                            // Positive amounts absorb the remaining permit credit up to their own
                            // size, and the excess credit stays available to later fee lines in
                            // this loop.
                            if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                            {
                                if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                    PermitConsVehCrd = 0;
                                }
                                else
                                {
                                    PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                    mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                }
                            }
                            else
                            {
                                if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                    PermitConsVehCrd = 0;
                                }
                                else
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                    PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                }
                            }
                        }

                    }
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("JRB"))
                {
                    // JRB uses the caller's aggregate baseFee and baseCredit instead of the
                    // per-vehicle rows. It then applies the county credit once and the permit
                    // credit clamp. Example: 500 - 50 + 10 - 20 = 440, and with 100 of credit left
                    // the line becomes 340.
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseFee - baseCredit + baseVehAdjustmentFee - Consumedcountycredit;
                    Consumedcountycredit = 0;
                    if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                        }
                    }
                    else
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "BF2", "FF2", "PC_REG_2"))
                {

                    // As with the first-installment lines, only normal transactions split
                    // second-installment lines by body style and jurisdiction.
                    if (!IsErrorCorr && !IsAudit)
                    {
                        if (StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "PC_REG_2"))
                        {
                            List<VehicleDto> tempVehicleDtos = _vehicleDao.fetchNoOfVehicles(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr).Where(x => x.BodyStyleInd == "PC").ToList();
                            // PC_REG_2 sums weight fee net over PC vehicles only and deducts the
                            // full GVW and county-state vehicle credits. The county credit is not
                            // used here.
                            mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Where(x => tempVehicleDtos.Any(y => y.VehicleID == x.VehId)).Sum(a => a.WeightFeeM - a.WeightCreditM) -
                                                         ConsumedGVWCredit - consumedCountyStateVehCredit;
                            // The remaining permit credit is consumed up to this line's amount,
                            // for example 90 against 120 leaves 0 on the line and 30 of credit.
                            if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                            {
                                if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                    PermitConsVehCrd = 0;
                                }
                                else
                                {
                                    PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                    mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                }
                            }
                            else
                            {
                                if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                    PermitConsVehCrd = 0;
                                }
                                else
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                    PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                }
                            }
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "FF2"))
                        {
                            // The complement selection: vehicles whose BodyStyleInd is anything
                            // other than "PC", including those with no body style set.
                            List<VehicleDto> tempVehicleDtos = _vehicleDao.fetchNoOfVehicles(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr).Where(x => x.BodyStyleInd != "PC").ToList();
                            // FF2 subtracts the permit credit directly and then clears
                            // PermitConsVehCrd, so no later line deducts it again.
                            mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Where(x => tempVehicleDtos.Any(y => y.VehicleID == x.VehId)).Sum(a => a.WeightFeeM - a.WeightCreditM) -
                                                        ConsumedGVWCredit - consumedCountyStateVehCredit - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else if (StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "BF2") && StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
                        {
                            // For MO, BF2 carries the base fee side, the mirror of MO BF1 carrying
                            // weight fees. The adjustment is added and the county credit is
                            // applied and cleared.
                            mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.BaseM - a.BaseCreditM) + baseVehAdjustmentFee - Consumedcountycredit;
                            Consumedcountycredit = 0;
                            if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                            {
                                if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                    PermitConsVehCrd = 0;
                                }
                                else
                                {
                                    PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                    mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                }
                            }
                            else
                            {
                                if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                    PermitConsVehCrd = 0;
                                }
                                else
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                    PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                }
                            }
                        }
                        else
                        {
                            // Generic second-installment formula: all vehicles' weight fee net,
                            // less GVW and county-state vehicle credits. The county credit is not
                            // used here.
                            mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.WeightFeeM - a.WeightCreditM) -
                                                     ConsumedGVWCredit - consumedCountyStateVehCredit;
                            if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                            {
                                if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                    PermitConsVehCrd = 0;
                                }
                                else
                                {
                                    PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                    mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                }
                            }
                            else
                            {
                                if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                    PermitConsVehCrd = 0;
                                }
                                else
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                    PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                }
                            }
                        }

                    }
                    else
                    {
                        // In correction and audit mode the second-installment amount is the
                        // all-vehicle weight formula. The permit credit is applied only when the
                        // result is positive, and zero or negative results are kept as computed.
                        mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.WeightFeeM - a.WeightCreditM) - ConsumedGVWCredit - consumedCountyStateVehCredit;
                        if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                        {
                            if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                            {
                                // Example: 300 against a permit credit of 120 gives 180 and clears
                                // the credit. 100 against 120 gives 0 and leaves 20.
                                if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                    PermitConsVehCrd = 0;
                                }
                                else
                                {
                                    PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                    mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                }
                            }
                            else
                            {
                                if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                                    PermitConsVehCrd = 0;
                                }
                                else
                                {
                                    mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                                    PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                                }
                            }
                        }

                    }
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("TRL"))
                {
                    // TRL, AGE, LVEH, HYBRID, ELECTRIC and ACHD are plain fee-minus-credit sums
                    // over all fee rows. They never read or change the running county or permit
                    // credits.
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.WeightFeeM - a.WeightCreditM);
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("AGE"))
                {
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.AgeFeeM - a.AgeCreditM);
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("GVW") || srvcFeeDto.SrvcFeeType.Equals("REG"))
                {
                    // The GVW line subtracts the whole remaining permit credit without clamping,
                    // so its amount can go below zero. PermitConsVehCrd is not cleared afterwards.
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.WeightFeeM - a.WeightCreditM) - PermitConsVehCrd;
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("LVEH"))
                {
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.LightVehFeeM - a.LightVehCreditM);
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("CREG"))
                {
                    // CREG deducts the running county credit, the consumed county vehicle credit
                    // and the remaining permit credit from the county registration net. Example:
                    // 200 - 30 - 10 - 25 = 135. Only the county credit is then cleared.
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.BaseCntyRegM - a.BaseCntyRegCreditM) - Consumedcountycredit - consumedCountyVehCredit - PermitConsVehCrd;
                    Consumedcountycredit = 0;
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("HYBRID"))
                {
                    // Hybrid fee less hybrid credit across all fee rows, with no credit
                    // deductions.
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.HybridFeeM - a.HybridCreditM);
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("ELECTRIC"))
                {
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.ElectricFeeM - a.ElectricCreditM);
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("ACHD"))
                {
                    // ACHD sums the EqualHWY fee and credit pair across all fee rows.
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.EqualHWYFeeM - a.EqualHWYFeeCreditM);
                }
                // Start 3 TRLR1 fees
                else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "TRLRTF1"))
                {
                    // Registrant details are loaded for the supplement to get each vehicle's gross
                    // weight. A fee row whose vehicle has no registrant entry is left out of the
                    // sum.
                    RegistrantDto[] tempVehicleRegDtos = _iVehicleQueryService.fetchRegDetails(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);
                    // The two trailer lines split registrants at a gross weight of 2000. Below
                    // 2000 goes to TRLRTF1, and 2000 or more, including exactly 2000, goes to
                    // TRLRTF2, so each registrant lands in exactly one of the two sums.
                    List<RegistrantDto> lessthan2000WeightRegistrantDtos = tempVehicleRegDtos.Where(x => x.getGrossWgtQ() < 2000).ToList();
                    // Base fee net for the lighter trailers only. Neither the adjustment nor the
                    // county credit is included, and the permit credit clamp follows.
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Where(x => lessthan2000WeightRegistrantDtos.Any(y => y.VehicleID == x.VehId)).Sum(a => a.BaseM - a.BaseCreditM);
                    if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                    {
                        // If the amount exceeds the remaining permit credit, the whole credit is
                        // taken off and cleared. Otherwise the credit shrinks by the amount and
                        // the line becomes 0.
                        if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                        }
                    }
                    else
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "TRLRTF2"))
                {
                    RegistrantDto[] tempVehicleRegDtos = _iVehicleQueryService.fetchRegDetails(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr);
                    // The heavier half of the 2000 split, so TRLRTF1 and TRLRTF2 together cover
                    // all registrants in the supplement.
                    List<RegistrantDto> greaterthan2000WeightRegistrantDtos = tempVehicleRegDtos.Where(x => x.getGrossWgtQ() >= 2000).ToList();
                    // Base fee net for the heavier trailers, followed by the same permit credit
                    // clamp.
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Where(x => greaterthan2000WeightRegistrantDtos.Any(y => y.VehicleID == x.VehId)).Sum(a => a.BaseM - a.BaseCreditM);
                    if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                        }
                    }
                    else
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "PC_REG_1"))
                {
                    // PC selection by exact "PC" body style, summing base fee net only, with no
                    // adjustment or county credit.
                    List<VehicleDto> tempVehicleDtos = _vehicleDao.fetchNoOfVehicles(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr).Where(x => x.BodyStyleInd == "PC").ToList();
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Where(x => tempVehicleDtos.Any(y => y.VehicleID == x.VehId)).Sum(a => a.BaseM - a.BaseCreditM);
                    if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                        }
                    }
                    else
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                        }
                    }
                }
                else if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ID") && StringUtil.equalsIgnoreCaseOr(srvcFeeDto.SrvcFeeType, "PC_REG_2"))
                {
                    List<VehicleDto> tempVehicleDtos = _vehicleDao.fetchNoOfVehicles(suppDto.AccountNbr, suppDto.FltNbr, suppDto.FltExpCcYy, suppDto.FltExpMm, suppDto.SuppNbr).Where(x => x.BodyStyleInd == "PC").ToList();
                    // PC selection summing weight fee net with no GVW or county-state deductions,
                    // followed by the clamp.
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Where(x => tempVehicleDtos.Any(y => y.VehicleID == x.VehId)).Sum(a => a.WeightFeeM - a.WeightCreditM);
                    if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                        }
                    }
                    else
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                        }
                    }
                }

                // End 3 TRLR1 fees
                else if (srvcFeeDto.SrvcFeeType.Equals("TRLATF"))
                {
                    // TRLATF, TRLPTF and TRLLTF share one formula: all vehicles' base net less the
                    // county credit, then the permit credit clamp. Whichever of them comes first
                    // in the list takes the county credit, and the later ones subtract zero.
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.BaseM - a.BaseCreditM) - Consumedcountycredit;
                    // Cleared so a second trailer line in the same list does not deduct the county
                    // credit again.
                    Consumedcountycredit = 0;
                    if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                        }
                    }
                    else
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                        }
                    }
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("TRLPTF"))
                {
                    // Same base-less-county formula as TRLATF. If both are configured, only the
                    // earlier one carries the county credit.
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.BaseM - a.BaseCreditM) - Consumedcountycredit;
                    Consumedcountycredit = 0;
                    if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                        }
                    }
                    else
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                        }
                    }
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("TRLLTF"))
                {
                    // Same formula again. By the time this line runs, an earlier trailer or base
                    // line may already have used up the county and permit credits.
                    mvSrvcTransFeeDto.SrvcFeeAmt = baseVehFeesDtos.Sum(a => a.BaseM - a.BaseCreditM) - Consumedcountycredit;
                    Consumedcountycredit = 0;
                    if (mvSrvcTransFeeDto.SrvcFeeAmt > 0)
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt > PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                        }
                    }
                    else
                    {
                        if (mvSrvcTransFeeDto.SrvcFeeAmt < PermitConsVehCrd)
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = mvSrvcTransFeeDto.SrvcFeeAmt - PermitConsVehCrd;
                            PermitConsVehCrd = 0;
                        }
                        else
                        {
                            mvSrvcTransFeeDto.SrvcFeeAmt = 0;
                            PermitConsVehCrd = PermitConsVehCrd - mvSrvcTransFeeDto.SrvcFeeAmt;
                        }
                    }
                }
                else if (srvcFeeDto.SrvcFeeType.Equals("JRF"))
                {
                    // JRF totals the foreign USD and CAD fees net of credits plus the foreign
                    // adjustment. Outside a Canadian jurisdiction it removes the base net.
                    // Example: USD 500 - 50, CAD 200 - 20, adjustment 10, base 100 - 10 gives 450
                    // + 180 + 10 - 90 = 550. In a Canadian jurisdiction the base is kept, giving
                    // 640.
                    mvSrvcTransFeeDto.SrvcFeeAmt = (usdAllFee - usdCrdtM) + (cadAllFee - cadAllCrdt)
                        + foreignFeeAdjustmentFee - (Constants.IsCanadianJurisdiction ? 0.0M : (baseFee - baseCredit));
                }
                // Start JURFCAD fees
                else if (srvcFeeDto.SrvcFeeType.Equals("JRFCAD"))
                {
                    // JRFCAD mirrors JRF: the base net is removed only in a Canadian jurisdiction.
                    // With the JRF example numbers, a Canadian jurisdiction gives 550 and any
                    // other gives 640.
                    mvSrvcTransFeeDto.SrvcFeeAmt = (cadAllFee - cadAllCrdt) + (usdAllFee - usdCrdtM) 
                        + foreignFeeAdjustmentFee - (Constants.IsCanadianJurisdiction ? (baseFee - baseCredit) : 0.0M);
                }
                // End JURFCAD fees
                mvSrvcTransFeeDto.SrvcTransDt = DateTime.Today;
                // Every line starts with no override: zero override amount, an empty authorisation
                // and the "N" flag.
                mvSrvcTransFeeDto.OrAmt = 0;
                mvSrvcTransFeeDto.OrAuth = string.Empty;
                mvSrvcTransFeeDto.OverF = "N";

                // The line is added even when no branch set an amount, so the caller always gets
                // one entry per configured fee type.
                mvSrvcTransFeeDtoList.Add(mvSrvcTransFeeDto);
            }
            // The caller gets the lines in fee-type order. Changes to the county and permit
            // credits stay inside this method.
            return mvSrvcTransFeeDtoList;
        }
    }
}
