/*
 * Florida calculator that permits fleet-to-fleet transfers with base-jurisdiction credit and
 * computes new and credit fees along two paths chosen by vehicle type. For types other than
 * VehicleTypes.BS, one rate is looked up by maximum gross weight and months, then prorated by the
 * rounded travel percentage. For VehicleTypes.BS, a registration fee looked up by weight is added
 * to an unladen-weight fee whose rate is looked up by seat count, and the sum is prorated.
 * getCreditFees mirrors this with the old travel percentage and drops one month for vehicle-delete
 * requests. Each step records its key, rate and formula in the response.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.fl
{
    public class FloridaFeeCalculator10082025 : FloridaFeeCalculator07282025
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(FloridaFeeCalculator10082025));

        /// <summary>
        /// Overrides the inherited answer so transfers between fleets are permitted. The next
        /// override, which lets the base jurisdiction grant credit on such transfers, is paired
        /// with it.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            //T19650 - Florida Title 9258

            return true;
        }

        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            //T19650 - Florida Title 9258
            return true;
        }

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // This suffix, built from the vehicle and jurisdiction by the inherited debugKey, is
            // appended to most log lines of the call.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);


            int MAX_GROSS_WEIGHT = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, MAX_GROSS_WEIGHT.ToString());
            logger.Debug("maximumRegisteredWeight = " + MAX_GROSS_WEIGHT + debugKey);

            // The raw value is recorded before roundPercentageTravel runs, and the rounded value
            // feeds every formula below.
            double MILEAGE_PERCENTAGE = jurisdiction.getPercentTravelNew();

            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (MILEAGE_PERCENTAGE + ""));
            MILEAGE_PERCENTAGE = roundPercentageTravel(MILEAGE_PERCENTAGE);
            logger.Debug("After rounding Mileage Percentage = " + MILEAGE_PERCENTAGE);

            //T19650 - Florida Title 9258
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {

                // On the non-BS path the fee type comes from getFeeType(vehicle, false) and the
                // vehicle's own months are used. The key string mirrors the getFeeRate arguments
                // in order.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + MAX_GROSS_WEIGHT + vehicle.getMonths() + (true + ""));

                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MAX_GROSS_WEIGHT, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, (feeRate + ""));
                logger.Debug("feeRate = " + feeRate + debugKey);

                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + MILEAGE_PERCENTAGE + "/" + 100 + ")");

                // Example: a rate of 800 at 50 percent gives 800 * 50 / 100 = 400, stored
                // unrounded.
                double newFees = feeRate * MILEAGE_PERCENTAGE / 100;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
                logger.Debug("newFees = " + newFees + debugKey);

                logger.Debug("VehicleFeeResponse = " + response + debugKey);
                logger.Debug("EXIT" + debugKey);
            }
            else
            {
                // Vehicles with fewer than 9 seats are priced on a 12-month lookup. Those with 9
                // or more use their own months: 6 seats with 4 months looks up 12, while 20 seats
                // with 4 months looks up 4.
                int MONTHS = (vehicle.getSeats() < 9) ? 12 : vehicle.getMonths();

                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + MAX_GROSS_WEIGHT + MONTHS + (false + ""));

                // Only this registration lookup uses getFeeType(vehicle, true) and passes false as
                // the last argument, and its key records the same choice.
                double registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MAX_GROSS_WEIGHT, MONTHS, false);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, (registrationFee + ""));
                logger.Debug("registrationFee = " + registrationFee + debugKey);

                int UNLEADEN_WEIGHT = vehicle.getUnladenWeight();
                double unleadenWeightFee = 0;
                double unleadenWeightFeeRate = 0;
                // Seat counts under 9 are raised to 8, so 1 through 8 seats share one table row.
                // The seat count, not the weight, goes in the weight position of the next lookup.
                int SEATS = (vehicle.getSeats() < 9) ? 8 : vehicle.getSeats();

                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + SEATS + MONTHS + (true + ""));

                unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), SEATS, MONTHS, true);
                // The table value is scaled down by 1000 and then applied per 100 units of unladen
                // weight. A looked-up 500 becomes 0.5, and with an unladen weight of 20000 it
                // yields 0.5 * 20000 / 100 = 100.
                unleadenWeightFeeRate = unleadenWeightFeeRate / 1000;
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, (unleadenWeightFeeRate + ""));
                logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + debugKey);

                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, (unleadenWeightFeeRate + "*" + UNLEADEN_WEIGHT + "/" + 100));
                logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + UNLEADEN_WEIGHT + "/" + 100);

                unleadenWeightFee = unleadenWeightFeeRate * UNLEADEN_WEIGHT / 100;

                logger.Debug("unleadenWeightFee = " + unleadenWeightFee);


                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + registrationFee + "+" + unleadenWeightFee + ")*(" + MILEAGE_PERCENTAGE + "/" + 100 + ")");

                // Both fees are summed before prorating, for example (250 + 100) * 40 / 100 = 140.
                // NEW_FEE_RATE is not set on this path.
                double newFees = (registrationFee + unleadenWeightFee) * MILEAGE_PERCENTAGE / 100;
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
                logger.Debug("newFees = " + newFees + debugKey);

                logger.Debug("VehicleFeeResponse = " + response + debugKey);
                logger.Debug("EXIT" + debugKey);

            }
        }

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // For a DELETE_VEHICLE service type, one month is dropped before any lookup: 5 months
            // becomes 4, and a 1-month vehicle falls to 0.
            int MONTHS = vehicle.getMonths();
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
            {
                MONTHS = vehicle.getMonths() - 1;
            }

            // When no months remain, nothing is written to the response, not even a zero
            // CREDIT_FEE_BEFORE_ROUND.
            if (MONTHS > 0)
            {

                int MAX_GROSS_WEIGHT = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, MAX_GROSS_WEIGHT.ToString());
                logger.Debug("maximumRegisteredWeight = " + MAX_GROSS_WEIGHT + debugKey);

                double MILEAGE_PERCENTAGE = jurisdiction.getPercentTravelOld();

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (MILEAGE_PERCENTAGE + ""));
                MILEAGE_PERCENTAGE = roundPercentageTravel(MILEAGE_PERCENTAGE);
                logger.Debug("After rounding Mileage Percentage = " + MILEAGE_PERCENTAGE);


                //T19650 - Florida Title 9258
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    // Same single-rate lookup as getNewFees, but with the possibly reduced MONTHS
                    // and the old travel percentage.
                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + MAX_GROSS_WEIGHT + MONTHS + (true + ""));

                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MAX_GROSS_WEIGHT, MONTHS, true);
                    response.set(HandCalcKeys.CREDIT_FEE_RATE, (feeRate + ""));
                    logger.Debug("feeRate = " + feeRate + debugKey);

                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + MILEAGE_PERCENTAGE + "/" + 100 + ")");

                    double creditFees = feeRate * MILEAGE_PERCENTAGE / 100;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees + "");
                    logger.Debug("newFees = " + creditFees + debugKey);

                    logger.Debug("VehicleFeeResponse = " + response + debugKey);
                    logger.Debug("EXIT" + debugKey);
                }
                else
                {

                    // Under 9 seats the lookup still uses 12 months, so the delete reduction does
                    // not change it for such vehicles. From 9 seats the reduced MONTHS applies.
                    int MONTHS_CALC = (vehicle.getSeats() < 9) ? 12 : MONTHS;
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + MAX_GROSS_WEIGHT + MONTHS_CALC + (false + ""));

                    double registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MAX_GROSS_WEIGHT, MONTHS_CALC, false);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, (registrationFee + ""));
                    logger.Debug("registrationFee = " + registrationFee + debugKey);

                    int UNLEADEN_WEIGHT = vehicle.getUnladenWeight();
                    double unleadenWeightFee = 0;
                    double unleadenWeightFeeRate = 0;
                    int SEATS = (vehicle.getSeats() < 9) ? 8 : vehicle.getSeats();

                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + SEATS + MONTHS_CALC + (true + ""));

                    // Same seat clamp, scaling by 1000 and per-100 unladen-weight arithmetic as
                    // getNewFees, recorded under the OLD_VEHICLE keys.
                    unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), SEATS, MONTHS_CALC, true);
                    unleadenWeightFeeRate = unleadenWeightFeeRate / 1000;
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, (unleadenWeightFeeRate + ""));
                    logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + debugKey);

                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, (unleadenWeightFeeRate + "*" + UNLEADEN_WEIGHT + "/" + 100));
                    logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + UNLEADEN_WEIGHT + "/" + 100);

                    unleadenWeightFee = unleadenWeightFeeRate * UNLEADEN_WEIGHT / 100;
                    logger.Debug("unleadenWeightFee = " + unleadenWeightFee);


                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + registrationFee + "+" + unleadenWeightFee + ")*(" + MILEAGE_PERCENTAGE + "/" + 100 + ")");

                    // The summed fees are prorated by the old travel share and recorded as the
                    // unrounded credit.
                    double creditFees = (registrationFee + unleadenWeightFee) * MILEAGE_PERCENTAGE / 100;
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (creditFees + ""));
                    logger.Debug("creditFees = " + creditFees + debugKey);

                    logger.Debug("VehicleFeeResponse = " + response + debugKey);
                    logger.Debug("EXIT" + debugKey);
                }
            }
        }

    }
}
