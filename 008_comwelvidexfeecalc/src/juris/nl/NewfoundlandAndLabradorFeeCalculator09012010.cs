/*
 * Supplies the Newfoundland and Labrador rules that the later calculator builds on: fixed fee and
 * vehicle types, credit and fleet-transfer flags, and the new and credit fee methods. Each fee
 * method works out a maximum gross weight and looks up a rate with getFeeRate. It multiplies that
 * rate by an exchange rate and the rounded travel percentage, recording each step in the
 * VehicleFeeResponse. The exchange rate is used only when the calc-canadian-fee-in-us-dollar
 * setting is on; otherwise it is 1 and is left out of the response. Buses are weighted at 68 per
 * seat.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.nl
{
    /// <summary>
    /// Its two fee methods are replaced in NewfoundlandAndLabradorFeeCalculator07012012, which
    /// inherits getFeeType, getVehicleType and the three rule flags from here unchanged.
    /// </summary>
    public class NewfoundlandAndLabradorFeeCalculator09012010 : NewfoundlandAndLabradorFeeCalculator01012000
    {
        public NewfoundlandAndLabradorFeeCalculator09012010() : base() { }

        private static readonly ILog logger = LogFactory.GetLogger(typeof(NewfoundlandAndLabradorFeeCalculator09012010));

        /// <summary>
        /// Ignores the vehicle and always returns CF, so every rate lookup and fee key here and in
        /// the subclass uses that fee type.
        /// </summary>
        public string getFeeType(VehicleBase vehicle)
        {            
            return FeeTypes.CF;                   
        }

        /// <summary>
        /// Likewise ignores the vehicle and returns AA; the vehicle's own type only decides the bus
        /// branch of the weight calculation.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle)
        {            
            return VehicleTypes.AA;            
        }

        /// <summary>
        /// Credit on delete is allowed when the base jurisdiction setting equals Newfoundland and
        /// Labrador, compared without regard to case, or when foreign stored credit is enabled in
        /// settings.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            return StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.NEWFOUNDLAND_LABRADOR) ||
                Settings.AllowForeignJurStoredCredit;
        }

        /// <summary>
        /// Always false, so fleet-to-fleet transfers are refused under these rules.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            return false;
        }

        /// <summary>
        /// Always false: the base jurisdiction grants no credit on a fleet transfer.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }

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
            // Example for a bus: 40 seats and 10000 unladen weight give 40*68+10000 = 12720;
            // non-bus vehicles take their weight from the weight group table instead.
            if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
            {
                vehicleSeats = vehicle.getSeats();

                response.set(HandCalcKeys.NEW_VEHICLE_SEATS, vehicleSeats);
                vehicleUnladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, vehicleUnladenWeight);
                maximumGrossWeight = (vehicleSeats * 68) + vehicleUnladenWeight;
                response.set(HandCalcKeys.NEW_VEHICLE_MGW_FORMULA, "((" + vehicleSeats + "*68)+" + vehicleUnladenWeight + ")");
            }
            else
            {
                maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            }
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKey);

            // When the setting is false the rate stays 1 and NEW_EXCHANGE_RATE is never written,
            // so the fee remains in the looked-up amount.
            var isCalcCADInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            var newExchangeRate = 1d;
            if (isCalcCADInUSD)
            {
                newExchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, newExchangeRate.ToString() ?? "");
                logger.Debug("exchangeRate = " + newExchangeRate.ToString());
            }

            // Built from the same values as the getFeeRate arguments below, concatenated without
            // separators, with false as the final flag for new fees.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + false.ToString());

            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), false);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
            logger.Debug("feeRate = " + feeRate.ToString() + debugKey);

            // The raw percentage is stored before roundPercentageTravel is applied; the fee and
            // the formula use the rounded value.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

            // The formula text drops the exchange-rate factor when conversion is off, matching the
            // multiplication below where the rate is then 1.
            if (isCalcCADInUSD)
            {
                response.set(
                    HandCalcKeys.NEW_FEE_COMPUTE,
                    $"{feeRate.ToString()}*{newExchangeRate.ToString()}*({mileagePercentage.ToString()}/{(100).ToString()})"
                );
            }
            else
            {
                response.set(
                    HandCalcKeys.NEW_FEE_COMPUTE,
                    $"{feeRate.ToString()}*({mileagePercentage.ToString()}/{(100).ToString()})"
                );
            }
            // Example: rate 1000, exchange rate 0.8 and 25 percent give 200 with conversion on;
            // with it off the same inputs give 1000*1*25/100 = 250.
            double newFees = feeRate * newExchangeRate * mileagePercentage / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);

        }

        /// <summary>
        /// Credit counterpart of getNewFees with the same weight rule and conversion setting. It
        /// writes OLD_ and CREDIT_ keys, uses the old travel percentage and passes true as
        /// getFeeRate's last argument.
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
            // A vehicle whose months are not positive skips the lookup entirely and leaves the
            // credit at 0.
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
                    maximumGrossWeight = (vehicleSeats * 68) + vehicleUnladenWeight;
                    response.set(HandCalcKeys.OLD_VEHICLE_MGW_FORMULA, "((" + vehicleSeats + "*68)+" + vehicleUnladenWeight + ")");
                }
                else
                {
                    maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                }
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());

                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + debugKey);

                // Read separately from getNewFees, so each method decides its own conversion; when
                // it is off, OLD_EXCHANGE_RATE is not written.
                var isCalcCADInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                var oldExchangeRate = 1d;
                if (isCalcCADInUSD)
                {
                    oldExchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, oldExchangeRate.ToString() ?? "");
                    logger.Debug("exchangeRate = " + oldExchangeRate.ToString());
                }

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());

                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
                logger.Debug("feeRate = " + feeRate.ToString() + debugKey);

                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

                if (isCalcCADInUSD)
                {
                    response.set(
                        HandCalcKeys.CREDIT_FEE_COMPUTE,
                        $"{feeRate.ToString()}*{oldExchangeRate.ToString()}*({mileagePercentage.ToString()}/{(100).ToString()})"
                    );
                }
                else
                {
                    response.set(
                        HandCalcKeys.CREDIT_FEE_COMPUTE,
                        $"{feeRate.ToString()}*({mileagePercentage.ToString()}/{(100).ToString()})"
                    );
                }
                // Same product as the new fee; with conversion off oldExchangeRate is 1, so the
                // credit is the rate times the rounded percentage over 100.
                oldFees = feeRate * oldExchangeRate * mileagePercentage / 100;
            }
            // Written on both paths so the credit entry exists even when months is not positive.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
            logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);

        }

    }
}
