/*
 * Computes West Virginia registration fee parts for a vehicle in two passes: getNewFees for the
 * new side and getCreditFees for the credit side. Neither pass returns a value; each writes its
 * inputs, lookup keys, middle amounts and formula text into the shared VehicleFeeResponse. Both
 * passes follow one path: round the travel percentage, work out the vehicle age, pick a weight,
 * look up a weight fee only above 10000, apply an age-based tax rate to the purchase price, and
 * scale both parts by the travel share. For VehicleTypes.BS the weight comes from seats and
 * unladen weight instead of the weight group. The rate lookups, rounding and key helpers come from
 * the base classes, and in the amend case the old and new vehicles and weight groups must already
 * be set on the response.
 */
using System;
using System.Data.Common;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.juris;

namespace com.welvidex.feecalc.juris.wv
{
    /// <summary>
    /// Overrides only the two fee passes and adds no state of its own beyond the logger.
    /// </summary>
    public class WestVirginiaFeeCalculator06052023 : WestVirginiaFeeCalculator03012020
    {
        /// <summary>
        /// Static logger tied to this class, so its debug lines can be filtered apart from the base
        /// calculator's output.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(WestVirginiaFeeCalculator06052023));

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Every log line below ends with this key, built from the vehicle and jurisdiction, so
            // the lines of one calculation can be picked out.
            String debugText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugText);
            logger.Debug("Query = " + query + debugText);
            logger.Debug("FleetBase = " + fleet + debugText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugText);
            logger.Debug("WeightGroup = " + weightGroup + debugText);
            logger.Debug("VehicleBase = " + vehicle + debugText);

            double percentageTravel = jurisdiction.getPercentTravelNew();
            // The unrounded percentage is stored first for the hand calculation. Only the value
            // returned by roundPercentageTravel enters the arithmetic below.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
            percentageTravel = roundPercentageTravel(percentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
            double purchasePrice = vehicle.getPurchasePrice();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
            logger.Debug("purchasePrice = " + purchasePrice);
            // Age runs from the purchase date to the fleet effective date, plus one, so a result
            // of 0 from getYearsSincePurchage becomes age 1. This age is the lookup value for the
            // tax rate.
            int vehicleAge = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, vehicleAge + "");
            logger.Debug("YearsInService :: " + vehicleAge);

            double taxFees = 0;
            // Weight-group weight for this jurisdiction. Non-VehicleTypes.BS vehicles use it for
            // the weight-fee lookup, and the amend check below compares the old weight against it.
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            bool isDiffWeight = false;

