/*
 * Holds the Wisconsin fee rules that its subclasses inherit. New and credit weight fees are each
 * found by looking up a fee rate, using a fee type and vehicle class picked from the vehicle's
 * type, then scaling that rate by the jurisdiction's rounded percent of travel. getNewFees and
 * getCreditFees follow the same path and record each intermediate value in the response under
 * hand-calculation keys; the credit side does this only when the vehicle has months. getFeeType
 * and getVehicleType are virtual, so a subclass changes the rate lookup by overriding just those
 * two.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using static com.welvidex.feecalc.constants.HandCalcKeys;

namespace com.welvidex.feecalc.juris.wi
{
    using constants;


    public abstract class WisconsinFeeCalculator : VehicleFeeCalculator
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(WisconsinFeeCalculator));

        /// <summary>
        /// Leaves the response unchanged, so no base-jurisdiction fee is computed here for
        /// Wisconsin.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }

        /// <summary>
        /// Rounds to two places through decimal with ties going away from zero; for example 12.345
        /// becomes 12.35 and -12.345 becomes -12.35.
        /// </summary>
        public override double roundFee(double r)
        {
            int scale = 2;
            decimal result = decimal.Round((decimal)r, scale, MidpointRounding.AwayFromZero);
            return (double)result;
        }

        /// <summary>
        /// SMD-3803: For Trailers and Truck-tractors, fee type is 'Commercial Fee', and for other Vehicle Types, fee Type is 'Gross Vehicle Weight Fee'.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <returns>FeeType</returns>
        public virtual string getFeeType(VehicleBase vehicle)
        {
            // WisconsinFeeCalculator09012019 overrides this to drop the trailer case. It must stay
            // in step with getVehicleType, because both results feed the same rate lookup and the
            // same recorded key.
            if (vehicle.getVehicleType().Equals(VehicleTypes.TR) || vehicle.getVehicleType().Equals(VehicleTypes.TT))
            {
                return FeeTypes.CF;
            }
            else
            {
                return FeeTypes.GF;
            }
        }

        /// <summary>
        /// SMD-3803: For Trailers and Truck-tractors, vehicle type is 'TT', and for other Vehicle Types, vehicle Type is 'Light Truck'
        /// </summary>
        /// <param name="vehicle"></param>
        /// <returns>VehicleType</returns>
        public virtual string getVehicleType(VehicleBase vehicle)
        {
            if (vehicle.getVehicleType().Equals(VehicleTypes.TR) || vehicle.getVehicleType().Equals(VehicleTypes.TT))
            {
                return VehicleTypes.TT;
            }
            else
            {
                return VehicleTypes.LIGHT_TRUCK;
            }
        }

        /// <summary>
        /// Both conditions come from global Settings, not from the vehicle: the configured base
        /// jurisdiction compared case-insensitively with Wisconsin, or the flag for foreign stored
        /// credit.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            // Target Base Jurisdiction
            if ((
                    (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.WISCONSIN))
                         || (Settings.AllowForeignJurStoredCredit)))
            {
                return true;
            }
            else
            {
                return false;
            }
        }


        /// <summary>
        /// Wisconsin calculators refuse fleet-to-fleet transfers.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            return false;
        }

        /// <summary>
        /// No base-jurisdiction credit is given on a fleet transfer.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }

        /// <summary>
        /// Computes the new-registration share as the rate for the vehicle's weight group times the
        /// rounded new percent of travel over 100. The product is stored unrounded under
        /// NEW_FEE_BEFORE_ROUND and is not otherwise returned.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugSuffix = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugSuffix);
            // The null-conditional calls guard only these log lines; the lookups below dereference
            // weightGroup, vehicle, jurisdiction and response directly.
            logger.Debug("Query = " + query?.ToString() + debugSuffix);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugSuffix);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugSuffix);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugSuffix);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugSuffix);

            // The vehicle's weight group number is resolved to a maximum gross weight as defined
            // for this jurisdiction, and that weight is what the rate lookup uses.
            int maximumGrosWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                jurisdiction.getJurisdiction());

            response.set(NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrosWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrosWeight + debugSuffix);


            // The key is the eleven getFeeRate arguments concatenated with no separators, in the
            // same order as the call below, so the two must change together. The final true prints
            // as True.
            response.set(NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() +
                CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() +
                maximumGrosWeight + vehicle.getMonths() + true);

            double feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
                0, vehicle.getFeeComputationDate(), maximumGrosWeight,
                vehicle.getMonths(), true);

            response.set(NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");

            logger.Debug("feeRate = " + feeRate + debugSuffix);

            double percentageTravel = jurisdiction.getPercentTravelNew();
            // The raw percent is recorded before rounding, while the compute string and the
            // product both use the rounded value.
            response.set(NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
            percentageTravel = roundPercentageTravel(percentageTravel);

            logger.Debug("After rounding Mileage Percentage = " +
                                  percentageTravel);
            response.set(NEW_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
            // Example: a rate of 1200 with a rounded travel percent of 25 gives 1200 * 25 / 100 =
            // 300.
            double newFees = feeRate * percentageTravel / 100;

            response.set(NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");

            logger.Debug("newFees = " + newFees + debugSuffix);


            logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugSuffix);
            logger.Debug("EXIT" + debugSuffix);
        }
        /// <summary>
        /// Mirrors getNewFees for the credit side, using the old percent of travel and the OLD_ and
        /// CREDIT_ keys.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugSuffix = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugSuffix);
            logger.Debug("Query = " + query?.ToString() + debugSuffix);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugSuffix);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugSuffix);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugSuffix);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugSuffix);
            double oldFees = 0;
            // With zero or negative months nothing is looked up and no OLD_ or CREDIT_ keys are
            // set. In that case oldFees stays 0 and is only logged.
            if(vehicle.getMonths() > 0)
            {
                int maximumGrosWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());

                response.set(OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrosWeight.ToString() );
                logger.Debug("MaximumGrossWeight = " + maximumGrosWeight + debugSuffix);

                response.set(OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() +
                    CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() +
                    maximumGrosWeight + vehicle.getMonths() + true);

                double feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                    getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 
                    0, vehicle.getFeeComputationDate(), maximumGrosWeight,
                    vehicle.getMonths(), true);


                response.set(OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");

                logger.Debug("feeRate = " + feeRate + debugSuffix);

                double percentageTravel = jurisdiction.getPercentTravelOld();

                response.set(OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
                percentageTravel = roundPercentageTravel(percentageTravel);


                logger.Debug("After rounding Mileage Percentage = " +
                                      percentageTravel);
                response.set(CREDIT_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                // Same formula as the new side. For example, a rate of 800 and a rounded old
                // percent of 50 gives 400.
                oldFees = feeRate * percentageTravel / 100;

                response.set(CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
            }
            logger.Debug("oldFees = " + oldFees + debugSuffix);

           logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugSuffix);
            logger.Debug("EXIT" + debugSuffix);
        }
    }
}
