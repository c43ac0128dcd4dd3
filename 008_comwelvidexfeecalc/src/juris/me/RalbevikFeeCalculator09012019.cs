/*
 * Calculates Ralbevik new-registration fees and credit fees for one vehicle. Each fee is a
 * registration part plus a tax part based on purchase price. Both parts are scaled by the
 * jurisdiction's rounded travel percentage and, except for the bus registration lookup, prorated
 * by the vehicle's months. getNewFees uses the new travel percentage and getyrs, while
 * getCreditFees uses the old percentage and getOldYrs and yields zero when months is not positive.
 * Both methods return nothing and instead write every lookup key, rate, formula text and rounded
 * value into the response under HandCalcKeys. Both also call getFeeType to choose the registration
 * fee type.
 */
namespace com.welvidex.feecalc.juris.me
{
    using com.welvidex.feecalc.busobj;
    using com.welvidex.feecalc.constants;
    using com.welvidex.feecalc.dto;
    using com.welvidex.feecalc.util;
    using System;

    /// <summary>
    /// Custom calculation for Ralbevik fee calculation.
    /// </summary>
    public class RalbevikFeeCalculator09012019 : RalbevikFeeCalculator10012014
    {
        /// <summary>
        /// One static logger is shared by all instances of this class; each message gets the
        /// per-call debugKey appended so lines from one vehicle and jurisdiction can be grouped.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RalbevikFeeCalculator09012019));

