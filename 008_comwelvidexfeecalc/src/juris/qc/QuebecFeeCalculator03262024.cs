/*
 * Computes a Quebec vehicle's new fee and its credit fee, writing each intermediate value into the
 * VehicleFeeResponse so the calculation can be followed by hand. Both public methods take the same
 * path. They read the currency and weight-unit configuration and take a mileage percentage from
 * the jurisdiction. They then choose a rate lookup by vehicle kind (bus, wrecker or axle-based),
 * prorate the rate by the percentage, round it and apply the exchange rate. The kilogram overrides
 * getWgtInKg and getVehicleTypeIfWgtInKg supply the weight argument and vehicle type for those
 * lookups. Results leave the methods only through response keys, since both return void.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.juris.qc;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.qc 
{
    /// <summary>
    /// Overrides the new-fee and credit-fee calculations and the kilogram bin and type rules of its
    /// base calculator; helpers such as getFeeRate, roundFee, roundToFive, roundPercentageTravel,
    /// getFeeType, getWgt and getVehicleType are called unqualified and so are inherited.
    /// </summary>
    class QuebecFeeCalculator03262024 : QuebecFeeCalculator12022020
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(QuebecFeeCalculator03262024));
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, 
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            var debugKey = base.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // When this flag is false, exchangeRate stays 1, so the final multiplication leaves
            // the fee unchanged and no exchange-rate key is written.
            var calcInUsd = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if(calcInUsd)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate+"");
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            var mileagePercentageNew = jurisdiction.getPercentTravelNew();
            // The raw percentage is recorded before rounding; the rounded value appears only in
            // the formula string and the prorating step.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentageNew+"");
            mileagePercentageNew = roundPercentageTravel(mileagePercentageNew);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentageNew);

            double newFees = 0;
            
            // isWgBin is passed as the last getFeeRate argument and is set from the same kilogram
            // configuration flag that picks the weight unit.
            int unladenWeight = 0;
            bool isWgBin = false;
            if(ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg")) {
                unladenWeight = vehicle.getUnladenWeightInKg();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT_KG, unladenWeight+"");
                isWgBin = true;
            } else {
                unladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight+"");
            }

            // Buses go to the final else branch, wreckers use a weight-based lookup, and every
            // other vehicle uses an axle-based lookup.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                if (VehicleTypes.WR.Equals(vehicle.getVehicleType()) || vehicle.IsWrecker) {
                    logger.Debug("unladenWeight = " + unladenWeight + debugKey);
                    var feeType = getFeeType(vehicle);
                    // The key string is the concatenation of the getFeeRate arguments in the same
                    // order, minus isWgBin, so it shows which rate row was requested; keep it in
                    // step with the call below.
                    response.set( HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + feeType + "WR" + 0
                    + CarrierTypes.ALL + CommadityClasses.A + 0
                    + vehicle.getFeeComputationDate() + unladenWeight
                    + vehicle.getMonths() + true);
                    // Wreckers are looked up under the fixed type "WR" with the unladen weight
                    // itself, not an axle-derived value.
                    newFees = getFeeRate(jurisdiction.getJurisdiction(), feeType,
                            "WR", 0, CarrierTypes.ALL, CommadityClasses.A,
                            0, vehicle.getFeeComputationDate(), unladenWeight,
                            vehicle.getMonths(), true, isWgBin);
                    response.set( HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newFees+"");
                } else {

                    int maximumRegisteredAxle = vehicle.getCombinedAxels();
                    // Zero combined axles is treated as 6; for example, a vehicle over 4000 kg
                    // with no axles recorded gets the bin value 6 from getWgtInKg.
                    if (maximumRegisteredAxle == 0) {
                        maximumRegisteredAxle = 6;
                    }
                    
                    logger.Debug("maximumRegisteredAxle = " + maximumRegisteredAxle);

                    
                    var wg = 0;
                    var vehicleType = string.Empty;
                    if(ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg")) {
                        // In kilogram mode wg is a bin value rather than a weight, e.g. 3500 kg
                        // with 2 axles gives 1, 3500 kg with 3 axles gives 3, and 2500 kg gives
                        // 99999.
                        wg = getWgtInKg(unladenWeight, maximumRegisteredAxle);
                        vehicleType = getVehicleTypeIfWgtInKg(vehicle, unladenWeight);
                        isWgBin = true;
                    } else {
                        wg = getWgt(unladenWeight, maximumRegisteredAxle);
                        vehicleType = getVehicleType(vehicle, unladenWeight);
                    }

                    var feeType = getFeeType(vehicle);
                    response.set( HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + feeType + vehicleType + 0
                        + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() + wg
                        + vehicle.getMonths() + true);
                    // This branch stores its rate under the AGE_FEE keys rather than the
                    // WEIGHT_FEE keys used by the other two branches, so readers of the response
                    // must look there for axle-based vehicles.
                    newFees = getFeeRate(jurisdiction.getJurisdiction(), feeType,
                        vehicleType, 0, CarrierTypes.ALL, CommadityClasses.A,
                        0, vehicle.getFeeComputationDate(), wg,
                        vehicle.getMonths(), true, isWgBin);
                    response.set( HandCalcKeys.NEW_VEHICLE_AGE_FEE, newFees+"");
                }
            } else {
                logger.Debug("unladenWeight = " + unladenWeight + debugKey);
                // For a bus in kilogram mode getVehicleTypeIfWgtInKg always returns AA, so the
                // weight affects the lookup only through the weight argument.
                var vehicleType = string.Empty;
                if(ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg")) {
                    vehicleType = getVehicleTypeIfWgtInKg(vehicle, unladenWeight);
                } else {
                    vehicleType = getVehicleType(vehicle, unladenWeight);
                }
                
                var feeType = getFeeType(vehicle);
                response.set( HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + feeType + vehicleType + 0
                    + CarrierTypes.ALL + CommadityClasses.A + 0
                    + vehicle.getFeeComputationDate() + unladenWeight
                    + vehicle.getMonths() + true);
                newFees = getFeeRate(jurisdiction.getJurisdiction(), feeType,
                    vehicleType, 0, CarrierTypes.ALL, CommadityClasses.A,
                    0, vehicle.getFeeComputationDate(), unladenWeight,
                    vehicle.getMonths(), true, isWgBin);
                response.set( HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newFees+"");
            }

            var rateFee = 0.0;
            // Prorates the table rate by travel percentage; for example, a rate of 800 at 25
            // percent gives 200 before roundFee and roundToFive are applied.
            rateFee = roundFee((newFees * mileagePercentageNew) / 100);
            // feeRoundToFive is carried into the currency step, while feeAfterRoundingOff is used
            // only in the displayed strings.
            var feeRoundToFive = roundToFive(rateFee);
            var feeAfterRoundingOff = roundFee(feeRoundToFive);
            response.set(HandCalcKeys.NEW_RATE_FEE_FORMULA, newFees + " *" + mileagePercentageNew + "/" + 100 + " = roundToNearestDollar(" + rateFee + ") = " + feeAfterRoundingOff);

            if(calcInUsd)
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "("+feeAfterRoundingOff+") *"+exchangeRate);
            }
            else
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "("+feeAfterRoundingOff+")");
            }

            // The conversion starts from feeRoundToFive, not feeAfterRoundingOff; with
            // exchangeRate 1 the result is just roundFee(feeRoundToFive).
            rateFee = roundFee(feeRoundToFive * exchangeRate);

            // This key is the only place the final new fee is stored.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, rateFee+"");
            logger.Debug("newFees = " + rateFee + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Mirrors getNewFees with the old travel percentage and the OLD_ and CREDIT_ keys, but
        /// does the work only for vehicles with a positive month count.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) 
        {
            var debugKey = base.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double oldFees = 0;
            // Zero or negative months skip the whole calculation, so no OLD_ keys are written and
            // CREDIT_FEE_BEFORE_ROUND is set to "0".
            if (vehicle.getMonths() > 0) {
                var calcInUsd = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1;
                if(calcInUsd)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate+"");
                    logger.Debug("exchangeRate = " + exchangeRate);
                }
                
                var mileagePercentageOld = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentageOld+"");
                mileagePercentageOld = roundPercentageTravel(mileagePercentageOld);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentageOld);

                var rateFee = 0.0;
                int unladenWeight = 0;
                bool isWgBin = false;
                // Unlike getNewFees, isWgBin is set only here and is not reassigned in the axle
                // branch, so this check alone decides the flag for all three lookups.
                if(ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg")) {
                    unladenWeight = vehicle.getUnladenWeightInKg();
                    isWgBin = true;
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT_KG, unladenWeight+"");
                    logger.Debug("unladenWeight = " + unladenWeight + debugKey);
                } else {
                    unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight+"");
                    logger.Debug("unladenWeight = " + unladenWeight + debugKey);
                }
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                    if (VehicleTypes.WR.Equals(vehicle.getVehicleType()) || vehicle.IsWrecker) {
                        var feeType = getFeeType(vehicle);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + feeType + "WR" + 0
                        + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() + unladenWeight
                        + vehicle.getMonths() + true);
                        // Same wrecker lookup as the new-fee path, with the result under the OLD_
                        // weight-fee keys.
                        oldFees = getFeeRate(jurisdiction.getJurisdiction(), feeType,
                                "WR", 0, CarrierTypes.ALL, CommadityClasses.A,
                                0, vehicle.getFeeComputationDate(), unladenWeight,
                                vehicle.getMonths(), true, isWgBin);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldFees+"");
                    } else {
                        // Zero combined axles defaults to 6 here as well, keeping new and credit
                        // lookups on the same bin for the same vehicle.
                        int maximumRegisteredAxle = vehicle.getCombinedAxels();
                        if (maximumRegisteredAxle == 0) {
                            maximumRegisteredAxle = 6;
                        }
                        
                        var wg = 0;
                        var vehicleType = string.Empty;
                        if(ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg")) {
                            wg = getWgtInKg(unladenWeight, maximumRegisteredAxle);
                            vehicleType = getVehicleTypeIfWgtInKg(vehicle, unladenWeight);
                        } else {
                            wg = getWgt(unladenWeight, maximumRegisteredAxle);
                            
                            vehicleType = getVehicleType(vehicle, unladenWeight);
                        }

                        var feeType = getFeeType(vehicle);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + feeType + vehicleType + 0
                        + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() + wg
                        + vehicle.getMonths() + true);
                        // The axle-based credit rate is stored under the OLD_ age-fee keys,
                        // matching the new-fee path's use of AGE_FEE keys.
                        oldFees = getFeeRate(jurisdiction.getJurisdiction(), feeType,
                                vehicleType, 0, CarrierTypes.ALL, CommadityClasses.A,
                                0, vehicle.getFeeComputationDate(), wg,
                                vehicle.getMonths(), true, isWgBin);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, oldFees+"");
                    }
                } else {
                    // OLD_VEHICLE_UNLADEN_WEIGHT is set here only in pound mode, so the
                    // kilogram value stays under the kilogram key alone.
                    if (!isWgBin) {
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight+"");
                    }
                    logger.Debug("unladenWeight = " + unladenWeight + debugKey);
                    var vehicleType = string.Empty;
                    if(ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg")) {
                        vehicleType = getVehicleTypeIfWgtInKg(vehicle, unladenWeight);
                    } else {
                        vehicleType = getVehicleType(vehicle, unladenWeight);
                    }
                    
                    var feeType = getFeeType(vehicle);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + feeType + vehicleType + 0
                    + CarrierTypes.ALL + CommadityClasses.A + 0
                    + vehicle.getFeeComputationDate() + unladenWeight
                    + vehicle.getMonths() + true);
                    oldFees = getFeeRate(jurisdiction.getJurisdiction(), feeType,
                            vehicleType, 0, CarrierTypes.ALL, CommadityClasses.A,
                            0, vehicle.getFeeComputationDate(), unladenWeight,
                            vehicle.getMonths(), true, isWgBin);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldFees+"");
                }
                rateFee = 0.0;
                // Same prorating and rounding sequence as the new fee, using the rounded old
                // percentage.
                rateFee = roundFee((oldFees * mileagePercentageOld) / 100);
                var feeRoundToFive = roundToFive(rateFee);
                var feeAfterRoundingOff = roundFee(feeRoundToFive);
                response.set(HandCalcKeys.OLD_RATE_FEE_FORMULA, oldFees + " *" + mileagePercentageOld + "/" + 100 + " = roundToNearestDollar(" + rateFee + ") = " + feeAfterRoundingOff);
                if(calcInUsd)
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "("+feeAfterRoundingOff+") *"+exchangeRate);
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "("+feeAfterRoundingOff+")");
                }

                // As in getNewFees, conversion starts from feeRoundToFive rather than the value
                // shown in the formula string.
                rateFee = roundFee(feeRoundToFive * exchangeRate);

                // oldFees is replaced by the converted amount so the write after the if block
                // records the final credit rather than the table rate.
                oldFees = rateFee;
            }
            
            // Written whether or not months were positive, so callers always find this key.
            response.set( HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Returns a lookup bin, not a weight. At or below 3000 kg it returns 99999. Above 3000 kg
        /// up to 4000 kg with exactly 2 axles it returns 1. Every other case returns the axle
        /// count. Example: 3800 kg with 2 axles gives 1, 4200 kg with 2 axles gives 2, and 3800 kg
        /// with 4 axles gives 4.
        /// </summary>
        public override int getWgtInKg(int unladenWeightInKg, int axles) {
            int unladenWeight = 0; 
            if(unladenWeightInKg <= 3000) {
                unladenWeight = 99999;
            } else if (unladenWeightInKg > 3000 && unladenWeightInKg <= 4000 && axles == 2) {
                unladenWeight = 1;
            } else {
                unladenWeight = axles;
            }
            return unladenWeight;
        }

		/// <summary>
		/// Every non-bus vehicle at or below 3000 kg is typed LIGHT_TRUCK; heavier vehicles and
		/// every bus are typed AA. This threshold matches the 99999 bin in getWgtInKg, so a light
		/// non-bus vehicle gets both the LIGHT_TRUCK type and that bin.
		/// </summary>
		public override string getVehicleTypeIfWgtInKg(VehicleBase vehicle, int unladenWeightInKg)
		{
			string vehicleType = null;
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()) && unladenWeightInKg <= 3000)
			{
				vehicleType = VehicleTypes.LIGHT_TRUCK;
			}
			else
			{
				vehicleType = VehicleTypes.AA;
			}
			return vehicleType;
		}
    }
}
