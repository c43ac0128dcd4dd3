/*
 * Computes New Jersey's per-vehicle new fee and credit fee from fee-rate lookups and a rounded
 * travel percentage, and writes each input, lookup key and intermediate amount into the response
 * as a hand-calculation trace. getNewFees and getCreditFees follow the same path: the weight comes
 * from the weight group, the percentage from the jurisdiction, and then the fee uses either two
 * weight-based rates (the getFeeType rate plus a DF rate) or, for vehicle type BS, one seat-based
 * rate. The rate sum is scaled by the percentage over Constants.UNIT_100 and stored unrounded;
 * roundFee does two-place rounding separately. NewJerseyFeeCalculator01012000 is the concrete
 * subclass and adds no members.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.nj
{
    public abstract class NewJerseyFeeCalculator : VehicleFeeCalculator
    {
      
        /// <summary>
        /// Static and keyed to this abstract type, so the inherited methods log under this name
        /// even when they run on a subclass.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof (NewJerseyFeeCalculator));

        /// <summary>
        /// Left empty, so the base-jurisdiction fee step adds nothing to the response for this
        /// jurisdiction.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            //Do nothing
        }

        public override double roundFee(double r)
        {
            // Converts through decimal so the rounding works on decimal digits. AwayFromZero
            // rounds halves outward: 2.345 becomes 2.35 and -2.345 becomes -2.35, where banker's
            // rounding would give 2.34. The double-to-decimal cast throws OverflowException for
            // NaN, infinity or values beyond decimal range.
            decimal rounded = decimal.Round((decimal)r, 2, MidpointRounding.AwayFromZero);
            return (double)rounded;
        }

        //ENH4.14
        //================================================
        public string getFeeType(VehicleBase vehicle)
        {
            // Equals is called on the constant, so a null vehicle type compares unequal and yields
            // CF instead of throwing; only type BS gets BF.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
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
            // Ignores the vehicle and always returns AA, so every rate lookup and key in this
            // class uses the same vehicle type.
            return VehicleTypes.AA;
        }

        /// <summary>
        /// This override and the two after it each return false, which turns off credit on delete,
        /// fleet-to-fleet transfer and base-jurisdiction credit on fleet transfer for this
        /// jurisdiction.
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
        //ENH4.14
        //=================================================

        public override void getNewFees(
			Query query,
			FleetBase fleet,
			Jurisdiction jurisdiction,
			WeightGroupBase weightGroup,
			VehicleBase vehicle,
			VehicleFeeResponse response)
        {
            // Appended to every log line so that entries from concurrent or repeated calls can be
            // tied to this vehicle and jurisdiction.
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);

            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // The maximum gross weight from the vehicle's weight group serves both as the
            // rate-lookup value and as the value recorded in the trace.
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
            logger.Debug("MaximumGrossWeight = " + weight + debugKey);

            double mileagePercentage = jurisdiction.getPercentTravelNew();
            // The raw percentage is stored before roundPercentageTravel is applied, so the
            // response holds the input while the formula uses the rounded value.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + ""); 

            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

            // Both start at zero, so in the seat branch the extra stays 0 and the shared formula
            // below reduces to rate times percentage.
            double weightFeeRate = 0;
            double weightFeeExtra = 0;
            // Non-BS vehicles are priced by weight; getFeeType returns CF for every non-BS type,
            // so this branch always looks up CF and then DF.
            if (
                    //VQC NL 5.1.17 START
                    !VehicleTypes.BS.Equals(vehicle.getVehicleType())
            )
            //VQC NL 5.1.17 END
            {
                // The key is the getFeeRate arguments concatenated in the same order with no
                // separators, which records which rate row was requested; the bool renders as
                // "True".
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction()
                        + getFeeType(vehicle)
                        + getVehicleType(vehicle)
                        + 0
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + weight
                        + vehicle.getMonths()
                        + true);

                // Base CF rate at the maximum gross weight; the DF lookup below differs only in
                // fee type.
                weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(vehicle),
                        getVehicleType(vehicle),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        weight,
                        vehicle.getMonths(),
                        true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFeeRate + "");
                    logger.Debug("weightFeeRate = " + weightFeeRate + debugKey);

                    // Written under the same key and amount slots as the CF entries above, so the
                    // response keeps only the DF key and DF amount. The CF rate survives only in
                    // the log and inside the NEW_FEE_COMPUTE text.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction()
                            + FeeTypes.DF
                            + getVehicleType(vehicle)
                            + 0
                            + CarrierTypes.ALL
                            + CommadityClasses.A
                            + 0
                            + vehicle.getFeeComputationDate()
                            + weight
                            + vehicle.getMonths()
                            + true);

                    // The DF amount is added to the CF rate, not substituted for it, in the
                    // formula below.
                    weightFeeExtra = getFeeRate(jurisdiction.getJurisdiction(),
                            FeeTypes.DF,
                            getVehicleType(vehicle),
                            0,
                        CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            weight,
                            vehicle.getMonths(),
                            true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFeeExtra + "");
                    logger.Debug("weightFeeRateExtra = " + weightFeeExtra + debugKey);
            }
            else
            {
                // BS vehicles are priced by seat count, which takes the weight's place in the key
                // and lookup; getFeeType gives BF here.
                int numberOfSeats = vehicle.getSeats();
                logger.Debug("numberOfSeats = " + numberOfSeats);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY,
                        jurisdiction.getJurisdiction()
                        + getFeeType(vehicle)
                        + getVehicleType(vehicle)
                        + 0
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + 0
                        + vehicle.getFeeComputationDate()
                        + numberOfSeats
                        + vehicle.getMonths()
                        + true);

                // Stored in weightFeeRate so that the shared formula below covers both branches
                // without a separate variable.
                weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(vehicle),
                        getVehicleType(vehicle),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        numberOfSeats,
                        vehicle.getMonths(),
                        true);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, weightFeeRate + "");
                logger.Debug("seatFeeRate = " + weightFeeRate + debugKey);
            }

            // The text is built from the same values as newFees. For example, rate 100, extra 20
            // and percentage 50 give "(100+20)*(50/" followed by Constants.UNIT_100 and ")".
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFeeRate + "+" + weightFeeExtra + ")*(" + mileagePercentage + "/" + Constants.UNIT_100 + ")");

            // Evaluated left to right as (rate + extra) * percentage, then divided by
            // Constants.UNIT_100; with the figures above, that is 120 * 50 / Constants.UNIT_100.
            // No rounding happens here.
            double newFees = (weightFeeRate + weightFeeExtra) * mileagePercentage / Constants.UNIT_100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        public override void getCreditFees(
            Query query,
            FleetBase fleet,
            Jurisdiction jurisdiction,
            WeightGroupBase weightGroup,
            VehicleBase vehicle,
            VehicleFeeResponse response)
        {
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);

            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // Stays 0 when the vehicle has no months, and in that case only
            // CREDIT_FEE_BEFORE_ROUND is written.
            double oldFees = 0;
            if (vehicle.getMonths() > 0)
            {

                   // Uses the same weight-group lookup as getNewFees, but records the result under
                   // the OLD_ trace keys.
                   int oldWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                                                         jurisdiction.getJurisdiction());
                   response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, oldWeight.ToString());

                    double oldMileagePercentage = jurisdiction.getPercentTravelNew();
                    response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, oldMileagePercentage + "");
                    oldMileagePercentage = roundPercentageTravel(oldMileagePercentage);
                    logger.Debug("After rounding Mileage Percentage = " + oldMileagePercentage);

                    // Zero defaults serve the same purpose as in getNewFees: the extra stays 0 on
                    // the seat path.
                    double oldWeightFeeRate = 0;
                    double oldWeightFeeExtra = 0;
                    // Same split as getNewFees: weight-based CF plus DF for non-BS vehicles, and
                    // seat-based BF for type BS.
                    if (
                                //VQC NL 5.1.17 START
                            !VehicleTypes.BS.Equals(vehicle.getVehicleType())
                )
                //VQC NL 5.1.17 END
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction()
                            + getFeeType(vehicle)
                            + getVehicleType(vehicle)
                            + 0
                            + CarrierTypes.ALL
                            + CommadityClasses.A
                            + 0
                            + vehicle.getFeeComputationDate()
                            + oldWeight
                            + vehicle.getMonths()
                            + true);

                    // Uses the same lookup arguments as the new-fee CF rate, so the two match
                    // whenever the weight group, date and months match.
                    oldWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                            getFeeType(vehicle),
                            getVehicleType(vehicle),
                            0,
                        CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            oldWeight,
                            vehicle.getMonths(),
                            true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldWeightFeeRate + "");
                    logger.Debug("weightFeeRate = " + oldWeightFeeRate + debugKey);

                    // Written under the old-fee keys, so the credit's DF key and amount replace
                    // the old base entries just recorded.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction()
                            + FeeTypes.DF
                            + getVehicleType(vehicle)
                            + 0
                            + CarrierTypes.ALL
                            + CommadityClasses.A
                            + 0
                            + vehicle.getFeeComputationDate()
                            + oldWeight
                            + vehicle.getMonths()
                            + true);

                    oldWeightFeeExtra = getFeeRate(jurisdiction.getJurisdiction(),
                            FeeTypes.DF,
                            getVehicleType(vehicle),
                            0,
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            oldWeight,
                            vehicle.getMonths(),
                            true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldWeightFeeExtra + "");
                    logger.Debug("weightFeeRateExtra = " + oldWeightFeeExtra + debugKey);
                }
                else
                {
                    // The seat path writes OLD_VEHICLE_SEAT_FEE keys, leaving the
                    // OLD_VEHICLE_WEIGHT_FEE entries unset.
                    int numberOfSeats = vehicle.getSeats();
                    logger.Debug("numberOfSeats = " + numberOfSeats);

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY,
                            jurisdiction.getJurisdiction()
                            + getFeeType(vehicle)
                            + getVehicleType(vehicle)
                            + 0
                            + CarrierTypes.ALL
                            + CommadityClasses.A
                            + 0
                            + vehicle.getFeeComputationDate()
                            + numberOfSeats
                            + vehicle.getMonths()
                            + true);

                    oldWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                            getFeeType(vehicle),
                            getVehicleType(vehicle),
                            0,
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            numberOfSeats,
                            vehicle.getMonths(),
                            true);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, oldWeightFeeRate + "");
                    logger.Debug("seatFeeRate = " + oldWeightFeeRate + debugKey);
                }

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + oldWeightFeeRate + "+" + oldWeightFeeExtra + ")*(" + oldMileagePercentage + "/" + Constants.UNIT_100 + ")");
                // Same shape as newFees: (rate + extra) * percentage / Constants.UNIT_100, left
                // unrounded.
                oldFees = (oldWeightFeeRate + oldWeightFeeExtra) * oldMileagePercentage / Constants.UNIT_100;
            }
            // Written on both paths, so the response holds "0" when months is zero or negative.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }

    /// <summary>
    /// Concrete subclass that inherits every rule above without change.
    /// </summary>
    public class NewJerseyFeeCalculator01012000 : NewJerseyFeeCalculator
    {
    }
}
