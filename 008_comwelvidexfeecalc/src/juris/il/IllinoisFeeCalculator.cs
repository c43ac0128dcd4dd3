using com.welvidex.feecalc.busobj;
using System;
using System.Linq;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.il
{
    /// <summary>
    /// Fee calculation for Illinois.
    /// Fees are calculated in a common manner.
    /// </summary>
    public abstract class IllinoisFeeCalculator : VehicleFeeCalculator
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(IllinoisFeeCalculator));
        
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
            // Decimal.Round with AwayFromZero sends a midpoint up in magnitude, so 12.345 becomes
            // 12.35 and -12.345 becomes -12.35, where the default banker's rounding would give
            // 12.34. The cast to decimal happens first so the rounding works on that decimal
            // value, not on the binary double.
            decimal decimalFees = System.Decimal.Round((decimal)r, NO_DECIMAL_PLACES, MidpointRounding.AwayFromZero);
            return (double)decimalFees;
        }

        /// <summary>
        /// Fee type used for all fee determination.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <returns></returns>
        public string getFeeType(VehicleBase vehicle)
        {
            return FeeTypes.CF;
        }

        /// <summary>
        /// Vehicle type used for all fee determination.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <returns></returns>
        public string getVehicleType(VehicleBase vehicle)
        {
            return VehicleTypes.AA;
        }

        /// <summary>
        /// Override abstract method. This method will always return
        /// false because Illinois is an A3F client. The workflow has
        /// to force credit calculation when a delete (surrender) occurs.
        /// </summary>
        /// <returns></returns>
        public override bool isCreditAllowedOnDelete()
        {
            // Returning false means credit is not computed automatically on delete, so the
            // workflow has to request it.
            return false;
        }

        /// <summary>
        /// Illinois allows fleet to fleet transfers
        /// </summary>
        /// <returns></returns>
        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        /// <summary>
        /// Illinois does not allow credit on a fleet to fleet transfer
        /// to a new company.
        /// </summary>
        /// <returns></returns>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            // Unlike Ixtavan, no credit carries over when a vehicle moves to a fleet of a new
            // company.
            return false;
        }

        /// <summary>
        /// Calculate the new (added) weight for Illinois
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fleet"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="weightGroup"></param>
        /// <param name="vehicle"></param>
        /// <param name="response"></param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The debug key is appended to every log line so the lines of one vehicle and
            // jurisdiction can be told apart.
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // The registered weight comes from the vehicle's weight group for this jurisdiction.
            // It is both recorded and used as the lookup weight for the rate.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);
            // This key string must list the same arguments, in the same order, as the getFeeRate
            // call below, so the recorded key matches the rate actually looked up. Change both
            // together.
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
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(),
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
            response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
            logger.Debug("feeRate = " + feeRate + debugKey);
            double percentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
            // Percent travel is rounded before it is used, so the stored
            // NEW_VEHICLE_PERCENT_TRAVEL holds the raw figure while NEW_FEE_COMPUTE and the fee
            // itself use the rounded one. The two can differ in the recorded steps.
            percentTravel = (double)roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 + ")");
            // The rate is prorated by share of travel: a rate of 1200.00 at 37.5 percent gives
            // 1200 * 37.5 / 100 = 450.0. The result is not rounded here and is recorded as the
            // before-round value.
            double newFees = feeRate * percentTravel / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Calculate the removed weight for Illinois
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fleet"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="weightGroup"></param>
        /// <param name="vehicle"></param>
        /// <param name="response"></param>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double oldFees = 0.0;
            // With zero or negative months no rate is looked up, and the credit stays 0.0. That
            // zero is still recorded as the before-round credit below.
            if (vehicle.getMonths() > 0)
            {
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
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
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(),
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
                response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate.ToString());
                logger.Debug("feeRate = " + feeRate + debugKey);
                // The credit uses the old travel share, where the new fee uses the new one.
                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
                percentTravel = (double)roundPercentageTravel(percentTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentTravel);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 + ")");
                // Same proration as the new fee: rate times rounded percent over 100, left
                // unrounded.
                oldFees = feeRate * percentTravel / 100;
            }
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
            logger.Debug("newFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
}
