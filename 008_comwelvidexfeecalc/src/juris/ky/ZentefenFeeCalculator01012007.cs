/*
 * Extends the base calculation with a second rate component driven by purchase price and vehicle
 * age. Both overrides first look up the weight-based or seat-based rate as the base does, without
 * prorating it. They then look up a FeeTypes.TR rate with getYearsSincePurchage as the size
 * argument, divide it by 1000, multiply it by the purchase price, and prorate the sum of both
 * rates by the rounded percent of travel. getNewFees measures age up to the fleet's effective
 * date, while getCreditFees measures it up to the vehicle's fee computation date. getCreditFees
 * skips all lookups and reports zero when the vehicle's months are not positive.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.juris.ky;

namespace com.welvidex.feecalc.juris.ky {

    public class ZentefenFeeCalculator01012007 : ZentefenFeeCalculator01012000 {

        /// <summary>
        /// The base's logger is private, so these overrides log through their own logger, keyed to
        /// this subclass's type.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ZentefenFeeCalculator01012007));

        public ZentefenFeeCalculator01012007() : base() {
        }
    
        /// <summary>
        /// Replaces the base getNewFees entirely. The base call is not chained, so the percent
        /// handling and the weight or seat lookup are repeated here before the age-based component
        /// is added.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet,
              Jurisdiction jurisdiction, WeightGroupBase weightGroup,
              VehicleBase vehicle, VehicleFeeResponse response) {
            String vehicleKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + vehicleKey);
            logger.Debug("Query = " + query + vehicleKey);
            logger.Debug("FleetBase = " + fleet + vehicleKey);
            logger.Debug("Jurisdiction = " + jurisdiction + vehicleKey);
            logger.Debug("WeightGroup = " + weightGroup + vehicleKey);
            logger.Debug("VehicleBase = " + vehicle + vehicleKey);

            double mileagePercentageTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentageTravel);
            mileagePercentageTravel = roundPercentageTravel(mileagePercentageTravel);
            logger.Debug("After rounding Mileage Percentage = "+ mileagePercentageTravel);
            // Age is measured from purchase date to the fleet's effective date. The same call is
            // repeated for the log, the key and the lookup, so a change to the date basis must be
            // made at every call site.
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + getYearsSincePurchage(vehicle.getPurchaseDate(),fleet.getEffectiveDate()));
            logger.Debug("yrs in service - "+ getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()));

            double feeRate = 0;

            // Unlike the base, each branch here only sets feeRate; prorating happens once after
            // the branches, on the combined rate.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) {

                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);

                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + vehicleKey);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                                + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + "" + maximumGrossWeight + vehicle.getMonths() + true).ToString());

                // Same lookup arguments as in the base weight branch.
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);

                logger.Debug("feeRate = " + feeRate + vehicleKey);

            } else {

                int numberOfSeats = vehicle.getSeats();
                logger.Debug("numberOfSeats = " + numberOfSeats);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY,
                        (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                                + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + "" + numberOfSeats + vehicle.getMonths() + true).ToString());

                // Seat-based lookup, identical to the base seat branch.
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, "" + feeRate);

                logger.Debug("feeRate = " + feeRate + vehicleKey);

            }

            // Get advaloremFee computed rate

            double feeRate1 = 0;
            double feeRate2 = 0;

            // The age lookup hard-codes FeeTypes.TR and VehicleTypes.AA instead of calling
            // getFeeType and getVehicleType, and puts the years in the size slot where weight or
            // seats normally go.
            response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY,
                        (jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + vehicle.getMonths() + true).ToString());

            // Uses the same fee computation date and months as the main lookup, so both components
            // are priced on the same date.
            feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle
                        .getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()), vehicle.getMonths(), true);
                
            // The looked-up value is scaled down before it is applied to the price; a table value
            // of 15 becomes 0.015.
            feeRate1 = feeRate1 / 1000;

            response.set(HandCalcKeys.NEW_ADVALOREM_FEE, "" + feeRate1);

            logger.Debug("feeRate1 = " + feeRate1 + vehicleKey);
            response.set(HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE, "(" + feeRate1 + "*" + vehicle.getPurchasePrice() + ")");
            
            // With 0.015 and a purchase price of 20000, this component is 0.015 * 20000 = 300.
            feeRate2 = feeRate1 * vehicle.getPurchasePrice();

            response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE, "" + feeRate2);

            logger.Debug("feeRate2 = " + feeRate2 + vehicleKey);

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + feeRate2 + ")*(" + mileagePercentageTravel + "/" + 100 + ")");
            // Both rates are prorated together: with a main rate of 300, an age component of 300
            // and a percent of 50, the result is (300 + 300) * 50 / 100 = 300.
            double newFees = ((feeRate + feeRate2) * mileagePercentageTravel / 100);

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);

            logger.Debug("newFees = " + newFees + vehicleKey);
            logger.Debug("VehicleFeeResponse = " + response + vehicleKey);
            logger.Debug("EXIT" + vehicleKey);
        }

        /// <summary>
        /// Replaces the base getCreditFees and always writes CREDIT_FEE_BEFORE_ROUND, even when no
        /// credit is computed.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
            String vehicleKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + vehicleKey);
            logger.Debug("Query = " + query + vehicleKey);
            logger.Debug("FleetBase = " + fleet + vehicleKey);
            logger.Debug("Jurisdiction = " + jurisdiction + vehicleKey);
            logger.Debug("WeightGroup = " + weightGroup + vehicleKey);
            logger.Debug("VehicleBase = " + vehicle + vehicleKey);

            // Stays 0 unless the months check below passes.
            double oldFees = 0;
            
            // With zero or negative months, no rate is looked up and no OLD_ keys or
            // CREDIT_FEE_COMPUTE are written, so the only result is a credit of "0".
            if (vehicle.getMonths() > 0)
            {
                double mileagePercentageTravel = jurisdiction.getPercentTravelOld();

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, ""
                        + mileagePercentageTravel);

                mileagePercentageTravel = roundPercentageTravel(mileagePercentageTravel);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentageTravel);
                // For the credit, age is measured up to the vehicle's fee computation date rather
                // than the fleet's effective date, so the new fee and the credit can use different
                // ages for the same vehicle.
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, "" + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()));
                logger.Debug("yrs in service - " + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()));

                double feeRate = 0;
                // Same weight-or-seat split as getNewFees, again setting only the rate.
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {

                    int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);

                    logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + vehicleKey);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                                + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + "" + maximumGrossWeight + vehicle.getMonths() + true).ToString());
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);

                    logger.Debug("feeRate = " + feeRate + vehicleKey);
                }
                else{

                    int numberOfSeats = vehicle.getSeats();
                    logger.Debug("numberOfSeats = " + numberOfSeats);

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY,
                        (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                                + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + "" + numberOfSeats + vehicle.getMonths() + true).ToString());
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, "" + feeRate);

                    logger.Debug("feeRate = " + feeRate + vehicleKey);
                }

                // Get advaloremFee computed rate

                double feeRate1 = 0;
                double feeRate2 = 0;

                // Records the age-lookup key with the same hard-coded TR and AA codes used by the
                // new path, but with the fee-computation-date age.
                response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY,
                        (jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + vehicle.getMonths() + true).ToString());

                feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle
                        .getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()), vehicle.getMonths(), true);
                
                // Same scaling as the new path: a table value of 10 becomes 0.01.
                feeRate1 = feeRate1 / 1000;

                response.set(HandCalcKeys.OLD_ADVALOREM_FEE, "" + feeRate1);

                logger.Debug("feeRate1 = " + feeRate1 + vehicleKey);
                response.set(HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE, "(" + feeRate1 + "*" + vehicle.getPurchasePrice() + ")");
                
                feeRate2 = feeRate1 * vehicle.getPurchasePrice();

                response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE, "" + feeRate2);

                logger.Debug("feeRate2 = " + feeRate2 + vehicleKey);

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + feeRate2 + ")*(" + mileagePercentageTravel + "/" + 100 + ")");
                // With a main rate of 200, an age component of 100 and an old percent of 40, the
                // credit is (200 + 100) * 40 / 100 = 120.
                oldFees = ((feeRate + feeRate2) * mileagePercentageTravel / 100);
            }
               
            // Written outside the months check, so callers always find this key, set to "0" when
            // the check fails.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);

            logger.Debug("oldFees = " + oldFees + vehicleKey);
            logger.Debug("VehicleFeeResponse = " + response + vehicleKey);
            logger.Debug("EXIT" + vehicleKey);
        }
    }


}
