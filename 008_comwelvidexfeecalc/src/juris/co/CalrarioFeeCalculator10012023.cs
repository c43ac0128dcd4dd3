/*
 * Computes Calrario registration fees for one vehicle in two passes that write into one shared
 * VehicleFeeResponse: getNewFees prices the registration being issued, and getCreditFees prices
 * the credit for the prior one. Both passes build the same components (seat, ownership tax,
 * weight, age, bridge, road and road-usage fees) from inherited getFeeRate lookups. For each
 * component they record the lookup key, rate, formula text and result under HandCalcKeys, scale it
 * by a travel percentage, round it with roundFee and add it to a total. getCreditFees reads
 * bridge, road and road-usage values that getNewFees stored in the same response and caps its
 * credits at them. So the new pass has to run first on that response for those three credits to be
 * anything but zero.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.co
{
    /// <summary>
    /// Calrario fee calculator that extends the earlier Calrario calculator. It computes the new
    /// registration fees and the credit for the prior registration. Every rate, lookup key and
    /// formula is written into the response so the result can be checked by hand.
    /// </summary>
    public class CalrarioFeeCalculator10012023 : CalrarioFeeCalculator03032023
    {
        /// <summary>
        /// One static logger serves every instance of this calculator. Both methods log ENTRY and
        /// EXIT markers and most intermediate values at debug level, mostly the same numbers they
        /// also store in the response.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CalrarioFeeCalculator10012023));

        /// <summary>
        /// Fills the NEW_ entries of the response and ends by storing the unrounded sum of all
        /// components in NEW_FEE_BEFORE_ROUND; nothing is returned. Most lookup inputs come from
        /// vehicle (weights, seats, fuel, flags, months, fee computation date) and the fleet
        /// carrier type. query supplies the supplement type, base jurisdiction and exchange rate,
        /// and weightGroup turns the vehicle's weight group number into a maximum gross weight. The
        /// amend checks also read the new and old vehicles already held in response.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            logger.Debug(@"Query = " + query);
            logger.Debug(@"FleetBase = " + fleet);
            logger.Debug(@"Jurisdiction = " + jurisdiction);
            logger.Debug(@"WeightGroup = " + weightGroup);
            logger.Debug(@"VehicleBase = " + vehicle);
            logger.Debug("Test Log");

            // setting the variables
            if (vehicle.getCalrarioFlag().Equals("Y"))
            {
                // Equals is an exact, case-sensitive comparison, so any flag value other than "Y"
                // (a lowercase "y" included) is recorded as "N". The trailer flag below is
                // normalised the same way.
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "Y");

            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "N");
            }

            if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "Y");

            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "N");
            }

            // Unlike the two flags above, the special-truck indicator is copied as it stands. The
            // weight-fee branch later tests it with Equals("Y").
            response.set(HandCalcKeys.NEW_CO_SPECIAL_TRUCK, vehicle.getCalrarioSpecialTrackIndicator());

            // Maximum gross weight comes from the weight group table for this vehicle's group
            // number and jurisdiction. It later serves as the lookup value for the GF, S2 and
            // general weight-fee tables, while the unladen weight drives the other tables.
            var maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());

            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString());

            // yearsInService is always one more than getyrs returns, and svAge below subtracts
            // that one again for the AF age lookup. For example, getyrs 4 gives yearsInService 5,
            // which falls in the 5 to 9 band of the ownership tax.
            var yearsInService = getyrs(vehicle, fleet);
            yearsInService++;

            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());

            logger.Debug("YearsInService :: " + yearsInService.ToString());

            // The new-side percentage is used as returned and stored under two keys. getCreditFees
            // passes its old percentage through roundPercentageTravel first, so the two sides can
            // scale by slightly different figures.
            var percentageTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
            response.set(HandCalcKeys.PERCENTTRAVELNEW, percentageTravel + "");
            logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());

            var svType = query.getSupplementType();

            // Both flags stay false for every supplement type except the amend cases tested next.
            // addSpecialTruckFee is set only when the maximum gross weight changed, and it then
            // suppresses the age, bridge and road fees. addUnladenWeightFees is set when the
            // unladen weight changed, and it suppresses the road-usage fee.
            var addSpecialTruckFee = false;
            var addUnladenWeightFees = false;

            if (StringUtils.equalsIgnoreCaseOr(svType, SupplementServiceTypes.AMEND_VEHICLE)
                || StringUtils.equalsIgnoreCase(svType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
            {
                // This branch runs for AMEND_VEHICLE supplements, and for COMBINED supplements
                // whose response service type is AMEND_VEHICLE, because && binds tighter than ||.
                // It compares the new and old vehicles stored in the response, not the vehicle
                // parameter, each against its own weight group.
                var newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                var oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

                if (oldWeight != newWeight)
                {
                    addSpecialTruckFee = true;
                }

                var newUnladenWeight = response.getNewVehicle().getUnladenWeight();
                var oldUnladenWeight = response.getOldVehicle().getUnladenWeight();
                if (newUnladenWeight != oldUnladenWeight)
                {
                    addUnladenWeightFees = true;
                }
            }
            // seatFees stays 0 unless the vehicle type is VehicleTypes.BS. The travel-percentage
            // step at the end then scales a 0 and adds nothing for other types.
            double seatFees = 0;
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {//seat 14 fee calculation (we consider all seats above 14... are great than 14's</p>
                // With 14 or more seats, the first 14 are priced at the rate found with seat value
                // 14, and each seat past 14 at a second rate found with the fixed value 999999.
                // Example: 20 seats with rates 5 and 3 give 5*14 = 70 plus 3*6 = 18, so seatFees
                // is 88.
                if (vehicle.getSeats() >= 14)
                {
                    // The key string joins the lookup arguments below in the same order, so the
                    // hand calculation shows which table row was used. The trailing bool appends
                    // as "True".
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.SF
                        + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        + 14 + vehicle.getMonths() + true);

                    var seat14Fee = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.SF,
                        getVehicleType(vehicle),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        14,
                        vehicle.getMonths(),
                        true);

                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee + "");

                    logger.Debug("seat14Fee = " + seat14Fee.ToString());

                    // The first tier is always exactly 14 seats' worth, no matter how many seats
                    // above 14 the vehicle has.
                    var totalSeat14Fee = seat14Fee * 14;
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + "*14");

                    logger.Debug(@"totalSeat14Fee formula = " + seat14Fee.ToString() + @"*14 = " + totalSeat14Fee.ToString());
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee + "");

                    logger.Debug(@"totalSeat14Fee = " + totalSeat14Fee.ToString());

                    // Exactly 14 seats gives 0 here, which skips the second lookup and leaves
                    // totalMoreSeat14Fee at 0. The seat fee is then just the 14-seat tier.
                    var seats = vehicle.getSeats() - 14;
                    double totalMoreSeat14Fee = 0;

                    if (seats > 0)
                    {//more than 14
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.SF
                            + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                            + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + 999999 + vehicle.getMonths() + true);

                        var moreSeatFee = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.SF,
                            getVehicleType(vehicle),
                            0,
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            999999,
                            vehicle.getMonths(),
                            true);

                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE, moreSeatFee + "");

                        logger.Debug(@"moreSeatFee = " + moreSeatFee.ToString());

                        totalMoreSeat14Fee = moreSeatFee * seats;

                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_FORMULA, moreSeatFee + @"*" + seats);
                        logger.Debug(@"totalSeat14Fee formula = " + moreSeatFee.ToString() + @"*" + seats.ToString());

                        response.set(HandCalcKeys.NEW_TOTAL_MORE14_SEAT_FEE, totalMoreSeat14Fee + "");
                        logger.Debug(@"totalSeat14Fee = " + totalMoreSeat14Fee.ToString());
                    }

                    // The seat total is kept unscaled here. It is scaled by the travel percentage
                    // only at the end, and NEW_TOTAL_SEAT_FEE records the figure before that
                    // scaling.
                    seatFees = totalSeat14Fee + totalMoreSeat14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, seatFees + "");

                    logger.Debug("total Seat Fee = " + seatFees.ToString());
                }
                else
                {
                    // Below 14 seats, one rate is found with the actual seat count and multiplied
                    // by that same count. Example: 10 seats at rate 6 gives 60. Zero seats gives 0
                    // whatever the rate.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.SF
                        + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A
                        + 0 + vehicle.getFeeComputationDate() + vehicle.getSeats()
                        + vehicle.getMonths() + true);

                    var seat14Fee = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.SF,
                        getVehicleType(vehicle),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        vehicle.getSeats(),
                        vehicle.getMonths(),
                        true);

                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee + "");

                    logger.Debug("seat14Fee = " + seat14Fee.ToString());

                    var totalSeat14Fee = seat14Fee * vehicle.getSeats();
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + @"*" + vehicle.getSeats());

                    logger.Debug(@"totalSeat14Fee formula = " + seat14Fee.ToString() + @"*" + vehicle.getSeats().ToString() + " = " + totalSeat14Fee.ToString());
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee + "");

                    logger.Debug(@"totalSeat14Fee = " + totalSeat14Fee.ToString());

                    seatFees = totalSeat14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, seatFees + "");

                    logger.Debug("total Seat Fee = " + seatFees.ToString());
                }
            }

            // moreThan9 is true from yearsInService 10 upward. It is passed as the last getFeeRate
            // argument of the rate lookup, where the other lookups pass true.
            var moreThan9 = false;

            if (yearsInService > 9)
            {
                moreThan9 = true;
            }

            // The rate type comes from getRateFeeType with "new", and the lookup uses
            // yearsInService as its value with the month count fixed at 12. The actual
            // registration months only enter later, in the ownership-tax proration.
            response.set(HandCalcKeys.NEW_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "new")
                + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                + vehicle.getFeeComputationDate() + yearsInService + 12 + moreThan9);

            var feeRate = getFeeRate(
                jurisdiction.getJurisdiction(),
                getRateFeeType(vehicle, fleet, "new"),
                VehicleTypes.AA,
                0,
                CarrierTypes.ALL,
                CommadityClasses.A,
                0,
                vehicle.getFeeComputationDate(),
                yearsInService,
                12,
                moreThan9);

            // Under 10 years the table value is divided by 1000 before it multiplies the vehicle
            // price. For example, 15 becomes 0.015, which on a price of 20000 gives 300 per year.
            // From 10 years on the value is kept, but the ownership-tax step replaces it with 3.
            if (yearsInService < 10)
            {
                feeRate = feeRate / 1000;
            }

            response.set(HandCalcKeys.NEW_RATE_FEE, feeRate + "");
            logger.Debug("rateFee = " + feeRate.ToString());

            logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice().ToString());


            // vehPrice is the price the ownership tax is based on. It is picked from purchase or
            // factory price, filled from a factory-price table when still zero, and then possibly
            // reduced.
            var vehPrice = 0.0;

            // The purchase price is used only when the MCO flag is exactly "Y" (== is
            // case-sensitive) and the unladen weight is over 16000. Every other vehicle starts
            // from its factory price.
            if (vehicle.getMcoFlag() == "Y" && vehicle.getUnladenWeight() > 16000)
            {
                vehPrice = vehicle.getPurchasePrice();
            }
            else
            {
                vehPrice = vehicle.getFactoryPrice();

                // The factory price is multiplied by the query's exchange rate only when the
                // config value calc-canadian-fee-in-us-dollar is false and the base jurisdiction
                // is MANITOBA. The purchase-price path above is never converted.
                if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar")
                        && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
                {
                    var exchangeRate = query.getExchangeRate();

                    logger.Debug("exchangeRate = " + exchangeRate.ToString());

                    vehPrice *= exchangeRate;
                }
            }

            // A price of exactly 0.0 triggers a table lookup by weight class, model year and axle
            // count. VehicleTypes.BS takes precedence. Otherwise the class is VehicleTypes.TT
            // above 16000 unladen and VehicleTypes.TK at or under 16000.
            if (vehPrice == 0.0)
            {
                var feeDriver = ServiceLocator.getInstance().getFeeDriver();
                var weightClass = "";
                if (vehicle.getVehicleType() == VehicleTypes.BS)
                {
                    weightClass = VehicleTypes.BS;
                }
                else if (vehicle.getUnladenWeight() > 16000)
                {
                    weightClass = VehicleTypes.TT;
                }
                else
                {
                    weightClass = VehicleTypes.TK;
                }
                var factoryPrice = feeDriver.getFacPriceCO(weightClass, vehicle.getModelYear(), vehicle.getAxels());
                if (vehPrice != factoryPrice)
                {
                    vehPrice = factoryPrice;
                }
            }

            // At most one reduction applies. With an MCO flag of "Y" (case-insensitive here) and
            // an electric or hybrid fuel, the price is halved and reduced is set, so the 75% cut
            // below is skipped. For example, 40000 becomes 20000, not 15000.
            var reduced = false;

            if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "Y"))
            {
                if (StringUtils.equalsIgnoreCaseOr(
                        vehicle.getFuelType(),
                        FuelTypes.HYBRID_ELECTRIC_GASOLINE,
                        FuelTypes.ELECTRIC,
                        FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                {
                    vehPrice = vehPrice * .5;
                    reduced = true;
                }
            }

            // Without the halving, a vehicle at or under 16000 unladen, or one with any of the
            // listed electric, hybrid or natural-gas fuels, has its price cut to 75%. For example,
            // 40000 becomes 30000. A heavier vehicle with any other fuel keeps the full price.
            if (!reduced)
            { if (vehicle.getUnladenWeight() <= 16000 ||
                StringUtils.equalsIgnoreCaseOr(
                    vehicle.getFuelType(),
                    FuelTypes.HYBRID_ELECTRIC_GASOLINE,
                    FuelTypes.ELECTRIC,
                    FuelTypes.NATURAL_GAS,
                    FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE,
                    FuelTypes.ELECTRIC,
                    FuelTypes.COMPRESSED_NATURAL_GAS,
                    FuelTypes.GASOLINE_ELECTRIC))
                {
                    vehPrice = vehPrice * .75;
                }
            }

            // bogusFee carries the ownership tax after travel scaling and roundFee, and it is
            // added directly to the final sum. It stays 0 for RENAL_LESS_45DAYS carriers, whose
            // ownership tax is not calculated at all.
            var bogusFee = 0.0;
            var ownerShipTaxFee = 0.0;
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("ownerShipTaxFee is not calculated");
            }
            else
            {
                // The ownership tax has three bands, each prorated by months/12. Years 5 to 9 use
                // rate*price with a floor. Years 10 and up use a flat 3. Any other value uses
                // rate*price with no floor.
                if ((yearsInService > 4) && (yearsInService < 10))
                {
                    if ((feeRate * vehPrice) < 10)
                    {
                        // In the 5 to 9 band, when rate*price is below 10, a flat 10 per year
                        // replaces the price-based amount, and NEW_RATE_FEE is rewritten to show
                        // 10. Example: rate 0.0004 on price 20000 is 8, so with 6 months the tax
                        // is 10*6/12 = 5.
                        feeRate = 10;
                        response.set(HandCalcKeys.NEW_RATE_FEE, feeRate + "");
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA,
                            @"(" + feeRate + @"*" + vehicle.getMonths() + @"/" + 12 + @")");

                        ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        // Example: rate 0.015, price 20000 and 12 months give 0.015*20000*12/12 =
                        // 300. With 3 months the same inputs give 75.
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA,
                            @"(" + feeRate + @"*" + vehPrice + @"*" + vehicle.getMonths() + @"/" + 12 + @")");

                        ownerShipTaxFee = (feeRate * vehPrice * vehicle.getMonths()) / 12;
                    }
                }
                else
                {
                    if (yearsInService > 9)
                    {
                        // From 10 years on, the looked-up rate is ignored in favour of a flat 3
                        // per year; NEW_RATE_FEE keeps the looked-up value. Example: 12 months
                        // gives 3, and 4 months gives 1.
                        feeRate = 3;
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA,
                            @"(" + feeRate + @"*" + vehicle.getMonths()
                            + @"/" + 12 + @")");

                        ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        // This band covers yearsInService up to 4 and applies no floor, so a low
                        // rate or price can give a tax below the 10 floor of the next band.
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA,
                            @"(" + feeRate + @"*" + vehPrice + @"*" + vehicle.getMonths()
                            + @"/" + 12 + @")");

                        ownerShipTaxFee = (feeRate * vehPrice * vehicle.getMonths()) / 12;
                    }
                }
                // The stored NEW_OWNERSHIP_TAX_FEE text is rounded to two decimals and appears in
                // the formula below. The travel scaling itself uses the unformatted
                // ownerShipTaxFee.
                var formattedOwnerShipTaxFee = string.Format("{0:0.00}", ownerShipTaxFee);
                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, formattedOwnerShipTaxFee + "");

                logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee.ToString());

                // Only the ownership tax is scaled and rounded here. The end-of-method scaling
                // loop leaves it out, so it is not scaled twice. Example: 300 at 60 percent gives
                // 180 before roundFee.
                bogusFee = ownerShipTaxFee * (percentageTravel / 100);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA,
                   @"(" + percentageTravel + @"/" + 100 + @")*" + formattedOwnerShipTaxFee);

                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE, bogusFee + "");

                logger.Debug("semiFinalOwnerShipTaxFee = " + bogusFee.ToString());
                bogusFee = roundFee(bogusFee);
                response.set(HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE, bogusFee + "");
            }
            // feeRate2 holds the weight fee before travel scaling. In the special-truck branch it
            // ends as the sum of two lookups.
            var feeRate2 = 0.0;
            // The weight fee uses one of four tables, and the first matching branch wins.
            // Unladen-weight rates (UF) apply to non-buses at or under 10000 unladen, and to
            // non-trailer non-buses at or under 16000. Gross-weight rates (GF) apply to
            // non-Calrario-mileage non-buses. Special-truck rates apply to special trucks over
            // 16000. The general weight-fee type covers the rest, including all buses.
            if (!((vehicle.getUnladenWeight() > 10000) || (VehicleTypes.BS.Equals(vehicle.getVehicleType())))
                || (vehicle.getCalrarioTrailerFlag().Equals("N") && (vehicle.getUnladenWeight() <= 16000)
                && !VehicleTypes.BS.Equals(vehicle.getVehicleType())))
            {
                // Lookup by unladen weight and registration months; the result is recorded under
                // NEW_FEE_RATE rather than the weight-fee rate keys used by the other branches.
                // Example: a non-BS vehicle at 12000 unladen with trailer flag "N" lands here
                // through the second half of the condition.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF
                    + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A
                    + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                    + vehicle.getMonths() + true);

                feeRate2 = getFeeRate(
                    jurisdiction.getJurisdiction(),
                    FeeTypes.UF,
                    getVehicleType(vehicle),
                    0,
                    CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    vehicle.getUnladenWeight(),
                    vehicle.getMonths(),
                    true);

                response.set(HandCalcKeys.NEW_FEE_RATE, feeRate2 + "");
            }
            else if (vehicle.getCalrarioFlag().Equals("N") && (!VehicleTypes.BS.Equals(vehicle.getVehicleType())))

            {
                // Reached by non-BS vehicles not taken by the first branch whose Calrario flag is
                // "N", for example 12000 unladen with trailer flag "Y". The lookup uses the
                // maximum gross weight and registration months.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                    + FeeTypes.GF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                    + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + maximumGrossWeight + vehicle.getMonths() + true);

                feeRate2 = getFeeRate(
                    jurisdiction.getJurisdiction(),
                    FeeTypes.GF,
                    getVehicleType(vehicle),
                    0,
                    CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    maximumGrossWeight,
                    vehicle.getMonths(),
                    true);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate2 + "");
                logger.Debug("feeRate = " + feeRate2.ToString());
            }
            else if (vehicle.getCalrarioSpecialTrackIndicator().Equals("Y") && (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                && vehicle.getUnladenWeight() > 16000)
            {
                // Reached only by non-BS vehicles over 16000 unladen with the special-truck
                // indicator "Y" and a Calrario flag other than "N". A base rate is found by
                // unladen weight, then an increment rate by maximum gross weight.
                response.set(HandCalcKeys.NEW_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SU
                    + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A
                    + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                    + vehicle.getMonths() + true);

                feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SU,
                    VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                    vehicle.getUnladenWeight(), vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_REG_FEE_RATE, feeRate2 + "");
                logger.Debug("feeRate = " + feeRate2.ToString());
                response.set(HandCalcKeys.NEW_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2
                    + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A
                    + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight
                    + vehicle.getMonths() + true);

                var feeRate3 = getFeeRate(
                    jurisdiction.getJurisdiction(),
                    FeeTypes.S2,
                    VehicleTypes.AA,
                    0, CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    maximumGrossWeight,
                    vehicle.getMonths(),
                    true);

                response.set(HandCalcKeys.NEW_FEE_RATE2, feeRate3 + "");
                logger.Debug("new fee rate 2 = " + feeRate3.ToString());

                // The readable formula text is stored under NEW_VEHICLE_WEIGHT_FEE_KEY, and the
                // combined rate under NEW_VEHICLE_WEIGHT_FEE_RATE.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, feeRate2 + @" + (Math.Ceiling((" + vehicle.getUnladenWeight() + " - 16000) / 100.0) * " + feeRate3);

                // Each started 100 over 16000 adds one increment. Example: 16250 unladen gives
                // 250/100.0 = 2.5, ceiling 3, so the fee is base + 3*increment. Since the branch
                // needs more than 16000, there is always at least one increment, for example 16001
                // gives 1.
                feeRate2 = feeRate2 + (Math.Ceiling((vehicle.getUnladenWeight() - 16000) / 100.0) * (feeRate3));

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate2 + "");

            }
            else
            {
                // Everything else, including every VehicleTypes.BS vehicle, uses the type from
                // getWeightFeeType looked up by maximum gross weight. The carrier code is "P" for
                // PRIVATE fleets with non-BS vehicles and CarrierTypes.ALL otherwise.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                    + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + 0 + (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType())
                    && (!VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P" : CarrierTypes.ALL)
                    + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                    maximumGrossWeight + vehicle.getMonths() + true);

                feeRate2 = getFeeRate(
                    jurisdiction.getJurisdiction(),
                    getWeightFeeType(fleet, vehicle),
                    getVehicleType(vehicle),
                    0,
                    CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                        ? "P" : CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                vehicle.getFeeComputationDate(),
                    maximumGrossWeight,
                    vehicle.getMonths(),
                    true);

                // Only the stored text is formatted to two decimals; feeRate2 itself stays
                // unrounded until the travel-scaling step.
                var startWithD = string.Format("{0:0.00}", feeRate2);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, startWithD + "");

                logger.Debug("feeRate = " + feeRate2.ToString());
            }

            // Each of these starts at 0 and stays 0 when its section is skipped or its fuel case
            // does not match, so it adds nothing to the sum.
            var ageFee = 0.0;
            var bridgeFee = 0.0;
            var roadFee = 0.0;
            //calculating road usage fee
            var roadUsageFee = 0.0;

            // svAge equals the value getyrs returned, since yearsInService was incremented by one.
            var svAge = yearsInService - 1;
            // The age fee is skipped for WEIGHT_CHANGE supplements and for amends where the
            // maximum gross weight changed.
            if (!StringUtils.equalsIgnoreCaseOr(svType, SupplementServiceTypes.WEIGHT_CHANGE) && !addSpecialTruckFee)
            {
                if (vehicle.getUnladenWeight() > 16000)
                {
                    // Above 16000 unladen, the A2 table is read with lookup value 0, so the result
                    // does not depend on age. At or under 16000, the AF table is read with svAge.
                    // Example: yearsInService 5 looks up AF at age 4.
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.A2 + VehicleTypes.AA
                        + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths()
                        + true);

                    ageFee = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.A2,
                        VehicleTypes.AA,
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        0,
                        vehicle.getMonths(),
                        true);

                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA
                        + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() + svAge + vehicle.getMonths()
                        + true);

                    ageFee = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.AF,
                        VehicleTypes.AA,
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        svAge,
                        vehicle.getMonths(),
                        true);

                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");
                }

                logger.Debug("ageFee = " + ageFee.ToString());
            }

            // && binds tighter than ||, so the bridge and road fees are skipped for rentals under
            // 45 days, or for for-hire rentals based in Velvania.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()) || StringUtils.equalsIgnoreCase(fleet.getCarrierType(),
                    CarrierTypes.FOR_HIRE_RENTAL)
                && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))
            {
                logger.Debug("bridgeFee is not calculated");
            }
            else
            {
                // Even for qualifying carriers, the bridge and road fees are skipped on
                // WEIGHT_CHANGE supplements and on amends that changed the maximum gross weight.
                if (!StringUtils.equalsIgnoreCaseOr(svType, SupplementServiceTypes.WEIGHT_CHANGE) && !addSpecialTruckFee)
                {
                    // The month argument is capped at 12, so 15 months looks up 12 while 7 looks
                    // up 7. VehicleTypes.BS vehicles use vehicle-type code "BR", and all others
                    // "AA".
                    response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_KEY,
                        jurisdiction.getJurisdiction()
                        + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA")
                        + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                        + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                        + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);

                    bridgeFee = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.BF,
                        VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? @"BR" : @"AA",
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        vehicle.getUnladenWeight(),
                        vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(),
                        true);

                    // This two-decimal text is the value getCreditFees parses back from
                    // NEW_VEHICLE_BRIDGE_FEE as the cap for the bridge credit, so it holds the
                    // rate before travel scaling.
                    var formattedBridgeFee = string.Format("{0:0.00}", bridgeFee);
                    response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE, formattedBridgeFee + "");
                    logger.Debug("BridgeFee = " + bridgeFee.ToString());

                    // The road fee uses the same 12-month cap but the vehicle type from
                    // getVehicleType. Its unscaled value stored under NEW_VEHICLE_ROAD_FEE is
                    // likewise read back by getCreditFees as the road-credit cap.
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction()
                        + FeeTypes.RF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A
                        + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                        + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);

                    roadFee = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.RF,
                        getVehicleType(vehicle),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        vehicle.getUnladenWeight(),
                        vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(),
                        true);

                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, roadFee + "");
                    logger.Debug("RoadFee = " + roadFee.ToString());
                }
            }

            // The road-usage fee is skipped when an amend changed the unladen weight or the
            // supplement is WEIGHT_CHANGE.
            if (!addUnladenWeightFees && !StringUtils.equalsIgnoreCaseOr(svType, SupplementServiceTypes.WEIGHT_CHANGE))
            {
                // Electric and hybrid vehicles at or under 10000 unladen pay two road-usage
                // amounts. One comes from the EF table, and one from a fuel-specific table chosen
                // by getFeeTypeForElectricFuel. Example: 50 plus 20 gives 70.
                if ((vehicle.getUnladenWeight() <= 10000)
                    &&
                    StringUtils.equalsIgnoreCaseOr(
                        vehicle.getFuelType(),
                        FuelTypes.HYBRID_ELECTRIC_GASOLINE,
                        FuelTypes.ELECTRIC,
                        FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))

                {
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A
                        + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                        + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);

                    roadUsageFee = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.EF,
                        VehicleTypes.AA,
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        vehicle.getUnladenWeight(),
                        vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(),
                        true);

                    var roadUsageFeeElectric = 0.0;

                    response.set(
                        HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_KEY_2,
                        jurisdiction.getJurisdiction() + getFeeTypeForElectricFuel(vehicle.getFuelType()) + VehicleTypes.AA + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);

                    roadUsageFeeElectric = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        getFeeTypeForElectricFuel(vehicle.getFuelType()),
                        VehicleTypes.AA,
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        vehicle.getUnladenWeight(),
                        vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(),
                        true);

                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE_2, roadUsageFeeElectric + "");
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE_1, roadUsageFee + "");

                    // NEW_VEHICLE_ROAD_USAGE_FEE_RATE holds this unscaled sum. getCreditFees reads
                    // it both as the condition for granting a road-usage credit and as that
                    // credit's cap.
                    roadUsageFee = roadUsageFee + roadUsageFeeElectric;
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE, roadUsageFee + "");

                    logger.Debug("RoadFee = " + roadUsageFee.ToString());
                }
                else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                {
                    // This case is only reached by ELECTRIC vehicles over 10000 unladen, because
                    // lighter ones took the branch above. They pay the EF amount alone, and any
                    // other fuel leaves roadUsageFee at 0.
                    response.set(
                        HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_KEY,
                        jurisdiction.getJurisdiction()
                            + FeeTypes.EF
                            + VehicleTypes.AA + 0
                            + CarrierTypes.ALL
                            + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                            + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);

                    roadUsageFee = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.EF,
                        VehicleTypes.AA,
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        vehicle.getUnladenWeight(),
                        vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(),
                        true);
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE, roadUsageFee + "");

                    logger.Debug("RoadFee = " + roadUsageFee.ToString());
                }
            }

            // percentageTravel1 turns the percentage into a fraction, for example 60 becomes 0.6.
            var percentageTravel1 = percentageTravel / 100;

            // Each of the six remaining components follows the same steps. The formula text
            // records the unscaled value, then roundFee(value*fraction) replaces it, and the
            // result is stored under an AFTER_ROUND key. Example: a weight fee of 250 at 60
            // percent is stored as 150 after roundFee.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate2 + "*" + percentageTravel + "/100");
            feeRate2 = roundFee((feeRate2 * percentageTravel1));
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate2 + "");

            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA,
                ageFee + "*" + percentageTravel + "/100");
            ageFee = roundFee((ageFee * percentageTravel1));
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND,
                ageFee + "");

            response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_FORMULA,
                bridgeFee + "*" + percentageTravel + "/100");
            bridgeFee = roundFee((bridgeFee * percentageTravel1));
            response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_AFTER_ROUND,
                bridgeFee + "");

            response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA,
                seatFees + "*" + percentageTravel + "/100");
            seatFees = roundFee((seatFees * percentageTravel1));
            response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND,
                seatFees + "");


            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_FORMULA,
                roadFee + "*" + percentageTravel + "/100");
            roadFee = roundFee((roadFee * percentageTravel1));
            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_AFTER_ROUND,
                roadFee + "");


            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_FORMULA,
                roadUsageFee + "*" + percentageTravel + "/100");
            roadUsageFee = roundFee((roadUsageFee * percentageTravel1));
            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_AFTER_ROUND,
                roadUsageFee + "");


            // The new fee is the sum of the seven travel-scaled, rounded components. Example: 150
            // + 20 + 0 + 30 + 12 + 0 + 180 = 392.
            var newFees = feeRate2 + ageFee + seatFees + bridgeFee +
          roadFee + bogusFee + roadUsageFee;
            logger.Debug(@"NewFees = ((" + feeRate2 + @"+" + ageFee + @"+" + seatFees + @"+" + bridgeFee + @"+" + roadFee + @"+" + roadUsageFee + @"+" + bogusFee + @" = " + newFees);

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate2 + @"+" + ageFee + @"+" + seatFees + @"+" + bridgeFee + @"+" + roadFee + @"+" + roadUsageFee + @"+" + bogusFee);
            // The total is stored without another roundFee call, though each term has already been
            // through it.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees.ToString());

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }
        /// <summary>
        /// Fills the OLD_ entries of the response with the credit for the prior registration and
        /// stores the total in CREDIT_FEE_BEFORE_ROUND. It repeats getNewFees' component logic over
        /// a month count that can differ from the vehicle's. The bridge, road and road-usage
        /// credits come only from values getNewFees already stored in the same response, each
        /// capped at its stored new-side value.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");

            logger.Debug(@"FleetBase = " + fleet);
            logger.Debug(@"Jurisdiction = " + jurisdiction);
            logger.Debug(@"WeightGroup = " + weightGroup);
            logger.Debug(@"VehicleBase = " + vehicle);

            // Here addSpecialTruckFee is set when a COMBINED supplement carries the PLATE_TRANSFER
            // business service. It shortens the credit by one month and removes the bridge, road
            // and road-usage credits.
            var addSpecialTruckFee =
                StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

            // totalMonths replaces the registration months in most credit lookups and in the
            // ownership-tax proration.
            var totalMonths = vehicle.getMonths();

            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), "DEV"))
            {
                // For "DEV" supplements, the month count runs from the fee computation month to
                // the registration month. Example: fee computation month 3 and registration month
                // 10 one year later give 10 + 12 - 3 = 19.
                totalMonths = query.getRegMonth() + ((query.getRegYear() - vehicle.getFeeComputationDateAsDate().Year) * 12) - vehicle.getFeeComputationDateAsDate().Month;
            }
            else if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) | addSpecialTruckFee)
            {
                // Add-with-transfer and plate-transfer cases credit one month less than the
                // vehicle's months, for example 12 becomes 11. A vehicle with 1 month ends at 0,
                // which skips the whole credit.
                totalMonths = vehicle.getMonths() - 1;
            }

            var creditFees = 0.0;
            // With zero or negative months nothing is looked up, none of the OLD_ keys are
            // written, and the credit total stored below is 0.
            if (totalMonths > 0)
            {
                // The flag handling matches getNewFees, but the values go under the OLD_ keys.
                if (vehicle.getCalrarioFlag().Equals("Y"))
                {
                    response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE, "Y");

                }
                else
                {
                    response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE, "N");
                }

                if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
                {
                    response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, "Y");

                }
                else
                {
                    response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, "N");
                }

                response.set(HandCalcKeys.OLD_CO_SPECIAL_TRUCK, vehicle.getCalrarioSpecialTrackIndicator());

                // The maximum gross weight comes from the weightGroup and vehicle passed to this
                // call. It is the lookup value for the GF, S2 and general weight-fee tables below.
                var maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumGrossWeight));

                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString());

                var yearsInService = getyrs(vehicle, fleet);
                yearsInService++;

                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, Convert.ToString(yearsInService));

                logger.Debug("YearsInService :: " + yearsInService.ToString());

                var percentageTravel = jurisdiction.getPercentTravelOld();
                // The old percentage is passed through roundPercentageTravel before use, unlike
                // the new side. This rounded value drives the ownership-tax scaling and the final
                // scaling.
                percentageTravel = roundPercentageTravel(percentageTravel);

                response.set(HandCalcKeys.PERCENTTRAVELOLD, percentageTravel + "");

                logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());

                var svType = query.getSupplementType();

                // weightGroupChanged is set by the same amend comparison as getNewFees uses and
                // suppresses the age credit. addUnladenWeightFees suppresses the road-usage
                // credit.
                var weightGroupChanged = false;
                var addUnladenWeightFees = false;

                if (StringUtils.equalsIgnoreCaseOr(svType, SupplementServiceTypes.AMEND_VEHICLE)
                    || StringUtils.equalsIgnoreCase(svType, SupplementServiceTypes.COMBINED)
                    && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
                {
                    var newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    var oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

                    if (oldWeight != newWeight)
                    {
                        weightGroupChanged = true;
                    }

                    var newUnladenWeight = response.getNewVehicle().getUnladenWeight();
                    var oldUnladenWeight = response.getOldVehicle().getUnladenWeight();
                    if (newUnladenWeight != oldUnladenWeight)
                    {
                        addUnladenWeightFees = true;
                    }
                }

                /* seat fee calc*/
                double seatFees = 0.0;
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {//seat 14 fee calculation (we consider all seats above 14... are great than 14's</p>
                    // The seat tiers work as on the new side, with totalMonths as the month
                    // argument. Example: 20 seats at rates 5 and 3 still give 70 + 18 = 88 before
                    // scaling.
                    if (vehicle.getSeats() >= 14)
                    {
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.SF
                            + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                            + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + 14 + totalMonths + true);

                        var seat14Fee = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.SF,
                            getVehicleType(vehicle),
                            0,
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            14,
                            totalMonths,
                            true);

                        response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee + "");

                        logger.Debug("seat14Fee = " + seat14Fee.ToString());

                        var totalSeat14Fee = seat14Fee * 14;
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + "*14");

                        logger.Debug("totalSeat14Fee formula = " + seat14Fee.ToString() + "*14 = " + totalSeat14Fee.ToString());
                        response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee + "");

                        logger.Debug("totalSeat14Fee = " + totalSeat14Fee.ToString());

                        // Exactly 14 seats gives 0 here and skips the second lookup, leaving the
                        // seat credit at the 14-seat tier alone.
                        var seats = vehicle.getSeats() - 14;
                        double totalMoreSeat14Fee = 0;

                        if (seats > 0)
                        {//more than 14
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_KEY,
                                jurisdiction.getJurisdiction() + FeeTypes.SF
                                + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                                + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                                + 999999 + totalMonths + true);

                            var moreSeatFee = getFeeRate(
                                jurisdiction.getJurisdiction(),
                                FeeTypes.SF,
                                getVehicleType(vehicle),
                                0,
                                CarrierTypes.ALL,
                                CommadityClasses.A,
                                0,
                                vehicle.getFeeComputationDate(),
                                999999,
                                totalMonths,
                                true);

                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE, moreSeatFee + "");

                            logger.Debug("moreSeatFee = " + moreSeatFee.ToString());

                            totalMoreSeat14Fee = moreSeatFee * seats;

                            response.set(
                                HandCalcKeys.OLD_MORE14_SEAT_FEE_FORMULA,
                                moreSeatFee + @"*" + seats);

                            logger.Debug(@"totalSeat14Fee formula = " + moreSeatFee.ToString() + @"*" + seats.ToString());

                            response.set(HandCalcKeys.OLD_TOTAL_MORE14_SEAT_FEE, totalMoreSeat14Fee + "");
                            logger.Debug(@"totalSeat14Fee = " + totalMoreSeat14Fee.ToString());
                        }

                        seatFees = totalSeat14Fee + totalMoreSeat14Fee;
                        response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, seatFees + "");

                        logger.Debug("total Seat Fee = " + seatFees.ToString());
                    }
                    else
                    {
                        // Below 14 seats, the rate found with the actual seat count is multiplied
                        // by that count, for example 10 seats at rate 6 gives 60.
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.SF
                            + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                            + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + vehicle.getSeats() + totalMonths + true);

                        var seat14Fee = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.SF,
                            getVehicleType(vehicle),
                            0,
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            vehicle.getSeats(),
                            totalMonths,
                            true);

                        response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee + "");

                        logger.Debug("seat14Fee = " + seat14Fee.ToString());

                        var totalSeat14Fee = seat14Fee * vehicle.getSeats();
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA,
                            seat14Fee + @"*" + vehicle.getSeats());

                        logger.Debug(@"totalSeat14Fee formula = " + seat14Fee.ToString() + @"*" + vehicle.getSeats().ToString()
                            + " = " + totalSeat14Fee.ToString());
                        response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee + "");

                        logger.Debug(@"totalSeat14Fee = " + totalSeat14Fee.ToString());

                        seatFees = totalSeat14Fee;
                        response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, seatFees + "");

                        logger.Debug("total Seat Fee = " + seatFees.ToString());
                    }
                }

                var moreThan9 = false;

                if (yearsInService > 9)
                {
                    moreThan9 = true;
                }

                // The rate type comes from getRateFeeType with "old". As on the new side, the
                // lookup value is yearsInService and the month count is fixed at 12.
                response.set(HandCalcKeys.OLD_RATE_FEE_KEY, jurisdiction.getJurisdiction()
                    + getRateFeeType(vehicle, fleet, "old") + VehicleTypes.AA + 0
                    + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + yearsInService + 12 + moreThan9);

                var feeRate = getFeeRate(
                    jurisdiction.getJurisdiction(),
                    getRateFeeType(vehicle, fleet, "old"),
                    VehicleTypes.AA,
                    0,
                    CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    yearsInService,
                    12,
                    moreThan9);

                // The same per-1000 division as the new side. A table value of 15 becomes 0.015
                // for ages under 10.
                if (yearsInService < 10)
                {
                    feeRate = feeRate / 1000;
                }

                response.set(HandCalcKeys.OLD_RATE_FEE, feeRate + "");

                logger.Debug("feeRate = " + feeRate.ToString());

                logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice().ToString());

                // Price selection, exchange-rate conversion, zero-price fallback and reductions
                // repeat the new side line for line, so the same vehicle gets the same taxable
                // price in both passes.
                var vehPrice = 0.0;

                if (vehicle.getMcoFlag() == "Y" && vehicle.getUnladenWeight() > 16000)
                {
                    vehPrice = vehicle.getPurchasePrice();
                }
                else
                {
                    vehPrice = vehicle.getFactoryPrice();

                    if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar")
                            && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
                    {
                        var exchangeRate = query.getExchangeRate();

                        logger.Debug("exchangeRate = " + exchangeRate.ToString());

                        vehPrice *= exchangeRate;
                    }
                }

                // A zero price is replaced from the factory-price table by weight class, model
                // year and axle count. VehicleTypes.BS takes precedence over the 16000 unladen
                // split between VehicleTypes.TT and VehicleTypes.TK.
                if (vehPrice == 0.0)
                {
                    var feeDriver = ServiceLocator.getInstance().getFeeDriver();
                    var weightClass = "";
                    if (vehicle.getVehicleType() == VehicleTypes.BS)
                    {
                        weightClass = VehicleTypes.BS;
                    }
                    else if (vehicle.getUnladenWeight() > 16000)
                    {
                        weightClass = VehicleTypes.TT;
                    }
                    else
                    {
                        weightClass = VehicleTypes.TK;
                    }

                    var factoryPrice = feeDriver.getFacPriceCO(weightClass, vehicle.getModelYear(), vehicle.getAxels());
                    if (vehPrice != factoryPrice)
                    {
                        vehPrice = factoryPrice;
                    }
                }

                var reduced = false;

                if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "Y"))
                {
                    if (StringUtils.equalsIgnoreCaseOr(
                            vehicle.getFuelType(),
                            FuelTypes.HYBRID_ELECTRIC_GASOLINE,
                            FuelTypes.ELECTRIC,
                            FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                    {
                        vehPrice = vehPrice * .5;
                        reduced = true;
                    }
                }

                // Example: with MCO "Y" and an electric fuel, 40000 is halved to 20000 and not cut
                // again. With MCO "N" and 12000 unladen, it becomes 30000.
                if (!reduced)
                { if (vehicle.getUnladenWeight() <= 16000 ||
                    StringUtils.equalsIgnoreCaseOr(
                        vehicle.getFuelType(),
                        FuelTypes.HYBRID_ELECTRIC_GASOLINE,
                        FuelTypes.ELECTRIC,
                        FuelTypes.NATURAL_GAS,
                        FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE,
                        FuelTypes.ELECTRIC,
                        FuelTypes.COMPRESSED_NATURAL_GAS,
                        FuelTypes.GASOLINE_ELECTRIC))
                    {
                        vehPrice = vehPrice * .75;
                    }
                }

                var ownerShipTaxFee = 0.0;
                var bogusFee = 0.0;


                // The ownership-tax credit uses the same three bands as the new side but prorates
                // by totalMonths. Example: rate 0.015, price 20000 and 11 months give 275.
                if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
                {
                    logger.Debug("ownerShipTaxFee is not calculated");
                }
                else
                {
                    if ((yearsInService > 4) && (yearsInService < 10))
                    {
                        if ((feeRate * vehPrice) < 10)
                        {
                            // Below the floor of 10, the credit uses a flat 10 per year and
                            // rewrites OLD_RATE_FEE to 10. Example: 6 months gives 5.
                            feeRate = 10;
                            response.set(HandCalcKeys.OLD_RATE_FEE, feeRate + "");
                            logger.Debug("feeRate = " + feeRate.ToString());

                            response.set(
                                HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA,
                                @"(" + feeRate + "*" + totalMonths + "/" + 12 + @")");

                            ownerShipTaxFee = (feeRate * totalMonths) / 12;
                        }
                        else
                        {
                            response.set(
                                HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA,
                                @"(" + feeRate + "*" + vehPrice + "*" + totalMonths + "/" + 12 + @")");

                            ownerShipTaxFee = (feeRate * vehPrice * totalMonths) / 12;
                        }
                    }
                    else
                    {
                        if (yearsInService > 9)
                        {
                            // From 10 years on, the credit uses a flat 3 per year, for example 6
                            // months gives 1.5.
                            feeRate = 3;
                            response.set(
                                HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA,
                                @"(" + feeRate + "*" + totalMonths
                                + @"/" + 12 + @")");

                            ownerShipTaxFee = (feeRate * totalMonths) / 12;
                        }
                        else
                        {
                            response.set(
                                HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA,
                                @"(" + feeRate + "*" + vehPrice + "*" + totalMonths
                                + @"/" + 12 + @")");

                            ownerShipTaxFee = (feeRate * vehPrice * totalMonths) / 12;
                        }
                    }

                    // Unlike the new side, the stored ownership tax and its formula text keep the
                    // full unformatted value.
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, ownerShipTaxFee + "");

                    logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee.ToString());

                    // The ownership tax is scaled and rounded here and left out of the final
                    // scaling step. Example: 275 at 60 percent gives 165 before roundFee.
                    bogusFee = ownerShipTaxFee * (percentageTravel / 100);

                    response.set(
                        HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA,
                        @"(" + percentageTravel + @"/" + 100 + @")*" + ownerShipTaxFee);


                    logger.Debug("semiFinalOwnerShipTaxFee = " + (percentageTravel / 100).ToString() + "*" + ownerShipTaxFee.ToString());

                    response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE, bogusFee + "");

                    logger.Debug("semiFinalOwnerShipTaxFee = " + bogusFee.ToString());

                    bogusFee = roundFee(bogusFee);
                    response.set(HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE, bogusFee + "");
                }

                var ageFee = 0.0;
                var bridgeFee = 0.0;
                var roadFee = 0.0;
                //calculating road usage fee
                var roadUsageFee = 0.0;

                // The weight fee is classified exactly as on the new side, with the same
                // first-match order, but every lookup takes totalMonths.
                var feeRate2 = 0.0;
                if (!((vehicle.getUnladenWeight() > 10000) || (VehicleTypes.BS.Equals(vehicle.getVehicleType())))
                    || (vehicle.getCalrarioTrailerFlag().Equals("N") && (vehicle.getUnladenWeight() <= 16000)
                    && !VehicleTypes.BS.Equals(vehicle.getVehicleType())))
                {
                    response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF
                        + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A
                        + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                        + totalMonths + true);

                    feeRate2 = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.UF,
                        getVehicleType(vehicle),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        vehicle.getUnladenWeight(),
                        totalMonths,
                        true);

                    response.set(HandCalcKeys.OLD_FEE_RATE, feeRate2 + "");
                }
                else if (vehicle.getCalrarioFlag().Equals("N") && (!VehicleTypes.BS.Equals(vehicle.getVehicleType())))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                        + FeeTypes.GF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        + maximumGrossWeight + totalMonths + true);

                    feeRate2 = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.GF,
                        getVehicleType(vehicle),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        maximumGrossWeight,
                        totalMonths,
                        true);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate2 + "");
                    logger.Debug("feeRate = " + feeRate2.ToString());
                }
                else if (vehicle.getCalrarioSpecialTrackIndicator().Equals("Y") && (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    && vehicle.getUnladenWeight() > 16000)
                {
                    response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SU
                        + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A
                        + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                        + totalMonths + true);

                    feeRate2 = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.SU,
                        VehicleTypes.AA,
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        vehicle.getUnladenWeight(),
                        totalMonths,
                        true);

                    response.set(HandCalcKeys.OLD_REG_FEE_RATE, feeRate2 + "");

                    logger.Debug("feeRate = " + feeRate2.ToString());

                    response.set(HandCalcKeys.OLD_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2
                        + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A
                        + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight
                        + totalMonths + true);

                    var feeRate3 = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.S2,
                        VehicleTypes.AA,
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        maximumGrossWeight, totalMonths,
                        true);

                    response.set(HandCalcKeys.OLD_FEE_RATE2, feeRate3 + "");
                    logger.Debug("new fee rate 2 = " + feeRate3.ToString());

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, feeRate2
                        + @" + (Math.Ceiling((" + vehicle.getUnladenWeight() + " - 16000) / 100.0) * " + feeRate3);

                    // The same increment rule as the new side: 16250 unladen adds ceiling(2.5) = 3
                    // increments of feeRate3 to the base rate.
                    feeRate2 = feeRate2 + (Math.Ceiling((vehicle.getUnladenWeight() - 16000) / 100.0) * feeRate3);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate2 + "");

                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                        + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + 0
                        + (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                            ? "P" : CarrierTypes.ALL)
                        + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        + maximumGrossWeight + totalMonths + true);

                    feeRate2 = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        getWeightFeeType(fleet, vehicle),
                        getVehicleType(vehicle),
                        0,
                        CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                            ? "P" : CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        maximumGrossWeight,
                        totalMonths,
                        true);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate2 + "");

                    logger.Debug("feeRate = " + feeRate2.ToString());
                }

                // svAge equals getyrs' value. The age credit is skipped on WEIGHT_CHANGE
                // supplements and when an amend changed the maximum gross weight.
                var svAge = yearsInService - 1;
                if (!StringUtils.equalsIgnoreCaseOr(svType, SupplementServiceTypes.WEIGHT_CHANGE) && !weightGroupChanged)
                {
                    if (vehicle.getUnladenWeight() > 16000)
                    {
                        response.set(
                            HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.A2
                                + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                                + vehicle.getFeeComputationDate() + 0 + totalMonths + true);

                        ageFee = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.A2,
                            VehicleTypes.AA,
                            0,
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            0,
                            totalMonths,
                            true);

                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee + "");
                    }
                    else
                    {
                        response.set(
                            HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.AF
                                + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                                + vehicle.getFeeComputationDate() + svAge + totalMonths + true);

                        ageFee = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.AF, VehicleTypes.AA,
                            0, CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            svAge,
                            totalMonths,
                            true);

                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee + "");
                    }

                    logger.Debug("ageFee = " + ageFee.ToString());
                }

                // Add-with-transfer, delete and plate-transfer supplements give no bridge or road
                // credit, and neither do for-hire rentals based in Velvania.
                if (!StringUtils.equalsIgnoreCaseOr(svType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DELETE_VEHICLE)
                    && !addSpecialTruckFee
                    && (!StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.FOR_HIRE_RENTAL)
                        || !StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA)))
                {
                    // Both values are parsed from the unscaled bridge and road fees that
                    // getNewFees stored. When a key holds no value the parsed figure stays 0, and
                    // the matching credit stays 0.
                    var oldBridgeFee = 0.0;
                    var oldBridgeFeeStr = response.get(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE);
                    if (!StringUtils.isEmpty(oldBridgeFeeStr))
                    {
                        oldBridgeFee = Convert.ToDouble(oldBridgeFeeStr);
                    }

                    var oldRoadFee = 0.0;
                    var oldRoadFeeStr = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_FEE);
                    if (!StringUtils.isEmpty(oldRoadFeeStr))
                    {
                        oldRoadFee = Convert.ToDouble(oldRoadFeeStr);
                    }

                    if (oldBridgeFee > 0)
                    {
                        response.set(
                            HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_KEY,
                            jurisdiction.getJurisdiction()
                            + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? @"BR" : "AA")
                            + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                            + totalMonths + true);

                        // The credit lookup takes vehicle.getMonths() as its month argument. The
                        // result is then held at or below the new-side fee.
                        bridgeFee = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.BF,
                            VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA",
                            0,
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            vehicle.getUnladenWeight(),
                            vehicle.getMonths(),
                            true);

                        // Example: a new-side bridge fee of 45.00 with a credit lookup of 60
                        // credits 45. A lookup of 30 credits 30.
                        if (bridgeFee > oldBridgeFee)
                        {
                            bridgeFee = oldBridgeFee;
                        }

                        response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE, bridgeFee + "");
                    }

                    if (oldRoadFee > 0)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction()
                            + FeeTypes.RF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL
                            + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + vehicle.getUnladenWeight() + vehicle.getMonths() + true);

                        roadFee = getFeeRate(
                            jurisdiction.getJurisdiction(), FeeTypes.RF,
                            getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
                            0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(),
                            vehicle.getMonths(), true);

                        // The road credit is capped the same way. A lookup above the stored
                        // new-side road fee falls back to that fee.
                        if (roadFee > oldRoadFee)
                        {
                            roadFee = oldRoadFee;
                        }

                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE, roadFee + "");
                    }
                }

                /* calculating road usage fee */
                if (!StringUtils.equalsIgnoreCaseOr(svType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DELETE_VEHICLE)
                    && !addSpecialTruckFee
                    && !addUnladenWeightFees)
                {
                    // The road-usage credit uses the same fuel and 10000 split as the new side.
                    // Each case grants a credit only when the stored new-side road-usage total is
                    // positive.
                    if ((vehicle.getUnladenWeight() <= 10000) && StringUtils.equalsIgnoreCaseOr(
                            vehicle.getFuelType(),
                            FuelTypes.HYBRID_ELECTRIC_GASOLINE,
                            FuelTypes.ELECTRIC,
                            FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                    {
                        var roadUsageFeeBefore = 0.0;
                        // NEW_VEHICLE_ROAD_USAGE_FEE_RATE holds the unscaled new-side total. A
                        // missing or zero value gives no road-usage credit, and the OLD_
                        // road-usage keys are then left unwritten.
                        var oldRoadUsageFeeStr = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE);

                        if (StringUtils.isNotEmpty(oldRoadUsageFeeStr))
                        {
                            roadUsageFeeBefore = Convert.ToDouble(oldRoadUsageFeeStr);
                        }

                        if (roadUsageFeeBefore > 0)
                        {
                            response.set(
                                HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_KEY,
                                jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A
                                + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                                + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);

                            roadUsageFee = getFeeRate(
                                jurisdiction.getJurisdiction(),
                                FeeTypes.EF,
                                VehicleTypes.AA,
                                0,
                                CarrierTypes.ALL,
                                CommadityClasses.A,
                                0,
                                vehicle.getFeeComputationDate(),
                                vehicle.getUnladenWeight(),
                                vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(),
                                true);

                            var roadUsageFeeElectric = 0.0;
                            response.set(
                                HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_KEY_2,
                                jurisdiction.getJurisdiction() + getFeeTypeForElectricFuel(vehicle.getFuelType()) + VehicleTypes.AA + 0
                                    + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                                    + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);

                            roadUsageFeeElectric = getFeeRate(
                                jurisdiction.getJurisdiction(),
                                getFeeTypeForElectricFuel(vehicle.getFuelType()),
                                VehicleTypes.AA, 0,
                                CarrierTypes.ALL,
                                CommadityClasses.A,
                                0,
                                vehicle.getFeeComputationDate(),
                                vehicle.getUnladenWeight(),
                                vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(),
                                true);

                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE_2, roadUsageFeeElectric + "");

                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE_1, roadUsageFee + "");

                            // The two credit lookups are summed before capping, so the cap applies
                            // to the combined amount. Example: 50 + 30 = 80 against a new-side
                            // total of 70 credits 70.
                            roadUsageFee = roadUsageFee + roadUsageFeeElectric;


                            var newRoadUsageFee = 0.0;
                            if (!StringUtils.isEmpty(oldRoadUsageFeeStr))
                            {
                                newRoadUsageFee = Convert.ToDouble(oldRoadUsageFeeStr);
                            }
                            if (roadUsageFee > newRoadUsageFee)
                            {
                                roadUsageFee = newRoadUsageFee;
                            }

                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE, roadUsageFee + "");

                            logger.Debug("RoadFee = " + roadUsageFee.ToString());
                        }
                    }
                    else if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                    {
                        // Only ELECTRIC vehicles over 10000 unladen reach this case. Their single
                        // EF credit is capped at the stored new-side road-usage total.
                        var roadUsageFeeBefore = 0.0;
                        var oldRoadUsageFeeStr = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_USAGE_FEE_RATE);

                        if (!StringUtils.isEmpty(oldRoadUsageFeeStr))
                        {
                            roadUsageFeeBefore = Convert.ToDouble(oldRoadUsageFeeStr);
                        }

                        if (roadUsageFeeBefore > 0)
                        {
                            response.set(
                                HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_KEY,
                                jurisdiction.getJurisdiction()
                                    + FeeTypes.EF
                                    + VehicleTypes.AA + 0
                                    + CarrierTypes.ALL
                                    + CommadityClasses.A + 0
                                    + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                                    + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);

                            roadUsageFee = getFeeRate(
                                jurisdiction.getJurisdiction(),
                                FeeTypes.EF,
                                VehicleTypes.AA,
                                0,
                                CarrierTypes.ALL,
                                CommadityClasses.A,
                                0,
                                vehicle.getFeeComputationDate(),
                                vehicle.getUnladenWeight(),
                                vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(),
                                true);

                            var newRoadUsageFee = 0.0;
                            if (!StringUtils.isEmpty(oldRoadUsageFeeStr))
                            {
                                newRoadUsageFee = Convert.ToDouble(oldRoadUsageFeeStr);
                            }
                            if (roadUsageFee > newRoadUsageFee)
                            {
                                roadUsageFee = newRoadUsageFee;
                            }
                            response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE, roadUsageFee + "");

                        }
                    }
                    else
                    {
                        // Any other fuel records explicit zeros for the three road-usage rates,
                        // and roadUsageFee stays 0. When the whole section is skipped these keys
                        // are not written.
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE_2, 0 + "");
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE_1, 0 + "");
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_RATE, 0 + "");

                    }
                }

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");

                // The final steps match the new side. Each of the six components is recorded
                // unscaled in its formula, then replaced by roundFee(value*fraction) using the
                // rounded old percentage.
                var percentageTravel1 = percentageTravel / 100;

                response.set(
                    HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA,
                    feeRate2 + "*" + percentageTravel + "/100");

                feeRate2 = roundFee((feeRate2 * percentageTravel1));
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate2 + "");

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA,
                    ageFee + "*" + percentageTravel + "/100");
                ageFee = roundFee((ageFee * percentageTravel1));
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee + "");

                response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_FORMULA,
                    bridgeFee + "*" + percentageTravel + "/100");
                bridgeFee = roundFee((bridgeFee * percentageTravel1));
                response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_AFTER_ROUND, bridgeFee + "");


                response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA,
                    seatFees + "*" + percentageTravel + "/100");
                seatFees = roundFee((seatFees * percentageTravel1));
                response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, seatFees + "");

                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_FORMULA,
                    roadFee + "*" + percentageTravel + "/100");
                roadFee = roundFee((roadFee * percentageTravel1));
                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_AFTER_ROUND, roadFee + "");

                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_FORMULA,
                    roadUsageFee + "*" + percentageTravel + "/100");
                roadUsageFee = roundFee((roadUsageFee * percentageTravel1));
                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_USAGE_FEE_AFTER_ROUND, roadUsageFee + "");

                // The credit is the sum of the seven scaled, rounded components, with the
                // ownership tax added as already scaled. Example: 140 + 18 + 0 + 27 + 10 + 0 + 165
                // = 360.
                creditFees = feeRate2 + ageFee + seatFees + bridgeFee +
                    roadFee + roadUsageFee + bogusFee;

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,
                    feeRate2 + "+" + ageFee + "+" + seatFees + "+" + bridgeFee + "+" + roadFee + "+" + roadUsageFee + "+" + bogusFee);

                logger.Debug(@"CreditFees = " + feeRate2 + @"+" + ageFee + @"+" + seatFees + @"+" + bogusFee + @" = " + creditFees);
            }


            // This is written on every call, including the zero-month case where creditFees is
            // still 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees + "");

            logger.Debug("creditFees = " + creditFees.ToString());

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }
    }
}
