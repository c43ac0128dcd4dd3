/*
 * Computes installment billing amounts and supplement fee rows for the billing command service.
 * CalculateRegandCreditForQuaterPayment walks a supplement's vehicles and sorts each vehicle that
 * has fee data into installment totals, non-eligible totals or trailer totals. It then splits the
 * installment totals into halves for MO or quarters elsewhere, and returns a rounding adjustment
 * through ref parameters. SetAmountInInvoiceDtoForBilling folds invoice adjustments and consumed
 * credits into the USD or CAD amount due and stamps session details on the invoice.
 * convertVehicleSupFeeDataIntoSuppFee merges stored jurisdiction fees with caller fee pairs, logs
 * and waives overridden fee types, and builds each row through addSuppFeeDto;
 * validateWaiverReasonsFeeType maps MO waiver reason codes to "Y".
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utility.Standard.Util;
using Utility.Standard.Dto.Enterprise;
using Utility.Standard.Dto.IRP;

using GenDataLayer.Standard.Dao;

using IRPServiceLayer.Standard.Service.IQuery;

using Utility.Standard.Vo;
using GenServiceLayer.Standard.Util;
using IRPDataLayer.Standard.Dao;

namespace IRPServiceLayer.Standard.Service.Impl.CommandService
{
    public partial class BillingCommandService : ICommand.IBillingCommandService
    {
        /// <summary>
        ///  This method calculates the  RegistrationFee , Credit Applied ,RegulatoryAdjustment and CreditAdjustment Fee amounts and returns them through the argument list to the caller .
        /// </summary>
        public void CalculateRegandCreditForQuaterPayment(FleetDto fleetdto, SupplementDto suppdto, VehicleSupplementDto[] vehSupplementDtos, List<BaseVehFeesDto> baseVehFeesDtos, List<VehiclePermitCreditDto> vehiclePermitCreditDtos, VehicleFeeDto[] vehicleFeeDtos, ref decimal registrationFee, ref decimal CreditApplied, ref decimal regAdjust, ref decimal creditAdjust, ref decimal registrationFeeOfNonEligibleveh, ref decimal CreditAppliedOfNonEligibleveh, ref decimal InstateCreditOfNonEligibleveh, ref decimal PermitCreditOfNonEligibleveh, ref decimal PCRegfees, ref decimal PCRegFeesOfNoneligibleveh, ref decimal PCInstateCreditOfNonEligible, ref decimal PCPermitCreditOfNonEligibleveh)
        {
            // regAdjust and creditAdjust are not reset here because both branches at the end of
            // the method assign them; every other out value and accumulator starts at zero.
            registrationFee = 0.00M;
            CreditApplied = 0.00M;
            var regAmount = 0.00M;
            var creditAmount = 0.00M;
            // weightingAmt and weightingCredit collect only eligible PC vehicles of intrastate
            // fleets; they feed PCRegfees, and the same amounts are also counted in regAmount and
            // creditAmount.
            var weightingAmt = 0.00M;
            var weightingCredit = 0.00M;
            // trailingRegAmt and trailingCrdt hold trailer fees of non-intrastate fleets; the
            // quarterly branch adds them undivided, and the MO branch does not use them.
            var trailingRegAmt = 0.00M;
            var trailingCrdt = 0.00M;
            PCRegfees = 0.00M;

            registrationFeeOfNonEligibleveh = 0.00M;
            CreditAppliedOfNonEligibleveh = 0.00M;
            var PCcreditNeg = 0.00M;
            InstateCreditOfNonEligibleveh = 0.00M;
            PermitCreditOfNonEligibleveh = 0.00M;
            PCRegFeesOfNoneligibleveh = 0.00M;
            PCInstateCreditOfNonEligible = 0.00M;
            PCPermitCreditOfNonEligibleveh = 0.00M;

            // Fleet type picks the rule set: intrastate fleets split vehicles by registrant weight
            // and body style into eligible and non-eligible, while other fleets only separate
            // trailers from non-trailers.
            var intraFleetFlag = StringUtil.equalsIgnoreCase(fleetdto.CMVFleetType, Constants.CMV_FLEET_TYPES.INTRASTATE);
            // A null or empty vehicle list skips the loop, so every returned fee, credit and
            // adjustment comes out as zero.
            if (vehSupplementDtos != null && vehSupplementDtos.Count() > 0)
            {
                foreach (var tempVehSupp in vehSupplementDtos)
                {
                    // Rows are matched by VehID; FirstOrDefault gives null when no base fee row,
                    // or no fee row for the base jurisdiction, exists, and the null checks below
                    // then skip that vehicle entirely.
                    var tempvehFeesDto = baseVehFeesDtos.Where(a => a.VehId == tempVehSupp.VehID).FirstOrDefault();
                    var vehicleFee = vehicleFeeDtos.Where(a => a.VehId ==
                        tempVehSupp.VehID && StringUtil.equalsIgnoreCase(a.Jur, Constants.UtilSettings.BaseJuris)).FirstOrDefault();
                    // Vehicle details are looked up by vehicle ID and sequence number and the
                    // registrant by registration ID on every pass, whichever branch later uses
                    // them.
                    var tempVehDto = _iVehicleQueryService.fetchVehicleDetails(tempVehSupp.getVehId(), tempVehSupp.getSeqNo());
                    var regDto = _registrantDao.fetchRegistrantDetails(tempVehSupp.getRegId());
                    List<VehiclePermitCreditDto> permitList = vehiclePermitCreditDtos.Where(a => a.VehID == tempVehSupp.VehID).ToList();
                    // vehiclePermitCredit sums all permit credit rows for this vehicle and is
                    // deducted in addition to the supplement's own ActualCreditPermitAmount; for
                    // example, rows of 10 and 5 give 15.
                    decimal vehiclePermitCredit = (permitList != null) ? permitList.Sum(a => a.ActualCreditPermitAmount) : 0.00M;
                    // When equalsIgnoreCaseOr matches the base jurisdiction to "ID", amounts come
                    // from the base fee rows (BaseM, BaseCreditM); otherwise they come from the
                    // base-jurisdiction vehicle fee row (IrpFeeM, CreditM).
                    if (StringUtil.equalsIgnoreCaseOr(Constants.UtilSettings.BaseJuris, "ID"))
                    {
                        if (intraFleetFlag)
                        {
                            if (tempvehFeesDto != null && tempVehDto != null)
                            {
                                // A vehicle is installment-eligible only when the registrant's
                                // gross weight reaches MinimumWeightForInstallment and its body
                                // style is not one of the trailer fleet body types.
                                if (regDto.getGrossWgtQ() >= Constants.MinimumWeightForInstallment && !Constants.TrailerFleetBodyTypes.Contains(tempVehDto.BodyStyleInd))
                                {
                                    if (StringUtil.equalsIgnoreCase(tempVehDto.BodyStyleInd, "PC"))
                                    {
                                        // Eligible PC vehicles are counted twice: here for the
                                        // separate PC quarterly fee, and again in regAmount just
                                        // below.
                                        weightingAmt = weightingAmt + tempvehFeesDto.BaseM - tempVehSupp.CountyCreditConsumedAmt - tempVehSupp.ActualCreditPermitAmount - vehiclePermitCredit;
                                        weightingCredit = weightingCredit + tempvehFeesDto.BaseCreditM;
                                    }

                                    // The eligible total is netted: base fee minus county credit
                                    // minus both permit credits. Example: 400 - 50 - 20 - 15 adds
                                    // 335; the total can go negative when credits exceed fees.
                                    regAmount = regAmount + tempvehFeesDto.BaseM - tempVehSupp.CountyCreditConsumedAmt - tempVehSupp.ActualCreditPermitAmount - vehiclePermitCredit;
                                    creditAmount = creditAmount + tempvehFeesDto.BaseCreditM;
                                }
                                else
                                {
                                    if (StringUtil.equalsIgnoreCase(tempVehDto.BodyStyleInd, "PC"))
                                    {
                                        // Non-eligible amounts stay gross, with the fee, the
                                        // county credit and the permit credits each in its own
                                        // total, so the caller receives them unnetted.
                                        PCRegFeesOfNoneligibleveh = PCRegFeesOfNoneligibleveh + tempvehFeesDto.BaseM;
                                        PCcreditNeg = PCcreditNeg + tempvehFeesDto.BaseCreditM;
                                        PCInstateCreditOfNonEligible = PCInstateCreditOfNonEligible + tempVehSupp.CountyCreditConsumedAmt;
                                        PCPermitCreditOfNonEligibleveh = PCPermitCreditOfNonEligibleveh + (tempVehSupp.ActualCreditPermitAmount + vehiclePermitCredit);
                                    }
                                    // Every non-eligible vehicle, PC or not, adds here, so the PC
                                    // non-eligible totals are a subset of these totals.
                                    registrationFeeOfNonEligibleveh = registrationFeeOfNonEligibleveh + tempvehFeesDto.BaseM;
                                    CreditAppliedOfNonEligibleveh = CreditAppliedOfNonEligibleveh + tempvehFeesDto.BaseCreditM;
                                    InstateCreditOfNonEligibleveh = InstateCreditOfNonEligibleveh + tempVehSupp.CountyCreditConsumedAmt;
                                    PermitCreditOfNonEligibleveh = PermitCreditOfNonEligibleveh + (tempVehSupp.ActualCreditPermitAmount + vehiclePermitCredit);
                                }
                            }
                        }
                        else
                        {
                            if (tempvehFeesDto != null && tempVehDto != null)
                            {
                                // Outside intrastate fleets there is no weight test; only trailer
                                // body types are kept out of the installment totals.
                                if (!Constants.TrailerFleetBodyTypes.Contains(tempVehDto.BodyStyleInd))
                                {
                                    regAmount = regAmount + tempvehFeesDto.BaseM - tempVehSupp.CountyCreditConsumedAmt - tempVehSupp.ActualCreditPermitAmount - vehiclePermitCredit;
                                    creditAmount = creditAmount + tempvehFeesDto.BaseCreditM;
                                }
                                else
                                {
                                    // Trailer fees are taken gross, without deducting county or
                                    // permit credits.
                                    trailingRegAmt += tempvehFeesDto.BaseM;
                                    trailingCrdt += tempvehFeesDto.BaseCreditM;
                                }
                            }
                        }
                    }
                    else {
                        if (intraFleetFlag)
                        {
                            // Same rules as the ID branch, but amounts come from the
                            // base-jurisdiction vehicle fee row, so a vehicle lacking that row is
                            // skipped.
                            if (vehicleFee != null && tempVehDto != null)
                            {
                                if (regDto.getGrossWgtQ() >= Constants.MinimumWeightForInstallment && !Constants.TrailerFleetBodyTypes.Contains(tempVehDto.BodyStyleInd))
                                {
                                    if (StringUtil.equalsIgnoreCase(tempVehDto.BodyStyleInd, "PC"))
                                    {
                                        weightingAmt = weightingAmt + vehicleFee.IrpFeeM - tempVehSupp.CountyCreditConsumedAmt - tempVehSupp.ActualCreditPermitAmount - vehiclePermitCredit;
                                        weightingCredit = weightingCredit + vehicleFee.CreditM;
                                    }
                                    regAmount = regAmount + vehicleFee.IrpFeeM - tempVehSupp.CountyCreditConsumedAmt - tempVehSupp.ActualCreditPermitAmount - vehiclePermitCredit;
                                    creditAmount = creditAmount + vehicleFee.CreditM;
                                }
                                else
                                {
                                    if (StringUtil.equalsIgnoreCase(tempVehDto.BodyStyleInd, "PC"))
                                    {
                                        PCRegFeesOfNoneligibleveh = PCRegFeesOfNoneligibleveh + vehicleFee.IrpFeeM;
                                        PCcreditNeg = PCcreditNeg + vehicleFee.CreditM;
                                        PCInstateCreditOfNonEligible = PCInstateCreditOfNonEligible + tempVehSupp.CountyCreditConsumedAmt;
                                        PCPermitCreditOfNonEligibleveh = PCPermitCreditOfNonEligibleveh + (tempVehSupp.ActualCreditPermitAmount + vehiclePermitCredit);
                                    }
                                    registrationFeeOfNonEligibleveh = registrationFeeOfNonEligibleveh + vehicleFee.IrpFeeM;
                                    CreditAppliedOfNonEligibleveh = CreditAppliedOfNonEligibleveh + vehicleFee.CreditM;
                                    InstateCreditOfNonEligibleveh = InstateCreditOfNonEligibleveh + tempVehSupp.CountyCreditConsumedAmt;
                                    PermitCreditOfNonEligibleveh = PermitCreditOfNonEligibleveh + (tempVehSupp.ActualCreditPermitAmount + vehiclePermitCredit);
                                }
                            }
                        }
                        else
                        {
                            if (vehicleFee != null && tempVehDto != null)
                            {
                                if (!Constants.TrailerFleetBodyTypes.Contains(tempVehDto.BodyStyleInd))
                                {
                                    regAmount = regAmount + vehicleFee.IrpFeeM - tempVehSupp.CountyCreditConsumedAmt - tempVehSupp.ActualCreditPermitAmount - vehiclePermitCredit;
                                    creditAmount = creditAmount + vehicleFee.CreditM;
                                }
                                else
                                {
                                    trailingRegAmt += vehicleFee.IrpFeeM;
                                    trailingCrdt += vehicleFee.CreditM;
                                }
                            }
                        }
                    }
                }

            }

            // MO splits into halves: the per-half fee is regAmount/2 rounded to cents, and the
            // adjustment is the rounded total minus twice that half. Example: 100.05 gives 50.03
            // per half and an adjustment of -0.01, and 50.03 + 50.03 - 0.01 = 100.05. PC weighting
            // and trailer totals are ignored here.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                var actRegStepOne = Math.Round(regAmount, 2, MidpointRounding.AwayFromZero);
                var actRegStepTwo = Math.Round(regAmount/2, 2, MidpointRounding.AwayFromZero)*2;
                var actCreditStepOne = Math.Round(creditAmount, 2, MidpointRounding.AwayFromZero);
                var actCreditStepTwo = Math.Round(creditAmount/2, 2, MidpointRounding.AwayFromZero)*2;

                var RegAdjStep = actRegStepOne - actRegStepTwo;
                var credAdjStep = actCreditStepOne - actCreditStepTwo;

                registrationFee = Math.Round(regAmount/2, 2, MidpointRounding.AwayFromZero);
                regAdjust = RegAdjStep;

                CreditApplied = Math.Round(creditAmount / 2, 2, MidpointRounding.AwayFromZero);
                creditAdjust = credAdjStep;
            }
            else
            {
                // PCRegfees stays zero unless the eligible PC vehicles net to a positive amount.
                if (weightingAmt > 0.00M)
                {
                    // Example: weightingAmt 100.01 gives a quarter of 25.00, four quarters of
                    // 100.00 and an adjustment of 0.01, so PCRegfees comes out as 25.01.
                    var actPCRegStepOne = Math.Round(weightingAmt, 2, MidpointRounding.AwayFromZero);
                    var actPCRegStepTwo = Math.Round(weightingAmt/4, 2, MidpointRounding.AwayFromZero)*4;
                    var actPCCreditStepOne = Math.Round(weightingCredit, 2, MidpointRounding.AwayFromZero);
                    var actPCCreditStepTwo = Math.Round(weightingCredit/4, 2, MidpointRounding.AwayFromZero) * 4;

                    var PCRegAdjStep = actPCRegStepOne - actPCRegStepTwo;
                    var PCCreditAdjStep = actPCCreditStepOne - actPCCreditStepTwo;

                    // The per-quarter base and the correction added below both come from the
                    // PC-only weightingAmt.
                    PCRegfees = Math.Round(weightingAmt / 4, 2, MidpointRounding.AwayFromZero);
                    // Unlike registrationFee, PCRegfees carries its rounding correction inside the
                    // returned value instead of in a separate out parameter.
                    PCRegfees += PCRegAdjStep;
                }

                // Quarterly split with midpoints rounded away from zero. Example: regAmount 100.02
                // gives a quarter of 25.01 (25.005 rounded up), four quarters of 100.04 and
                // regAdjust -0.02, so four payments of 25.01 plus the -0.02 adjustment restore
                // 100.02.
                var actRegStepOne = Math.Round(regAmount, 2, MidpointRounding.AwayFromZero);
                var actRegStepTwo = Math.Round(regAmount/4, 2, MidpointRounding.AwayFromZero)*4;
                var actCreditStepOne = Math.Round(creditAmount, 2, MidpointRounding.AwayFromZero);
                var actCreditStepTwo = Math.Round(creditAmount/4, 2, MidpointRounding.AwayFromZero) * 4;

                var RegAdjStep = actRegStepOne - actRegStepTwo;
                var credAdjStep = actCreditStepOne - actCreditStepTwo;

                // Trailer fees are added undivided to the per-quarter amount, and regAdjust covers
                // only regAmount, not the trailer part.
                registrationFee = Math.Round(regAmount / 4, 2, MidpointRounding.AwayFromZero) + trailingRegAmt;
                regAdjust = RegAdjStep;

                // CreditApplied follows the same quarter-and-adjust rule for creditAmount, with
                // trailer credits added undivided.
                CreditApplied = Math.Round(creditAmount / 4, 2, MidpointRounding.AwayFromZero) + trailingCrdt;
                creditAdjust = credAdjStep;
            }
        }

        /// <summary>
        /// This method will calculate and set the invoice amount in the Enterprise Invoice objects
        /// </summary>
        /// <returns>EntInvoiceDto</returns>
        /// <calls>
        /// StringUtil.equalsIgnoreCase, UtilSettings.BaseJuris, Constants.IsCanadianJurisdiction, Convert.ToDecimal
        /// </calls>
        private EntInvoiceDto SetAmountInInvoiceDtoForBilling(SessionContext context, SupplementDto suppDto, EntInvoiceDto entInvDto, decimal amt, decimal amtCad, decimal countyConsumedCreditAmt, decimal countyStateConsumedCreditAmt, decimal ConsumedGVWCreditAmt, decimal permitConsumedCreditAmt)
        {
            // Invoice adjustments are added before rounding, so the rounded USD amount includes
            // them. That rounded value is taken after any credits are deducted below.
            amt += Convert.ToDecimal(entInvDto.InvoiceAdjAmtUsd);
            // The CAD amount takes its own adjustment; the two currencies are adjusted and reduced
            // independently of each other.
            amtCad += Convert.ToDecimal(entInvDto.InvoiceAdjAmtCad);

            // ON skips every credit deduction, so both amounts are just the incoming totals plus
            // their adjustments.
            if (!StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "ON"))
            {
                // Canadian jurisdictions deduct credits from the CAD amount only, and others from
                // USD only; the other currency keeps just its adjustment.
                if (Constants.IsCanadianJurisdiction)
                {
                    // Deductions run only on a positive amount; zero or negative amounts pass
                    // through unchanged.
                    if (amtCad > 0.00M)
                    {
                        // The test subtracts the adjustment back out, so credits are compared with
                        // the pre-adjustment amount, yet when they fit they are taken from the
                        // adjusted amount. When they do not fit, the whole amount, adjustment
                        // included, drops to zero.
                        if (amtCad - Convert.ToDecimal(entInvDto.InvoiceAdjAmtCad) - countyConsumedCreditAmt - countyStateConsumedCreditAmt - permitConsumedCreditAmt >= 0)
                        {
                            amtCad = amtCad - countyConsumedCreditAmt - countyStateConsumedCreditAmt - permitConsumedCreditAmt;
                        }
                        else
                        {
                            amtCad = 0;
                        }

                        // The GVW credit is taken only when it fits by the same test; otherwise it
                        // is skipped, not capped. Example: amount 100 plus adjustment 10 with
                        // credits of 30 leaves 80, and a GVW credit of 20 passes (80 - 10 - 20 =
                        // 50), leaving 60.
                        if (amtCad - Convert.ToDecimal(entInvDto.InvoiceAdjAmtCad) - ConsumedGVWCreditAmt >= 0)
                        {
                            amtCad = amtCad - ConsumedGVWCreditAmt;
                        }
                    }
                }
                else
                {
                    // Same steps on the USD amount. Example: 110 including a 10 adjustment, with
                    // 120 in credits, fails the first test and becomes 0, and the GVW test then
                    // fails too.
                    if (amt > 0.00M)
                    {
                        if (amt - Convert.ToDecimal(entInvDto.InvoiceAdjAmtUsd) - countyConsumedCreditAmt - countyStateConsumedCreditAmt - permitConsumedCreditAmt >= 0)
                        {
                            amt = amt - countyConsumedCreditAmt - countyStateConsumedCreditAmt - permitConsumedCreditAmt;
                        }
                        else
                        {
                            amt = 0;
                        }

                        if (amt - Convert.ToDecimal(entInvDto.InvoiceAdjAmtUsd) - ConsumedGVWCreditAmt >= 0)
                        {
                            amt = amt - ConsumedGVWCreditAmt;
                        }
                    }
                }
            }


            // Math.Round with only a MidpointRounding argument rounds to zero decimal places, so
            // 60.50 becomes 61; the due and original fields keep the unrounded amount, and CAD is
            // not rounded.
            entInvDto.InvoiceAmtDueRoundedUsd = Math.Round(amt, MidpointRounding.AwayFromZero);
            entInvDto.InvoiceAmtDueUsd = Convert.ToDecimal(amt);
            entInvDto.OriginalInvoiceAmtUsd = Convert.ToDecimal(amt);
            entInvDto.InvoiceAmtDueCad = Convert.ToDecimal(amtCad);
            entInvDto.OriginalInvoiceAmtCad = Convert.ToDecimal(amtCad);
            // Office, workstation and session number are stamped onto the same DTO that was passed
            // in, which is returned modified.
            entInvDto.OfficeId = context.OfficeId;
            entInvDto.SessionNbr = suppDto.SessionNbr;
            entInvDto.WorkStationId = context.WorkstationId;
            return entInvDto;
        }

        /// <summary>
        /// Change vehicle supplement data to supplement fee
        /// </summary>
        /// <calls>
        /// vehicleFeeDao.getJurisFeesForVehSupp
        /// </calls>
        /// <returns>List{SuppFeeDto}</returns>
        private List<SuppFeeDto> convertVehicleSupFeeDataIntoSuppFee(SessionContext irpSessionContext, SupplementDto supplementDto,
            decimal shippingFee, OverrideSupfeeDto overrideSupfeeDto, decimal adjMailingFee, Dictionary<string, decimal> FeetypePairs)
        {
            // Rows come back in order: stored jurisdiction fees, then caller fee pairs, then the
            // optional manual RPT fee.
            List<SuppFeeDto> tempList = new List<SuppFeeDto>();
            logger.debug("Entered BillingQueryService.convertVehicleSupFeeDataIntoSuppFee");

            try
            {
                SuppFeeDto suppFeeDto = null;

                ActivityLog AL = _activityLog;

                // The supplement's keys are read once and reused for the fee query and for every
                // added fee row.
                Int32 pv_int_AcctNbr = supplementDto.getAccountNbr();
                Int16 pv_int_FltNbr = supplementDto.getFltNbr();
                Int16 pv_int_FltExpCCYY = supplementDto.getFltExpCcYy();
                Int16 pv_int_FltExpMM = supplementDto.getFltExpMm();
                Int16 pv_int_SuppNbr = supplementDto.getSuppNbr();

                string currentUpdateUserId = supplementDto.getLastUpdUserId();
                DateTime date = DateTime.Now.Date;
                VehicleSuppFeeDto[] feeDtos = null;
                // Stored fees are fetched by account, fleet, expiry month and year, and supplement
                // number; a null result makes Cast throw, which the catch below wraps.
                feeDtos = _vehicleFeeDao.getJurisFeesForVehSupp(pv_int_AcctNbr, pv_int_FltNbr, pv_int_FltExpMM, pv_int_FltExpCCYY, pv_int_SuppNbr);
                List<VehicleSuppFeeDto> lstVehicleSuppFeeDto = feeDtos.Cast<VehicleSuppFeeDto>().ToList();
                // Each pair with a non-empty key becomes an extra fee row whose value is both the
                // current and the original amount; empty keys are dropped, and the row's
                // supplement number comes from the session context, not the supplement.
                if (FeetypePairs != null)
                {
                    foreach (KeyValuePair<string, decimal> feePair in FeetypePairs)
                    {
                        if (feePair.Key != "")
                        {
                            VehicleSuppFeeDto vehicleSuppFeeDto = new VehicleSuppFeeDto();
                            vehicleSuppFeeDto.AccountNbr = pv_int_AcctNbr;
                            vehicleSuppFeeDto.AdmFeeM = feePair.Value;
                            vehicleSuppFeeDto.AdmFeeType = feePair.Key;
                            vehicleSuppFeeDto.FltExpCcyy = pv_int_FltExpCCYY;
                            vehicleSuppFeeDto.FltExpMm = pv_int_FltExpMM;
                            vehicleSuppFeeDto.FltNbr = pv_int_FltNbr;
                            vehicleSuppFeeDto.LastUpdTs = DateTime.Now;
                            vehicleSuppFeeDto.LastUpdUserid = irpSessionContext.UserId;
                            vehicleSuppFeeDto.OfficeId = irpSessionContext.getOfficeId();
                            vehicleSuppFeeDto.OrigAdmFeeM = feePair.Value;
                            vehicleSuppFeeDto.SuppNbr = irpSessionContext.SupplementNbr;
                            vehicleSuppFeeDto.WorkStationId = irpSessionContext.getWorkstationId();
                            lstVehicleSuppFeeDto.Add(vehicleSuppFeeDto);
                        }
                    }
                }
                // The merged list replaces the fetched array, so added pairs go through the same
                // override checks and row building as stored fees.
                feeDtos = lstVehicleSuppFeeDto.ToArray();
                for (int i = 0; feeDtos != null && i < feeDtos.Length; i++)
                {
                    // The type is trimmed so padded codes still match the override checks.
                    string admFeeType = feeDtos[i].getAdmFeeType().Trim();

                    bool toOverride = false;
                    string overrideResonOpton = string.Empty;

                    // Each check pairs one fee type with its own override flag. A match writes an
                    // activity log entry and marks the row overridden, passing the flag value on
                    // as the waive option. Fee types differ between checks, so at most one check
                    // matches a row.
                    if (StringUtil.equalsIgnoreCase(admFeeType, "CAB") && StringUtil.equalsIgnoreCase(overrideSupfeeDto.ReplaceCabCardFeeOverride, "Y"))
                    {
                        /****** Add log message *****/
                        AL.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.getOfficeId(),
                             irpSessionContext.getWorkstationId(), irpSessionContext.IPAddress,
                             "CAB CARD OVERRIDE",
                             irpSessionContext.AccountNumber, (int)irpSessionContext.FleetNumber, (int)irpSessionContext.FleetExpCcYy,
                             (int)irpSessionContext.ExtFleetExpMm, (int)irpSessionContext.SupplementNbr, 0, "", irpSessionContext);

                        toOverride = true;
                        overrideResonOpton = overrideSupfeeDto.ReplaceCabCardFeeOverride;
                    }

                    // Replace-permit rows follow the same rule; the manual RPT row added after the
                    // loop is built without any override.
                    if (StringUtil.equalsIgnoreCase(admFeeType, "RPT") && StringUtil.equalsIgnoreCase(overrideSupfeeDto.ReplacePermitFeeOverride, "Y"))
                    {
                        AL.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.getOfficeId(),
                             irpSessionContext.getWorkstationId(), irpSessionContext.IPAddress,
                             "PERMIT OVERRIDE",
                             irpSessionContext.AccountNumber, (int)irpSessionContext.FleetNumber, (int)irpSessionContext.FleetExpCcYy,
                             (int)irpSessionContext.ExtFleetExpMm, (int)irpSessionContext.SupplementNbr, 0, "", irpSessionContext);
                        toOverride = true;
                        overrideResonOpton = overrideSupfeeDto.ReplacePermitFeeOverride;
                    }

                    if (StringUtil.equalsIgnoreCase(admFeeType, "ADM") && StringUtil.equalsIgnoreCase(overrideSupfeeDto.AdminFeeOverride, "Y"))
                    {
                        AL.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.getOfficeId(),
                             irpSessionContext.getWorkstationId(), irpSessionContext.IPAddress,
                             "ADMIN OVERRIDE",
                             irpSessionContext.AccountNumber, (int)irpSessionContext.FleetNumber, (int)irpSessionContext.FleetExpCcYy,
                             (int)irpSessionContext.ExtFleetExpMm, (int)irpSessionContext.SupplementNbr, 0, "", irpSessionContext);

                        toOverride = true;
                        overrideResonOpton = overrideSupfeeDto.AdminFeeOverride;
                    }

                    if (StringUtil.equalsIgnoreCase(admFeeType, "PXF") && StringUtil.equalsIgnoreCase(overrideSupfeeDto.PlateTransferFeeOverride, "Y"))
                    {
                        // Plate transfer overrides are logged under the ADMIN OVERRIDE label.
                        AL.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.getOfficeId(),
                             irpSessionContext.getWorkstationId(), irpSessionContext.IPAddress,
                             "ADMIN OVERRIDE",
                             irpSessionContext.AccountNumber, (int)irpSessionContext.FleetNumber, (int)irpSessionContext.FleetExpCcYy,
                             (int)irpSessionContext.ExtFleetExpMm, (int)irpSessionContext.SupplementNbr, 0, "", irpSessionContext);

                        toOverride = true;
                        overrideResonOpton = overrideSupfeeDto.PlateTransferFeeOverride;
                    }

                    if (StringUtil.equalsIgnoreCaseOr(admFeeType, "RTG", "RTN") && StringUtil.equalsIgnoreCase(overrideSupfeeDto.ReplacePlateFeeOverride, "Y"))
                    {
                        // RTG and RTN share the replace-plate flag and the ADMIN OVERRIDE label.
                        AL.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.getOfficeId(),
                             irpSessionContext.getWorkstationId(), irpSessionContext.IPAddress,
                             "ADMIN OVERRIDE",
                             irpSessionContext.AccountNumber, (int)irpSessionContext.FleetNumber, (int)irpSessionContext.FleetExpCcYy,
                             (int)irpSessionContext.ExtFleetExpMm, (int)irpSessionContext.SupplementNbr, 0, "", irpSessionContext);

                        toOverride = true;
                        overrideResonOpton = overrideSupfeeDto.ReplacePlateFeeOverride;
                    }

                    if (StringUtil.equalsIgnoreCase(admFeeType, "RVT") && StringUtil.equalsIgnoreCase(overrideSupfeeDto.ReplaceValidationStickerFeeOverride, "Y"))
                    {
                        AL.addActivityToLog(Constants.AppUtil.getFleetAppType(irpSessionContext.IsIntrastateFleet), irpSessionContext.UserId, irpSessionContext.getOfficeId(),
                             irpSessionContext.getWorkstationId(), irpSessionContext.IPAddress,
                             "STICKER OVERRIDE",
                             irpSessionContext.AccountNumber, (int)irpSessionContext.FleetNumber, (int)irpSessionContext.FleetExpCcYy,
                             (int)irpSessionContext.ExtFleetExpMm, (int)irpSessionContext.SupplementNbr, 0, "", irpSessionContext);
                        toOverride = true;
                        overrideResonOpton = overrideSupfeeDto.ReplaceValidationStickerFeeOverride;
                    }

                    // adjMailingFee is passed as the adjustment that addSuppFeeDto adds only to
                    // SHP fees.
                    suppFeeDto = addSuppFeeDto(supplementDto, admFeeType, feeDtos[i].getAdmFeeM(), toOverride, adjMailingFee, irpSessionContext.WorkstationId, overrideResonOpton);
                    tempList.Add(suppFeeDto);
                }

                // An RCC supplement with manual reason RPT and a positive vehicle count gets one
                // RPT row priced per vehicle from the code table. Example: 3 vehicles at a service
                // fee of 5 add a row of 15.
                if (supplementDto.SuppTypeInd.Equals("RCC") && supplementDto.ManualAdjReason.Equals("RPT") && supplementDto.VehQ > 0)
                {
                    var rptFeeType = _iCodeTableQueryService.FetchRecordByAdminFeeType("RPT");
                    var rptFeeAmt = (decimal)supplementDto.VehQ * rptFeeType.SrvcFeeAmt;
                    suppFeeDto = addSuppFeeDto(supplementDto, "RPT", rptFeeAmt, false, adjMailingFee, irpSessionContext.WorkstationId, null);
                    tempList.Add(suppFeeDto);
                }

                logger.debug("Completed BillingQueryService.convertVehicleSupFeeDataIntoSuppFee : suppFeeDtoCount : " + suppFeeDto);
            }
            catch (Exception ex)
            {
                // Any failure is logged and rethrown as a plain Exception that keeps the original
                // as its inner exception.
                logger.fatal("Exception occured in BillingQueryService.convertVehicleSupFeeDataIntoSuppFee : " + ex);
                throw new Exception("Exception in BillingQueryService.convertVehicleSupFeeDataIntoSuppFee() :" + ex.Message, ex);
            }
            logger.debug("Exited BillingQueryService.convertVehicleSupFeeDataIntoSuppFee");
            return tempList;
        }

        /// <summary>
        ///To validate the dropdown value and replace it with Y for a Missouri waiver reason
        /// </summary>
        /// <calls>StringUtil.equalsIgnoreCase,Constants.WaiverReasons,Constants.AppUtil.getSelectListItemsWithCode</calls>
        private string validateWaiverReasonsFeeType(string feeType)
        {
            // Only MO maps codes; a value that matches any waiver reason code, ignoring case,
            // becomes "Y", and every other value, or any value in other jurisdictions, is returned
            // as given.
            if (StringUtil.equalsIgnoreCase(Constants.UtilSettings.BaseJuris, "MO"))
            {
                List<SelectListItemVo> waiverReasonsForMO = Constants.AppUtil.getSelectListItemsWithCode(Constants.WaiverReasons, true, "").ToList();
                bool waiverReason = waiverReasonsForMO.Any(i => StringUtil.equalsIgnoreCase(i.Value, feeType));
                feeType = waiverReason ? "Y" : feeType;
            }
            return feeType;
        }

        /// <summary>
        /// Builds one fee row keyed by the supplement's account, fleet, expiry and supplement
        /// number. An overridden fee is stored as zero and waived, with overrideFeeTypeOption as
        /// the waive flag when StringUtil.IsNotNull accepts it and "Y" otherwise. Otherwise SHP
        /// adds adjAdminFee, other types keep their amount, and the waive flag is "N". OriFeeM
        /// always keeps the incoming amount: SHP 10 with 2.50 added stores 12.50 and original 10; a
        /// waived CAB fee of 15 stores 0 and original 15.
        /// </summary>
        private SuppFeeDto addSuppFeeDto(SupplementDto supplementDto, string admFeeType, decimal admFeeAmount, bool toOverride, decimal adjAdminFee, string workstationId, string overrideFeeTypeOption)
        {
            SuppFeeDto suppFeeDto = new SuppFeeDto();
            suppFeeDto.setAccountNbr(supplementDto.getAccountNbr());
            suppFeeDto.setFltNbr(supplementDto.getFltNbr());
            suppFeeDto.setFltExpCcyy(supplementDto.getFltExpCcYy());
            suppFeeDto.setFltExpMm(supplementDto.getFltExpMm());
            suppFeeDto.setSuppNbr(supplementDto.getSuppNbr());
            suppFeeDto.setAdmFeeType(admFeeType);

            if (toOverride)
            {
                suppFeeDto.setAdmFeeM(0.00M);
                suppFeeDto.setWaiveFlag("Y");
                if (StringUtil.IsNotNull(overrideFeeTypeOption))
                {
                    suppFeeDto.setWaiveFlag(overrideFeeTypeOption);
                }
            }
            else
            {
                // Only SHP takes the adjustment, and an overridden SHP fee still stores zero
                // because the override branch comes first.
                if (StringUtil.equalsIgnoreCase(suppFeeDto.AdmFeeType, "SHP"))
                {
                    suppFeeDto.setAdmFeeM(admFeeAmount + adjAdminFee);
                    suppFeeDto.setWaiveFlag("N");
                }
                else
                {
                    suppFeeDto.setAdmFeeM(admFeeAmount);
                    suppFeeDto.setWaiveFlag("N");
                }
            }

            // The update timestamp keeps only the date part, and the update user comes from the
            // supplement rather than the session.
            suppFeeDto.setlastUpdTs(DateTime.Now.Date);
            suppFeeDto.setLastUpdUserid(supplementDto.getLastUpdUserId());
            suppFeeDto.OfficeId = supplementDto.OfficeId;
            suppFeeDto.setOriFeeM(admFeeAmount);
            suppFeeDto.WorkStationId = workstationId;
            return suppFeeDto;
        }
    }
}
