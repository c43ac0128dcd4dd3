/*
 * Computes the new fees and the credit (old) fees for one vehicle in one jurisdiction. getNewFees
 * and getCreditFees follow the same path: round the percent of travel, then take either a weight
 * fee or, for BS vehicles, a registration fee. Each then adds a tax computed from purchase price
 * and years in service. Every lookup key, rate, formula and rounded or unrounded amount is written
 * into the response as text, and neither method returns a value. getFeeType supplies the fee type
 * used in the weight and registration lookups.
 */
using System;

using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.me
{
    /**
       Tax class for Ralbevik.
     */
    public class RalbevikFeeCalculator02222023 : RalbevikFeeCalculator09012019
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RalbevikFeeCalculator02222023));

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Appended to every debug message so that log lines from different vehicles and
            // jurisdictions can be told apart.
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);
            // Holds the weight or registration fee at each stage, and ends as the rounded amount
            // that is added to the tax.
            double feeRate = 0.0;

            double newPercentageTravel = jurisdiction.getPercentTravelNew();
            // The rounded percentage is used for both the fee and the tax, so the two parts always
            // share one mileage factor.
            newPercentageTravel = roundPercentageTravel(newPercentageTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, newPercentageTravel + "");
            logger.Debug("After rounding Mileage Percentage = " + newPercentageTravel);

            // weight fee
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // The weight comes from the vehicle's weight group for this jurisdiction and is a
                // lookup argument for the weight fee.
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, System.Convert.ToString(maximumRegisteredWeight));
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + key);
                // Concatenates the same arguments, in the same order, as the getFeeRate call
                // below, so that a hand check can see which rate was looked up; keep the two in
                // step when either one changes.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
                        + getVehicleType(vehicle) + 0 + getCareerType(vehicle) + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);

                // The weight branch passes the weight, the value 12 and false, where the
                // registration branch passes 0, the months and true.
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle),
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);
                //apportion then apply mileage
                feeRate = feeRate * vehicle.getMonths() / 12;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate + "");
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + newPercentageTravel + "/" + 100 + ")");
                // Applies mileage after proration: continuing the example, 60 with a 50 percent
                // travel share gives 30.
                feeRate = feeRate * newPercentageTravel / 100.0;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
                // Rounding happens only after proration and mileage, and the unrounded value is
                // recorded before it.
                feeRate = roundFee(feeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate + "");

                logger.Debug("feeRate = " + feeRate + key);

            }
            // registration fee
            else
            {
                // For BS vehicles the weight slot is 0 and the months are passed into the lookup
                // instead of 12.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
                        + getVehicleType(vehicle) + 0 + getCareerType(vehicle) + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
                // Unlike the weight branch, this rate is not scaled by months/12; the months only
                // enter as a lookup argument.
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle),
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_REG_FEE_RATE, feeRate + "");
                response.set(HandCalcKeys.NEW_REG_FEE_COMPUTE, feeRate + "*(" + newPercentageTravel + "/" + 100 + ")");
                feeRate = feeRate * newPercentageTravel / 100.0;

                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, feeRate + "");
                feeRate = roundFee(feeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, feeRate + "");
                logger.Debug("feeRate = " + feeRate + key);
            }

            // tax rate
            double purchasePrice = vehicle.getPurchasePrice();
            logger.Debug("purchasePrice = " + purchasePrice);
            // Adds one to the count from getyrs, so a count of 0 looks up the year-1 tax rate.
            int yrsSincePurchased = getyrs(vehicle, fleet) + 1;
            logger.Debug("yrsSincePurchased = " + yrsSincePurchased);

            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased + "");

            // The tax lookup uses fixed fee, vehicle and carrier types, so it does not depend on
            // the vehicle type chosen above.
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A
                    + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
            // The years-in-service value takes the slot that the weight fee fills with the weight.
            double feeRateTax = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);

            //apportion then apply mileage
            feeRateTax = feeRateTax * vehicle.getMonths() / 12;

            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, feeRateTax + "");
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, feeRateTax + "/" + 1000 + " *" + purchasePrice + "*(" + newPercentageTravel + "/" + 100 + ")");
            // Divides the rate by 1000, then scales by price and travel share: 9/1000 × 20000 ×
            // 50/100 gives 90.
            feeRateTax = feeRateTax / 1000.0 * purchasePrice * newPercentageTravel / 100.0;

            response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, feeRateTax + "");
            feeRateTax = roundFee(feeRateTax);
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE_AFTER_ROUND, feeRateTax + "");

            // Records the two already-rounded parts, so the total below is a sum of rounded
            // amounts and is not rounded again here.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + feeRateTax + ")");
            // The result is kept only in the response under NEW_FEE_BEFORE_ROUND; no value is
            // returned.
            double newFees = feeRate + feeRateTax;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }

        /// <summary>
        /// Mirrors getNewFees, but uses the old travel percentage, getOldYrs and the OLD_ response
        /// keys. When months is zero or negative it records a credit of 0.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);
            double feeRate = 0.0;
            // Stays 0 when months is not positive, so CREDIT_FEE_BEFORE_ROUND is still written in
            // that case.
            double oldFees = 0.0;
            // With no months there is nothing to prorate, and none of the OLD_ values are set.
            if (vehicle.getMonths() > 0)
            {
                string supplementType = query.getSupplementType();

                // Uses the old travel percentage, not the new one, so the credit reflects the
                // earlier mileage share.
                double percentageTravel = jurisdiction.getPercentTravelOld();
                percentageTravel = roundPercentageTravel(percentageTravel);
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
                logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
                // weight fee
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {

                    int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, System.Convert.ToString(maximumRegisteredWeight));

                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + key);

                    // The leading empty string changes nothing; the key still lists the same
                    // arguments as the getFeeRate call that follows.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, "" + jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0
                            + getCareerType(vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);

                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);

                    //apportion then apply mileage
                    feeRate = feeRate * vehicle.getMonths() / 12;

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate + "");
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                    feeRate = feeRate * percentageTravel / 100.0;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");

                    feeRate = roundFee(feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate + "");
                    logger.Debug("feeRate = " + feeRate + key);
                }
                // registration fee
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
                            + getVehicleType(vehicle) + 0 + getCareerType(vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0
                            + vehicle.getMonths() + true);

                    // As in getNewFees, the BS registration rate is looked up with the months and
                    // is not scaled by months/12 afterward.
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.OLD_REG_FEE_RATE, feeRate + "");
                    response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                    feeRate = feeRate * percentageTravel / 100.0;

                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, feeRate + "");
                    feeRate = roundFee(feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, feeRate + "");
                    logger.Debug("feeRate = " + feeRate + key);
                }
                // tax rate
                double purchasePrice = (double)vehicle.getPurchasePrice();
                logger.Debug("purchasePrice = " + purchasePrice);
                // Uses getOldYrs instead of getyrs, so the credit tax can fall on a different
                // year-of-service rate than the new tax.
                int yrsSincePurchased = getOldYrs(vehicle, fleet) + 1;
                logger.Debug("yrsSincePurchased = " + yrsSincePurchased);

                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased + "");

                double feeRateTax = 0.0;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0
                        + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
                feeRateTax = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);

                //apportion then apply mileage
                feeRateTax = feeRateTax * vehicle.getMonths() / 12;

                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, feeRateTax + "");
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, feeRateTax + "/" + 1000 + " *" + purchasePrice + "*(" + percentageTravel + "/" + 100 + ")");
                // The integer literals 1000 and 100 still give floating-point division, because
                // feeRateTax is a double.
                feeRateTax = feeRateTax / 1000 * purchasePrice * percentageTravel / 100;

                response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, feeRateTax + "");
                feeRateTax = roundFee(feeRateTax);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE_AFTER_ROUND, feeRateTax + "");
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + feeRateTax + ")");
                // Like the new fees, this is the sum of two parts rounded separately.
                oldFees = feeRate + feeRateTax;
            }
            // Written on both paths, so a zero-month vehicle reports a credit of "0".
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }

        /// <summary>
        /// Returns BF for BS vehicles and CF for all other vehicles. This value feeds both the
        /// lookup arguments and the recorded keys for the weight and registration fees.
        /// </summary>
        public override string getFeeType(VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return FeeTypes.BF;
            }
            else
            {
                return FeeTypes.CF;
            }
        }
    }
}
