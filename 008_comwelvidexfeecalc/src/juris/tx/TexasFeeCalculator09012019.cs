/*
 * Replaces both fee calculations inherited through TexasFeeCalculator01012000 with a different tax
 * rule, keeping the same hand-calc keys and formula. BS vehicles are taxed only above 4000 maximum
 * gross weight, whatever their fuel. LIGHT_TRUCK vehicles are taxed only when diesel. The tax
 * lookup caps the month count at 12, while the weight-fee lookup still uses the vehicle's own
 * count. getFeeType, getVehicleType, roundFee and the policy flags are inherited unchanged.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.tx
{
    public class TexasFeeCalculator09012019 : TexasFeeCalculator01012000
    {
        /// <summary>
        /// Its own logger, so entries from these two overrides are attributed to this type rather
        /// than to TexasFeeCalculator.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(TexasFeeCalculator09012019));

        /// <summary>
        /// Follows the inherited new-fee steps; only the tax condition and the tax lookup's month
        /// argument differ.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet,
            Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle,
            VehicleFeeResponse response)
        {
            string debugSuffix = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugSuffix);

            logger.Debug("Query = " + query + debugSuffix);
            logger.Debug("FleetBase = " + fleet + debugSuffix);
            logger.Debug("Jurisdiction = " + jurisdiction + debugSuffix);
            logger.Debug("WeightGroup = " + weightGroup + debugSuffix);
            logger.Debug("VehicleBase = " + vehicle + debugSuffix);

            double? percentTravelNew = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravelNew.ToString() ?? "");
            // Rounding happens after the raw percentage is stored, so NEW_VEHICLE_PERCENT_TRAVEL
            // keeps the unrounded input.
            percentTravelNew = roundPercentageTravel((double)percentTravelNew);
            logger.Debug("After rounding Mileage Percentage = " + percentTravelNew);

            double? @base = 0.0;
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugSuffix);

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle, false) + 0 +
                CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight +
                vehicle.getMonths() + true);
            // The weight-fee lookup passes the month count uncapped. An 18-month vehicle is looked
            // up here with 18.
            @base = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false),
                getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, @base.ToString() ?? "");

            double? tax = 0.0;
            // A BS vehicle at 4000 gets no tax and one at 4001 does, even when it is not diesel. A
            // diesel BS at 3000 is not taxed, although the base class would tax it. A non-diesel
            // LIGHT_TRUCK is never taxed.
            if ((VehicleTypes.BS.Equals(vehicle.getVehicleType()) && maximumGrossWeight > 4000) ||
                (VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()) && vehicle.getFuelType().Equals(FuelTypes.DIESEL)))
            {
                // The key records the capped month count so it matches the tax lookup below. For
                // 18 months the key and the lookup both use 12, and for 7 months both use 7.
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                    jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle, true) + 0 +
                    CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                    maximumGrossWeight + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);
                tax = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true),
                    getVehicleType(vehicle, true), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA,
                    tax + "/" + 100000 + "*" +
                    @base);
                // The same conversion as the base class: a rate of 2000 on a weight fee of 500
                // gives 10.
                tax = tax / 100000 * @base;
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, tax.ToString() ?? "");
            }

            response.set(HandCalcKeys.NEW_FEE_COMPUTE,
                "(" + @base + "+(" + tax + "))*(" + percentTravelNew + "/" + 100 + ")");

            // For example, a weight fee of 500, a tax of 10 and a rounded percentage of 40 give
            // (10+500)*40/100 = 204, stored unrounded.
            double? newFees = (tax + @base) * percentTravelNew / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");

            logger.Debug("newFees = " + newFees + debugSuffix);
            logger.Debug("VehicleFeeResponse = " + response + debugSuffix);

            logger.Debug("EXIT" + debugSuffix);
        }

        /// <summary>
        /// Follows the inherited credit steps, with the same tax rule and month cap as getNewFees
        /// above.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugSuffix = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugSuffix);

            logger.Debug("Query = " + query + debugSuffix);
            logger.Debug("FleetBase = " + fleet + debugSuffix);
            logger.Debug("Jurisdiction = " + jurisdiction + debugSuffix);
            logger.Debug("WeightGroup = " + weightGroup + debugSuffix);
            logger.Debug("VehicleBase = " + vehicle + debugSuffix);


            double? oldFees = 0.0;
            // As in the base class, zero or negative months skip every lookup and leave a credit
            // of 0.
            if (vehicle.getMonths() > 0)
            {
                double? percentTravelOld = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravelOld.ToString() ?? "");
                percentTravelOld = roundPercentageTravel((double)percentTravelOld);
                logger.Debug("After rounding Mileage Percentage = " + percentTravelOld);

                double? @base = 0.0;
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugSuffix);

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle, false) + 0 +
                    CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight +
                    vehicle.getMonths() + true);
                // Uncapped months again, matching the new-fee weight lookup.
                @base = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false),
                    getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, @base.ToString() ?? "");

                double? tax = 0.0;
                // The same weight-or-diesel rule as getNewFees, so a vehicle is taxed the same way
                // in its new fee and in its credit.
                if ((VehicleTypes.BS.Equals(vehicle.getVehicleType()) && maximumGrossWeight > 4000) ||
                    (VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()) && vehicle.getFuelType().Equals(FuelTypes.DIESEL)))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle, true) +
                        0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        maximumGrossWeight + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);
                    // The tax lookup uses at most 12 months, matching the key recorded just above.
                    tax = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true),
                        getVehicleType(vehicle, true), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA,
                        tax + "/" + 100000 +
                        "*" +
                        @base);
                    tax = tax / 100000 * @base;
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, tax.ToString() ?? "");
                }

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,
                    "(" + @base + "+(" + tax + "))*(" + percentTravelOld + "/" + 100 + ")");

                // The old percentage scales the sum of weight fee and tax. A weight fee of 500, a
                // tax of 10 and a percentage of 25 give 127.5.
                oldFees = (tax + @base) * percentTravelOld / 100;
            }

            // Written whether or not the month guard ran, so CREDIT_FEE_BEFORE_ROUND is always
            // set.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");

            logger.Debug("oldFees = " + oldFees + debugSuffix);
            logger.Debug("VehicleFeeResponse = " + response + debugSuffix);

            logger.Debug("EXIT" + debugSuffix);
        }
    }
}
