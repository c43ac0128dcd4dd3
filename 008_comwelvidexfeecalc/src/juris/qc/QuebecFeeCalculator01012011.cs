/*
 * Changes two parts of the Quebec calculation: fees are rounded in steps that grow with the
 * amount, and a credit is computed only when the vehicle reports more than zero months, otherwise
 * it is stored as 0. getNewFees repeats the inherited steps. It uses the exchange rate when the
 * calc-canadian-fee-in-us-dollar flag is set and rounds the travel percentage. It then looks up a
 * rate keyed by fee type, vehicle type and either getWgt's group or the raw unladen weight, and
 * writes rate × percentage / 100 × exchange rate to the response. getWgt, getVehicleType,
 * getFeeType and the credit and transfer rules are inherited unchanged.
 */
using com.welvidex.feecalc.busobj;
using System;

namespace com.welvidex.feecalc.juris.qc
{
    using FleetBase = busobj.FleetBase;
    using Jurisdiction = busobj.Jurisdiction;
    using Query = busobj.Query;
    using VehicleBase = busobj.VehicleBase;
    using WeightGroupBase = busobj.WeightGroupBase;
    using CarrierTypes = constants.CarrierTypes;
    using CommadityClasses = constants.CommadityClasses;
    using VehicleFeeRequest = com.welvidex.feecalc.dto.VehicleFeeRequest;
    using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;

    using Settings = util.Settings;
    using com.welvidex.feecalc.constants;
    using com.welvidex.feecalc.util;

