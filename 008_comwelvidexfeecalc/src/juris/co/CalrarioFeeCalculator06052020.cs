/*
 * Computes a vehicle's new registration fees and its credit fees for one jurisdiction. Every
 * lookup key, rate, formula string and intermediate amount is recorded in the VehicleFeeResponse
 * under HandCalcKeys entries, so the figures can be shown step by step. getNewFees and
 * getCreditFees run the same sequence: flags, maximum gross weight, years in service, percent
 * travel, a seat fee for BS vehicles, an ownership tax built from a years-based rate and a price,
 * a weight-based fee chosen among four branches, then age, bridge and road fees. Every fee is
 * scaled by percent travel, passed through roundFee and summed, with the ownership tax scaled and
 * rounded in its own step. getCreditFees reads the bridge and road fees that getNewFees wrote, so
 * on a shared response getNewFees must run first for those credits to be nonzero.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.co
{
    /// <summary>
    /// Overrides getNewFees and getCreditFees of CalrarioFeeCalculator05012018 and declares no
    /// instance fields. Inputs arrive as parameters and results leave through the response object,
    /// while rate lookups, year counting and rounding come from base-class methods such as
    /// getFeeRate, getyrs and roundFee.
    /// </summary>
    public class CalrarioFeeCalculator06052020 : CalrarioFeeCalculator05012018
    {
        /// <summary>
        /// One static logger shared by every instance; all trace output goes to Debug, so none of
        /// it affects the computed amounts.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CalrarioFeeCalculator06052020));
        /// <summary>
        /// Fills the NEW_ side of the response over the vehicle's full month count and stores the
        /// unrounded total under NEW_FEE_BEFORE_ROUND; it returns nothing. For amend-vehicle
        /// requests it also reads the service type, both weight groups and both vehicles from the
        /// response, so those must already be set on the response for that case.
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

            // BS Vehicle FeeRequest doesnot contain Calrario Flag
            if (vehicle.getCalrarioFlag().Equals("Y"))
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "Y");
            else
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "N");

            // Any trailer flag other than exactly "Y" is recorded as "N", but the flag itself is
            // compared with "N" when the weight-fee branch is chosen, so a value that is neither
            // "Y" nor "N" shows as "N" here without taking the "N" path there. The flag must be
            // non-null, since Equals is called on it.
            if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "Y");
            else
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "N");

            // The special truck indicator is stored unchanged; it is tested against "Y" in the
            // weight-fee branch that charges per started hundred of unladen weight above 16000.
            response.set(HandCalcKeys.NEW_CO_SPECIAL_TRUCK, vehicle.getCalrarioSpecialTrackIndicator());

            // wg is the weight group's maximum gross weight for this jurisdiction; it is the
            // lookup argument for the GF, S2 and final weight-fee lookups, while the UF, SU,
            // bridge and road lookups use unladen weight instead.
            int wg = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, wg.ToString());
            logger.Debug("MaximumGrossWeight = " + wg);

            // yrs is one more than getyrs returns, and every age threshold below tests this
            // shifted value. For example, getyrs returning 9 gives yrs 10, which sets
            // membershipRate, skips the divide-by-1000 and takes the flat ownership tax rate of 3;
            // the AF age lookup uses bsYears, which undoes the shift.
            int yrs = getyrs(vehicle, fleet);
            // adding 1 year to years in service
            yrs++;
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrs.ToString());
            logger.Debug("YearsInService :: " + yrs);

            // The new-side percent travel is used as the jurisdiction returns it, with no
            // roundPercentageTravel step, and is written under two keys; both the ownership tax
            // and the other fees are later multiplied by pt / 100.
            double pt = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, pt + "");
            response.set(HandCalcKeys.PERCENTTRAVELNEW, pt + "");
            logger.Debug("After rounding Mileage Percentage = " + pt);

            string type = query.getSupplementType();
            // Becomes true only for an amend-vehicle supplement (directly, or a combined
            // supplement whose response service type is amend-vehicle) when the maximum gross
            // weights of the response's two vehicles differ. When set, the age, bridge and road
            // fees below are skipped, just as for a weight-change supplement.
            bool boolTransferChange = false;

            if (
StringUtils.equalsIgnoreCaseOr(type, SupplementServiceTypes.AMEND_VEHICLE)
|| (StringUtils.equalsIgnoreCase(type, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))

)
            {
                // Only whether these two weights differ matters; neither value is used anywhere
                // else.
                int oldWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                int newWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

                if (newWeight != oldWeight)
                {
                    boolTransferChange = true;
                }
            }

            // totalSeatFee stays 0 for every vehicle type other than BS, so the seat component of
            // the sum is zero for them.
            double totalSeatFee = 0d;

            //Before calculation of fee, calculate SeatFee from table
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Seats up to 14 are priced with a lookup at argument 14, and seats beyond 14 with
                // a second lookup at argument 999999. For a 20-seat vehicle with rates 2.5 and 1.0
                // that gives 2.5*14 = 35 plus 1.0*6 = 6, a total seat fee of 41.
                if (vehicle.getSeats() >= 14)
                {
                    // Each _KEY entry concatenates the same arguments passed to the following
                    // getFeeRate call, so the stored key shows which table row was read; the bool
                    // argument appears in it as "True".
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 14 + vehicle.getMonths() + true);

                    double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee + "");
                    logger.Debug("seat14Fee = " + seat14Fee);


                    double totalSeat14Fee = seat14Fee * 14d;
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + "*" + 14);
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*14 = " + totalSeat14Fee);

                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                    int moreSeat = vehicle.getSeats() - 14;
                    double totalMoreSeatFee = 0;

                    // With exactly 14 seats moreSeat is 0, so the second lookup is skipped and
                    // totalMoreSeatFee stays 0.
                    if (moreSeat > 0)
                    {
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);

                        double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE, moreSeatFee + "");
                        logger.Debug("moreSeatFee = " + moreSeatFee);

                        totalMoreSeatFee = moreSeatFee * moreSeat;
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_FORMULA, moreSeatFee + "*" + moreSeat);
                        logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + moreSeat);

                        response.set(HandCalcKeys.NEW_TOTAL_MORE14_SEAT_FEE, totalMoreSeatFee + "");
                        logger.Debug("totalSeat14Fee = " + totalMoreSeatFee);

                    }

                    totalSeatFee = totalSeat14Fee + totalMoreSeatFee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, totalSeatFee + "");
                    logger.Debug("total Seat Fee = " + totalSeatFee);
                }
                else
                {
                    // Below 14 seats the seat count itself is the lookup argument and the rate is
                    // multiplied by it: 10 seats at a rate of 3.0 give a seat fee of 30.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getSeats() + vehicle.getMonths() + true);

                    double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(), vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_14SEAT_FEE, seat14Fee + "");
                    logger.Debug("seat14Fee = " + seat14Fee);


                    double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + "*" + vehicle.getSeats());
                    logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats() + " = " + totalSeat14Fee);

                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                    totalSeatFee = totalSeat14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, totalSeatFee + "");
                    logger.Debug("total Seat Fee = " + totalSeatFee);
                }
            }



            // membershipRate is passed as the last getFeeRate argument of the rate lookup, where
            // every other lookup in this method passes true; it is true from yrs 10 upward.
            bool membershipRate = false;

            if (yrs > 9)
            {
                membershipRate = true;
            }

            // The ownership-tax rate is looked up by years in service with the months argument
            // fixed at 12, so the rate does not vary with the registration period; proration by
            // months happens in the tax formula instead.
            response.set(HandCalcKeys.NEW_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "new") + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrs + 12 + membershipRate);
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "new"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrs, 12, membershipRate);

            // Below 10 years the table value is treated as per thousand: a stored 15 becomes 0.015
            // and is later multiplied by the price. From 10 years on the value is kept as read,
            // but the tax step replaces it with 3.
            if (yrs < 10)
            {
                feeRate = feeRate / 1000.0d;
            }
            response.set(HandCalcKeys.NEW_RATE_FEE, feeRate + "");
            logger.Debug("rateFee = " + feeRate);

            logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());


            double vehicleFactoryPrice = 0d;
            // The price basis is the purchase price when the MCO flag is "Y" and unladen weight
            // exceeds 16000, otherwise the factory price; a zero from either source falls through
            // to the database lookup below.
            if (vehicle.getMcoFlag() == "Y" && vehicle.getUnladenWeight() > 16000)
            {
                vehicleFactoryPrice = vehicle.getPurchasePrice();
            }
            else
            {
                vehicleFactoryPrice = vehicle.getFactoryPrice();
            }

            // A zero price is replaced by getFacPriceCO, keyed by a vehicle type chosen here (BS
            // for BS vehicles, otherwise TT above 16000 unladen weight and TK at or below), the
            // model year and the axle count. Whatever that returns, including 0, becomes the
            // price.
            if (vehicleFactoryPrice == 0)
            {
                //getting factory price from database
                FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                String vehicleTypeForFactoryPriceDb = "";
                if (vehicle.getVehicleType() == VehicleTypes.BS)
                {
                    vehicleTypeForFactoryPriceDb = VehicleTypes.BS;
                }
                else if (vehicle.getUnladenWeight() > 16000)
                {
                    vehicleTypeForFactoryPriceDb = VehicleTypes.TT;
                }
                else
                {
                    vehicleTypeForFactoryPriceDb = VehicleTypes.TK;
                }

                double oldVehicleFactoryPrice = feeDriver.getFacPriceCO(vehicleTypeForFactoryPriceDb, vehicle.getModelYear(), vehicle.getAxels());
                if (vehicleFactoryPrice != oldVehicleFactoryPrice)
                {
                    vehicleFactoryPrice = oldVehicleFactoryPrice;
                }
            }

            // Vehicles at or below 16000 unladen weight, and vehicles of any listed fuel type
            // regardless of weight, are taxed on 75% of the price, so 40000 becomes 30000. The
            // reduction comes after the database fallback, so it also covers looked-up prices.
            if (vehicle.getUnladenWeight() <= 16000 || StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.NATURAL_GAS, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.COMPRESSED_NATURAL_GAS))
                vehicleFactoryPrice *= 0.75;

            //Before calculation of fee, calculate OwnerShipTax
            double ownerShipTaxFee = 0d;
            double semiFinalOwnerShipTaxFee = 0d;

            // Ownership tax is left at 0 for the RENAL_LESS_45DAYS carrier type, so both it and
            // its semi-final value add nothing to the total.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("ownerShipTaxFee is not calculated");
            }
            else
            {
                // Three cases: yrs 5 to 9 uses rate times price with a minimum, yrs 10 and above
                // uses a flat rate of 3, and yrs 4 or less uses rate times price with no minimum.
                // Each case is prorated by months over 12.
                if (yrs > 4 && yrs < 10)
                {
                    // When rate times price is under 10, the rate is raised to 10, the price is
                    // dropped from the formula and NEW_RATE_FEE is overwritten, so 6 months give
                    // 10*6/12 = 5. Otherwise, with rate 0.015, price 30000 and 6 months, the tax
                    // is 0.015*30000*6/12 = 225.
                    if (feeRate * vehicleFactoryPrice < 10)
                    {
                        feeRate = 10;
                        response.set(HandCalcKeys.NEW_RATE_FEE, feeRate + "");
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicle.getMonths() + "/" + 12 + ")");

                        ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12d;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicleFactoryPrice + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownerShipTaxFee = (feeRate * vehicleFactoryPrice * vehicle.getMonths()) / 12d;
                    }
                }
                else
                {
                    if (yrs > 9)
                    {
                        // From 10 years the looked-up rate is discarded; with 12 months the tax is
                        // 3*12/12 = 3.
                        feeRate = 3;
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12d;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicleFactoryPrice + "*" + vehicle.getMonths() + "/" + 12 + ")");
                        ownerShipTaxFee = (feeRate * vehicleFactoryPrice * vehicle.getMonths()) / 12d;
                    }
                }

                // fix to secomd decimal
                string formatFee = String.Format("{0:0.00}", ownerShipTaxFee);
                // The stored and displayed tax is formatted to two decimals in the current
                // culture, but the semi-final step below multiplies the unformatted value.
                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, formatFee + "");
                logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);

                // The tax is scaled by percent travel before rounding: 225 at pt 60 gives 135. It
                // goes into the total directly, so it is not scaled again in the proration block
                // further down.
                semiFinalOwnerShipTaxFee = ownerShipTaxFee * (pt / 100d);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "(" + pt + "/" + 100 + ")*" + formatFee);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee + "");
                logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee);

                // The roundFee result is the value summed into newFees.
                semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                response.set(HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee + "");
            }

            //Before calculation of fee, calculate FeeRate
            double feeRate1 = 0d;

            // The condition reduces to: not a BS vehicle, and either unladen weight at most 10000,
            // or trailer flag "N" with unladen weight at most 16000. For example, 12000 with flag
            // "N" takes this UF lookup by unladen weight, while 12000 with flag "Y" falls to the
            // next tests. BS vehicles fail the first three tests and always reach the last branch.
            if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType())) || (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 && !VehicleTypes.BS.Equals(vehicle.getVehicleType())))
            {
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);

                feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, feeRate1 + "");
            }
            else if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Reached by non-BS vehicles that missed the first branch and have the Calrario
                // flag "N"; the GF lookup uses the maximum gross weight wg.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + wg + vehicle.getMonths() + true);

                feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), wg, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate1 + "");
                logger.Debug("feeRate = " + feeRate1);

            }
            else if (vehicle.getCalrarioSpecialTrackIndicator().Equals("Y") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) && vehicle.getUnladenWeight() > 16000)
            {
                // Reached by non-BS vehicles whose Calrario flag is not "N", with special truck
                // indicator "Y" and unladen weight above 16000. The SU base rate by unladen weight
                // is added to an S2 rate by wg, charged per started hundred above 16000: at 18050,
                // (18050 - 16000) / 100.0 = 20.5 rounds up to 21, so the fee is base + 21 * S2
                // rate.
                response.set(HandCalcKeys.NEW_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SU + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);

                feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SU, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_REG_FEE_RATE, feeRate1 + "");
                logger.Debug("feeRate = " + feeRate1);


                response.set(HandCalcKeys.NEW_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2 + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + wg + vehicle.getMonths() + true);

                double feeRate3 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), wg, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE2, feeRate3 + "");
                logger.Debug("new fee rate 2 = " + feeRate3);

                // In this branch the WEIGHT_FEE_KEY entry holds the formula text rather than a
                // lookup key.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, feeRate1 + " + (Math.Ceiling((" + vehicle.getUnladenWeight() + " - 16000) / 100.0) * " + feeRate3);
                feeRate1 = feeRate1 + Math.Ceiling((vehicle.getUnladenWeight() - 16000) / 100.0) * feeRate3;
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate1 + "");
            }
            else
            {
                // The remaining vehicles use the fee type from getWeightFeeType and a carrier
                // argument of "P" for private non-BS carriers, CarrierTypes.ALL otherwise; the key
                // string repeats that same choice.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + 0 + (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + wg + vehicle.getMonths() + true);
                feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0, (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), wg, vehicle.getMonths(), true);
                // The two-decimal text only feeds the stored rate; feeRate1 itself is carried
                // forward unformatted.
                string formatFee = String.Format("{0:0.00}", feeRate1);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, formatFee + "");
                logger.Debug("feeRate = " + feeRate1);

            }

            //Before calculation of fee, calculate Age fee
            double ageFee = 0d;
            double bridgeFee = 0d;
            double roadFee = 0d;

            // bsYears equals what getyrs returned before the increment; only the AF age lookup
            // uses it.
            int bsYears = yrs - 1;
            // The age fee is computed only when the supplement is not a weight change and
            // boolTransferChange is false. Otherwise ageFee stays 0 and passes through the
            // proration block as 0.
            if (!StringUtils.equalsIgnoreCaseOr(type, SupplementServiceTypes.WEIGHT_CHANGE) && !boolTransferChange)
            {
                // Above 16000 unladen weight the A2 age lookup uses a fixed argument of 0, so age
                // does not change it; at or below, the AF lookup is keyed by bsYears.
                if (vehicle.getUnladenWeight() > 16000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.A2 + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
                    ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.A2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + bsYears + vehicle.getMonths() + true);
                    ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), bsYears, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee + "");
                }

                logger.Debug("ageFee = " + ageFee);
            }

            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("bridgeFee is not calculated");
            }
            else
            {
                //You won't be getting bridgeFee and roadFee for transfer change or amend vehicle
                if (!StringUtils.equalsIgnoreCaseOr(type, SupplementServiceTypes.WEIGHT_CHANGE) && !boolTransferChange)
                {
                    // Bridge and road lookups pass the months capped at 12, so a 15-month
                    // registration is charged as 12; BS vehicles use "BR" and others "AA" as the
                    // bridge vehicle argument. The bridge fee is stored as two-decimal text, which
                    // getCreditFees later parses back.
                    response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA") + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);

                    bridgeFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()), true);
                    string formatFee = String.Format("{0:0.00}", bridgeFee);
                    response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE, formatFee + "");
                    logger.Debug("BridgeFee = " + bridgeFee);

                    // The road fee is stored as plain text, and getCreditFees reads it back as the
                    // upper limit of the road credit.
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + (vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths()) + true);

                    roadFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), ((vehicle.getMonths() >= 12) ? 12 : vehicle.getMonths()), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE, roadFee + "");
                    logger.Debug("RoadFee = " + roadFee);
                }
            }

            //Before calculation of fee, calculate SeatFee
            //Moved above to calculate before Owner Ship Tax Fee is calced

            double percentageTravel = pt / 100d;
            // Each remaining fee is multiplied by pt / 100 and then passed through roundFee, while
            // the formula entries record the value before scaling. A weight fee of 250 at pt 60
            // becomes 150 before roundFee.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate1 + "*" + pt + "/100");
            feeRate1 = roundFee(feeRate1 * percentageTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate1 + "");

            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, ageFee + "*" + pt + "/100");
            ageFee = roundFee(ageFee * percentageTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee + "");

            response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_FORMULA, bridgeFee + "*" + pt + "/100");
            bridgeFee = roundFee(bridgeFee * percentageTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_AFTER_ROUND, bridgeFee + "");

            response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, totalSeatFee + "*" + pt + "/100");
            totalSeatFee = roundFee(totalSeatFee * percentageTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, totalSeatFee + "");

            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_FORMULA, roadFee + "*" + pt + "/100");
            roadFee = roundFee(roadFee * percentageTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_AFTER_ROUND, roadFee + "");


            // The total adds the five prorated fees to the already prorated ownership tax and is
            // stored without a final rounding under NEW_FEE_BEFORE_ROUND.
            double newFees = feeRate1 + ageFee + totalSeatFee + bridgeFee + roadFee + semiFinalOwnerShipTaxFee;
            logger.Debug("NewFees = ((" + feeRate1 + "+" + ageFee + "+" + totalSeatFee + "+" + bridgeFee + "+" + roadFee + "+" + semiFinalOwnerShipTaxFee + " = " + newFees);

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate1 + "+" + ageFee + "+" + totalSeatFee + "+" + bridgeFee + "+" + roadFee + "+" + semiFinalOwnerShipTaxFee);
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees);


            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }
        /// <summary>
        /// Fills the OLD_ and CREDIT_FEE_ entries with the same fee steps as getNewFees, but over
        /// oldMonths, with the old percent travel rounded by roundPercentageTravel, and with the
        /// bridge and road credits limited by the new fees already in the response. When oldMonths
        /// is not positive every step is skipped and a credit of 0 is stored.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);

            // transferCloseOut marks a combined supplement whose business service is a plate
            // transfer; it reduces the months like ADD_WITH_TRANSFER and also suppresses the
            // bridge and road credit.
            bool transferCloseOut = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
            // oldMonths defaults to the vehicle's months and drives the seat, weight-fee and age
            // lookups and the tax formula; the rate lookup uses 12, and the bridge and road
            // lookups use the vehicle's months.
            int oldMonths = vehicle.getMonths();
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), "DEV"))
            {
                // For a "DEV" supplement the months run from the fee computation date's month to
                // the query's registration month. A registration month of 3 in the year after the
                // computation date, with computation month 10, gives 3 + 12 - 10 = 5.
                oldMonths = query.getRegMonth() + (((query.getRegYear() - vehicle.getFeeComputationDateAsDate().Year)) * 12) - vehicle.getFeeComputationDateAsDate().Month;
            }
            else if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) || transferCloseOut)
            {
                // Transfer cases give credit for one month fewer than the vehicle's months, so 12
                // becomes 11 and 1 becomes 0, which skips the credit entirely.
                oldMonths = vehicle.getMonths() - 1;
            }
            double creditFees = 0d;

            // A zero or negative month count leaves creditFees at 0, and in that case nothing
            // under the OLD_ keys is written.
            if (oldMonths > 0)
            {
                // BS Vehicle FeeRequest doesnot contain Calrario Flag
                if (vehicle.getCalrarioFlag().Equals("Y"))
                    response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE, "Y");
                else
                    response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE, "N");

                if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
                    response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, "Y");
                else
                    response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, "N");

                response.set(HandCalcKeys.OLD_CO_SPECIAL_TRUCK, vehicle.getCalrarioSpecialTrackIndicator());

                int wg = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(wg));
                logger.Debug("MaximumGrossWeight = " + wg);

                int yrs = getyrs(vehicle, fleet);
                // adding 1 year to years in service
                yrs++;
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, Convert.ToString(yrs));
                logger.Debug("YearsInService :: " + yrs);

                // Unlike getNewFees, the old percent travel goes through roundPercentageTravel
                // before any use, and that rounded value scales both the tax and the other fees.
                double percentageTravel = jurisdiction.getPercentTravelOld();
                percentageTravel = roundPercentageTravel(percentageTravel);
                response.set(HandCalcKeys.PERCENTTRAVELOLD, percentageTravel + "");
                logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

                string type = query.getSupplementType();
                // The weight comparison repeats the one in getNewFees, but here boolTransferChange
                // only suppresses the age fee; the bridge and road credit has its own condition
                // below.
                bool boolTransferChange = false;

                if (
    StringUtils.equalsIgnoreCaseOr(type, SupplementServiceTypes.AMEND_VEHICLE)
    || (StringUtils.equalsIgnoreCase(type, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
   )
                {
                    int oldWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int newWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());

                    if (newWeight != oldWeight)
                    {
                        boolTransferChange = true;
                    }
                }

                double totalSeatFee = 0d;

                //Before calculation of fee, calculate SeatFee
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    // Seat pricing matches getNewFees, split at 14 seats, with oldMonths as the
                    // months argument.
                    if (vehicle.getSeats() >= 14)
                    {
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 14 + oldMonths + true);

                        double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, oldMonths, true);
                        response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee + "");
                        logger.Debug("seat14Fee = " + seat14Fee);


                        double totalSeat14Fee = seat14Fee * 14d;
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + "*" + 14);
                        logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*14 = " + totalSeat14Fee);

                        response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                        logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                        int moreSeat = vehicle.getSeats() - 14;
                        double totalMoreSeatFee = 0;

                        if (moreSeat > 0)
                        {
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + oldMonths + true);

                            double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, oldMonths, true);
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE, moreSeatFee + "");
                            logger.Debug("moreSeatFee = " + moreSeatFee);

                            totalMoreSeatFee = moreSeatFee * moreSeat;
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_FORMULA, moreSeatFee + "*" + moreSeat);
                            logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + moreSeat);

                            response.set(HandCalcKeys.OLD_TOTAL_MORE14_SEAT_FEE, totalMoreSeatFee + "");
                            logger.Debug("totalSeat14Fee = " + totalMoreSeatFee);
                        }

                        totalSeatFee = totalSeat14Fee + totalMoreSeatFee;
                        response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, totalSeatFee + "");
                        logger.Debug("total Seat Fee = " + totalSeatFee);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getSeats() + oldMonths + true);

                        double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getSeats(), oldMonths, true);
                        response.set(HandCalcKeys.OLD_14SEAT_FEE, seat14Fee + "");
                        logger.Debug("seat14Fee = " + seat14Fee);


                        double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + "*" + vehicle.getSeats());
                        logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats() + " = " + totalSeat14Fee);

                        response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, totalSeat14Fee + "");
                        logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                        totalSeatFee = totalSeat14Fee;
                        response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, totalSeatFee + "");
                        logger.Debug("total Seat Fee = " + totalSeatFee);
                    }
                }



                bool membershipRate = false;

                if (yrs > 9)
                {
                    membershipRate = true;
                }

                // As on the new side, the rate lookup is by years with months fixed at 12 and is
                // divided by 1000 below 10 years.
                response.set(HandCalcKeys.OLD_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "old") + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrs + 12 + membershipRate);
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "old"), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrs, 12, membershipRate);

                if (yrs < 10)
                {
                    feeRate = feeRate / 1000.0d;
                }
                response.set(HandCalcKeys.OLD_RATE_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate);

                logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());

                double vehicleFactoryPrice = 0d;
                if (vehicle.getMcoFlag() == "Y" && vehicle.getUnladenWeight() > 16000)
                {
                    vehicleFactoryPrice = vehicle.getPurchasePrice();
                }
                else
                {
                    vehicleFactoryPrice = vehicle.getFactoryPrice();
                }


                if (vehicleFactoryPrice == 0)
                {
                    //getting factory price from database
                    FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                    String vehicleTypeForFactoryPriceDb = "";
                    if (vehicle.getVehicleType() == VehicleTypes.BS)
                    {
                        vehicleTypeForFactoryPriceDb = VehicleTypes.BS;
                    }
                    else if (vehicle.getUnladenWeight() > 16000)
                    {
                        vehicleTypeForFactoryPriceDb = VehicleTypes.TT;
                    }
                    else
                    {
                        vehicleTypeForFactoryPriceDb = VehicleTypes.TK;
                    }

                    double oldVehicleFactoryPrice = feeDriver.getFacPriceCO(vehicleTypeForFactoryPriceDb, vehicle.getModelYear(), vehicle.getAxels());
                    if (vehicleFactoryPrice != oldVehicleFactoryPrice)
                    {
                        vehicleFactoryPrice = oldVehicleFactoryPrice;
                    }
                }

                // Same price selection, database fallback and 75% reduction as in getNewFees.
                if (vehicle.getUnladenWeight() <= 16000 || StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.NATURAL_GAS, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.COMPRESSED_NATURAL_GAS))
                    vehicleFactoryPrice *= 0.75;


                //Before calculation of fee, calculate OwnerShipTax
                double ownerShipTaxFee = 0d;
                double semiFinalOwnerShipTaxFee = 0d;

                if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
                {
                    logger.Debug("ownerShipTaxFee is not calculated");
                }
                else
                {
                    if (yrs > 4 && yrs < 10)
                    {
                        // The minimum rate of 10 and the flat rate of 3 apply as in getNewFees,
                        // prorated over oldMonths; with 11 months the flat case gives 3*11/12 =
                        // 2.75.
                        if (feeRate * vehicleFactoryPrice < 10)
                        {
                            feeRate = 10;
                            response.set(HandCalcKeys.OLD_RATE_FEE, feeRate + "");
                            logger.Debug("feeRate = " + feeRate);

                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + oldMonths + "/" + 12 + ")");
                            ownerShipTaxFee = (feeRate * oldMonths) / 12d;
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicleFactoryPrice + "*" + oldMonths + "/" + 12 + ")");
                            ownerShipTaxFee = (feeRate * vehicleFactoryPrice * oldMonths) / 12d;
                        }
                    }
                    else
                    {
                        if (yrs > 9)
                        {
                            feeRate = 3;
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + oldMonths + "/" + 12 + ")");
                            ownerShipTaxFee = (feeRate * oldMonths) / 12d;
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + feeRate + "*" + vehicleFactoryPrice + "*" + oldMonths + "/" + 12 + ")");
                            ownerShipTaxFee = (feeRate * vehicleFactoryPrice * oldMonths) / 12d;
                        }
                    }

                    // Unlike the new side, the tax is stored and used in the semi-final formula
                    // without two-decimal formatting.
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, ownerShipTaxFee + "");
                    logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);

                    semiFinalOwnerShipTaxFee = ownerShipTaxFee * (percentageTravel / 100d);
                    response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "(" + percentageTravel + "/" + 100 + ")*" + ownerShipTaxFee);
                    logger.Debug("semiFinalOwnerShipTaxFee = " + (percentageTravel / 100d) + "*" + ownerShipTaxFee);
                    response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee + "");
                    logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee);


                    semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                    response.set(HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE, semiFinalOwnerShipTaxFee + "");
                }

                //Before calculation of fee, calculate FeeRate
                double feeRate1 = 0d;

                // Branch selection is identical to getNewFees, with oldMonths in every lookup.
                if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS.Equals(vehicle.getVehicleType())) || (vehicle.getCalrarioTrailerFlag().Equals("N") && vehicle.getUnladenWeight() <= 16000 && !VehicleTypes.BS.Equals(vehicle.getVehicleType())))
                {
                    response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + oldMonths + true);

                    feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), oldMonths, true);
                    response.set(HandCalcKeys.OLD_FEE_RATE, feeRate1 + "");
                }
                else if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + wg + oldMonths + true);

                    feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), wg, oldMonths, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate1 + "");
                    logger.Debug("feeRate = " + feeRate1);
                }
                else if (vehicle.getCalrarioSpecialTrackIndicator().Equals("Y") && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) && vehicle.getUnladenWeight() > 16000)
                {
                    response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SU + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + oldMonths + true);

                    feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SU, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), oldMonths, true);
                    response.set(HandCalcKeys.OLD_REG_FEE_RATE, feeRate1 + "");
                    logger.Debug("feeRate = " + feeRate1);


                    response.set(HandCalcKeys.OLD_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.S2 + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + wg + oldMonths + true);

                    double feeRate3 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.S2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), wg, oldMonths, true);
                    response.set(HandCalcKeys.OLD_FEE_RATE2, feeRate3 + "");
                    logger.Debug("new fee rate 2 = " + feeRate3);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, feeRate1 + " + (Math.Ceiling((" + vehicle.getUnladenWeight() + " - 16000) / 100.0) * " + feeRate3);
                    feeRate1 = feeRate1 + Math.Ceiling((vehicle.getUnladenWeight() - 16000) / 100.0) * feeRate3;
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate1 + "");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + 0 + (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + wg + oldMonths + true);
                    feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0, (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "P" : CarrierTypes.ALL), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), wg, oldMonths, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate1 + "");
                    logger.Debug("feeRate = " + feeRate1);

                }

                //Before calculation of fee, calculate Age fee
                double ageFee = 0d;
                double bridgeFee = 0d;
                double roadFee = 0d;
                int bsYears = yrs - 1;

                // The age fee is skipped for weight changes or when boolTransferChange is set, as
                // on the new side.
                if (!StringUtils.equalsIgnoreCaseOr(type, SupplementServiceTypes.WEIGHT_CHANGE) && !boolTransferChange)
                {
                    if (vehicle.getUnladenWeight() > 16000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.A2 + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + oldMonths + true);
                        ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.A2, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, oldMonths, true);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee + "");
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + bsYears + oldMonths + true);
                        ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), bsYears, oldMonths, true);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee + "");
                    }
                    logger.Debug("ageFee = " + ageFee);
                }

                // Bridge and road credits are skipped for add-with-transfer, delete-vehicle and
                // transfer close-out supplements. Otherwise each is computed only when the
                // matching new fee in the response parses to more than 0.
                if (!StringUtils.equalsIgnoreCaseOr(type, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.DELETE_VEHICLE) && !transferCloseOut)
                {
                    double newBridgeFee = 0d;
                    string newBridgeFeeStr = response.get(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE);
                    if (!StringUtils.isEmpty(newBridgeFeeStr))
                    {
                        newBridgeFee = Convert.ToDouble(newBridgeFeeStr);
                    }
                    double newRoadFee = 0d;
                    string newRoadFeeStr = response.get(HandCalcKeys.NEW_VEHICLE_ROAD_FEE);
                    if (!StringUtils.isEmpty(newRoadFeeStr))
                    {
                        newRoadFee = Convert.ToDouble(newRoadFeeStr);
                    }

                    if (newBridgeFee > 0)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.BF + (VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA") + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + oldMonths + true);
                        // The bridge lookup passes the vehicle's months rather than oldMonths,
                        // with no 12-month cap. The result is then limited to the new bridge fee,
                        // so a lookup of 40 against a new fee of 32.50 gives a credit of 32.50.
                        bridgeFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BF, VehicleTypes.BS.Equals(vehicle.getVehicleType()) ? "BR" : "AA", 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                        if (bridgeFee > newBridgeFee)
                        {
                            bridgeFee = newBridgeFee;
                        }
                        response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE, bridgeFee + "");
                    }

                    if (newRoadFee > 0)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight() + vehicle.getMonths() + true);

                        // The road credit follows the same pattern: a lookup over the vehicle's
                        // months, capped at the new road fee.
                        roadFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                        if (roadFee > newRoadFee)
                        {
                            roadFee = newRoadFee;
                        }
                        response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE, roadFee + "");
                    }
                }


                //Before calculation of fee, calculate SeatFee
                //Moved above to calculate before Owner Ship Tax Fee is calced

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
                // The proration block mirrors getNewFees using the rounded old percent travel
                // divided by 100; the ownership tax was already scaled and rounded in its own step
                // and is not repeated here.
                double percentageTravelOldBy100 = percentageTravel / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate1 + "*" + percentageTravel + "/100");
                feeRate1 = roundFee(feeRate1 * percentageTravelOldBy100);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate1 + "");

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, ageFee + "*" + percentageTravel + "/100");
                ageFee = roundFee(ageFee * percentageTravelOldBy100);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee + "");

                response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_FORMULA, bridgeFee + "*" + percentageTravel + "/100");
                bridgeFee = roundFee(bridgeFee * percentageTravelOldBy100);
                response.set(HandCalcKeys.OLD_VEHICLE_BRIDGE_FEE_AFTER_ROUND, bridgeFee + "");

                response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, totalSeatFee + "*" + percentageTravel + "/100");
                totalSeatFee = roundFee(totalSeatFee * percentageTravelOldBy100);
                response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, totalSeatFee + "");

                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_FORMULA, roadFee + "*" + percentageTravel + "/100");
                roadFee = roundFee(roadFee * percentageTravelOldBy100);
                response.set(HandCalcKeys.OLD_VEHICLE_ROAD_FEE_AFTER_ROUND, roadFee + "");

                // The credit total sums the six rounded components in the same order as newFees.
                creditFees = feeRate1 + ageFee + totalSeatFee + bridgeFee + roadFee + semiFinalOwnerShipTaxFee;
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate1 + "+" + ageFee + "+" + totalSeatFee + "+" + bridgeFee + "+" + roadFee + "+" + semiFinalOwnerShipTaxFee);
                logger.Debug("CreditFees = " + feeRate1 + "+" + ageFee + "+" + totalSeatFee + "+" + semiFinalOwnerShipTaxFee + " = " + creditFees);

            }

            // Written in every case, so a skipped credit still leaves CREDIT_FEE_BEFORE_ROUND set
            // to "0".
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees + "");
            logger.Debug("creditFees = " + creditFees);

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }
    }
}
