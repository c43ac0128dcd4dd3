/*
 * Computes a vehicle's registration fee for a new registration and the credit for an old one, and
 * records every intermediate value in the response under HandCalcKeys entries. Both paths look up
 * a rate through getFeeRate, keyed by maximum gross weight or, for VehicleTypes.BS vehicles, by
 * seat count. They then scale that rate by the jurisdiction's rounded percent travel. The credit
 * path yields 0 unless the vehicle has a positive month count. Credits on delete and fleet
 * transfers are all refused, calculateBaseJurisFee does nothing, and roundFee rounds to two
 * decimals with midpoints going away from zero.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.tn {
    public abstract class TennesseeFeeCalculator : VehicleFeeCalculator {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(TennesseeFeeCalculator));
        //************************************************************

        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response) {
        }
        /// <summary>
        /// Converting to decimal before rounding lets a value such as 12.345 round to 12.35 and
        /// -12.345 to -12.35. The explicit double-to-decimal conversion throws OverflowException
        /// for NaN, infinities or values beyond the decimal range.
        /// </summary>
        public override double roundFee(double r) {
            int precision = 2;
            decimal result = decimal.Round((decimal)r, precision, MidpointRounding.AwayFromZero);
            return (double)result;
        }

        /// <summary>
        /// This uses the same VehicleTypes.BS test that chooses the seat branch over the weight
        /// branch in getNewFees and getCreditFees, so the fee type passed to getFeeRate matches the
        /// branch taken.
        /// </summary>
        public string getFeeType(VehicleBase vehicle) {
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                return FeeTypes.BF;
            }
            else {
                return FeeTypes.CF;
            }
        }

        /// <summary>
        /// Returns VehicleTypes.AA whatever the vehicle, so every rate lookup here uses that
        /// vehicle type.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle) {
            return VehicleTypes.AA;
        }

        /// <summary>
        /// These three overrides return false, so no credit is given on delete, fleet-to-fleet
        /// transfers are refused, and the base jurisdiction gives no credit on a fleet transfer.
        /// </summary>
        public override bool isCreditAllowedOnDelete() {
            return false;
        }
        public override bool isFleetToFleetTransferAllowed() {
            return false;
        }
        public override bool isBaseJurisAllowsCreditOnFleetTransfer() {
            return false;
        }
        /*
        * This method calculates registration fee for NEW vehicle.
        *
        * The Rate will be multiplied by the percentage Travel.
        */

        public override void getNewFees(Query query,
                                 FleetBase fleet,
                                 Jurisdiction jurisdiction,
                                 WeightGroupBase weightGroup,
                                 VehicleBase vehicle,
                                 VehicleFeeResponse response) {

            // The debugKey result is appended to each debug line so that entries from one vehicle
            // and jurisdiction can be told apart.
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            // The raw percent travel is stored before roundPercentageTravel, so the response holds
            // the raw value here and the rounded value inside the NEW_FEE_COMPUTE formula text.
            double newVehiclePtNum = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + newVehiclePtNum);
            newVehiclePtNum = roundPercentageTravel(newVehiclePtNum);

            logger.Debug("After rounding Mileage Percentage = " + newVehiclePtNum);

            double weightFeeRate = 0;
            double newFees;

            // Vehicles other than VehicleTypes.BS are rated by maximum gross weight, and
            // VehicleTypes.BS vehicles are rated by seat count in the same argument slot.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                // Maximum gross weight is resolved from the vehicle's weight group number for this
                // jurisdiction, and that weight is passed to getFeeRate as the rating value.
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + key);

                // The key string concatenates the same values, in the same order, that are passed
                // to getFeeRate below, with no separators; the bool is rendered as "True". If the
                // lookup arguments change, this string must change with them.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY
                , jurisdiction.getJurisdiction()
                + getFeeType(vehicle)
                + getVehicleType(vehicle)
                + 0 + CarrierTypes.ALL
                + CommadityClasses.A + 0
                + vehicle.getFeeComputationDate()
                + maximumGrossWeight
                + vehicle.getMonths()
                + true);

                // The 0 values, CarrierTypes.ALL and CommadityClasses.A are fixed for every lookup
                // in this class; only the fee computation date, weight and months vary per
                // vehicle.
                weightFeeRate = getFeeRate(jurisdiction.getJurisdiction()
                        ,getFeeType(vehicle)
                        ,getVehicleType(vehicle)
                        , 0
                        , CarrierTypes.ALL
                        , CommadityClasses.A
                        , 0
                        , vehicle.getFeeComputationDate()
                        , maximumGrossWeight
                        , vehicle.getMonths()
                        , true);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFeeRate);
                logger.Debug("weightFeeRate = " + weightFeeRate + key);
            }
            else {
                // The seat count takes the place of the weight in both the key string and the
                // getFeeRate call. The result is still held in weightFeeRate but is recorded under
                // the seat-fee keys.
                int numberOfSeats = vehicle.getSeats();
                logger.Debug("numberOfSeats = " + numberOfSeats);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY
                , jurisdiction.getJurisdiction()
                + getFeeType(vehicle)
                + getVehicleType(vehicle)
                + 0 + CarrierTypes.ALL
                + CommadityClasses.A + 0
                + vehicle.getFeeComputationDate()
                + numberOfSeats
                + vehicle.getMonths()
                + true);

                weightFeeRate = getFeeRate(jurisdiction.getJurisdiction()
                            , getFeeType(vehicle)
                            , getVehicleType(vehicle)
                            , 0
                            , CarrierTypes.ALL
                            , CommadityClasses.A
                            , 0
                            , vehicle.getFeeComputationDate()
                            , numberOfSeats
                            , vehicle.getMonths()
                            , true);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, "" + weightFeeRate);
                logger.Debug("seatFeeRate = " + weightFeeRate + key);
            }

            // The formula text shows the arithmetic done below, for example rate 1200 and 25
            // percent travel give "1200*(25/100)" and newFees 300.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFeeRate + "*(" + newVehiclePtNum + "/100)");
            // The fee is stored unrounded under NEW_FEE_BEFORE_ROUND; roundFee is not applied in
            // this method.
            newFees = (weightFeeRate * newVehiclePtNum) / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + key);

            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }

        /*
         * This method calculates registration fee for credit being applied.
         *
         * The Rate will be multiplied by the percentage Travel.
         */
        public override void getCreditFees(Query query,
                                    FleetBase fleet,
                                    Jurisdiction jurisdiction,
                                    WeightGroupBase weightGroup,
                                    VehicleBase vehicle,
                                    VehicleFeeResponse response) {

            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);

            // Starting at 0 means a vehicle with zero or negative months still gets a
            // CREDIT_FEE_BEFORE_ROUND entry, with value 0.
            double oldFees = 0;

            // No rate is looked up and no percent travel or weight is recorded unless months is
            // positive.
            if (vehicle.getMonths() > 0) {
                // The credit uses the jurisdiction's old percent travel, whereas getNewFees uses
                // its new percent travel; the lookup itself is the same.
                double oldVehiclePtNum = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + oldVehiclePtNum);
                oldVehiclePtNum = roundPercentageTravel(oldVehiclePtNum);
                logger.Debug("After rounding Mileage Percentage = " + oldVehiclePtNum);

                double weightFeeRate = 0;

                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                    int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
                    logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + key);

                    // This mirrors the getFeeRate arguments below in the same order and must be
                    // kept in step with them.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY
                    , jurisdiction.getJurisdiction()
                    + getFeeType(vehicle)
                    + getVehicleType(vehicle)
                    + 0 + CarrierTypes.ALL
                    + CommadityClasses.A + 0
                    + vehicle.getFeeComputationDate()
                    + maximumGrossWeight
                    + vehicle.getMonths()
                    + true);
                    weightFeeRate = getFeeRate(jurisdiction.getJurisdiction()
                        , getFeeType(vehicle)
                        , getVehicleType(vehicle)
                        , 0
                        , CarrierTypes.ALL
                        , CommadityClasses.A
                        , 0
                        , vehicle.getFeeComputationDate()
                        , maximumGrossWeight
                        , vehicle.getMonths()
                        , true);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFeeRate);
                    logger.Debug("weightFeeRate = " + weightFeeRate + key);
                }
                else {
                    // As in getNewFees, the seat count fills the weight slot of the lookup for
                    // VehicleTypes.BS vehicles.
                    int numberOfSeats = vehicle.getSeats();
                    logger.Debug("numberOfSeats = " + numberOfSeats);

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction()
                    + getFeeType(vehicle)
                    + getVehicleType(vehicle)
                    + 0 + CarrierTypes.ALL
                    + CommadityClasses.A + 0
                    + vehicle.getFeeComputationDate()
                    + numberOfSeats
                    + vehicle.getMonths()
                    + true);

                    weightFeeRate = getFeeRate(jurisdiction.getJurisdiction()
                    , getFeeType(vehicle)
                    , getVehicleType(vehicle)
                    , 0
                    , CarrierTypes.ALL
                    , CommadityClasses.A
                    , 0
                    , vehicle.getFeeComputationDate()
                    , numberOfSeats
                    , vehicle.getMonths()
                    , true);

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, "" + weightFeeRate);
                    logger.Debug("seatFeeRate = " + weightFeeRate + key);
                }
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, weightFeeRate + "*(" + oldVehiclePtNum + "/100)");
                // For example, rate 800 and rounded old percent travel 50 give oldFees 400. The
                // value is left unrounded, like the new fee.
                oldFees = (weightFeeRate * oldVehiclePtNum) / 100;
            }

            // This is recorded on both paths, so the credit key is always present, even when its
            // value is 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
            logger.Debug("oldFees = " + oldFees + key);

            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }
    }
}
