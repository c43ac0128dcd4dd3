/*
 * Computes Calrario registration fees for one vehicle in two passes, a new-fee pass and a
 * credit-fee pass, and writes every rate, lookup key, formula text and rounded amount into the
 * shared VehicleFeeResponse as strings. Both passes build the same parts: weight fee, age fee,
 * seat fee, bridge fee, road fee, road usage fee and ownership tax. Each part is prorated by a
 * percent-of-travel figure and passed through roundFee before the parts are summed. getCreditFees
 * reads the unprorated new bridge, road and road usage values back from the response and uses them
 * as upper limits. getNewFees must therefore fill that same response first, or those credit parts
 * are not computed.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.co {
    /// <summary>
    /// Calrario fee calculator that replaces the new-fee and credit-fee calculations of the class
    /// it extends.
    /// </summary>
    public class CalrarioFeeCalculator03032023 : CalrarioFeeCalculator04052022 {
        /// <summary>
        /// Class-wide logger. Each step of both fee passes writes its inputs and intermediate
        /// values at debug level, so the log mirrors the formula strings placed in the response.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CalrarioFeeCalculator03032023));

        /// <summary>
        /// Fills the NEW_* keys of response for the vehicle as it will be registered. The inputs
        /// are only read, and all output goes through response.set: the final sum is stored under
        /// NEW_FEE_BEFORE_ROUND, not returned. Most table lookups pass the vehicle's months
        /// unchanged, while the bridge, road and road usage lookups cap months at 12.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
            logger.Debug("ENTRY");
            logger.Debug("Query = " + query);
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);
            logger.Debug("Test Log");
            // The flags are compared with Equals against "Y", so any other value, such as "y" or
            // blank, is recorded as "N" here and fails every later "Y" test as well.
            if (vehicle.getCalrarioFlag().Equals("Y")) {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, (object)"Y");
            } else {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, (object)"N");
            }

            if (vehicle.getCalrarioTrailerFlag().Equals("Y")) {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, (object)"Y");
            } else {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, (object)"N");
            }

            // The special-truck indicator is copied as it stands. Further down, the value "Y"
            // selects the two-part weight fee for non-BS vehicles above 16000 unladen.
            response.set(HandCalcKeys.NEW_CO_SPECIAL_TRUCK, (object)vehicle.getCalrarioSpecialTrackIndicator());

            // The maximum gross weight comes from the weight group table, keyed by the vehicle's
            // group number and the jurisdiction code. It feeds the GF, S2 and getWeightFeeType
            // lookups, while the UF, SU, bridge, road and road usage lookups use unladen weight
            // instead.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            // Every value goes into the response as text, through ToString or by joining with "".
            // The stored numbers therefore follow the current culture's number format.
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, (object)maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

            // Determine total years
            int years = this.getyrs(vehicle, fleet);
            // The getyrs result is made one-based here, so a vehicle for which getyrs returns 0
            // counts as year 1. This incremented value picks the ownership-tax bracket (4 and
            // below, 5 to 9, 10 and above) and feeds the rate lookup. The age fee undoes the
            // increment through yearsMinusOne.
            years++;
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, (object)years.ToString());
            logger.Debug("YearsInService :: " + years);

            // The new-side percentage is used exactly as the jurisdiction returns it, without
            // roundPercentageTravel, unlike getCreditFees. It is stored under two keys and later
            // divided by 100 to prorate every part. For example, 62.5 turns a weight fee of 400
            // into 250 before roundFee.
            double percentagetravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (object)(percentagetravel + ""));
            response.set(HandCalcKeys.PERCENTTRAVELNEW, (object)(percentagetravel + ""));
            logger.Debug("After rounding Mileage Percentage = " + percentagetravel);

            string supplementType = query.getSupplementType();
            bool IsWeightGrupChanged = false;
            bool IsUnladenWeightChanged = false;
            // Weight-group and unladen-weight changes are only detected for an amend-vehicle
            // supplement, or for a combined supplement whose response service type is
            // amend-vehicle; for any other supplement type both flags stay false. The comparison
            // reads the new and old vehicles and weight groups from the response, not from the
            // vehicle and weightGroup parameters, so those response fields must be filled for
            // these supplement types.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.AMEND_VEHICLE }) ||
               (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))) {
                // Do the comparison for amendment
                int newVehicleWeightGroup = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                int oldVehicleWeightGroup = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                // Compares the maximum gross weights that the two group numbers map to, not the
                // group numbers themselves. Two groups with the same weight therefore count as no
                // change. A change skips the age, bridge and road fees further down.
                if (oldVehicleWeightGroup != newVehicleWeightGroup) {
                    IsWeightGrupChanged = true;
                }

                int newVehicleUnladenWeight = response.getNewVehicle().getUnladenWeight();
                int oldVehicleUnladenWeight = response.getOldVehicle().getUnladenWeight();
                // A change in unladen weight only skips the road usage fee section. The age,
                // bridge and road fees test the weight-group flag instead.
                if (newVehicleUnladenWeight != oldVehicleUnladenWeight) {
                    IsUnladenWeightChanged = true;
                }
            }

            double totalSeatFee = 0;
            // Seat fees apply only when the vehicle type equals VehicleTypes.BS. For every other
            // type totalSeatFee stays 0 and adds nothing to the total.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                // With 14 or more seats, the first 14 are charged at the rate looked up with 14 in
                // the seat slot. Any further seats are charged at the rate looked up with 999999
                // in that slot. For 20 seats at rates 5 and 3: 5*14 = 70, plus 3*6 = 18, gives 88.
                if (vehicle.getSeats() >= 14) {
                    // The key string joins the same arguments that the next getFeeRate call
                    // receives, with no separators. It is only a trace of the lookup inputs, and
                    // it must be kept in step with the call whenever either one changes; the same
                    // holds for every _KEY entry in this class.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.SF + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 14 + vehicle.getMonths() + true));
                    double seat14Fee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, (object)(seat14Fee + ""));
                    logger.Debug("seat14Fee = " + seat14Fee);
                    double totalSeat14Fee = seat14Fee * 14;
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, (object)(seat14Fee + "*14"));
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*14" + " = " + totalSeat14Fee);
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, (object)(totalSeat14Fee + ""));
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
                    int remainingSeats = vehicle.getSeats() - 14;
                    double totalSeatMore14Fee = 0;
                    // Exactly 14 seats leaves remainingSeats at 0. No second lookup happens, and
                    // the more-than-14 keys are not written for this vehicle.
                    if (remainingSeats > 0) {
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.SF + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true));
                        double moreSeatFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE, (object)(moreSeatFee + ""));
                        logger.Debug("moreSeatFee = " + moreSeatFee);
                        totalSeatMore14Fee = moreSeatFee * remainingSeats;
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_FORMULA, (object)(moreSeatFee + "*" + remainingSeats));
                        logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + remainingSeats);
                        response.set(HandCalcKeys.NEW_TOTAL_MORE14_SEAT_FEE, (object)(totalSeatMore14Fee + ""));
                        logger.Debug("totalSeat14Fee = " + totalSeatMore14Fee);
                    }

                    // The combined seat fee is not prorated here. It is multiplied by the travel
                    // percentage and rounded with the other parts near the end of the method.
                    totalSeatFee = totalSeat14Fee + totalSeatMore14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, (object)(totalSeatFee + ""));
                    logger.Debug("total Seat Fee = " + totalSeatFee);
                } else {
                    // Under 14 seats, one rate is looked up with the actual seat count in the seat
                    // slot and then multiplied by that count. For 10 seats at rate 6 the seat fee
                    // is 60. The results still go under the 14SEAT keys.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.SF + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getSeats() + vehicle.getMonths() + true));
                    double seat14Fee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(), vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, (object)(seat14Fee + ""));
                    logger.Debug("seat14Fee = " + seat14Fee);
                    double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, (object)(seat14Fee + "*" + vehicle.getSeats()));
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats() + " = " + totalSeat14Fee);
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, (object)(totalSeat14Fee + ""));
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
                    totalSeatFee = totalSeat14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, (object)(totalSeatFee + ""));
                    logger.Debug("total Seat Fee = " + totalSeatFee);
                }
            }

            // Years above 9 set the last getFeeRate argument to true for the rate lookup. Every
            // other lookup in this class passes the literal true there.
            bool onlyReportLastThreeYears = false;
            if (years > 9) {
                onlyReportLastThreeYears = true;
            }
            // The rate lookup passes years where other lookups pass a weight or seat count, and 12
            // where others pass months, so the rate is an annual figure. Proration by months
            // happens in the ownership tax formula instead. getRateFeeType with "new" chooses the
            // fee type.
            response.set(HandCalcKeys.NEW_RATE_FEE_KEY, (object)(jurisdiction.getJurisdiction() + this.getRateFeeType(vehicle, fleet, "new") + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + years + 12 + onlyReportLastThreeYears));
            double rateFee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getRateFeeType(vehicle, fleet, "new"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), years, 12, onlyReportLastThreeYears);

            // Under 10 years, the table value is divided by 1000 so it can multiply the factory
            // price; a table value of 21 becomes 0.021. From 10 years on, the value is kept as is,
            // but the ownership tax replaces it with a flat 3 unless the fleet is
            // RENAL_LESS_45DAYS.
            if (years < 10) {
                rateFee = rateFee / 1000;
            }

            // NEW_RATE_FEE now holds the converted multiplier under 10 years and the raw table
            // value otherwise. The ownership-tax floor further down may overwrite it.
            response.set(HandCalcKeys.NEW_RATE_FEE, (object)(rateFee + ""));
            logger.Debug("rateFee = " + rateFee);

            logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());
            double factoryPrice = 0;
            // The price source is the purchase price when the MCO flag is "Y" and unladen weight
            // is above 16000, and the factory price otherwise. The string == here compares text
            // values.
            if (vehicle.getMcoFlag() == "Y" && vehicle.getUnladenWeight() > 16000) {
                factoryPrice = vehicle.getPurchasePrice();
            } else {
                factoryPrice = vehicle.getFactoryPrice();
                // The exchange conversion applies only on the factory-price path, only when the
                // base jurisdiction is Manitoba, and only when the calc-canadian-fee-in-us-dollar
                // setting is false; the purchase price is not converted. A price of 50000 at rate
                // 0.75 becomes 37500.
                if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar") && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), new string[] { Jurisdictions.MANITOBA })) {
                    // Manitoba requires the Factory price to be converted to USD from CAD. Converting back to US due to passing Base Jurisdiction Fees
                    double exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);
                    factoryPrice = factoryPrice * exchangeRate;
                }
            }
            // A price of 0 from either source falls back to the table price from
            // FeeDriver.getFacPriceCO, keyed by category, model year and axle count. The category
            // is BS for BS vehicles; otherwise it is TT above 16000 unladen and TK at or below.
            // Because factoryPrice is 0 here, the inequality check replaces it with any nonzero
            // table price, and a table price of 0 leaves it at 0.
            if (factoryPrice == 0) {
                FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                string aType = "";
                if (vehicle.getVehicleType() == VehicleTypes.BS) {
                    aType = VehicleTypes.BS;
                } else if (vehicle.getUnladenWeight() > 16000) {
                    aType = VehicleTypes.TT;
                } else {
                    aType = VehicleTypes.TK;
                }
                double tmFactoryPrice = feeDriver.getFacPriceCO(aType, vehicle.getModelYear(), vehicle.getAxels());
                // Will take the factory price only fromm table if it's not matching with screen factory price.
                if (factoryPrice != tmFactoryPrice) {
                    factoryPrice = tmFactoryPrice;
                }
            }

            // The price is cut by a quarter when unladen weight is at most 16000, or when the fuel
            // type is one of the listed hybrid, electric or natural gas types; 40000 becomes
            // 30000. The cut comes after the table fallback, so table prices are reduced too.
            if (vehicle.getUnladenWeight() <= 16000 || StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), new string[] { FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.NATURAL_GAS, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.COMPRESSED_NATURAL_GAS })) {
                factoryPrice = factoryPrice * 0.75;
            }

            double ownerShipTaxFee = 0.0;
            double finalownerShipTaxFee = 0.0;

            // RENAL_LESS_45DAYS fleets pay no ownership tax. Both tax values stay 0, and none of
            // the ownership keys are written.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType())) {
                logger.Debug("ownerShipTaxFee is not calculated");
            } else {
                // The ownership-tax brackets use the one-based years. From 5 to 9 years the tax is
                // rate times price with a floor; from 10 years up it is a flat 3; at 4 and below
                // it is rate times price. Each bracket then prorates by months/12. For 3 years, a
                // table value of 21, a reduced price of 30000 and 12 months: 0.021*30000*12/12 =
                // 630.
                if (years > 4 && years < 10) {
                    // The floor checks the annual amount before proration. When rate times price
                    // is under 10, the annual amount becomes 10 and is then prorated. For 6 years,
                    // rate 0.009 and price 1000, 9 is under 10, so with 6 months the tax is
                    // 10*6/12 = 5. NEW_RATE_FEE is rewritten to 10 so that it matches the formula.
                    if (rateFee * factoryPrice < 10) {
                        rateFee = 10;
                        response.set(HandCalcKeys.NEW_RATE_FEE, (object)(rateFee + ""));
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, (object)("(" + rateFee + "*" + vehicle.getMonths() + "/" + 12 + ")"));
                        ownerShipTaxFee = rateFee * vehicle.getMonths() / 12;
                    } else {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, (object)("(" + rateFee + "*" + factoryPrice + "*" + vehicle.getMonths() + "/" + 12 + ")"));
                        ownerShipTaxFee = rateFee * factoryPrice * vehicle.getMonths() / 12;
                    }
                } else {
                    if (years > 9) {
                        // From 10 years up, the table rate is dropped and a flat annual 3 is used
                        // whatever the price. With 6 months that gives 3*6/12 = 1.5. NEW_RATE_FEE
                        // is not rewritten in this branch, so it still holds the table value.
                        rateFee = 3;
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, (object)("(" + rateFee + "*" + vehicle.getMonths() + "/" + 12 + ")"));
                        ownerShipTaxFee = rateFee * vehicle.getMonths() / 12;
                    } else {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, (object)("(" + rateFee + "*" + factoryPrice + "*" + vehicle.getMonths() + "/" + 12 + ")"));
                        ownerShipTaxFee = rateFee * factoryPrice * vehicle.getMonths() / 12;
                    }
                }

                // The tax is formatted to two decimals for the response. The semi-final formula
                // text embeds this formatted string, while the arithmetic that follows keeps the
                // unformatted double.
                String ownerShipTaxFeeAsString = string.Format("{0:0.00}", ownerShipTaxFee);
                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, (object)ownerShipTaxFeeAsString);

                logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);

                // Prorated by the travel percentage and then rounded with roundFee; only the
                // rounded value is added to newFees. This part is prorated here rather than in the
                // block near the end, so finalownerShipTaxFee stays 0 whenever the tax is skipped.
                finalownerShipTaxFee = ownerShipTaxFee * (percentagetravel / 100);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, (object)("(" + percentagetravel + "/" + 100 + ")" + "*" + ownerShipTaxFeeAsString));
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE, (object)(finalownerShipTaxFee + ""));
                logger.Debug("semiFinalOwnerShipTaxFee = " + finalownerShipTaxFee);
                finalownerShipTaxFee = this.roundFee(finalownerShipTaxFee);
                response.set(HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE, (object)(finalownerShipTaxFee + ""));
            }

            double ageFee = 0.0;
            double feeRate = 0.0;
            // Selects the weight fee; the first match wins. Non-BS vehicles at or under 10000
            // unladen, or non-BS vehicles with trailer flag "N" at or under 16000, use the UF rate
            // by unladen weight. Otherwise, non-BS vehicles with Calrario flag "N" use GF by
            // maximum gross weight, and non-BS special trucks above 16000 use the two-part fee.
            // All the rest, including every BS vehicle, use getWeightFeeType.
            if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType())) ||
                    vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.UF + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true));
                // The UF rate is stored under NEW_FEE_RATE rather than
                // NEW_VEHICLE_WEIGHT_FEE_RATE, but it is still the feeRate that gets prorated and
                // summed near the end.
                feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, (object)(feeRate + ""));
            } else if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.GF + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true));
                feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (object)(feeRate + ""));
                logger.Debug("feeRate = " + feeRate);
            } else if (vehicle.getCalrarioSpecialTrackIndicator().Equals("Y") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) && vehicle.getUnladenWeight() > 16000) { // Two fees are calculated for a special truck
                response.set(HandCalcKeys.NEW_REG_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.SU + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true));
                feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SU, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_REG_FEE_RATE, (object)(feeRate + ""));
                logger.Debug("feeRate = " + feeRate);
                response.set(HandCalcKeys.NEW_FEE_RATE2_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.S2 + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true));
                double feeRate2 = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE2, (object)(feeRate2 + ""));
                logger.Debug("new fee rate 2 = " + feeRate2);
                // In this branch the formula text, not the lookup key, is written under
                // NEW_VEHICLE_WEIGHT_FEE_KEY, replacing nothing set earlier in this pass.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (object)(feeRate + " + (Math.Ceiling((" + vehicle.getUnladenWeight() + " - 16000) / 100.0) * " + feeRate2));
                // Adds the S2 rate once for each started 100 units of unladen weight above 16000.
                // At 16250 the excess of 250 gives 2.5, rounded up to 3, so feeRate = SU rate +
                // 3*S2 rate. The cast to double before dividing lets the ceiling act; integer
                // division would drop the fraction first.
                feeRate += Math.Ceiling((double) (vehicle.getUnladenWeight() - 16000) / 100.0) * feeRate2;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (object)(feeRate + ""));
            } else {
                // Private fleets get "P" as the carrier argument unless the vehicle is BS; all
                // others get CarrierTypes.ALL. The same expression appears in both the key and the
                // call, and the two must change together.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (object)(jurisdiction.getJurisdiction() + this.getWeightFeeType(fleet, vehicle) + this.getVehicleType(vehicle) + 0
                        + ((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true));
                feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getWeightFeeType(fleet, vehicle), this.getVehicleType(vehicle), 0, (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

                // Only this branch stores the weight rate formatted to two decimals. feeRate
                // itself stays unformatted for the proration near the end.
                string feeRateAsString = string.Format("{0:0.00}", feeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (object)(feeRateAsString + ""));
                logger.Debug("feeRate = " + feeRate);
            }

            double bridgeFee = 0;
            double roadFee = 0;
            double roadUsageFee = 0;
            // The lighter-vehicle age lookup uses the getyrs value from before the increment;
            // years 3 looks up 2.
            int yearsMinusOne = years - 1;

            if (!StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.WEIGHT_CHANGE }) && !IsWeightGrupChanged) { // If no weight group changed than age fee is calculated.
                                                                                                                                                   // Age Fee changes for a 16,01 commercial vehicle
                if (vehicle.getUnladenWeight() > 16000) {
                    // Above 16000 unladen, the A2 rate is looked up with 0 in the weight slot, so
                    // age does not enter the lookup. At or below 16000, the AF rate uses
                    // yearsMinusOne. Both lookups pass the vehicle's months.
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.A2 + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true));
                    ageFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.A2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, (object)(ageFee + ""));
                } else {
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsMinusOne + vehicle.getMonths() + true));
                    ageFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsMinusOne, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, (object)(ageFee + ""));
                }
                logger.Debug("ageFee = " + ageFee);
            }

            // 45Days Fees are not required
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()) || (StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.FOR_HIRE_RENTAL) && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))) {
                // Bridge and road fees stay 0 for RENAL_LESS_45DAYS fleets and for FOR_HIRE_RENTAL
                // fleets whose base jurisdiction is VELVANIA. This pass then writes no
                // NEW_VEHICLE_BRIDGE_FEE or NEW_VEHICLE_ROAD_FEE, so getCreditFees gets no
                // positive cap from this pass.
                logger.Debug("bridgeFee is not calculated");
            } else { // One time annual fee added when a vehicle enters Calrario
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.WEIGHT_CHANGE }) && !IsWeightGrupChanged) { // If no weight group changed than bridge fee is calculated
                    // The bridge fee uses vehicle type "BR" for BS vehicles and "AA" otherwise,
                    // with months capped at 12: 15 months looks up 12, and 7 months looks up 7.
                    // The formatted, unprorated value stored under NEW_VEHICLE_BRIDGE_FEE is what
                    // getCreditFees reads back as its bridge cap.
                    response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA") + 0 +
                            CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true));
                    bridgeFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                    string bridgeFeeAsString = string.Format("{0:0.00}", bridgeFee);
                    response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE, (object)(bridgeFeeAsString + ""));
                    logger.Debug("BridgeFee = " + bridgeFee);
                    // For NEW Road Fees trailer or truck have to be used
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.RF + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true));
                    // The road fee uses getVehicleType(vehicle) rather than a fixed type, with the
                    // same 12-month cap. NEW_VEHICLE_ROAD_FEE holds the unprorated value that
                    // becomes the credit road cap.
                    roadFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, (object)(roadFee + ""));
                    logger.Debug("RoadFee = " + roadFee);
                }
            }

            // The road usage fee is skipped when an amendment changed unladen weight or the
            // supplement is a weight change. At or under 10000 unladen, the three listed hybrid
            // and electric fuels pay EF plus a second rate. Heavier electric vehicles pay EF
            // alone, and every other fuel pays nothing here.
            if (!IsUnladenWeightChanged && !StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.WEIGHT_CHANGE })) {
                if (vehicle.getUnladenWeight() <= 10000 && StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), new string[] { FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE })) {
                    // Road Usage Fee for under 10,000 lb Hybrids
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_KEY, (object) (jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true));
                    roadUsageFee = this.getFeeRate (jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);

                    // Hybrid Fee break-down for Electric and Non-Gas/Diesel rates
                    double roadUsageFeeElectricOrNonGasOLine = 0;
                    // The second fee type comes from getFeeTypeForElectricFuel: FE for the
                    // electric fuel type, and HE for the two hybrid types that reach this branch.
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_KEY_2, (object) (jurisdiction.getJurisdiction() + getFeeTypeForElectricFuel(vehicle.getFuelType()) + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true));
                    roadUsageFeeElectricOrNonGasOLine = this.getFeeRate (jurisdiction.getJurisdiction(), getFeeTypeForElectricFuel(vehicle.getFuelType()), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE_2, (object) (roadUsageFeeElectricOrNonGasOLine + ""));
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE_1, (object) (roadUsageFee + ""));

                    // Both parts are summed; EF 4 and a second rate of 6 give 10. The sum is
                    // stored unprorated under NEW_VEHICLE_ROAD_USAGE_FEE_RATE, and getCreditFees
                    // reads it as the cap for the old road usage fee.
                    roadUsageFee = roadUsageFee + roadUsageFeeElectricOrNonGasOLine;

                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE, (object) (roadUsageFee + ""));
                    logger.Debug("RoadFee = " + roadUsageFee);
                } else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), new string[] { FuelTypes.ELECTRIC })) {
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true));
                    roadUsageFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE, (object)(roadUsageFee + ""));
                    logger.Debug("RoadFee = " + roadUsageFee);
                }
            }

            // Each remaining part is prorated with the same factor and rounded on its own before
            // summing, so the total can differ from rounding the prorated sum once. Each formula
            // key is written before its value is replaced, so the formulas show the unprorated
            // amounts.
            double percentageTravelInDouble = percentagetravel / 100;

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, (object)(feeRate + "*" + percentagetravel + "/100"));
            // A feeRate of 400 at 62.5 percent becomes 400*0.625 = 250 before roundFee.
            feeRate = this.roundFee(feeRate * (percentageTravelInDouble));
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (object)(feeRate + ""));

            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, (object)(ageFee + "*" + percentagetravel + "/100"));
            ageFee = this.roundFee(ageFee * percentageTravelInDouble);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, (object)(ageFee + ""));

            response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_FORMULA, (object)(bridgeFee + "*" + percentagetravel + "/100"));
            bridgeFee = this.roundFee(bridgeFee * percentageTravelInDouble);
            response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_AFTER_ROUND, (object)(bridgeFee + ""));

            response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, (object)(totalSeatFee + "*" + percentagetravel + "/100"));
            totalSeatFee = this.roundFee(totalSeatFee * percentageTravelInDouble);
            response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, (object)(totalSeatFee + ""));

            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_FORMULA, (object)(roadFee + "*" + percentagetravel + "/100"));
            roadFee = this.roundFee(roadFee * percentageTravelInDouble);
            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_AFTER_ROUND, (object)(roadFee + ""));

            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_FORMULA, (object)(roadUsageFee + "*" + percentagetravel + "/100"));
            roadUsageFee = this.roundFee(roadUsageFee * percentageTravelInDouble);
            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_AFTER_ROUND, (object)(roadUsageFee + ""));

            // newFees adds the seven rounded parts, including the ownership tax that was already
            // prorated and rounded earlier. The result is written only to the response.
            double newFees = feeRate + ageFee + totalSeatFee + bridgeFee + roadFee + finalownerShipTaxFee + roadUsageFee;
            logger.Debug("NewFees = ((" + feeRate + "+" + ageFee + "+" + totalSeatFee + "+" + bridgeFee + "+" + roadFee + "+" + roadUsageFee + "+" + finalownerShipTaxFee + " = " + newFees);
            // NEW_FEE_COMPUTE holds the parts as one plus-joined string for display. The text is
            // not parsed back anywhere in this class.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, (object)(feeRate + "+" + ageFee + "+" + totalSeatFee + "+" + bridgeFee + "+" + roadFee + "+" + roadUsageFee + "+" + finalownerShipTaxFee));
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (object)(newFees + ""));
            logger.Debug("newFees = " + newFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Fills the OLD_* and CREDIT_* keys for the vehicle's current registration, mirroring
        /// getNewFees but with an adjusted month count. When the adjusted months are 0 or less,
        /// only CREDIT_FEE_BEFORE_ROUND is written, as 0. The bridge, road and road usage credits
        /// are computed only when the matching new values already in response are positive, and are
        /// capped by them.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
            logger.Debug("ENTRY");
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);

            // True only for a combined supplement whose business service is plate transfer. It
            // shortens months by one and skips the bridge, road and road usage credits.
            bool skipBridgeAndRoadFees = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.COMBINED }) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), new string[] { ServiceTypes.PLATE_TRANSFER });

            // Determine total months
            int months = vehicle.getMonths();
            // For a "DEV" supplement, months is the distance from the fee computation month to the
            // registration month. Reg month 9 in the same year as a fee month of 3 gives 9 + 0 - 3
            // = 6; reg month 2 of the next year after a fee month of 11 gives 2 + 12 - 11 = 3. A
            // registration month at or before the fee month gives 0 or less and skips the credit.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { "DEV" })) {
                months = query.getRegMonth() + (query.getRegYear() - vehicle.getFeeComputationDateAsDate().Year) * 12 - vehicle.getFeeComputationDateAsDate().Month;
            } else if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) | skipBridgeAndRoadFees) { // This factor goes in, as we do not need to roll-up the months
                // One month less than the vehicle's count: 12 becomes 11, and 1 becomes 0, which
                // skips the credit.
                months = vehicle.getMonths() - 1;
            }

            double creditFees = 0.0;
            // All of the credit work sits inside this guard. Most lookups pass the adjusted months
            // in place of vehicle.getMonths(); the bridge, road and road usage lookups further
            // down are the exceptions.
            if (months > 0) {
                if (vehicle.getCalrarioFlag().Equals("Y")) {
                    response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE, (object)"Y");
                } else {
                    response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE, (object)"N");
                }

                if (vehicle.getCalrarioTrailerFlag().Equals("Y")) {
                    response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, (object)"Y");
                } else {
                    response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, (object)"N");
                }

                response.set(HandCalcKeys.OLD_CO_SPECIAL_TRUCK, (object)vehicle.getCalrarioSpecialTrackIndicator());

                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, (object)Convert.ToString(maximumGrossWeight));
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

                // Determine total years
                int years = this.getyrs(vehicle, fleet);
                years++;
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, (object)Convert.ToString(years));
                logger.Debug("YearsInService :: " + years);

                // Unlike the new side, the old percentage goes through roundPercentageTravel
                // before use. The rounded value prorates every credit part and is stored under
                // PERCENTTRAVELOLD and, near the end, under OLD_VEHICLE_PERCENT_TRAVEL.
                double percentagetravel = jurisdiction.getPercentTravelOld();
                percentagetravel = this.roundPercentageTravel(percentagetravel);
                response.set(HandCalcKeys.PERCENTTRAVELOLD, (object)(percentagetravel + ""));
                logger.Debug("After rounding Mileage Percentage = " + percentagetravel);

                string supplementType = query.getSupplementType();
                bool IsWeightGrupChanged = false;
                bool IsUnladenWeightChanged = false;

                // Uses the same amendment detection as getNewFees, reading the response's new and
                // old vehicles. The flags skip the credit age fee and the credit road usage fee;
                // the credit bridge and road fees do not test IsWeightGrupChanged.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.AMEND_VEHICLE }) ||
                   (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))) {
                    // Do the comparison for amendment
                    int newVehicleWeightGroup = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldVehicleWeightGroup = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (oldVehicleWeightGroup != newVehicleWeightGroup) {
                        IsWeightGrupChanged = true;
                    }

                    int newVehicleUnladenWeight = response.getNewVehicle().getUnladenWeight();
                    int oldVehicleUnladenWeight = response.getOldVehicle().getUnladenWeight();
                    if (newVehicleUnladenWeight != oldVehicleUnladenWeight) {
                        IsUnladenWeightChanged = true;
                    }
                }

                double totalSeatFee = 0;
                // The seat credit follows the same split at 14 seats as the new side, passing the
                // adjusted months in place of the vehicle's months.
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                    if (vehicle.getSeats() >= 14) {
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.SF + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 14 + months + true));
                        double seat14Fee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, months, true);
                        response.set(HandCalcKeys.OLD_14SEAT_FEE, (object)(seat14Fee + ""));
                        logger.Debug("seat14Fee = " + seat14Fee);
                        double totalSeat14Fee = seat14Fee * 14;
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, (object)(seat14Fee + "*14"));
                        logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*14" + " = " + totalSeat14Fee);
                        response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, (object)(totalSeat14Fee + ""));
                        logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
                        int remainingSeats = vehicle.getSeats() - 14;
                        double totalSeatMore14Fee = 0;
                        if (remainingSeats > 0) {
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.SF + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + months + true));
                            double moreSeatFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, months, true);
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE, (object)(moreSeatFee + ""));
                            logger.Debug("moreSeatFee = " + moreSeatFee);
                            totalSeatMore14Fee = moreSeatFee * remainingSeats;
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_FORMULA, (object)(moreSeatFee + "*" + remainingSeats));
                            logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + remainingSeats);
                            response.set(HandCalcKeys.OLD_TOTAL_MORE14_SEAT_FEE, (object)(totalSeatMore14Fee + ""));
                            logger.Debug("totalSeat14Fee = " + totalSeatMore14Fee);
                        }

                        totalSeatFee = totalSeat14Fee + totalSeatMore14Fee;
                        response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, (object)(totalSeatFee + ""));
                        logger.Debug("total Seat Fee = " + totalSeatFee);
                    } else {
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.SF + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getSeats() + months + true));
                        double seat14Fee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(), months, true);
                        response.set(HandCalcKeys.OLD_14SEAT_FEE, (object)(seat14Fee + ""));
                        logger.Debug("seat14Fee = " + seat14Fee);
                        double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, (object)(seat14Fee + "*" + vehicle.getSeats()));
                        logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats() + " = " + totalSeat14Fee);
                        response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, (object)(totalSeat14Fee + ""));
                        logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
                        totalSeatFee = totalSeat14Fee;
                        response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, (object)(totalSeatFee + ""));
                        logger.Debug("total Seat Fee = " + totalSeatFee);
                    }
                }

                bool onlyReportLastThreeYears = false;
                if (years > 9) {
                    onlyReportLastThreeYears = true;
                }

                response.set(HandCalcKeys.OLD_RATE_FEE_KEY, (object)(jurisdiction.getJurisdiction() + this.getRateFeeType(vehicle, fleet, "old") + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + years + 12 + onlyReportLastThreeYears));

                // The rate lookup uses getRateFeeType with "old" and the same annual arguments as
                // the new side. The division by 1000 under 10 years matches getNewFees.
                double rateFee = this.getFeeRate(jurisdiction.getJurisdiction(), this.getRateFeeType(vehicle, fleet, "old"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), years, 12, onlyReportLastThreeYears);
                if (years < 10) {
                    rateFee = rateFee / 1000;
                }
                response.set(HandCalcKeys.OLD_RATE_FEE, (object)(rateFee + ""));
                logger.Debug("feeRate = " + rateFee);

                logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());

                // The price source, the Manitoba conversion, the table fallback and the quarter
                // cut repeat the new-side rules, so both passes derive a price the same way from
                // whichever vehicle they are given.
                double factoryPrice = 0;
                if (vehicle.getMcoFlag() == "Y" && vehicle.getUnladenWeight() > 16000) {
                    factoryPrice = vehicle.getPurchasePrice();
                } else {
                    factoryPrice = vehicle.getFactoryPrice();
                    if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar") && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), new string[] { Jurisdictions.MANITOBA })) {
                        // Manitoba requires the Factory price to be converted to USD from CAD. Converting back to US due to passing Base Jurisdiction Fees
                        double exchangeRate = query.getExchangeRate();
                        logger.Debug("exchangeRate = " + exchangeRate);
                        factoryPrice = factoryPrice * exchangeRate;
                    }
                }
                if (factoryPrice == 0) {
                    FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                    string aType = "";
                    if (vehicle.getVehicleType() == VehicleTypes.BS) {
                        aType = VehicleTypes.BS;
                    } else if (vehicle.getUnladenWeight() > 16000) {
                        aType = VehicleTypes.TT;
                    } else {
                        aType = VehicleTypes.TK;
                    }
                    double tmFactoryPrice = feeDriver.getFacPriceCO(aType, vehicle.getModelYear(), vehicle.getAxels());
                    // Will take the factory price only fromm table if it's not matching with screen factory price.
                    if (factoryPrice != tmFactoryPrice) {
                        factoryPrice = tmFactoryPrice;
                    }
                }

                if (vehicle.getUnladenWeight() <= 16000 || StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), new string[] { FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.NATURAL_GAS, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.COMPRESSED_NATURAL_GAS })) {
                    factoryPrice = factoryPrice * 0.75;
                }
                double ownerShipTaxFee = 0.0;
                double finalownerShipTaxFee = 0.0;

                if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType())) {
                    logger.Debug("ownerShipTaxFee is not calculated");
                } else {
                    // Uses the same brackets as the new side, with the adjusted months. For 6
                    // years, rate 0.02, price 20000 and 4 months: 0.02*20000*4/12 = 133.33. In the
                    // floor case OLD_RATE_FEE is set to 10 and logged.
                    if (years > 4 && years < 10) {
                        if (rateFee * factoryPrice < 10) {
                            rateFee = 10;
                            response.set(HandCalcKeys.OLD_RATE_FEE, (object)(rateFee + ""));
                            logger.Debug("feeRate = " + rateFee);
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, (object)("(" + rateFee + "*" + months + "/" + 12 + ")"));
                            ownerShipTaxFee = rateFee * months / 12;
                        } else {
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, (object)("(" + rateFee + "*" + factoryPrice + "*" + months + "/" + 12 + ")"));
                            ownerShipTaxFee = rateFee * factoryPrice * months / 12;
                        }
                    } else {
                        if (years > 9) {
                            rateFee = 3;
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, (object)("(" + rateFee + "*" + months + "/" + 12 + ")"));
                            ownerShipTaxFee = rateFee * months / 12;
                        } else {
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, (object)("(" + rateFee + "*" + factoryPrice + "*" + months + "/" + 12 + ")"));
                            ownerShipTaxFee = rateFee * factoryPrice * months / 12;
                        }
                    }

                    // The old tax is stored as a plain double string, not formatted to two
                    // decimals as on the new side. The semi-final formula embeds that unformatted
                    // value.
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, (object)(ownerShipTaxFee + ""));
                    logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);

                    finalownerShipTaxFee = ownerShipTaxFee * (percentagetravel / 100);
                    response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, (object)("(" + percentagetravel + "/" + 100 + ")" + "*" + ownerShipTaxFee));
                    logger.Debug("semiFinalOwnerShipTaxFee = " + (percentagetravel / 100) + "*" + ownerShipTaxFee);
                    response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE, (object)(finalownerShipTaxFee + ""));
                    logger.Debug("semiFinalOwnerShipTaxFee = " + finalownerShipTaxFee);
                    finalownerShipTaxFee = this.roundFee(finalownerShipTaxFee);
                    response.set(HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE, (object)(finalownerShipTaxFee + ""));
                }
                double ageFee = 0.0;
                double feeRate = 0.0;

                // Uses the same weight fee selection as getNewFees, passing the adjusted months.
                // Every BS vehicle falls through to the last branch.
                if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType())) ||
                    vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                    response.set(HandCalcKeys.OLD_FEE_RATE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.UF + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + months + true));
                    feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), months, true);
                    response.set(HandCalcKeys.OLD_FEE_RATE, (object)(feeRate + ""));
                } else if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.GF + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + months + true));
                    feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (object)(feeRate + ""));
                    logger.Debug("feeRate = " + feeRate);
                } else if (vehicle.getCalrarioSpecialTrackIndicator().Equals("Y") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) && vehicle.getUnladenWeight() > 16000) { // Two fees are calculated for a special truck
                    response.set(HandCalcKeys.OLD_REG_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.SU + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + months + true));
                    feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SU, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), months, true);
                    response.set(HandCalcKeys.OLD_REG_FEE_RATE, (object)(feeRate + ""));
                    logger.Debug("feeRate = " + feeRate);
                    response.set(HandCalcKeys.OLD_FEE_RATE2_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.S2 + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + months + true));
                    double feeRate2 = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);
                    response.set(HandCalcKeys.OLD_FEE_RATE2, (object)(feeRate2 + ""));
                    logger.Debug("new fee rate 2 = " + feeRate2);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (object)(feeRate + " + (Math.Ceiling((" + vehicle.getUnladenWeight() + " - 16000) / 100.0) * " + feeRate2));
                    // Same started-100 rule above 16000 as the new side: 17001 unladen gives an
                    // excess of 1001, and 1001/100 = 10.01 rounds up to 11, so 11 S2 increments
                    // are added.
                    feeRate += Math.Ceiling((double) (vehicle.getUnladenWeight() - 16000) / 100.0) * feeRate2;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (object)(feeRate + ""));
                } else {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (object)(jurisdiction.getJurisdiction() + this.getWeightFeeType(fleet, vehicle) + this.getVehicleType(vehicle) + 0
                            + ((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + months + true));
                    feeRate = this.getFeeRate(jurisdiction.getJurisdiction(), this.getWeightFeeType(fleet, vehicle), this.getVehicleType(vehicle), 0, (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL,
                            CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, months, true);
                    // Stored unformatted, unlike the matching branch in getNewFees.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (object)(feeRate + ""));
                    logger.Debug("feeRate = " + feeRate);
                }
                // The age credit applies the same A2/AF split, passing the adjusted months. It is
                // skipped for weight-change supplements and when an amendment changed the weight
                // group.
                int yearsMinusOne = years - 1;

                if (!StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.WEIGHT_CHANGE }) && !IsWeightGrupChanged) { // If no weight group changed than age fee is calculated.
                                                                                                                                                       // Age Fee changes for a 16,01 commercial vehicle
                    if (vehicle.getUnladenWeight() > 16000) {
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.A2 + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + months + true));
                        ageFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.A2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, months, true);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, (object)(ageFee + ""));
                    } else {
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsMinusOne + months + true));
                        ageFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsMinusOne, months, true);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, (object)(ageFee + ""));
                    }
                    logger.Debug("ageFee = " + ageFee);
                }

                double bridgeFee = 0;
                double roadFee = 0;
                double roadUsageFee2 = 0;
                // The bridge and road credits are skipped for add-with-transfer and delete-vehicle
                // supplements, for the plate-transfer case, and for FOR_HIRE_RENTAL fleets based
                // in VELVANIA. Unlike the new side, RENAL_LESS_45DAYS is not tested here.
                if ((!StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DELETE_VEHICLE })) &&
                    (!skipBridgeAndRoadFees) && (!StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.FOR_HIRE_RENTAL) || !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))) {
                    // One time annual fee added when a vehicle enters Calrario
                    double localNewBridgeFee = 0;
                    // Reads the unprorated new bridge and road fees that getNewFees wrote to this
                    // response. An empty value leaves the cap at 0, and a cap that is not positive
                    // skips the old lookup, so that credit part stays 0. This is why getNewFees
                    // must run on the same response first.
                    string newBridgeFeeAsValue = response.get(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE);
                    if (!StringUtils.isEmpty(newBridgeFeeAsValue)) {
                        localNewBridgeFee = Convert.ToDouble(newBridgeFeeAsValue);
                    }

                    double localNewRoadFee = 0;
                    string newRoadFeeAsValue = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_FEE);
                    if (!StringUtils.isEmpty(newRoadFeeAsValue)) {
                        localNewRoadFee = Convert.ToDouble(newRoadFeeAsValue);
                    }

                    if (localNewBridgeFee > 0) {
                        response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA") + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (months) + true));
                        // The old bridge lookup passes vehicle.getMonths() without the 12-month
                        // cap, and the result is then limited to the new value. An old lookup of
                        // 25 against a new fee of 20 gives 20, so this credit never exceeds what
                        // the new pass charged.
                        bridgeFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                        if (bridgeFee > localNewBridgeFee) { // If Old bridge is greater than New bridgeFee, bridgeFee = new bridgeFee
                            bridgeFee = localNewBridgeFee;
                        }
                        response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE, (object)(bridgeFee + ""));
                    }

                    // For NEW Road Fees trailer or truck have to be used
                    if (localNewRoadFee > 0) {
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.RF + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths()) + true));
                        // The road credit follows the same rule: it is looked up with
                        // vehicle.getMonths() and then limited to the new road fee.
                        roadFee = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                        if (roadFee > localNewRoadFee) { // If Old road is greater than New roadFee, roadFee = new roadFee
                            roadFee = localNewRoadFee;
                        }
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE, (object)(roadFee + ""));
                    }
                }

                // The road usage credit is skipped for add-with-transfer and delete-vehicle
                // supplements, for the plate-transfer case, and when an amendment changed unladen
                // weight. The cap is the summed, unprorated NEW_VEHICLE_ROAD_USAGE_FEE_RATE; with
                // no positive cap, the old rates are neither looked up nor written.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, new string[] { SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DELETE_VEHICLE }) && !skipBridgeAndRoadFees && !IsUnladenWeightChanged) {
                    // Road Usage Fee
                    if (vehicle.getUnladenWeight() <= 10000 && StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), new string[] { FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE })) {

                        // Flat fee for under 10,000 lbs Hybrids
                        double localNewRoadUsageFee = 0;
                        string newRoadUsageFee = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE);
                        if (StringUtils.isNotEmpty(newRoadUsageFee)) {
                            localNewRoadUsageFee = Convert.ToDouble(newRoadUsageFee);
                        }

                        if (localNewRoadUsageFee > 0) {
                            // Road Usage Fee for under 10,000 lb Hybrids
                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true));
                            roadUsageFee2 = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);

                            // Hybrid Fee break-down for Electric and Non-Gas/Diesel rates
                            double roadUsageFeeElectricOrNonGasOLine = 0;
                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_KEY_2, (object)(jurisdiction.getJurisdiction() + getFeeTypeForElectricFuel(vehicle.getFuelType()) + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true));
                            roadUsageFeeElectricOrNonGasOLine = this.getFeeRate (jurisdiction.getJurisdiction(), getFeeTypeForElectricFuel(vehicle.getFuelType()), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE_2, (object)(roadUsageFeeElectricOrNonGasOLine + ""));
                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE_1, (object)(roadUsageFee2 + ""));

                            // The cap applies to the sum of both parts. The two rates recorded
                            // just above can therefore add up to more than the final
                            // OLD_VEHICLE_ROAD_USAGE_FEE_RATE.
                            roadUsageFee2 = roadUsageFee2 + roadUsageFeeElectricOrNonGasOLine;

                            if (roadUsageFee2 > localNewRoadUsageFee) { // Old Usage Fee can never be greater than new usage fee. If Old usage fee is greater, roadUsageFee2 = new usage fee
                                roadUsageFee2 = localNewRoadUsageFee;
                            }

                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE, (object)(roadUsageFee2 + ""));
                            logger.Debug("RoadFee = " + roadUsageFee2);
                        }
                    } else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), new string[] { FuelTypes.ELECTRIC })) {
                        double localNewRoadUsageFee = 0;
                        string newRoadUsageFee = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE);
                        if (!StringUtils.isEmpty(newRoadUsageFee)) {
                            localNewRoadUsageFee = Convert.ToDouble(newRoadUsageFee);
                        }

                        if (localNewRoadUsageFee > 0) {
                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_KEY, (object)(jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true));
                            roadUsageFee2 = this.getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                            if (roadUsageFee2 > localNewRoadUsageFee) { // Old Usage Fee can never be greater than new usage fee. If Old usage fee is greater, roadUsageFee2 = new usage fee
                                roadUsageFee2 = localNewRoadUsageFee;
                            }
                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE, (object)(roadUsageFee2 + ""));
                        }
                    } else {
                        // Fuels outside the hybrid and electric lists record "0" under all three
                        // old road usage rate keys, and roadUsageFee2 stays 0.
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE_2, 0 + "");
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE_1, 0 + "");
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE, 0 + "");
                    }
                }
                // The rounded old percentage is stored here. It prorates each credit part the same
                // way as the new side: each amount is multiplied by percent/100 and rounded on its
                // own.
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (object)(percentagetravel + ""));
                double percentageTravelInDouble = percentagetravel / 100;

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, (object)(feeRate + "*" + percentagetravel + "/100"));
                feeRate = this.roundFee(feeRate * (percentageTravelInDouble));
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (object)(feeRate + ""));

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, (object)(ageFee + "*" + percentagetravel + "/100"));
                ageFee = this.roundFee(ageFee * (percentageTravelInDouble));
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, (object)(ageFee + ""));

                response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_FORMULA, (object)(bridgeFee + "*" + percentagetravel + "/100"));
                bridgeFee = this.roundFee(bridgeFee * (percentageTravelInDouble));
                response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_AFTER_ROUND, (object)(bridgeFee + ""));

                response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, (object)(totalSeatFee + "*" + percentagetravel + "/100"));
                totalSeatFee = this.roundFee(totalSeatFee * (percentageTravelInDouble));
                response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, (object)(totalSeatFee + ""));

                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_FORMULA, (object)(roadFee + "*" + percentagetravel + "/100"));
                roadFee = this.roundFee(roadFee * (percentageTravelInDouble));
                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_AFTER_ROUND, (object)(roadFee + ""));

                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_FORMULA, (object)(roadUsageFee2 + "*" + percentagetravel + "/100"));
                roadUsageFee2 = this.roundFee(roadUsageFee2 * (percentageTravelInDouble));
                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_AFTER_ROUND, (object)(roadUsageFee2 + ""));

                // creditFees adds the seven rounded credit parts. CREDIT_FEE_COMPUTE holds all
                // seven as plus-joined text.
                creditFees = feeRate + ageFee + totalSeatFee + bridgeFee + roadFee + roadUsageFee2 + finalownerShipTaxFee;
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (object)(feeRate + "+" + ageFee + "+" + totalSeatFee + "+" + bridgeFee + "+" + roadFee + "+" + roadUsageFee2 + "+" + finalownerShipTaxFee));
                logger.Debug("CreditFees = " + feeRate + "+" + ageFee + "+" + totalSeatFee + "+" + finalownerShipTaxFee + " = " + creditFees);
            }
            // Written whether or not the credit was computed, so a skipped credit still leaves "0"
            // under CREDIT_FEE_BEFORE_ROUND.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (object)(creditFees + ""));
            logger.Debug("creditFees = " + creditFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Chooses the second road usage fee type for the light hybrid and electric case. It
        /// returns FeeTypes.FE when equalsIgnoreCaseOr matches the fuel type against ELECTRIC, and
        /// FeeTypes.HE for any other value. Both passes call it only for the three hybrid and
        /// electric fuels at or under 10000 unladen.
        /// </summary>
        protected string getFeeTypeForElectricFuel(string fuelType) {
            return StringUtils.equalsIgnoreCaseOr(fuelType, new string[] { FuelTypes.ELECTRIC }) ? FeeTypes.FE : FeeTypes.HE;
        }
    }
}