    public class QuebecFeeCalculator01012011 : QuebecFeeCalculator01012000
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(QuebecFeeCalculator));

        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }

        /// <summary>
        /// Rounds to a step that grows with the amount: 0.05 below 10, 0.1 from 10 up to 25, 0.25
        /// from 25 up to 100, and 1 from 100. Each tier divides by its step, rounds to a whole
        /// number with midpoints away from zero and multiplies back, e.g. 7.23 → 144.6 → 145 →
        /// 7.25.
        /// </summary>
        public override double roundFee(double r)
        {
            // Negative amounts also fall in this first tier and are rounded to a multiple of 0.05.
            if (r < 10.0D)
            {
                r = roundToNearestDollar(r / 0.05D) * 0.05D;
            }
            // The tiers are separate if statements, not else-if, so an amount pushed onto a
            // boundary by one tier is tested by the next, e.g. 9.99 → 199.8 → 200 → 10.0, which
            // then enters this tier.
            if ((r >= 10.0D) && (r < 25.0D))
            {
                // Example: 18.34 → 183.4 → 183 → 18.3.
                r = roundToNearestDollar(r / 0.1D) * 0.1D;
            }
            if ((r >= 25.0D) && (r < 100.0D))
            {
                // Example: 47.1 → 188.4 → 188 → 47.0, and 47.13 → 188.52 → 189 → 47.25.
                r = roundToNearestDollar(r / 0.25D) * 0.25D;
            }
            if (r >= 100.0D)
            {
                // Dividing and multiplying by 1 leaves plain whole-unit rounding, e.g. 123.5 →
                // 124; amounts beyond decimal's range make the cast in roundToNearestDollar throw.
                r = roundToNearestDollar(r / 1.0D) * 1.0D;
            }
            return r;
        }

        //Round the fee to the nearest dollar
        public double roundToNearestDollar(double r)
        {
            // This class declares its own roundToNearestDollar with the same rounding as the base
            // class; calls made from this class, including roundFee and the BS branches below,
            // bind to this one.
            int scale = 0;
            decimal retVal = decimal.Round((decimal)r, scale, MidpointRounding.AwayFromZero);
            return (double)retVal;
        }

        /// <summary>
        /// New fees are calculated from the new percentage of travel for the base jurisdiction.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Repeats the base getNewFees step for step; the only difference in output is that
            // NEW_FEE_COMPUTE has no trailing space when the exchange flag is off.
            string debugKeyText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKeyText);
            logger.Debug("Query = " + query + debugKeyText);
            logger.Debug("FleetBase = " + fleet + debugKeyText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKeyText);
            logger.Debug("WeightGroup = " + weightGroup + debugKeyText);
            logger.Debug("VehicleBase = " + vehicle + debugKeyText);

            // Read on every call; when false, exchangeRate stays 1 and no NEW_EXCHANGE_RATE entry
            // is written.
            bool isInCustomCanadianCurrency = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if (isInCustomCanadianCurrency)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString());
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            double newPercentageForBaseJur = jurisdiction.getPercentTravelNew();
            // The raw percentage is stored before rounding; only the rounded value enters the fee.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, newPercentageForBaseJur.ToString());

            newPercentageForBaseJur = roundPercentageTravel(newPercentageForBaseJur);
            logger.Debug("After rounding Mileage Percentage = " + newPercentageForBaseJur);

            double newPermanentBaseJurQuebecFee = 0;

            int unladenWeight = vehicle.getUnladenWeight();
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                int maxNumberAxles = vehicle.getCombinedAxels();
                // A combined axle count of 0 is looked up as 6 axles unless getWgt returns 99999
                // for a weight under 6614.
                if (maxNumberAxles == 0)
                {
                    maxNumberAxles = 6;
                }

                //Fee rates for non-buses cannot be determined same way as buses because they are
                //computed using different weightGroups depending on the combination of unladen weight and axle count.

                logger.Debug("maximumRegisteredAxle = " + maxNumberAxles);

                // The key concatenates exactly the getFeeRate arguments on the next line, in the
                // same order; change both together.
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, unladenWeight) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getWgt(unladenWeight, maxNumberAxles) + vehicle.getMonths() + true);
                newPermanentBaseJurQuebecFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getWgt(unladenWeight, maxNumberAxles), vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, newPermanentBaseJurQuebecFee.ToString());
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                logger.Debug("unladenWeight = " + unladenWeight + debugKeyText);
                // BS vehicles use the raw unladen weight as the lookup weight instead of getWgt's
                // group.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, unladenWeight) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                newPermanentBaseJurQuebecFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newPermanentBaseJurQuebecFee.ToString());
            }

            if (isInCustomCanadianCurrency)
            {
                // Formula text only; it must match the arithmetic below, and it shows the exchange
                // factor only when the flag is on.
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + newPermanentBaseJurQuebecFee + " *" + newPercentageForBaseJur + "/" + 100 + ") *" + exchangeRate);
            }
            else
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + newPermanentBaseJurQuebecFee + " *" + newPercentageForBaseJur + "/" + 100 + ")");
            }

            double fees = 0;

            // Example: rate 415, percentage 33, exchange 1.3. For BS, 136.95 rounds to 137, then ×
            // 1.3 ≈ 178.1; for other types, 136.95 × 1.3 ≈ 178.035 is kept unrounded.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                fees = roundToNearestDollar(newPermanentBaseJurQuebecFee * newPercentageForBaseJur / 100) * exchangeRate;
            }
            else
            {
                fees = (newPermanentBaseJurQuebecFee * newPercentageForBaseJur / 100) * exchangeRate;
            }

            // Stored, not returned; roundFee's tiered rounding is not applied in this method.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, fees.ToString());

            logger.Debug("newFees = " + fees + debugKeyText);
            logger.Debug("VehicleFeeResponse = " + response + debugKeyText);
            logger.Debug("EXIT" + debugKeyText);

        }

        /// <summary>
        /// Credit fees are calculated from the old percentage of travel for the base jurisdiction, only when the vehicle has months remaining.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKeyText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKeyText);
            logger.Debug("Query = " + query + debugKeyText);
            logger.Debug("FleetBase = " + fleet + debugKeyText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKeyText);
            logger.Debug("WeightGroup = " + weightGroup + debugKeyText);
            logger.Debug("VehicleBase = " + vehicle + debugKeyText);

            // Starts at 0 and stays 0 when months is 0 or negative; in that case none of the OLD_
            // entries or CREDIT_FEE_COMPUTE are written.
            double fees = 0D;

            // Only a positive month count earns a credit; the same count is also the month
            // argument of the rate lookup below.
            if (vehicle.getMonths() > 0)
            {

                // Read inside the guard, so OLD_EXCHANGE_RATE appears only when a credit is
                // computed.
                bool isInCustomCanadianCurrency = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1;
                if (isInCustomCanadianCurrency)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString());
                    logger.Debug("exchangeRate = " + exchangeRate);
                }
                double oldPercentageForBaseJur = jurisdiction.getPercentTravelOld();
                // The raw old percentage is stored first, then rounded for the computation.
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, oldPercentageForBaseJur.ToString());

                oldPercentageForBaseJur = roundPercentageTravel(oldPercentageForBaseJur);
                logger.Debug("After rounding Mileage Percentage = " + oldPercentageForBaseJur);

                double oldPermanentBaseJurQuebecFee = 0;

                int unladenWeight = vehicle.getUnladenWeight();
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {

                    int maxNumberAxles = vehicle.getCombinedAxels();
                    // Zero axles default to 6, as in getNewFees.
                    if (maxNumberAxles == 0)
                    {
                        maxNumberAxles = 6;
                    }

                    // The key must list the same arguments, in the same order, as the getFeeRate
                    // call that follows.
                    response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, unladenWeight) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getWgt(unladenWeight, maxNumberAxles) + vehicle.getMonths() + true);
                    oldPermanentBaseJurQuebecFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getWgt(unladenWeight, maxNumberAxles), vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, oldPermanentBaseJurQuebecFee.ToString());
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("unladenWeight = " + unladenWeight + debugKeyText);
                    // BS vehicles use the raw unladen weight for both the key and the lookup.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, unladenWeight) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                    oldPermanentBaseJurQuebecFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldPermanentBaseJurQuebecFee.ToString());
                }


                if (isInCustomCanadianCurrency)
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + oldPermanentBaseJurQuebecFee + " *" + oldPercentageForBaseJur + "/" + 100 + ") *" + exchangeRate);
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + oldPermanentBaseJurQuebecFee + " *" + oldPercentageForBaseJur + "/" + 100 + ")");
                }

                fees = 0D;
                // BS credits are rounded to a whole unit before the exchange factor; other types
                // keep their fraction.
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    fees = roundToNearestDollar(oldPermanentBaseJurQuebecFee * oldPercentageForBaseJur / 100) * exchangeRate;
                }
                else
                {
                    fees = (oldPermanentBaseJurQuebecFee * oldPercentageForBaseJur / 100) * exchangeRate;
                }

            }

            // Written outside the month guard, so this entry is always present, as "0" when no
            // credit applies.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, fees.ToString());

            logger.Debug("oldFees = " + fees + debugKeyText);
            logger.Debug("VehicleFeeResponse = " + response + debugKeyText);
            logger.Debug("EXIT" + debugKeyText);
        }
    }
}
