/*
 * Computes a per-jurisdiction vehicle fee by looking up a rate through getFeeRate and prorating it
 * by the jurisdiction's travel percentage, writing every intermediate value into the
 * VehicleFeeResponse as hand-calculation entries. getNewFees uses the new travel percentage and
 * getCreditFees the old one. Both choose the size argument from the vehicle type: registered
 * weight from the weight group for most vehicles, seat count for VehicleTypes.BS. Both fill the
 * other lookup arguments from getFeeType, getVehicleType and getCareerType. The prorated fee is
 * left unrounded, roundFee supplies two-decimal away-from-zero rounding, and three overrides fix
 * the credit and transfer policy.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.md
{
    /// <summary>
    /// Abstract, so it is used through subclasses such as GarvivikFeeCalculator01012000, which
    /// makes it concrete without changes.
    /// </summary>
    public abstract class GarvivikFeeCalculator : VehicleFeeCalculator
    {
        /// <summary>
        /// Private and static, so only methods declared in this class log through it, under this
        /// type's name; a subclass that overrides them needs its own logger.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(GarvivikFeeCalculator));
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }
        /// <summary>
        /// Supplies the fee-type argument for getFeeRate. VehicleTypes.BS gives FeeTypes.BF,
        /// LIGHT_TRUCK gives FeeTypes.GF, and any other value gives FeeTypes.CF; a null type also
        /// gives CF, because string Equals returns false for null. The comparison is ordinal and
        /// case-sensitive, so a differently cased type falls to CF.
        /// </summary>
        public string getFeeType(VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return FeeTypes.BF;
            }
            else if (VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()))
            {
                return FeeTypes.GF;
            }
            else
            {
                return FeeTypes.CF;
            }
        }
        /// <summary>
        /// Tests the same two values in the same order as getFeeType, so the two stay paired: BS
        /// and LIGHT_TRUCK pass through, and every other type, null included, collapses to
        /// VehicleTypes.TT, so all such types get the same lookup argument.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return VehicleTypes.BS;
            }
            else if (VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()))
            {
                return VehicleTypes.LIGHT_TRUCK;
            }
            else
            {
                return VehicleTypes.TT;
            }
        }

        /// <summary>
        /// Returns CarrierTypes.ALL for every vehicle, so the carrier argument to getFeeRate never
        /// varies.
        /// </summary>
        public string getCareerType(VehicleBase vehicle)
        {
            return CarrierTypes.ALL;
        }
        /// <summary>
        /// These three policy overrides are constants: no credit when a vehicle is deleted, while
        /// fleet-to-fleet transfers and base-jurisdiction credit on transfer are both allowed.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            return false;
        }
        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return true;
        }
        /// <summary>
        /// Returns nothing; the result exists only as entries in response: raw travel percentage,
        /// size used (weight or seats), lookup key, rate, formula text and unrounded fee. Example:
        /// rate 120 with rounded percentage 37.5 gives 120 * 37.5 / 100 = 45.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double feeRate;
            double newPercentageTravel = jurisdiction.getPercentTravelNew();
            // The percentage is recorded before roundPercentageTravel, so the response shows the
            // raw value while the fee uses the rounded one.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, newPercentageTravel.ToString() ?? "");
            newPercentageTravel = roundPercentageTravel(newPercentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + newPercentageTravel.ToString());
            double newFees;
            // Every type except VehicleTypes.BS is sized by registered weight; BS is sized by seat
            // count, which goes into the same getFeeRate slot.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // The weight comes from the weight group for this vehicle's group number in this
                // jurisdiction, not from the vehicle itself.
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);
                // The key joins, with no separators, the same arguments passed to getFeeRate
                // below, in the same order, with true written as "True"; changing one call without
                // the other makes the recorded key disagree with the rate actually used.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle)
                                + 0.ToString() + getCareerType(vehicle)
                                + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
                logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
            }
            else
            {
                int noOfSeats = vehicle.getSeats();
                logger.Debug(" noOfSeats =  " + noOfSeats.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle)
                                + 0.ToString() + getCareerType(vehicle)
                                + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + noOfSeats.ToString() + vehicle.getMonths().ToString() + true.ToString());
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), noOfSeats, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, feeRate.ToString() ?? "");
                logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
            }
            // The formula text is built from the same values as the next line, so the two must
            // change together.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, (feeRate.ToString() + "*(" + newPercentageTravel.ToString() + "/" + 100.ToString() + ")"));
            // feeRate is assigned in both branches, so it is always set here; dividing by 100
            // turns the percentage into a fraction, and the result is not rounded.
            newFees = feeRate * newPercentageTravel / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() ?? ""));
            logger.Debug("newFees = " + newFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
        /// <summary>
        /// Mirrors getNewFees with the old travel percentage and the OLD_ and CREDIT_ keys. When
        /// months are zero or negative no lookup happens: only CREDIT_FEE_BEFORE_ROUND is written,
        /// as "0".
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double feeRate;
            double oldFees = 0;
            // With zero or negative months the old percentage, weight or seats and rate are
            // neither read nor recorded.
            if (vehicle.getMonths() > 0)
            {
                double oldPercentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (oldPercentageTravel.ToString() ?? ""));
                oldPercentageTravel = roundPercentageTravel(oldPercentageTravel);
                logger.Debug("After rounding Mileage Percentage = " + oldPercentageTravel.ToString());
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle)
                                    + 0.ToString() + getCareerType(vehicle)
                                    + CommadityClasses.A + 0.ToString()
                    + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, (feeRate.ToString() ?? ""));
                    logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
                }
                else
                {
                    int noOfSeats = vehicle.getSeats();
                    logger.Debug(" noOfSeats =  " + noOfSeats.ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle)
                                    + 0.ToString() + getCareerType(vehicle)
                                    + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + noOfSeats.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), noOfSeats, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, feeRate.ToString() ?? "");
                    logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
                }
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (feeRate.ToString() + "*(" + oldPercentageTravel.ToString() + "/" + 100.ToString() + ")"));
                oldFees = feeRate * oldPercentageTravel / 100;
            }
            // Written on both paths, so the response always carries a credit value, 0 when the
            // guard skipped the lookup.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, ((oldFees.ToString() ?? "")));
            logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
        /// <summary>
        /// Rounds to two decimals with midpoints away from zero: 2.345 gives 2.35 and -2.345 gives
        /// -2.35. Casting to decimal first limits the value to 15 significant digits, so 2.345 is
        /// rounded as written rather than as its slightly smaller binary value. The cast throws
        /// OverflowException for NaN, infinity or magnitudes beyond decimal's range.
        /// </summary>
        public override double roundFee(double r)
        {
            int digits = 2;
            decimal roundedValue = decimal.Round((decimal)r, digits, MidpointRounding.AwayFromZero);
            return (double)roundedValue;
        }
    }
}
