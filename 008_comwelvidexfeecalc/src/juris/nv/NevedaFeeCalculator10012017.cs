/*
 * Computes a vehicle's new fee and its credit fee, each as the sum of a weight fee and an age fee,
 * and writes every intermediate value, lookup key and formula into the VehicleFeeResponse under
 * HandCalcKeys. Both overrides follow the same path. They read the maximum gross weight and fetch
 * a table price from the FeeDriver by vehicle type, model year and an axle count capped at 3. They
 * may convert the factory price by the query's exchange rate, then raise it to the table price for
 * heavy vehicles. The weight fee is a looked-up rate scaled by the travel percentage; the age fee
 * is a tax rate per thousand of price, whose fee type getFeeTypeCompareFactoryPrice picks from
 * weight and price. getCreditFees uses the old travel percentage and OLD_ keys, and computes
 * nothing when the vehicle has no months.
 */
using System;
using System.Diagnostics;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.busobj;

namespace com.welvidex.feecalc.juris.nv
{
    /// <summary>
    /// Inherits the earlier calculator and replaces only the new-fee and credit-fee computations,
    /// adding the fee-type selector; getFeeRate, roundFee, roundToNearestDollar,
    /// getProrationFactor, getYearsInService and getTaxFeeVehicleType are called unqualified and
    /// come from the inheritance chain.
    /// </summary>
    public class NevedaFeeCalculator10012017 : NevedaFeeCalculator01012016
    {
        /// <summary>
        /// One static logger shared by every instance of this class; the entry and parameter lines
        /// in both methods append the logKey built from the vehicle and jurisdiction.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NevedaFeeCalculator10012017));

        /// <summary>
        /// Gets the fee for a new plated vehicle from the database.
        /// </summary>
        /// <param name="query">the query</param>
        /// <param name="fleet">FleetBase object after being populated with data</param>
        /// <param name="jurisdiction">Jurisdiction</param>
        /// <param name="weightGroup">WeightGroupBase object required to retrieve maximum gross weight</param>
        /// <param name="vehicle">Vehicle object</param>
        /// <param name="response">VehicleFeeResponse object after being populated with data</param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string logKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + logKey);

            logger.Debug("FleetBase = " + fleet + logKey);
            logger.Debug("Jurisdiction = " + jurisdiction + logKey);
            logger.Debug("WeightGroup = " + weightGroup + logKey);
            logger.Debug("VehicleBase = " + vehicle + logKey);

