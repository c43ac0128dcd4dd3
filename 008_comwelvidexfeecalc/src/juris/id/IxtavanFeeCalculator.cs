/*
 * Computes an added-vehicle fee and a removal credit for one jurisdiction. Each is a looked-up
 * rate times the rounded travel percentage divided by 100, and every intermediate value is written
 * into the response under HandCalcKeys so the calculation can be followed by hand. getNewFees and
 * getCreditFees both pass the fleet's tier size to getFeeRate only when the jurisdiction is the
 * query's base jurisdiction and the weight exceeds 60000; otherwise they pass tier 0, with the
 * fixed types from getFeeType and getVehicleType. Results are stored unrounded, and roundFee is a
 * separate two-place rounding step.
 */
using com.welvidex.feecalc.busobj;
using System;
using System.Collections.Generic;
using System.Linq;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.id
{
    /// <summary>
    /// Fee calculation for Ixtavan.
    /// </summary>
    public abstract class IxtavanFeeCalculator : VehicleFeeCalculator
    {
        /// <summary>
        /// Shared by every instance; each debug line below ends with the debugKey for the vehicle
        /// and jurisdiction so entries from one calculation can be grouped.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(IxtavanFeeCalculator));

        /// <summary>
        /// List of counties for HDR calculation.
        /// </summary>
        protected string[] countiesForHDR = { "1" };

        /// <summary>
        /// Sets the base jurisdiction fee calculation method.
        /// This is currently not being used.
        /// </summary>
        /// <param name="request"></param>
        /// <param name="response"></param>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {

        }

        /// <summary>
        /// Rounds the fees to two decimal places.
        /// </summary>
        /// <param name="r"></param>
        /// <returns></returns>
        public override double roundFee(double r)
        {
            int NO_DECIMAL_PLACES = 2;
            // The double is converted to decimal first, and that conversion keeps at most 15
            // significant digits, so 2.675 becomes exactly 2.675 and rounds away from zero to 2.68
            // (and -2.675 to -2.68). Rounding the raw double could land on 2.67. NaN, infinity or
            // values outside the decimal range make the cast throw OverflowException.
            decimal decimalFees = System.Decimal.Round((decimal)r, NO_DECIMAL_PLACES, MidpointRounding.AwayFromZero);
            // Converting back yields the nearest double to the two-place decimal, so the result
            // may not be exactly representable, for example 2.68.
            return (double)decimalFees;
        }

        /// <summary>
        /// Fee type used for all fee determination.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <returns></returns>
        public string getFeeType(VehicleBase vehicle)
        {
            // The vehicle argument is not read, so every rate lookup and rate key in this class
            // uses the same fee type.
            return FeeTypes.CF;
        }

        /// <summary>
        /// Vehicle type used for all fee determination.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <returns></returns>
        public string getVehicleType(VehicleBase vehicle)
        {
            // As with getFeeType, the vehicle is ignored and the vehicle type never varies.
            return VehicleTypes.AA;
        }

        /// <summary>
        /// Override abstract method. This method will always return
        /// false because Ixtavan is an A3F client. The workflow has
        /// to force credit calculation when a delete (surrender) occurs.
        /// </summary>
        /// <returns></returns>
        public override bool isCreditAllowedOnDelete()
        {
            return false;
        }

        /// <summary>
        /// Ixtavan allows fleet to fleet transfers
        /// </summary>
        /// <returns></returns>
        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        /// <summary>
        /// Ixtavan allows credit on a fleet to fleet transfer
        /// to a new company.
        /// </summary>
        /// <returns></returns>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return true;
        }

        /// <summary>
        /// Calculate the new (added) weight for Ixtavan
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fleet"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="weightGroup"></param>
        /// <param name="vehicle"></param>
        /// <param name="response"></param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Built once so all entry, value and exit lines of this call carry the same suffix.
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // The weight comes from the weight group for the vehicle's group number in this
            // jurisdiction. It is recorded before the branch, so it appears in the response
            // whichever rate path is taken.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
            double feeRate = 0.0;
            // Tiered rates apply only to the base jurisdiction and strictly above 60000: a weight
            // of 60000 uses tier 0, while 60001 uses fleet.TierSize.
            if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction()
                    && maximumRegisteredWeight > 60000)
            {
                response.set(HandCalcKeys.NEW_TIER_SIZE, fleet.TierSize.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                // The rate key is the concatenation, without separators, of the same arguments
                // passed to getFeeRate below, in the same order. It is kept for display, so any
                // change to the lookup arguments must be mirrored here. The literal true appears
                // as "True".
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY,
                        String.Concat(jurisdiction.getJurisdiction(),
                                getFeeType(vehicle),
                                getVehicleType(vehicle),
                                0.0,
                                CarrierTypes.ALL,
                                CommadityClasses.A,
                                fleet.TierSize,
                                vehicle.getFeeComputationDate(),
                                maximumRegisteredWeight.ToString(),
                                vehicle.getMonths().ToString(),
                                true.ToString()));
                // Same arguments as the key above, with the fleet's tier size and the weight and
                // months passed as numbers rather than strings.
                feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(vehicle),
                        getVehicleType(vehicle),
                        0.0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        fleet.TierSize,
                        vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight,
                        vehicle.getMonths(),
                        true);
            }
            else
            {
                // In this branch no NEW_TIER_SIZE entry is written, and tier 0 is used in both the
                // key and the lookup.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY,
                        String.Concat(jurisdiction.getJurisdiction(),
                                getFeeType(vehicle),
                                getVehicleType(vehicle),
                                0.0,
                                CarrierTypes.ALL,
                                CommadityClasses.A,
                                0,
                                vehicle.getFeeComputationDate(),
                                maximumRegisteredWeight.ToString(),
                                vehicle.getMonths().ToString(),
                                true.ToString()));
                feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(vehicle),
                        getVehicleType(vehicle),
                        0.0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight,
                        vehicle.getMonths(),
                        true);
            }
            response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
            logger.Debug("feeRate = " + feeRate + debugKey);
            // The unrounded percentage is stored first, so the response holds both the raw value
            // and, inside NEW_FEE_COMPUTE, the rounded value actually used.
            double percentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
            // Only the value returned by roundPercentageTravel enters the fee formula.
            percentTravel = (double)roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);
            // Text form of the formula below, for example "1200*(45.5/100)".
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 + ")");
            // With a rate of 1200 and 45.5 percent travel this gives 1200 × 45.5 / 100 = 546. The
            // value is left unrounded and is stored as the before-round fee.
            double newFees = feeRate * percentTravel / 100;
            // The method returns nothing, so callers read the new fee only from this response
            // entry.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Calculate the removed weight for Ixtavan
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fleet"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="weightGroup"></param>
        /// <param name="vehicle"></param>
        /// <param name="response"></param>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Same suffix scheme as getNewFees, so credit and new-fee log lines for one vehicle
            // and jurisdiction can be told apart only by content.
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // Stays 0 when the vehicle has no positive months; the weight lookup, rate lookup and
            // every OLD_ and CREDIT_ entry except the before-round fee are then skipped.
            double oldFees = 0.0;
            // A vehicle with 0 or negative months gets a credit of 0 rather than a rate lookup
            // with that month count.
            if (vehicle.getMonths() > 0)
            {
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
                double feeRate = 0.0;
                // Same rule as for new fees: fleet tier only for the base jurisdiction above
                // 60000, otherwise tier 0.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction()
                        && maximumRegisteredWeight > 60000)
                {
                    // Recorded only on the tiered path, as with NEW_TIER_SIZE.
                    response.set(HandCalcKeys.OLD_TIER_SIZE, fleet.TierSize.ToString());
                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY,
                            String.Concat(jurisdiction.getJurisdiction(),
                                    getFeeType(vehicle),
                                    getVehicleType(vehicle),
                                    0.0,
                                    CarrierTypes.ALL,
                                    CommadityClasses.A,
                                    fleet.TierSize,
                                    vehicle.getFeeComputationDate(),
                                    maximumRegisteredWeight.ToString(),
                                    vehicle.getMonths().ToString(),
                                    true.ToString()));
                    // Argument order matches CREDIT_FEE_RATE_KEY above and the lookups in
                    // getNewFees.
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                            getFeeType(vehicle),
                            getVehicleType(vehicle),
                            0.0,
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            fleet.TierSize,
                            vehicle.getFeeComputationDate(),
                            maximumRegisteredWeight,
                            vehicle.getMonths(),
                            true);
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY,
                            String.Concat(jurisdiction.getJurisdiction(),
                                    getFeeType(vehicle),
                                    getVehicleType(vehicle),
                                    0.0,
                                    CarrierTypes.ALL,
                                    CommadityClasses.A,
                                    0,
                                    vehicle.getFeeComputationDate(),
                                    maximumRegisteredWeight.ToString(),
                                    vehicle.getMonths().ToString(),
                                    true.ToString()));
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                            getFeeType(vehicle),
                            getVehicleType(vehicle),
                            0.0,
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            maximumRegisteredWeight,
                            vehicle.getMonths(),
                            true);
                }
                response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString());
                logger.Debug("Credit Fee Rate = " + feeRate + debugKey);
                // The credit uses the old travel percentage, while the new fee uses
                // getPercentTravelNew.
                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
                percentTravel = (double)roundPercentageTravel(percentTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 + ")");
                // For example, a rate of 800 with 30 percent old travel gives 800 × 30 / 100 =
                // 240, stored unrounded.
                oldFees = feeRate * percentTravel / 100;
            }
            // Written on every call, so the response always holds a credit value, "0" when months
            // are not positive.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
            logger.Debug("creditFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
}
