/*
 * Computes a vehicle's new-registration fee and its credit fee for one jurisdiction, writing every
 * intermediate value and formula into the supplied VehicleFeeResponse instead of returning a
 * result. Both overrides follow the same path. They look up the maximum gross weight, take the
 * factory price (converted by the query's exchange rate for a MANITOBA base when configured) and
 * raise it to a table floor. The weight fee is a rate lookup scaled by the percent of travel. The
 * age fee is the price times a per-thousand tax rate, prorated by months, held to at least 16 and
 * scaled by the percent of travel. Helpers such as getFeeRate, roundFee and getProrationFactor are
 * called unqualified and so come from the base class chain.
 */
using System.Diagnostics;

using com.welvidex.feecalc.dao;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

using Serilog;

namespace com.welvidex.feecalc.juris.nv
{
	/// <summary>
	/// Replaces only the new-fee and credit-fee computations; every other behavior comes from
	/// NevedaFeeCalculator02182021.
	/// </summary>
	public class NevedaFeeCalculator01252024 : NevedaFeeCalculator02182021
    {
        /// <summary>
        /// One static logger serves both methods; the debug lines trace entry, inputs, each
        /// intermediate value and exit.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NevedaFeeCalculator01252024));

        /// <summary>
        /// The result is NEW_FEE_BEFORE_ROUND, the sum of the weight fee and the age fee, each
        /// already passed through roundFee.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The suffix ties the entry log lines to this vehicle and jurisdiction when many
            // vehicles are processed together.
            string suffix = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + suffix);
            logger.Debug("FleetBase = " + fleet + suffix);
            logger.Debug("Jurisdiction = " + jurisdiction + suffix);
            logger.Debug("WeightGroup = " + weightGroup + suffix);
            logger.Debug("VehicleBase = " + vehicle + suffix);

