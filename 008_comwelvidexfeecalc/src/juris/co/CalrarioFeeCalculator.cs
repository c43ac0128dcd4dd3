/*
 * Works out the Calrario vehicle fee for the incoming side (getNewFees) and the credit side
 * (getCreditFees) of a fleet transaction, writing each intermediate value, its rate-lookup key and
 * its formula text into the VehicleFeeResponse as it goes. Both methods take the same steps in the
 * same order: record the vehicle flags, read the gross weight from the weight group, count years
 * in service plus one, add bus seat fees, compute an ownership tax from a looked-up rate and the
 * factory price, and pick an unladen-weight or gross-weight fee. They then scale the sum by the
 * jurisdiction's travel percentage. The new side counts years to the fleet effective date and uses
 * the new travel percentage, while the credit side counts to the fee computation date and uses the
 * old one. Rate tables and year counting come from the inherited getFeeRate and getYearsInService,
 * and the class keeps no per-call state beyond its static logger.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.co { 
    /// <summary>
    /// Abstract base for Calrario fee calculators: it supplies the full new and credit fee
    /// computations and fixes the credit and transfer policy answers, and subclasses inherit them.
    /// </summary>
    public abstract class CalrarioFeeCalculator : VehicleFeeCalculator {


    private static readonly ILog logger = LogFactory.GetLogger(typeof(CalrarioFeeCalculator));

    protected CalrarioFeeCalculator() {
}

    /// <summary>
    /// Does no base-jurisdiction work here and leaves the response as it was passed in.
    /// </summary>
    public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response) {

    }

    /// <summary>
    /// Rounds to two decimals through decimal arithmetic so that halves go away from zero rather
    /// than to even; for example 2.345 becomes 2.35 and -2.345 becomes -2.35. Both fee methods
    /// apply this to the ownership tax. A value outside the decimal range, or NaN, makes the cast
    /// throw.
    /// </summary>
    public override double roundFee(double r) {
        int scale = 2;
        decimal d = decimal.Round((decimal)r, scale, MidpointRounding.AwayFromZero);
        return (double)d;

    }

    /// <summary>
    /// Picks the fee type for the gross-weight lookup in the non-GF branch: BF only when the
    /// vehicle type is BS, otherwise CF. The fleet argument does not affect the result.
    /// </summary>
    public string getWeightFeeType(FleetBase fleet, VehicleBase vehicle) {
        if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
            return FeeTypes.BF;
        } else {
            return FeeTypes.CF;
        }

    }

    /// <summary>
    /// Chooses the rate table for the ownership tax from the vehicle's age. Only the exact string
    /// "new" counts years to the fleet effective date, and any other value counts to the vehicle's
    /// fee computation date. These are the same dates getNewFees and getCreditFees use, so the
    /// table chosen here agrees with their own yearsInService.
    /// </summary>
    public string getRateFeeType(VehicleBase vehicle, FleetBase fleetase, String type) {
        int yearsInService = 0;

        if (type.Equals("new")) {
            yearsInService = getYearsInService(vehicle.getModelYear(), fleetase.getEffectiveDate());
        } else {
            yearsInService = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
        }

        // Counts the first year as year one, so a raw count of 8 becomes 9 and picks TR, while a
        // raw count of 9 becomes 10 and picks TF. This matches the under-10 test the fee methods
        // use for dividing the rate by 1000.
        yearsInService++;

        if (yearsInService < 10) {
            return FeeTypes.TR;
        } else {
            return FeeTypes.TF;
        }

    }

    /// <summary>
    /// Credit on delete is allowed when the configured base jurisdiction is Calrario, compared
    /// without regard to case, or when the setting for stored credit in a foreign jurisdiction is
    /// on.
    /// </summary>
    public override bool isCreditAllowedOnDelete() {
        if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.CALRARIO) || Settings.AllowForeignJurStoredCredit) {
            return true;
        } else {
            return false;
        }

    }

    public override bool isFleetToFleetTransferAllowed() {
        return true;
    }

    /// <summary>
    /// Answers no to credit on a fleet-to-fleet transfer, even though such transfers are allowed
    /// just above.
    /// </summary>
    public override bool isBaseJurisAllowsCreditOnFleetTransfer() {
        return false;
    }

    public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
        logger.Debug("ENTRY");
        logger.Debug("Query = " + (query == null ? null : query.ToString()));
        logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()));
        logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString()));
        logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()));
        logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()));

            logger.Debug("Test Log");

            // The comparison is case-sensitive, so any value other than exactly "Y" (including
            // "y") is recorded as "N". The same strict test drives the GF branch further down.
            if (vehicle.getCalrarioFlag().Equals("Y")) {
            response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "Y");
        } else {
            response.set(HandCalcKeys.NEW_CALRARIO_MILEAGE, "N");
        }
        if (vehicle.getCalrarioTrailerFlag().Equals("Y")) {
            response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "Y");
        } else {
            response.set(HandCalcKeys.NEW_CALRARIO_TRAILER_FLAG, "N");
        }

        // The gross weight comes from the weight group table for this vehicle's group number in
        // this jurisdiction. It is the lookup value for the gross-weight fee rate in both weight
        // branches below.
        int grossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, grossWeight.ToString());
        logger.Debug("MaximumGrossWeight = " + grossWeight);

        // Years are counted to the fleet effective date, the same date getRateFeeType uses for
        // "new". After the increment, a value of 1 means the first year of service, and every age
        // test below (over 4, under 10, over 9) works on this incremented figure.
        int yearsInService = getyrs(vehicle, fleet);
        yearsInService++;
        response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
        logger.Debug("YearsInService :: " + yearsInService);

        // The jurisdiction's new-side travel percentage is a whole-number percent. It is divided
        // by 100 before it scales both the ownership tax and the final fee.
        double percentTravelNew =  jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (percentTravelNew.ToString() ?? ""));
        response.set(HandCalcKeys.PERCENTTRAVELNEW, (percentTravelNew.ToString() ?? ""));
        logger.Debug("After rounding Mileage Percentage = " + percentTravelNew);

        double seatFee = 0.0;

        // Seat Fees
        if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
            // Only buses pay seat fees, so for every other type seatFee stays 0. With 14 or more
            // seats, the first 14 are priced at the rate looked up with 14 as its value, and any
            // further seats at a second rate.
            if (vehicle.getSeats() >= 14) {
                // General Public Transportation, Cost per person over 13
                response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle)
                            + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 14 + vehicle.getMonths() + true);

                double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.NEW_14SEAT_FEE, (seat14Fee.ToString() ?? ""));
                logger.Debug("seat14Fee = " + seat14Fee);

                double totalSeat14Fee = seat14Fee * 14;
                response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + "*14");
                logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*14 = " + totalSeat14Fee);

                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, (totalSeat14Fee.ToString() ?? ""));
                logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                // A bus with exactly 14 seats leaves this count at 0, so the second lookup is
                // skipped and the over-seat fee stays 0.
                int moreSeatOverGrossWeight = vehicle.getSeats() - 14;
                double totalOverSeatFee = 0.0;
                if (moreSeatOverGrossWeight > 0) {
                    response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0
                            + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths() + true);
                    double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE, (moreSeatFee.ToString() ?? ""));
                    logger.Debug("moreSeatFee = " + moreSeatFee);

                    totalOverSeatFee = moreSeatFee * moreSeatOverGrossWeight;
                        response.set(HandCalcKeys.NEW_MORE14_SEAT_FEE_FORMULA, moreSeatFee + "*" + moreSeatOverGrossWeight.ToString());
                    logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + moreSeatOverGrossWeight.ToString());

                    response.set(HandCalcKeys.NEW_TOTAL_MORE14_SEAT_FEE, (totalOverSeatFee.ToString() ?? ""));
                    logger.Debug("totalSeat14Fee = " + totalOverSeatFee);
                }

                // Example: 20 seats, a rate of 2 at 14 and a rate of 1.5 for the extra seats give
                // 2*14 + 1.5*6 = 28 + 9 = 37.
                seatFee = totalSeat14Fee + totalOverSeatFee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, (seatFee.ToString() ?? ""));
                logger.Debug("total Seat Fee = " + seatFee);
            } else {
                // Below 14 seats, a single rate is looked up with the actual seat count as its
                // value and multiplied by that count. For example, 10 seats at a rate of 3 gives
                // 30.
                response.set(HandCalcKeys.NEW_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle)
                            + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getSeats() + vehicle.getMonths() + true);

                double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF,
                        getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle
                                .getFeeComputationDate(), vehicle.getSeats(), vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_14SEAT_FEE, (seat14Fee.ToString() ?? ""));
                logger.Debug("seat14Fee = " + seat14Fee);

                double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                response.set(HandCalcKeys.NEW_14SEAT_FEE_FORMULA, seat14Fee + "*" + vehicle.getSeats());
                logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats() + " = " + totalSeat14Fee);

                    response.set(HandCalcKeys.NEW_TOTAL_14SEAT_FEE, (totalSeat14Fee.ToString() ?? ""));
                logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                seatFee = totalSeat14Fee;
                    response.set(HandCalcKeys.NEW_TOTAL_SEAT_FEE, (seatFee.ToString() ?? ""));
                logger.Debug("total Seat Fee = " + seatFee);
            }
        }

        // The flag is true exactly when the incremented years reach 10 or more, the complement of
        // the under-10 test that divides the rate by 1000.
        bool ownerShipTaxFlag = false;
        if (yearsInService > 9) {
            ownerShipTaxFlag = true;
        }

        response.set(HandCalcKeys.NEW_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "new")
                    + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + yearsInService + 12 + ownerShipTaxFlag);

        // getRateFeeType is called with "new", so it counts years to the same fleet effective date
        // as yearsInService above. TR is therefore chosen exactly when yearsInService is under 10.
        double rateFee = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "new"),
                VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                yearsInService, 12, ownerShipTaxFlag);
        // For vehicles under 10 years the table value is divided by 1000 to turn it into a
        // multiplier on the factory price. For example, 20 becomes 0.02, and a price of 30000 then
        // yields 600 per full year.
        if (yearsInService < 10) {
            rateFee = rateFee / 1000;
        }
        response.set(HandCalcKeys.NEW_RATE_FEE, (rateFee.ToString() ?? ""));
        logger.Debug("rateFee = " + rateFee);
        logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());

        double ownerShipTaxFee = 0.0;
        double semiFinalOwnerShipTaxFee = 0.0;

        // For the RENAL_LESS_45DAYS carrier type the ownership tax is skipped entirely, and
        // semiFinalOwnerShipTaxFee stays 0 in the final sum.
        if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType())) {
            logger.Debug("ownerShipTaxFee is not calculated");
        } else {
            // Years 5 through 9 get a floor. If rate times factory price is under 10, the rate is
            // replaced by 10 and the factory price is left out, giving a flat 10 per year prorated
            // by months. For example, 0.0002 * 40000 = 8 is under 10, so 6 months give 10*6/12 =
            // 5.
            if (yearsInService > 4 && yearsInService < 10) {
                if ((rateFee * vehicle.getFactoryPrice()) < 10) {
                    rateFee = 10;
                        response.set(HandCalcKeys.NEW_RATE_FEE, (rateFee.ToString() ?? ""));
                    response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee + "*" + vehicle.getMonths() + "/" + 12
                            + ")");
                    ownerShipTaxFee = rateFee * vehicle.getMonths() / 12;
                } else {
                    response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee + "*" + vehicle.getFactoryPrice()
                            + "*" + vehicle.getMonths() + "/" + 12 + ")");
                    ownerShipTaxFee = rateFee * vehicle.getFactoryPrice() * vehicle.getMonths() / 12;
                }
            } else {
                // At 10 or more years the looked-up rate is replaced by a flat 3 per year prorated
                // by months, with no factory price. For example, 8 months give 3*8/12 = 2. The
                // NEW_RATE_FEE entry keeps the value written before this replacement.
                if (yearsInService > 9) {
                    rateFee = 3;
                    response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee + "*" + vehicle.getMonths() + "/" + 12
                            + ")");
                    ownerShipTaxFee = rateFee * vehicle.getMonths() / 12;
                } else {
                    // Years 1 through 4 use the scaled rate times factory price, prorated by
                    // months over 12, with no floor. For example, 0.03 * 20000 * 12 / 12 = 600.
                    response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee + "*" + vehicle.getFactoryPrice()
                            + "*" + vehicle.getMonths() + "/" + 12 + ")");
                    ownerShipTaxFee = (rateFee * vehicle.getFactoryPrice() * vehicle.getMonths()) / 12;
                }
            }

                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, (ownerShipTaxFee.ToString() ?? ""));
            logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);


            // The ownership tax is scaled by the travel share. For example, 600 at 50 percent
            // gives 300.
            semiFinalOwnerShipTaxFee = ownerShipTaxFee * (percentTravelNew / 100);

            response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, "(" + percentTravelNew + "/" + 100 + ")*" + ownerShipTaxFee);
                response.set(HandCalcKeys.NEW_SEMI_FINAL_OWNERSHIP_TAX_FEE, (semiFinalOwnerShipTaxFee.ToString() ?? ""));
            logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee);


            // The tax is rounded to two places before it joins the final sum, and only this
            // rounded value is added to the new fee.
            semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                response.set(HandCalcKeys.NEW_FINAL_OWNERSHIP_TAX_FEE, (semiFinalOwnerShipTaxFee.ToString() ?? ""));
        }

        double ageFee = 0.0;
        double feeRate = 0.0;
        // A TK vehicle of unladen weight up to 10000 always takes this branch. One up to 16000
        // takes it only when its trailer flag is exactly "N". Such vehicles are priced by unladen
        // weight plus an age fee instead of by gross weight.
        if (("TK".Equals(vehicle.getVehicleType()) && vehicle.getUnladenWeight() <= 10000)
                || ("TK".Equals(vehicle.getVehicleType()) && vehicle.getCalrarioTrailerFlag().Equals("N")
                        && vehicle.getUnladenWeight() <= 16000)) {

            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle)
                        + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                        + vehicle.getMonths() + true);

            // The rate is looked up by unladen weight, and the table rows are picked with BS or AA
            // from getVehicleType.
            feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, (feeRate.ToString() ?? ""));

                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0
                        + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + vehicle.getMonths()
                        + true);
            // The age fee is looked up with the incremented yearsInService as its value and the
            // vehicle's months. Outside this branch ageFee stays 0.
            ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
                    0, vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, (ageFee.ToString() ?? ""));
            logger.Debug("ageFee = " + ageFee);

        } else {
            // A vehicle that is not a bus and has the Calrario mileage flag set to N takes the GF
            // gross-weight rate for all carriers.
            if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle)
                        + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + grossWeight
                        + vehicle.getMonths() + true);

                feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (feeRate.ToString() ?? ""));
                logger.Debug("feeRate = " + feeRate);
            } else {
                // Buses, and vehicles whose mileage flag is "Y", reach this branch. The fee type
                // is BF for a bus and CF otherwise.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                            + getWeightFeeType(fleet, vehicle)
                            + getVehicleType(vehicle)
                            + 0
                            + ((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P"
                                    : (CarrierTypes.ALL)) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + grossWeight + vehicle.getMonths() + true);

                // A private carrier's non-bus vehicle is looked up under carrier "P", and every
                // other case under CarrierTypes.ALL. The key above builds the same choice so the
                // two stay in step.
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0,
                        (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P"
                                : (CarrierTypes.ALL), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, vehicle
                                .getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, (feeRate.ToString() ?? ""));
                logger.Debug("feeRate = " + feeRate);
            }
        }

        // Only the rate, age and seat fees are scaled by the travel share here, because the
        // ownership tax was already scaled and rounded. For example, (400 + 0 + 0) * 50/100 + 300
        // = 500. The result itself is not rounded and is stored as the before-round value.
        double finalNewFees = (feeRate + ageFee + seatFee) * (percentTravelNew / 100) + semiFinalOwnerShipTaxFee;
        logger.Debug("NewFees = ((" + feeRate + "+" + ageFee + "+" + seatFee + ")*" + percentTravelNew + "/100)+"
                + semiFinalOwnerShipTaxFee + " = " + finalNewFees);

        // The formula text shows the travel share already divided by 100, for example
        // "(400+0+0)*0.5+300", while the log line above shows it as percent and /100.
        response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + ageFee + "+" + seatFee + ")*" + (percentTravelNew / 100)
                    + "+" + semiFinalOwnerShipTaxFee);

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (finalNewFees.ToString() ?? ""));
        logger.Debug("newFees = " + finalNewFees);
        logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString()));
        logger.Debug("EXIT");
    }

    /// <summary>
    /// Maps every vehicle type to one of two lookup types: BS stays BS and anything else, TK
    /// included, becomes AA.
    /// </summary>
    private String getVehicleType(VehicleBase vehicle) {
        if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            return VehicleTypes.BS;
        else
            return VehicleTypes.AA;
    }

    // CREDIT
    public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
        // Computes the credit-side fee with the same steps as getNewFees, storing values under the
        // OLD_ and CREDIT_ keys. It differs in counting years to the vehicle's fee computation
        // date and scaling by the old travel percentage.
        logger.Debug("ENTRY");
        logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()));
        logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString()));
        logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()));
        logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()));

        if (vehicle.getCalrarioFlag().Equals("Y")) {
            response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE, "Y");
        } else {
            response.set(HandCalcKeys.OLD_CALRARIO_MILEAGE, "N");
        }
        if (vehicle.getCalrarioTrailerFlag().Equals("Y")) {
            response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, "Y");
        } else {
            response.set(HandCalcKeys.OLD_CALRARIO_TRAILER_FLAG, "N");
        }

        int grossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, System.Convert.ToString(grossWeight));
        logger.Debug("MaximumGrossWeight = " + grossWeight);
        // Years are counted to the fee computation date rather than the fleet effective date, and
        // then incremented so the first year counts as 1. This is the same count getRateFeeType
        // uses for "old".
        int yearsInService = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
        yearsInService++;
        response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, System.Convert.ToString(yearsInService));
        logger.Debug("YearsInService :: " + yearsInService);

        // The old-side percentage plays the same role that percentTravelNew plays in the new
        // computation, for both the ownership tax and the final sum.
        double percentTravelOld =  jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.PERCENTTRAVELOLD, (percentTravelOld.ToString() ?? ""));
        logger.Debug("After rounding Mileage Percentage = " + percentTravelOld);
        double seatFee = 0.0;

        // Seat Fees
        if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
            // Seat fees follow the same rules as the new side: the first 14 seats are priced at
            // the rate looked up with 14, extra seats at the second rate, and fewer than 14 seats
            // at the rate looked up with their actual count.
            if (vehicle.getSeats() >= 14) {
                // General Public Transportation, Cost per person over 13
                response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle)
                            + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 14 + vehicle.getMonths() + true);

                double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 14, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_14SEAT_FEE, (seat14Fee.ToString() ?? ""));
                logger.Debug("seat14Fee = " + seat14Fee);

                double totalSeat14Fee = seat14Fee * 14;
                response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + "*14");
                logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*14 = " + totalSeat14Fee);

                    response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, (totalSeat14Fee.ToString() ?? ""));
                logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                int moreSeatOverGrossWeight = vehicle.getSeats() - 14;
                double totalOverSeatFee = 0.0;
                if (moreSeatOverGrossWeight > 0) {
                    response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle)
                                + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 999999 + vehicle.getMonths()
                                + true);
                    double moreSeatFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 999999, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE, (moreSeatFee.ToString() ?? ""));
                    logger.Debug("moreSeatFee = " + moreSeatFee);

                    totalOverSeatFee = moreSeatFee * moreSeatOverGrossWeight;
                        response.set(HandCalcKeys.OLD_MORE14_SEAT_FEE_FORMULA, moreSeatFee + "*" + moreSeatOverGrossWeight.ToString());
                    logger.Debug("totalSeat14Fee formula = " + moreSeatFee + "*" + moreSeatOverGrossWeight.ToString());

                        response.set(HandCalcKeys.OLD_TOTAL_MORE14_SEAT_FEE, (totalOverSeatFee.ToString() ?? ""));
                    logger.Debug("totalSeat14Fee = " + totalOverSeatFee);
                }

                seatFee = totalSeat14Fee + totalOverSeatFee;
                    response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, (seatFee.ToString() ?? ""));
                logger.Debug("total Seat Fee = " + seatFee);
            } else {
                response.set(HandCalcKeys.OLD_14SEAT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle)
                            + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getSeats() + vehicle.getMonths() + true);

                double seat14Fee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF,
                        getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle
                                .getFeeComputationDate(), vehicle.getSeats(), vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_14SEAT_FEE, (seat14Fee.ToString() ?? ""));
                logger.Debug("seat14Fee = " + seat14Fee);

                double totalSeat14Fee = seat14Fee * vehicle.getSeats();
                response.set(HandCalcKeys.OLD_14SEAT_FEE_FORMULA, seat14Fee + "*" + vehicle.getSeats());
                logger.Debug("totalSeat14Fee formula = " + seat14Fee + "*" + vehicle.getSeats() + " = " + totalSeat14Fee);

                    response.set(HandCalcKeys.OLD_TOTAL_14SEAT_FEE, (totalSeat14Fee.ToString() ?? ""));
                logger.Debug("totalSeat14Fee = " + totalSeat14Fee);

                seatFee = totalSeat14Fee;
                    response.set(HandCalcKeys.OLD_TOTAL_SEAT_FEE, (seatFee.ToString() ?? ""));
                logger.Debug("total Seat Fee = " + seatFee);
            }
        }

        bool ownerShipTaxFlag = false;
        if (yearsInService > 9) {
            ownerShipTaxFlag = true;
        }
        // "old" makes getRateFeeType count years to the fee computation date, so TR versus TF
        // agrees with this method's yearsInService.
        response.set(HandCalcKeys.OLD_RATE_FEE_KEY, jurisdiction.getJurisdiction() + getRateFeeType(vehicle, fleet, "old")
                    + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + yearsInService + 12 + ownerShipTaxFlag);

        double rateFee = getFeeRate(jurisdiction.getJurisdiction(), getRateFeeType(vehicle, fleet, "old"), VehicleTypes.AA,
                0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12,
                ownerShipTaxFlag);
        // As on the new side, rates for vehicles under 10 years are divided by 1000 so they act as
        // multipliers on the factory price.
        if (yearsInService < 10) {
            rateFee = rateFee / 1000;
        }

            response.set(HandCalcKeys.OLD_RATE_FEE, (rateFee.ToString() ?? ""));
        logger.Debug("feeRate = " + rateFee);
        logger.Debug("vehicle factory price = " + vehicle.getFactoryPrice());

        double ownerShipTaxFee = 0.0;
        double semiFinalOwnerShipTaxFee = 0.0;

        // Credit for the RENAL_LESS_45DAYS carrier type includes no ownership tax, and the
        // semi-final tax stays 0.
        if (CarrierTypes.RENAL_LESS_45DAYS.Equals(fleet.getCarrierType())) {
            logger.Debug("ownerShipTaxFee is not calculated");
        } else {
            if (yearsInService > 4 && yearsInService < 10) {
                // The same under-10 floor as the new side: years 5 through 9 with rate times price
                // under 10 take a flat rate of 10 prorated by months, for example 10*3/12 = 2.5
                // for 3 months.
                if ((rateFee * vehicle.getFactoryPrice()) < 10) {
                    rateFee = 10;
                        response.set(HandCalcKeys.OLD_RATE_FEE, (rateFee.ToString() ?? ""));
                    logger.Debug("feeRate = " + rateFee);
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee + "*" + vehicle.getMonths() + "/" + 12 + ")");
                    ownerShipTaxFee = rateFee * vehicle.getMonths() / 12;
                } else {
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee + "*" + vehicle.getFactoryPrice() + "*"
                            + vehicle.getMonths() + "/" + 12 + ")");
                    ownerShipTaxFee = rateFee * vehicle.getFactoryPrice() * vehicle.getMonths() / 12;
                }
            } else {
                // Ten or more years take a flat 3 per year prorated by months. Years 1 through 4
                // use rate times factory price times months over 12.
                if (yearsInService > 9) {
                    rateFee = 3;
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee + "*" + vehicle.getMonths() + "/" + 12 + ")");
                    ownerShipTaxFee = rateFee * vehicle.getMonths() / 12;
                } else {
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_FORMULA, "(" + rateFee + "*" + vehicle.getFactoryPrice() + "*"
                            + vehicle.getMonths() + "/" + 12 + ")");
                    ownerShipTaxFee = rateFee * vehicle.getFactoryPrice() * vehicle.getMonths() / 12;
                }
            }

                response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, (ownerShipTaxFee.ToString() ?? ""));
            logger.Debug("ownerShipTaxFee = " + ownerShipTaxFee);

            // Example: an ownership tax of 600 at an old travel percentage of 25 gives 150 before
            // rounding.
            semiFinalOwnerShipTaxFee = ownerShipTaxFee * (percentTravelOld / 100);

            response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE_FORMULA, (percentTravelOld / 100) + "*" + ownerShipTaxFee);
            logger.Debug("semiFinalOwnerShipTaxFee = " + (percentTravelOld / 100) + "*" + ownerShipTaxFee);

                response.set(HandCalcKeys.OLD_SEMI_FINAL_OWNERSHIP_TAX_FEE, (semiFinalOwnerShipTaxFee.ToString() ?? ""));
            logger.Debug("semiFinalOwnerShipTaxFee = " + semiFinalOwnerShipTaxFee);

            // The credit tax is rounded to two places before it is added, matching the new side.
            semiFinalOwnerShipTaxFee = roundFee(semiFinalOwnerShipTaxFee);
                response.set(HandCalcKeys.OLD_FINAL_OWNERSHIP_TAX_FEE, (semiFinalOwnerShipTaxFee.ToString() ?? ""));
        }

        double ageFee = 0.0;
        double feeRate = 0.0;
        // Uses the same unladen-weight test as the new side: TK up to 10000, or TK up to 16000
        // with a trailer flag of exactly "N".
        if (("TK".Equals(vehicle.getVehicleType()) && (vehicle.getUnladenWeight() <= 10000))
                || ("TK".Equals(vehicle.getVehicleType()) && vehicle.getCalrarioTrailerFlag().Equals("N")
                        && (vehicle.getUnladenWeight() <= 16000))) {

            response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + getVehicleType(vehicle) + 0
                        + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + vehicle.getUnladenWeight()
                        + vehicle.getMonths() + true);

            feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), vehicle.getUnladenWeight(), vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_FEE_RATE, (feeRate.ToString() ?? ""));


                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA
                            + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + vehicle.getMonths()
                            + true);

            ageFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
                    0, vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), true);

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, (ageFee.ToString() ?? ""));
            logger.Debug("ageFee = " + ageFee);

        } else {
            // A non-bus vehicle whose mileage flag is "N" uses the GF gross-weight rate under
            // CarrierTypes.ALL. The remaining vehicles use BF or CF, with the private carrier
            // choice below.
            if (vehicle.getCalrarioFlag().Equals("N") && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + getVehicleType(vehicle)
                        + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + grossWeight
                        + vehicle.getMonths() + true);

                feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (feeRate.ToString() ?? ""));
                logger.Debug("feeRate = " + feeRate);
            } else {
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                            + getWeightFeeType(fleet, vehicle) + getVehicleType(vehicle) + 0
                            + ((CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P"
                                    : (CarrierTypes.ALL)) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + grossWeight + vehicle.getMonths()
                            + true);

                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getWeightFeeType(fleet, vehicle), getVehicleType(vehicle), 0,
                        (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()) && !VehicleTypes.BS.Equals(vehicle.getVehicleType())) ? "P"
                                : (CarrierTypes.ALL), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossWeight, vehicle
                                .getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, (feeRate.ToString() ?? ""));
                logger.Debug("feeRate = " + feeRate);
            }
        }

            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (percentTravelOld.ToString() ?? ""));
        // Here the percentage is multiplied before dividing by 100, which gives the same value as
        // the new side's form. For example, (400 + 0 + 37) * 25 / 100 + 150 = 259.25. The sum is
        // stored unrounded.
        double finalOldFees = (feeRate + ageFee + seatFee) * percentTravelOld / 100 + semiFinalOwnerShipTaxFee;
        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + ageFee + "+" + seatFee + ")*" + (percentTravelOld / 100)
                    + "+" + semiFinalOwnerShipTaxFee);
        logger.Debug("CreditFees = ((" + feeRate + "+" + ageFee + "+" + seatFee + ")*" + percentTravelOld + "/100)+"
                + semiFinalOwnerShipTaxFee + " = " + finalOldFees);

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (finalOldFees.ToString() ?? ""));
        logger.Debug("creditFees = " + finalOldFees);
        logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString()));
        logger.Debug("EXIT");
    }

    private String getCommadityClasse(FleetBase fleetbase, VehicleBase vehicle) {
        if (CommadityClasses.P.Equals(fleetbase.getCommadityClass()) && "TK".Equals(vehicle.getVehicleType())) {
            return CommadityClasses.P;
        } else {
            return CommadityClasses.A;
        }
    }

    /// <summary>
    /// Counts raw years from the model year to the fee computation date, without the increment the
    /// fee methods add.
    /// </summary>
    public int getOldYrs(VehicleBase vehicle, FleetBase fleet) {
        return getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
    }

    /// <summary>
    /// Counts raw years from the model year to the fleet effective date. getNewFees adds one to
    /// this result, and the vehicle argument only supplies the model year.
    /// </summary>
    public int getyrs(VehicleBase vehicle, FleetBase fleet) {
        return getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
    }
}
}
