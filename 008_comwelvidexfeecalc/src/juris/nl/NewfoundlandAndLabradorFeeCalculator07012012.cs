/*
 * Computes Newfoundland and Labrador weight-based new and credit fees for one vehicle. It replaces
 * the parent calculator's two fee methods and inherits the parent's fee type, vehicle type and
 * transfer rules. Each method works out a maximum gross weight and looks up a rate with
 * getFeeRate. It then scales that rate by the query exchange rate and the rounded travel
 * percentage, writing every intermediate value into the shared VehicleFeeResponse so the hand
 * calculation can be shown. Unlike the parent, buses are weighted at 150 per seat and the exchange
 * rate is applied without consulting configuration.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.nl
{
    public class NewfoundlandAndLabradorFeeCalculator07012012 : NewfoundlandAndLabradorFeeCalculator09012010
    {
        public NewfoundlandAndLabradorFeeCalculator07012012() : base() { }

        /// <summary>
        /// Declared again here because the parent's logger is private and not reachable from this
        /// subclass, so these debug lines are logged under this class's type.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NewfoundlandAndLabradorFeeCalculator07012012));

        /// <summary>
        /// Writes the new-fee hand-calculation entries into response and returns nothing; callers
        /// read the amount from NEW_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            var debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            int vehicleSeats = 0;
            int vehicleUnladenWeight = 0;
            int maximumGrossWeight = 0;
            // Buses get a maximum gross weight built from seats and unladen weight; every other
            // vehicle type reads it from the weight group table by group number and jurisdiction.
            if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
            {
                vehicleSeats = vehicle.getSeats();

                response.set(HandCalcKeys.NEW_VEHICLE_SEATS, vehicleSeats);
                vehicleUnladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, vehicleUnladenWeight);
                // Example: 40 seats and 10000 unladen weight give 40*150+10000 = 16000, stored
                // next to the formula text ((40*150)+10000).
                maximumGrossWeight = (vehicleSeats * 150) + vehicleUnladenWeight;
                response.set(HandCalcKeys.NEW_VEHICLE_MGW_FORMULA, "((" + vehicleSeats + "*150)+" + vehicleUnladenWeight + ")");
            }
            else
            {
                maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            }
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());

            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKey);

            // The query exchange rate is always applied here, whereas the parent applies it only
            // when the calc-canadian-fee-in-us-dollar setting is on.
            double exchangeRate = query.getExchangeRate();
            response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
            logger.Debug("exchangeRate = " + exchangeRate.ToString());
            // The key is the plain concatenation, without separators, of the same values passed to
            // getFeeRate below, with false as the final flag for new fees; keep the two in step
            // when changing either.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + false.ToString());

            // Fee type and vehicle type come from the parent's getFeeType and getVehicleType,
            // which return CF and AA whatever the vehicle.
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), false);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
            logger.Debug("feeRate = " + feeRate.ToString() + debugKey);

            // The unrounded travel percentage is recorded first; only the value returned by
            // roundPercentageTravel enters the fee and the formula text.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*" + exchangeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
            // Example: rate 1000, exchange rate 0.8 and a rounded percentage of 25 give
            // 1000*0.8*25/100 = 200.
            double newFees = feeRate * exchangeRate * mileagePercentage / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Mirrors getNewFees for the credit side: it writes OLD_ and CREDIT_ keys, uses the old
        /// travel percentage and passes true as getFeeRate's last argument.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            var debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            double oldFees = 0;
            // With zero or negative months no lookup is made, no OLD_ entries are written and the
            // credit stays 0.
            if (vehicle.getMonths() > 0)
            {
                int vehicleSeats = 0;
                int vehicleUnladenWeight = 0;
                int maximumGrossWeight = 0;
                if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
                {
                    vehicleSeats = vehicle.getSeats();
                    response.set(HandCalcKeys.OLD_VEHICLE_SEATS, vehicleSeats);
                    vehicleUnladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, vehicleUnladenWeight);
                    maximumGrossWeight = (vehicleSeats * 150) + vehicleUnladenWeight;
                    response.set(HandCalcKeys.OLD_VEHICLE_MGW_FORMULA, "((" + vehicleSeats + "*150)+" + vehicleUnladenWeight + ")");
                }
                else
                {
                    maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                }
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());

                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKey);

                double exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
                logger.Debug("exchangeRate = " + exchangeRate.ToString());

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
                logger.Debug("feeRate = " + feeRate.ToString() + debugKey);

                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*" + exchangeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
                oldFees = feeRate * exchangeRate * mileagePercentage / 100;
            }
            // Set on both paths so callers always find a credit amount, even when it is 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
            logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
}
