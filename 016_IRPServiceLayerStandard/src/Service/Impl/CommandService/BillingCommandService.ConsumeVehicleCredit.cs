/*
 * Applies a fleet's available vehicle credits against the fees of an AVE or CMB supplement and
 * records them as consumed on an invoice. It gathers the fleet's available GVW and county/state
 * credit rows and loads base/weight fee rows, from correction tables when the supplement type is
 * AUD, EOD or EOU. It narrows fees to vehicles eligible for county credit. It then prorates each
 * credit vehicle's total by months remaining and greedily pairs credit vehicles with fee vehicles.
 * Finally it updates the matched credit rows, writing a before and after transaction-log image
 * around each update.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using IRPDataLayer.ErrorCorrection.Dao;
using Unity;
using Utility.Standard.Dto.Errorcorrection;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Util;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Util;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class BillingCommandService : IBillingCommandService
    {
       /// <summary>
        /// ConsumeVehicleCredit
        /// </summary>
        private void ConsumeVehicleCredit(SupplementDto supplementDto,int InvNO, SessionContext irpSessionContext)
        #region Implementation
        {
            logger.debug("Entering BillingCommandService.ConsumeVehicleCredit()");
            List<McsIrVehCreditDto> mcsIrVehCreditList = new List<McsIrVehCreditDto>();
            // Program indicator passed to every transaction-log entry written by this method.
            string PROGRAM_IND = TransLog.INVOICE_PROGRAM_IND;
            // Nothing happens for supplement types other than AVE or CMB; the comparison ignores
            // case.
            if (StringUtil.equalsIgnoreCaseOr(supplementDto.getSuppTypeInd(), new string[] { "AVE", "CMB" }))
            #region Gather Credits
            {  
                // Weight (GVW) credits still in available status for this fleet and expiration
                // period; the county/state credits fetched next are appended to the same list so
                // both types are processed together.
                mcsIrVehCreditList.AddRange(_mcsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT,
                    supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.AVIALABLE,-1));

                mcsIrVehCreditList.AddRange(_mcsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.CNTY_STATE_CREDIT,
                    supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.AVIALABLE, -1));

                // isCorrection decides where fees and vehicle-supplement rows are read from, and
                // which supplement number is stamped on consumed credits.
                bool isCorrection = false;
                List<BaseVehFeesDto> baseVehFeesDtos = new List<BaseVehFeesDto>();
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "AUD", "EOD", "EOU" }))
                {
                    isCorrection = true;
                    //For correction get only those credit for which Credit's SupNbr is less that OldSupNbr
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "EOD", "EOU" }))
                    {
                        // Credits created on or after the supplement being corrected are dropped;
                        // only AUD keeps the full list.
                        mcsIrVehCreditList = mcsIrVehCreditList.Where(a => a.SupNbr < irpSessionContext.OldSupplementNbr).ToList();
                    }

                    //Query Vehicle BaseVehFees depending on suppIndType since Corr EntityTable holds the same
                    var result = _correctionBaseVehFeesDao.getCorBaseVehFee(supplementDto.AccountNbr,
                        supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm,
                        supplementDto.UId, -1).ToArray();
                    // Correction fee rows are handled as BaseVehFeesDto so the matching below
                    // treats both sources alike.
                    baseVehFeesDtos = result.ToList<BaseVehFeesDto>();
                }
                else
                {
                    //Query BaseVehFees
                    baseVehFeesDtos = _iVehicleQueryService.getBaseVehFeesDtos(supplementDto.AccountNbr,
                       supplementDto.FltNbr, supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                }
                // Fee rows are restricted to vehicles whose supplement row has service type AVE
                // and no county credit consumed yet; if no supplement rows come back, the fee list
                // is left unfiltered.
                if (!isCorrection)
                {
                    //Query VehicleSupplement to check for County Credits
                    List<VehicleSupplementDto> vehsupplementDtos = (_iVehicleQueryService.getVehicleSupplementFor(supplementDto.AccountNbr,
                            supplementDto.FltNbr, supplementDto.FltExpCcYy,
                            supplementDto.FltExpMm, supplementDto.SuppNbr)).ToList();

                    // Only filters when rows exist, so an empty result does not wipe out all fee
                    // vehicles.
                    if (vehsupplementDtos.Count > 0)
                    {
                        //Filter VehicleSupplement by AVE supTypeInd and ConsumedAmt is 0
                        vehsupplementDtos = vehsupplementDtos.Where(a =>
                            StringUtil.equalsIgnoreCase(a.SrvcTypeInd, "AVE") && a.CountyCreditConsumedAmt <= 0.0m).ToList();

                        //Filter BaseVehFees by VehicleSupplement
                        baseVehFeesDtos = baseVehFeesDtos.Where(a => vehsupplementDtos.Any(b => b.VehID.Equals(a.VehId))).ToList();
                    }
                }
                else
                {
                    //Query correction VehicleSupplement to check for County Credits
                    List<CorrectionVehicleSupplementDto> correctionVehicleSupplementDtos = (_correctionVehicleSupplementDao.fetchCorrVehDetails
                        (supplementDto.AccountNbr, supplementDto.FltNbr,
                            supplementDto.FltExpCcYy, supplementDto.FltExpMm,
                            irpSessionContext.getOldSupplementNbr(), supplementDto.UId)).ToList();

                    // Same filtering as the non-correction branch, using the correction supplement
                    // rows of the old supplement number.
                    if(correctionVehicleSupplementDtos.Count > 0)
                    {
                        //Filter VehicleSupplement by AVE supTypeInd and ConsumedAmt is 0
                        correctionVehicleSupplementDtos = correctionVehicleSupplementDtos.Where(a =>
                            StringUtil.equalsIgnoreCase(a.SrvcTypeInd, "AVE") && a.CountyCreditConsumedAmt <= 0.0m).ToList();

                        //Filter BaseVehFees by VehicleSupplement
                        baseVehFeesDtos = baseVehFeesDtos.Where(a => correctionVehicleSupplementDtos.Any(b => b.VehID.Equals(a.VehId))).ToList();
                    }
                }
                // Credits that start after the supplement's effective date are not usable and are
                // removed before totals are built.
                mcsIrVehCreditList = mcsIrVehCreditList.Where(a =>
                    supplementDto.SuppEffDate >= a.CrdtStartDt).ToList();

                // With no usable credits, no rows are updated and no log entries are written.
                if (mcsIrVehCreditList.Count > 0)
                {
                    // Groups credit rows per vehicle, summing original amounts separately for
                    // county/state (Advalorem) and GVW (WeightCredit); start and end dates come
                    // from the group's first row, so rows of one vehicle are assumed to share a
                    // period.
                    var mcsIrVehCreditListData = mcsIrVehCreditList.GroupBy(a => new
                        { a.AccountNbr, a.FlExpCcyy, a.FlNbr, a.FlExpMm, a.VehId })
                        .Select(b => new
                        {
                            b.Key.AccountNbr,
                            b.Key.FlNbr,
                            b.Key.FlExpCcyy,
                            b.Key.FlExpMm,
                            b.Key.VehId,
                            Advalorem= b.Where(a=> StringUtil.equalsIgnoreCase(a.CrdtTypeInd, Constants.CREDIT.CNTY_STATE_CREDIT)).Sum(a=> a.OrigCrdtM),
                            WeightCredit= b.Where(a=> StringUtil.equalsIgnoreCase(a.CrdtTypeInd, Constants.CREDIT.GVW_CREDIT)).Sum(a => a.OrigCrdtM),
                            CreditStartDate = b.Select(a => a.CrdtStartDt).FirstOrDefault(),
                            CreditEndDate = b.Select(a => a.CrdtEndDt).FirstOrDefault()
                        }).ToList().OrderByDescending(a => a.Advalorem + a.WeightCredit);

                    //Fetch CreditEndDate and CreditStartDate for each vehicle and slice that credit amount
                    //If CreditEndDate is in future calculate proportion of that amount accordingly based on days left
                    List<VehicleCreditVo> vehicleCreditAmts = new List<VehicleCreditVo>();
                    // Each vehicle's credit is prorated by whole months left between the reference
                    // date and the credit end date.
                    foreach (var credit in mcsIrVehCreditListData)
                    {
                        // The reference date is the later of the supplement effective date and
                        // now, so a back-dated supplement never yields more than the credit left
                        // today.
                        var suppEffDate = (supplementDto.SuppEffDate > DateTime.Now) ? supplementDto.SuppEffDate : DateTime.Now; // Determine SuppDate greater than today date 
                        // Month differences ignore days: a credit spanning 12 months with 3 months
                        // elapsed gives orignDate 12 and currentDate 3, so 1200 of original credit
                        // prorates to 1200 × 9 / 12 = 900.
                        int currentDate = ((suppEffDate.Year - credit.CreditStartDate.Year) * 12) +
                                          suppEffDate.Month - credit.CreditStartDate.Month;
                        int orignDate = ((credit.CreditEndDate.Year - credit.CreditStartDate.Year) * 12) +
                                          credit.CreditEndDate.Month - credit.CreditStartDate.Month;
                        // A reference date before the credit start is treated as zero elapsed
                        // months, giving the full credit.
                        if (currentDate < 0)
                            currentDate = 0;
                        decimal advalorem = 0.00m;
                        // A credit whose start and end fall in the same month (orignDate 0)
                        // contributes nothing, which also avoids dividing by zero.
                        if (orignDate > 0)
                            advalorem = credit.Advalorem* (orignDate-currentDate) / orignDate;

                        decimal weight = 0.00m;
                        if (orignDate > 0)
                            weight = credit.WeightCredit * (orignDate - currentDate) / orignDate;

                        vehicleCreditAmts.Add(new VehicleCreditVo
                        {
                            AccountNbr = credit.AccountNbr,
                            FlNbr = credit.FlNbr,
                            FlExpCCYY = credit.FlExpCcyy,
                            FlExpMn = credit.FlExpMm,
                            VehId = credit.VehId,
                            AdValoremCredit=advalorem,
                            WeightCredit=weight
                        });
                    }
                    // Largest prorated credits are matched first, so they get first pick of fee
                    // vehicles.
                    vehicleCreditAmts = vehicleCreditAmts.OrderByDescending(a => a.AdValoremCredit+a.WeightCredit).ToList();
                    // Each tuple holds credit VehId, fee VehId, ad valorem amount, weight amount
                    // and their total.
                    List<Tuple<int, int, decimal, decimal, decimal>> vehicleCreditConsumedAmts= new List<Tuple<int, int, decimal, decimal, decimal>>(); //VehId,ConAmt 
                    // Greedy matching: each credit vehicle is paired with at most one fee vehicle,
                    // the one that would absorb the most credit.
                    foreach (VehicleCreditVo vehicleCreditAmt in vehicleCreditAmts)
                        #region Calculate Vehicle Credit Amount
                    {
                        List<Tuple<int, int, decimal, decimal, decimal>> tempvehicleCreditassociated = new List<Tuple<int, int, decimal, decimal, decimal>>();
                        foreach (var basevehFeesDto in baseVehFeesDtos)
                        #region Calculate Advalorem Weight Consume Amount
                        {
                            // A fee vehicle already paired with an earlier credit vehicle is
                            // skipped, so each fee vehicle receives credit from at most one credit
                            // vehicle.
                            if (vehicleCreditConsumedAmts.Any(a => a.Item2.Equals(basevehFeesDto.VehId)))
                                continue;

                            decimal advConAmt = 0.00m, weightConAmt = 0.00m, totConAmt = 0.00m;
                            // Outstanding fees are the charged amounts minus credits already
                            // applied; either can be negative.
                            decimal baseFees = basevehFeesDto.BaseM - basevehFeesDto.BaseCreditM;
                            decimal weightFees = basevehFeesDto.WeightFeeM - basevehFeesDto.WeightCreditM;

                            // Vehicles whose combined outstanding fees are zero or negative are
                            // not candidates at all.
                            if ((baseFees + weightFees) > 0)
                            {
                                if (baseFees > 0)
                                {
                                    // A negative weight balance reduces the base amount available;
                                    // for example base 100 and weight -30 leaves 70 to absorb ad
                                    // valorem credit.
                                    if (weightFees < 0)
                                        baseFees = baseFees + weightFees;

                                    // Consumption happens only when both the fee and the credit
                                    // exceed the configured minimum; the amount is the smaller of
                                    // the two, for example fee 70 against credit 900 consumes 70.
                                    if (baseFees > Constants.IrpSettings.MinimumAmountForConsumption && vehicleCreditAmt.AdValoremCredit > Constants.IrpSettings.MinimumAmountForConsumption)
                                        advConAmt = (baseFees > vehicleCreditAmt.AdValoremCredit)
                                            ? vehicleCreditAmt.AdValoremCredit
                                            : baseFees;
                                }
                                if (weightFees > 0)
                                {
                                    // Mirror of the base case: a negative base balance reduces the
                                    // weight amount that can absorb GVW credit.
                                    if (baseFees < 0)
                                        weightFees = weightFees + baseFees;
                                    if (weightFees > Constants.IrpSettings.MinimumAmountForConsumption && vehicleCreditAmt.WeightCredit > Constants.IrpSettings.MinimumAmountForConsumption)
                                        weightConAmt = (weightFees > vehicleCreditAmt.WeightCredit)
                                            ? vehicleCreditAmt.WeightCredit
                                            : weightFees;
                                }

                                totConAmt = advConAmt + weightConAmt;
                                // Candidate pairs are recorded even when both consumed amounts are
                                // zero.
                                tempvehicleCreditassociated.Add(Tuple.Create(vehicleCreditAmt.VehId, basevehFeesDto.VehId,
                                    advConAmt, weightConAmt, totConAmt));
                            }
                            #endregion
                        }
                        if (tempvehicleCreditassociated.Count > 0)
                        {
                            // Picks the fee vehicle with the highest total consumption for this
                            // credit vehicle; ties keep the earlier fee row because
                            // OrderByDescending is stable.
                            var VehicleCreditConsume = tempvehicleCreditassociated.OrderByDescending(a => a.Item5).First();
                            vehicleCreditConsumedAmts.Add(VehicleCreditConsume);
                        }
                        #endregion
                    }
                    // Second phase writes the chosen pairings back to every credit row of the
                    // credit vehicle.
                    foreach (var vehicleCreditConsumedAmt in vehicleCreditConsumedAmts)
                    {
                        List<McsIrVehCreditDto> GetmcsIrVehCreditLists =
                            mcsIrVehCreditList.Where(a => a.VehId.Equals(vehicleCreditConsumedAmt.Item1)).ToList();
                        foreach (var GetmcsIrVehCreditList in GetmcsIrVehCreditLists)
                        {
                            McsIrVehCreditDto beforeMcsIrVehCreditList = GetmcsIrVehCreditList;
                            decimal conCrdtMR = 0.00m;
                            // County/state rows get the ad valorem amount and GVW rows the weight
                            // amount; rows of any other type are skipped and not logged.
                            if (StringUtil.equalsIgnoreCase(GetmcsIrVehCreditList.CrdtTypeInd,
                                Constants.CREDIT.CNTY_STATE_CREDIT))
                                conCrdtMR = vehicleCreditConsumedAmt.Item3;
                            else if (StringUtil.equalsIgnoreCase(GetmcsIrVehCreditList.CrdtTypeInd,
                                Constants.CREDIT.GVW_CREDIT))
                                conCrdtMR = vehicleCreditConsumedAmt.Item4;
                            else
                                continue;

                            // The before image is captured with getString() before any field is
                            // changed, so it reflects the row as loaded.
                            _transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                DBTablesNames.MCS_IR_VEH_CREDIT, "U",
                                "B", PROGRAM_IND, beforeMcsIrVehCreditList.getString());
                            GetmcsIrVehCreditList.ConCrdtM = conCrdtMR;
                            GetmcsIrVehCreditList.CrdtStatusInd = Constants.paymentStatusInd.Consumed;
                            GetmcsIrVehCreditList.ConInvoiceNbr = InvNO;
                            GetmcsIrVehCreditList.ConVehId = vehicleCreditConsumedAmt.Item2;
                            // Corrections record the old supplement number as the consuming
                            // supplement; other supplements use the current one.
                            GetmcsIrVehCreditList.ConSupNbr = (int)(isCorrection ? irpSessionContext.getOldSupplementNbr() : irpSessionContext.getSupplementNbr());
                            GetmcsIrVehCreditList.ConDt = DateTime.Now;
                            GetmcsIrVehCreditList.LastUpdTs = DateTime.Now;
                            GetmcsIrVehCreditList.LastUpdUserid = irpSessionContext.getUserId();
                            GetmcsIrVehCreditList.WorkStationId = irpSessionContext.getWorkstationId();
                            GetmcsIrVehCreditList.OfficeId = irpSessionContext.getOfficeId();
                            // The row is saved with its status set to consumed and its invoice
                            // number, then the after image is logged.
                            _mcsIrVehCreditDao.updateMcsIrVehCreditDto(GetmcsIrVehCreditList);
                            _transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(),
                                DBTablesNames.MCS_IR_VEH_CREDIT, "U",
                                "A", PROGRAM_IND, GetmcsIrVehCreditList.getString());
                        }
                    }

                }

            }
            #endregion
         
        }
        #endregion
    }
}
