/*
 * Works out the charge for a vehicle's new registration and the credit for its old one in the
 * Calrario jurisdiction, writing every rate, lookup key, formula and interim total into the shared
 * VehicleFeeResponse as it goes. Both methods run the same chain: flags and gross weight, years in
 * service, a seat fee for BS vehicles, an ownership tax on an adjusted price, a weight fee from
 * one of four branches, an age fee, bridge and road fees, then proration of each part by a travel
 * percentage and a sum. Rates come from getFeeRate, keyed on jurisdiction, fee type, vehicle type,
 * carrier, commodity class, fee computation date, a weight-or-count value and months.
 * getCreditFees reads the new bridge and road fees that getNewFees stored and caps its own credits
 * at them, so getNewFees must run first on the same response for those credits to appear. Neither
 * method rounds its final total; each stores it as a before-round value.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.co
{
    /// <summary>
    /// Calrario fee calculator that overrides the new-fee and credit-fee steps of
    /// CalrarioFeeCalculator06052020. Every intermediate rate, lookup key and formula goes into the
    /// response under HandCalcKeys so each figure can be checked by hand.
    /// </summary>
    public class CalrarioFeeCalculator02232022 : CalrarioFeeCalculator06052020
    {
        /// <summary>
        /// One logger for the class; every step below writes its inputs and interim values at debug
        /// level, which together with the response keys lets a single run be traced by hand.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CalrarioFeeCalculator02232022));

        /// <summary>
        /// Computes the new-side charge and leaves its parts in the response under the NEW_ keys,
        /// ending with NEW_FEE_BEFORE_ROUND; nothing is returned. The fleet, jurisdiction, weight
        /// group and vehicle are dereferenced without checks, so a null one throws. For an
        /// amend-vehicle supplement the response must already hold the new and old vehicles and
        /// weight groups. Every rate is read with vehicle.getMonths(), except that bridge and road
        /// cap it at 12 and the ownership rate uses a fixed 12.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            logger.Debug("Query = " + query);
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);
            logger.Debug("Test Log");
            // The mileage and trailer flags are echoed so the sheet shows which branch conditions
            // held; any value other than YES is recorded as NO, while the special-truck indicator
            // is stored as given.
            if (vehicle.getCalrarioFlag().Equals(YesNoIndicator.YES))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, YesNoIndicator.YES);
            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, YesNoIndicator.NO);
            }
            if (vehicle.getCalrarioTrailerFlag().Equals(YesNoIndicator.YES))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, YesNoIndicator.YES);
            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, YesNoIndicator.NO);
            }
            response.set(HandCalcKeys.NEW_CO_SPECIAL_TRUCK, vehicle.getCalrarioSpecialTrackIndicator());

            // Maximum gross weight is read from the weight group for this vehicle's group number
            // in this jurisdiction. It keys the GF, S2 and default weight-fee lookups, whereas UF,
            // SU, bridge and road are keyed by unladen weight.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

            // getyrs is incremented once, so a count of 0 becomes year 1. The incremented value
            // drives the rate lookup and the ownership-tax bands (below 5, 5 to 9, 10 and up); the
            // age fee goes back to the raw count.
            int newVehicleYears = getyrs(vehicle, fleet);
            newVehicleYears++;
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, newVehicleYears.ToString());
            logger.Debug("YearsInService :: " + newVehicleYears);

            // The new-side travel percentage is used as read, without roundPercentageTravel,
            // unlike the credit side. It is in percent, since every use divides it by 100.
            double percentTravelNew = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravelNew + "");
            // The same value goes under two keys so either one on the sheet reads the new travel
            // percentage.
            response.set(HandCalcKeys.PERCENTTRAVELNEW, percentTravelNew + "");
            logger.Debug("After rounding Mileage Percentage = " + percentTravelNew);


            String supplementType = query.getSupplementType();
            bool supplementVehicleTypeSameAsBaseVehicleType = false;
            // The flag is raised only for an amend-vehicle supplement, or a combined supplement
            // whose response service type is amend-vehicle, and only when the new and old
            // weight-group weights differ. When raised, the age, bridge and road fees are skipped.
            // && binds tighter than ||, so the service-type test applies only to the combined
            // case.
            if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
            {
                // Both vehicles and weight groups are read from the response rather than the
                // parameters, so the caller must have filled them before this call for these
                // supplement types.
                int baseWeightGroupWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                int supplementWeightGroupWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (supplementWeightGroupWeight != baseWeightGroupWeight)
                {
                    supplementVehicleTypeSameAsBaseVehicleType = true;
                }
            }

            // Stays 0 for any vehicle type other than BS, so only BS vehicles add a seat fee; it
            // still passes through the proration at the end.
            double totalSeatFee = 0;

            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Fourteen or more seats are split: the first 14 are charged at the rate looked up
                // with 14, any extra seats at the rate looked up with 999999. For 20 seats, a
                // 14-seat rate of 2.0 and an extra-seat rate of 1.5 give 28 + 9 = 37.
                if (vehicle.getSeats() >= 14)
                {
                    // Each key string lists the getFeeRate arguments in call order so the sheet
                    // shows which table row was read. It is built apart from the call, so editing
                    // one without the other makes the sheet disagree with the charge.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + FeeTypes.Z + CarrierTypes.ALL +
                        CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + 14 + vehicle.getMonths() + FeeTypes.TRUE);
                    double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0.0,
                        CarrierTypes.ALL, CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), 14, vehicle.getMonths());
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee + "");
                    logger.Debug("seat14Fee = " + seat14Fee);

                    double totalSeat14Fee = seat14Fee * 14;
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + MathOperators.MULTIPLICATION + 14);
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee + MathOperators.MULTIPLICATION + 14 + " = " + totalSeat14Fee);
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
                    // Exactly 14 seats gives moreSeats 0, so the extra-seat lookup is skipped and
                    // totalSeatMoreFee stays 0.
                    int moreSeats = vehicle.getSeats() - 14;
                    double totalSeatMoreFee = 0;
                    if (moreSeats > 0)
                    {
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + FeeTypes.Z + CarrierTypes.ALL +
                            CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + FeeTypes.TRUE);
                        double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0.0, CarrierTypes.ALL,
                            CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths());
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE, moreSeatFee + "");
                        logger.Debug("moreSeatFee = " + moreSeatFee);

                        totalSeatMoreFee = moreSeatFee * moreSeats;
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_FORMULA, moreSeatFee + MathOperators.MULTIPLICATION + moreSeats);
                        logger.Debug("totalSeat14Fee formula = " + moreSeatFee + MathOperators.MULTIPLICATION + moreSeats);
                        response.set(HandCalcKeys.NEW_TOTAL_MORE14_SEAT_FEE, totalSeatMoreFee + "");
                        logger.Debug("totalSeat14Fee = " + totalSeatMoreFee);
                    }

                    totalSeatFee = totalSeat14Fee + totalSeatMoreFee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, totalSeatFee + "");
                    logger.Debug("total Seat Fee = " + totalSeatFee);
                }
                else
                {
                    // Under 14 seats the lookup is keyed by the actual seat count and that rate is
                    // multiplied by the same count; 10 seats at a rate of 2.5 gives 25.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) +
                        FeeTypes.Z + CarrierTypes.ALL + CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + vehicle.getSeats() + vehicle.getMonths() + FeeTypes.TRUE);
                    double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0.0, CarrierTypes.ALL,
                        CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), vehicle.getSeats(), vehicle.getMonths());
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee + "");
                    logger.Debug("seat14Fee = " + seat14Fee);

                    double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + MathOperators.MULTIPLICATION + vehicle.getSeats());
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee + MathOperators.MULTIPLICATION + vehicle.getSeats() + " = " + totalSeat14Fee);
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                    totalSeatFee = totalSeat14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, totalSeatFee + "");
                    logger.Debug("total Seat Fee = " + totalSeatFee);
                }
            }

            // beforeNinthYearOwned is true from year 10 on (years above 9); it is passed to the
            // rate lookup and appended to the key string.
            bool beforeNinthYearOwned = false;
            if (newVehicleYears > 9)
            {
                beforeNinthYearOwned = true;
            }

            // The rate type comes from getRateFeeType for the new side, and the months argument is
            // a fixed 12; proration by the vehicle's months happens later in the ownership-tax
            // formula.
            response.set(HandCalcKeys.NEW_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, InformationTypes.NEW) + VehicleTypes.AA + FeeTypes.Z + CarrierTypes.ALL +
                CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + newVehicleYears + 12 + beforeNinthYearOwned);
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, InformationTypes.NEW), VehicleTypes.AA, 0.0, CarrierTypes.ALL,
                CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), newVehicleYears, 12, beforeNinthYearOwned);
            // Below year 10 the table value is divided by 1000 so it can multiply a price
            // directly: a table value of 21 becomes 0.021. From year 10 the value is kept, but the
            // ownership tax below replaces it with a flat 3.
            if (newVehicleYears < 10)
            {
                feeRate = feeRate / 1000.00;
            }
            response.set(HandCalcKeys.NEW_RATE_FEE, feeRate + "");
            logger.Debug("rateFee = " + feeRate);
            logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());
            double newVehiclePrice = 0;
            // The purchase price is used only when the MCO flag is YES and unladen weight exceeds
            // 16000; every other vehicle starts from its factory price.
            if (vehicle.getMcoFlag() == YesNoIndicator.YES && vehicle.getUnladenWeight() > 16000)
            {
                newVehiclePrice = vehicle.getPurchasePrice();
            }
            else
            {
                newVehiclePrice = vehicle.getFactoryPrice();
            }


            // A zero price is filled from the Calrario factory-price table, keyed by vehicle
            // class, model year and axle count. The class is BS for BS vehicles, TT above 16000 lb
            // unladen, and TK otherwise.
            if (newVehiclePrice == 0)
            {
                // The fee driver is fetched from the service locator only on this path, when the
                // chosen price is 0.
                FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                String vehicleType = "";
                if (vehicle.getVehicleType() == VehicleTypes.BS)
                {
                    vehicleType = VehicleTypes.BS;
                }
                else if (vehicle.getUnladenWeight() > 16000)
                {
                    vehicleType = VehicleTypes.TT;
                }
                else
                {
                    vehicleType = VehicleTypes.TK;
                }
                double price = feeDriver.getFacPriceCO(vehicleType, vehicle.getModelYear(), vehicle.getAxels());
                // The comparison only guards the assignment; the table price replaces 0 in every
                // case, including when the table also returns 0.
                if (newVehiclePrice != price)
                {
                    newVehiclePrice = price;
                }
            }

            // The price drops to 75% for any vehicle of 16000 lb unladen or less, and for any
            // listed alternative-fuel type whatever its weight; 40000 becomes 30000. Fuel types
            // match ignoring case.
            if (vehicle.getUnladenWeight() <= 16000 || StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
                FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.NATURAL_GAS, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE,
                FuelTypes.ELECTRIC, FuelTypes.COMPRESSED_NATURAL_GAS))
            {
                newVehiclePrice = newVehiclePrice * 0.75;
            }

            // Both stay 0 for the RENAL_LESS_45DAYS carrier type, so no ownership tax enters that
            // total.
            double ownershipTaxFee = 0;
            double finalOwnershipTaxFee = 0;
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("ownerShipTaxFee is not calculated");
            }
            else
            {
                // Years 5 to 9 have a floor: when rate times price is under 10, a flat 10 is
                // charged instead, prorated by months. With 6 months that gives 10 * 6 / 12 = 5.
                // NEW_RATE_FEE is overwritten with 10 so the sheet shows the rate used.
                if (newVehicleYears > 4 && newVehicleYears < 10)
                {
                    if ((feeRate * newVehiclePrice) < 10)
                    {
                        feeRate = 10.0;
                        response.set(HandCalcKeys.NEW_RATE_FEE, feeRate + "");
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA,
                            "(" + feeRate + MathOperators.MULTIPLICATION + vehicle.getMonths() + "/" + 12 + ')');
                        ownershipTaxFee = feeRate * vehicle.getMonths() / 12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA,
                            "(" + feeRate + MathOperators.MULTIPLICATION + newVehiclePrice + MathOperators.MULTIPLICATION + vehicle.getMonths() + "/" + 12 + ')');
                        // Normal case, rate times price prorated by months: 0.021 * 30000 * 12 /
                        // 12 = 630.
                        ownershipTaxFee = feeRate * newVehiclePrice * vehicle.getMonths() / 12;
                    }
                }
                else
                {
                    if (newVehicleYears > 9)
                    {
                        // From year 10 a flat 3 is charged, prorated by months and independent of
                        // price: 12 months gives 3, 6 months gives 1.5.
                        feeRate = 3;
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + MathOperators.MULTIPLICATION + vehicle.getMonths() + "/" + 12 + ')');
                        ownershipTaxFee = feeRate * vehicle.getMonths() / 12;
                    }
                    else
                    {
                        // Years below 5 use rate times price by months with no floor, so a small
                        // price yields a small tax.
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + MathOperators.MULTIPLICATION + newVehiclePrice + MathOperators.MULTIPLICATION + vehicle.getMonths() + "/" + 12 + ')');
                        ownershipTaxFee = feeRate * newVehiclePrice * vehicle.getMonths() / 12;
                    }
                }
                // The two-decimal string is only for the sheet; the next step prorates the
                // unrounded value, though the formula string shows the formatted one.
                String formatedOwnershipTaxFee = string.Format("{0:0.00}", ownershipTaxFee);
                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, formatedOwnershipTaxFee + "");
                logger.Debug("ownerShipTaxFee = " + ownershipTaxFee);
                // The ownership tax is prorated by the travel percentage and rounded once here, so
                // it is kept out of the proration block at the end; 630 at 80% gives 504 before
                // roundFee.
                finalOwnershipTaxFee = ownershipTaxFee * (percentTravelNew / 100);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "(" + percentTravelNew + "/" + 100 + ')' + MathOperators.MULTIPLICATION + formatedOwnershipTaxFee);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE, finalOwnershipTaxFee + "");
                logger.Debug("semiFinalOwnerShipTaxFee = " + finalOwnershipTaxFee);
                finalOwnershipTaxFee = roundFee(finalOwnershipTaxFee);
                response.set(HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE, finalOwnershipTaxFee + "");
            }

            double weightFeeRate = 0;
            // Exactly one of four weight-fee branches runs, tested in order. The first takes any
            // non-BS vehicle of 10000 lb unladen or less, or a non-BS vehicle with the trailer
            // flag NO at 16000 lb or less, and reads the UF rate keyed by unladen weight. BS
            // vehicles never enter it.
            if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                || (vehicle.getCalrarioTrailerFlag().Equals(YesNoIndicator.NO) && vehicle.getUnladenWeight() <= 16000 && !VehicleTypes.BS.Equals(vehicle.getVehicleType())))
            {
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + FeeTypes.Z + CarrierTypes.ALL +
                    CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + FeeTypes.TRUE);
                // Every getFeeRate call in this file passes 0.0 after the vehicle type and after
                // the commodity class; only the fee type, vehicle type, carrier, date,
                // weight-or-count value, months and sometimes the year flag vary.
                weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0.0, CarrierTypes.ALL, CommadityClasses.A,
                    0.0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths());
                response.set(HandCalcKeys.NEW_FEE_RATE, weightFeeRate + "");

            }
            else if (vehicle.getCalrarioFlag().Equals(YesNoIndicator.NO) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Second branch: a non-BS vehicle with the Calrario flag NO that missed the first
                // branch reads the GF rate keyed by maximum gross weight.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle) + FeeTypes.Z + CarrierTypes.ALL +
                    CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + FeeTypes.TRUE);
                weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0.0, CarrierTypes.ALL, CommadityClasses.A, 0.0,
                    vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths());
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate + "");
                logger.Debug("feeRate = " + weightFeeRate);
            }
            else if (vehicle.getCalrarioSpecialTrackIndicator().Equals(YesNoIndicator.YES) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) && vehicle.getUnladenWeight() > 16000)
            {
                // Third branch: a non-BS special truck over 16000 lb unladen. The SU rate keyed by
                // unladen weight is a base, and the S2 rate keyed by gross weight is added once
                // for each started 100 lb above 16000.
                response.set(HandCalcKeys.NEW_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SU + VehicleTypes.AA + FeeTypes.Z + CarrierTypes.ALL +
                    CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + FeeTypes.TRUE);
                weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SU, VehicleTypes.AA, 0.0, CarrierTypes.ALL, CommadityClasses.A, 0.0,
                    vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths());
                response.set(HandCalcKeys.NEW_REG_FEE_RATE, weightFeeRate + "");
                logger.Debug("feeRate = " + weightFeeRate);
                response.set(HandCalcKeys.NEW_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2 + VehicleTypes.AA + FeeTypes.Z + CarrierTypes.ALL +
                    CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + FeeTypes.TRUE);
                double feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, VehicleTypes.AA, 0.0, CarrierTypes.ALL, CommadityClasses.A, 0.0,
                    vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths());
                response.set(HandCalcKeys.NEW_FEE_RATE2, feeRate2 + "");
                logger.Debug("new fee rate 2 = " + feeRate2);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (weightFeeRate + " + (Math.Ceiling((" + vehicle.getUnladenWeight() + " - 16000) / 100.0) * " + feeRate2));
                // Math.Ceiling counts a part-hundred as a whole one: 16250 lb gives 250 / 100.00 =
                // 2.5, rounded up to 3, so the rate is SU + 3 * S2. Dividing by 100.00 keeps the
                // division in floating point so the ceiling has a fraction to round.
                weightFeeRate = weightFeeRate + Math.Ceiling((vehicle.getUnladenWeight() - 16000) / 100.00) * feeRate2;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate + "");
            }
            else
            {
                // Default branch, which takes every BS vehicle and any other that missed the three
                // above. The fee type comes from getWeightFeeType, the carrier column is
                // PRIVATE_WEIGHT for a private non-BS vehicle and ALL otherwise, and the key is
                // maximum gross weight.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + FeeTypes.Z +
                    (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? CarrierTypes.PRIVATE_WEIGHT : CarrierTypes.ALL)
                    + CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + FeeTypes.TRUE);
                weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0.0,
                    CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? CarrierTypes.PRIVATE_WEIGHT : CarrierTypes.ALL,
                    CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths());
                // Only the sheet value is formatted to two decimals; weightFeeRate keeps full
                // precision for the proration below.
                string formattedWeightFeeRate = string.Format("{0:0.00}", weightFeeRate);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, formattedWeightFeeRate + "");
                logger.Debug("feeRate = " + weightFeeRate);
            }


            double ageFee = 0;
            double bridgeFee = 0;
            double roadRate = 0;
            // The age lookup uses the raw getyrs count, one less than the incremented years used
            // for the ownership tax.
            int newVehicleAgeYears = newVehicleYears - 1;
            // The age fee is skipped for a weight-change supplement and when the new and old
            // weight-group weights differ; it then stays 0.
            if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !supplementVehicleTypeSameAsBaseVehicleType)
            {
                // Over 16000 lb unladen the A2 rate is read with 0 in the value slot, so age does
                // not change it; lighter vehicles read AF keyed by age years.
                if (vehicle.getUnladenWeight() > 16000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.A2 + VehicleTypes.AA + FeeTypes.Z + CarrierTypes.ALL +
                        CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + FeeTypes.TRUE);
                    ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.A2, VehicleTypes.AA, 0.0,
                        CarrierTypes.ALL, CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths());
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + FeeTypes.Z + CarrierTypes.ALL +
                            CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + newVehicleAgeYears + vehicle.getMonths() + FeeTypes.TRUE);
                    ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0.0, CarrierTypes.ALL,
                        CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), newVehicleAgeYears, vehicle.getMonths());
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");
                }
                logger.Debug("ageFee = " + ageFee);
            }

            // Both bridge and road fees stay 0 for the RENAL_LESS_45DAYS carrier type, and for a
            // FOR_HIRE_RENTAL fleet whose base jurisdiction is Velvania. The && binds tighter than
            // ||, so the Velvania test applies only to the rental type.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()) || StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.FOR_HIRE_RENTAL) && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))
            {
                logger.Debug("bridgeFee is not calculated");
            }
            else
            {
                // Inside the charged case the same weight-change and weight-differ tests as the
                // age fee decide whether bridge and road are looked up at all.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !supplementVehicleTypeSameAsBaseVehicleType)
                {
                    // The bridge rate is keyed by unladen weight, with vehicle type BR for a BS
                    // vehicle and AA otherwise; months are capped at 12, so 15 months reads the
                    // 12-month row.
                    response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? VehicleTypes.BR : VehicleTypes.AA) + FeeTypes.Z + CarrierTypes.ALL +
                    CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + FeeTypes.TRUE);
                    bridgeFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? VehicleTypes.BR : VehicleTypes.AA, 0.00,
                        CarrierTypes.ALL, CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(),
                        vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths());
                    // The bridge fee is stored as a two-decimal string; getCreditFees parses
                    // NEW_VEHICLE_BRIDGE_FEE back and uses it as the cap on its bridge credit.
                    String formattedBridgeFee = string.Format("{0:0.00}", bridgeFee);
                    response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE, formattedBridgeFee + "");
                    logger.Debug("BridgeFee = " + bridgeFee);

                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + getVehicleType(vehicle) + FeeTypes.Z + CarrierTypes.ALL +
                        CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + FeeTypes.TRUE);
                    // The road rate uses the ordinary vehicle type and the same 12-month cap; its
                    // unformatted value is stored and also read back by getCreditFees as a cap.
                    roadRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0.00,
                        CarrierTypes.ALL, CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(),
                        vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths());
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, roadRate + "");
                    logger.Debug("RoadFee = " + roadRate);
                }
            }

            // Each remaining part is multiplied by the travel fraction and rounded on its own, so
            // the total is a sum of rounded parts. With 80% travel a weight fee of 150 becomes
            // roundFee(120). The formula strings are written before each value is replaced by its
            // rounded, prorated form.
            double newPercentTravel = percentTravelNew / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, weightFeeRate + MathOperators.MULTIPLICATION + percentTravelNew + "/100");
            weightFeeRate = roundFee(weightFeeRate * newPercentTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFeeRate + "");

            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, ageFee + MathOperators.MULTIPLICATION + percentTravelNew + "/100");
            ageFee = roundFee(ageFee * newPercentTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee + "");

            response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_FORMULA, bridgeFee + MathOperators.MULTIPLICATION + percentTravelNew + "/100");
            bridgeFee = roundFee(bridgeFee * newPercentTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_AFTER_ROUND, bridgeFee + "");
            // The seat fee is prorated the same way, starting from 0 for any vehicle that is not
            // BS.
            response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, totalSeatFee + MathOperators.MULTIPLICATION + percentTravelNew + "/100");
            totalSeatFee = roundFee(totalSeatFee * newPercentTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, totalSeatFee + "");

            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_FORMULA, roadRate + MathOperators.MULTIPLICATION + percentTravelNew + "/100");
            roadRate = roundFee(roadRate * newPercentTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_AFTER_ROUND, roadRate + "");

            // The total adds the five prorated parts and the ownership tax prorated earlier, with
            // no further rounding here; NEW_FEE_COMPUTE lists the addends in the same order.
            double newFees = weightFeeRate + ageFee + totalSeatFee + bridgeFee + roadRate + finalOwnershipTaxFee;
            logger.Debug("NewFees = ((" + weightFeeRate + "+" + ageFee + "+" + totalSeatFee + "+" + bridgeFee + "+" + roadRate + "+" + finalOwnershipTaxFee + " = " + newFees);
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFeeRate + "+" + ageFee + "+" + totalSeatFee + "+" + bridgeFee + "+" + roadRate + "+" + finalOwnershipTaxFee);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Computes the credit for the old registration into the OLD_ keys and
        /// CREDIT_FEE_BEFORE_ROUND, following the same steps as getNewFees but over a month count
        /// set by the supplement type. It reads NEW_VEHICLE_BRIDGE_FEE and NEW_VEHICLE_ROAD_FEE
        /// from the response, so its bridge and road credits depend on getNewFees having run on the
        /// same response.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);
            // supplementDev holds for a combined supplement whose business service is a plate
            // transfer; it shortens months by one and blocks the bridge and road credit.
            bool supplementDev = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) &&
                StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
            int months = vehicle.getMonths();
            // The supplement type is compared with the literal DEV ignoring case, and this test
            // comes first, so a DEV supplement never takes the minus-one path.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), "DEV"))
            {
                // Months run from the fee computation date's month to the registration month: a
                // fee month of 3 and a registration month of 1 in the following year give 1 + 12 -
                // 3 = 10. A registration month at or before the fee month in the same year gives 0
                // or less, and no credit is computed.
                months = query.getRegMonth() + (query.getRegYear() - vehicle.getFeeComputationDateAsDate().Year) * 12 - vehicle.getFeeComputationDateAsDate().Month;
            }
            else if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) | supplementDev)
            {
                // An add with transfer, or a combined plate transfer, credits one month fewer than
                // the vehicle's months; 12 months credits 11, and 1 month credits nothing.
                months = vehicle.getMonths() - 1;
            }
            // Stays 0 when months is 0 or less; then only CREDIT_FEE_BEFORE_ROUND is written and
            // no OLD_ keys are set.
            double creditFees = 0;
            if (months > 0)
            {
                if (vehicle.getCalrarioFlag().Equals(YesNoIndicator.YES))
                {
                    response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE, YesNoIndicator.YES);
                }
                else
                {
                    response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE, YesNoIndicator.NO);
                }
                if (vehicle.getCalrarioTrailerFlag().Equals(YesNoIndicator.YES))
                {
                    response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, YesNoIndicator.YES);
                }
                else
                {
                    response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, YesNoIndicator.NO);
                }
                response.set(HandCalcKeys.OLD_CO_SPECIAL_TRUCK, vehicle.getCalrarioSpecialTrackIndicator());

                // Gross weight and years in service are derived exactly as on the new side,
                // including the increment of getyrs.
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumGrossWeight));
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

                int vehicleYears = getyrs(vehicle, fleet);
                vehicleYears++;
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, Convert.ToString(vehicleYears));
                logger.Debug("YearsInService :: " + vehicleYears);

                // Unlike the new side, the old travel percentage goes through
                // roundPercentageTravel first, and that rounded value prorates every credit part
                // and is what the sheet shows.
                double percentTravelOld = jurisdiction.getPercentTravelOld();
                percentTravelOld = roundPercentageTravel(percentTravelOld);
                response.set(HandCalcKeys.PERCENTTRAVELOLD, percentTravelOld + "");
                logger.Debug("After rounding Mileage Percentage = " + percentTravelOld);

                String supplementType = query.getSupplementType();
                bool supplementVehicleTypeSameAsBaseVehicleType = false;
                // Same test as in getNewFees; here it only decides whether the age credit is
                // skipped. Bridge and road credits depend instead on the new fees, which
                // getNewFees left unset under the same test.
                if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
                {
                    int baseWeightGroupWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int supplementWeightGroupWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (supplementWeightGroupWeight != baseWeightGroupWeight)
                    {
                        supplementVehicleTypeSameAsBaseVehicleType = true;
                    }
                }
                // The seat credit mirrors the new side, but every lookup and key uses the computed
                // months rather than the vehicle's.
                double totalSeatFee = 0;
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    if (vehicle.getSeats() >= 14)
                    {
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + FeeTypes.Z + CarrierTypes.ALL +
                     CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + 14 + months + FeeTypes.TRUE);
                        double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0.0,
                            CarrierTypes.ALL, CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), 14, months);
                        response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee + "");
                        logger.Debug("seat14Fee = " + seat14Fee);

                        double totalSeat14Fee = seat14Fee * 14;
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + MathOperators.MULTIPLICATION + 14);
                        logger.Debug("totalSeat14Fee formula = " + seat14Fee + MathOperators.MULTIPLICATION + 14 + " = " + totalSeat14Fee);
                        response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                        logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                        // Exactly 14 seats leaves moreSeats at 0 and skips the extra-seat lookup,
                        // as on the new side.
                        int moreSeats = vehicle.getSeats() - 14;
                        double totalSeatMoreFee = 0;
                        if (moreSeats > 0)
                        {
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + FeeTypes.Z + CarrierTypes.ALL +
                                CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + 999999 + months + FeeTypes.TRUE);
                            double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0.0, CarrierTypes.ALL,
                                CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), 999999, months);
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE, moreSeatFee + "");
                            logger.Debug("moreSeatFee = " + moreSeatFee);

                            totalSeatMoreFee = moreSeatFee * moreSeats;
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_FORMULA, moreSeatFee + MathOperators.MULTIPLICATION + moreSeats);
                            logger.Debug("totalSeat14Fee formula = " + moreSeatFee + MathOperators.MULTIPLICATION + moreSeats);
                            response.set(HandCalcKeys.OLD_TOTAL_MORE14_SEAT_FEE, totalSeatMoreFee + "");
                            logger.Debug("totalSeat14Fee = " + totalSeatMoreFee);
                        }

                        totalSeatFee = totalSeat14Fee + totalSeatMoreFee;
                        response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, totalSeatFee + "");
                        logger.Debug("total Seat Fee = " + totalSeatFee);
                    }
                    else
                    {
                        // Fewer than 14 seats: one rate keyed by the seat count, times that count.
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + FeeTypes.Z + CarrierTypes.ALL +
                     CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + vehicle.getSeats() + months + FeeTypes.TRUE);
                        double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0.0, CarrierTypes.ALL,
                            CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), vehicle.getSeats(), months);
                        response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee + "");
                        logger.Debug("seat14Fee = " + seat14Fee);

                        double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + MathOperators.MULTIPLICATION + vehicle.getSeats());
                        logger.Debug("totalSeat14Fee formula = " + seat14Fee + MathOperators.MULTIPLICATION + vehicle.getSeats() + " = " + totalSeat14Fee);
                        response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                        logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                        totalSeatFee = totalSeat14Fee;
                        response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, totalSeatFee + "");
                        logger.Debug("total Seat Fee = " + totalSeatFee);
                    }
                }

                bool beforeNinthYearOwned = false;
                if (vehicleYears > 9)
                {
                    beforeNinthYearOwned = true;
                }

                // The old-side rate type comes from getRateFeeType with InformationTypes.OLD, and
                // the months argument is again a fixed 12.
                response.set(HandCalcKeys.OLD_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, InformationTypes.OLD) + VehicleTypes.AA + FeeTypes.Z + CarrierTypes.ALL +
                    CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + vehicleYears + 12 + beforeNinthYearOwned);
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, InformationTypes.OLD), VehicleTypes.AA, 0.0, CarrierTypes.ALL,
                    CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), vehicleYears, 12, beforeNinthYearOwned);
                // Same per-thousand scaling below year 10 as the new side: 21 becomes 0.021.
                if (vehicleYears < 10)
                {
                    feeRate = feeRate / 1000.00;
                }
                response.set(HandCalcKeys.OLD_RATE_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate);
                logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());
                // Price choice, the table fill for a zero price and the 75% cut repeat the new
                // side exactly, so the old price is adjusted the same way.
                double oldVehiclePrice = 0;
                if (vehicle.getMcoFlag() == YesNoIndicator.YES && vehicle.getUnladenWeight() > 16000)
                {
                    oldVehiclePrice = vehicle.getPurchasePrice();
                }
                else
                {
                    oldVehiclePrice = vehicle.getFactoryPrice();
                }


                // A zero old price is filled from the same factory-price table, keyed by BS, TT or
                // TK class, model year and axle count.
                if (oldVehiclePrice == 0)
                {
                    FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                    String vehicleType = "";
                    if (vehicle.getVehicleType() == VehicleTypes.BS)
                    {
                        vehicleType = VehicleTypes.BS;
                    }
                    else if (vehicle.getUnladenWeight() > 16000)
                    {
                        vehicleType = VehicleTypes.TT;
                    }
                    else
                    {
                        vehicleType = VehicleTypes.TK;
                    }
                    double price = feeDriver.getFacPriceCO(vehicleType, vehicle.getModelYear(), vehicle.getAxels());
                    if (oldVehiclePrice != price)
                    {
                        oldVehiclePrice = price;
                    }
                }

                // The 75% cut applies at 16000 lb unladen or less, or for any listed alternative
                // fuel.
                if (vehicle.getUnladenWeight() <= 16000 || StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),
                    FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.NATURAL_GAS, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE,
                    FuelTypes.ELECTRIC, FuelTypes.COMPRESSED_NATURAL_GAS))
                {
                    oldVehiclePrice = oldVehiclePrice * 0.75;
                }

                double ownershipTaxFee = 0;
                double finalOwnershipTaxFee = 0;
                // RENAL_LESS_45DAYS gets no ownership-tax credit, matching the new side, so both
                // tax terms stay 0.
                if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
                {
                    logger.Debug("ownerShipTaxFee is not calculated");
                }
                else
                {

                    // Same bands as the new side, but prorated over the computed months. With
                    // months 10 and the floor of 10, the tax is 10 * 10 / 12, about 8.33.
                    if (vehicleYears > 4 && vehicleYears < 10)
                    {
                        if ((feeRate * oldVehiclePrice) < 10)
                        {
                            feeRate = 10.0;
                            // OLD_RATE_FEE is overwritten with the floor so the sheet shows the
                            // rate that was applied.
                            response.set(HandCalcKeys.OLD_RATE_FEE, feeRate + "");
                            logger.Debug("feeRate = " + feeRate);
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA,
                                "(" + feeRate + MathOperators.MULTIPLICATION + months + "/" + 12 + ')');
                            ownershipTaxFee = feeRate * months / 12;
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA,
                                   "(" + feeRate + MathOperators.MULTIPLICATION + oldVehiclePrice + MathOperators.MULTIPLICATION + months + "/" + 12 + ')');
                            ownershipTaxFee = feeRate * oldVehiclePrice * months / 12;

                        }
                    }
                    else
                    {
                        if (vehicleYears > 9)
                        {
                            // From year 10 the flat 3 is prorated by the computed months: 3 * 10 /
                            // 12 = 2.5.
                            feeRate = 3;
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + MathOperators.MULTIPLICATION + months + "/" + 12 + ')');
                            ownershipTaxFee = feeRate * months / 12;
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + MathOperators.MULTIPLICATION + oldVehiclePrice + MathOperators.MULTIPLICATION + months + "/" + 12 + ')');
                            ownershipTaxFee = feeRate * oldVehiclePrice * months / 12;
                        }
                    }
                    // The old-side tax is stored unformatted, and its semi-final formula shows
                    // that full-precision value.
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, ownershipTaxFee + "");
                    logger.Debug("ownerShipTaxFee = " + ownershipTaxFee);
                    // Prorated by the rounded old percentage, then rounded once by roundFee and
                    // kept out of the final proration block.
                    finalOwnershipTaxFee = ownershipTaxFee * (percentTravelOld / 100);
                    response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "(" + percentTravelOld + "/" + 100 + ')' + MathOperators.MULTIPLICATION + ownershipTaxFee);
                    logger.Debug("semiFinalOwnerShipTaxFee = " + (percentTravelOld / 100) + MathOperators.MULTIPLICATION + ownershipTaxFee);
                    response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE, finalOwnershipTaxFee + "");
                    logger.Debug("semiFinalOwnerShipTaxFee = " + finalOwnershipTaxFee);
                    finalOwnershipTaxFee = roundFee(finalOwnershipTaxFee);
                    response.set(HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE, finalOwnershipTaxFee + "");

                }

                double ageFee = 0;
                double weightFeeRate = 0;
                // The weight credit uses the same four branches, in the same order, as getNewFees,
                // with the computed months in every lookup; the default branch stores its rate
                // without two-decimal formatting.
                if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    || (vehicle.getCalrarioTrailerFlag().Equals(YesNoIndicator.NO) && vehicle.getUnladenWeight() <= 16000 && !VehicleTypes.BS.Equals(vehicle.getVehicleType())))
                {
                    response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + FeeTypes.Z + CarrierTypes.ALL +
                    CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + months + FeeTypes.TRUE);
                    weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0.0, CarrierTypes.ALL, CommadityClasses.A,
                        0.00, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), months);
                    response.set(HandCalcKeys.OLD_FEE_RATE, weightFeeRate + "");
                }
                else if (vehicle.getCalrarioFlag().Equals(YesNoIndicator.NO) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle) + FeeTypes.Z + CarrierTypes.ALL +
                   CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + maximumGrossWeight + months + FeeTypes.TRUE);
                    weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0.0, CarrierTypes.ALL, CommadityClasses.A, 0.0,
                        vehicle.getFeeComputationDate(), maximumGrossWeight, months);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate + "");
                    logger.Debug("feeRate = " + weightFeeRate);
                }
                else if (vehicle.getCalrarioSpecialTrackIndicator().Equals(YesNoIndicator.YES) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) && vehicle.getUnladenWeight() > 16000)
                {
                    response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SU + VehicleTypes.AA + FeeTypes.Z + CarrierTypes.ALL +
                    CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + months + FeeTypes.TRUE);
                    weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SU, VehicleTypes.AA, 0.0, CarrierTypes.ALL, CommadityClasses.A, 0.0,
                        vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), months);
                    response.set(HandCalcKeys.OLD_REG_FEE_RATE, weightFeeRate + "");
                    logger.Debug("feeRate = " + weightFeeRate);
                    response.set(HandCalcKeys.OLD_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2 + VehicleTypes.AA + FeeTypes.Z + CarrierTypes.ALL +
                 CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + maximumGrossWeight + months + FeeTypes.TRUE);
                    double feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, VehicleTypes.AA, 0.0, CarrierTypes.ALL, CommadityClasses.A, 0.0,
                        vehicle.getFeeComputationDate(), maximumGrossWeight, months);
                    response.set(HandCalcKeys.OLD_FEE_RATE2, feeRate2 + "");
                    logger.Debug("new fee rate 2 = " + feeRate2);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (weightFeeRate + " + (Math.Ceiling((" + vehicle.getUnladenWeight() + " - 16000) / 100.0) * " + feeRate2));
                    // Same ceiling as the new side: 17001 lb gives 1001 / 100.00 = 10.01, rounded
                    // up to 11 steps of the S2 rate.
                    weightFeeRate = weightFeeRate + Math.Ceiling((vehicle.getUnladenWeight() - 16000) / 100.00) * feeRate2;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate + "");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + FeeTypes.Z +
                       (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? CarrierTypes.PRIVATE_WEIGHT : CarrierTypes.ALL) +
                       CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + maximumGrossWeight + months + FeeTypes.TRUE);
                    weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0.0,
                        CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? CarrierTypes.PRIVATE_WEIGHT : CarrierTypes.ALL,
                        CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), maximumGrossWeight, months);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFeeRate + "");
                    logger.Debug("feeRate = " + weightFeeRate);
                }
                // The age credit uses the raw getyrs count and the computed months, and the A2
                // rate again takes 0 in the value slot.
                int ageVehicleYears = vehicleYears - 1;
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !supplementVehicleTypeSameAsBaseVehicleType)
                {
                    if (vehicle.getUnladenWeight() > 16000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.A2 + VehicleTypes.AA + FeeTypes.Z + CarrierTypes.ALL +
                       CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + 0 + months + FeeTypes.TRUE);
                        ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.A2, VehicleTypes.AA, 0.0,
                            CarrierTypes.ALL, CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), 0, months);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee + "");
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + FeeTypes.Z + CarrierTypes.ALL +
                          CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + ageVehicleYears + months + FeeTypes.TRUE);
                        ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0.0, CarrierTypes.ALL,
                            CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), ageVehicleYears, months);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee + "");
                    }
                    logger.Debug("ageFee = " + ageFee);
                }
                // Both start at 0 and stay 0 whenever the conditions below fail, so they add
                // nothing to the credit but still appear in its formula string.
                double bridgeFee = 0;
                double roadRate = 0;
                // No bridge or road credit is given for an add with transfer, a vehicle deletion,
                // a combined plate transfer, or an Velvania-based rental. An old-side fee is
                // credited only when the new calculation charged one. It is capped at the new fee,
                // so the credit can never exceed that charge.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DELETE_VEHICLE) && !supplementDev
                    && !(StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.FOR_HIRE_RENTAL) && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA)))
                {
                    double newBridgeFee = 0;
                    // An empty new bridge value leaves newBridgeFee at 0, which then blocks the
                    // bridge credit.
                    string bridgeKeyValue = response.get(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE);
                    if (!StringUtils.isEmpty(bridgeKeyValue))
                    {
                        newBridgeFee = Convert.ToDouble(bridgeKeyValue);
                    }
                    double newRoadFee = 0;
                    string roadKeyValue = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_FEE);
                    if (!StringUtils.isEmpty(roadKeyValue))
                    {
                        newRoadFee = Convert.ToDouble(roadKeyValue);
                    }
                    if (newBridgeFee > 0)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? VehicleTypes.BR : VehicleTypes.AA) + FeeTypes.Z + CarrierTypes.ALL +
                        CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + months + FeeTypes.TRUE);
                        // The old bridge rate is read with the vehicle's own months, not the
                        // computed months, then capped: an old lookup of 40 against a new fee of
                        // 25 credits 25.
                        bridgeFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? VehicleTypes.BR : VehicleTypes.AA, 0.00,
                            CarrierTypes.ALL, CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths());
                        if (bridgeFee > newBridgeFee)
                        {
                            bridgeFee = newBridgeFee;
                        }
                        response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE, bridgeFee + "");
                    }
                    if (newRoadFee > 0)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + getVehicleType(vehicle) + FeeTypes.Z + CarrierTypes.ALL +
                        CommadityClasses.A + FeeTypes.Z + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + FeeTypes.TRUE);
                        // The road credit follows the same pattern with the road rate, read with
                        // the vehicle's months and capped at the new road fee; a new road fee of 0
                        // means no road credit.
                        roadRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0.00,
                            CarrierTypes.ALL, CommadityClasses.A, 0.0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths());
                        if (roadRate > newRoadFee)
                        {
                            roadRate = newRoadFee;
                        }
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE, roadRate + "");
                    }
                }

                // Written here, after rounding, so it holds the same value as PERCENTTRAVELOLD.
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravelOld + "");
                double oldPercentTravel = percentTravelOld / 100;

                // Each credit part is prorated by the old travel fraction and rounded separately.
                // Bridge and road were capped before proration, so the cap is against the new fee
                // before its own proration.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightFeeRate + MathOperators.MULTIPLICATION + percentTravelOld + "/100");
                weightFeeRate = roundFee(weightFeeRate * oldPercentTravel);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFeeRate + "");

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, ageFee + MathOperators.MULTIPLICATION + percentTravelOld + "/100");
                ageFee = roundFee(ageFee * oldPercentTravel);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee + "");

                response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_FORMULA, bridgeFee + MathOperators.MULTIPLICATION + percentTravelOld + "/100");
                bridgeFee = roundFee(bridgeFee * oldPercentTravel);
                response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_AFTER_ROUND, bridgeFee + "");

                response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, totalSeatFee + MathOperators.MULTIPLICATION + percentTravelOld + "/100");
                totalSeatFee = roundFee(totalSeatFee * oldPercentTravel);
                response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, totalSeatFee + "");

                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_FORMULA, roadRate + MathOperators.MULTIPLICATION + percentTravelOld + "/100");
                roadRate = roundFee(roadRate * oldPercentTravel);
                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_AFTER_ROUND, roadRate + "");

                // The credit total is the five prorated parts plus the ownership tax, not rounded
                // here; CREDIT_FEE_COMPUTE lists the addends in the same order as the new side.
                creditFees = weightFeeRate + ageFee + totalSeatFee + bridgeFee + roadRate + finalOwnershipTaxFee;
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, weightFeeRate + "+" + ageFee + "+" + totalSeatFee + "+" + bridgeFee + "+" + roadRate + "+" + finalOwnershipTaxFee);
                logger.Debug("CreditFees = " + weightFeeRate + "+" + ageFee + "+" + totalSeatFee + "+" + finalOwnershipTaxFee + " = " + creditFees);
            }
            // Written on every call, as 0 when months was 0 or less, so this key is present after
            // each getCreditFees.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees + "");
            logger.Debug("creditFees = " + creditFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

    }
}
