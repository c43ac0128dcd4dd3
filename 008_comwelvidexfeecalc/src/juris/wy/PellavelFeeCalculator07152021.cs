/*
 * Computes the per-vehicle new fees and credit fees for one jurisdiction, and writes every lookup
 * key, formula string and intermediate amount into the response alongside the debug log. Both
 * methods follow the same path. They record the intra-state flag, weight, percent travel, purchase
 * price and years in service, then look up component rates through the inherited getFeeRate, add
 * an overweight charge above 80000, scale by the rounded percent travel and sum. Only the new-fee
 * path adds back fees, for qualifying Pellavel-based supplements, and those are added after the
 * percent-travel scaling. The credit path stores 0.0 without any lookups when the vehicle has no
 * months.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.wy 
{
    /// <summary>
    /// Computes Pellavel new fees and credits. Interstate fleets (intra flag "N") pay weight and
    /// highway fees with a 75-per-step overweight charge. Intra-state fleets (flag "Y") pay an AF
    /// weight fee with a 25-per-step overweight charge, plus a registration fee and a county
    /// purchase-price fee. Every intermediate value is written to the response for hand-calculation
    /// review.
    /// </summary>
    public class PellavelFeeCalculator07152021 : PellavelFeeCalculator03042020 
    {
        /// <summary>
        /// Shared by both overrides. Every message gets the per-vehicle debug key appended, so
        /// entries for one vehicle and jurisdiction can be picked out of interleaved logs.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(PellavelFeeCalculator03042020));

        /// <summary>
        /// Builds the new fee as the sum of three parts: weight, highway and registration. Each
        /// part is scaled by the rounded percent travel, and back-fee amounts are added unscaled.
        /// Every step is mirrored into the response under a HandCalcKeys entry, and the final total
        /// is stored as NEW_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) 
        {
            string suppType = query.getSupplementType();
            string serviceType = response.getServiceType();

            string _debugKey = debugKey(vehicle,jurisdiction);

            logger.Debug("ENTRY"+_debugKey);
            logger.Debug("Query = "+query+_debugKey);
            logger.Debug("FleetBase = "+fleet+_debugKey);
            logger.Debug("Jurisdiction = "+jurisdiction+_debugKey);
            logger.Debug("WeightGroup = "+weightGroup+_debugKey);
            logger.Debug("VehicleBase = "+vehicle+_debugKey);

            // Any flag value other than "Y" is recorded as "N" here. The fee branches below test
            // for exactly "N" and exactly "Y", so any other value leaves every component fee at
            // 0.0.
            if(fleet.getWyIntraStF().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED,"Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED,"N");
            }
            // The registered weight for this vehicle's weight group in this jurisdiction drives
            // the weight and highway rate lookups and the overweight step count.
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());

            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,weight.ToString());
            logger.Debug("MaximumRegisteredWeight = "+weight+_debugKey);

            double newPercentTravel = jurisdiction.getPercentTravelNew();

            // The raw percent is stored before rounding. Every product below uses the value
            // returned by roundPercentageTravel.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL,newPercentTravel.ToString()??"");
            newPercentTravel = roundPercentageTravel(newPercentTravel);
            logger.Debug("After rounding Mileage Percentage = " + newPercentTravel);

            // The purchase price is only recorded and logged here. The county fee further down
            // multiplies the MSRP or the factory price instead.
            double purchasePrice = vehicle.getPurchasePrice();

            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE,purchasePrice.ToString()??"");
            logger.Debug("purchasePrice = "+purchasePrice);

            int yrsInService = getYearsInService(vehicle.getModelYear(), vehicle.getPurchaseDate().Year, fleet.getEffectiveDate());

            // The query decides whether addOneToYearInService bumps the count. The adjusted count
            // is what the stored value and the county-fee fraction both use.
            yrsInService = addOneToYearInService(query, yrsInService);

            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrsInService.ToString());
            logger.Debug("yrsInService :: "+yrsInService);

            // Every component starts at 0.0 so the closing formulas work for either branch. For
            // example, an interstate fleet leaves newRegistrationFee at 0.0, and an intra-state
            // fleet leaves newHwyFee at 0.0.
            double newOverweightFee = 0.0;
            double newRegFees = 0.0;
            double newPurchasePricePermitFee = 0.0;
            double newAIFFee = 0.0;
            double newHwyFee = 0.0;
            double newRegistrationFee = 0.0;
            // Holds the full-year county fee for the back-fee step. It stays 0.0 unless the
            // intra-state branch runs for a Pellavel base jurisdiction.
            double compOldFee1 = 0.0;

            if ("N".Equals(fleet.getWyIntraStF()))
            {
                // The key string joins the same arguments passed to getFeeRate on the next line,
                // so a reviewer can see exactly which rate row was requested. Both must be changed
                // together.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()+getFeeType(false)+getVehicleType(vehicle)+0.ToString()+CarrierTypes.ALL+CommadityClasses.A+0.ToString()+vehicle.getFeeComputationDate()+weight+vehicle.getMonths()+true);
                newAIFFee = getFeeRate(jurisdiction.getJurisdiction(),getFeeType(false),getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),weight,vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newAIFFee.ToString());
                logger.Debug("weightFee = "+newAIFFee+_debugKey);

                response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction()+"TF"+getVehicleType(vehicle)+0.ToString()+CarrierTypes.ALL+CommadityClasses.A+0.ToString()+vehicle.getFeeComputationDate()+weight+vehicle.getMonths()+true);
                newHwyFee = getFeeRate(jurisdiction.getJurisdiction(),"TF",getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),weight,vehicle.getMonths(),true);
                response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE, newHwyFee.ToString());
                logger.Debug("hwyFee = "+newHwyFee+_debugKey);

                // A strict test: a weight of exactly 80000 pays no overweight charge.
                if(weight>80000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + weight + "-" + (80000+1) + ")/" + 2000 + ")*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
                    // Steps are counted from 80001 in 2000 blocks. For example, 82000 gives
                    // floor(1999/2000) = 0 steps, 82001 gives 1 step and 86001 gives 3 steps. The
                    // step count goes through roundFee1 and is then multiplied by 75 and prorated
                    // by months/12.
                    newOverweightFee = roundFee1(Math.Floor((weight-80000-1)/2000.0)) * 75.0 * vehicle.getMonths() / 12.0;
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, newOverweightFee.ToString()??"");
                }
            }

            // These back-fee amounts stay 0.0 unless the back-fee block runs and back-fee months
            // are positive, so the closing sums can add them unconditionally.
            double backRegFees = 0.0;
            double backTempFee = 0.0;
            double backTempFee1 = 0.0;
            double backPurchasePricePermitFee1 = 0.0;

            if ("Y".Equals(fleet.getWyIntraStF()))
            {
                // Intra-state fleets look up the "AF" rate type by name, instead of the
                // getFeeType(false) result used for interstate fleets.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()+"AF"+getVehicleType(vehicle)+0.ToString()+CarrierTypes.ALL+CommadityClasses.A+0.ToString()+vehicle.getFeeComputationDate()+weight+vehicle.getMonths()+true);
                newAIFFee = getFeeRate(jurisdiction.getJurisdiction(),"AF",getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),weight,vehicle.getMonths(),true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newAIFFee.ToString());
                logger.Debug("weightFee = "+newAIFFee+_debugKey);

                if(weight>80000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + weight + "-" + (80000+1) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
                    // Same step count as the interstate case, but at 25 per step. For example,
                    // 86001 at 6 months is roundFee1(3) * 25 * 6 / 12.
                    newOverweightFee = roundFee1(Math.Floor((weight-80000-1)/2000.0)) * 25.0 * vehicle.getMonths() / 12.0;
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, newOverweightFee.ToString()??"");
                }

                // The registration rate is requested with the fixed weight 999999 instead of the
                // vehicle's weight, so it does not change with the weight group. The key string
                // repeats that fixed value.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()+"RF"+getVehicleType(vehicle)+0.ToString()+CarrierTypes.ALL+CommadityClasses.A+0.ToString()+vehicle.getFeeComputationDate()+999999+vehicle.getMonths()+true);
                newRegFees = getFeeRate(jurisdiction.getJurisdiction(),"RF",getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),999999,vehicle.getMonths(),true);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, newRegFees.ToString()??"");
                logger.Debug("regFees = "+newRegFees+_debugKey);

                // The fraction depends only on the adjusted years in service, so it is the same
                // for the MSRP and factory-price cases.
                double fraction = PellavelFeeCalculator08012017.getFractionForCalculation(yrsInService);

                double purchasePrice2 = 0.0;
                if(StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, newRegFees.ToString()+"+("+fraction.ToString()+"*"+vehicle.getMsrpPrice()+")");
                    purchasePrice2 = vehicle.getMsrpPrice();
                }
                else
				{
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, newRegFees.ToString()+"+("+fraction.ToString()+"*"+vehicle.getFactoryPrice()+")");
                    purchasePrice2 = vehicle.getFactoryPrice();
                }
                // The price that gets multiplied depends on the base jurisdiction. Pellavel-based
                // fleets use the MSRP and all others use the factory price. The fraction comes
                // from years in service, so older vehicles pay a smaller share.
                newPurchasePricePermitFee = fraction * purchasePrice2;
                // The 5.00 minimum is applied to the full-year amount before proration, so the
                // prorated county fee stored below can end up under 5.00.
                if(newPurchasePricePermitFee < 5.00)
                {
                    newPurchasePricePermitFee = 5.00;
                }
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_BEFORE, newPurchasePricePermitFee.ToString()??"");
                // The unprorated full-year county fee is kept here because the back-fee step
                // prorates it again by back-fee months. If the prorated value were stored instead,
                // the back fee would be scaled twice. Outside Pellavel it stays 0.0, and back fees
                // only run for Pellavel-based fleets anyway.
                if(StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
                    compOldFee1 = newPurchasePricePermitFee;

                // The prorated value replaces the full-year value, so
                // NEW_VEHICLE_REGISTRATION_FEE_BEFORE still shows the unprorated figure while
                // newRegistrationFee uses the prorated one.
                double newPurchasePricePermitFee2 = PellavelFeeCalculator08012017.calculateProrate(newPurchasePricePermitFee, vehicle.getMonths());
                newPurchasePricePermitFee = newPurchasePricePermitFee2;
                
                // The registration fee combines the flat "RF" rate with the prorated county fee.
                // It is scaled by percent travel only at the end.
                newRegistrationFee = newRegFees+newPurchasePricePermitFee;
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, newRegistrationFee.ToString()??"");

                // back fee calculation
                if(StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL) && 
                        (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.TRF) ||
                                (StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&	
                                        StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))))
                {
                    // Reached only for a Pellavel base jurisdiction on the add vehicle, new
                    // registrant, NFL or TRF service types, or on an error correction of an add
                    // vehicle. The back-fee weight and month are recorded even when no back fee is
                    // charged.
                    int backFeeWeight = vehicle.getBackFeeWeight();
                    response.set(HandCalcKeys.NEW_BACK_FEE_WEIGHT, backFeeWeight.ToString());
                    response.set(HandCalcKeys.NEW_BACK_FEE_MONTH,vehicle.getBackFeeMonth());
                    logger.Debug("NEW_BACK_FEE_WEIGHT = "+backFeeWeight+_debugKey);
                    // With zero or negative back-fee months, no back rates are looked up and every
                    // back amount stays 0.0.
                    if(vehicle.getBackFeeMonth()>0)
                    {
                        response.set(HandCalcKeys.NEW_BACK_FEE_RATE_KEY, jurisdiction.getJurisdiction()+"AF"+getVehicleType(vehicle)+0.ToString()+CarrierTypes.ALL+CommadityClasses.A+0.ToString()+vehicle.getFeeComputationDate()+backFeeWeight+vehicle.getBackFeeMonth()+true);
                        // The back weight fee uses the back-fee weight and back-fee months in
                        // place of the current weight and months, with the same "AF" rate type as
                        // the current fee.
                        backTempFee = getFeeRate(jurisdiction.getJurisdiction(),"AF",getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),backFeeWeight,vehicle.getBackFeeMonth(), true);
                        response.set(HandCalcKeys.NEW_BACK_FEE_RATE_TEMP, backTempFee.ToString()??"");

                        if(backFeeWeight>80000)
                        {
                            response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + backFeeWeight + "-" + (80000+1) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getBackFeeMonth() + "/" + 12);
                            backTempFee1 = roundFee1(Math.Floor((backFeeWeight-80000-1)/2000.0)) * 25.0 * vehicle.getBackFeeMonth() / 12.0;
                            response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FEE, backTempFee1.ToString()??"");
                            // The back overweight charge is folded into backTempFee.
                            // NEW_BACK_FEE_RATE therefore holds the combined back weight amount,
                            // and only that amount reaches the weight total.
                            backTempFee += backTempFee1;
                        }
                        response.set(HandCalcKeys.NEW_BACK_FEE_RATE, backTempFee.ToString()??"");

                        response.set(HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()+"RF"+getVehicleType(vehicle)+0.ToString()+CarrierTypes.ALL+CommadityClasses.A+0.ToString()+vehicle.getFeeComputationDate()+999999+vehicle.getBackFeeMonth()+true);
                        // Like the current registration rate, the back registration rate uses the
                        // fixed weight 999999, but it is requested for back-fee months.
                        backRegFees = getFeeRate(jurisdiction.getJurisdiction(),"RF",getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),999999,vehicle.getBackFeeMonth(),true);
                        response.set(HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE, backRegFees.ToString()??"");
                        logger.Debug("regFees = "+backRegFees+_debugKey);

                        // The unprorated full-year county fee is prorated once by back-fee months.
                        // For a fleet based outside Pellavel, compOldFee1 would be 0.0, but this
                        // block is not reached for such fleets.
                        backPurchasePricePermitFee1 = PellavelFeeCalculator08012017.calculateProrate(compOldFee1, vehicle.getBackFeeMonth());

                        response.set(HandCalcKeys.NEW_VEHICLE_COUNTY_BACK_REGISTRATION_FEE, backPurchasePricePermitFee1.ToString()??"");
                    }
                }
            }

            // The formula string is built from the same values as the computation below it, so the
            // two must be kept in step.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, "("+newAIFFee+"+"+newOverweightFee+")*("+newPercentTravel+"/"+100+") + "+backTempFee);
            // The back weight fee is added after the percent-travel scaling and is not scaled
            // itself. For example, AF 100 with overweight 75 at 40 percent gives 175 * 0.4 = 70,
            // and a back fee of 20 brings the total to 90.
            double weightFeeComputed = (newAIFFee+newOverweightFee)*(newPercentTravel/100.0);

            weightFeeComputed += backTempFee;

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFeeComputed.ToString() ?? "");
            logger.Debug("weightFeeComputed = "+weightFeeComputed+_debugKey);

            response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_COMPUTE, "("+newHwyFee+")*("+newPercentTravel+"/"+100+")");
            // Only interstate fleets get a highway rate. For intra-state fleets newHwyFee is 0.0,
            // so this part is 0.0.
            double highwayFeeComputed = newHwyFee*(newPercentTravel/100.0);
            response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, highwayFeeComputed.ToString() ?? "");
            logger.Debug("highwayFeeeComputed = "+highwayFeeComputed+_debugKey);

            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE, "("+newRegistrationFee+")*("+newPercentTravel+"/"+100+") + Back County Fee + "+(backPurchasePricePermitFee1+backRegFees));
            double registrationFeeComputed = newRegistrationFee*(newPercentTravel/100.0);
            // The back registration rate and back county fee are added unscaled, in the same way
            // as the back weight fee above.
            registrationFeeComputed = registrationFeeComputed+backPurchasePricePermitFee1+backRegFees;

            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, registrationFeeComputed.ToString() ?? "");
            logger.Debug("cntyRegistrationFeeCompute = "+registrationFeeComputed+_debugKey);

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "("+newAIFFee+"+"+newHwyFee+"+"+newOverweightFee+"+"+newRegistrationFee+")*("+newPercentTravel+"/"+100+") + Total Back Fee Penalty + "+(backTempFee+backPurchasePricePermitFee1+backRegFees));
            // The total is the sum of the three already-scaled parts, so back amounts are counted
            // once each. The NEW_FEE_COMPUTE string only describes the sum for the
            // hand-calculation view.
            double newFees = weightFeeComputed+highwayFeeComputed+registrationFeeComputed;
            
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = "+newFees+_debugKey);

            logger.Debug("VehicleFeeResponse = "+response+_debugKey);
            logger.Debug("EXIT"+_debugKey);
            

        }

        /// <summary>
        /// Builds the credit for the old registration with the same lookups as getNewFees, using
        /// the old percent travel and the OLD_ keys. It has no back-fee step, and the total is
        /// stored as CREDIT_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) 
        {
            string _debugKey = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY"+_debugKey);
            logger.Debug("Query = "+query+_debugKey);
            logger.Debug("FleetBase = "+fleet+_debugKey);
            logger.Debug("Jurisdiction = "+jurisdiction+_debugKey);
            logger.Debug("WeightGroup = "+weightGroup+_debugKey);
            logger.Debug("VehicleBase = "+vehicle+_debugKey);
            double oldFees = 0.0;
            // With zero or negative months nothing is looked up, and the credit stays 0.0.
            if(vehicle.getMonths()>0)
            {
                if(fleet.getWyIntraStF().Equals("Y"))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED,"Y");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED,"N");
                }
                int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,weight.ToString());
                logger.Debug("MaximumRegisteredWeight = "+weight+_debugKey);
                // The old percent travel is kept separate from the new one, so a change in travel
                // share between registrations shows up as a difference between credit and new fee.
                double oldPercentTravel = jurisdiction.getPercentTravelOld();

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL,oldPercentTravel.ToString()??"");
                oldPercentTravel = roundPercentageTravel(oldPercentTravel);
                logger.Debug("After rounding Mileage Percentage = " + oldPercentTravel);

                double purchasePrice = vehicle.getPurchasePrice();

                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE,purchasePrice.ToString()??"");
                logger.Debug("purchasePrice = "+purchasePrice);

                // Years in service are derived exactly as in getNewFees, including the
                // query-driven increment, so the county fraction matches for the same vehicle and
                // query.
                int yrsInService = getYearsInService(vehicle.getModelYear(), vehicle.getPurchaseDate().Year, fleet.getEffectiveDate());

                yrsInService = addOneToYearInService(query, yrsInService);

                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsInService.ToString());
                logger.Debug("yrsInService :: "+yrsInService);

                double oldOverweightFee = 0.0;
                double oldRegFees = 0.0;
                double oldPurchasePricePermitFee = 0.0;
                double oldAIFFee = 0.0;
                double oldHwyFee = 0.0;
                double oldRegistrationFee = 0.0;

                // As in getNewFees, only exactly "N" or exactly "Y" selects a branch, and any
                // other flag value leaves every old component at 0.0.
                if ("N".Equals(fleet.getWyIntraStF()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()+getFeeType(false)+getVehicleType(vehicle)+0.ToString()+CarrierTypes.ALL+CommadityClasses.A+0.ToString()+vehicle.getFeeComputationDate()+weight+vehicle.getMonths()+true);
                    oldAIFFee = getFeeRate(jurisdiction.getJurisdiction(),getFeeType(false),getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),weight,vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldAIFFee.ToString());
                    logger.Debug("weightFee = "+oldAIFFee+_debugKey);

                    response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction()+"TF"+getVehicleType(vehicle)+0.ToString()+CarrierTypes.ALL+CommadityClasses.A+0.ToString()+vehicle.getFeeComputationDate()+weight+vehicle.getMonths()+true);
                    oldHwyFee = getFeeRate(jurisdiction.getJurisdiction(),"TF",getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),weight,vehicle.getMonths(),true);
                    response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE, oldHwyFee.ToString());
                    logger.Debug("hwyFee = "+oldHwyFee+_debugKey);

                    if(weight>80000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + weight + "-" + (80000+1) + ")/" + 2000 + ")*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
                        // Same interstate step formula at 75 per step, prorated by the vehicle's
                        // months.
                        oldOverweightFee = roundFee1(Math.Floor((weight-80000-1)/2000.0)) * 75.0 * vehicle.getMonths() / 12.0;
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, oldOverweightFee.ToString()??"");
                    }
                }

                if ("Y".Equals(fleet.getWyIntraStF()))
                {

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()+"AF"+getVehicleType(vehicle)+0.ToString()+CarrierTypes.ALL+CommadityClasses.A+0.ToString()+vehicle.getFeeComputationDate()+weight+vehicle.getMonths()+true);
                    oldAIFFee = getFeeRate(jurisdiction.getJurisdiction(),"AF",getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),weight,vehicle.getMonths(),true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldAIFFee.ToString());
                    logger.Debug("weightFee = "+oldAIFFee+_debugKey);

                    if(weight>80000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + weight + "-" + (80000+1) + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
                        // Same intra-state step formula at 25 per step. For example, 82001 at 12
                        // months is roundFee1(1) * 25.
                        oldOverweightFee = roundFee1(Math.Floor((weight-80000-1)/2000.0)) * 25.0 * vehicle.getMonths() / 12.0;
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, oldOverweightFee.ToString()??"");
                    }

                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()+"RF"+getVehicleType(vehicle)+0.ToString()+CarrierTypes.ALL+CommadityClasses.A+0.ToString()+vehicle.getFeeComputationDate()+999999+vehicle.getMonths()+true);
                    // The old registration rate also uses the fixed weight 999999, so it matches
                    // the new-fee lookup for the same months and date.
                    oldRegFees = getFeeRate(jurisdiction.getJurisdiction(),"RF",getVehicleType(vehicle),0,CarrierTypes.ALL,CommadityClasses.A,0,vehicle.getFeeComputationDate(),999999,vehicle.getMonths(),true);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, oldRegFees.ToString()??"");
                    logger.Debug("regFees = "+oldRegFees+_debugKey);

                    // if the base jurisdiction is WY then always use the MSRP price in the fraction calculation
                    double fraction = PellavelFeeCalculator08012017.getFractionForCalculation(yrsInService);
                
                    double purchasePrice2 = 0.0;
                    if(StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, oldRegFees.ToString()+"+("+fraction.ToString()+"*"+vehicle.getMsrpPrice()+")");
                        purchasePrice2 = vehicle.getMsrpPrice();
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, oldRegFees.ToString()+"+("+fraction.ToString()+"*"+vehicle.getFactoryPrice()+")");
                        purchasePrice2 = vehicle.getFactoryPrice();
                    }
                
                    // Unlike getNewFees, the full-year county fee is not kept here, because
                    // credits have no back-fee step.
                    oldPurchasePricePermitFee = fraction * purchasePrice2;
                    // The 5.00 minimum again comes before proration, so the prorated credit county
                    // fee can fall below 5.00.
                    if(oldPurchasePricePermitFee < 5.00)
                    {
                        oldPurchasePricePermitFee = 5.00;
                    }
                    double oldPurchasePricePermitFee2 = PellavelFeeCalculator08012017.calculateProrate(oldPurchasePricePermitFee, vehicle.getMonths());
                    oldPurchasePricePermitFee = oldPurchasePricePermitFee2;                

                    oldRegistrationFee = oldRegFees+oldPurchasePricePermitFee;
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, oldRegistrationFee.ToString()??"");
                }

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE, "("+oldAIFFee+"+"+oldOverweightFee+")*("+oldPercentTravel+"/"+100+")");
                // No back amount is added here, so the credit weight part is purely the scaled
                // rate plus overweight.
                double weightFeeComputed = (oldAIFFee+oldOverweightFee)*(oldPercentTravel/100.0);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFeeComputed.ToString() ?? "");
                logger.Debug("weightFeeComputed = "+weightFeeComputed+_debugKey);


                response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_COMPUTE, "("+oldHwyFee+")*("+oldPercentTravel+"/"+100+")");
                double highwayFeeComputed = oldHwyFee*(oldPercentTravel/100.0);
                response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, highwayFeeComputed.ToString() ?? "");
                logger.Debug("highwayFeeeComputed = "+highwayFeeComputed+_debugKey);

                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_COMPUTE, "("+oldRegistrationFee+")*("+oldPercentTravel+"/"+100+")");
                // The old registration fee is scaled by the old percent travel alone. An
                // interstate fleet leaves it at 0.0.
                double registrationFeeComputed = oldRegistrationFee*(oldPercentTravel/100.0);
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, registrationFeeComputed.ToString() ?? "");
                logger.Debug("cntyRegistrationFeeCompute = "+registrationFeeComputed+_debugKey);

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "("+oldAIFFee+"+"+oldHwyFee+"+"+oldOverweightFee+"+"+oldRegistrationFee+")*("+oldPercentTravel+"/"+100+")");
                // The credit is the sum of the three scaled parts, with no unscaled additions.
                oldFees = weightFeeComputed+highwayFeeComputed+registrationFeeComputed;
            }
            
            // Written on both paths, so a vehicle with no months still gets a
            // CREDIT_FEE_BEFORE_ROUND entry of 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
            logger.Debug("oldFees = "+oldFees+_debugKey);

            logger.Debug("VehicleFeeResponse = "+response+_debugKey);
            logger.Debug("EXIT"+_debugKey);            

        }

    }
}
