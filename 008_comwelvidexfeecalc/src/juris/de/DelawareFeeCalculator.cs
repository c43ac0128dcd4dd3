/*
 * Abstract Delaware calculator that fills a VehicleFeeResponse with hand-calculation entries for a
 * vehicle's new fee and its credit fee. Both fee methods follow one path: look up the maximum
 * gross weight for the vehicle's weight group, record the raw travel percentage, round it with
 * roundPercentageTravel, fetch one rate through getFeeRate using the fixed fee type and vehicle
 * type, then prorate that rate by the rounded percentage. Results are written unrounded, and
 * roundFee provides two-place rounding on its own. The three permission flags return false.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.de
{
    public abstract class DelawareFeeCalculator : VehicleFeeCalculator
    {

        private static readonly ILog logger = LogFactory.GetLogger(typeof(DelawareFeeCalculator));

        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }

        /// <summary>
        /// Rounds through decimal so the midpoint test sees the decimal digits rather than the
        /// nearest binary double. For example, 2.675 becomes 2.68 and -2.675 becomes -2.68, whereas
        /// Math.Round on the double alone can give 2.67 because 2.675 is stored slightly below that
        /// value.
        /// </summary>
        public override double roundFee(double r)
        {
            int NUMBER_OF_FLOATING_POINTS = 2;
            decimal transactionFee = Math.Round(Convert.ToDecimal(r), NUMBER_OF_FLOATING_POINTS, MidpointRounding.AwayFromZero);
            return (double)transactionFee;
        }


        /// <summary>
        /// Not an override, and the vehicle argument is never read, so every Delaware rate lookup
        /// and key uses FeeTypes.CF.
        /// </summary>
        public string getFeeType(VehicleBase vehicle)
        {
            return FeeTypes.CF;
        }

        /// <summary>
        /// The vehicle argument is ignored here as well, so every lookup uses VehicleTypes.AA.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle)
        {
            return VehicleTypes.AA;
        }

        /// <summary>
        /// Delaware subclasses inherit these false answers for credit on delete and for both
        /// fleet-transfer cases unless they override them.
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
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            logger.Debug("Query = " + query);
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);


            // The weight is both recorded in the response and passed as the weight argument of the
            // rate lookup below.
            int MAX_GROSS_WEIGHT = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, MAX_GROSS_WEIGHT.ToString());
            logger.Debug("MaximumGrossWeight = " + MAX_GROSS_WEIGHT);

            // The raw percentage is recorded before rounding, so the response shows the input
            // while the formula uses the rounded figure.
            double MILEAGE_PERCENTAGE = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (MILEAGE_PERCENTAGE + ""));
            MILEAGE_PERCENTAGE = roundPercentageTravel(MILEAGE_PERCENTAGE);
            logger.Debug("After rounding Mileage Percentage = " + MILEAGE_PERCENTAGE);

            // Diagnostic key built from the same arguments, in the same order, as the getFeeRate
            // call below. Here true + "" renders as "True". Keep the two in step when changing
            // lookup arguments.
            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + MAX_GROSS_WEIGHT + vehicle.getMonths() + (true + ""));

            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MAX_GROSS_WEIGHT, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_FEE_RATE, (feeRate + ""));

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + MILEAGE_PERCENTAGE + "/" + 100 + ")");

            // Prorates by travel share and leaves the result unrounded: a rate of 1200 at 25
            // percent gives 1200 * 25 / 100 = 300.
            double newFees = feeRate * MILEAGE_PERCENTAGE / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees);


            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");

        }

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            logger.Debug("Query = " + query);
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);

            // Starts at zero so that a vehicle with no months still gets CREDIT_FEE_BEFORE_ROUND
            // recorded as 0, with none of the other credit keys set.
            double oldFees = 0;

            if (vehicle.getMonths() > 0)
            {

                int MAX_GROSS_WEIGHT = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, MAX_GROSS_WEIGHT.ToString());
                logger.Debug("MaximumGrossWeight = " + MAX_GROSS_WEIGHT);

                // Uses the old travel percentage, but the same weight, fee type, vehicle type and
                // months for the rate as getNewFees.
                double MILEAGE_PERCENTAGE = jurisdiction.getPercentTravelOld();

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (MILEAGE_PERCENTAGE + ""));
                MILEAGE_PERCENTAGE = roundPercentageTravel(MILEAGE_PERCENTAGE);
                logger.Debug("After rounding Mileage Percentage = " + MILEAGE_PERCENTAGE);

                response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + MAX_GROSS_WEIGHT + vehicle.getMonths() + (true + ""));

                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), MAX_GROSS_WEIGHT, vehicle.getMonths(), true);
                response.set(HandCalcKeys.CREDIT_FEE_RATE, (feeRate + ""));
                logger.Debug("feeRate = " + feeRate);

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + MILEAGE_PERCENTAGE + "/" + 100 + ")");

                oldFees = feeRate * MILEAGE_PERCENTAGE / 100;
            }

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees);


            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

    }
}
