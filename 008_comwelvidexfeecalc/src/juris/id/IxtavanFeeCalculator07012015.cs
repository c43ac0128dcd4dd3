/*
 * Computes a vehicle's new fee and credit fee for one jurisdiction, and records each key, rate and
 * partial formula in the response. It uses getFeeRate, roundPercentageTravel and debugKey from
 * IxtavanFeeCalculator01012000. getNewFees and getCreditFees take the same path. They read the
 * maximum gross weight and choose a tier, which is the fleet tier only for the base jurisdiction
 * above 60000 and otherwise 0. They then look up a primary rate and an S2 rate, scale both by the
 * rounded travel percentage over 100, and add them. Both methods leave the sum unrounded, and
 * roundFee is the separate step that rounds to cents.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris.id;
using com.welvidex.feecalc.util;
using System;


namespace com.welvidex.feecalc.juris.id
{
    /// <summary>
    /// This calculator applies the fee rules for vehicles whose computation goes through this
    /// class. It inherits rate lookup and travel rounding from IxtavanFeeCalculator01012000 and
    /// records every step under HandCalcKeys in the response.
    /// </summary>
    public class IxtavanFeeCalculator07012015 : IxtavanFeeCalculator01012000
    {
        //**************************
        //* LOGGER                 *
        //**************************
        private static readonly ILog logger = LogFactory.GetLogger(typeof(IxtavanFeeCalculator07012015));

        //*****************************
        //* CONSTRUCTOR               *
        //*****************************

        public IxtavanFeeCalculator07012015()
        {
        }



        /// <summary>
        /// *****************************
        ///* METHODS TO BE IMPLEMENTED *
        ///*****************************
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }


        /// <summary>
        /// Goes through decimal so that the midpoint rule applies to the decimal value: 12.345
        /// becomes 12.35 and -12.345 becomes -12.35. The explicit double-to-decimal cast throws
        /// OverflowException for NaN, infinity or values beyond decimal's range.
        /// </summary>
        public override double roundFee(double r)
        {
            int scale = 2;
            decimal? bd = decimal.Round((decimal)r, scale, MidpointRounding.AwayFromZero);
            return (double)bd;
        }

        /// <summary>
        /// Returns FeeTypes.CF whatever vehicle is passed, so every primary rate lookup in both fee
        /// methods uses this fee type.
        /// </summary>
        public string getFeeType(VehicleBase vehicle)
        {
            return FeeTypes.CF;
        }

        /// <summary>
        /// Returns VehicleTypes.AA for any vehicle, and both rate lookups in each fee method use
        /// this vehicle type.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle)
        {
            return VehicleTypes.AA;
        }

        /// <summary>
        /// Returning false reports that deleting a vehicle gives no credit.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            return false;
        }

        /// <summary>
        /// Returning true reports that a vehicle may move from one fleet to another.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        /// <summary>
        /// Returning true reports that the base jurisdiction grants a credit when a vehicle moves
        /// between fleets.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return true;
        }

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The key is appended to each log line so that entries for different vehicle and
            // jurisdiction pairs can be told apart.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // The weight is looked up by the vehicle's weight group number within this
            // jurisdiction, and it drives both the tier choice and both rate lookups.
            int maxGrossWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWt.ToString());
            logger.Debug("maximumRegisteredWeight = " + maxGrossWt.ToString() + debugKey);
            double feeRate = 0;

            // The fleet tier applies only when this is the query's base jurisdiction and the
            // weight is strictly above 60000. For example, 80000 in the base jurisdiction uses
            // fleet.TierSize, while exactly 60000, or any weight in another jurisdiction, uses
            // tier 0.
            if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && maxGrossWt > 60000)
            {
                response.set(HandCalcKeys.NEW_TIER_SIZE, fleet.TierSize.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWt.ToString());
                // The recorded key joins, without separators, the same values that the next line
                // passes to getFeeRate, so the hand-calc key matches the lookup.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + fleet.TierSize.ToString() + vehicle.getFeeComputationDate() + maxGrossWt.ToString() + vehicle.getMonths().ToString() + true.ToString());
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, fleet.TierSize, vehicle.getFeeComputationDate(), maxGrossWt, vehicle.getMonths(), true);
            }
            else
            {
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWt.ToString() + vehicle.getMonths().ToString() + true.ToString());
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWt, vehicle.getMonths(), true);
            }
            response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString() ?? "");
            logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
            // The second rate always uses FeeTypes.S2 and tier 0, whatever the jurisdiction or
            // weight, so only the primary rate depends on the tier branch.
            response.set(HandCalcKeys.NEW_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2 + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWt.ToString() + vehicle.getMonths().ToString() + true.ToString());
            double feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWt, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_FEE_RATE2, feeRate2.ToString() ?? "");
            logger.Debug("feeRate2 = " + feeRate2.ToString() + debugKey);
            // The raw new-travel percentage is stored before rounding, so the response shows both
            // the input and, through the compute strings, the rounded value that is used.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());
            // These strings spell out each term with the rounded percentage, so that a reader can
            // redo the arithmetic by hand.
            response.set(HandCalcKeys.NEW_FEE1_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
            response.set(HandCalcKeys.NEW_FEE2_COMPUTE, feeRate2.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
            // Each rate is scaled by the same percentage and the two are summed. For example,
            // rates of 1000 and 200 at 25 percent give 250 + 50 = 300.
            double vehicleFee = feeRate * mileagePercentage / 100;
            feeRate2 = feeRate2 * mileagePercentage / 100;
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, vehicleFee.ToString() + "+" + feeRate2.ToString());
            vehicleFee += feeRate2;
            // The total is stored unrounded, so repeated calls with the same inputs can be
            // compared before any roundFee step.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, vehicleFee.ToString() ?? "");
            logger.Debug("newFees = " + vehicleFee.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double creditFees = 0;
            double feeRate2 = 0;
            // When months is zero or negative, the whole lookup is skipped. creditFees then stays
            // 0, and only CREDIT_FEE_BEFORE_ROUND is written, as "0".
            if (vehicle.getMonths() > 0)
            {
                // Same weight and tier rule as getNewFees, but results go under OLD_ and CREDIT_
                // keys so that both calculations can share one response.
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);
                double feeRate = 0;
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && maximumRegisteredWeight > 60000)
                {
                    response.set(HandCalcKeys.OLD_TIER_SIZE, fleet.TierSize.ToString());
                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + fleet.TierSize.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, fleet.TierSize, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                }
                response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString() ?? "");
                logger.Debug("Credit Fee Rate = " + feeRate.ToString() + debugKey);
                response.set(HandCalcKeys.OLD_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2 + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                // The S2 rate again ignores the tier and always uses tier 0, matching the second
                // rate in getNewFees.
                feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_FEE_RATE2, feeRate2.ToString() ?? "");
                logger.Debug("Credit Fee Rate2 = " + feeRate2.ToString() + debugKey);
                // The credit uses the old travel percentage rather than the new one, so a change
                // in travel between the two shows up as the difference between the new fee and the
                // credit.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());
                response.set(HandCalcKeys.CREDIT_FEE1_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
                response.set(HandCalcKeys.CREDIT_FEE2_COMPUTE, feeRate2.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
                // Worked example: a credit rate of 800 and an S2 rate of 100 at 50 percent give
                // 400 + 50 = 450.
                creditFees = feeRate * mileagePercentage / 100;
                feeRate2 = feeRate2 * mileagePercentage / 100;
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, creditFees.ToString() + "+" + feeRate2.ToString());
                creditFees += feeRate2;
            }
            // This key is written on both paths, so the response holds a credit value even when
            // months is not positive.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString() ?? "");
            logger.Debug("creditFees = " + creditFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }



    }
}
