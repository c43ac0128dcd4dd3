/*
 * Computes a vehicle's new fee and its credit fee, writing every input, rate, formula string and
 * intermediate amount into the response under hand-calc keys. Each method looks up the maximum
 * gross weight, optionally takes an exchange rate from the query, and prorates an annual rate
 * looked up by weight over the number of days. It then applies the rounded travel percentage and
 * rounds to a dollar amount, adding a weight surcharge for VehicleTypes.BS vehicles above 32000
 * kg. Unless the supplement type or a weight change excludes it, each method adds a tax on the
 * purchase price based on years since purchase. The only shared field is the static logger, but
 * both methods read old and new vehicle data already stored in the response, so the caller must
 * fill those in first.
 */
namespace com.welvidex.feecalc.juris.sk {
    using com.welvidex.feecalc.busobj;
    using com.welvidex.feecalc.constants;
    using com.welvidex.feecalc.dto;
    using com.welvidex.feecalc.util;
    
    public class SaskatchewanFeeCalculator05012014 : SaskatchewanFeeCalculator04012014 {
        /// <summary>
        /// One static logger for this class; every debug line has the debugKey for the vehicle and
        /// jurisdiction appended so that output from different vehicles can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(SaskatchewanFeeCalculator05012014));

        /// <summary>
        /// Builds the new-fee total as the tax amount plus the weight or seat fee and stores it
        /// under NEW_FEE_BEFORE_ROUND without further rounding. For amend supplements it reads the
        /// old weight group and old vehicle from the response, so these must be set before this
        /// call.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // The effective date is written in MM/dd/yyyy form, while the rate lookups and key
            // strings below use the raw value of getFeeComputationDate.
            response.set(HandCalcKeys.NEW_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy"));
            response.set(HandCalcKeys.NEW_NUMBER_OF_DAYS, this.getNumberOfDays(vehicle, fleet) + "");
            // This weight serves three purposes: it is the lookup value for the fee rate, the
            // input to the kilogram surcharge, and the value compared against the old weight to
            // detect a weight change.
            int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
            logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);
            // When this config flag is false, exchangeRate stays 1.0 and no exchange-rate key is
            // written, so the multiplications by exchangeRate below leave the fees unchanged.
            bool booleanValue = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1.0d;
            if (booleanValue) {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
            }
            logger.Debug("exchangeRate = " + exchangeRate);
            double purchasePriceCad = vehicle.getPurchasePriceCad();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePriceCad + "");
            logger.Debug("purchasePrice = " + purchasePriceCad);
            // Adds 1 to the result of getYearsSincePurchage, so a result of 0 becomes 1. The count
            // runs to the fleet's effective date, and it replaces the weight as the lookup value
            // for the tax rate.
            int yearsSincePurchage = this.getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
            logger.Debug("yrsSincePurchased = " + yearsSincePurchage);
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsSincePurchage + "");
            double percentTravelNew = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravelNew + "");
            // The raw percentage is recorded, but only the rounded value enters the fee and tax
            // formulas.
            double roundPercentageTravel = this.roundPercentageTravel(percentTravelNew);
            logger.Debug("After rounding Mileage Percentage = " + roundPercentageTravel);
            double d = 0.0d;
            string supplementType = query.getSupplementType();
            bool z = false;
            // z becomes true only for an amend supplement, either directly or as a combined
            // supplement whose service type is amend, and only when the old vehicle's weight
            // differs from the new maximum gross weight. A true z suppresses the purchase-price
            // tax further down.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))) {
                if (response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction()) != maxGrossWeight) {
                    z = true;
                }
            }
            // VehicleTypes.BS vehicles get a seat fee with a possible weight surcharge; every
            // other type gets a plain weight fee. The seats value is read but plays no part in the
            // amount.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                int seats = vehicle.getSeats();
                // The key concatenates the same arguments given to getFeeRate, with no separators.
                // In C# the trailing 12 and false render as "12False".
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, false) + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + 12 + false);
                double feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, 12, false);
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, feeRate + "");
                response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + this.getNumberOfDays(vehicle, fleet) + "/" + 365);
                // Prorates the annual rate by days: a rate of 730 over 200 days gives 730*200/365
                // = 400.
                double numberOfDays = (feeRate * ((double) this.getNumberOfDays(vehicle, fleet))) / 365;
                response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, numberOfDays + "");
                response.set(HandCalcKeys.NEW_VEH_KG_WGT_CONVERSION_FORMULA, maxGrossWeight + "/" + 2.205);
                // Converts the weight to kilograms. For example, 77175 / 2.205 = 35000, which is
                // over 32000, so the surcharge branch runs.
                double d3 = maxGrossWeight / 2.205d;
                if (d3 > 32000.0d) {
                    double d4 = d3 - 32000.0d;
                    // Counts the excess in thousands of kilograms. An excess of 1234.56 kg
                    // becomes 1.23456, and 45.35 becomes 0.04535.
                    d4 = d4 / 1000.0d;
                    // The surcharge is 75 per 1000 kg of excess. This branch never records
                    // a seat-fee formula, so the hand-calc record shows no formula for the
                    // surcharge case.
                    double d5 = d4 * 75.0d;
                    double d6 = numberOfDays + d5;
                    // Continuing the example, an excess of 3000 kg counts as 3, giving 225, which
                    // is added to the prorated 400 for 625. At 80 percent travel that becomes 500
                    // before rounding and the exchange rate.
                    d = this.roundtoNearestDollar((d6 * roundPercentageTravel) / 100.0d) * exchangeRate;
                } else {
                    // The formula string shows the exchange-rate factor only when the config flag
                    // is on. The amount is multiplied by exchangeRate either way, and that
                    // multiplier is 1.0 when the flag is off.
                    response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, booleanValue ? numberOfDays + "*(" + roundPercentageTravel + "/" + 100 + ")*" + exchangeRate : numberOfDays + "*(" + roundPercentageTravel + "/" + 100 + ")");
                    d = this.roundtoNearestDollar((numberOfDays * roundPercentageTravel) / 100.0d) * exchangeRate;
                }
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, d + "");
            } else {
                // Same rate lookup and key layout as the seat branch; only the response keys
                // differ.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, false) + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + 12 + false);
                double feeRate2 = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, 12, false);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate2 + "");
                response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, feeRate2 + "*" + this.getNumberOfDays(vehicle, fleet) + "/" + 365);
                double numberOfDays2 = (feeRate2 * ((double) this.getNumberOfDays(vehicle, fleet))) / 365d;
                response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, numberOfDays2 + "");
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, booleanValue ? numberOfDays2 + "*(" + roundPercentageTravel + "/" + 100 + ")*" + exchangeRate : numberOfDays2 + "*(" + roundPercentageTravel + "/" + 100 + ")");
                // Rounding happens before the exchange rate is applied. For example, 400 prorated
                // at 80 percent gives 320, which is passed to roundtoNearestDollar and then
                // multiplied by exchangeRate.
                double roundtoNearestDollar = (this.roundtoNearestDollar((numberOfDays2 * roundPercentageTravel) / 100.0d)) * exchangeRate;
                d = roundtoNearestDollar;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, roundtoNearestDollar + "");
            }
            double d7 = 0.0d;
            // The tax is skipped for weight-change supplements and whenever z is true, leaving d7
            // at 0 so that the total is the fee alone.
            if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !z) {
                // The tax lookup passes true to getFeeType and as the last argument, and uses
                // yearsSincePurchage where the fee lookups use maxGrossWeight.
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, true) + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchage + 12 + true);
                double feeRate3 = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, true), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchage, 12, true);
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, feeRate3 + "");
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, purchasePriceCad + "*" + feeRate3 + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + roundPercentageTravel + "/" + 100 + ")");
                // Worked example: price 50000, rate 20, 6 months and 50 percent travel give
                // 50000*20/1000 = 1000, then *6/12 = 500, then *50/100 = 250. This amount is
                // neither rounded nor multiplied by exchangeRate.
                d7 = ((((purchasePriceCad * feeRate3) / 1000.0d) * vehicle.getMonths()) / 12.0d) * roundPercentageTravel / 100.0d;
                response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, d7 + "");
            }
            // Records the sum as a "tax+fee" string, for example "250+320", before adding the two
            // values.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, d7 + "+" + d);
            double d8 = d7 + d;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, d8 + "");
            logger.Debug("newFees = " + d8 + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Computes the credit for the existing registration in the same way as getNewFees, but
        /// writes OLD_ keys and allows more cases in which the tax is skipped.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            double d = 0.0d;
            // A vehicle with zero or negative months skips the whole calculation, so only
            // CREDIT_FEE_BEFORE_ROUND is written, with the value 0.
            if (vehicle.getMonths() > 0) {
                response.set(HandCalcKeys.OLD_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy"));
                response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, this.getNumberOfDays(vehicle, fleet) + "");
                int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
                logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);
                string supplementType = query.getSupplementType();
                bool booleanValue = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1.0d;
                if (booleanValue) {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
                    logger.Debug("exchangeRate = " + exchangeRate);
                }
                double purchasePriceCad = vehicle.getPurchasePriceCad();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePriceCad + "");
                logger.Debug("purchasePrice = " + purchasePriceCad);
                // Unlike the new-fee path, which counts to the fleet's effective date, years here
                // are counted to the vehicle's fee computation date.
                int yearsSincePurchage = this.getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
                logger.Debug("yrsSincePurchased = " + yearsSincePurchage);
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsSincePurchage + "");
                double percentTravelOld = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravelOld + "");
                double roundPercentageTravel = this.roundPercentageTravel(percentTravelOld);
                logger.Debug("After rounding Mileage Percentage = " + roundPercentageTravel);
                double d2 = 0.0d;
                bool z = false;
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))) {
                    // Both weights here come from the response, the new vehicle against its weight
                    // group and the old vehicle against the old weight group, rather than from
                    // maxGrossWeight. The response therefore needs both vehicles and both weight
                    // groups set.
                    if (response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction()) != response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction())) {
                        z = true;
                    }
                }
                // The seat and weight branches repeat the new-fee arithmetic; the excess-weight
                // branch likewise writes no seat-fee formula.
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                    int seats = vehicle.getSeats();
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, false) + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + 12 + false);
                    double feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, 12, false);
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, feeRate + "");
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + this.getNumberOfDays(vehicle, fleet) + "/" + 365);
                    double numberOfDays = (feeRate * ((double) this.getNumberOfDays(vehicle, fleet))) / 365;
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, numberOfDays + "");
                    response.set(HandCalcKeys.OLD_VEH_KG_WGT_CONVERSION_FORMULA, maxGrossWeight + "/" + 2.205);
                    double d4 = maxGrossWeight / 2.205d;
                    if (d4 > 32000.0d) {
                        double d5 = d4 - 32000.0d;
                        // Same count in thousands of kilograms as the new-fee path.
                        d5 = d5 / 1000.0d;
                        double d6 = d5 * 75.0d;
                        double d7 = numberOfDays + d6;
                        d2 = this.roundtoNearestDollar((d7 * roundPercentageTravel) / 100.0d) * exchangeRate;
                    } else {
                        response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, booleanValue ? numberOfDays + "*(" + roundPercentageTravel + "/" + 100 + ")*" + exchangeRate : numberOfDays + "*(" + roundPercentageTravel + "/" + 100 + ")");
                        d2 = this.roundtoNearestDollar((numberOfDays * roundPercentageTravel) / 100.0d) * exchangeRate;
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, d2 + "");
                } else {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, false) + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + 12 + false);
                    double feeRate2 = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, false), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, 12, false);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate2 + "");
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, feeRate2 + "*" + this.getNumberOfDays(vehicle, fleet) + "/" + 365);
                    double numberOfDays2 = (feeRate2 * ((double) this.getNumberOfDays(vehicle, fleet))) / 365d;
                    response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, numberOfDays2 + "");
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, booleanValue ? numberOfDays2 + "*(" + roundPercentageTravel + "/" + 100 + ")*" + exchangeRate : numberOfDays2 + "*(" + roundPercentageTravel + "/" + 100 + ")");
                    // The value is rounded first and then converted with the exchange rate, the
                    // same order as in the new-fee path.
                    double roundtoNearestDollar = this.roundtoNearestDollar((numberOfDays2 * roundPercentageTravel) / 100.0d);
                    d2 = roundtoNearestDollar * exchangeRate;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, d2 + "");
                }
                double d8 = 0.0d;
                // The tax credit is skipped for weight-change and delete-vehicle supplements, for
                // a combined supplement whose service type is delete, for add-with-transfer, and
                // whenever z is true. In each of these cases d8 stays 0.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.DELETE_VEHICLE) && (!StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) || !StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE)) && !z && !StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER)) {
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle, true) + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsSincePurchage + 12 + true);
                    d8 = this.getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle, true), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSincePurchage, 12, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, d8 + "");
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, purchasePriceCad + "*" + d8 + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + roundPercentageTravel + "/" + 100 + ")");
                    // d8 first holds the looked-up rate and is then overwritten with the tax
                    // amount, so the rate is only kept in OLD_VEHICLE_TAX_FEE_RATE.
                    d8 = ((((purchasePriceCad * d8) / 1000.0d) * vehicle.getMonths()) / 12.0d) * roundPercentageTravel / 100.0d;
                    response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, d8 + "");
                }
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, d8 + "+" + d2);
                d = d8 + d2;
            }
            // Written on both paths, so a credit with no months still leaves a "0" entry in the
            // response.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, d + "");
            logger.Debug("oldFees = " + d + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
}
