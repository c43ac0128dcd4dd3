/*
 * Computes two fee figures for one vehicle, a new fee and a credit fee, by overriding both entry
 * points of NevedaFeeCalculator02012015 and calling its inherited helpers for rate lookup,
 * rounding, years in service and proration. Each method reads the maximum gross weight from the
 * weight group and looks up a weight fee rate, which it scales by percent travel. It then looks up
 * a tax rate and applies it to a factory price, giving an age fee that is rounded, prorated,
 * raised to at least 6 and scaled by percent travel. Every intermediate value, lookup key and
 * formula text is written into the VehicleFeeResponse as a hand-calculation trail. The credit
 * method repeats the same steps with the old percent travel and OLD_ and CREDIT_ keys, and does
 * the work only when the vehicle's months are above zero.
 */
using System;
using System.Runtime.CompilerServices;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;

namespace com.welvidex.feecalc.juris.nv
{
    /// <summary>
    /// Only the two fee methods are overridden here; getFeeRate, roundFee, roundToNearestDollar,
    /// getProrationFactor, getYearsInService, getFeeType, getTaxFeeVehicleType and debugKey are
    /// inherited.
    /// </summary>
    public class NevedaFeeCalculator01012016 : NevedaFeeCalculator02012015
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof (NevedaFeeCalculator01012016));

        /// <summary>
        /// This method is used to compute New fees for NV for 01-Jan-2016 and later
        /// </summary>
        /// <param name="query"> The query that is being processed. </param>
        /// <param name="fleet"> FleetBase as specified by incoming query. </param>
        /// <param name="jurisdiction"> Jurisdiction as specified by incoming query. </param>
        /// <param name="weightGroup"> WeightGroupBase as specified by incoming query. </param>
        /// <param name="vehicle"> VehicleBase as specified by incoming query. </param>
        /// <param name="response"> VehicleFeeResponse for current vehicle. </param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle,
            VehicleFeeResponse response)
        {
            // The debug key is built once and appended to the entry logs so they can be matched to
            // this vehicle and jurisdiction.
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            // Get the Maximum Gross Weight from the WeightGroup
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            // This weight drives three later steps: the weight fee lookup, the choice of fee type
            // and vehicle type for the tax rate, and the 26001 test on the factory price.
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());

            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

            // Calc the years in service
            int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
            // Years in service are counted up to the fee computation date and feed only the tax
            // rate lookup, not the weight fee.
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
            logger.Debug("YearsInService :: " + yearsInService);

            /**********
             *** CALC * OF WEIGHT FEE: 01-Jan-2016:
             ************/

            //get the percent travel
            double percentTravel = jurisdiction.getPercentTravelNew();
            // Percent travel is on a 0 to 100 scale, since both fees divide it by 100 below.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);

            // The key is the concatenation of the exact arguments passed to getFeeRate on the next
            // statement, in the same order, so the response shows which rate row was requested;
            // change both together.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() +
                                                 CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                 vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + false.ToString());
            //get the Weight Fee rate to compute the weightFee
            double weightFee;
            // The two numeric lookup values are the gross weight and the vehicle's months, so the
            // rate read from the table already reflects the months registered.
            weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), false);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, weightFee.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")");
            // Example: a rate of 480 with percentTravel 25 gives 480*25/100 = 120, which roundFee
            // then replaces with its rounded value.
            weightFee = weightFee*percentTravel/100;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
            weightFee = roundFee(weightFee);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString());
            logger.Debug("weightFee = " + weightFee);

            /**********
             *** CALC * OF AGE FEE:
             ************/

            //get the Tax rate to compute the ageFee
            double taxRate = 0;
            // Unlike the weight fee key, this key ends with yearsInService and a fixed 12 instead
            // of the gross weight and the vehicle's months.
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(maximumGrossWeight) +
                                                    getTaxFeeVehicleType(
                                                        maximumGrossWeight, getFeeType(maximumGrossWeight)) + 0.ToString() +
                                                    CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                    vehicle.getFeeComputationDate() + yearsInService.ToString() +
                                                    12.ToString() + false.ToString());

            // The fee type and vehicle type are recomputed from the same weight rather than reused
            // from the key, so key and lookup agree only while both helpers depend on the weight
            // alone; proration by months is applied later through getProrationFactor.
            taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maximumGrossWeight),
                getTaxFeeVehicleType(
                    maximumGrossWeight, getFeeType(maximumGrossWeight)), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(), yearsInService, 12,
                false);

            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate.ToString());

            logger.Debug("taxRate = " + taxRate);

            double vehiclePrice = 0;

            // START: Factory price calculation

            vehiclePrice = vehicle.getFactoryPrice();
            // Check if config value calc-canadian-fee-in-us-dollar is not true

            bool calc_canadian_fee_in_us_dollar =
                ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

            var exchangeRate = 0.0;

            // When the flag is true the price is used as given; when false it is multiplied by the
            // query's exchange rate, e.g. 40000 with a rate of 0.75 becomes 30000.
            if (!calc_canadian_fee_in_us_dollar) // Old Functionality
            {
                // Get Exchange Rate for Conversion
                exchangeRate = query.getExchangeRate();
                logger.Debug("exchangeRate = " + exchangeRate);
                // Convert Vehicle Price into US Dollar
                vehiclePrice *= exchangeRate;
            }

            FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();

            double facPriceCO =
                driver.getFacPriceCO(vehicle.getVehicleType(),
                    vehicle.getModelYear(), vehicle.getAxels());

            // facPriceNV is looked up by vehicle type, model year and axels and acts as the lower
            // bound in the test below.
            double facPriceNV =
                driver.getFacPriceNV(vehicle.getVehicleType(),
                    vehicle.getModelYear(), vehicle.getAxels());


            // The test uses the converted price. Example: price 30000, facPriceNV 45000 and weight
            // 30000 raise the price to 45000 and keep the first tax rate; a weight of 20000, or a
            // price above 45000, takes the else branch whatever the other value is.
            if (vehiclePrice <= facPriceNV && maximumGrossWeight >= 26001)
            {
                vehiclePrice = facPriceNV;
            }
            else
            {
                // This branch replaces the tax rate with a lookup under fee type "UR", keeping the
                // same vehicle type, years in service and fixed 12; the tax rate key recorded
                // earlier still shows the first lookup's fee type.
                taxRate = getFeeRate(jurisdiction.getJurisdiction(), "UR", getTaxFeeVehicleType(maximumGrossWeight, getFeeType(maximumGrossWeight)), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(), yearsInService, 12,
                false);

                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate.ToString());

                logger.Debug("taxRate = " + taxRate);
            }

            // END: Factory price calculation

            response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE, vehiclePrice.ToString());

            logger.Debug("vehiclePrice = " + vehiclePrice);

            //get age Fee rate
            double ageFee = 0;


            // The formula text is recorded before the computation and shows the rate already
            // divided by 1000.
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + vehiclePrice.ToString()
                                                                   + "*" + (taxRate/1000).ToString() + ")");
            // The tax rate is applied per 1000 of price: 45000*40/1000 = 1800, which is then
            // rounded to the nearest dollar.
            ageFee = vehiclePrice*taxRate/1000;
            ageFee = roundToNearestDollar(ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee.ToString());

            // getProrationFactor is called three times with the same months, so the recorded
            // factor, the formula and the applied factor match only while it depends on months
            // alone; with a factor of 0.5, 1800 becomes 900.
            response.set(HandCalcKeys.NEW_VEHICLE_PRORATION_FACTOR, getProrationFactor(vehicle.getMonths()).ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, ageFee.ToString() + "*" + getProrationFactor(vehicle.getMonths()));
            ageFee *= getProrationFactor(vehicle.getMonths());
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee.ToString());
            logger.Debug("ageFee = " + ageFee);

            // Minimum Age Fee should be 6
            if (ageFee < 6)
            {
                ageFee = 6;
            }

            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA_MLG_PER, ageFee.ToString() + "*(" + percentTravel.ToString() + "/" + 100.ToString() + ")");
            ageFee = ageFee*percentTravel/100;
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee.ToString());
            ageFee = roundFee(ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee.ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FINAL, ageFee.ToString());

            // The new fee is the sum of two separately rounded parts, e.g. 120 + 225 = 345, and is
            // not rounded again here, which is why it is stored as the before-round value.
            double newFees = weightFee + ageFee;
            logger.Debug("New Fees = " + "(" + weightFee + "+" + ageFee + ")=" + newFees);

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee.ToString() + "+" + ageFee.ToString() + ")");
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());

            logger.Debug("newFees = " + newFees);

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }


        /// <summary>
        /// This method is used to compute Credit fees for NV for 01-Jan-2016 and later
        /// </summary>
        /// <param name="query"> The query that is being processed. </param>
        /// <param name="fleet"> FleetBase as specified by incoming query. </param>
        /// <param name="jurisdiction"> Jurisdiction as specified by incoming query. </param>
        /// <param name="weightGroup"> WeightGroupBase as specified by incoming query. </param>
        /// <param name="vehicle"> VehicleBase as specified by incoming query. </param>
        /// <param name="response"> VehicleFeeResponse for current vehicle. </param>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle,
            VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            // oldFees stays 0 when the vehicle's months are zero or negative, and that 0 is what
            // reaches CREDIT_FEE_BEFORE_ROUND at the end.
            double oldFees = 0;

            // cannot credit a vehicle that is just new/having 0 month in service
            if (vehicle.getMonths() > 0)
            {
                // The credit side reads the same weight group entry as the new fee, so a change in
                // weight between old and new is not reflected here.
                int oldMaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, oldMaximumGrossWeight.ToString());

                logger.Debug("MaximumGrossWeight = " + oldMaximumGrossWeight);

                // Calc the years in service
                int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
                logger.Debug("YearsInService :: " + yearsInService);

                /**********
                 *** CALC * OF WEIGHT FEE: 01-Jan-2016:
                 ************/

                //get the percent travel
                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);

                // The key again mirrors the arguments of the weight fee lookup that follows, with
                // the vehicle's months as the second numeric value.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() +
                                                     CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                     vehicle.getFeeComputationDate() + oldMaximumGrossWeight.ToString() + vehicle.getMonths().ToString() + false.ToString());
                //get the Weight Fee rate to compute the weightFee
                double weightFee;
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), oldMaximumGrossWeight, vehicle.getMonths(),
                    false);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFee.ToString());
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightFee.ToString() + "*(" + percentTravel.ToString() +
                                                                          "/" + 100.ToString() + ")");
                // Example: a rate of 480 with an old percentTravel of 50 gives 240 before
                // roundFee.
                weightFee = weightFee*percentTravel/100;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                weightFee = roundFee(weightFee);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee.ToString());
                logger.Debug("weightFee = " + weightFee);

                /**********
                 *** CALC * OF AGE FEE:
                 ************/

                //get the Tax rate to compute the ageFee
                double taxRate = 0;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(oldMaximumGrossWeight) +
                                                                    getTaxFeeVehicleType(
                                                                        oldMaximumGrossWeight,
                                                                        getFeeType(oldMaximumGrossWeight)) + 0.ToString() +
                                                                    CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                                    vehicle.getFeeComputationDate() +
                                                                    yearsInService.ToString() +
                                                                    12.ToString() + false.ToString());

                // As in the new fee calculation, the tax rate lookup is fixed at 12 months, as
                // the key above records.
                taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(oldMaximumGrossWeight),
                    getTaxFeeVehicleType(
                        oldMaximumGrossWeight,
                        getFeeType(oldMaximumGrossWeight)), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), yearsInService, 12,
                    false);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate.ToString());
                logger.Debug("taxRate = " + taxRate);

                double vehiclePrice = 0;

                // START: Factory price calculation

                vehiclePrice = vehicle.getFactoryPrice();
                // Check if config value calc-canadian-fee-in-us-dollar is not true
                bool calc_canadian_fee_in_us_dollar =
                    ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                var exchangeRate = 0.0;
                // The same config flag governs the conversion as in getNewFees, so both sides of
                // the credit calculation use the same currency.
                if (!calc_canadian_fee_in_us_dollar) // Old Functionality
                {
                    // Get Exchange Rate for Conversion
                    exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);
                    // Convert Vehicle Price into US Dollar
                    vehiclePrice *= exchangeRate;
                }

                FeeDriver driver = ServiceLocator.getInstance().getFeeDriver();

                double facPriceCO =
                    driver.getFacPriceCO(vehicle.getVehicleType(),
                        vehicle.getModelYear(), vehicle.getAxels());

                double facPriceNV =
                    driver.getFacPriceNV(vehicle.getVehicleType(),
                        vehicle.getModelYear(), vehicle.getAxels());


                // The same rule as in getNewFees: a converted price at or below facPriceNV is
                // raised to it only for a weight of 26001 or more; otherwise the "UR" tax rate is
                // used.
                if (vehiclePrice <= facPriceNV && oldMaximumGrossWeight >= 26001)
                {
                    vehiclePrice = facPriceNV;
                }
                else
                {
                    // This overwrites OLD_VEHICLE_TAX_RATE, while OLD_VEHICLE_TAX_RATE_KEY keeps
                    // the first lookup's string.
                    taxRate = getFeeRate(jurisdiction.getJurisdiction(), "UR", getTaxFeeVehicleType(oldMaximumGrossWeight, getFeeType(oldMaximumGrossWeight)), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), yearsInService, 12,
                    false);

                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate.ToString());

                    logger.Debug("taxRate = " + taxRate);
                }

                // END: Factory price calculation

                response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE, vehiclePrice.ToString());
                logger.Debug("vehiclePrice = " + vehiclePrice);

                //get age Fee rate
                double ageFee = 0;

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + vehiclePrice.ToString() + "*" + (taxRate/
                                                     1000).ToString() + ")");
                // Example: price 45000 and tax rate 40 give 1800 before rounding to the nearest
                // dollar.
                ageFee = vehiclePrice*taxRate/1000;
                ageFee = roundToNearestDollar(ageFee);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee.ToString());

                response.set(HandCalcKeys.OLD_VEHICLE_PRORATION_FACTOR, getProrationFactor(vehicle.getMonths()).ToString());
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, ageFee.ToString() + "*" + getProrationFactor(vehicle.getMonths()));
                // Proration uses the vehicle's months, which are known to be above zero inside
                // this branch.
                ageFee *= getProrationFactor(vehicle.getMonths());
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee.ToString());
                logger.Debug("ageFee = " + ageFee);

                // Minimum Age Fee should be 6
                if (ageFee < 6)
                {
                    ageFee = 6;
                }

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA_MLG_PER, ageFee.ToString() + "*(" + percentTravel.ToString() +
                                                                              "/" + 100.ToString() + ")");
                ageFee = ageFee*percentTravel/100;
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee.ToString());
                ageFee = roundFee(ageFee);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee.ToString());
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FINAL, ageFee.ToString());

                // The credit is the sum of the two rounded parts and is not rounded again here.
                oldFees = weightFee + ageFee;
                logger.Debug("New Fees = " + "(" + weightFee + "+" + ageFee + ")=" + oldFees);
                // CREDIT_FEE_COMPUTE is written only inside this branch, so a vehicle with no
                // months gets no formula text, only the zero total below.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee.ToString() + "+" + ageFee.ToString() + ")");
            }

            // This is set on both paths, so the response always carries a credit value, 0 when the
            // months check failed.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());

            logger.Debug("oldFees = " + oldFees);

            logger.Debug("VehicleFeeResponse = " + response);

            logger.Debug("EXIT");
        }
    }
}
