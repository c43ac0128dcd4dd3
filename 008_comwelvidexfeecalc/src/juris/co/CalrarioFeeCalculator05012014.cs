/*
 * Computes the Calrario fee breakdown for a vehicle being added (getNewFees) and the credit for a
 * vehicle being taken off (getCreditFees), replacing both entry points of
 * CalrarioFeeCalculator09012011. Each method reads the vehicle, fleet, jurisdiction and weight
 * group and looks up rates through the inherited getFeeRate. It writes each lookup key, rate,
 * formula string and subtotal into the VehicleFeeResponse under HandCalcKeys, so the calculation
 * can be shown step by step. Both run in the same order: flags, weight, years in service, travel
 * percentage, weight-change test, bus seat fees, ownership tax and the unladen or gross-weight
 * rate. The new path then adds age, registration, bridge and road fees, while the credit stops
 * after the age fee, and each stores an unrounded total.
 */
using System;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using Microsoft.Extensions.Configuration;

namespace com.welvidex.feecalc.juris.co
{
    /**
     * Calrario Fee Calculator
     */

    public class CalrarioFeeCalculator05012014 : juris.co.CalrarioFeeCalculator09012011
    {
        /// <summary>
        /// Shared by both fee methods. Each method logs ENTRY and EXIT and most intermediate values
        /// at debug level, so the debug log follows what is written to the response.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CalrarioFeeCalculator05012014));


