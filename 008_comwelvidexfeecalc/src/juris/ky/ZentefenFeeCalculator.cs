/*
 * Computes a vehicle's new fee and its credit fee by looking up a rate and prorating it by percent
 * of travel. getNewFees and getCreditFees take the same path: record the raw percent, round it,
 * pick the lookup size, record a lookup key, call getFeeRate, then multiply the rate by the
 * rounded percent over 100. The lookup size is the seat count when the vehicle type equals
 * VehicleTypes.BS and the maximum gross weight otherwise. Each intermediate value is written into
 * the response as a string under a HandCalcKeys entry, so the response carries a hand-check trail
 * next to the unrounded result.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ky {

    public abstract class ZentefenFeeCalculator : VehicleFeeCalculator {

        /// <summary>
        /// Private, so subclasses that want to log must declare their own logger.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ZentefenFeeCalculator));

        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response) {
        }

        /// <summary>
        /// Rounds to two decimal places through decimal with halves going away from zero, so 2.345
        /// becomes 2.35 and -2.345 becomes -2.35. The cast to decimal throws OverflowException for
        /// NaN, infinity or magnitudes beyond decimal's range.
        /// </summary>
        public override double roundFee(double r) {

            int SCALE = 2;
            decimal d = decimal.Round((decimal)r, SCALE, MidpointRounding.AwayFromZero);
            return ((double)d);
        }

        /// <summary>
        /// Returns FeeTypes.BF only when the vehicle type equals VehicleTypes.BS, and FeeTypes.CF
        /// for every other type; this value is both part of the recorded key and the fee-type
        /// argument of each rate lookup.
        /// </summary>
        public string getFeeType(VehicleBase vehicle) {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                return FeeTypes.BF;
            }
            else{
                return FeeTypes.CF;
            }
        }

        /// <summary>
        /// Ignores the vehicle and always returns VehicleTypes.AA, so every lookup here uses the
        /// same vehicle-type code whatever the vehicle's own type is.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle) {
            return VehicleTypes.AA;
        }

        /// <summary>
        /// This flag and the two below return false unconditionally, so code that consults them
        /// gets no credit on delete, no fleet-to-fleet transfer and no base-jurisdiction credit on
        /// transfer from this calculator.
        /// </summary>
        public override bool isCreditAllowedOnDelete() 
        {
            return false;
        }

        public override bool isFleetToFleetTransferAllowed() {
            return false;
        }

        public override bool isBaseJurisAllowsCreditOnFleetTransfer() {
            return false;
        }

        /// <summary>
        /// Fills the NEW_ keys, NEW_FEE_COMPUTE and NEW_FEE_BEFORE_ROUND in the response and
        /// returns nothing; the fee is left unrounded because roundFee is not called here.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
                WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
            String vehicleKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + vehicleKey);
            logger.Debug("Query = " + query + vehicleKey);
            logger.Debug("FleetBase = " + fleet + vehicleKey);
            logger.Debug("Jurisdiction = " + jurisdiction + vehicleKey);
            logger.Debug("WeightGroup = " + weightGroup + vehicleKey);
            logger.Debug("VehicleBase = " + vehicle + vehicleKey);
            double mileagePercentageTravel = jurisdiction.getPercentTravelNew();
            // The percent is recorded before rounding, so the response shows the raw input here
            // and the rounded value inside the NEW_FEE_COMPUTE formula.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentageTravel);
            mileagePercentageTravel = roundPercentageTravel(mileagePercentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentageTravel);

            double feeRate = 0;

            // Any type other than VehicleTypes.BS is rated by weight; the else branch rates by
            // seat count instead.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) {

                // The weight comes from the weight-group table for this vehicle's group number in
                // this jurisdiction, not from the vehicle itself.
                int maximumGrossWeight = weightGroup.getWeight(vehicle
                        .getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, ""
                        + maximumGrossWeight);

                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight +
                        vehicleKey);

                // The key joins the getFeeRate arguments in the same order as the lookup below,
                // with 0 rendered as "0" and the trailing bool as "True". If the lookup arguments
                // change, this key must change with them, or the hand-check trail stops matching
                // the rate.
                response.set(
                        HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        (jurisdiction.getJurisdiction() + getFeeType(vehicle)
                                + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                                + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + ""
                                + maximumGrossWeight + vehicle.getMonths() + true).ToString());

                // The two 0 arguments, CarrierTypes.ALL and CommadityClasses.A are fixed, so only
                // the jurisdiction, fee type, date, weight and months vary between lookups.
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                        getVehicleType(vehicle), 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        maximumGrossWeight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);

                logger.Debug("feeRate = " + feeRate + vehicleKey);
                // Stores the formula as text using the rounded percent, for example
                // "500*(40/100)".
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentageTravel + "/"
                    + 100 + ")");
                // With a rate of 500 and a rounded percent of 40, this gives 500 * 40 / 100 = 200.
                double newFees = (feeRate * mileagePercentageTravel / 100);

                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);

                logger.Debug("newFees = " + newFees + vehicleKey);
                logger.Debug("VehicleFeeResponse = " + response + vehicleKey);


                logger.Debug("EXIT" + vehicleKey);


            } else {

                // The seat count takes the same size slot in getFeeRate that the weight takes in
                // the other branch.
                int numberOfSeats = vehicle.getSeats();
                logger.Debug("numberOfSeats = " + numberOfSeats);

                // Same key layout as the weight branch, but with the seat count in place of the
                // weight and stored under the seat-fee key.
                response.set(
                        HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY,
                        (jurisdiction.getJurisdiction() + getFeeType(vehicle)
                                + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                                + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + ""
                                + numberOfSeats + vehicle.getMonths() + true).ToString());

                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                        getVehicleType(vehicle), 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        numberOfSeats, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, "" + feeRate);

                logger.Debug("feeRate = " + feeRate + vehicleKey);
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentageTravel + "/"
                    + 100 + ")");
                // With a rate of 120 and a percent of 25, this gives 120 * 25 / 100 = 30.
                double newFees = (feeRate * mileagePercentageTravel / 100);

                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);

                logger.Debug("newFees = " + newFees + vehicleKey);
                logger.Debug("VehicleFeeResponse = " + response + vehicleKey);
                logger.Debug("EXIT" + vehicleKey);
            }
        }

        /// <summary>
        /// Mirrors getNewFees, with identical rate lookup arguments; only the source of the percent
        /// (getPercentTravelOld) and the OLD_ and CREDIT_ response keys differ.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet,
                Jurisdiction jurisdiction, WeightGroupBase weightGroup,
                VehicleBase vehicle, VehicleFeeResponse response) {
            String vehicleKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + vehicleKey);
            logger.Debug("Query = " + query + vehicleKey);
            logger.Debug("FleetBase = " + fleet + vehicleKey);
            logger.Debug("Jurisdiction = " + jurisdiction + vehicleKey);
            logger.Debug("WeightGroup = " + weightGroup + vehicleKey);
            logger.Debug("VehicleBase = " + vehicle + vehicleKey);

            double mileagePercentageTravel = jurisdiction.getPercentTravelOld();

            // Records the raw old percent before rounding, as the new path does.
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, ""
                    + mileagePercentageTravel);

            mileagePercentageTravel = this
                    .roundPercentageTravel(mileagePercentageTravel);
            logger.Debug("After rounding Mileage Percentage = "
                    + mileagePercentageTravel);
            double feeRate = 0;
            // Same split as getNewFees: the weight applies unless the type equals VehicleTypes.BS.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) {

                int maximumGrossWeight = weightGroup.getWeight(vehicle
                        .getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, ""
                        + maximumGrossWeight);

                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight +
                        vehicleKey);
                // The key must stay in step with the getFeeRate call below it.
                response.set(
                        HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        (jurisdiction.getJurisdiction() + getFeeType(vehicle)
                                + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                                + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + ""
                                + maximumGrossWeight + vehicle.getMonths() + true).ToString());
                feeRate = this.getFeeRate(
                        jurisdiction.getJurisdiction(), this
                                .getFeeType(vehicle), this
                                .getVehicleType(vehicle), 0,
                        CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle
                                .getFeeComputationDate(),
                        maximumGrossWeight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);

                logger.Debug("feeRate = " + feeRate + vehicleKey);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*("
                        + mileagePercentageTravel + "/" + 100 + ")");

                // With a rate of 500 and an old percent of 60, the credit before rounding is 500 *
                // 60 / 100 = 300.
                double oldFees = (feeRate * mileagePercentageTravel / 100);

                response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);

                logger.Debug("oldFees = " + oldFees + vehicleKey);
                logger.Debug("VehicleFeeResponse = " + response + vehicleKey);


                logger.Debug("EXIT" + vehicleKey);
            } else {

                // Seat-based credit, with the seat count in the size slot of the lookup.
                int numberOfSeats = vehicle.getSeats();
                logger.Debug("numberOfSeats = " + numberOfSeats);

                response.set(
                        HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY,
                        (jurisdiction.getJurisdiction() + getFeeType(vehicle)
                                + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                                + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + ""
                                + numberOfSeats + vehicle.getMonths() + true).ToString());
                feeRate = this.getFeeRate(
                        jurisdiction.getJurisdiction(), this
                                .getFeeType(vehicle), this
                                .getVehicleType(vehicle), 0,
                        CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle
                                .getFeeComputationDate(),
                        numberOfSeats, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, "" + feeRate);
                logger.Debug("feeRate = " + feeRate + vehicleKey);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + mileagePercentageTravel + "/"
                    + 100 + ")");
                // The result is unrounded and is stored as CREDIT_FEE_BEFORE_ROUND.
                double oldFees = (feeRate * mileagePercentageTravel / 100);

                response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);

                logger.Debug("oldFees = " + oldFees +vehicleKey);
                logger.Debug("VehicleFeeResponse = " + response + vehicleKey);
                logger.Debug("EXIT" + vehicleKey);
            }
        }
    }

}
