/*
 * Computes the New Brunswick new-vehicle fee and the credit fee from a single weight-fee rate,
 * prorated by the rounded travel percentage. A configuration flag can convert the result with the
 * query's exchange rate, and a second flag can switch the weight lookup to kilograms. Each step
 * writes its inputs, lookup key and formula text into the response for hand calculation. The
 * credit path does the lookup only when the vehicle has a positive month count; otherwise it
 * reports zero.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris.ab;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.nb
{
    /// <summary>
    /// Overrides only the new-fee and credit-fee computations; all other behaviour comes from
    /// NewBrunswickFeeCalculator01022020.
    /// </summary>
    public class NewBrunswickFeeCalculator08062020 : NewBrunswickFeeCalculator01022020
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NewBrunswickFeeCalculator08062020));

        /// <summary>
        /// Responsible for getting the new fees.
        /// </summary>
        /// <param name="query">  </param>
        /// <param name="fleet">  </param>
        /// <param name="jurisdiction">  </param>
        /// <param name="weightGroup">  </param>
        /// <param name="vehicle"> </param>            
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKeyText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKeyText);
            logger.Debug("Query = " + query + debugKeyText);
            logger.Debug("FleetBase = " + fleet + debugKeyText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKeyText);
            logger.Debug("WeightGroup = " + weightGroup + debugKeyText);
            logger.Debug("VehicleBase = " + vehicle + debugKeyText);

            // Check If Canadian Dollar  
            bool isCanadianConversionFlagSet = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // The 1.0 default leaves the fee unchanged when the conversion flag is off, so the
            // final multiplication needs no separate branch.
            double exchangeRate = 1.0F;
            if (isCanadianConversionFlagSet)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, "" + exchangeRate);                
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            // registered weight
            int maximumGrossWeight = 0;
            // Passed to getFeeRate so the rate lookup reads the same unit the weight was fetched
            // in; the lookup key built below does not record this flag.
            Boolean isCanadianWgtInKg = false;
            // check if we need to calculate fee on canadian wgt. 
            // feecalc-config -> canadian-wgt-in-kg true
            if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
            {
                // Only one of the two max-weight response keys is set, so the hand-calc shows
                // either the kilogram weight or the pound weight, never both.
                maximumGrossWeight = weightGroup.getWeightInKg((int)vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, "" + maximumGrossWeight);
                isCanadianWgtInKg = true;
            }
            else
            {
                maximumGrossWeight = weightGroup.getWeight((int)vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
            }
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKeyText);

            // percent travel
            double pctTravel = jurisdiction.getPercentTravelNew();
            // The raw percentage is recorded before rounding, so the hand-calc shows the
            // jurisdiction's figure while the fee uses the rounded one.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + pctTravel);
            pctTravel = roundPercentageTravel(pctTravel);
            logger.Debug("After rounding Mileage Percentage = " + pctTravel);

            double newFees = 0;

            // weight fee
            double weightFeeRate = 0;
            // The key text concatenates the same arguments getFeeRate receives, in the same order,
            // with "0" for the numeric zeros and "True" for the flag; change both together to keep
            // the hand-calc key matching the lookup.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + "True");
            weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true, isCanadianWgtInKg);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFeeRate);
            logger.Debug("weightFeeRate = " + weightFeeRate + debugKeyText);

            // The formula text mirrors the next line and always includes the exchange rate, so it
            // reads "*1.0" when conversion is off.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + pctTravel + "/" + 100 + "))*" + exchangeRate);
            // roundFee is applied to the prorated amount before the exchange rate, so the
            // converted fee is not rounded again. For example, a rate of 500 at 33 percent gives
            // 500*0.33=165, and a rate of 0.75 then gives 123.75.
            newFees = roundFee(weightFeeRate * (pctTravel / 100)) * exchangeRate;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);

            logger.Debug("newFees = " + newFees + debugKeyText);
            logger.Debug("VehicleFeeResponse = " + response + debugKeyText);
            logger.Debug("EXIT" + debugKeyText);
        }

        /// <summary>
        /// Responsible for getting the credit fees.
        /// </summary>
        /// <param name="query">  </param>
        /// <param name="fleet">  </param>
        /// <param name="jurisdiction">  </param>
        /// <param name="weightGroup">  </param>
        /// <param name="vehicle"> </param>	            
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKeyText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKeyText);
            logger.Debug("Query = " + query + debugKeyText);
            logger.Debug("FleetBase = " + fleet + debugKeyText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKeyText);
            logger.Debug("WeightGroup = " + weightGroup + debugKeyText);
            logger.Debug("VehicleBase = " + vehicle + debugKeyText);        

            double oldFees = 0;
            // Zero or negative months skip every lookup, leaving oldFees at 0. The config flags
            // and the exchange rate are read only inside this branch.
            if (vehicle.getMonths() > 0)
            {
                // Check If Canadian Dollar                    
                bool isCanadianConversionFlagSet = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1.0F;
                if (isCanadianConversionFlagSet)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, "" + exchangeRate);
                    logger.Debug("exchangeRate = " + exchangeRate);
                }
                // registered weight
                int maximumGrossWeight = 0;
                Boolean isCanadianWgtInKg = false;
                //check if we need to calculate fee on canadian wgt. 
                //feecalc-config -> canadian-wgt-in-kg true
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    // Mirrors the new-fee path but writes the OLD_ response keys, so new and
                    // credit figures can sit in the same response.
                    maximumGrossWeight = weightGroup.getWeightInKg((int)vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, "" + maximumGrossWeight);
                    isCanadianWgtInKg = true;
                }
                else
                {
                    maximumGrossWeight = weightGroup.getWeight((int)vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);                    
                }
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKeyText);

                // percent travel
                double pctTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + pctTravel);
                pctTravel = roundPercentageTravel(pctTravel);
                logger.Debug("After rounding Mileage Percentage = " + pctTravel);

                // weight fee
                double weightFeeRate = 0;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + "True");
                weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true, isCanadianWgtInKg);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFeeRate);
                logger.Debug("weightFeeRate = " + weightFeeRate + debugKeyText);

                // Unlike the new-fee text, the credit formula text shows the exchange rate only
                // when conversion is on. The computed value is the same either way, because the
                // rate stays 1.0 otherwise.
                if (isCanadianConversionFlagSet)
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + pctTravel + "/" + 100 + "))*" + exchangeRate);
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "roundFee(" + weightFeeRate + "*(" + pctTravel + "/" + 100 + "))");
                }
                // Same order as the new fee: round the prorated amount, then multiply by the
                // exchange rate without rounding again.
                oldFees = roundFee(weightFeeRate * (pctTravel / 100)) * exchangeRate;
            }

            // Set on every path, so a zero-month vehicle still reports an explicit 0 credit before
            // rounding.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
            logger.Debug("oldFees = " + oldFees + debugKeyText);
            logger.Debug("VehicleFeeResponse = " + response + debugKeyText);
            logger.Debug("EXIT" + debugKeyText);
        }
    }
}