         /**
          * Get fees for new vehicles.
          *
          * @param query           query object containing data from front end
          * @param fleet           fleet object containing contact data
          * @param jurisdiction    the jurisdiction
          * @param weightGroup     the weight group
          * @param vehicle         the vehicle object containing the new vehicle
          * @param response        response containing computed credit fees
          * @throws FeesException  on processing error
          */
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The arguments are logged before any lookup, so a failing calculation can be traced
            // from the debug log; the same objects are read again below.
            logger.Debug("ENTRY");
            logger.Debug("Query = " + query);
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);
            logger.Debug("Test Log");
            // Only the exact string "Y" counts as set; any other value, including lower-case "y",
            // records "N". A null flag would throw here because Equals is called on it.
            if (vehicle.getCalrarioFlag().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "N");
            }
            // The trailer flag is recorded the same way. The weight tests below read the raw flag,
            // not this stored value, and there "N" widens the lighter-vehicle rules from 10000 to
            // 16000.
            if (vehicle.getCalrarioTrailerFlag().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "N");
            }

            // mgw is the weight the weight group returns for the vehicle's weight group number in
            // this jurisdiction. It is the lookup value for both gross-weight schedules further
            // down and is stored as text for display.
            int mgw = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,
                System.Convert.ToString(mgw));
            logger.Debug("MaximumGrossWeight = " + mgw);

            // getyrs returns the raw count from the model year to the fleet effective date, and
            // one is added, e.g. 3 becomes 4. This yrs drives the rate-fee lookup and the
            // ownership tax bands, while the age fee later subtracts the one again.
            int yrs = getyrs(vehicle, fleet);
            yrs = yrs + 1;
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE,
                System.Convert.ToString(yrs));
            logger.Debug("YearsInService :: " + yrs);

            // The new-vehicle travel percentage is used exactly as the jurisdiction returns it,
            // with no rounding step in this method, and is stored under two keys. Every fee is
            // scaled by percTravel / 100 at the end, so 40 means 40 percent.
            double percTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL,
                percTravel.ToString());
            response.set(HandCalcKeys.PERCENTTRAVELNEW,
                percTravel.ToString());
            logger.Debug("After rounding Mileage Percentage = " + percTravel);

            // weightChange becomes true only on an amend-vehicle supplement, or a combined
            // supplement whose response service type is amend-vehicle, and only when the old and
            // new vehicles resolve to different weights. It then suppresses the age, registration,
            // bridge and road fees below, as does a supplement type of WEIGHT_CHANGE.
            String supType = query.getSupplementType();
            Boolean weightChange = false;

            if (StringUtils.equalsIgnoreCaseOr(supType, SupplementServiceTypes.AMEND_VEHICLE)
                || ((StringUtils.equalsIgnoreCase(supType, SupplementServiceTypes.COMBINED))
                    && (StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                )
            {
                // The two weights come from the response's own new and old vehicles and weight
                // groups, not from the vehicle and weightGroup arguments. On an amend path the
                // response must already hold both vehicles and both weight groups before this
                // call.
                int nMGW = response.getWeightGroup().getWeight(
                    response.getNewVehicle().getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());
                int oMGW = response.getOldWeightGroup().getWeight(
                    response.getOldVehicle().getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());
                if (oMGW != nMGW)
                {
                    weightChange = true;
                }
            }

            // totalSeatFee stays 0 for any vehicle that is not a bus, so it adds nothing to the
            // total for other vehicle types.
            double totalSeatFee = 0;
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Buses with 14 or more seats are priced in two tiers: the first 14 seats at the
                // rate looked up with 14, the rest at the rate looked up with 999999. For 20 seats
                // with rates 5 and 3, the total is 5*14 + 3*6 = 88.
                if (vehicle.getSeats() >= 14)
                {
                    // Each *_KEY value joins the same arguments that the following getFeeRate call
                    // receives, so it records which table row was used. A change to one lookup's
                    // arguments needs the matching change in its key string.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.SF
                        + getVehicleType(vehicle)
                        + "0" + CarrierTypes.ALL
                        + CommadityClasses.A + "0"
                        + vehicle.getFeeComputationDate() + "14"
                        + vehicle.getMonths() + "True");
                    // The lookup value 14 sits in the position where other lookups pass a seat
                    // count, a weight or a year count. The trailing true matches the "True" at the
                    // end of the key.
                    double seat14Fee = getFeeRate(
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
                    response.set(HandCalcKeys.NEW_14SEAT_FEE,
                        seat14Fee.ToString());
                    logger.Debug("seat14Fee = " + seat14Fee);

                    // The first tier is charged as a full 14 seats at a single rate.
                    double totalSeat14Fee = seat14Fee * 14;
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA,
                        seat14Fee.ToString() + "*14");
                    logger.Debug("totalSeat14Fee formula = "
                        + seat14Fee.ToString()
                        + "*14 = " + totalSeat14Fee.ToString());
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE,
                        totalSeat14Fee.ToString());
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                    // moreSeat is 0 for exactly 14 seats, which skips the second lookup and leaves
                    // totalMoreSeat14Fee at 0.
                    int moreSeat = vehicle.getSeats() - 14;
                    double totalMoreSeat14Fee = 0;
                    if (moreSeat > 0)
                    {
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.SF
                            + getVehicleType(vehicle) + "0"
                            + CarrierTypes.ALL + CommadityClasses.A
                            + "0" + vehicle.getFeeComputationDate()
                            + "999999" + vehicle.getMonths() + "True");
                        double moreSeatFee = getFeeRate(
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
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE,
                            moreSeatFee.ToString());
                        logger.Debug("moreSeatFee = " + moreSeatFee);

                        // Example: 22 seats give a moreSeat of 8, so a rate of 3 adds 24.
                        totalMoreSeat14Fee = moreSeatFee * moreSeat;
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_FORMULA,
                            moreSeatFee.ToString() + "*" + moreSeat);
                        logger.Debug("totalSeat14Fee formula = "
                            + moreSeatFee.ToString()
                            + "*" + moreSeat);
                        response.set(HandCalcKeys.NEW_TOTAL_MORE14_SEAT_FEE,
                            totalMoreSeat14Fee.ToString());
                        logger.Debug("totalSeat14Fee = "
                            + totalMoreSeat14Fee);
                    }
                    // Only totalSeatFee reaches the final sum; the separate tier amounts are
                    // stored for display.
                    totalSeatFee = totalSeat14Fee + totalMoreSeat14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE,
                        totalSeatFee.ToString());
                    logger.Debug("total Seat Fee = " + totalSeatFee);
                }
                else
                {
                    // Below 14 seats the actual seat count is both the lookup value and the
                    // multiplier, e.g. 10 seats at rate 4 give 40. A seat count of 0 gives a seat
                    // fee of 0 whatever the rate.
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle)
                        + "0" + CarrierTypes.ALL
                        + CommadityClasses.A + "0"
                        + vehicle.getFeeComputationDate()
                        + vehicle.getSeats() + vehicle.getMonths()
                        + "True");
                    double seat14Fee = getFeeRate(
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
                    response.set(HandCalcKeys.NEW_14SEAT_FEE,
                        seat14Fee.ToString());
                    logger.Debug("seat14Fee = " + seat14Fee);

                    double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                    response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA,
                        seat14Fee.ToString() + "*"
                        + vehicle.getSeats());
                    logger.Debug("totalSeat14Fee formula = "
                        + seat14Fee.ToString() + "*"
                        + vehicle.getSeats() + " = "
                        + totalSeat14Fee.ToString());
                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE,
                        totalSeat14Fee.ToString());
                    logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
                    totalSeatFee = totalSeat14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE,
                        totalSeatFee.ToString());
                    logger.Debug("total Seat Fee = " + totalSeatFee);
                }
            }

            // The flag is true when yrs is above 9, that is from the tenth year on. It is both the
            // last lookup argument and the last part of the key, where a bool joined to a string
            // appears as "True" or "False".
            Boolean lt10YrsInService = false;
            if (yrs > 9)
            {
                lt10YrsInService = true;
            }
            // This lookup uses yrs as its value and a fixed 12 in the months position.
            // getRateFeeType receives "new" here and "old" in the credit path.
            response.set(HandCalcKeys.NEW_RATE_FEE_KEY,
                jurisdiction.getJurisdiction()
                + getRateFeeType(vehicle, fleet, "new")
                + VehicleTypes.AA + "0"
                + CarrierTypes.ALL + CommadityClasses.A + "0"
                + vehicle.getFeeComputationDate() + yrs + "12" + lt10YrsInService);
            // The arguments must stay the same as in the key above. The vehicle's months are not
            // passed here; they are applied later in the ownership tax formula.
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                getRateFeeType(vehicle, fleet, "new"),
                VehicleTypes.AA, 0,
                CarrierTypes.ALL,
                CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(), yrs, 12,
                lt10YrsInService);

            // For fewer than 10 years the table value is divided by 1000 to make a multiplier of
            // the factory price, e.g. 25 becomes 0.025. From year 10 on the looked-up value is
            // replaced by a flat 3 in the tax below.
            if (yrs < 10)
            {
                feeRate = feeRate / 1000;
            }
            // NEW_RATE_FEE holds the scaled rate here. The 5-to-9-year floor below may overwrite
            // it with 10.
            response.set(HandCalcKeys.NEW_RATE_FEE,
                feeRate.ToString());
            logger.Debug("rateFee = " + feeRate);

            logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());
            double factPrice = 0;
            factPrice = vehicle.getFactoryPrice();

            // When calc-canadian-fee-in-us-dollar is false, the factory price is converted with
            // the query's exchange rate; when it is true, the price is used as entered. On the
            // converting path an exchange rate of 0 makes the price 0, and so the price-based tax
            // 0.
            Boolean calcInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,
                "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 0;
            if (!calcInUSD)
            {
                exchangeRate = query.getExchangeRate();
                logger.Debug("exchangeRate = " + exchangeRate);
                factPrice = factPrice * exchangeRate;
            }

            // && binds tighter than ||, so the price is cut to 75 percent when the unladen weight
            // is at most 10000, or when the trailer flag is "N" and the weight is at most 16000. A
            // price of 40000 becomes 30000.
            if (vehicle.getUnladenWeight() <= 10000
                || vehicle.getCalrarioTrailerFlag().Equals("N")
                && vehicle.getUnladenWeight() <= 16000)
            {
                factPrice = factPrice * .75;
            }

            double ownerShipTaxFee = 0;
            double semiFinalOwnerShipTaxFee = 0;

            // Carriers of type RENAL_LESS_45DAYS pay no ownership tax. semiFinalOwnerShipTaxFee
            // then stays 0 in the total.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("ownerShipTaxFee is not calculated");
            }
            else
            {
                // Ownership tax uses three bands of yrs. From 5 to 9 years the tax is price-based
                // with a floor. From 10 years on it is a flat 3 per year. Up to 4 years it is
                // feeRate*price*months/12, e.g. 0.025*30000*12/12 = 750.
                if (yrs > 4 && yrs < 10)
                {
                    if ((feeRate * factPrice) < 10)
                    {
                        // If feeRate times price falls under 10, feeRate becomes a flat 10 per
                        // year and the price is dropped; e.g. 0.0002*30000 = 6 is replaced, giving
                        // 10*6/12 = 5 for six months.
                        feeRate = 10;
                        response.set(HandCalcKeys.NEW_RATE_FEE,
                            feeRate.ToString());

                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA,
                            "(" + feeRate.ToString() + "*"
                            + vehicle.getMonths() + "/" + "12" + ")");
                        ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA,
                            "(" + feeRate.ToString() + "*" + factPrice
                            + "*" + vehicle.getMonths() + "/"
                            + "12" + ")");
                        // At or above the floor, the 5-to-9-year band uses the same price-based
                        // formula as the youngest band.
                        ownerShipTaxFee = (feeRate * factPrice * vehicle.getMonths()) / 12;
                    }
                }
                else
                {
                    if (yrs > 9)
                    {
                        // From year 10 on the looked-up rate is discarded and only the flat 3 and
                        // the months count, e.g. 3*12/12 = 3.
                        feeRate = 3;
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA,
                            "(" + feeRate.ToString() + "*"
                            + vehicle.getMonths() + "/" + "12" + ")");
                        ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA,
                            "(" + feeRate.ToString() + "*" + factPrice
                            + "*" + vehicle.getMonths() + "/"
                            + "12" + ")");
                        // This branch covers any yrs of 4 or less.
                        ownerShipTaxFee = (feeRate * factPrice * vehicle.getMonths()) / 12;
                    }
                }
                // The tax is formatted to two decimals for display and for the semi-final formula
                // string. The unformatted double is what is multiplied next.
                String ownerShipTaxFeeString = string.Format("{0:0.00}", ownerShipTaxFee);
                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE,
                    ownerShipTaxFeeString.ToString());
                logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);

                // Only the travel share of the tax is charged, e.g. 750 * 40/100 = 300. The share
                // is stored both before and after roundFee.
                semiFinalOwnerShipTaxFee = ownerShipTaxFee
                    * (percTravel / 100);

                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA,
                    "(" + percTravel.ToString() + "/" + "100"
                    + ")*" + ownerShipTaxFeeString.ToString());
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE,
                    semiFinalOwnerShipTaxFee.ToString());
                logger.Debug("semiFinalOwnerShipTaxFee = "
                    + semiFinalOwnerShipTaxFee);

                // roundFee is inherited. Its result replaces the unrounded share, so the rounded
                // value is what enters the total, and the unrounded one survives only in
                // NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE.
                semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                response.set(HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE,
                    semiFinalOwnerShipTaxFee.ToString());
            }

            // feeRate2 holds either the unladen-weight UF rate or a gross-weight rate. The first
            // branch is taken only for non-buses whose unladen weight is at most 10000, or at most
            // 16000 with trailer flag "N"; every bus takes the else branch.
            double feeRate2 = 0;
            if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS
                .Equals(vehicle.getVehicleType()))
                || (vehicle.getCalrarioTrailerFlag().Equals("N")
                    && vehicle.getUnladenWeight() <= 16000 && !VehicleTypes.BS
                    .Equals(vehicle.getVehicleType())))
            {
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY,
                    jurisdiction.getJurisdiction() + FeeTypes.UF
                    + getVehicleType(vehicle) + "0" + CarrierTypes.ALL
                    + CommadityClasses.A + "0"
                    + vehicle.getFeeComputationDate()
                    + vehicle.getUnladenWeight() + vehicle.getMonths()
                    + "True");

                // Here the unladen weight, not mgw, is the lookup value, and the rate is stored
                // unformatted.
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
                response.set(HandCalcKeys.NEW_FEE_RATE,
                    feeRate2.ToString());
            }
            else
            {
                // A vehicle with Calrario flag "N" that is not a bus uses the GF gross-weight
                // schedule with carrier ALL. Other vehicles use the fee type from
                // getWeightFeeType, with carrier "P" for private non-bus fleets.
                if (vehicle.getCalrarioFlag().Equals("N")
                    && !VehicleTypes.BS.Equals(vehicle
                        .getVehicleType()))
                {
                    // The key and the lookup both use mgw as the value and ALL as the carrier; the
                    // rate is stored unformatted.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.GF
                        + getVehicleType(vehicle) + "0"
                        + CarrierTypes.ALL + CommadityClasses.A
                        + "0" + vehicle.getFeeComputationDate()
                        + mgw + vehicle.getMonths() + "True");

                    feeRate2 = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.GF,
                        getVehicleType(vehicle),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        mgw,
                        vehicle.getMonths(),
                        true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE,
                        feeRate2.ToString());
                    logger.Debug("feeRate = " + feeRate2);
                }
                else
                {
                    // The carrier part is "P" only for a PRIVATE fleet with a non-bus vehicle. It
                    // must match the carrier expression passed to getFeeRate below.
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction()
                        + getWeightFeeType(fleet, vehicle)
                        + getVehicleType(vehicle)
                        + "0"
                        + ((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS
                        .Equals(vehicle.getVehicleType()))
                            ? "P"
                            : CarrierTypes.ALL) + CommadityClasses.A
                        + "0" + vehicle.getFeeComputationDate()
                        + mgw + vehicle.getMonths() + "True");

                    feeRate2 = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        getWeightFeeType(fleet, vehicle),
                        getVehicleType(vehicle),
                        0,
                        (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS
                        .Equals(vehicle.getVehicleType()))
                            ? "P"
                        : CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        mgw,
                        vehicle.getMonths(),
                        true);
                    // Only the stored text of this rate is formatted to two decimals; the value
                    // added to the total is the unformatted feeRate2.
                    String feeRate2String = string.Format("{0:0.00}", feeRate2);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE,
                        feeRate2String);
                    logger.Debug("feeRate = " + feeRate2);
                }
            }
            // These fees start at 0 and stay 0 when their blocks are skipped, so the final sum can
            // add all of them in every case.
            double bridgeFee = 0;
            double ageFee = 0;
            double roadFee = 0;
            double addRegFee = 0;
            double addRegFee2 = 0;
            double bridgeRegFee = 0;
            // years undoes the earlier +1, so the age fee is looked up with the raw count from
            // getyrs, e.g. yrs 4 gives years 3.
            int years = yrs - 1;

            // The age fee and the three registration fees below are each looked up only when the
            // supplement type is not WEIGHT_CHANGE and no weight change was found. The same test
            // is repeated before each block.
            if (!StringUtils.equalsIgnoreCaseOr(
                            supType, SupplementServiceTypes.WEIGHT_CHANGE)
                && !weightChange)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY,
                    jurisdiction.getJurisdiction() + FeeTypes.AF
                    + VehicleTypes.AA + "0" + CarrierTypes.ALL
                    + CommadityClasses.A + "0"
                    + vehicle.getFeeComputationDate()
                    + years + vehicle.getMonths() + "True");

                // The age fee uses the fixed vehicle type AA, so buses and other vehicles share
                // one age schedule.
                ageFee = getFeeRate(
                    jurisdiction.getJurisdiction(),
                    FeeTypes.AF,
                    VehicleTypes.AA,
                    0,
                    CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    years,
                    vehicle.getMonths(),
                    true);
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE,
                    ageFee.ToString());
                logger.Debug("ageFee = " + ageFee);
            }
            if (!StringUtils.equalsIgnoreCaseOr(
                            supType, SupplementServiceTypes.WEIGHT_CHANGE)
                && !weightChange)
            {
                // The first additional registration fee uses the fixed vehicle type "TT" and the
                // second uses "TR", both looked up by unladen weight. Unlike the bridge and road
                // fees, they are charged for every carrier type.
                response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_KEY,
                    jurisdiction.getJurisdiction() + FeeTypes.RF
                    + "TT" + "0"
                    + CarrierTypes.ALL + CommadityClasses.A
                    + "0" + vehicle.getFeeComputationDate()
                    + vehicle.getUnladenWeight()
                    + vehicle.getMonths() + "True");
                addRegFee = getFeeRate(
                    jurisdiction.getJurisdiction(),
                    FeeTypes.RF,
                    "TT",
                    0,
                    CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    vehicle.getUnladenWeight(),
                    vehicle.getMonths(),
                    true);

                // Formatting affects only the stored text; addRegFee enters the sum unformatted.
                String addRegFeeString = string.Format("{0:0.00}", addRegFee);
                response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE,
                    addRegFeeString.ToString());
                logger.Debug("AddRegFee = " + addRegFee);
            }
            if (!StringUtils.equalsIgnoreCaseOr(
                            supType, SupplementServiceTypes.WEIGHT_CHANGE)
                && !weightChange)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_2_KEY,
                    jurisdiction.getJurisdiction() + FeeTypes.RF
                    + "TR" + "0"
                    + CarrierTypes.ALL + CommadityClasses.A
                    + "0" + vehicle.getFeeComputationDate()
                    + vehicle.getUnladenWeight()
                    + vehicle.getMonths() + "True");
                addRegFee2 = getFeeRate(
                    jurisdiction.getJurisdiction(),
                    FeeTypes.RF,
                    "TR",
                    0,
                    CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    vehicle.getUnladenWeight(),
                    vehicle.getMonths(),
                    true);

                String addRegFeeString = string.Format("{0:0.00}", addRegFee2);
                response.set(HandCalcKeys.NEW_VEHICLE_ADDL_REG_FEE_2,
                    addRegFeeString.ToString());
                logger.Debug("AddRegFee2 = " + addRegFee2);
            }
            if (!StringUtils.equalsIgnoreCaseOr(
                            supType, SupplementServiceTypes.WEIGHT_CHANGE)
                && !weightChange)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_BRIDGE_REG_FEE_KEY,
                    jurisdiction.getJurisdiction() + FeeTypes.BF
                    + "TT" + "0"
                    + CarrierTypes.ALL + CommadityClasses.A
                    + "0" + vehicle.getFeeComputationDate()
                    + vehicle.getUnladenWeight()
                    + vehicle.getMonths() + "True");
                // bridgeRegFee uses the BF schedule with type "TT". It is separate from the bridge
                // fee below, which uses "BR" or "AA".
                bridgeRegFee = getFeeRate(
                    jurisdiction.getJurisdiction(),
                    FeeTypes.BF,
                    "TT",
                    0,
                    CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    vehicle.getUnladenWeight(),
                    vehicle.getMonths(),
                    true);
                response.set(HandCalcKeys.NEW_VEHICLE_ROAD_BRIDGE_REG_FEE,
                    bridgeRegFee.ToString());
                logger.Debug("BridgeRegFee = " + bridgeRegFee);
            }

            // RENAL_LESS_45DAYS carriers also skip the bridge fee and the road fee, which then
            // stay 0.
            if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
            {
                logger.Debug("bridgeFee is not calculated");
            }
            else
            {
                if (!StringUtils.equalsIgnoreCaseOr(
                                supType, SupplementServiceTypes.WEIGHT_CHANGE)
                    && !weightChange)
                {
                    // Buses look up the bridge fee under "BR" and all other vehicles under "AA";
                    // the same choice is repeated in the lookup.
                    response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.BF
                        + ((VehicleTypes.BS.Equals(vehicle
                            .getVehicleType())) ? "BR" : "AA")
                        + "0" + CarrierTypes.ALL
                        + CommadityClasses.A + "0"
                        + vehicle.getFeeComputationDate()
                        + +vehicle.getUnladenWeight()
                        + vehicle.getMonths() + "True");

                    bridgeFee = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.BF,
                        ((VehicleTypes.BS.Equals(vehicle
                            .getVehicleType())) ? "BR" : "AA"),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        vehicle.getUnladenWeight(),
                        vehicle.getMonths(),
                        true);

                    // Formatting affects only the stored text; bridgeFee enters the sum
                    // unformatted.
                    String bridgeFeeString = string.Format("{0:0.00}", bridgeFee);
                    response.set(HandCalcKeys.NEW_VEHICLE_BRIDGE_FEE,
                        bridgeFeeString.ToString());
                    logger.Debug("BridgeFee = " + bridgeFee);

                    // The road fee uses the RF schedule with the type from getVehicleType and the
                    // unladen weight.
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.RF
                        + getVehicleType(vehicle) + "0"
                        + CarrierTypes.ALL + CommadityClasses.A
                        + "0" + vehicle.getFeeComputationDate()
                        + vehicle.getUnladenWeight()
                        + vehicle.getMonths() + "True");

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
                        vehicle.getMonths(),
                        true);
                    response.set(HandCalcKeys.NEW_VEHICLE_ROAD_FEE,
                        roadFee.ToString());
                    logger.Debug("RoadFee = " + roadFee);
                }
            }
            // Each table fee is scaled by the travel share before the ownership tax, which is
            // already scaled, is added. With fees summing to 500, percTravel 40 and a tax of 300,
            // this gives 500*0.4 + 300 = 500. The result is not rounded here and is stored as
            // NEW_FEE_BEFORE_ROUND.
            double newFees = (feeRate2 + ageFee + totalSeatFee + bridgeFee
                + roadFee + addRegFee + addRegFee2 + bridgeRegFee)
                * (percTravel / 100)
                + semiFinalOwnerShipTaxFee;
            logger.Debug("NewFees = " + "((" + feeRate2 + "+"
                + ageFee + "+" + totalSeatFee + "+" + bridgeFee + "+"
                + roadFee + "+" + addRegFee + "+" + bridgeRegFee
                + ")*" + percTravel + "/100)+"
                + semiFinalOwnerShipTaxFee + " = " + newFees);

            // The formula string lists all eight fees in the order of the sum. It shows the travel
            // share as the already divided fraction, e.g. 0.4.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate2 + "+"
                + ageFee + "+" + totalSeatFee + "+" + bridgeFee + "+"
                + roadFee + "+" + addRegFee + "+" + addRegFee2 + "+" + bridgeRegFee
                + ")*" + (percTravel / 100) + "+"
                + semiFinalOwnerShipTaxFee);

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND,
                newFees.ToString());
            logger.Debug("newFees = " + newFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Reduces the vehicle type to BS for buses and AA for any other type, so the seat,
        /// unladen, gross-weight and road lookups only ever receive these two codes.
        /// </summary>
        private String getVehicleType(VehicleBase vehicle)
        {
            if (VehicleTypes.BS.Equals(vehicle
                .getVehicleType()))
            {
                return VehicleTypes.BS;
            }
            else
            {
                return VehicleTypes.AA;
            }
        }
        /**
         * Get fees for credit.
         *
         * @param query           query object containing data from front end
         * @param fleet           fleet object containing contact data
         * @param jurisdiction    the jurisdiction
         * @param weightGroup     the weight group
         * @param vehicle         the vehicle object containing the old vehicle
         *                        exchange
         * @param response        response containing computed credit fees
         * @throws FeesException  on processing error
         */
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The credit follows getNewFees for the vehicle given and writes OLD_* keys. It
            // charges only the unladen or gross-weight rate, the age fee, the seat fee and the
            // ownership tax; registration, bridge and road fees have no part in it.
            logger.Debug("ENTRY");
            logger.Debug("FleetBase = " + fleet);
            logger.Debug("Jurisdiction = " + jurisdiction);
            logger.Debug("WeightGroup = " + weightGroup);
            logger.Debug("VehicleBase = " + vehicle);

            double creditFees = 0;

            // A vehicle with 0 or fewer months gives a credit of 0 and writes only
            // CREDIT_FEE_BEFORE_ROUND; none of the OLD_* breakdown keys are set.
            if (vehicle.getMonths() > 0)
            {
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

                int mgw = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,
                    System.Convert.ToString(mgw));
                logger.Debug("MaximumGrossWeight = " + mgw);

                // Here too yrs counts to the fleet effective date through getyrs, not to the
                // vehicle's fee computation date as getOldYrs would.
                int yrs = getyrs(vehicle, fleet);
                yrs = yrs + 1;
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE,
                    System.Convert.ToString(yrs));
                logger.Debug("YearsInService :: " + yrs);

                // Unlike the new-vehicle path, the old travel percentage passes through the
                // inherited roundPercentageTravel before it is stored and used.
                double percTravel = jurisdiction.getPercentTravelOld();
                percTravel = roundPercentageTravel(percTravel);
                response.set(HandCalcKeys.PERCENTTRAVELOLD,
                    percTravel.ToString());
                logger.Debug("After rounding Mileage Percentage = "
                    + percTravel);

                String supType = query.getSupplementType();
                Boolean weightChange = false;

                // This is the same weight-change test as in getNewFees; here it only decides
                // whether the age fee is charged.
                if (StringUtils.equalsIgnoreCaseOr(supType, SupplementServiceTypes.AMEND_VEHICLE)
                    || ((StringUtils.equalsIgnoreCase(supType, SupplementServiceTypes.COMBINED))
                        && (StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
                    )
                {
                    int nMGW = response.getWeightGroup().getWeight(
                        response.getNewVehicle().getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());
                    int oMGW = response.getOldWeightGroup().getWeight(
                        response.getOldVehicle().getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());
                    if (oMGW != nMGW)
                    {
                        weightChange = true;
                    }
                }

                double totalSeatFee = 0;
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    // Seat fees follow the same two tiers as in getNewFees, written to OLD_* keys.
                    if (vehicle.getSeats() >= 14)
                    {
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.SF
                            + getVehicleType(vehicle)
                            + "0" + CarrierTypes.ALL
                            + CommadityClasses.A + "0"
                            + vehicle.getFeeComputationDate() + "14"
                            + vehicle.getMonths() + "True");
                        double seat14Fee = getFeeRate(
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
                        response.set(HandCalcKeys.OLD_14SEAT_FEE,
                            seat14Fee.ToString());
                        logger.Debug("seat14Fee = " + seat14Fee);

                        double totalSeat14Fee = seat14Fee * 14;
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA,
                            seat14Fee.ToString() + "*14");
                        logger.Debug("totalSeat14Fee formula = "
                            + seat14Fee.ToString()
                            + "*14 = " + totalSeat14Fee.ToString());
                        response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE,
                            totalSeat14Fee.ToString());
                        logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                        int moreSeat = vehicle.getSeats() - 14;
                        double totalMoreSeat14Fee = 0;
                        if (moreSeat > 0)
                        {
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_KEY,
                                jurisdiction.getJurisdiction() + FeeTypes.SF
                                + getVehicleType(vehicle) + "0"
                                + CarrierTypes.ALL + CommadityClasses.A
                                + "0" + vehicle.getFeeComputationDate()
                                + "999999" + vehicle.getMonths() + "True");
                            double moreSeatFee = getFeeRate(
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
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE,
                                moreSeatFee.ToString());
                            logger.Debug("moreSeatFee = " + moreSeatFee);

                            totalMoreSeat14Fee = moreSeatFee * moreSeat;
                            response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_FORMULA,
                                moreSeatFee.ToString() + "*" + moreSeat);
                            logger.Debug("totalSeat14Fee formula = "
                                + moreSeatFee.ToString()
                                + "*" + moreSeat);
                            response.set(HandCalcKeys.OLD_TOTAL_MORE14_SEAT_FEE,
                                totalMoreSeat14Fee.ToString());
                            logger.Debug("totalSeat14Fee = "
                                + totalMoreSeat14Fee);
                        }
                        totalSeatFee = totalSeat14Fee + totalMoreSeat14Fee;
                        response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE,
                            totalSeatFee.ToString());
                        logger.Debug("total Seat Fee = " + totalSeatFee);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle)
                            + "0" + CarrierTypes.ALL
                            + CommadityClasses.A + "0"
                            + vehicle.getFeeComputationDate()
                            + vehicle.getSeats() + vehicle.getMonths()
                            + "True");
                        double seat14Fee = getFeeRate(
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
                        response.set(HandCalcKeys.OLD_14SEAT_FEE,
                            seat14Fee.ToString());
                        logger.Debug("seat14Fee = " + seat14Fee);

                        double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                        response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA,
                            seat14Fee.ToString() + "*"
                            + vehicle.getSeats());
                        logger.Debug("totalSeat14Fee formula = "
                            + seat14Fee.ToString() + "*"
                            + vehicle.getSeats() + " = "
                            + totalSeat14Fee.ToString());
                        response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE,
                            totalSeat14Fee.ToString());
                        logger.Debug("totalSeat14Fee = " + totalSeat14Fee);
                        totalSeatFee = totalSeat14Fee;
                        response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE,
                            totalSeatFee.ToString());
                        logger.Debug("total Seat Fee = " + totalSeatFee);
                    }
                }

                // The flag and lookup follow the new path, with getRateFeeType receiving "old".
                Boolean lt10YrsInService = false;
                if (yrs > 9)
                {
                    lt10YrsInService = true;
                }
                response.set(HandCalcKeys.OLD_RATE_FEE_KEY,
                    jurisdiction.getJurisdiction()
                    + getRateFeeType(vehicle, fleet, "old")
                    + VehicleTypes.AA + "0"
                    + CarrierTypes.ALL + CommadityClasses.A + "0"
                    + vehicle.getFeeComputationDate() + yrs + "12" + lt10YrsInService);
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                    getRateFeeType(vehicle, fleet, "old"),
                    VehicleTypes.AA, 0,
                    CarrierTypes.ALL,
                    CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), yrs, 12,
                    lt10YrsInService);

                // As in getNewFees, the table value is divided by 1000 below 10 years.
                if (yrs < 10)
                {
                    feeRate = feeRate / 1000;
                }
                response.set(HandCalcKeys.OLD_RATE_FEE,
                    feeRate.ToString());
                logger.Debug("feeRate = " + feeRate);

                logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());
                double factPrice = 0;
                factPrice = vehicle.getFactoryPrice();
                // Exchange-rate conversion and the 75 percent reduction follow the same rules as
                // in getNewFees.
                Boolean calcInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,
                    "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0;
                if (!calcInUSD)
                {
                    exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);
                    factPrice = factPrice * exchangeRate;
                }

                if (vehicle.getUnladenWeight() <= 10000
                    || vehicle.getCalrarioTrailerFlag().Equals("N")
                    && vehicle.getUnladenWeight() <= 16000)
                {
                    factPrice = factPrice * .75;
                }

                double ownerShipTaxFee = 0;
                double semiFinalOwnerShipTaxFee = 0;

                // The ownership tax bands are the same as for the new vehicle. Here the unrounded
                // tax is stored with ToString rather than two-decimal formatting, and the formula
                // string uses that raw value.
                if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType()))
                {
                    logger.Debug("ownerShipTaxFee is not calculated");
                }
                else
                {
                    if (yrs > 4 && yrs < 10)
                    {
                        if ((feeRate * factPrice) < 10)
                        {
                            feeRate = 10;
                            response.set(HandCalcKeys.OLD_RATE_FEE,
                                feeRate.ToString());
                            logger.Debug("feeRate = " + feeRate);

                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA,
                                "(" + feeRate.ToString() + "*"
                                + vehicle.getMonths() + "/" + "12" + ")");
                            ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA,
                                "(" + feeRate.ToString() + "*" + factPrice
                                + "*" + vehicle.getMonths() + "/"
                                + "12" + ")");
                            ownerShipTaxFee = (feeRate * factPrice * vehicle.getMonths()) / 12;
                        }
                    }
                    else
                    {
                        if (yrs > 9)
                        {
                            feeRate = 3;
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA,
                                "(" + feeRate.ToString() + "*"
                                + vehicle.getMonths() + "/" + "12" + ")");
                            ownerShipTaxFee = (feeRate * vehicle.getMonths()) / 12;
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA,
                                "(" + feeRate.ToString() + "*" + factPrice
                                + "*" + vehicle.getMonths() + "/"
                                + "12" + ")");
                            ownerShipTaxFee = (feeRate * factPrice * vehicle.getMonths()) / 12;
                        }
                    }
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE,
                        ownerShipTaxFee.ToString());
                    logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);

                    semiFinalOwnerShipTaxFee = ownerShipTaxFee
                        * (percTravel / 100);

                    response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA,
                        "(" + percTravel.ToString() + "/" + "100"
                        + ")*" + ownerShipTaxFee.ToString());
                    logger.Debug("semiFinalOwnerShipTaxFee = "
                        + (percTravel / 100) + "*"
                        + ownerShipTaxFee);

                    response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE,
                        semiFinalOwnerShipTaxFee.ToString());
                    logger.Debug("semiFinalOwnerShipTaxFee = "
                        + semiFinalOwnerShipTaxFee);

                    // The rounded share from roundFee is the value that enters creditFees.
                    semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                    response.set(HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE,
                        semiFinalOwnerShipTaxFee.ToString());
                }

                double feeRate2 = 0;
                // This is the same choice between the unladen and gross-weight rates as in
                // getNewFees. Here every rate is stored unformatted.
                if (!(vehicle.getUnladenWeight() > 10000 || VehicleTypes.BS
                    .Equals(vehicle.getVehicleType()))
                    || (vehicle.getCalrarioTrailerFlag().Equals("N")
                        && vehicle.getUnladenWeight() <= 16000 && !VehicleTypes.BS
                        .Equals(vehicle.getVehicleType())))
                {
                    response.set(HandCalcKeys.OLD_FEE_RATE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.UF
                        + getVehicleType(vehicle) + "0" + CarrierTypes.ALL
                        + CommadityClasses.A + "0"
                        + vehicle.getFeeComputationDate()
                        + vehicle.getUnladenWeight() + vehicle.getMonths()
                        + "True");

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
                    response.set(HandCalcKeys.OLD_FEE_RATE,
                        feeRate2.ToString());
                }
                else
                {
                    // Non-buses with Calrario flag "N" use the GF schedule with carrier ALL; all
                    // others use the getWeightFeeType schedule, with carrier "P" for PRIVATE
                    // non-bus fleets.
                    if (vehicle.getCalrarioFlag().Equals("N")
                        && !VehicleTypes.BS.Equals(vehicle
                            .getVehicleType()))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.GF
                            + getVehicleType(vehicle) + "0"
                            + CarrierTypes.ALL + CommadityClasses.A
                            + "0" + vehicle.getFeeComputationDate()
                            + mgw + vehicle.getMonths() + "True");

                        feeRate2 = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            FeeTypes.GF,
                            getVehicleType(vehicle),
                            0,
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            mgw,
                            vehicle.getMonths(),
                            true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE,
                            feeRate2.ToString());
                        logger.Debug("feeRate = " + feeRate2);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction()
                            + getWeightFeeType(fleet, vehicle)
                            + getVehicleType(vehicle)
                            + "0"
                            + ((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS
                            .Equals(vehicle.getVehicleType()))
                                ? "P"
                                : CarrierTypes.ALL) + CommadityClasses.A
                            + "0" + vehicle.getFeeComputationDate()
                            + mgw + vehicle.getMonths() + "True");

                        feeRate2 = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            getWeightFeeType(fleet, vehicle),
                            getVehicleType(vehicle),
                            0,
                            (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS
                            .Equals(vehicle.getVehicleType()))
                                ? "P"
                            : CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            mgw,
                            vehicle.getMonths(),
                            true);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE,
                            feeRate2.ToString());
                        logger.Debug("feeRate = " + feeRate2);
                    }
                }
                double ageFee = 0;
                // years again removes the +1 for the age fee lookup.
                int years = yrs - 1;

                if (!StringUtils.equalsIgnoreCaseOr(
                                supType, SupplementServiceTypes.WEIGHT_CHANGE)
                    && !weightChange)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.AF
                        + VehicleTypes.AA + "0" + CarrierTypes.ALL
                        + CommadityClasses.A + "0"
                        + vehicle.getFeeComputationDate()
                        + years + vehicle.getMonths() + "True");

                    ageFee = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        FeeTypes.AF,
                        VehicleTypes.AA,
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        years,
                        vehicle.getMonths(),
                        true);
                    response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE,
                        ageFee.ToString());
                    logger.Debug("ageFee = " + ageFee);
                }
                // The rounded percentage is stored under OLD_VEHICLE_PERCENT_TRAVEL only here,
                // after the fees that use it.
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL,
                    percTravel.ToString());
                // The credit is (feeRate2 + ageFee + totalSeatFee) * percTravel / 100 plus the
                // ownership share, e.g. (300 + 50 + 0) * 40 / 100 + 120 = 260. Evaluation runs
                // left to right, so the sum is multiplied by percTravel before the division by
                // 100.
                creditFees = (feeRate2 + ageFee + totalSeatFee)
                    * percTravel / 100
                    + semiFinalOwnerShipTaxFee;

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate2 + "+"
                    + ageFee + "+" + totalSeatFee + ")*" + percTravel + "/ 100+" + semiFinalOwnerShipTaxFee);

                logger.Debug("CreditFees = (" + feeRate2 + "+"
                    + ageFee + "+" + totalSeatFee + ")*" + percTravel
                    + "/100)+" + semiFinalOwnerShipTaxFee + " = " + creditFees);
            }

            // Stored unrounded on every call, including the 0 for a vehicle with no months.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,
                creditFees.ToString());
            logger.Debug("creditFees = " + creditFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        private String getCommadityClasse(FleetBase fleetbase, VehicleBase vehicle)
        {
            if (CommadityClasses.P
                .Equals(fleetbase.getCommadityClass())
                && "TK".Equals(vehicle
                    .getVehicleType()))
            {
                return CommadityClasses.P;
            }
            else
            {
                return CommadityClasses.A;
            }
        }

        /// <summary>
        /// Counts years in service from the model year to the vehicle's own fee computation date,
        /// whereas getyrs counts to the fleet's effective date. Neither adds the +1; the callers of
        /// getyrs do.
        /// </summary>
        public int getOldYrs(VehicleBase vehicle,
            FleetBase fleet)
        {
            return getYearsInService(
                            vehicle.getModelYear(),
                            vehicle.getFeeComputationDateAsDate());
        }

        /// <summary>
        /// Returns the raw count from the inherited getYearsInService, from the model year to the
        /// fleet effective date. Both fee methods add one to the result before using it.
        /// </summary>
        public int getyrs(VehicleBase vehicle,
            FleetBase fleet)
        {
            return getYearsInService(
                            vehicle.getModelYear(),
                            fleet.getEffectiveDate());
        }
    }
}
