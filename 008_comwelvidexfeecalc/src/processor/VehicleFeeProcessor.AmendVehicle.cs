/*
 * Computes the fee for an amended vehicle in three stages: a new fee from the new vehicle, a
 * credit from the old vehicle, and a final fee equal to the rounded new fee minus the rounded
 * credit. Both stages run on VehicleBase objects built from the request's vehicles, and they write
 * their results into one VehicleFeeResponse under HandCalcKeys entries, which later steps read
 * back and overwrite. A calculator for each stage comes from FeeCalculatorFactory, keyed by
 * jurisdiction and fee computation date, so any date changes must happen before those lookups. A
 * failure in the new-fee stage returns early, so no credit is computed; a failure in the credit
 * stage stops the rest of the computation.
 */
using System;
using System.Data.Common;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.factory;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.processor
{
    public partial class VehicleFeeProcessor : Processor
    {
        /// <summary>
        ///  computes Vehicle fee for an amended vehicle, crediting the fee of the old vehicle
        /// </summary>
        /// <returns> VehicleFeeResponse</returns>
        private VehicleFeeResponse amendVehicle(VehicleFeeRequest request)
        {
            logger.Debug("ENTRY");
            logger.Debug("VehicleFeeRequest = " + request);
             
            // The start time is passed to endProcess on every exit path: the three early returns
            // and the normal return at the end, which a credit-stage DbException also reaches.
            var startTime = startProcess();
            var query = request.getQuery();
            // Tags the query with the amend-vehicle service type before the query is handed to any
            // calculator or error builder.
            query.setFeeCalcBusinessService(ServiceTypes.AMEND_VEHICLE);
            var newFleet = request.getFleetFee().getNewFleet();

            var jurisdiction = request.getJurisdiction();

            var newWeightGroup = request.getWeightGroup().getNewWeightGroup();
            var oldWeightGroup = request.getWeightGroup().getOldWeightGroup();


            var newVehicle = request.getVehicleFee().getNewVehicleBase();
            var oldVehicle = request.getVehicleFee().getOldVehicleBase();

            //make a copy
            var newVehicleCopy = new VehicleBase(newVehicle);

            // The response, the calculators and the date changes below all use these objects,
            // while the "IA" branch still reads its source dates from the request's own vehicle
            // objects.
            var oldVehicleCopy = new VehicleBase(oldVehicle);

            var serviceType = request.getVehicleFee().getServiceType();

            // The response holds the new and old vehicle objects from the start, so error
            // responses built later can refer to them.
            var response = new VehicleFeeResponse(query, jurisdiction, newFleet, newVehicleCopy, null, oldVehicleCopy, serviceType, newWeightGroup, oldWeightGroup);
            // Month (1 to 12) of the new vehicle's fee computation date, read before the "IA"
            // branch may change that date; only that branch uses it.
            var vehicleChngOnThePerRegMonth = newVehicleCopy.getFeeComputationDateAsDate().Month;

            //q42021#349. When a change in business fee effective date prior to 7/1/2013, there should be partial credit for discrepancy in fees for May & June 2013.
            if ("IA".Equals(jurisdiction.getJurisdiction()) && oldVehicle.getFeeComputationDateAsDate().CompareTo(new DateTime(2013, 7, 1)) < 0)
            {
                // Reached only for "IA" when the old vehicle's fee computation date is before the
                // cutoff; noOfDays is measured from the bill receipt date and the old vehicle's
                // added date.
                var noOfDays = getNoOfDays(query.getBillReceiptDate(), oldVehicle.getVehSuppEffDtWhenAdded());
                // Both objects get the same date in either branch, so fee and credit are priced
                // from one date. With a month of 6 or less, or fewer days than the configured
                // threshold, that date is the old vehicle's added date. Otherwise it is the new
                // vehicle's fee computation date. Example: month 9 with days at or over the
                // threshold takes the else branch; month 5 takes the first branch whatever the
                // days.
                if ((noOfDays < ConfigManager.getIntValue(ConfigManager.FEECALC_CONFIG, "WEIGHT_CHNAGE_NO_OF_DAYS")) || !(vehicleChngOnThePerRegMonth > 6))
                {
                    //q42021#349.getting IA requirements from #472
                    oldVehicleCopy.setFeeComputationDate(oldVehicle.getVehSuppEffDtWhenAdded());
                    newVehicleCopy.setFeeComputationDate(oldVehicle.getVehSuppEffDtWhenAdded());
                }
                else
                {
                    newVehicleCopy.setFeeComputationDate(newVehicle.getFeeComputationDateAsDate());
                    oldVehicleCopy.setFeeComputationDate(newVehicle.getFeeComputationDateAsDate());
                }
            }

            //2275 MT400087 76174 - AL in status of vehicle when it is down via title off && if veh has different fuel type in AL then charity & AL so not applying AL rules for additional vehicle.
            if (jurisdiction.getJurisdiction() == Jurisdictions.VELVANIA && request.isBaseJurisdiction())
            {
                // For Velvania as base jurisdiction, the new copy carries the old fuel type and the
                // old added date, so the calculator can compare fuel types across the amendment.
                newVehicleCopy.OldFuelType = oldVehicle.getFuelType();
                newVehicleCopy.setVehSuppEffDtWhenAdded(oldVehicleCopy.getVehSuppEffDtWhenAdded());
            }

            // Declared outside the try because the credit stage below also uses this calculator
            // for rounding and the admin fee.
            VehicleFeeCalculator cal = null;
            try
            {
                // The lookup uses the new object's fee computation date, so it depends on the "IA"
                // adjustment above. A FeeCalculatorNotFoundException from here is handled by the
                // second catch.
                cal = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), newVehicleCopy.getFeeComputationDateAsDate());
                logger.Debug("VehicleFeeCalculator = " + cal.ToString());

                // Added for requirement#2341 to capture Calculator Effective date for New and Old Vehicle
                response.set(HandCalcKeys.NEW_VEHICLE_CALCULATOR, getCalculatorDate(cal) ?? "");
                // Records the fee change date that applies to the new object's computation date,
                // next to the calculator date stored above.
                var newFeeChangeToUse = feeChangeDate(newVehicleCopy.getFeeComputationDate(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_CALCULATOR_CHANGE_DATE, newFeeChangeToUse);

                // Trailers are priced only when this is the base jurisdiction and it is one of the
                // five listed; any other trailer gets a new fee recorded as "0" before rounding.
                if (trailerOrNot(newVehicleCopy, query))
                {
                    if ((jurisdiction.getJurisdiction() == Jurisdictions.ZALLEREL || jurisdiction.getJurisdiction() == Jurisdictions.DALVARO || jurisdiction.getJurisdiction() == Jurisdictions.PELLAVEL || jurisdiction.getJurisdiction() == Jurisdictions.IXTAVAN || jurisdiction.getJurisdiction() == Jurisdictions.SOUTH_CAROLINA) && request.isBaseJurisdiction())
                    {
                        cal.getNewTrailerFee(query, newFleet, jurisdiction, newWeightGroup, newVehicleCopy, response);
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, 0.ToString() ?? "");
                    }
                }
                else
                {
                    // Non-trailers always go through getNewFees, which fills the new-fee values in
                    // the response that the credit stage later reads.
                    cal.getNewFees(query, newFleet, jurisdiction, newWeightGroup, newVehicleCopy, response);
                }
            }
            catch (DbException ex)
            {
                // A database failure ends the request here with an error response; the credit
                // stage never runs.
                response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, newFleet, newVehicleCopy, serviceType, ex));
                reportSevere(request);
                endProcess(startTime, jurisdiction.getJurisdiction(), newVehicleCopy.getVehicleId());
                return response;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
                reportSevere(request);
                // A missing calculator is only logged, at Error and Debug, and no error response
                // is set. Any other exception sets one. Either way the response is returned with
                // the values set so far.
                if (ex is FeeCalculatorNotFoundException)
                {
                    logger.Error("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)ex).getJurisdiction() + " AND EFFECTIVE DATE IS" +
                                 ((FeeCalculatorNotFoundException)ex).getDate());
                    logger.Debug("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)ex).getJurisdiction() + " AND EFFECTIVE DATE IS" +
                                 ((FeeCalculatorNotFoundException)ex).getDate());
                }
                else 
                { 
                    response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, newFleet, newVehicleCopy, serviceType, ex));
                }
                endProcess(startTime, jurisdiction.getJurisdiction(), newVehicleCopy.getVehicleId());
                return response;
            }

            try
            {
                // The old calculator is chosen by the old object's date, so it can differ from the
                // new one unless the "IA" branch gave both objects the same date.
                var oldCalculator = FeeCalculatorFactory.getFeeCalculator(jurisdiction.getJurisdiction(), oldVehicleCopy.getFeeComputationDateAsDate());

                // Added for requirement#2341 to capture Calculator Effective date for New and Old Vehicle
                response.set(HandCalcKeys.OLD_VEHICLE_CALCULATOR, getCalculatorDate(oldCalculator) ?? "");
                logger.Debug("VehicleFeeCalculator = " + oldCalculator.ToString());
                var oldFeeChangeToUse = feeChangeDate(oldVehicleCopy.getFeeComputationDate(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_CALCULATOR_CHANGE_DATE, oldFeeChangeToUse);

                // The trailer test again checks the new object, so the credit side always takes
                // the same branch as the fee side; untaxed trailers get a credit of "0".
                if (trailerOrNot(newVehicleCopy, query))
                {
                    if ((jurisdiction.getJurisdiction() == Jurisdictions.ZALLEREL || jurisdiction.getJurisdiction() == Jurisdictions.DALVARO || jurisdiction.getJurisdiction() == Jurisdictions.PELLAVEL || jurisdiction.getJurisdiction() == Jurisdictions.IXTAVAN || jurisdiction.getJurisdiction() == Jurisdictions.SOUTH_CAROLINA) && request.isBaseJurisdiction())
                    {
                        // The trailer credit combines the new fleet with the old weight group and
                        // the old vehicle object.
                        oldCalculator.getOldTrailerFee(query, newFleet, jurisdiction, oldWeightGroup, oldVehicleCopy, response);
                    }
                    else
                    {
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, 0.ToString() ?? "");
                    }
                }
                else
                {
                    oldCalculator.getCreditFees(query, newFleet, jurisdiction, oldWeightGroup, oldVehicleCopy, response);
                }

                // For "NC" the new fee is taken from the response total and rounded to cents;
                // other jurisdictions use roundLogic.
                var newFeeRounded = 0.0;
                if (!jurisdiction.getJurisdiction().Equals("NC"))
                {
                    newFeeRounded = cal.roundLogic(newVehicleCopy, response, cal);
                }
                else
                {
                    //q38925 if Trailer added to more than one county, the sum need to be round at each county so calc again.
                    newFeeRounded = cal.roundToCents(response.getNewFees());
                }
                // Credit rounding follows the same split: "NC" rounds the response's credit total
                // to cents, others use creditRoundLogic on it.
                var creditFeeRounded = 0.0;
                if (!jurisdiction.getJurisdiction().Equals("NC"))
                {
                    creditFeeRounded = oldCalculator.creditRoundLogic(newVehicleCopy, response.getCreditFees());
                }
                //q38925 if Trailer added to more than one county, the sum need to be round at each county so calc again.
                else
                {
                    creditFeeRounded = oldCalculator.roundToCents(response.getCreditFees());
                }
                // A first value for the rounded credit; the second credit pass below may overwrite
                // this key.
                response.set(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, creditFeeRounded.ToString() ?? "");

                double seconddresscreditFeeRoundedMB;

                //2178# vehicle weight doesnt come in modify stage.
                //so calculate old fee once again to compare with new fee which will not be same when veh wt is not coming.
                
                var ownershipChangeExists = response.get(HandCalcKeys.OWNERSHIP_CHANGE_EXISTS);
                // These flags are set by the calculators; a "Yes" in any of the three, compared
                // without case, skips the second credit pass.
                var sCBusOldUnladenCalcCredit = response.get(HandCalcKeys.SC_BUS_OLD_UNLADEN_CALC_CREDIT);
                var ndPurchaseDateChangeOldCalcCredit = response.get(HandCalcKeys.ND_PURCHASE_DATE_CHANGE_OLD_CALC_CREDIT);

                if (!(trailerOrNot(newVehicleCopy, query)))
                {
                    // A second credit pass runs only for non-trailers when rounded fee and credit
                    // differ and no flag is set. It prices the credit with the old calculator but
                    // on the new object and new weight group, and reads it from getCreditFees2nd.
                    // If it matches the first credit, the credit becomes the new fee, making the
                    // final fee zero: new 120, credit 100, second pass 100 gives credit 120. If
                    // the second pass differs (say 110), the key shows 110 but creditFeeRounded
                    // stays 100.
                    if (newFeeRounded != creditFeeRounded && !StringUtils.equalsIgnoreCase(ownershipChangeExists, "Yes") && !StringUtils.equalsIgnoreCase(sCBusOldUnladenCalcCredit, "Yes") && !StringUtils.equalsIgnoreCase(ndPurchaseDateChangeOldCalcCredit, "Yes"))
                    {
                        oldCalculator.getCreditFees(query, newFleet, jurisdiction, newWeightGroup, newVehicleCopy, response);
                        seconddresscreditFeeRoundedMB = oldCalculator.creditRoundLogic(newVehicleCopy, response.getCreditFees2nd());
                        response.set(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, seconddresscreditFeeRoundedMB.ToString() ?? "");
                       
                        // Looks like Credit fee calculation of back date is done on the same new veh so that if any discrepancies are there then include as new fees
                        
                        if (seconddresscreditFeeRoundedMB == creditFeeRounded)
                        {
                            creditFeeRounded = newFeeRounded;
                            response.set(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, creditFeeRounded.ToString() ?? "");                            
                        }                        
                    }
                }

                // Stays zero unless a cap branch below sets it; roundFinalFees receives it only
                // when positive.
                var creditExcessFee = 0.0;

                bool creditNeedsCompare = false;
                // Ixtavan as base and as this jurisdiction, under rules effective from 11/1/2018,
                // replaces the credit with the sum of the component credits after they are
                // compared against the fees.
                if ((query.getBaseJurisdiction().Equals(Jurisdictions.IXTAVAN)) 
                    && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.IXTAVAN) 
                    && cal.getRuleEffectiveDate() >= new DateTime(2018, 11, 1))
                {
                    // Set only when both the base jurisdiction and this jurisdiction are Ixtavan
                    // and the new calculator's rule effective date is on or after the cutoff.
                    creditNeedsCompare = true;

                }
                if (creditNeedsCompare)
                {
                    // After the comparison, the seven component credits are added, and that
                    // unrounded sum replaces the rounded credit and is stored as the final credit.
                    compareFeeAndCreditForBaseVehFee(response, query);

                    var fee = response.getWeightCreditFee() + response.getTaxRateCreditFee() + response.getTrailerCreditFee() + response.getCountyCreditFee() + response.getVehicleHighwayCreditFee() + response.getHybridCreditFee() + response.getElectricCreditFee();

                    creditFeeRounded = fee;
                    response.set(HandCalcKeys.CREDIT_FINAL_FEE, fee);
                }

                // A "Yes" here stops the cap branch from recording excess credit.
                var yearChangeExists = response.get(HandCalcKeys.YEAR_CHANGE_EXISTS);

                // A credit larger than the new fee is capped at the new fee, and the surplus is
                // kept apart as excess credit. Each pair of clauses skips the cap only when both
                // the base jurisdiction and this jurisdiction are the same province (Elreria,
                // Velvania or Manitoba); those pairs fall through to the branches below.
                if ((creditFeeRounded > newFeeRounded) && (!(query.getBaseJurisdiction() == Jurisdictions.ELRERIA) || !(jurisdiction.getJurisdiction() == Jurisdictions.ELRERIA)) && (!(query.getBaseJurisdiction() == Jurisdictions.VELVANIA) || !(jurisdiction.getJurisdiction() == Jurisdictions.VELVANIA)) && (!(query.getBaseJurisdiction() == Jurisdictions.MANITOBA) || !(jurisdiction.getJurisdiction() == Jurisdictions.MANITOBA)))
                {
                    // Caps the credit at the new fee. Example: credit 150 and new fee 100 give
                    // credit 100 and excess 50, unless a year change exists, in which case the
                    // excess stays 0. "NC" and "CA" record a final credit of 0 here and set their
                    // real credit after final rounding.
                    var creditFee = creditFeeRounded;
                    creditFeeRounded = newFeeRounded;
                    if (jurisdiction.getJurisdiction().Equals("NC") || jurisdiction.getJurisdiction().Equals("CA"))
                    {
                        response.set(HandCalcKeys.CREDIT_FINAL_FEE, 0.ToString() ?? "");
                    }
                    else
                    {
                        response.set(HandCalcKeys.CREDIT_FINAL_FEE, creditFeeRounded.ToString() ?? "");
                    }
                    if (!StringUtils.equalsIgnoreCase(yearChangeExists, "Yes"))
                    {
                        creditExcessFee = creditFee - creditFeeRounded;
                        response.set(HandCalcKeys.CREDIT_EXCESS_FEE, creditExcessFee.ToString() ?? "");
                    }
                    logger.Debug(HandCalcKeys.CREDIT_FINAL_FEE + " = " + creditFeeRounded + " Because (" + creditFeeRounded + ">" + newFeeRounded + ")");
                }
                else if (query.getBaseJurisdiction().Equals(Jurisdictions.MANITOBA)
                         && request.getJurisdiction().getJurisdiction().Equals(Jurisdictions.MANITOBA))
                {
                    //credit overpay max check implemented
                    var weightCredit = response.getWeightCreditFee();
                    // Reached whenever base and this jurisdiction are both Manitoba, because the
                    // cap branch above excludes that pair; it caps each credit component
                    // separately instead of the total.
                    double weightExcessCredit = 0;
                    // Each component credit above its matching fee is cut to that fee; the surplus
                    // is kept and stored rounded. A credit equal to its fee is left as it is.
                    if (response.getWeightCreditFee() > response.getWeightFeeM())
                    {
                        weightExcessCredit = response.getWeightCreditFee() - response.getWeightFeeM();
                        weightCredit = response.getWeightFeeM();
                        logger.Debug(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M + " = " + weightExcessCredit + " Because (" + response.getWeightCreditFee() + ">" + response.getWeightFeeM() + ")");

                        response.set(HandCalcKeys.WEIGHT_EXCESS_CREDIT_M_ROUND, cal.roundFee(weightExcessCredit).ToString() ?? "");
                    }
                    var vehTaxRateCredit = response.getTaxRateCreditFee();
                    double vehTaxRateExcessCredit = 0;
                    if (response.getTaxRateCreditFee() > response.getTaxRateFee())
                    {
                        vehTaxRateExcessCredit = response.getTaxRateCreditFee() - response.getTaxRateFee();
                        vehTaxRateCredit = response.getTaxRateFee();
                        logger.Debug(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M + " = " + vehTaxRateExcessCredit + " Because (" + response.getTaxRateCreditFee() + ">" +
                                     response.getTaxRateFee() + ")");

                        response.set(HandCalcKeys.VEHICLE_TAX_EXCESS_CREDIT_M_ROUND, cal.roundFee(vehTaxRateExcessCredit).ToString() ?? "");
                    }
                    var vehicleSeatCredit = response.getSeatCreditFee();
                    double vehicleSeatExcessCredit = 0;
                    if (response.getSeatCreditFee() > response.getSeatFee())
                    {
                        vehicleSeatExcessCredit = response.getSeatCreditFee() - response.getSeatFee();
                        vehicleSeatCredit = response.getSeatFee();
                        logger.Debug(HandCalcKeys.VEHICLE_SEAT_EXCESS_CREDIT_M + " = " + vehicleSeatExcessCredit + " Because (" + response.getSeatCreditFee() + ">" + response.getSeatFee() + ")");

                        response.set(HandCalcKeys.VEHICLE_SEAT_EXCESS_CREDIT_M_ROUND, cal.roundFee(vehicleSeatExcessCredit).ToString() ?? "");
                    }

                    // Example: weight credit 80 against fee 60, tax credit 10 against 15, seat
                    // credit 5 against 5 give a credit of roundFee(75) and an unrounded excess of
                    // 20.
                    creditFeeRounded = cal.roundFee(weightCredit + vehTaxRateCredit + vehicleSeatCredit);
                    creditExcessFee = weightExcessCredit + vehTaxRateExcessCredit + vehicleSeatExcessCredit;
                    response.set(HandCalcKeys.CREDIT_EXCESS_FEE, creditExcessFee.ToString() ?? "");
                    response.set(HandCalcKeys.CREDIT_FINAL_FEE, creditFeeRounded);
                    logger.Debug(HandCalcKeys.CREDIT_FINAL_FEE + " = " + creditFeeRounded + " Because (" + creditFeeRounded + ">" + newFeeRounded + ")");
                }
                else
                {
                    // Covers credits not above the new fee, and Elreria and Velvania pairs at any
                    // amount; the credit is recorded as is, except "NC" and "CA" record 0.
                    if (jurisdiction.getJurisdiction().Equals("NC") || jurisdiction.getJurisdiction().Equals("CA"))
                    {
                        response.set(HandCalcKeys.CREDIT_FINAL_FEE, 0.ToString() ?? "");
                    }
                    else
                    {
                        response.set(HandCalcKeys.CREDIT_FINAL_FEE, creditFeeRounded.ToString() ?? "");
                    }
                }
                // The difference before rounding is kept apart because the "NC"/"CA" step below
                // overwrites its key with it.
                var finalFeeTotal = newFeeRounded - creditFeeRounded;
                var finalFeeBeforeRound = finalFeeTotal;
                response.set(HandCalcKeys.FINAL_FEE_COMPUTE, newFeeRounded + "-" + creditFeeRounded);
                // This log uses the unrounded response totals, not the rounded values that were
                // subtracted.
                logger.Debug("Final Fees  = " + response.getNewFees() + " - " + response.getCreditFees() + " = " + (response.getNewFees() - response.getCreditFees()));

                response.set(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, finalFeeTotal.ToString() ?? "");
                // "NC" rounds the final fee with creditRoundLogic; all others use roundFee.
                if (jurisdiction.getJurisdiction().Equals("NC"))
                {
                    finalFeeTotal = cal.creditRoundLogic(newVehicleCopy, finalFeeTotal);
                }
                else
                {
                    finalFeeTotal = cal.roundFee(finalFeeTotal);
                }

                // For "NC" and "CA" the credit is derived back from the rounded final fee, so it
                // absorbs the rounding difference. If rounding pushes the final fee above the new
                // fee, the new fee is raised and the credit becomes 0: new 100, rounded final 101
                // gives credit -1, then new 101 and credit 0.
                if (jurisdiction.getJurisdiction().Equals("NC") || jurisdiction.getJurisdiction().Equals("CA"))
                {
                    creditFeeRounded = newFeeRounded - finalFeeTotal;
                    if (creditFeeRounded < 0)
                    {
                        newFeeRounded -= creditFeeRounded;
                        creditFeeRounded = 0.0;
                        response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFeeRounded.ToString() ?? "");
                    }
                    response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, creditFeeRounded.ToString() ?? "");
                    response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, newFeeRounded + "-" + creditFeeRounded);
                    response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, finalFeeBeforeRound.ToString() ?? "");
                }

                // Written for every jurisdiction, so "NC"/"CA" values adjusted above are kept
                // here.
                response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFeeRounded.ToString() ?? "");
                response.set(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, finalFeeBeforeRound.ToString() ?? "");
                response.set(HandCalcKeys.FINAL_FEE_AFTER_ROUND, finalFeeTotal.ToString() ?? "");

                // Excess credit is passed only when positive; otherwise 0.0.
                cal.roundFinalFees(newFeeRounded, creditFeeRounded, finalFeeTotal, creditExcessFee > 0 ? creditExcessFee : 0.0, jurisdiction, response, true, request);
                // The admin fee is computed after the final fees are rounded and stored.
                cal.calculateAdminFee(request, response);

                // calculate excess credit fee for the second district if it's base jurisdiction and new rec district.  follow get base veh processor feeExcessCreditM approach.
                if (query.getBaseJurisdiction().Equals(request.getJurisdiction().getJurisdiction()) && StringUtils.equalsIgnoreCaseOr(request.getJurisdiction().getJurisdiction(), Jurisdictions.NEW_YORK, Jurisdictions.DALVARO,
                        Jurisdictions.TALNOFEN, Jurisdictions.SYNEVEL, Jurisdictions.PELLAVEL, Jurisdictions.IXTAVAN,
                        Jurisdictions.WEST_VIRGINIA, Jurisdictions.MISSOURI, Jurisdictions.MANITOBA, Jurisdictions.FLORIDA, Jurisdictions.BRITISH_COLUMBIA))
                {
                    // Runs only when this jurisdiction is the base jurisdiction and in the list;
                    // for Ixtavan under the newer rules this repeats the comparison made above.
                    compareFeeAndCreditForBaseVehFee(response, query);
                }
            }
            catch (DbException ex)
            {
                // The error response here refers to the old vehicle object; there is no return, so
                // control reaches the final logging and endProcess below.
                response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, newFleet, oldVehicleCopy,
                    serviceType, ex));
                reportSevere(request);
            }
            catch (Exception ex)
            {
                // As in the first stage, a missing calculator is only logged, other exceptions set
                // an error response, and the method returns at once.
                reportSevere(request);
                if (ex is FeeCalculatorNotFoundException)
                {
                    logger.Error("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)ex).getJurisdiction() + " AND EFFECTIVE DATE IS" +
                                 ((FeeCalculatorNotFoundException)ex).getDate());
                    logger.Debug("FEE CALCULATOR NOT FOUND FOR JURISDICTION " + ((FeeCalculatorNotFoundException)ex).getJurisdiction() + " AND EFFECTIVE DATE IS" +
                                 ((FeeCalculatorNotFoundException)ex).getDate());
                }
                else 
                { 
                    response.setErrorResponse(ErrorResponseUtil.getErrorResponse(query, jurisdiction, newFleet, oldVehicleCopy, serviceType, ex));
                }

                endProcess(startTime, jurisdiction.getJurisdiction(), newVehicleCopy.getVehicleId());
                return response;
            }

            // Normal exit; the response holds every value set by the calculators and the rounding
            // steps above.
            logger.Debug("VehicleFeeResponse = " + response);
            endProcess(startTime, jurisdiction.getJurisdiction(), newVehicleCopy.getVehicleId());
            logger.Debug("EXIT");
            return response;
        }
    }
}
