/*
 * Overrides the New Brunswick new-fee and credit-fee calculations so that the maximum gross weight
 * can be taken in kilograms. Each method reads the "canadian-wgt-in-kg" setting on every call.
 * When that setting is on, the weight comes from getWeightInKg and is recorded under the _KG
 * response key, and weightInKg is passed as an extra argument to getFeeRate so the rate lookup
 * knows the unit. Otherwise the steps match the inherited methods: the optional exchange rate, the
 * rounded percent of travel and the product of rate, percent over 100 and exchange rate. Rounding,
 * fee and vehicle type and the credit policies are inherited unchanged.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;


namespace com.welvidex.feecalc.juris.nb
{
    /// <summary>
    /// Derives from the 01012000 class rather than the abstract base, so anything that class
    /// overrides also applies here unless it is overridden below.
    /// </summary>
    public class NewBrunswickFeeCalculator01022020 : NewBrunswickFeeCalculator01012000
    {
        /// <summary>
        /// A separate static logger so that log lines from these overrides are attributed to this
        /// type rather than to the parent.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NewBrunswickFeeCalculator01022020));

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            var debugSuffix = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugSuffix);
            logger.Debug("Query = " + query + debugSuffix);
            logger.Debug("FleetBase = " + fleet + debugSuffix);
            logger.Debug("Jurisdiction = " + jurisdiction + debugSuffix);
            logger.Debug("WeightGroup = " + weightGroup + debugSuffix);
            logger.Debug("VehicleBase = " + vehicle + debugSuffix);

            // Same rule as the parent: the exchange rate stays 1.0 and is not recorded unless this
            // setting is on.
            var convertToCAD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            var exchangeRate = 1.0;
            if (convertToCAD)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
                logger.Debug("exchangeRate = " + exchangeRate);
            }
            //WTax1689
            var maxGrossWeight = 0;
            // Carries the chosen unit into getFeeRate; it stays false unless the kilogram branch
            // runs.
            var weightInKg = false;
            // Only one of the two weight keys is written per call, so consumers of the response
            // must check for either the _KG key or the plain key.
            if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
            {
                // maxGrossWeight was declared from the literal 0, so it is an int and both weight
                // lookups must return values assignable to int.
                maxGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, maxGrossWeight + "");
                weightInKg = true;
            }
            else
            {
                maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
            }
            logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugSuffix);

            var mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            var weightFeeRate = 0.0;
            // The key string includes maxGrossWeight in whichever unit was chosen, but it does not
            // include the weightInKg flag itself.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                                                                  + getFeeType(vehicle) + getVehicleType(vehicle)
                                                                  + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                                                                  + vehicle.getFeeComputationDate()
                                                                  + maxGrossWeight + vehicle.getMonths() + true);
            // Unlike the parent, this call passes weightInKg as a twelfth argument, so the lookup
            // can interpret the weight in the right unit.
            weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                getVehicleType(vehicle),
                0, CarrierTypes.ALL, CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(), maxGrossWeight,
                vehicle.getMonths(), true, weightInKg);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFeeRate + "");

            logger.Debug("weightFeeRate = " + weightFeeRate + debugSuffix);
            response.set(HandCalcKeys.NEW_FEE_COMPUTE,
                weightFeeRate + "*(" + mileagePercentage + "/" + 100 + ")*" + exchangeRate);
            // For example, a rate of 800 with 50 percent travel and an exchange rate of 1.25 gives
            // 800 * 50 / 100 * 1.25 = 500, stored unrounded.
            var newFees = weightFeeRate * mileagePercentage / 100 * exchangeRate;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");

            logger.Debug("newFees = " + newFees + debugSuffix);
            logger.Debug("VehicleFeeResponse = " + response + debugSuffix);
            logger.Debug("EXIT" + debugSuffix);
        }

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            var debugSuffix = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugSuffix);
            logger.Debug("Query = " + query + debugSuffix);
            logger.Debug("FleetBase = " + fleet + debugSuffix);
            logger.Debug("Jurisdiction = " + jurisdiction + debugSuffix);
            logger.Debug("WeightGroup = " + weightGroup + debugSuffix);
            logger.Debug("VehicleBase = " + vehicle + debugSuffix);
            var oldFees = 0.0;
            // With months not above zero the credit stays 0.0 and only CREDIT_FEE_BEFORE_ROUND is
            // written.
            if (vehicle.getMonths() > 0)
            {
                var convertToCAD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                var exchangeRate = 1.0;
                if (convertToCAD)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
                    logger.Debug("exchangeRate = " + exchangeRate);
                }
                var maxGrossWeight = 0;
                var weightInKg = false;
                // The kilogram setting is read again here rather than shared with getNewFees, so
                // each method follows the setting as it stands when that method is called.
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    maxGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, maxGrossWeight + "");
                    weightInKg = true;
                }
                else
                {
                    maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
                }
                logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugSuffix);
                // The credit uses the old percent of travel, while the new fee uses the new one;
                // the rest of the lookup is the same.
                var mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
                var weightFeeRate = 0.0;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                                                                      + getFeeType(vehicle) + getVehicleType(vehicle)
                                                                      + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                                                                      + vehicle.getFeeComputationDate()
                                                                      + maxGrossWeight + vehicle.getMonths() + true);
                // The same twelve-argument lookup as getNewFees, so new and credit fees are
                // computed in the same unit.
                weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                    getVehicleType(vehicle),
                    0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), maxGrossWeight,
                    vehicle.getMonths(), true, weightInKg);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFeeRate + "");

                logger.Debug("weightFeeRate = " + weightFeeRate + debugSuffix);
                oldFees = weightFeeRate * mileagePercentage / 100 * exchangeRate;
            }
            // Written on every call, so a zero-month vehicle still yields an explicit 0 credit.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + debugSuffix);
            logger.Debug("VehicleFeeResponse = " + response + debugSuffix);
            logger.Debug("EXIT" + debugSuffix);
        }

    }
}
