/*
 * Consumes available county-state and county credits for a fleet supplement against each vehicle's
 * outstanding base and county registration fees, and writes each consumption and any leftover
 * balance back through the credit DAO. Available credits of three types are loaded first. Fee rows
 * then come from the correction tables for supplement types AUD, EOD and EOU, or from the vehicle
 * query service otherwise. Each fee row is reduced by credit already recorded on its vehicle
 * supplement before a two-index walk pairs credits, largest first, with vehicles. A credit larger
 * than a vehicle's need is split into a consumed row and a new available row, and every update and
 * insert is bracketed by transaction-log entries through the shared _transLog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Util;
using Utility.Standard.Dto.IRP;
using Utility.Standard.Dto.Errorcorrection;
using IRPServiceLayer.Standard.Service.ICommand;
using IRPServiceLayer.Standard.Service.IQuery;
using System.Transactions;
using IRPDataLayer.Standard.Dao;
using IRPDataLayer.ErrorCorrection.Dao;
using GenDataLayer.Standard.Dao;
using GenServiceLayer.Standard.Service.IQuery;
using GenServiceLayer.Standard.Util;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class BillingCommandService : IBillingCommandService
    {
        /// <summary>
        /// InvNO becomes the consuming invoice number on each consumed credit. irpSessionContext
        /// supplies the old supplement number for correction types and the user, workstation and
        /// transaction id for audit fields. Any exception is logged and rethrown wrapped, so
        /// callers see a plain Exception carrying the inner one.
        /// </summary>
        private void updateMcsIrVehCreditforGVWCredit(SupplementDto supplementDto, int InvNO, SessionContext irpSessionContext)
        {
            logger.debug("Entering BillingCommandService.updateMcsIrVehCreditforGVWCredit()");

            try
            {
                // Set true for the correction supplement types AUD, EOD and EOU; it later makes
                // consumed credits record the session's old supplement number instead of the
                // current one.
                Boolean isError = false;

                TransLog transLog = this._transLog;

                // Holds available credits for the account, fleet and expiry. GVW_CREDIT rows are
                // loaded alongside the two county types and count toward the threshold sum, but
                // only CNTY_STATE_CREDIT and CNTY_CREDIT are walked for consumption below.
                List<McsIrVehCreditDto> Credits = new List<McsIrVehCreditDto>();

                List<string> creditTypesToConsume = new List<string>();

                // Each call passes the AVIALABLE status and -1 as the final argument; the three
                // result sets are concatenated in the order GVW, county, county-state and are
                // re-sorted later.
                Credits.AddRange(_mcsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT, supplementDto.FltExpCcYy,
                    supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.AVIALABLE, -1));

                Credits.AddRange(_mcsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.CNTY_CREDIT, supplementDto.FltExpCcYy,
                                   supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.AVIALABLE, -1));

                Credits.AddRange(_mcsIrVehCreditDao.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.CNTY_STATE_CREDIT, supplementDto.FltExpCcYy,
                                   supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.AVIALABLE, -1));


                List<BaseVehFeesDto> baseVehFeesList = new List<BaseVehFeesDto>();
                // AUD, EOD and EOU read fee rows from the correction base fee DAO keyed by the
                // supplement's UId; other types read the live fee rows for the current supplement
                // number.
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "AUD", "EOD", "EOU" }))
                {
                    isError = true;
                    // For EOD and EOU only, credits are narrowed to those whose SupNbr is below
                    // the session's old supplement number, so credits from that supplement or
                    // later are not reused; AUD keeps every credit loaded.
                    if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "EOD", "EOU" }))
                    {
                        Credits = Credits.Where(a => a.SupNbr < irpSessionContext.OldSupplementNbr).ToList();
                    }
                    var corBaseVehFeeList = _correctionBaseVehFeesDao.getCorBaseVehFee(supplementDto.AccountNbr, supplementDto.FltNbr,
                                                supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.UId, -1).ToArray();
                    // The array is copied into a list so rows can be indexed by vNo in the
                    // consumption loop.
                    baseVehFeesList = corBaseVehFeeList.ToList<BaseVehFeesDto>();
                }
                else
                {
                    // For regular supplements the fee rows belong to the current SuppNbr, and each
                    // row carries its own SupNbr and VehId for the supplement lookup below.
                    baseVehFeesList = this._iVehicleQueryService.getBaseVehFeesDtos(supplementDto.AccountNbr, supplementDto.FltNbr,
                                                supplementDto.FltExpCcYy, supplementDto.FltExpMm, supplementDto.SuppNbr);
                }


                // Both branches net each fee row against credit already recorded as consumed on
                // its vehicle supplement record. They differ only in where that record comes from:
                // correction supplements by UId, or the live supplement by vehicle id. The changes
                // go to the in-memory fee rows used by the walk below.
                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "AUD", "EOD", "EOU" }))
                {
                    foreach (var credit in baseVehFeesList)
                    {
                        List<CorrectionVehicleSupplementDto> corrVehicleSupplementDtoList = new List<CorrectionVehicleSupplementDto>();

                        CorrectionVehicleSupplementDto crrVeh = new CorrectionVehicleSupplementDto();
                        corrVehicleSupplementDtoList = _correctionVehicleSupplementDao.fetchCorrVehSuppDtos(credit.AccountNbr,
                                                                                credit.FltNbr, credit.FltExpCcYy, credit.FltExpMm,
                                                                                credit.SupNbr, supplementDto.UId, new string[0]);
                        // Only the first correction supplement record returned is used; a null or
                        // empty result leaves the fee row unchanged.
                        crrVeh = (corrVehicleSupplementDtoList != null && corrVehicleSupplementDtoList.Count > 0) ? corrVehicleSupplementDtoList[0] : null;
                        if (crrVeh != null)
                        {
                            if (crrVeh.CntyStateCreditConAmt > 0)
                            {
                                // Netting happens only when the result stays non-negative.
                                // Example: BaseM 500, BaseCreditM 100 and 150 consumed give BaseM
                                // 250 and BaseCreditM 0, so the later trace is 250. With 450
                                // consumed the result would be -50, and the row stays at 500 and
                                // 100.
                                if ((credit.BaseM - credit.BaseCreditM - crrVeh.CntyStateCreditConAmt) >= 0)
                                {
                                    credit.BaseM = credit.BaseM - credit.BaseCreditM - crrVeh.CntyStateCreditConAmt; ;
                                    credit.BaseCreditM = 0M;
                                }

                            }
                            // The same netting rule is applied to the county registration fee and
                            // its credit, independent of the state result above.
                            if (crrVeh.CountyCreditConsumedAmt > 0)
                            {
                                if ((credit.BaseCntyRegM - credit.BaseCntyRegCreditM - crrVeh.CountyCreditConsumedAmt) >= 0)
                                {
                                    credit.BaseCntyRegM = credit.BaseCntyRegM - credit.BaseCntyRegCreditM - crrVeh.CountyCreditConsumedAmt;
                                    credit.BaseCntyRegCreditM = 0M;
                                }

                            }
                        }
                    }
                }
                else
                {
                    foreach (var baseVehFees in baseVehFeesList)
                    {
                        var vehicleSupplement = this._vehicleSupplementDao.getVehicleSupplementDetails(baseVehFees.AccountNbr, baseVehFees.FltNbr,
                                        baseVehFees.FltExpCcYy, baseVehFees.FltExpMm, baseVehFees.SupNbr, baseVehFees.VehId);
                        // A missing vehicle supplement record leaves the fee row as loaded.
                        if (vehicleSupplement != null)
                        {
                            if (vehicleSupplement.CntyStateCreditConAmt > 0)
                            {
                                if ((baseVehFees.BaseM - baseVehFees.BaseCreditM - vehicleSupplement.CntyStateCreditConAmt) >= 0)
                                {
                                    baseVehFees.BaseM = baseVehFees.BaseM - baseVehFees.BaseCreditM - vehicleSupplement.CntyStateCreditConAmt;
                                    baseVehFees.BaseCreditM = 0M;
                                }

                            }
                            if (vehicleSupplement.CountyCreditConsumedAmt > 0)
                            {
                                // Example: BaseCntyRegM 80, BaseCntyRegCreditM 20 and 30 consumed
                                // yield BaseCntyRegM 30 and a credit of 0.
                                if ((baseVehFees.BaseCntyRegM - baseVehFees.BaseCntyRegCreditM - vehicleSupplement.CountyCreditConsumedAmt) >= 0)
                                {
                                    baseVehFees.BaseCntyRegM = baseVehFees.BaseCntyRegM - baseVehFees.BaseCntyRegCreditM - vehicleSupplement.CountyCreditConsumedAmt;
                                    baseVehFees.BaseCntyRegCreditM = 0M;
                                }

                            }
                        }
                    }
                }

                // Nothing is consumed when no credits were found, or when their combined original
                // amount, GVW rows included, is below the minimum consumption amount.
                if (Credits.Count > 0)
                {
                    if (Credits.Sum(a => a.OrigCrdtM) >= Constants.IrpSettings.MinimumAmountForConsumption)
                    {
                        // Sorting largest first means each vehicle is matched with the biggest
                        // remaining credit of the type being walked.
                        Credits = Credits.OrderByDescending(a => a.OrigCrdtM).ToList();
                        // County-state credits are consumed against the vehicles before county
                        // credits. The order matters because each pass reads the amounts already
                        // consumed on the vehicle.
                        creditTypesToConsume.Add(Constants.CREDIT.CNTY_STATE_CREDIT);
                        creditTypesToConsume.Add(Constants.CREDIT.CNTY_CREDIT);
                        foreach (var creditType in creditTypesToConsume)
                        {
                            // cNo indexes credits of the current type and vNo indexes fee rows.
                            // Both restart at zero for each credit type, and the walk stops as
                            // soon as either list runs out.
                            int cNo = 0;
                            int vNo = 0;
                            List<McsIrVehCreditDto> gvwCredits = new List<McsIrVehCreditDto>();
                            gvwCredits = Credits.Where(x => StringUtil.equalsIgnoreCase(x.CrdtTypeInd, creditType)).Select(x => x).ToList();
                            // Each iteration advances exactly one of cNo or vNo, so the loop ends
                            // after at most the number of credits plus fee rows.
                            while ((cNo < gvwCredits.Count) && (vNo < baseVehFeesList.Count))
                            {
                                decimal consumedattempAmt = 0.00M;/*To track consumed Amount for Attemp*/
                                decimal consumedaddAmt = 0.00M;/*To track consumed Amount for Addon*/
                                // Outstanding amounts are recomputed on each iteration from the
                                // possibly netted fee row, so a vehicle revisited after a credit
                                // is exhausted starts again from its row values.
                                decimal traceBaseM = baseVehFeesList[vNo].BaseM - baseVehFeesList[vNo].BaseCreditM;
                                decimal traceCreditM = baseVehFeesList[vNo].BaseCntyRegM - baseVehFeesList[vNo].BaseCntyRegCreditM;
                                VehicleDto baseVehicleDetailsDto = null;
                                // Only EOD takes vehicle details from the correction vehicle
                                // tables, using the correction supplement for the old supplement
                                // number and its SeqNo. AUD, EOU and regular types use the vehicle
                                // query service.
                                if (StringUtil.equalsIgnoreCaseOr(supplementDto.SuppTypeInd, new string[] { "EOD" }))
                                {
                                    var item = this._correctionVehicleSupplementDao.get(supplementDto.AccountNbr, supplementDto.FltNbr, supplementDto.getFltExpCcYy(), supplementDto.getFltExpMm(), irpSessionContext.getOldSupplementNbr(), supplementDto.UId, baseVehFeesList[vNo].getVehId());
                                    baseVehicleDetailsDto = this._correctionVehicleDao.get(supplementDto.UId, baseVehFeesList[vNo].getVehId(), item.getSeqNo());
                                }
                                else
                                {
                                    baseVehicleDetailsDto = this._iVehicleQueryService.fetchVehicleDetails(baseVehFeesList[vNo].getVehId());
                                }
                                // Vehicles whose body style matches any entry of
                                // TrailerFleetBodyTypes, compared ignoring case, are skipped with
                                // no credit consumed.
                                var isTrailerOrFleet = (Constants.TrailerFleetBodyTypes.Where(x => StringUtil.equalsIgnoreCase(baseVehicleDetailsDto.BodyStyleInd, x)).Count() > 0);

                                if (!isTrailerOrFleet)
                                {
                                    // Collects credits already marked Consumed on this vehicle for
                                    // the current supplement and invoice indicator, across all
                                    // three types; only the sum for the type being walked is used
                                    // below.
                                    List<McsIrVehCreditDto> consumedCredit = new List<McsIrVehCreditDto>();

                                    consumedCredit.AddRange(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.GVW_CREDIT, supplementDto.FltExpCcYy,
                                                                supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)supplementDto.SuppNbr, supplementDto.InvoiceNbrInd, baseVehFeesList[vNo].VehId, -1, 0, 0));

                                    consumedCredit.AddRange(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.CNTY_STATE_CREDIT, supplementDto.FltExpCcYy,
                                                                supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)supplementDto.SuppNbr, supplementDto.InvoiceNbrInd, baseVehFeesList[vNo].VehId, -1, 0, 0));

                                    consumedCredit.AddRange(_iMcsIrVehCreditQueryService.getMcsIrVehCreditDtosForGVWCredit(supplementDto.AccountNbr, Constants.CREDIT.CNTY_CREDIT, supplementDto.FltExpCcYy,
                                                            supplementDto.FltExpMm, supplementDto.FltNbr, Constants.paymentStatusInd.Consumed, (int)supplementDto.SuppNbr, supplementDto.InvoiceNbrInd, baseVehFeesList[vNo].VehId, -1, 0, 0));

                                    // The matching sum feeds consumedaddAmt for county-state or
                                    // consumedattempAmt for county, depending on the type being
                                    // walked; the other one stays zero.
                                    if (consumedCredit.Count > 0)
                                    {
                                        if (StringUtil.equalsIgnoreCase(creditType, Constants.CREDIT.CNTY_STATE_CREDIT))
                                        {
                                            consumedaddAmt = consumedCredit.Where(x => StringUtil.equalsIgnoreCase(x.CrdtTypeInd, Constants.CREDIT.CNTY_STATE_CREDIT)).Sum(x => x.ConCrdtM);
                                        }
                                        if (StringUtil.equalsIgnoreCase(creditType, Constants.CREDIT.CNTY_CREDIT))
                                        {
                                            consumedattempAmt = consumedCredit.Where(x => StringUtil.equalsIgnoreCase(x.CrdtTypeInd, Constants.CREDIT.CNTY_CREDIT)).Sum(x => x.ConCrdtM);
                                        }
                                    }


                                    // Vehicles whose base and county outstanding amounts together
                                    // are zero or negative receive nothing, and the walk moves to
                                    // the next vehicle.
                                    if (traceBaseM + traceCreditM > 0)
                                    {
                                        decimal amountToConsume1 = 0.00M;/*To Add State credit*/
                                        decimal amountToConsume = 0.00M;
                                        if (StringUtil.equalsIgnoreCase(creditType, Constants.CREDIT.CNTY_STATE_CREDIT))
                                        {
                                            if (traceBaseM > 0)
                                            {
                                                // A negative county balance offsets the state
                                                // amount. Example: traceBaseM 400 and traceCreditM
                                                // -30 give 370; with 70 already consumed as
                                                // county-state credit, 300 remains to cover.
                                                if (traceCreditM < 0)
                                                {
                                                    traceBaseM = traceBaseM + traceCreditM;
                                                }
                                                if (consumedaddAmt > 0)
                                                {
                                                    traceBaseM = traceBaseM - consumedaddAmt;
                                                }
                                                // Both the remaining need and the credit must exceed
                                                // the minimum consumption amount. The amount taken
                                                // is the smaller of the two, so a credit of 100
                                                // against a need of 300 yields 100.
                                                if ((traceBaseM > Constants.IrpSettings.MinimumAmountForConsumption) && gvwCredits[cNo].OrigCrdtM > Constants.IrpSettings.MinimumAmountForConsumption)
                                                {
                                                    amountToConsume1 = traceBaseM > gvwCredits[cNo].OrigCrdtM ? gvwCredits[cNo].OrigCrdtM : traceBaseM;
                                                }
                                            }
                                        }
                                        if (StringUtil.equalsIgnoreCase(creditType, Constants.CREDIT.CNTY_CREDIT))
                                        {
                                            if (traceCreditM > 0)
                                            {
                                                // This mirrors the state case: a negative state
                                                // balance reduces the county need before county
                                                // credit already consumed is subtracted.
                                                if (traceBaseM < 0)
                                                {
                                                    traceCreditM = traceCreditM + traceBaseM;
                                                }
                                                if (consumedattempAmt > 0)
                                                {
                                                    traceCreditM = traceCreditM - consumedattempAmt;
                                                }
                                                if ((traceCreditM > Constants.IrpSettings.MinimumAmountForConsumption) && gvwCredits[cNo].OrigCrdtM > Constants.IrpSettings.MinimumAmountForConsumption)
                                                {
                                                    amountToConsume = traceCreditM > gvwCredits[cNo].OrigCrdtM ? gvwCredits[cNo].OrigCrdtM : traceCreditM;
                                                }
                                            }
                                        }
                                        // When either amount is positive, the credit row is
                                        // updated as consumed. Otherwise control drops to the vNo
                                        // increment below, and the same credit is tried on the
                                        // next vehicle.
                                        if (amountToConsume1 > 0 || amountToConsume > 0)
                                        {

                                            // Two copies are taken from the current credit. One is
                                            // changed and saved, and the other stays unchanged so
                                            // the log's before-image records the row as it was.
                                            McsIrVehCreditDto cloneGvwCredits = new McsIrVehCreditDto(gvwCredits[cNo]);
                                            McsIrVehCreditDto mcsIrVehCreditTranseLogoldDto = new McsIrVehCreditDto(gvwCredits[cNo]);
                                            cloneGvwCredits.ConInvoiceNbr = supplementDto.InvoiceNbrInd;
                                            cloneGvwCredits.ConDt = DateTime.Now;
                                            // Correction types record the session's old supplement
                                            // number as the consuming supplement; other types
                                            // record the current SuppNbr.
                                            cloneGvwCredits.ConSupNbr = (int)(isError ? irpSessionContext.getOldSupplementNbr() : supplementDto.SuppNbr);
                                            // ConInvoiceNbr ends up as InvNO, the value written by
                                            // this second assignment.
                                            cloneGvwCredits.ConInvoiceNbr = InvNO;
                                            cloneGvwCredits.ConVehId = baseVehFeesList[vNo].VehId;
                                            cloneGvwCredits.CrdtStatusInd = Constants.paymentStatusInd.Consumed;
                                            cloneGvwCredits.LastUpdTs = DateTime.Now;
                                            cloneGvwCredits.LastUpdUserid = irpSessionContext.getUserId();
                                            cloneGvwCredits.WorkStationId = irpSessionContext.WorkstationId;
                                            // The consumed row keeps its OrigCrdtM as loaded; only
                                            // ConCrdtM carries the amount taken from it.
                                            if (StringUtil.equalsIgnoreCase(creditType, Constants.CREDIT.CNTY_STATE_CREDIT))
                                            {
                                                cloneGvwCredits.ConCrdtM = amountToConsume1;
                                            }
                                            else if (StringUtil.equalsIgnoreCase(creditType, Constants.CREDIT.CNTY_CREDIT))
                                            {
                                                cloneGvwCredits.ConCrdtM = amountToConsume;
                                            }

                                            // Logs a before-image ("B") of the row, performs the
                                            // update, then logs the after-image ("A"), all under
                                            // the session's transaction id.
                                            transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_CREDIT, "U", "B", TransLog.INVOICE_PROGRAM_IND,
                                                                mcsIrVehCreditTranseLogoldDto.getString());
                                            _mcsIrVehCreditDao.updateMcsIrVehCreditDto(cloneGvwCredits);
                                            transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_CREDIT, "U", "A", TransLog.INVOICE_PROGRAM_IND, cloneGvwCredits.getString());
                                           
                                            //insert the remaining credit back -> the difference of the amount consumed
                                            if ((StringUtil.equalsIgnoreCase(creditType, Constants.CREDIT.CNTY_STATE_CREDIT) && (gvwCredits[cNo].OrigCrdtM - amountToConsume1) > 0) || (StringUtil.equalsIgnoreCase(creditType, Constants.CREDIT.CNTY_CREDIT) && (gvwCredits[cNo].OrigCrdtM - amountToConsume) > 0))
                                            {
                                                //create new Uid
                                                gvwCredits[cNo].Uid = _mcsIrVehCreditDao.getMcsIrVehCreditUid();
                                                // The in-list credit becomes a new available row for
                                                // the remainder, with every consumption field reset
                                                // so it can be consumed again later.
                                                gvwCredits[cNo].CrdtStatusInd = Constants.paymentStatusInd.AVIALABLE;

                                                gvwCredits[cNo].ConInvoiceNbr = 0;
                                                gvwCredits[cNo].ConDt = DateTime.MinValue;
                                                gvwCredits[cNo].ConSupNbr = -1;
                                                gvwCredits[cNo].ConVehId = 0;
                                                gvwCredits[cNo].ConCrdtM = 0.00M;


                                                gvwCredits[cNo].LastUpdTs = DateTime.Now;
                                                gvwCredits[cNo].LastUpdUserid = irpSessionContext.getUserId();
                                                gvwCredits[cNo].WorkStationId = irpSessionContext.WorkstationId;
                                                if (StringUtil.equalsIgnoreCase(creditType, Constants.CREDIT.CNTY_STATE_CREDIT))
                                                {
                                                    // Example: a 100 credit with 60 consumed leaves
                                                    // OrigCrdtM 40 on the new row. Because this list
                                                    // entry is the one reused, the next vehicle is
                                                    // matched against 40, not 100.
                                                    gvwCredits[cNo].OrigCrdtM = gvwCredits[cNo].OrigCrdtM - amountToConsume1;
                                                }
                                                else if (StringUtil.equalsIgnoreCase(creditType, Constants.CREDIT.CNTY_CREDIT))
                                                {
                                                    gvwCredits[cNo].OrigCrdtM = gvwCredits[cNo].OrigCrdtM - amountToConsume;
                                                }
                                                // The insert uses the Uid fetched just above, so the
                                                // consumed row updated earlier and this remainder
                                                // row exist side by side.
                                                _mcsIrVehCreditDao.insertMcsIrVehCreditDto(gvwCredits[cNo]);
                                                transLog.insertTransLog(irpSessionContext, irpSessionContext.getTransectionId(), DBTablesNames.MCS_IR_VEH_CREDIT, "I", "A", TransLog.INVOICE_PROGRAM_IND, gvwCredits[cNo].getString());
                                                // A leftover means the credit exceeded the need, so
                                                // this vehicle is fully covered. The walk moves to
                                                // the next vehicle with the same, now smaller,
                                                // credit.
                                                vNo++;
                                            }
                                            else
                                            {
                                                // No leftover means the credit was used up. The same
                                                // vehicle is evaluated again against the next
                                                // credit, with its consumed amount re-read from the
                                                // query service.
                                                cNo = cNo + 1;
                                            }
                                            // Skips the vNo increment below, since the index to
                                            // advance has already been chosen.
                                            continue;
                                        }
                                    }
                                    // Reached when nothing was consumed for this vehicle, either
                                    // because its total need was not positive or because neither
                                    // amount passed the minimum checks.
                                    vNo++;
                                }
                                else
                                {
                                    vNo++;
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception e)
            {
                // The rethrown Exception appends the inner message to the fixed text and keeps the
                // original as its InnerException.
                logger.fatal("Exception while fetching BillingCommandService.updateMcsIrVehCreditforGVWCredit() from database.", e);
                throw new Exception("Exception while fetching BillingCommandService.updateMcsIrVehCreditforGVWCredit() from database." + e.Message, e);
            }
            // Reached only when no exception occurred, since the catch block always rethrows.
            logger.debug("Exiting BillingCommandService.updateMcsIrVehCreditforGVWCredit()");
        }
    }
}
