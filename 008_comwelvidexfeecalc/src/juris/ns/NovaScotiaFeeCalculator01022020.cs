/*
 * Recomputes Nova Scotia new and credit fees the same way as the inherited calculator, except that
 * the maximum gross weight can be taken in kilograms. When the canadian-wgt-in-kg setting is true,
 * both fee methods read the weight with getWeightInKg, record it under the _KG hand-calculation
 * key and pass true as the extra last argument of getFeeRate; otherwise they read and record the
 * default weight and pass false. Exchange rate, mileage share and the unrounded result are handled
 * as in the inherited code, and all other behaviour is inherited unchanged.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ns
{
	/**
	 * The fee calculator that can use the weights in kilograms when so configured.
	*/
	public class NovaScotiaFeeCalculator01022020 : NovaScotiaFeeCalculator01012000
	{
        /// <summary>
        /// A separate logger is needed because the base class logger is private; entries from these
        /// overrides carry this class's name.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NovaScotiaFeeCalculator01022020));

        /// <summary>
        /// Only the weight selection and the extra getFeeRate argument differ from the inherited
        /// version, so keep the remaining steps matching it when either one changes.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugKeyText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKeyText);
            logger.Debug("Query = " + query + debugKeyText);
            logger.Debug("FleetBase = " + fleet + debugKeyText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKeyText);
            logger.Debug("WeightGroup = " + weightGroup + debugKeyText);
            logger.Debug("VehicleBase = " + vehicle + debugKeyText);
            // Both locals are set in the branch below; isKGWeight stays false unless the kilogram
            // setting is on.
            int maxWt = 0;
            bool isKGWeight = false;
            
			// Only one of the two weight keys is written, so a response filled by this method
			// holds either the kilogram key or the default key, never both.
			if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg")) {
                maxWt = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, "" + maxWt);
                isKGWeight = true;
            } else {
                maxWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maxWt);
            }
            logger.Debug("MaximumGrossWeight = " + maxWt + debugKeyText);

            /*
			 * exchange rate
			 */
            bool isCalcCanFeeInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // Keeping 1.0 leaves the rate unchanged when the US-dollar setting is off.
            double IRU_USDollarCardExchangeRate = 1.0;
            if (isCalcCanFeeInUSD) {
                IRU_USDollarCardExchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, IRU_USDollarCardExchangeRate + "");
                logger.Debug("exchangeRate = " + IRU_USDollarCardExchangeRate);
            }

            // Key text is the lookup arguments joined without separators, in the same order as the
            // getFeeRate call below.
            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
                + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                + maxWt + vehicle.getMonths() + true);
            // The last argument tells getFeeRate which unit maxWt is in; with the setting on, the
            // kilogram weight and true are always passed together.
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle)
                , getVehicleType(vehicle), 0, CarrierTypes.ALL
                , CommadityClasses.A, 0
                , vehicle.getFeeComputationDate()
                , maxWt, vehicle.getMonths(), true, isKGWeight);
            response.set(HandCalcKeys.NEW_FEE_RATE, feeRate + "");
            logger.Debug("feeRate = " + feeRate + debugKeyText);
            /*
			 * mileage percentage
			 */
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            // The unrounded percentage is recorded, while the rounded one is used in the formula.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            if (isCalcCanFeeInUSD) {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*" + IRU_USDollarCardExchangeRate + "*(" + mileagePercentage + "/" + 100 + ")");
            } else {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
            }

            // Example: rate 150, exchange 0.8 and 50 percent give 150*0.8*50/100 = 60; the value
            // is left unrounded.
            double newFees = (feeRate * IRU_USDollarCardExchangeRate) * mileagePercentage / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + debugKeyText);

            logger.Debug("VehicleFeeResponse = " + response + debugKeyText);
            logger.Debug("EXIT" + debugKeyText);
        }

        /// <summary>
        /// Same credit steps as the inherited getCreditFees, with the kilogram choice applied to
        /// the old-vehicle weight.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugKeyText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKeyText);
            logger.Debug("FleetBase = " + fleet + debugKeyText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKeyText);
            logger.Debug("WeightGroup = " + weightGroup + debugKeyText);
            logger.Debug("VehicleBase = " + vehicle + debugKeyText);
            // Zero unless months is positive; with zero or negative months the weight setting is
            // never read and only the zero credit is recorded.
            double creditFees = 0;
            if (vehicle.getMonths() > 0)
            {
                int maxWt = 0;
                bool isKGWeight = false;
                // The setting is read here separately from getNewFees, so each method decides the
                // unit during its own call.
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg")) {
                    maxWt = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, "" + maxWt);
                    isKGWeight = true;
                } else {
                    maxWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maxWt);
                }
                logger.Debug("MaximumGrossWeight = " + maxWt + debugKeyText);

                /*
				 * exchange rate
				 */
                bool isCalcCanFeeInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                // Defaults to 1.0, so the exchange step leaves the credit unchanged unless the
                // US-dollar setting is on.
                double iruExchangeRate = 1.0;
                if (isCalcCanFeeInUSD) {
                    iruExchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, iruExchangeRate + "");
                    logger.Debug("exchangeRate = " + iruExchangeRate);
                }
                response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction()
                    + getFeeType(vehicle) + getVehicleType(vehicle) + 0
                    + CarrierTypes.ALL + CommadityClasses.A
                    + 0 + vehicle.getFeeComputationDate()
                    + maxWt + vehicle.getMonths() + true);
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle)
                    , getVehicleType(vehicle), 0, CarrierTypes.ALL
                    , CommadityClasses.A, 0, vehicle.getFeeComputationDate()
                    , maxWt, vehicle.getMonths(), true, isKGWeight);
                response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate + "");
                logger.Debug("Credit Fee Rate = " + feeRate + debugKeyText);
                /*
				 * mileage percentage
				 */
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                // Records the old percent of travel, where getNewFees uses the new one; the
                // rounded value goes into the formula.
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
                if (isCalcCanFeeInUSD) {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*" + iruExchangeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                } else {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                }
                // Example: rate 150 and 20 percent with the US-dollar setting off give
                // 150*1.0*20/100 = 30.
                creditFees = (feeRate * iruExchangeRate) * mileagePercentage / 100;
            }
            // Written on both paths, so CREDIT_FEE_BEFORE_ROUND is always set, as 0 when no credit
            // applies.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFees);
            logger.Debug("creditFees = " + creditFees + debugKeyText);

            logger.Debug("VehicleFeeResponse = " + response + debugKeyText);
            logger.Debug("EXIT" + debugKeyText);
        }
    }
}