            //***********************************************weight fee computation***************
            int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            // The driver is resolved from the service locator on each call rather than held in a
            // field.
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            int axels = vehicle.getAxels();
            // Axle counts above 3 are clamped before the price lookup, so a 5-axle vehicle is
            // priced as a 3-axle one; counts of 3 or fewer, including zero, pass through
            // unchanged.
            if (axels > 3)
            {
                axels = 3;
            }
            double facPriceCO = feeDriver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), axels);
            // facPriceNV is the table price used both as the heavy-vehicle price floor below and
            // as the threshold inside getFeeTypeCompareFactoryPrice.
            double facPriceNV = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), axels);

            double vehiclePrice = 0;
            // Bug 6358-2210 - Changed factoryPrice value to priceWhenNew
            vehiclePrice = vehicle.getFactoryPrice();
            //Convert the Canadian price to US dollars
            bool calcCanadianFeeInUSDollarStr = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // exchangeRate stays 0 when the flag is true and is used only for the price
            // conversion.
            double exchangeRate = 0;
            // When the configuration flag is false the factory price is multiplied by the query's
            // exchange rate, e.g. 50000 at 0.75 becomes 37500; when true the price is used as
            // entered. A rate of 0 would make the price 0 before the floor check.
            if (!calcCanadianFeeInUSDollarStr)
            {
                exchangeRate = query.getExchangeRate();
                logger.Debug("exchangeRate = " + exchangeRate);
                vehiclePrice = vehiclePrice * exchangeRate;
            }

            // Floor for vehicles at 26001 or more: a price at or below the table price is replaced
            // by it, e.g. 40000 against 55000 becomes 55000. Lighter vehicles keep their own price
            // even when lower. After this, a heavy vehicle's price exceeds facPriceNV only if it
            // did so already, which decides UR versus TR below.
            if (vehiclePrice <= facPriceNV && maxGrossWeight >= 26001)
            {
                vehiclePrice = facPriceNV;
            }
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maxGrossWeight));
            logger.Debug("MaximumGrossWeight = " + maxGrossWeight);
            //TR-6668: Calculate years in service from effective date entered
            int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, Convert.ToString(yearsInService));
            logger.Debug("YearsInService :: " + yearsInService);

            double percentTravelNewN = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (percentTravelNewN.ToString() ?? ""));
            logger.Debug("After rounding Mileage Percentage = " + percentTravelNewN);
            // The key string concatenates the same arguments passed to getFeeRate just below, for
            // display; C# renders the trailing bool as "True".
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                FeeTypes.RF +
                VehicleTypes.AA +
                0 +
                CarrierTypes.ALL +
                CommadityClasses.A +
                0 +
                vehicle.getFeeComputationDate() +
                maxGrossWeight +
                vehicle.getMonths() + true);
            // Weight-fee lookup on RF, AA, ALL and A with the maximum gross weight and the
            // vehicle's months; the final true sets it apart from the tax-rate lookup, which
            // passes false.
            double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(), maxGrossWeight,
                vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (weightFee.ToString() ?? ""));
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, (weightFee + "*(" + percentTravelNewN + "/" + 100 + ")"));
            // Scaled by the new travel percentage, e.g. rate 1200 at 40 percent gives 480, then
            // passed through roundFee; both the raw and rounded values are recorded.
            weightFee = weightFee * percentTravelNewN / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, (weightFee.ToString() ?? ""));
            weightFee = roundFee(weightFee);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (weightFee.ToString() ?? ""));
            logger.Debug("weightFee = " + weightFee);
            //********************age fee computation***********************************
            double taxRate = 0;
            // Mirrors the getFeeRate arguments below; the fee type and vehicle type are recomputed
            // inline rather than stored, so the key and the call must be kept identical by hand.
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() +
                getFeeTypeCompareFactoryPrice(maxGrossWeight, vehiclePrice, facPriceNV) +
                getTaxFeeVehicleType(maxGrossWeight, getFeeTypeCompareFactoryPrice(maxGrossWeight, vehiclePrice, facPriceNV)) +
                0 +
                CarrierTypes.ALL +
                CommadityClasses.A +
                0 +
                vehicle.getFeeComputationDate() +
                yearsInService +
                12 + false);
            // The fee type chosen by getFeeTypeCompareFactoryPrice selects the table, and
            // getTaxFeeVehicleType derives the vehicle type from the weight and that fee type;
            // yearsInService fills the position the weight takes in the weight lookup, and months
            // is fixed at 12.
            taxRate = getFeeRate(jurisdiction.getJurisdiction(),
                getFeeTypeCompareFactoryPrice(maxGrossWeight, vehiclePrice, facPriceNV), getTaxFeeVehicleType(maxGrossWeight, getFeeTypeCompareFactoryPrice(maxGrossWeight, vehiclePrice, facPriceNV)), 0,
                CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, false);
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, (taxRate.ToString() ?? ""));
            logger.Debug("taxRate = " + taxRate);
            response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE, (vehiclePrice.ToString() ?? ""));
            logger.Debug("vehiclePrice = " + vehiclePrice);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + vehiclePrice + "*" + (taxRate / 1000) + ")");
            // The tax rate is per thousand of price and is rounded to whole dollars before
            // proration: a price of 80000 at rate 25 gives 2000.
            double ageFee = vehiclePrice * taxRate / 1000;
            ageFee = roundToNearestDollar(ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, (ageFee.ToString() ?? ""));
            // The proration factor for the vehicle's months is applied after dollar rounding, e.g.
            // 2000 times a factor of 0.5 gives 1000; the AGE_FEE and AGE_FEE_FORMULA keys are
            // written again here with the prorated figures.
            response.set(HandCalcKeys.NEW_VEHICLE_PRORATION_FACTOR, (getProrationFactor(vehicle.getMonths()).ToString() ?? ""));
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, ageFee + "*" + getProrationFactor(vehicle.getMonths()));
            ageFee = ageFee * getProrationFactor(vehicle.getMonths());
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, (ageFee.ToString() ?? ""));
            logger.Debug("ageFee = " + ageFee);
            //added for 1st jan 2016 merge
            if (ageFee < 16)
            {
                ageFee = 16;
            }
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA_MLG_PER, ageFee +
                "*(" + percentTravelNewN + "/" + 100 + ")");
            ageFee = ageFee * percentTravelNewN / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, (ageFee.ToString() ?? ""));
            ageFee = roundFee(ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, (ageFee.ToString() ?? ""));
            //************age fee computation complete*/
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FINAL, ageFee.ToString() ?? "");

            // The new fee is the sum of the two rounded parts and is recorded as
            // NEW_FEE_BEFORE_ROUND; no further rounding happens in this method.
            double newFees = weightFee + ageFee;
            logger.Debug("New Fees = (" + weightFee + "+" + ageFee + ")=" + newFees);
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + ageFee + ")");
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() ?? ""));
            logger.Debug("newFees = " + newFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Gets the fee credit amount for a vehicle.
        /// </summary>
        /// <param name="query">the query</param>
        /// <param name="fleet">FleetBase object after being populated with data</param>
        /// <param name="jurisdiction">Jurisdiction</param>
        /// <param name="weightGroup">WeightGroupBase object required to retrieve maximum gross weight</param>
        /// <param name="vehicle">Vehicle object</param>
        /// <param name="response">VehicleFeeResponse object</param>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
                WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string logKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + logKey);

            logger.Debug("FleetBase = " + fleet + logKey);
            logger.Debug("Jurisdiction = " + jurisdiction + logKey);
            logger.Debug("WeightGroup = " + weightGroup + logKey);
            logger.Debug("VehicleBase = " + vehicle + logKey);

            // oldFees stays 0 when months is zero or negative, so the credit recorded below is 0
            // and no OLD_ keys or CREDIT_FEE_COMPUTE are set.
            double oldFees = 0;
            // Everything inside repeats the getNewFees computation, with OLD_ keys and the old
            // travel percentage, so a change to the formula in one method is not picked up by the
            // other.
            if (vehicle.getMonths() > 0)
            {
                //***********************************************weight fee computation***************
                int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maxGrossWeight));
                logger.Debug("MaximumGrossWeight = " + maxGrossWeight);
                FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                int axels = vehicle.getAxels();
                if (axels > 3)
                {
                    axels = 3;
                }
                double facPriceCO = feeDriver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), axels);
                double facPriceNV = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), axels);

                double vehiclePrice = 0;
                // Bug 6358-2210 - Changed factoryPrice value to priceWhenNew
                vehiclePrice = vehicle.getFactoryPrice();
                //Convert the Canadian price to US dollars
                bool calcCanadianFeeInUSDollarStr = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0;
                if (!calcCanadianFeeInUSDollarStr)
                {
                    exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);
                    vehiclePrice = vehiclePrice * exchangeRate;
                }

                // Same heavy-vehicle floor as in getNewFees, deciding the fee type chosen for the
                // tax-rate lookup.
                if (vehiclePrice <= facPriceNV && maxGrossWeight >= 26001)
                {
                    vehiclePrice = facPriceNV;
                }

                //TR-6668 Calculate years in service from effective date entered
                int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, Convert.ToString(yearsInService));
                logger.Debug("YearsInService :: " + yearsInService);
                // The old travel percentage scales both the weight fee and the age fee of the
                // credit.
                double percentTravelOldN = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (percentTravelOldN.ToString() ?? ""));
                logger.Debug("After rounding Mileage Percentage = " + percentTravelOldN);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                    FeeTypes.RF +
                    VehicleTypes.AA +
                    0 +
                    CarrierTypes.ALL +
                    CommadityClasses.A +
                    0 +
                    vehicle.getFeeComputationDate() +
                    maxGrossWeight +
                    vehicle.getMonths() + true);
                double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), maxGrossWeight,
                    vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (weightFee.ToString() ?? ""));
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, (weightFee + "*(" + percentTravelOldN + "/" + 100 + ")"));
                weightFee = weightFee * percentTravelOldN / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, (weightFee.ToString() ?? ""));
                weightFee = roundFee(weightFee);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (weightFee.ToString() ?? ""));
                logger.Debug("weightFee = " + weightFee);
                //********************age fee computation***********************************
                double taxRate = 0;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() +
                    getFeeTypeCompareFactoryPrice(maxGrossWeight, vehiclePrice, facPriceNV) +
                    getTaxFeeVehicleType(maxGrossWeight, getFeeTypeCompareFactoryPrice(maxGrossWeight, vehiclePrice, facPriceNV)) +
                    0 +
                    CarrierTypes.ALL +
                    CommadityClasses.A +
                    0 +
                    vehicle.getFeeComputationDate() +
                    yearsInService +
                    12 + false);
                taxRate = getFeeRate(jurisdiction.getJurisdiction(),
                    getFeeTypeCompareFactoryPrice(maxGrossWeight, vehiclePrice, facPriceNV), getTaxFeeVehicleType(maxGrossWeight, getFeeTypeCompareFactoryPrice(maxGrossWeight, vehiclePrice, facPriceNV)), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, false);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, (taxRate.ToString() ?? ""));
                logger.Debug("taxRate = " + taxRate);
                response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE, (vehiclePrice.ToString() ?? ""));
                logger.Debug("vehiclePrice = " + vehiclePrice);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + vehiclePrice + "*" + (taxRate / 1000) + ")");
                double ageFee = vehiclePrice * taxRate / 1000;
                ageFee = roundToNearestDollar(ageFee);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, (ageFee.ToString() ?? ""));
                response.set(HandCalcKeys.OLD_VEHICLE_PRORATION_FACTOR, (getProrationFactor(vehicle.getMonths()).ToString() ?? ""));
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, ageFee + "*" + getProrationFactor(vehicle.getMonths()));
                ageFee = ageFee * getProrationFactor(vehicle.getMonths());
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, (ageFee.ToString() ?? ""));
                logger.Debug("ageFee = " + ageFee);
                //added for 1st jan 2016 merge
                if (ageFee < 16)
                {
                    ageFee = 16;
                }
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA_MLG_PER, ageFee +
                    "*(" + percentTravelOldN + "/" + 100 + ")");
                ageFee = ageFee * percentTravelOldN / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, (ageFee.ToString() ?? ""));
                ageFee = roundFee(ageFee);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, (ageFee.ToString() ?? ""));
                //************age fee computation complete*/
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FINAL, (ageFee.ToString() ?? ""));

                // Summed only inside the months check; CREDIT_FEE_COMPUTE is written only on this
                // path.
                oldFees = weightFee + ageFee;
                logger.Debug("New Fees = (" + weightFee + "+" + ageFee + ")=" + oldFees);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + ageFee + ")");
            }
            // Written on both paths, holding 0 when the computation was skipped.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees.ToString() ?? ""));
            logger.Debug("oldFees = " + oldFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Splits vehicles into three fee types by maximum gross weight and, for the heaviest, by
        /// price against the table price; the result selects the tax-rate table in both fee
        /// methods.
        /// </summary>
        public virtual string getFeeTypeCompareFactoryPrice(int maxGrossWeight, double factoryPrice, double nevadaPrice)
        {
            // Under 10000 the fee type is DR whatever the price.
            if (maxGrossWeight < 10000)
            {
                return FeeTypes.DR;
            }
            else if (!(maxGrossWeight <= 9999 || maxGrossWeight >= 26001) ||
                    (maxGrossWeight >= 26001 && factoryPrice > nevadaPrice))
            {
                return FeeTypes.UR;
            }
            else
            {
                // The remaining case is 26001 and up with a price at or below the table price;
                // since both callers first raise such prices to the table price, a 30000 vehicle
                // priced 40000 against 55000 reaches here as 55000 and gets TR.
                return FeeTypes.TR;
            }
        }

    }
}
