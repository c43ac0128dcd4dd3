/*
 * Computes Renteno registration fees for one vehicle. getNewFees prices the new registration and
 * getCreditFees prices the credit for the old one. Each looks up the vehicle's registered weight
 * in the weight group, gets one rate through getFeeRate and multiplies it by the rounded travel
 * percent. Both store every intermediate value in the response under HandCalcKeys, including a key
 * string built from the same arguments given to getFeeRate, so the calculation can be shown by
 * hand. Neither applies roundFee to the final amount. The three small selectors supply the fee
 * type, vehicle type and commodity class used in the lookup.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using Query = com.welvidex.feecalc.busobj.Query;

namespace com.welvidex.feecalc.juris.mi
{
    /// <summary>
    /// Renteno fees come from one table lookup by registered weight, scaled by the share of miles,
    /// with no axle, seat or age bands.
    /// </summary>
    public abstract class RentenoFeeCalculator : VehicleFeeCalculator
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RentenoFeeCalculator));
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }

        /// <summary>
        /// Rounds to two decimal places with halves going away from zero, working on a decimal copy
        /// so the rounding is done on the decimal value rather than on the binary double; for
        /// example 2.345 becomes 2.35 and -2.345 becomes -2.35.
        /// </summary>
        public override double roundFee(double r)
        {
            int scale = 2;
            decimal roundedVal = decimal.Round((decimal)r, scale, System.MidpointRounding.AwayFromZero);
            return (double)roundedVal;
        }

        public string getFeeType(VehicleBase vehicle)
        {
            // BS vehicles get fee type BF, and every other vehicle type, including unknown ones,
            // falls to CF; the vehicle type must be non-null because Equals is called on it.
            if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
            {
                return FeeTypes.BF;
            }
            else
            {
                return FeeTypes.CF;
            }
        }

        public string getVehicleType(VehicleBase vehicle)
        {
            // Collapses the vehicle type to two lookup values: BS stays BS and everything else is
            // priced as AA.
            if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
            {
                return VehicleTypes.BS;
            }
            else
            {
                return VehicleTypes.AA;
            }
        }

        public string getCommodityType(FleetBase fleet, VehicleBase vehicle)
        {
            // BS vehicles are always class A whatever the fleet holds; for other vehicles only the
            // fleet's class H is kept, and any other class is treated as A.
            if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
            {
                return CommadityClasses.A;
            }
            else if (fleet.getCommadityClass().Equals(CommadityClasses.H))
            {
                return CommadityClasses.H;
            }
            else
            {
                return CommadityClasses.A;
            }
        }

        public override bool isCreditAllowedOnDelete()
        {
            // Credit on delete is allowed when the base jurisdiction is Renteno, or when stored
            // credit from a foreign jurisdiction is enabled in settings.
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.RENTENO) || Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Both transfer answers are unconditional for Renteno, unlike credit on delete, which
        /// depends on settings.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return true;
        }

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // The weight group maps the vehicle's weight group number to a registered weight for
            // this jurisdiction, and that weight is the only size input to the rate lookup.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
            logger.Debug("MaximumGrossWeight = " + maximumRegisteredWeight + debugKey);
            // The key string joins the same arguments given to getFeeRate on the next line, in the
            // same order, with 0 in the fourth and seventh places, ALL carriers and the trailing
            // flag rendered as True; keep the two in step when changing either.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + getCommodityType(fleet, vehicle) + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + (true));
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, (CarrierTypes.ALL), getCommodityType(fleet, vehicle), 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
            logger.Debug("feeRate = " + feeRate + debugKey);
            // The raw percent is stored before roundPercentageTravel, so the response shows both
            // the entered figure and the rounded one used below.
            double percentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 + ")");
            // Example: a rate of 1200 and a rounded travel of 25 percent give 1200 * 25 / 100 =
            // 300, which is recorded unrounded.
            double newFees = (feeRate * percentTravel / 100);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double oldFees = 0;
            // Credit is only computed when months remain; with zero or negative months every OLD_
            // key is skipped and the credit is recorded as 0.
            if (vehicle.getMonths() > 0)
            {
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
                logger.Debug("MaximumGrossWeight = " + maximumRegisteredWeight + debugKey);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + getCommodityType(fleet, vehicle) + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + (true));
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, (CarrierTypes.ALL), getCommodityType(fleet, vehicle), 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + debugKey);
                // Uses the old travel percent, while the rate lookup is the same as in the new-fee
                // path.
                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
                percentTravel = roundPercentageTravel(percentTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 + ")");
                oldFees = (feeRate * percentTravel / 100);
            }
            // Set on both paths, so the response always carries a credit value, even when no
            // months remain.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }

    /// <summary>
    /// Concrete subclass with no members; every fee rule comes from RentenoFeeCalculator.
    /// </summary>
    public class RentenoFeeCalculator01012000 : RentenoFeeCalculator
    {
    }
}
