/*
 * Computes the new-vehicle fee and the credit (old-vehicle) fee for one vehicle in one
 * jurisdiction, replacing those two steps of PellavelFeeCalculator07012014 while reusing its
 * helpers for rate lookup, rounding and years in service. Both methods read the fleet's
 * intra-state flag, which picks one of two fee mixes, and then prorate the sum by percent of
 * travel. Each lookup key, intermediate amount and formula string is written into the shared
 * VehicleFeeResponse, so later steps and the page read results from it rather than from a return
 * value. The credit method does the same work on the old-vehicle keys, and only when the vehicle
 * has a positive month count.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.wy
{
    /// <summary>
    /// Pellavel apportioned fee calculator that overrides the new-fee and credit-fee steps of its
    /// base calculator. Every intermediate value, lookup key and formula is written to the response
    /// so the page can show how the fee was reached.
    /// </summary>
    public class PellavelFeeCalculator07012017 : PellavelFeeCalculator07012014
    {
        /// <summary>
        /// One static logger shared by all instances; every debug line is suffixed with the vehicle
        /// and jurisdiction prefix so lines from different calls can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(PellavelFeeCalculator07012017));

        /// <summary>
        /// Fills the NEW_* keys of the response and ends by writing the unrounded new fee to
        /// NEW_FEE_BEFORE_ROUND. The method returns nothing, so callers must read the total from
        /// the response. Rounding of the total is left to later steps.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Built once and appended to each log line below so entry, values and exit of this
            // call can be matched.
            string debugPrefix = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugPrefix);
            logger.Debug("Query = " + query + debugPrefix);
            logger.Debug("FleetBase = " + fleet + debugPrefix);
            logger.Debug("Jurisdiction = " + jurisdiction + debugPrefix);
            logger.Debug("WeightGroup = " + weightGroup + debugPrefix);
            logger.Debug("VehicleBase = " + vehicle + debugPrefix);

            //code for Intra-state query conversions, response.put of values to be rendered on page for Pellavel
            string wyIntraStF = (fleet.getWyIntraStF());
            // Equals is called on the flag itself, so a null flag throws here. Any value other
            // than "Y", including lower case, is shown as "N".
            if (wyIntraStF.Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "N");
            }

            // The weight is looked up by the vehicle's weight group within this jurisdiction. It
            // decides the weight-fee rate row and whether the over-weight surcharge applies.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
            logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugPrefix);
            // The raw percent is written to the response first. The rounded value from
            // roundPercentageTravel is the one used in the final total.
            double percentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentTravel);
            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);
            // The purchase price is only shown and logged. The registration formula further down
            // uses the factory price instead.
            double purchasePrice = vehicle.getPurchasePrice();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
            logger.Debug("purchasePrice = " + purchasePrice);
            // Years in service is counted from the model year to the fleet's effective date. It
            // picks the factory-price multiplier in the "Y" branch.
            int yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrsInService.ToString());
            logger.Debug("yrsInService :: " + yrsInService);

            // All parts start at zero, so a part that a branch doesn't set adds nothing to the
            // total. "N" never sets newFees, and "Y" never sets hwyFee. A flag that is neither "Y"
            // nor "N" leaves every part at zero and the total at 0.
            double overWeightFee = 0.0;
            double regFees = 0.0;
            double hwyFee = 0.0;
            double weightFee = 0.0;
            double newFees = 0.0;

            // Non-intra-state mix: a weight fee of the type from getFeeType(false), a "TF" highway
            // fee, and an over-weight surcharge at 75 per step.
            if ("N".Equals(wyIntraStF))
            {
                // The key string joins the same arguments passed to getFeeRate on the next line,
                // in the same order, so the page shows exactly which rate row was asked for.
                // Change both together.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);
                logger.Debug("weightFee = " + weightFee + debugPrefix);
                response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                hwyFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
                0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);               
                response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE, "" + hwyFee);
                logger.Debug("hwyFee = " + hwyFee + debugPrefix);
                // Only weights above 80000 pay a surcharge. A weight of exactly 80000 pays none.
                if (maximumRegisteredWeight > 80000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maximumRegisteredWeight + "-" + 80000 + ")/" + 2000 + "*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
                    // (weight - 80000) / 2000 is integer division, so partial steps are dropped
                    // before roundFee1 sees the value. For 85000, 5000 / 2000 gives 2, and the
                    // result is roundFee1(2) * 75 * months / 12. The formula string above still
                    // shows the division without truncation.
                    overWeightFee = roundFee1(((maximumRegisteredWeight - 80000) / 2000)) * 75 * vehicle.getMonths() / 12;
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
                }
            }

            // Intra-state mix: an "AF" weight fee, an over-weight surcharge at 25 per step, and a
            // registration fee that adds a share of the factory price. No highway fee is charged.
            if ("Y".Equals(wyIntraStF))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL,
                CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);
                logger.Debug("weightFee = " + weightFee + debugPrefix);
                if (maximumRegisteredWeight > 80000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maximumRegisteredWeight + "-" + 80000 + ")/" + 2000 + "*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
                    overWeightFee = roundFee1(((maximumRegisteredWeight - 80000) / 2000)) * 25 * vehicle.getMonths() / 12;
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
                }
                // The registration rate is looked up with 999999 in the weight position, not the
                // vehicle's weight. The key string repeats that value so it matches the lookup.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
                regFees = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL,
                CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + regFees);
                logger.Debug("regFees = " + regFees + debugPrefix);

                // The base share of 3% of the factory price is scaled by age. Under 2 years it
                // becomes 0.018, at 2 years 0.015, at 3 years 0.012, at 4 years 0.009, at 5 years
                // 0.006, and from 6 years on 0.0045.
                double percentCost = 0.03;

                // A negative or zero count, for example a model year after the effective date,
                // also falls into the first tier.
                if (yrsInService < 2)
                {
                    percentCost *= 0.6;
                }
                else if (yrsInService == 2)
                {
                    percentCost *= 0.5;
                }
                else if (yrsInService == 3)
                {
                    percentCost *= 0.4;
                }
                else if (yrsInService == 4)
                {
                    percentCost *= 0.3;
                }
                else if (yrsInService == 5)
                {
                    percentCost *= 0.2;
                }
                else
                {
                    percentCost *= 0.15;
                }
                // Worked case: regFees 30, 3 years, factory price 40000 gives 30 + 0.012 * 40000 =
                // 510.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, regFees + "+(" + percentCost + "*" + vehicle.getFactoryPrice() + ")");
                newFees = regFees + (percentCost * vehicle.getFactoryPrice());
                // This overwrites the registration fee set from the plain lookup above. The key
                // now holds the lookup plus the factory-price share, and the formula key shows how
                // it was built.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + newFees);
            }

            // Total = (weightFee + hwyFee + overWeightFee + newFees) * percentTravel / 100. For
            // example, parts of 300, 100, 150 and 0 at 40 percent give 550 * 0.4 = 220.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + hwyFee + "+" + overWeightFee + "+" + newFees + ")*(" + percentTravel + "/" + 100 + ")");
            double totalFee = (weightFee + hwyFee +
            overWeightFee + newFees) * (percentTravel / 100);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + totalFee);
            logger.Debug("newFees = " + totalFee + debugPrefix);
            logger.Debug("VehicleFeeResponse = " + response + debugPrefix);
            logger.Debug("EXIT" + debugPrefix);
        }

        /// <summary>
        /// Mirrors getNewFees on the OLD_* keys, using the old percent of travel and calcFees in
        /// place of newFees. The result goes to CREDIT_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle,
        VehicleFeeResponse response)
        {
            string debugPrefix = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugPrefix);
            logger.Debug("Query = " + query + debugPrefix);
            logger.Debug("FleetBase = " + fleet + debugPrefix);
            logger.Debug("Jurisdiction = " + jurisdiction + debugPrefix);
            logger.Debug("WeightGroup = " + weightGroup + debugPrefix);
            logger.Debug("VehicleBase = " + vehicle + debugPrefix);
            // Stays 0 when the vehicle has no months. In that case the credit before rounding is
            // written as 0 and none of the OLD_* keys are set, not even the intra-state flag.
            double oldFees = 0;
            if (vehicle.getMonths() > 0)
            {
                //code for Intra-state query conversions, response.put of values to be rendered on page for Pellavel
            string wyIntraStF = (fleet.getWyIntraStF());
            // The same flag check as for new fees: a null flag throws, and anything but "Y" is
            // shown as "N".
            if (wyIntraStF.Equals("Y"))
            {
                response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "Y");
            }
            else
            {
                response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "N");
            }

                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight); 
                logger.Debug("MaximumRegisteredWeight = " + maximumRegisteredWeight + debugPrefix);
                // The old percent of travel is used here, recorded raw and then rounded before it
                // prorates the credit.
                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentTravel);
                percentTravel = roundPercentageTravel(percentTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);
                double purchasePrice = vehicle.getPurchasePrice();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
                logger.Debug("purchasePrice = " + purchasePrice);
                int yrsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsInService.ToString());
                logger.Debug("yrsInService :: " + yrsInService);

                double overWeightFee = 0.0;
                double regFees = 0.0;
                double hwyFee = 0.0;
                double weightFee = 0.0;
                double calcFees = 0.0;

                // Same non-intra-state mix as for new fees: the getFeeType(false) weight fee, the
                // "TF" highway fee, and a surcharge of 75 per whole 2000 over 80000.
                if ("N".Equals(wyIntraStF))
            {
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
                logger.Debug("weightFee = " + weightFee + debugPrefix);
                response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                hwyFee = getFeeRate(jurisdiction.getJurisdiction(), "TF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
                0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);               
                response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE, "" + hwyFee);
                logger.Debug("hwyFee = " + hwyFee + debugPrefix);
                if (maximumRegisteredWeight > 80000)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maximumRegisteredWeight + "-" + 80000 + ")/" + 2000 + "*" + 75 + "*" + vehicle.getMonths() + "/" + 12);
                    // Integer division drops partial steps here too. For 81999, 1999 / 2000 gives
                    // 0, so no surcharge is added even though the weight is over 80000.
                    overWeightFee = roundFee1(((maximumRegisteredWeight - 80000) / 2000)) * 75 * vehicle.getMonths() / 12;
                    response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
                }
            }

            // Intra-state credit: the "AF" weight fee, a surcharge of 25 per step, and the "RF"
            // lookup plus the age-scaled share of the factory price. The highway fee stays 0.
            if ("Y".Equals(wyIntraStF))
            {
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "AF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF", getVehicleType(vehicle), 0, CarrierTypes.ALL,
                CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);
                logger.Debug("weightFee = " + weightFee + debugPrefix);
                if (maximumRegisteredWeight > 80000)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maximumRegisteredWeight + "-" + 80000 + ")/" + 2000 + "*" + 25 + "*" + vehicle.getMonths() + "/" + 12);
                    overWeightFee = roundFee1(((maximumRegisteredWeight - 80000) / 2000)) * 25 * vehicle.getMonths() / 12;
                    response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, "" + overWeightFee);
                }
                // The 999999 weight argument is repeated in the key so the shown key matches the
                // lookup.
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + "RF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
                regFees = getFeeRate(jurisdiction.getJurisdiction(), "RF", getVehicleType(vehicle), 0, CarrierTypes.ALL,
                CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + regFees);
                logger.Debug("regFees = " + regFees + debugPrefix);

                // These are the same age tiers as for new fees, from 0.018 for under 2 years down
                // to 0.0045 for 6 years or more. Edit both copies together.
                double percentCost = 0.03;

                if (yrsInService < 2)
                {
                    percentCost *= 0.6;
                }
                else if (yrsInService == 2)
                {
                    percentCost *= 0.5;
                }
                else if (yrsInService == 3)
                {
                    percentCost *= 0.4;
                }
                else if (yrsInService == 4)
                {
                    percentCost *= 0.3;
                }
                else if (yrsInService == 5)
                {
                    percentCost *= 0.2;
                }
                else
                {
                    percentCost *= 0.15;
                }
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, regFees + "+(" + percentCost + "*" + vehicle.getFactoryPrice() + ")");
                // This replaces the plain registration lookup stored above with the lookup plus
                // the factory-price share.
                calcFees = regFees + (percentCost * vehicle.getFactoryPrice());
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + calcFees);
            }

                // The shown formula uses the rounded percent of travel, which is the same value
                // used in the product below.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" +
                hwyFee + "+" + overWeightFee + "+"
                + calcFees + ")*(" + percentTravel + "/" + 100 + ")");
                // The credit is prorated the same way as the new fee, so with equal inputs and
                // equal percents the two totals match.
                oldFees = (weightFee + hwyFee + overWeightFee + calcFees)
                * (percentTravel / 100);
            }
            // Written on every call, whether or not months is positive, so the credit key is
            // always present in the response.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
            logger.Debug("oldFees = " + oldFees + debugPrefix);
            logger.Debug("VehicleFeeResponse = " + response + debugPrefix);
            logger.Debug("EXIT" + debugPrefix);
        }

    }
}