            // isDiffWeight can become true only for an amend: a plain AMEND_VEHICLE supplement, or
            // a COMBINED one whose response service type is AMEND_VEHICLE. When true, it
            // suppresses the tax part in both branches below, so an amend that changes weight
            // charges the weight fee alone.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) ||
                    (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
            {
                // Reads the old vehicle and old weight group held on the response, so both must be
                // set there for amend requests or this line throws.
                int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (oldWeight != weight)
                {
                    isDiffWeight = true;
                }
            }
            string svcType = query.getSupplementType();
            double weightFee = 0;

            // VehicleTypes.BS takes the else branch, which derives its own gross weight. Every
            // other type uses the weight-group weight directly.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight + "");
                logger.Debug("MaximumRegisteredWeight = " + weight + debugText);
                // At 10000 or below, no weight fee is looked up and weightFee stays 0, so only the
                // tax part can count.
                if (weight > 10000)
                {
                    // The key string joins, with no separator, the same arguments passed to
                    // getFeeRate on the next line, so the hand calculation shows what was looked
                    // up. Keep the two in step when changing either.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
                    // getFeeType(false) picks the weight-fee table and weight is the lookup value.
                    // The tax lookup below passes getFeeType(true) and vehicleAge in the same
                    // positions.
                    weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee + "");
                    // The table amount is scaled by the travel share before rounding. For example,
                    // a 1200 fee at 62.5 percent becomes 750.
                    weightFee = roundFee(weightFee * (percentageTravel / 100));
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee + "");
                    logger.Debug("weightFee = " + weightFee + debugText);
                }

                double taxRate = 0;
                // Tax is skipped for WEIGHT_CHANGE supplements and for amends that change weight.
                // In that case taxFees stays 0 and the total is the weight fee alone.
                if (!StringUtils.equalsIgnoreCaseOr(svcType, SupplementServiceTypes.WEIGHT_CHANGE) && !isDiffWeight)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicleAge + vehicle.getMonths() + true);
                    taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleAge, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, taxRate + "");

                    // Dividing by 100000 turns the table rate into a multiplier on purchase price.
                    // For example, a rate of 1500 gives 0.015, so a 40000 price yields 600, and 50
                    // percent travel leaves 300.
                    taxRate /= 100000;
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxRate + "/100000*" + purchasePrice);
                    logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);
                    // roundFee runs twice, once on the full tax and again after the travel share.
                    // The result can therefore differ from a single rounding of the whole product.
                    taxFees = roundFee(taxRate * purchasePrice);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFees + "");
                    taxFees = roundFee(taxFees * (percentageTravel / 100));
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxFees + "");
                    logger.Debug("taxFees = " + taxFees);
                }

                // The formula text is stored for display only and takes no part in the sum on the
                // next line.
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + percentageTravel + "/" + 100 + ")");
                double newFees = weightFee + taxFees;
                // The result of this pass is this rounded sum stored under NEW_FEE_BEFORE_ROUND;
                // nothing is returned to the caller.
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, roundFee(newFees) + "");
                logger.Debug("newFees = " + newFees + debugText);
                logger.Debug("VehicleFeeResponse = " + response + debugText);

                logger.Debug("EXIT" + debugText);
            }
            else
            {
                // In this branch the weight-group weight drives only the amend check, while the
                // fee lookups use weightGW below.
                int noOfSeats = vehicle.getSeats();
                logger.Debug("noOfSeats = " + noOfSeats);
                int unladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight + "");
                logger.Debug("unladenWeight = " + unladenWeight);
                // For example, 40 seats and 12000 unladen give 41*150 = 6150 plus 12000 = 18150.
                // That is over 10000, so a weight fee is looked up.
                int weightGW = ((noOfSeats + 1) * 150) + unladenWeight;
                // The response receives the formula as text, not the computed number. No
                // MAX_GROSS_WEIGHT entry is written in this branch.
                response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, "((" + noOfSeats + "+" + 1 + ")*" + 150 + ") +" + unladenWeight);
                logger.Debug("weight = " + weightGW);

                // Same 10000 threshold, table and key layout as the other branch, with weightGW in
                // place of the weight-group weight.
                if (weightGW > 10000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weightGW + vehicle.getMonths() + true);
                    weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weightGW, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee + "");
                    weightFee = roundFee(weightFee * (percentageTravel / 100));
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee + "");
                    logger.Debug("weightFee = " + weightFee + debugText);
                }

                double taxRate = 0;
                // Same skip rule as the other branch: WEIGHT_CHANGE, or an amend with a changed
                // weight-group weight, leaves the tax out.
                if (!StringUtils.equalsIgnoreCaseOr(svcType, SupplementServiceTypes.WEIGHT_CHANGE) && !isDiffWeight)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicleAge + vehicle.getMonths() + true);
                    taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleAge, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, taxRate + "");

                    taxRate /= 100000;
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxRate + "/100000*" + purchasePrice);
                    logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);
                    taxFees = roundFee(taxRate * purchasePrice);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFees + "");
                    taxFees = roundFee(taxFees * (percentageTravel / 100));
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxFees + "");
                    logger.Debug("taxFees = " + taxFees);
                }

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + percentageTravel + "/" + 100 + ")");
                double newFees = weightFee + taxFees;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, roundFee(newFees) + "");
                logger.Debug("newFees = " + newFees + debugText);
                logger.Debug("VehicleFeeResponse = " + response + debugText);

                logger.Debug("EXIT" + debugText);
            }
        }

        /// <summary>
        /// Mirrors getNewFees for the credit side and writes OLD_ and CREDIT_ keys. It differs in
        /// three ways: it uses the old travel percentage, measures age to the fee computation date,
        /// and bases the amend check on the response's new and old vehicles.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugText);
            logger.Debug("Query = " + query + debugText);
            logger.Debug("FleetBase = " + fleet + debugText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugText);
            logger.Debug("WeightGroup = " + weightGroup + debugText);
            logger.Debug("VehicleBase = " + vehicle + debugText);

            // With zero or negative months nothing is computed, and the response gets no credit
            // entries at all.
            if (vehicle.getMonths() > 0)
            {
                double percentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
                percentageTravel = roundPercentageTravel(percentageTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
                double purchasePrice = vehicle.getPurchasePrice();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
                logger.Debug("purchasePrice = " + purchasePrice);
                // Age here ends at this vehicle's fee computation date rather than the fleet
                // effective date, plus one, and again drives the tax-rate lookup.
                int vehicleAge = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, vehicleAge + "");
                logger.Debug("YearsInService :: " + vehicleAge);

                double taxFees = 0;
                string svcType = query.getSupplementType();
                bool isDiffWeight = false;
                double weightFee = 0;

                int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) ||
                    (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                {
                    // Both compared weights come from the response, so the amend check does not
                    // depend on which vehicle was passed in. The local weight serves only the fee
                    // lookup.
                    int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (oldWeight != newWeight)
                    {
                        isDiffWeight = true;
                    }
                }

                // As on the new side, VehicleTypes.BS goes to the seat-based else branch and every
                // other type uses the weight-group weight.
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight + "");
                    logger.Debug("MaximumRegisteredWeight = " + weight + debugText);
                    // Above 10000 a weight fee is looked up from the same table and key layout as
                    // the new side. Otherwise weightFee stays 0.
                    if (weight > 10000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
                        weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);

                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee + "");
                        weightFee = roundFee(weightFee * (percentageTravel / 100));
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee + "");
                        logger.Debug("weightFee = " + weightFee + debugText);
                    }

                    double taxRate = 0;
                    // Tax is left out for WEIGHT_CHANGE supplements and for amends whose old and
                    // new weights differ.
                    if (!StringUtils.equalsIgnoreCaseOr(svcType, SupplementServiceTypes.WEIGHT_CHANGE) && !isDiffWeight)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicleAge + vehicle.getMonths() + true);
                        taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleAge, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, taxRate + "");

                        // For example, a rate of 2000 becomes 0.02, so a 25000 price gives 500,
                        // and 80 percent travel leaves 400.
                        taxRate /= 100000;
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxRate + "/100000*" + purchasePrice);
                        logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);
                        taxFees = roundFee(taxRate * purchasePrice);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFees + "");
                        taxFees = roundFee(taxFees * (percentageTravel / 100));
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxFees + "");
                        logger.Debug("taxFees = " + taxFees);
                    }

                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + percentageTravel + "/" + 100 + ")");
                    double newFees = weightFee + taxFees;
                    // The credit result is this rounded sum stored under CREDIT_FEE_BEFORE_ROUND;
                    // nothing is returned to the caller.
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, roundFee(newFees) + "");
                    logger.Debug("newFees = " + newFees + debugText);
                    logger.Debug("VehicleFeeResponse = " + response + debugText);

                    logger.Debug("EXIT" + debugText);
                }
                else
                {
                    int noOfSeats = vehicle.getSeats();
                    logger.Debug("noOfSeats = " + noOfSeats);
                    int unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight + "");
                    logger.Debug("unladenWeight = " + unladenWeight);
                    // Same seat formula as the new side. For example, 20 seats and 9000 unladen
                    // give 21*150 = 3150 plus 9000 = 12150, which draws a weight fee.
                    int weightGW = ((noOfSeats + 1) * 150) + unladenWeight;
                    response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, "((" + noOfSeats + "+" + 1 + ")*" + 150 + ") +" + unladenWeight);
                    logger.Debug("weight = " + weightGW);

                    // Same 10000 threshold as the other branches, with weightGW as the lookup
                    // value.
                    if (weightGW > 10000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weightGW + vehicle.getMonths() + true);
                        weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weightGW, vehicle.getMonths(), true);

                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee + "");
                        weightFee = roundFee(weightFee * (percentageTravel / 100));
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee + "");
                        logger.Debug("weightFee = " + weightFee + debugText);
                    }

                    double taxRate = 0;
                    // Same skip rule again: WEIGHT_CHANGE, or a changed amend weight, leaves
                    // taxRate at 0 for the sum below.
                    if (!StringUtils.equalsIgnoreCaseOr(svcType, SupplementServiceTypes.WEIGHT_CHANGE) && !isDiffWeight)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicleAge + vehicle.getMonths() + true);
                        taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleAge, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, taxRate + "");

                        taxRate /= 100000;
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxRate + "/100000*" + purchasePrice);
                        logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);
                        taxFees = roundFee(taxRate * purchasePrice);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFees + "");
                        taxRate = roundFee(taxFees * (percentageTravel / 100));
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxRate + "");
                        logger.Debug("taxFees = " + taxFees);
                    }

                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + taxFees + ")*(" + percentageTravel + "/" + 100 + ")");
                    double newFees = weightFee + taxRate;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, roundFee(newFees) + "");
                    logger.Debug("oldFees = " + newFees + debugText);
                    logger.Debug("VehicleFeeResponse = " + response + debugText);

                    logger.Debug("EXIT" + debugText);
                }
            }
        }
    }
}
