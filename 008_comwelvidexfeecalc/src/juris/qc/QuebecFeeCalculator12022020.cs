/*
 * Computes a Quebec new fee and a credit fee for one vehicle, recording each intermediate value in
 * the response so the calculation can be checked by hand. Both fee methods follow the same steps:
 * an optional exchange rate, a rounded travel percentage, an unladen weight in pounds or
 * kilograms, a branch on vehicle type that chooses the rate lookup arguments, and then fee times
 * percentage over 100, rounded and multiplied by the exchange rate. The configuration flags are
 * read afresh on each call. The two kilogram helpers at the end supply the weight value and
 * vehicle type for the lookup when weights are in kilograms.
 */
using System;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.qc
{
    /// <summary>
    /// Inherits rate lookup, rounding, travel-percentage and pound-based weight helpers from
    /// QuebecFeeCalculator06232020, and replaces both fee methods and the two kilogram helpers.
    /// </summary>
    class QuebecFeeCalculator12022020 : QuebecFeeCalculator06232020
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(QuebecFeeCalculator12022020));

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // debugKey is appended to every log line so entries from one vehicle and jurisdiction
            // can be grouped.
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);
            // When this flag is off the rate stays 1, so the later multiplication leaves the fee
            // unchanged and no exchange-rate entry is written.
            bool calcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if (calcCanadianFeeInUsDollar)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            double percentTravel = jurisdiction.getPercentTravelNew();
            // The raw percentage is recorded before rounding, so the response shows the input
            // while the fee uses the rounded value.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);

            double fee = 0;
            int unladenWeight = 0;
            bool isWgtInKg = false;

            // The same flag is read again in the branches below, and all of those reads must agree
            // for the weight, the unit flag and the vehicle type to match one another.
            if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
            {
                unladenWeight = vehicle.getUnladenWeightInKg();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT_KG, unladenWeight.ToString());
                isWgtInKg = true;
            }
            else
            {
                unladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
            }

            // There are three branches. BS looks up by unladen weight with a derived type. WR type
            // or the wrecker flag looks up by unladen weight with the fixed type "WR". Every other
            // vehicle looks up by the value from getWgt or getWgtInKg, recorded under the age-fee
            // keys.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                if (VehicleTypes.WR.Equals(vehicle.getVehicleType()) || vehicle.IsWrecker)
                {
                    logger.Debug("unladenWeight = " + unladenWeight + key);
                    // The key string joins the same arguments passed to getFeeRate just below,
                    // with the trailing bool rendered as "True". This shows which rate row was
                    // sought.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle) +
                        "WR" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                    fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                        "WR", 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true, isWgtInKg);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, fee.ToString() ?? "");
                }
                else
                {
                    int maximumRegisteredAxle = vehicle.getCombinedAxels();
                    // A vehicle with no combined axle count is treated as having six axles, so in
                    // the kilogram helper any weight over 3000 kg then yields 6.
                    if (maximumRegisteredAxle == 0)
                    {
                        maximumRegisteredAxle = 6;
                    }
                    logger.Debug("maximumRegisteredAxle = " + maximumRegisteredAxle);

                    int years = 0;
                    string vehicletype = string.Empty;

                    if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                    {
                        // For example, 2500 kg returns 99999 whatever the axles, 3500 kg on 2
                        // axles returns 1, and 3500 kg on 3 axles returns 3. The result goes to
                        // getFeeRate in the weight position.
                        years = getWgtInKg(unladenWeight, maximumRegisteredAxle);
                        vehicletype = getVehicleTypeIfWgtInKg(vehicle, unladenWeight);
                        isWgtInKg = true;
                    }
                    else
                    {
                        years = getWgt(unladenWeight, maximumRegisteredAxle);
                        vehicletype = getVehicleType(vehicle, unladenWeight);
                    }

                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle) +
                        vehicletype + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + years + vehicle.getMonths() + true);
                    fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                        vehicletype, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), years, vehicle.getMonths(), true, isWgtInKg);
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, fee.ToString() ?? "");
                }
            }
            else
            {
                logger.Debug("unladenWeight = " + unladenWeight + key);
                // BS keeps the unladen weight for the lookup but still needs a type. With kilogram
                // weights, getVehicleTypeIfWgtInKg returns AA for BS at any weight.
                string vehicletype = string.Empty;
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    vehicletype = getVehicleTypeIfWgtInKg(vehicle, unladenWeight);
                }
                else
                {
                    vehicletype = getVehicleType(vehicle, unladenWeight);
                }
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction() + getFeeType(vehicle) +
                    vehicletype + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                    vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                    vehicletype, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true, isWgtInKg);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, fee.ToString() ?? "");
            }

            if (calcCanadianFeeInUsDollar)
            {
                // The formula text is only a display copy of the arithmetic below. Changing one
                // does not change the other.
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + fee + " *" + percentTravel + "/" + 100 + ") *" + exchangeRate);
            }
            else
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + fee + " *" + percentTravel + "/" + 100 + ")");
            }

            double newFees = 0;
            // Trace: a rate of 500 at 40 percent gives 200, which passes through roundFee and then
            // roundToFive. That result is multiplied by the exchange rate and rounded again in the
            // same order. With a rate of 1, the second step only re-rounds an already rounded
            // value.
            newFees = roundToFive(roundFee(fee * percentTravel / 100));
            newFees = roundToFive(roundFee(newFees * exchangeRate));
            // The method returns nothing, so this recorded value is the new fee's only output.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);
            double oldFees = 0;
            // With zero or negative months no rate is looked up and no intermediate entries are
            // written. The credit stays 0 but still passes through the final rounding and
            // recording.
            if (vehicle.getMonths() > 0)
            {
                bool calcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1;
                if (calcCanadianFeeInUsDollar)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
                    logger.Debug("exchangeRate = " + exchangeRate);
                }

                // Uses the old travel percentage and the OLD_ and CREDIT_ keys, and otherwise
                // mirrors the new-fee steps.
                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
                percentTravel = roundPercentageTravel(percentTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);

                double fee = 0;
                int unladenWeight = 0;
                bool isWgtInKg = false;

                // isWgtInKg is set only here in the credit path, and the later kilogram branches
                // rely on it already being true.
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    unladenWeight = vehicle.getUnladenWeightInKg();
                    isWgtInKg = true;
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT_KG, unladenWeight.ToString());
                    logger.Debug("unladenWeight = " + unladenWeight + key);
                }
                else
                {
                    unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("unladenWeight = " + unladenWeight + key);
                }

                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    if (VehicleTypes.WR.Equals(vehicle.getVehicleType()) || vehicle.IsWrecker)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction() + getFeeType(vehicle) + "WR" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                            vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                        fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), "WR", 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true, isWgtInKg);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, fee.ToString() ?? "");
                    }
                    else
                    {
                        // Same six-axle default as in the new-fee path, so the axle count reaching
                        // getWgtInKg is never 0.
                        int maximumRegisteredAxle = vehicle.getCombinedAxels();
                        if (maximumRegisteredAxle == 0)
                        {
                            maximumRegisteredAxle = 6;
                        }

                        int years = 0;
                        string vehicletype = string.Empty;

                        if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                        {
                            // Uses the same kilogram helper as the new fee, so a change to its
                            // thresholds moves new and credit fees together.
                            years = getWgtInKg(unladenWeight, maximumRegisteredAxle);
                            vehicletype = getVehicleTypeIfWgtInKg(vehicle, unladenWeight);
                        }
                        else
                        {
                            years = getWgt(unladenWeight, maximumRegisteredAxle);
                            vehicletype = getVehicleType(vehicle, unladenWeight);
                        }

                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY,
                            jurisdiction.getJurisdiction() + getFeeType(vehicle) + vehicletype + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
        vehicle.getFeeComputationDate() + years + vehicle.getMonths() + true);
                        fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), vehicletype, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), years, vehicle.getMonths(), true, isWgtInKg);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, fee.ToString() ?? "");
                    }
                }
                else
                {
                    // The BS credit path records the unladen weight again under the key matching
                    // its unit, repeating the entry written above.
                    response.set(isWgtInKg ? HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT_KG : HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("unladenWeight = " + unladenWeight + key);
                    string vehicletype = string.Empty;
                    // As in the new-fee BS branch, the derived type and not the literal BS code is
                    // passed to the lookup.
                    if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                    {
                        vehicletype = getVehicleTypeIfWgtInKg(vehicle, unladenWeight);
                    }
                    else
                    {
                        vehicletype = getVehicleType(vehicle, unladenWeight);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle) + vehicletype + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
        vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                    fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), vehicletype, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true, isWgtInKg);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, fee.ToString() ?? "");
                }

                if (calcCanadianFeeInUsDollar)
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + fee + " *" + percentTravel + "/" + 100 + ") *" + exchangeRate);
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + fee + " *" + percentTravel + "/" + 100 + ")");
                }
                oldFees = 0;
                oldFees = roundToFive(roundFee(fee * percentTravel / 100));
                // Unlike the new-fee path, the round to five after the exchange rate is left to
                // the shared step below. The order is still roundFee followed by roundToFive.
                oldFees = roundFee(oldFees * exchangeRate);
            }
            // Runs on both outcomes of the month check, so a zero credit is recorded as well.
            oldFees = roundToFive(oldFees);
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
            logger.Debug("oldFees = " + oldFees + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }
        /// <summary>
        /// Maps a kilogram weight and axle count to the value used as the lookup's weight argument
        /// on the non-BS, non-wrecker path. Weights up to and including 3000 give 99999. Weights
        /// above 3000 up to 4000 on exactly two axles give 1. Anything else gives the axle count,
        /// so 5000 kg on two axles returns 2.
        /// </summary>
        public override int getWgtInKg(int unladenWeightInKg, int axles)
        {
            if (unladenWeightInKg <= 3000)
            {
                return 99999;
            }
            else if (unladenWeightInKg > 3000 && unladenWeightInKg <= 4000 && axles == 2)
            {
                return 1;
            }
            return axles;

        }

        /// <summary>
        /// Returns LIGHT_TRUCK for a non-BS vehicle of 3000 kg or less, and AA for heavier vehicles
        /// and every BS vehicle. A 3000 kg truck gets LIGHT_TRUCK, while 3001 kg gets AA.
        /// </summary>
        public override string getVehicleTypeIfWgtInKg(VehicleBase vehicle, int unladenWeightInKg)
        {
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()) && unladenWeightInKg <= 3000)
            {
                return VehicleTypes.LIGHT_TRUCK;
            }
            else
            {
                return VehicleTypes.AA;
            }
        }


    }
}