        /*-------------------------------------------------------------------------*
	     * CLASS METHODS
	     *------------------------------------------------------------------------*/
        /// <summary>
        /// Gets the fee for this type of vehicle in this jurisdiction for new
        /// registration.Both the registration and taxes are calculated using the
        /// jurisdiction percent travelled
        /// </summary>
        /// <param name="query">Query instance for extra information that is needed for fee calculations.</param>
        /// <param name="fleet">The vehicle's fleet.</param>
        /// <param name="jurisdiction">Jurisdiction for which the vehicle should be registered.</param>
        /// <param name="weightGroup">The weight group in the jurisdiction for this particular vehicle.</param>
        /// <param name="vehicle">Description of the Vehicle</param>
        /// <param name="response">Response to the fee calculation</param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Built once from the vehicle and jurisdiction and appended to every log line of this
            // call.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // Holds the registration part across both branches, because the total at the end adds
            // it to the tax part.
            double feeRate = 0;
            double percentage = jurisdiction.getPercentTravelNew();
            // The rounded percentage is the one recorded and used in both the registration and the
            // tax formulas, so the two parts always share the same travel share.
            percentage = roundPercentageTravel(percentage);
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL,percentage.ToString() ?? "");
            logger.Debug("After rounding Mileage Percentage = " + percentage.ToString());
            // Non-bus vehicles are priced by maximum registered weight from an annual (12) lookup
            // that is then prorated by months. Buses (BS) use weight 0 and pass the vehicle's
            // months straight into the lookup with the last argument true, so no proration follows
            // in that branch.
            if (!(VehicleTypes.BS.Equals(vehicle.getVehicleType())))
            {
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumRegisteredWeight));
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
                // The recorded key is the concatenation of the same arguments given to the
                // getFeeRate call below; keep the two in step or the hand calculation will show a
                // key that was not used.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,jurisdiction.getJurisdiction() +
                    getFeeType(vehicle) + getVehicleType(vehicle) + 0 +
                    getCareerType(vehicle) + CommadityClasses.A + 0 +
                    vehicle.getFeeComputationDate() + maximumRegisteredWeight +
                    12 + false);
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                    getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight,
                    12, false);
                // Annual rate to months, e.g. a rate of 600 with 7 months gives 600*7/12 = 350.
                feeRate = (feeRate * vehicle.getMonths()) / 12;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE,feeRate.ToString() ?? "");
                // The formula text shows the prorated rate times percentage over 100, matching the
                // next step; with 350 and 40 percent that gives 140 before rounding.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA,feeRate.ToString() + "*(" + percentage.ToString() + "/" + 100 + ")");
                feeRate = (feeRate * percentage) / 100;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE,feeRate.ToString() ?? "");
                // Rounding happens once per component after the travel share is applied, and the
                // final total adds these already rounded values.
                feeRate = roundFee(feeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND,feeRate.ToString() ?? "");
                logger.Debug("feeRate = " + feeRate + debugKey);
            }
            else
            {
                // Key for the bus lookup, built from the same arguments as the getFeeRate call
                // below, including weight 0 and the vehicle's months.
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY,jurisdiction.getJurisdiction() +
                    getFeeType(vehicle) + getVehicleType(vehicle) + 0 +
                    getCareerType(vehicle) + CommadityClasses.A + 0 +
                    vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                    getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0,
                    vehicle.getMonths(), true);
                // Unlike the weight branch, there is no months proration here; the rate from the
                // lookup is used as returned before applying the percentage.
                response.set(HandCalcKeys.NEW_REG_FEE_RATE,feeRate.ToString() ?? "");
                response.set(HandCalcKeys.NEW_REG_FEE_COMPUTE,feeRate.ToString() + "*(" + percentage + "/" + 100 + ")");
                feeRate = (feeRate * percentage) / 100;
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE,feeRate.ToString() ?? "");
                feeRate = roundFee(feeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND,feeRate.ToString() ?? "");
                logger.Debug("feeRate = " + feeRate + debugKey);
            }
            // When this setting is false, the purchase price is replaced by the vehicle's CAD
            // price times the query's exchange rate. When it is true, getPurchasePrice is used
            // unchanged and exchangeRate stays 0 without being read.
            bool calculateInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,
                    "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 0;
            double purchasePrice = vehicle.getPurchasePrice();
            if (!calculateInUSDollar)
            {
                exchangeRate = query.getExchangeRate();
                logger.Debug("exchangeRate = " + exchangeRate);

                purchasePrice = vehicle.getPurchasePriceCad();
                purchasePrice *= exchangeRate;

            }
            logger.Debug("purchasePrice = " + purchasePrice);
            // One is added so the year of purchase counts as year 1, e.g. getyrs returning 0 gives
            // 1; this count fills the weight position of the tax lookup below.
            int yrsSincePurchased = getyrs(vehicle, fleet) + 1;
            logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE,Convert.ToString(purchasePrice));
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE,yrsSincePurchased.ToString() ?? "");
            // Recorded key for the tax lookup; it mirrors the getFeeRate arguments that follow.
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,jurisdiction.getJurisdiction() +
                    FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL +
                    CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                    yrsSincePurchased + 12 + true);
            // The tax rate lookup always uses FeeTypes.TR, VehicleTypes.AA and CarrierTypes.ALL,
            // whatever the vehicle, so only the jurisdiction, date and years in service change the
            // rate.
            double rate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA,
                0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12,
                    true);
            // Prorated by months the same way as the weight fee.
            rate = (rate * vehicle.getMonths()) / 12;
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE,rate.ToString() ?? "");
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA,rate.ToString() + "/" + 1000 + " *" +
                    purchasePrice + "*(" + percentage + "/" + 100 + ")");
            // The rate applies per 1000 of purchase price, e.g. rate 12 over 6 months gives 6,
            // times 50000/1000 gives 300, and at 40 percent gives 120 before rounding.
            rate = (((rate / 1000) * purchasePrice) * percentage) / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE,rate.ToString() ?? "");
            rate = roundFee(rate);
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE_AFTER_ROUND,rate.ToString() ?? "");
            double newFees;
            response.set(HandCalcKeys.NEW_FEE_COMPUTE,"(" + feeRate + "+" + rate + ")");
            // Sum of the two rounded parts; it is stored under NEW_FEE_BEFORE_ROUND and not
            // rounded again here.
            newFees = feeRate + rate;

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND,newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Gets the fee for this type of vehicle in this jurisdiction for credit calculation.
        /// Both the registration and taxes are calculated using the old jurisdiction percentage travelled
        /// </summary>
        /// <param name="query">Query instance for extra information that is needed for fee calculations.</param>
        /// <param name="fleet">The vehicle's fleet.</param>
        /// <param name="jurisdiction">Jurisdiction for which the vehicle should be registered.</param>
        /// <param name="weightGroup">The weight group in the jurisdiction for this particular vehicle.</param>
        /// <param name="vehicle">Description of the Vehicle</param>
        /// <param name="response">Response to the fee calculation.</param>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double feeRate = 0;
            double credit = 0;
            // With zero or negative months every step is skipped, credit stays 0, and only
            // CREDIT_FEE_BEFORE_ROUND is written, so none of the OLD_ keys are set for that
            // vehicle.
            if (vehicle.getMonths() > 0)
            {
                string SupplementType = query.getSupplementType();
                // The credit is based on the previous travel percentage, rounded the same way as
                // in getNewFees.
                double percentage = jurisdiction.getPercentTravelOld();
                percentage = roundPercentageTravel(percentage);
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL,percentage.ToString() ?? "");
                logger.Debug("After rounding Mileage Percentage = " + percentage.ToString());
                // Same bus versus weight split as getNewFees, writing to the OLD_ keys instead of
                // the NEW_ ones.
                if (!(VehicleTypes.BS.Equals(vehicle.getVehicleType())))
                {
                    int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                            jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,Convert.ToString(maximumRegisteredWeight));
                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,jurisdiction.getJurisdiction() +
                        getFeeType(vehicle) + getVehicleType(vehicle) + 0 +
                        getCareerType(vehicle) + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + maximumRegisteredWeight +
                        12 + false);
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                        getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate()
                        , maximumRegisteredWeight, 12, false);
                    // Annual weight fee prorated by months; months is known to be positive inside
                    // this block.
                    feeRate = (feeRate * vehicle.getMonths()) / 12;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE,feeRate.ToString() ?? "");
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA,feeRate.ToString() + "*(" + percentage
                        + "/" + 100 + ")");
                    feeRate = (feeRate * percentage) / 100;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE,feeRate.ToString() ?? "");
                    feeRate = roundFee(feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND,feeRate.ToString() ?? "");
                    logger.Debug("feeRate = " + feeRate + debugKey);
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY,jurisdiction.getJurisdiction() +
                        getFeeType(vehicle) + getVehicleType(vehicle) + 0 +
                        getCareerType(vehicle) + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                        getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0,
                        vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_REG_FEE_RATE,feeRate.ToString() ?? "");
                    response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE,feeRate.ToString() + "*(" + percentage + "/" + 100 + ")");
                    feeRate = (feeRate * percentage) / 100;
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE,feeRate.ToString() ?? "");

                    // Rounded after the percentage is applied, as in the new-fee path.
                    feeRate = roundFee(feeRate);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND,feeRate.ToString() ?? "");
                    logger.Debug("feeRate = " + feeRate + debugKey);
                }
                // Same currency handling as getNewFees: the CAD price converted by the query's
                // exchange rate unless the setting is true.
                bool calculateInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,
                        "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0;
                double purchasePrice = vehicle.getPurchasePrice();

                if (!calculateInUSDollar)
                {
                    exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);

                    purchasePrice = vehicle.getPurchasePriceCad();
                    purchasePrice *= exchangeRate;

                }
                logger.Debug("purchasePrice = " + purchasePrice);
                // Uses getOldYrs rather than getyrs, so years in service may differ from the
                // new-fee calculation; one is added so the purchase year counts as 1.
                int yrsSincePurchased = getOldYrs(vehicle, fleet) + 1;
                logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE,Convert.ToString(purchasePrice));
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE,yrsSincePurchased.ToString() ?? "");
                double rate = 0;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,jurisdiction.getJurisdiction()
                    + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL +
                    CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                    yrsSincePurchased + 12 + true);
                // Same fixed tax lookup as the new-fee path, keyed by years in service.
                rate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA,
                    0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12,
                        true);
                rate = (rate * vehicle.getMonths()) / 12;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE,rate.ToString() ?? "");
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA,rate.ToString() + "/" + 1000 + " *" +
                        purchasePrice + "*(" + percentage + "/" + 100 + ")");
                // Per-1000 tax on purchase price scaled by the old travel percentage, following
                // the same order of steps as getNewFees.
                rate = (((rate / 1000) * purchasePrice) * percentage) / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE,rate.ToString() ?? "");
                rate = roundFee(rate);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE_AFTER_ROUND,rate.ToString() ?? "");
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,"(" + feeRate + "+" + rate + ")");
                // Credit is the sum of the rounded registration and tax parts.
                credit = feeRate + rate;
            }
            // Written on both paths, so the key always exists and holds 0 when months was not
            // positive.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,credit.ToString() ?? "");
            logger.Debug("oldFees = " + credit + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Checks to see if the vehicle type is a bus, if so, return BF (Bus Fee) as the Fee Type.
        /// </summary>
        /// <param name="vehicle">Vehicle description for which to retrieve the fee type.</param>
        /// <returns>Fee Type for this vehicle.</returns>
        public override string getFeeType(VehicleBase vehicle)
        {
            // Every vehicle type other than BS gets CF. The result feeds the fee-type argument of
            // both registration lookups and their recorded keys, but not the tax lookup, which
            // always uses TR.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return FeeTypes.BF;
            }
            else
            {
                return FeeTypes.CF;
            }
        }
    }
}
