/*
 * Computes a vehicle's new fee and its credit fee. Each fee is a weight fee plus an optional tax,
 * scaled by a rounded travel percentage. Each intermediate value is written into the response
 * under its own HandCalcKeys entry, so the response carries a step-by-step record of the
 * calculation. getFeeType and getVehicleType choose the codes passed to the inherited getFeeRate,
 * with a flag selecting the weight-fee or the tax lookup. The weight fee must be found before the
 * tax, because the tax is computed from it. Both fee methods leave their results unrounded;
 * roundFee is a separate two-decimal step.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;


namespace com.welvidex.feecalc.juris.tx
{
    public abstract class TexasFeeCalculator : VehicleFeeCalculator
    {
        /// <summary>
        /// Static and private, so methods defined in this class log under this type even when they
        /// run on a subclass.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(TexasFeeCalculator));

        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }

        public override double roundFee(double r)
        {
            int numDecimalPlaces = 2;

            // Goes through decimal so the rounding works on the value's decimal digits, with
            // halves rounded away from zero: 2.345 becomes 2.35 and -2.345 becomes -2.35. The
            // (decimal) cast throws OverflowException for NaN, infinity or values outside
            // decimal's range.
            return (double)(Decimal.Round((decimal)r,
                numDecimalPlaces,
                MidpointRounding.AwayFromZero));
        }

        /// <summary>
        /// Returns GF for the weight-fee lookup and DR for the tax lookup when the vehicle type is
        /// BS or LIGHT_TRUCK. Every other vehicle type gets CF whatever isTax is.
        /// </summary>
        public string getFeeType(VehicleBase vehicle, bool isTax)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ||
                VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()))
            {
                if (!isTax)
                {
                    return FeeTypes.GF;
                }
                else
                {
                    return FeeTypes.DR;
                }
            }
            else
            {
                return FeeTypes.CF;
            }
        }

        /// <summary>
        /// For BS or LIGHT_TRUCK, the tax lookup keeps the vehicle's own type and the weight-fee
        /// lookup uses AA. Every other vehicle type maps to TT whatever isTax is. Together with
        /// getFeeType this fixes the first two codes of each getFeeRate call.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle, bool isTax)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ||
                VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()))
            {
                if (isTax)
                {
                    if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    {
                        return VehicleTypes.BS;
                    }
                    else
                    {
                        return VehicleTypes.LIGHT_TRUCK;
                    }
                }
                else
                {
                    return VehicleTypes.AA;
                }
            }
            else
            {
                return VehicleTypes.TT;
            }
        }

        /// <summary>
        /// This flag and the two after it return false. TexasFeeCalculator09012019 does not
        /// override any of them.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            return false;
        }

        public override bool isFleetToFleetTransferAllowed()
        {
            return false;
        }

        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }

        /// <summary>
        /// Sets the NEW_* hand-calc entries and NEW_FEE_BEFORE_ROUND on the response and returns
        /// nothing. Unlike getCreditFees, it runs the full calculation whatever the vehicle's month
        /// count is.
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
            // The percentage is recorded before rounding, so this entry can differ from the value
            // used in NEW_FEE_COMPUTE.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravelNew.ToString() ?? "");
            percentTravelNew = roundPercentageTravel((double)percentTravelNew);
            logger.Debug("After rounding Mileage Percentage = " + percentTravelNew);

            double? @base = 0.0;
            // The same weight feeds the lookup key, both getFeeRate calls and the response entry.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugSuffix);

            // Records the weight-fee lookup arguments joined with no separators, in the same order
            // as the getFeeRate call below. The bool appears as "True".
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle, false) + 0 +
                CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight +
                vehicle.getMonths() + true);
            // Weight-fee lookup using the isTax=false codes (GF/AA for BS and LIGHT_TRUCK, CF/TT
            // otherwise), the vehicle's own month count and fixed zero, ALL and A arguments.
            @base = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false),
                getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, @base.ToString() ?? "");

            double? tax = 0.0;
            // Only diesel BS or LIGHT_TRUCK vehicles get a tax. For every other vehicle, tax stays
            // 0 and the formula shows "+(0)".
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ||
                VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()))
            {
                if (vehicle.getFuelType().Equals(FuelTypes.DIESEL))
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle, true) + 0 +
                        CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        maximumGrossWeight + vehicle.getMonths() + true);
                    tax = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true),
                        getVehicleType(vehicle, true), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                    // The formula records the rate as looked up, before it is turned into an
                    // amount on the next line.
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA,
                        tax + "/" + 100000 + "*" +
                        @base);
                    // The looked-up rate is divided by 100000 and multiplied by the weight fee.
                    // For example, a rate of 2000 and a weight fee of 500 give 2000/100000*500 =
                    // 10.
                    tax = tax / 100000 * @base;
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, tax.ToString() ?? "");
                }
            }

            response.set(HandCalcKeys.NEW_FEE_COMPUTE,
                "(" + @base + "+(" + tax + "))*(" + percentTravelNew + "/" + 100 + ")");

            // Continuing the example, a rounded percentage of 40 gives (10+500)*40/100 = 204.
            // Division by 100 happens last, so the percentage scales the sum.
            double? newFees = (tax + @base) * percentTravelNew / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");

            logger.Debug("newFees = " + newFees + debugSuffix);
            logger.Debug("VehicleFeeResponse = " + response + debugSuffix);

            logger.Debug("EXIT" + debugSuffix);
        }

        /// <summary>
        /// Mirrors getNewFees using the old-vehicle percentage and the OLD_* and CREDIT_* keys.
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
            // When the month count is zero or less, no lookups run and no OLD_* entries are
            // written. oldFees stays 0, so CREDIT_FEE_BEFORE_ROUND records a zero credit.
            if (vehicle.getMonths() > 0)
            {
                double? percentTravelOld = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravelOld.ToString() ?? "");
                // The raw value was stored on the line above, so the hand-calc record shows both
                // the unrounded input and, in CREDIT_FEE_COMPUTE, the rounded one.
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
                // The same lookup codes and arguments as the new-fee weight fee, so an unchanged
                // vehicle gets the same weight fee in both methods.
                @base = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false),
                    getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, @base.ToString() ?? "");

                double? tax = 0.0;
                // The same diesel BS or LIGHT_TRUCK rule as getNewFees decides whether the credit
                // includes a tax.
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ||
                    VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()))
                {
                    if (vehicle.getFuelType().Equals(FuelTypes.DIESEL))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                            jurisdiction.getJurisdiction() + getFeeType(vehicle, true) +
                            getVehicleType(vehicle, true) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                            vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() +
                            true);
                        tax = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true),
                            getVehicleType(vehicle, true), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA,
                            tax + "/" + 100000 +
                            "*" +
                            @base);
                        tax = tax / 100000 * @base;
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, tax.ToString() ?? "");
                    }
                }

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,
                    "(" + @base + "+(" + tax + "))*(" + percentTravelOld + "/" + 100 + ")");

                // For example, a weight fee of 500, a tax of 10 and a rounded old percentage of 25
                // give (10+500)*25/100 = 127.5.
                oldFees = (tax + @base) * percentTravelOld / 100;
            }

            // Written on both paths, so the response always has a credit entry, even when the
            // guard above was skipped.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");

            logger.Debug("oldFees = " + oldFees + debugSuffix);
            logger.Debug("VehicleFeeResponse = " + response + debugSuffix);

            logger.Debug("EXIT" + debugSuffix);
        }
    }
}
