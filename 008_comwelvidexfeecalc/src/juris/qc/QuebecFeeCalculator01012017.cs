/*
 * Computes a vehicle's new fee and credit fee for the QC jurisdiction, reusing the inherited
 * lookup helpers and changing how the amounts are rounded. getNewFees and getCreditFees take the
 * same path. Each reads an optional exchange rate, rounds the percentage of travel, and picks a
 * fee-table lookup by vehicle type. Each then writes the lookup key, the rate and a formula string
 * into the response. The rate is prorated by travel percentage, rounded to cents, converted by the
 * exchange rate, rounded to cents again, and finally snapped by roundToFive to a step that grows
 * with the amount.
 */
using System;

using System.Linq;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.juris.qc
{
    //Quebec Fee Calculator 01/01/2017
    public class QuebecFeeCalculator01012017 : QuebecFeeCalculator04012015
    {

        private static readonly ILog logger = LogFactory.GetLogger(typeof(QuebecFeeCalculator01012017));

        /// <summary>
        /// The empty body means a call through this class leaves the response untouched, in place
        /// of whatever the inherited version does.
        /// </summary>
        override public void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }
        /**
         * Additional Rounding method for the QC Fees
         * QC rules state that QC fee will be rounded to values above
         * Refer [RFC-RTMS-452] RTMS_Jurisdiction_Fee_Logic_Document_for_QC_20161014
         * 
         * @param r
         * @return
         */
        public double roundToFive(double r)
        {
            // if fee is lessthan 10 then round to 5c
            if (r < 10)
            {
                // The four checks are separate ifs, not else-ifs, so a value rounded up onto a
                // tier boundary is rounded again by the next tier. For example, 9.98 becomes 200 *
                // 0.05, about 10, which then falls into the 10c tier. Worked case: 7.42 / 0.05 =
                // 148.4, rounded to 148, giving 7.40. Negative input also lands in this tier.
                r = roundToNearestDollar(r / 0.05) * 0.05;
            }
            // if fee is greater than or equal to 10 but less than 25 then round
            // to 10c
            if (r >= 10 && r < 25)
            {
                // Example: 18.37 / 0.1 = 183.7, rounded to 184, giving 18.40.
                r = roundToNearestDollar(r / 0.1) * 0.1;
            }
            // if fee is greater than or equal to 25 but less than 100 then round
            // to 25c
            if (r >= 25 && r < 100)
            {
                // Example: 43.60 / 0.25 = 174.4, rounded to 174, giving 43.50. An exact quarter
                // such as 93.75 gives 375 and stays unchanged.
                r = roundToNearestDollar(r / 0.25) * 0.25;
            }
            // if fee is greater than or equal to 100 then round to $1
            if (r >= 100)
            {
                // A midpoint rounds away from zero, so 123.50 becomes 124.
                r = roundToNearestDollar(r / 1) * 1;
            }
            return r;
        }

        public override double roundFee(double r)
        {
            int scale = 2;
            // Rounds to cents through decimal so that midpoints go away from zero, e.g. 12.345
            // gives 12.35. Convert.ToDecimal throws OverflowException for NaN, infinity or values
            // outside the decimal range.
            decimal dec = decimal.Round(Convert.ToDecimal(r), scale, MidpointRounding.AwayFromZero);
            return Convert.ToDouble(dec);
        }

        public double roundToNearestDollar(double r)
        {
            int scale = 0;
            // Rounds to a whole number, not necessarily dollars: roundToFive passes quotients such
            // as r / 0.05 here. Midpoints go away from zero, so 2.5 gives 3 and -2.5 gives -3.
            decimal dec = decimal.Round(Convert.ToDecimal(r), scale, MidpointRounding.AwayFromZero);
            return Convert.ToDouble(dec);
        }

        /// <summary>
        /// Writes the new-fee results into response and returns nothing. fleet and weightGroup are
        /// only logged here.
        /// </summary>
        override public void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugString = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugString);
            logger.Debug("Query = " + query + debugString);
            logger.Debug("FleetBase = " + fleet + debugString);
            logger.Debug("Jurisdiction = " + jurisdiction + debugString);
            logger.Debug("WeightGroup = " + weightGroup + debugString);
            logger.Debug("VehicleBase = " + vehicle + debugString);
            // The flag is read from configuration on every call. When it is off, exchangeRate
            // stays 1, so the later multiplication leaves the amount unchanged and no exchange
            // rate is written to the response.
            bool calClanToUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;

            if (calClanToUSD)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString());
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            double newPercentageTravel = jurisdiction.getPercentTravelNew();
            // The response gets the raw percentage from the jurisdiction; only the local copy is
            // rounded by the inherited roundPercentageTravel and used in the arithmetic.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, newPercentageTravel.ToString());
            newPercentageTravel = roundPercentageTravel(newPercentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + newPercentageTravel);

            double newFees = 0.0;
            int unladenWeight = vehicle.getUnladenWeight();
            // Three lookups are possible. A BS vehicle uses its unladen weight and getVehicleType.
            // Any other vehicle of type WR, or flagged IsWrecker, uses the literal type "WR" and
            // its unladen weight. Every remaining vehicle uses getWgt of weight and axles, and its
            // result is stored under the AGE keys rather than the WEIGHT keys.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                if (VehicleTypes.WR.Equals(vehicle.getVehicleType()) || vehicle.IsWrecker)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("unladenWeight = " + unladenWeight + debugString);
                    // The key string concatenates the same values passed to getFeeRate below in
                    // the same order, so a change to one call's arguments needs the same change to
                    // the other for the recorded key to stay accurate.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + "WR" +
                            0 + CarrierTypes.ALL +
                            CommadityClasses.A + 0 +
                            vehicle.getFeeComputationDate() +
                            unladenWeight +
                            vehicle.getMonths() + true);
                    newFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), "WR",
                            0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            unladenWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newFees.ToString());
                }
                else
                {
                    int maximumRegisteredAxle = vehicle.getCombinedAxels();
                    // A combined axle count of zero is treated as 6 before it is passed to getWgt.
                    if (maximumRegisteredAxle == 0)
                    {
                        maximumRegisteredAxle = 6;
                    }
                    logger.Debug("maximumRegisteredAxle = " + maximumRegisteredAxle);
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) +
                            getVehicleType(vehicle, unladenWeight) + 0 +
                            CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                            getWgt(unladenWeight, maximumRegisteredAxle) + vehicle.getMonths() + true);
                    newFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, unladenWeight),
                            0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            getWgt(unladenWeight, maximumRegisteredAxle), vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, newFees.ToString());
                }
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                logger.Debug("unladenWeight = " + unladenWeight + debugString);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) +
                        getVehicleType(vehicle, unladenWeight) + 0 +
                        CarrierTypes.ALL + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() +
                        unladenWeight + vehicle.getMonths() +
                        true);
                newFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                        getVehicleType(vehicle, unladenWeight), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        unladenWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newFees.ToString());
            }

            if (calClanToUSD)
            {
                // This string only records the formula for display. The actual computation below
                // also rounds to cents after each step and then applies roundToFive, which this
                // text does not show.
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + newFees + " *" + newPercentageTravel + "/" + 100 + ") *" + exchangeRate);
            }
            else
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + newFees + " *" + newPercentageTravel + "/" + 100 + ")");
            }

            // Example with the flag off: rate 120 at 41.3 percent gives 49.56 after roundFee.
            // Multiplying by 1 leaves 49.56. roundToFive then computes 49.56 / 0.25 = 198.24,
            // rounds it to 198, and gives 49.50.
            double newFeesTotal = 0.0;

            //Additional changes separate from the base class
            newFeesTotal = roundFee(((newFees * newPercentageTravel) / 100));

            newFeesTotal = roundFee((newFeesTotal) * exchangeRate);

            // The value stored under NEW_FEE_BEFORE_ROUND below already includes this roundToFive
            // step.
            newFeesTotal = roundToFive(newFeesTotal);

            //!end of Additional changes

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFeesTotal.ToString());
            logger.Debug("newFees = " + newFeesTotal + debugString);

            logger.Debug("VehicleFeeResponse = " + response + debugString);
            logger.Debug("EXIT" + debugString);
        }

        /// <summary>
        /// Mirrors getNewFees, using the old travel percentage and the OLD_ and CREDIT_ response
        /// keys.
        /// </summary>
        override public void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugString = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugString);
            logger.Debug("Query = " + query + debugString);
            logger.Debug("FleetBase = " + fleet + debugString);
            logger.Debug("Jurisdiction = " + jurisdiction + debugString);
            logger.Debug("WeightGroup = " + weightGroup + debugString);
            logger.Debug("VehicleBase = " + vehicle + debugString);
            double oldFees = 0.0;
            // With zero or negative months, nothing is looked up or written except the final
            // credit value. oldFees stays 0.0, roundToFive turns 0 into 0, and the credit is
            // recorded as 0.
            if (vehicle.getMonths() > 0)
            {
                bool calClanToUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1;

                if (calClanToUSD)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString());
                    logger.Debug("exchangeRate = " + exchangeRate);
                }

                double oldPercentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, oldPercentageTravel.ToString());
                oldPercentageTravel = roundPercentageTravel(oldPercentageTravel);
                logger.Debug("After rounding Mileage Percentage = " + oldPercentageTravel);
                double fees = 0.0;
                int unladenWeight = vehicle.getUnladenWeight();
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    if (VehicleTypes.WR.Equals(vehicle.getVehicleType()) || vehicle.IsWrecker)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                        logger.Debug("unladenWeight = " + unladenWeight + debugString);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + "WR" +
                                0 + CarrierTypes.ALL +
                                CommadityClasses.A + 0 +
                                vehicle.getFeeComputationDate() +
                                unladenWeight +
                                vehicle.getMonths() + true);
                        fees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), "WR",
                                0, CarrierTypes.ALL,
                                CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                unladenWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, fees.ToString());
                    }
                    else
                    {
                        // As in getNewFees, a zero axle count is replaced by 6, but the value is
                        // not logged on this path.
                        int maximumRegisteredAxle = vehicle.getCombinedAxels();
                        if (maximumRegisteredAxle == 0)
                        {
                            maximumRegisteredAxle = 6;
                        }
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) +
                                getVehicleType(vehicle, unladenWeight) + 0 +
                                CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                                getWgt(unladenWeight, maximumRegisteredAxle) + vehicle.getMonths() + true);
                        fees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, unladenWeight),
                                0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                getWgt(unladenWeight, maximumRegisteredAxle), vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, fees.ToString());
                    }
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("unladenWeight = " + unladenWeight + debugString);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) +
                            getVehicleType(vehicle, unladenWeight) +
                            0 + CarrierTypes.ALL +
                            CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                            unladenWeight +
                            vehicle.getMonths() + true);
                    fees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                            getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                            unladenWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, fees.ToString());
                }

                if (calClanToUSD)
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + fees + " *" + oldPercentageTravel + "/" + 100 + ") *" + exchangeRate);
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + fees + " *" + oldPercentageTravel + "/" + 100 + ")");
                }

                // Same arithmetic as getNewFees: round to cents after proration, then again after
                // the exchange rate. Example: rate 250 at 37.5 percent gives 93.75.
                oldFees = 0.0;
                
                //Additional changes separate from the base class
                oldFees = roundFee(((fees * oldPercentageTravel) / 100));

                oldFees = roundFee((oldFees) * exchangeRate);

                //!end of Additional changes
            }

            // Runs outside the months check, so it applies both to a computed credit and to the
            // zero default.
            oldFees = roundToFive(oldFees);

            // As with the new fee, the value stored here has already passed through roundToFive.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
            logger.Debug("oldFees = " + oldFees + debugString);

            logger.Debug("VehicleFeeResponse = " + response + debugString);
            logger.Debug("EXIT" + debugString);
        }
    }
}