            // This weight is the lookup value for the weight-fee table, goes into the tax-rate fee
            // type choice, and decides whether the factory-price floor applies.
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
            // The axle count is capped before the price lookup, so a 5-axle vehicle is looked up
            // as 3.
            int axels = vehicle.getAxels();
            if (axels > 3)
            {
                axels = 3;
            }
            // The table price keyed by vehicle type, model year and capped axles serves as a floor
            // for the factory price below.
            double nvFacPrice = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), axels);
            double vehiclePrice = 0;
            vehiclePrice = vehicle.getFactoryPrice();
            // The exchange rate is applied only when this flag is false and the base jurisdiction
            // matches MANITOBA ignoring case; for example, a price of 100000 at rate 0.75 becomes
            // 75000.
            bool inCanadaProcessing = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 0.0;
            if (!inCanadaProcessing && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), new string[] { Jurisdictions.MANITOBA }))
            {
                exchangeRate = query.getExchangeRate();
                logger.Debug("exchangeRate = " + exchangeRate);
                vehiclePrice *= exchangeRate;
            }

            // The floor is checked after conversion and only at 26001 or more; a price of 40000
            // against a table price of 55000 becomes 55000 at 26001, but stays 40000 at 26000.
            if (vehiclePrice <= nvFacPrice && weight >= 26001)
            {
                vehiclePrice = nvFacPrice;
            }

            // GrossWeight
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + weight);
            logger.Debug("MaximumGrossWeight = " + weight);

            // The years in service as of the fee computation date become the lookup value for the
            // tax-rate table below.
            int newYearsInService = getYearsInService(vehicle,
                                        vehicle.getFeeComputationDateAsDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE,
                        "" + newYearsInService);
            logger.Debug("YearsInService :: " + newYearsInService);

            // The value is a percentage; it is divided by 100 when it scales the weight fee and
            // the age fee.
            double newMileagePercentage = jurisdiction.getPercentTravelNew();

            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL,
                         "" + newMileagePercentage);
            logger.Debug(
                    "After rounding Mileage Percentage = " + newMileagePercentage);

            // The recorded key concatenates the same arguments passed to getFeeRate below, so both
            // must be changed together.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA
                            + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + weight
                            + vehicle.getMonths() + true);

            // The rate is looked up by the weight and the registration months.
            double weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                    FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight,
                    vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE,
                    "" + weightFee);

            // added for Control Output to File
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, weightFee + "*(" + newMileagePercentage + "/"
                            + 100 + ")");

            // For example, a rate of 1200 at 60 percent gives 1200 * 60 / 100 = 720; the unrounded
            // and rounded values are recorded separately.
            weightFee = weightFee * newMileagePercentage / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);

            weightFee = roundFee(weightFee);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND,
                    "" + weightFee);
            logger.Debug("weightFee = " + weightFee);

            double taxRate = 0;

            // The recorded key mirrors the getFeeRate arguments below.
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                    jurisdiction.getJurisdiction()
                        + getFeeTypeCompareFactoryPrice(weight,vehiclePrice, nvFacPrice) + getTaxFeeVehicleType(weight,getFeeTypeCompareFactoryPrice(weight,vehiclePrice, nvFacPrice))
                        + 0 + CarrierTypes.ALL
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        + newYearsInService + 12 + false);


            // The fee type comes from comparing weight, price and table price, and the vehicle
            // type is derived from that fee type; the lookup value is the years in service, with
            // 12 months.
            taxRate = getFeeRate(jurisdiction.getJurisdiction(),getFeeTypeCompareFactoryPrice(weight,vehiclePrice, nvFacPrice),
            getTaxFeeVehicleType(weight,getFeeTypeCompareFactoryPrice(weight,vehiclePrice, nvFacPrice)), 0, CarrierTypes.ALL,
        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), newYearsInService,
        12, false);
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxRate);
            logger.Debug("taxRate = " + taxRate);

            response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE,
                    "" + vehiclePrice);
            logger.Debug("vehiclePrice = " + vehiclePrice);

            // added for Control Output to File
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA,
                    "roundToNearestDollar(" + vehiclePrice + "*" + (taxRate / 1000) + ")");

            // The tax rate is per thousand of price: 55000 at a rate of 20 gives 1100 before
            // rounding to the nearest dollar.
            double ageFee = vehiclePrice * taxRate / 1000;
            ageFee = roundToNearestDollar(ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, "" + ageFee);

            // added for Control Output to File
            response.set(HandCalcKeys.NEW_VEHICLE_PRORATION_FACTOR,
                    "" + getProrationFactor(vehicle.getMonths()));
            // This overwrites the formula set just above, so the response keeps the proration
            // formula.
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA,
                    ageFee + "*" + getProrationFactor(vehicle.getMonths()));


            // If getProrationFactor returned 0.5, an age fee of 1100 becomes roundFee(550).
            ageFee = roundFee(ageFee * getProrationFactor(vehicle.getMonths()));
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, "" + ageFee);
            logger.Debug("ageFee = " + ageFee);
            // The minimum of 16 is applied before the mileage scaling, so the final age fee can be
            // lower, for example 16 * 50 / 100 = 8.
            if (ageFee < 16)
            {
                ageFee = 16;
            }

            // added for Control Output to File
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA_MLG_PER,
                    ageFee + "*(" + newMileagePercentage + "/" + 100
                            + ")");

            // NEW_VEHICLE_AGE_FEE ends up holding this scaled, unrounded value, replacing the
            // earlier entries under the same key.
            ageFee = ageFee * newMileagePercentage / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, "" + ageFee);

            ageFee = roundFee(ageFee);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND,
                    "" + ageFee);
            // The final age fee is the same value as the after-round entry.
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FINAL, "" + ageFee);

            // The two parts are added without further rounding and recorded under
            // NEW_FEE_BEFORE_ROUND.
            double newFees = weightFee + ageFee;

            logger.Debug("New Fees = (" + weightFee + "+" + ageFee
                    + ")=" + newFees);

            response.set(HandCalcKeys.NEW_FEE_COMPUTE,
                    "(" + weightFee + "+" + ageFee + ")");
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            
            logger.Debug("newFees = " + newFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Mirrors getNewFees with OLD_ keys and the old percent of travel; the result goes to
        /// CREDIT_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string suffix = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + suffix);
            logger.Debug("FleetBase = " + fleet + suffix);
            logger.Debug("Jurisdiction = " + jurisdiction + suffix);
            logger.Debug("WeightGroup = " + weightGroup + suffix);
            logger.Debug("VehicleBase = " + vehicle + suffix);

            // This stays 0 when months is zero or negative, in which case no OLD_ keys are
            // written.
            double oldFees = 0;

            if (vehicle.getMonths() > 0)
            {
                // GrossWeight
                int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,
                        "" + weight);
                logger.Debug("MaximumGrossWeight = " + weight);

                FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                int axels = vehicle.getAxels();
                if (axels > 3)
                {
                    axels = 3;
                }
                double coFacPrice = feeDriver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), axels);
                // As in getNewFees, this table price is the floor for the factory price.
                double nvFacPrice = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), axels);

                double vehiclePrice = 0;
                vehiclePrice = vehicle.getFactoryPrice();
                bool inCanadaProcessing = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0.0;
                // The same configuration flag and MANITOBA test as in getNewFees decide the
                // currency conversion.
                if (!inCanadaProcessing && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), new string[] { Jurisdictions.MANITOBA }))
                {
                    exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);
                    vehiclePrice *= exchangeRate;
                }
                // The floor rule matches getNewFees: at 26001 or more, a price at or below the
                // table price is replaced by it.
                if (vehiclePrice <= nvFacPrice && weight >= 26001)
                {
                    vehiclePrice = nvFacPrice;
                }

                // The same fee computation date is used as for new fees, so for the same vehicle
                // this matches newYearsInService.
                int oldYearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE,
                        "" + oldYearsInService);
                logger.Debug("YearsInService :: " + oldYearsInService);

                // The old percent of travel is the main input that separates the credit from the
                // new fee; it scales both the weight fee and the age fee.
                double oldMileagePercentage = jurisdiction.getPercentTravelOld();

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL,
                             "" + oldMileagePercentage);
                logger.Debug(
                        "After rounding Mileage Percentage = " + oldMileagePercentage);

                // This key must stay in step with the getFeeRate arguments that follow.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA
                                + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                                + vehicle.getFeeComputationDate() + weight
                                + vehicle.getMonths() + true);

                // Same weight-fee lookup as for new fees, keyed by weight and months.
                double weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                        FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight,
                        vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE,
                        "" + weightFee);

                // added for Control Output to File
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightFee + "*(" + oldMileagePercentage + "/"
                                + 100 + ")");

                // The weight fee is scaled by the old percent of travel, for example 1200 * 40 /
                // 100 = 480.
                weightFee = weightFee * oldMileagePercentage / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);

                weightFee = roundFee(weightFee);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND,
                        "" + weightFee);

                logger.Debug("weightFee = " + weightFee);

                double taxRate = 0;

                // The recorded key mirrors the lookup arguments.
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                        jurisdiction.getJurisdiction()
                        + getFeeTypeCompareFactoryPrice(weight,vehiclePrice, nvFacPrice) + getTaxFeeVehicleType(weight,getFeeTypeCompareFactoryPrice(weight,vehiclePrice, nvFacPrice))
                        + 0 + CarrierTypes.ALL
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        + oldYearsInService + 12 + false);

            // Same fee type, vehicle type and years-in-service lookup as the tax rate for new
            // fees.
            taxRate = getFeeRate(jurisdiction.getJurisdiction(),getFeeTypeCompareFactoryPrice(weight,vehiclePrice, nvFacPrice),
            getTaxFeeVehicleType(weight, getFeeTypeCompareFactoryPrice(weight,vehiclePrice, nvFacPrice)), 0, CarrierTypes.ALL,
        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), oldYearsInService,
        12, false);
                response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxRate);
                logger.Debug("taxRate = " + taxRate);

                response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE,
                        "" + vehiclePrice);
                logger.Debug("vehiclePrice = " + vehiclePrice);

                // added for Control Output to File
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA,
                        "roundToNearestDollar(" + vehiclePrice + "*" + (taxRate / 1000) + ")");

                // The tax rate is applied per thousand of the floored, possibly converted, price
                // and rounded to the nearest dollar.
                double ageFee = vehiclePrice * taxRate / 1000;
                ageFee = roundToNearestDollar(ageFee);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, "" + ageFee);

                // added for Control Output to File
                response.set(HandCalcKeys.OLD_VEHICLE_PRORATION_FACTOR,
                        "" + getProrationFactor(vehicle.getMonths()));
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA,
                        ageFee + "*" + getProrationFactor(vehicle.getMonths()));

                // The proration uses the same registration months as the weight-fee lookup.
                ageFee = roundFee(ageFee * getProrationFactor(vehicle.getMonths()));
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, "" + ageFee);
                logger.Debug("ageFee = " + ageFee);
                // As for new fees, the minimum of 16 comes before the mileage scaling.
                if (ageFee < 16)
                {
                    ageFee = 16;
                }

                // added for Control Output to File
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA_MLG_PER,
                        ageFee + "*(" + oldMileagePercentage + "/" + 100
                                + ")");

                // After this line, OLD_VEHICLE_AGE_FEE holds the scaled, unrounded value.
                ageFee = ageFee * oldMileagePercentage / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, "" + ageFee);

                ageFee = roundFee(ageFee);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND,
                        "" + ageFee);

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FINAL, "" + ageFee);

                // The credit is the sum of the rounded weight fee and the rounded age fee.
                oldFees = weightFee + ageFee;

                logger.Debug("New Fees = (" + weightFee + "+" + ageFee
                        + ")=" + oldFees);

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,
                        "(" + weightFee + "+" + ageFee + ")");
            }

            // Written outside the months check, so CREDIT_FEE_BEFORE_ROUND is always set, as 0
            // when nothing was computed.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
    
            logger.Debug("oldFees = " + oldFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

    }
}
