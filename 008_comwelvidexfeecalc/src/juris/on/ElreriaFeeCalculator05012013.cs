/*
 * Computes a vehicle's new weight fee and its credit (old) fee for one jurisdiction by overriding
 * two methods of the inherited calculator and using its helpers. Both methods follow the same
 * path. They look up a rate with getFeeRate and scale it by the rounded percentage of travel. They
 * round to the dollar and, when a config flag is set, convert with the query's exchange rate. Each
 * input, lookup key, formula string and result is written into the response under HandCalcKeys, so
 * a fee can be checked by hand.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.on
{
    public class ElreriaFeeCalculator05012013 : ElreriaFeeCalculator07012010 
    {
        /// <summary>
        /// One logger is shared by all instances, and every debug line below ends with the vehicle
        /// and jurisdiction key.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ElreriaFeeCalculator05012013));

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            
            var logKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + logKey);
            logger.Debug("Query = " + query + logKey);
            logger.Debug("FleetBase = " + fleet + logKey);
            logger.Debug("Jurisdiction = " + jurisdiction + logKey);
            logger.Debug("WeightGroup = " + weightGroup + logKey);
            logger.Debug("VehicleBase = " + vehicle + logKey);

            // The flag is read on every call. When it is false, exchangeRate stays 1, no exchange
            // rate is written to the response and the conversion step is skipped.
            bool calCanadianFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if (calCanadianFeeInUSDollar)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString());
                logger.Debug("exchangeRate = " + exchangeRate);
            }
            //get the purchase price
            double purchasePrice = vehicle.getPurchasePriceCad();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
            logger.Debug("purchasePrice = " + purchasePrice);

            // New fees count years up to the fleet's effective date, while the credit side counts
            // them up to the fee computation date.
            int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString());

            //get the maximum gross weight
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + logKey);

            // The response gets the raw percentage; the rounded value is only logged.
            double percentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());

            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);
            double newFees = 0;
            // This key joins the same arguments, in the same order, that the next call passes to
            // getFeeRate, so the two must be changed together.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) +
                getVehicleType(vehicle, false) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() +
                maximumGrossWeight + vehicle.getMonths() + "True");
            // The zeros, CarrierTypes.ALL, CommadityClasses.A and true are fixed here, so the rate
            // varies only with jurisdiction, fee type, vehicle type, computation date, gross
            // weight and months.
            newFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle, false), 0,
                CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, newFees.ToString());

            // no rounding off
            if (query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, newFees + "*" + percentTravel + "/100");
                newFees = (newFees * percentTravel) / 100;
            } 
            else 
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "roundToNearestDollar(" + newFees + "*" + percentTravel + "/100)");
                newFees = roundToNearestDollar(((newFees * percentTravel) / 100));
            }
            if (calCanadianFeeInUSDollar)
            {
                // This formula is written under the same key as the percentage formula above and
                // records only the conversion step.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, newFees + "*" + exchangeRate);
                // The converted amount is rounded by roundFee, which is a different helper from
                // the dollar rounding used above.
                newFees = roundFee(newFees * exchangeRate);
            }

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newFees.ToString());
            // By this point newFees has already been rounded and converted, so both response keys
            // get the same value.
            double newFeesBeforeRound = newFees;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFeesBeforeRound.ToString());
            logger.Debug("newFees = " + newFeesBeforeRound + logKey);
            logger.Debug("VehicleFeeResponse = " + response + logKey);
            logger.Debug("EXIT" + logKey);
        }

        /// <summary>
        /// Uses the same lookup as getNewFees, with three differences: it uses the old travel
        /// percentage, it always rounds to the dollar, and it skips the whole calculation when the
        /// vehicle has no months.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle,
            VehicleFeeResponse response)
        {
            var logKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + logKey);
            logger.Debug("Query = " + query + logKey);
            logger.Debug("FleetBase = " + fleet + logKey);
            logger.Debug("Jurisdiction = " + jurisdiction + logKey);
            logger.Debug("WeightGroup = " + weightGroup + logKey);
            logger.Debug("VehicleBase = " + vehicle + logKey);

            var supplementType = query.getSupplementType();
            bool calCanadianFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if (calCanadianFeeInUSDollar)
            {
                exchangeRate = query.getExchangeRate();
                // Written under the OLD key, so a response filled by both methods keeps the two
                // exchange rates apart.
                response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString());
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            // Stays 0 unless the months branch runs.
            double oldFees = 0;

            // When months is zero or negative, no OLD vehicle keys are written and the credit is
            // reported as 0.
            if (vehicle.getMonths() > 0)
            {
                //get the purchase price
                double purchasePrice = vehicle.getPurchasePriceCad();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString());
                logger.Debug("purchasePrice = " + purchasePrice);

                // Counts years up to the fee computation date rather than the fleet effective date
                // used for new fees.
                int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
                logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString());

                //get the maximum gross weight
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + logKey);

                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());

                percentTravel = roundPercentageTravel(percentTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);
                double oldFeesBeforeRound = 0;
                // Matches the new-fee key and getFeeRate arguments exactly, so the old and new
                // rates for the same vehicle come from the same table entry.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) +
                    getVehicleType(vehicle, false) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() +
                    maximumGrossWeight + vehicle.getMonths() + "True");
                oldFeesBeforeRound = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle, false), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, oldFeesBeforeRound.ToString());

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundToNearestDollar(" + oldFeesBeforeRound + "*" +
                        percentTravel + "/100)");

                // Unlike getNewFees, there is no delete-vehicle case here, so the credit is always
                // rounded to the nearest dollar before any conversion.
                oldFeesBeforeRound = roundToNearestDollar((oldFeesBeforeRound * percentTravel) / 100);

                if (calCanadianFeeInUSDollar)
                {
                    // The formula text puts no parentheses after roundFee, unlike the
                    // dollar-rounding formula above.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundFee" + oldFeesBeforeRound + "*" + exchangeRate);
                    oldFeesBeforeRound = roundFee(oldFeesBeforeRound * exchangeRate);
                }

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldFeesBeforeRound.ToString());
                // oldFees takes the value only after rounding and any conversion.
                oldFees = oldFeesBeforeRound;
            }

            // Always written, even when the months branch was skipped, so callers see a credit
            // value in every case.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
            logger.Debug("oldFees = " + oldFees + logKey);
            logger.Debug("VehicleFeeResponse = " + response + logKey);
            logger.Debug("EXIT" + logKey);
        }
    }
}
