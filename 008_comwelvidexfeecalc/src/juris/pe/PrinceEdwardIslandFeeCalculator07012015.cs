/*
 * Computes the Prince Edward Island registration fee for a vehicle's new registration and the
 * matching credit for the registration being replaced. Every intermediate value is written into
 * the VehicleFeeResponse under HandCalcKeys so the hand calculation can be shown. Both overrides
 * follow one path: derive the maximum gross weight, look up a weight fee rate through the
 * inherited getFeeRate, prorate it by the rounded percentage of travel, convert it by the query's
 * exchange rate when the config flag is on, and round it to a whole amount. Nothing is returned,
 * so the response object is the only output, and the two methods share no state besides the static
 * logger.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.pe
{
    /// <summary>
    /// Class computes fees for Prince Edward Island when jurisdictional rates are in effect starting July 1, 2015
    /// </summary>
    public class PrinceEdwardIslandFeeCalculator07012015 : PrinceEdwardIslandFeeCalculator05012014
    {
        /// <summary>
        /// Static logger for this class, so its entries are tagged with this calculator's type
        /// rather than the base calculator's.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(PrinceEdwardIslandFeeCalculator07012015));

        /// <summary>
        /// Computes fees for Prince Edward Island when jurisdictional rates are in effect starting July 1, 2015
        /// </summary> 
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The inherited debugKey builds a suffix for this vehicle and jurisdiction, and it is
            // appended to each log line so that interleaved calculations can be told apart.
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // The default maximum weight comes from the weight group table, keyed by the vehicle's
            // group number and the jurisdiction code.
            int maxWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // For BS vehicles the table value is replaced by seats times 141 plus unladen
                // weight. For example, 40 seats and 10000 unladen give 5640 + 10000 = 15640. This
                // value also feeds the fee lookup below.
                maxWt = (vehicle.getSeats() * 141) + vehicle.getUnladenWeight();
            }
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxWt + "");
            logger.Debug("MaximumGrossWeight = " + maxWt + debugKey);

            // The flag is read on each call. When it is false, exchangeRate stays 1, the
            // conversion step below leaves the fee unchanged, and no exchange-rate key is written.
            bool EnableExchangeRate = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

            double exchangeRate = 1;
            if (EnableExchangeRate)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            // Purchase price and years in service are only recorded in the response, and neither
            // enters the fee arithmetic below.
            decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
            logger.Debug("purchase price - " + purchasePrice);
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getYrs(vehicle, fleet, "new") + "");
            logger.Debug("yrs in service - " + getYrs(vehicle, fleet, "new"));
            // The unrounded percentage is stored for display, and only the value returned by
            // roundPercentageTravel is used in the fee.
            double yearsPercentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, yearsPercentTravel + "");
            yearsPercentTravel = roundPercentageTravel(yearsPercentTravel);
            logger.Debug("After rounding Mileage Percentage = " + yearsPercentTravel);


            // The key text concatenates, in the same order, the eleven values passed to getFeeRate
            // just below, so the response shows which rate was looked up. The trailing bool
            // renders as "True".
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                jurisdiction.getJurisdiction()
                    + getFeeType(vehicle, false)
                    + getVehicleType(vehicle, false)
                    + 0
                    + CarrierTypes.ALL
                    + CommadityClasses.A
                    + 0
                    + vehicle.getFeeComputationDate()
                    + maxWt
                    + vehicle.getMonths()
                    + true);

            // The rate varies with fee type, vehicle type, computation date, the maximum weight
            // above and the month count. The zeros, CarrierTypes.ALL, CommadityClasses.A and true
            // are the same in every call in this class.
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle, false),
                0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxWt, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate + "");

            // The percentage becomes a fraction, so 75 turns into 0.75 and a 1000.00 rate yields a
            // prorated fee of 750.00.
            yearsPercentTravel = yearsPercentTravel / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, feeRate + " * " + yearsPercentTravel);

            feeRate = feeRate * yearsPercentTravel;
            feeRate = roundFee(feeRate);
            // Formatting to two decimals and parsing back lets the arithmetic continue from
            // exactly the displayed amount. string.Format and Double.Parse both use the current
            // culture, so the round trip agrees.
            String fn = string.Format("{0:0.00}", feeRate);

            // This replaces the formula text set above with the prorated amount times the exchange
            // rate, or with the amount alone when conversion is off.
            if (EnableExchangeRate)
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, fn + " * " + exchangeRate);
            else
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, fn + " ");

            feeRate = Double.Parse(fn);
            // Currency conversion turns 750.00 at a rate of 0.73 into 547.50. The result is then
            // rounded and cut back to two decimals, the same way as before.
            feeRate = feeRate * exchangeRate;
            feeRate = roundFee(feeRate);
            fn = string.Format("{0:0.00}", feeRate);

            feeRate = Double.Parse(fn);
            // The last step brings the fee to a whole amount through the inherited
            // roundFeeToNearestInteger. That result is written both as the registration fee and as
            // the new fee.
            feeRate = roundFeeToNearestInteger(feeRate);
            fn = string.Format("{0:0.00}", feeRate);
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, " " + fn);

            logger.Debug("reg fee " + feeRate);

            int years = getYrs(vehicle, fleet, "new");

            if (years > 10)
                years = 10;
            // NEW_FEE_COMPUTE shows the final fee wrapped in parentheses, while
            // NEW_FEE_BEFORE_ROUND holds the same value as a plain number.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + ")");
            double newFees = feeRate;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Mirrors getNewFees for the registration being credited. It reads the old-side percent
        /// travel and writes OLD_ and CREDIT_ keys, and the credit stays 0 when the vehicle's month
        /// count is not positive.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            double oldFees = 0.0;
            // A zero or negative month count skips the whole computation, so no OLD_ keys are set
            // and only the zero credit is written below.
            if (vehicle.getMonths() > 0)
            {
                string supplementType = query.getSupplementType();

                // This uses the same weight derivation as getNewFees, including the BS override,
                // so the new fee and the credit use the same weight for one vehicle.
                int maxWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    maxWt = (vehicle.getSeats() * 141) + vehicle.getUnladenWeight();
                }
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxWt + "");
                logger.Debug("MaximumGrossWeight = " + maxWt + debugKey);

                bool EnableExchangeRate = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

                double exchangeRate = 1;
                if (EnableExchangeRate)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
                    logger.Debug("exchangeRate = " + exchangeRate);
                }

                decimal purchasePrice = (decimal)vehicle.getPurchasePriceCad();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
                logger.Debug("purchase price - " + purchasePrice);
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getYrs(vehicle, fleet, "old") + "");
                logger.Debug("yrs in service - " + getYrs(vehicle, fleet, "old"));
                // The old-side percent travel is the only input to the fee arithmetic that differs
                // from getNewFees.
                double yearsPercentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, yearsPercentTravel + "");
                yearsPercentTravel = roundPercentageTravel(yearsPercentTravel);
                logger.Debug("After rounding Mileage Percentage = " + yearsPercentTravel);


                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction()
                        + getFeeType(vehicle, false)
                        + getVehicleType(vehicle, false)
                        + 0
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + maxWt
                        + vehicle.getMonths()
                        + true);

                // The lookup arguments are identical to those in getNewFees, so any difference
                // between the new fee and the credit comes from the percentage of travel.
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle, false),
                    0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxWt, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate + "");

                yearsPercentTravel = yearsPercentTravel / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, feeRate + " * " + yearsPercentTravel);

                feeRate = feeRate * yearsPercentTravel;
                feeRate = roundFee(feeRate);
                String fn = string.Format("{0:0.00}", feeRate);

                if (EnableExchangeRate)
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, fn + " * " + exchangeRate);
                else
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, fn + "");

                // The same two-decimal round trip, currency conversion and whole-amount rounding
                // as in getNewFees.
                feeRate = Double.Parse(fn);
                feeRate = feeRate * exchangeRate;
                feeRate = roundFee(feeRate);
                fn = string.Format("{0:0.00}", feeRate);

                feeRate = Double.Parse(fn);
                feeRate = roundFeeToNearestInteger(feeRate);
                fn = string.Format("{0:0.00}", feeRate);
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, " " + fn);

                logger.Debug("reg fee " + feeRate);

                int years = getYrs(vehicle, fleet, "old");

                if (years > 10)
                    years = 10;
                // The final rounded credit is both displayed and carried out through oldFees.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "");
                oldFees = feeRate;
            }
            // This is written on both paths, so the key is always present, and it holds "0" when
            // the month count is not positive.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
}
