/*
 * Computes the Quebec new-registration fee and the credit fee for one vehicle and writes each
 * lookup input, intermediate value and result into the shared response as hand-calculation
 * entries. Both methods follow the same path: read the exchange-rate setting, round the travel
 * percentage, choose pounds or kilograms, then choose the rate-table row by vehicle class (bus,
 * wrecker, or other vehicles keyed by axle-adjusted weight). The fee is the table rate prorated by
 * travel percentage, converted by the exchange rate, and then passed to roundToFive. The credit
 * side does the rate lookup only when the vehicle has a positive month count.
 */
using System;

using com.welvidex.feecalc.util;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.qc
{
    /// <summary>
    /// Replaces only the two fee-computation entry points and inherits the lookup and rounding
    /// helpers that both methods call.
    /// </summary>
    public class QuebecFeeCalculator01022020 : QuebecFeeCalculator01012017
    {
        /// <summary>
        /// One logger shared by all instances; every message is suffixed with the per-vehicle debug
        /// key so interleaved vehicles can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(QuebecFeeCalculator01022020));

        /// <summary>
        /// Fills the NEW_* entries of the response; nothing is returned, and the final fee is
        /// recorded under NEW_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {

            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // When this setting is off the rate stays 1, so the later multiplication leaves the
            // Canadian amount unchanged and no exchange-rate entry is written.
            bool calcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double newExchangeRate = 1;
            if (calcCanadianFeeInUsDollar)
            {
                newExchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, "" + newExchangeRate);
                logger.Debug("exchangeRate = " + newExchangeRate);
            }

            double percentTravelNew = jurisdiction.getPercentTravelNew();
            // The unrounded percentage is recorded before rounding, so the response shows the raw
            // input while the arithmetic uses the rounded value.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentTravelNew);
            percentTravelNew = this.roundPercentageTravel(percentTravelNew);
            logger.Debug("After rounding Mileage Percentage = " + percentTravelNew);

            double getNewFee = 0.0;
            int vehicleWeight = 0;
            bool wgtInKg = false;
            // The unit setting also picks which weight entry is written and is passed as the last
            // getFeeRate argument, so table rows are matched in the same unit.
            if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
            {
                vehicleWeight = vehicle.getUnladenWeightInKg();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT_KG, vehicleWeight.ToString());
                wgtInKg = true;
            }
            else
            {
                vehicleWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, vehicleWeight.ToString());
            }
            // Three cases are handled: buses are looked up by raw unladen weight, wreckers by the
            // fixed type "WR", and everything else by a weight adjusted for axle count.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // A vehicle counts as a wrecker if either its type code is WR or its IsWrecker
                // flag is set.
                if (VehicleTypes.WR.Equals(vehicle.getVehicleType()) || vehicle.IsWrecker)
                {
                    logger.Debug("unladenWeight = " + vehicleWeight + debugKey);
                    // The key string joins the same values passed to getFeeRate, without
                    // separators and without the unit flag, so the hand calculation shows which
                    // row was used.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + "WR" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicleWeight + vehicle.getMonths() + true);
                    getNewFee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), "WR", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleWeight, vehicle.getMonths(), true, wgtInKg);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + getNewFee);
                }
                else
                {
                    int vehMaxRegAxles = vehicle.getCombinedAxels();
                    // A combined axle count of 0 is treated as 6 for the lookup, so a vehicle with
                    // no recorded axles is rated as a six-axle vehicle.
                    if (vehMaxRegAxles == 0)
                    {
                        vehMaxRegAxles = 6;
                    }
                    logger.Debug("maximumRegisteredAxle = " + vehMaxRegAxles);
                    int wgt = 0;
                    string vehicleType = string.Empty;
                    // The same setting is read again here; in kilograms both the lookup weight and
                    // the vehicle type come from the kilogram variants of the helpers.
                    if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                    {
                        wgt = this.getWgtInKg(vehicleWeight, vehMaxRegAxles);
                        vehicleType = this.getVehicleTypeIfWgtInKg(vehicle, vehicleWeight);
                        wgtInKg = true;
                    }
                    else
                    {
                        wgt = this.getWgt(vehicleWeight, vehMaxRegAxles);
                        vehicleType = this.getVehicleType(vehicle, vehicleWeight);
                    }
                    // For these vehicles the key and fee go under the AGE_FEE entries, not the
                    // WEIGHT_FEE entries used by buses and wreckers.
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + vehicleType + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + wgt + vehicle.getMonths() + true);
                    getNewFee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), vehicleType, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), wgt, vehicle.getMonths(), true, wgtInKg);
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, "" + getNewFee);
                }
            }
            else
            {
                logger.Debug("unladenWeight = " + vehicleWeight + debugKey);
                // The bus row uses the unladen weight as is, with no axle adjustment, and gets its
                // type from getVehicleType whichever unit is active.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle, vehicleWeight) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicleWeight + vehicle.getMonths() + true);
                getNewFee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), this.getVehicleType(vehicle, vehicleWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleWeight, vehicle.getMonths(), true, wgtInKg);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + getNewFee);
            }
            // The formula text records the rate, the rounded percentage and, only when converting,
            // the exchange rate, matching the arithmetic below.
            if (calcCanadianFeeInUsDollar)
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + getNewFee + " *" + percentTravelNew + "/" + 100 + ") *" + newExchangeRate);
            }
            else
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + getNewFee + " *" + percentTravelNew + "/" + 100 + ")");
            }
            double newFees = 0.0;
            // Prorating comes first and is rounded on its own; for example a rate of 120.0 at 50
            // percent gives 60.0.
            newFees = this.roundFee(getNewFee * percentTravelNew / 100);
            // The conversion is rounded separately; continuing the example, 60.0 at a rate of 1.3
            // gives 78.0, and with the setting off it stays 60.0.
            newFees = this.roundFee(newFees * newExchangeRate);

            // The value passed through roundToFive is what is stored under NEW_FEE_BEFORE_ROUND.
            newFees = this.roundToFive(newFees);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }


        /// <summary>
        /// Mirrors getNewFees for the credit, using the old travel percentage and OLD_* and
        /// CREDIT_* entries, but skips the lookup when the vehicle has no positive month count.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {


            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // Stays 0.0 unless the month count is positive, so the credit path always reaches the
            // final rounding and CREDIT_FEE_BEFORE_ROUND entry.
            double oldFees = 0.0;

            // With zero or negative months no exchange rate, percentage, weight or fee key is
            // recorded, and the credit is just roundToFive applied to 0.0.
            if (vehicle.getMonths() > 0)
            {
                bool calcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double oldExchangeRate = 1;
                if (calcCanadianFeeInUsDollar)
                {
                    // The credit is converted at the query's exchange rate, the same source the
                    // new fee uses.
                    oldExchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, "" + oldExchangeRate);
                    logger.Debug("exchangeRate = " + oldExchangeRate);
                }

                // The old percentage is recorded unrounded before rounding, as on the new-fee
                // side.
                double percentTravelOld = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentTravelOld);
                percentTravelOld = this.roundPercentageTravel(percentTravelOld);
                logger.Debug("After rounding Mileage Percentage = " + percentTravelOld);

                double getOldFee = 0.0;
                int vehicleWeight = 0;
                bool wgtInKg = false;
                // Unlike getNewFees, the weight is logged in both unit branches here, before the
                // class branch is chosen.
                if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
                {
                    vehicleWeight = vehicle.getUnladenWeightInKg();
                    wgtInKg = true;
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT_KG, vehicleWeight.ToString());
                    logger.Debug("unladenWeight = " + vehicleWeight + debugKey);
                }
                else
                {
                    vehicleWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, vehicleWeight.ToString());
                    logger.Debug("unladenWeight = " + vehicleWeight + debugKey);
                }
                // The same three-way split as getNewFees: bus, wrecker, or axle-adjusted lookup.
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    if (VehicleTypes.WR.Equals(vehicle.getVehicleType()) || vehicle.IsWrecker)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + "WR" + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicleWeight + vehicle.getMonths() + true);
                        getOldFee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), "WR", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleWeight, vehicle.getMonths(), true, wgtInKg);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + getOldFee);
                    }
                    else
                    {
                        int vehMaxRegAxles = vehicle.getCombinedAxels();
                        if (vehMaxRegAxles == 0)
                        {
                            vehMaxRegAxles = 6;
                        }
                        // The unit flag set above chooses between the kilogram and pound helpers,
                        // instead of reading the setting a second time as getNewFees does.
                        string vehicleType = wgtInKg ? this.getVehicleTypeIfWgtInKg(vehicle, vehicleWeight) : this.getVehicleType(vehicle, vehicleWeight);
                        int wgt = wgtInKg ? this.getWgtInKg(vehicleWeight, vehMaxRegAxles) : this.getWgt(vehicleWeight, vehMaxRegAxles);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + vehicleType + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + wgt + vehicle.getMonths() + true);
                        getOldFee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), vehicleType, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), wgt, vehicle.getMonths(), true, wgtInKg);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, "" + getOldFee);
                    }
                }
                else
                {
                    // In pounds this writes the unladen weight again under the same entry, with
                    // the same value set above.
                    if (!wgtInKg)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, vehicleWeight.ToString());
                    }
                    logger.Debug("unladenWeight = " + vehicleWeight + debugKey);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle, vehicleWeight) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicleWeight + vehicle.getMonths() + true);
                    getOldFee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), this.getVehicleType(vehicle, vehicleWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicleWeight, vehicle.getMonths(), true, wgtInKg);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + getOldFee);
                }
                if (calcCanadianFeeInUsDollar)
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + getOldFee + " *" + percentTravelOld + "/" + 100 + ") *" + oldExchangeRate);
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + getOldFee + " *" + percentTravelOld + "/" + 100 + ")");
                }
                oldFees = 0.0;
                // Rounded in the same two steps as the new fee: prorate and round, then convert
                // and round.
                oldFees = this.roundFee(getOldFee * percentTravelOld / 100);
                oldFees = this.roundFee(oldFees * oldExchangeRate);

            }

            // Runs whether or not the lookup ran, so a credit with no months is recorded as
            // roundToFive of zero.
            oldFees = this.roundToFive(oldFees);
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
            logger.Debug("oldFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
          }

    }
}
