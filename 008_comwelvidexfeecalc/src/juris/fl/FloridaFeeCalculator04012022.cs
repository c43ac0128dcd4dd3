/*
 * Computes a vehicle's fee amounts for a new registration and for a credit, and writes every
 * intermediate value into the VehicleFeeResponse instead of returning it. Each method resolves a
 * maximum weight from the weight group and takes a travel percentage from the jurisdiction, which
 * it rounds. It then picks one of four branches by two tests: whether the vehicle type is BS, and
 * whether the query's base jurisdiction is FLORIDA. Each branch looks up one or more rates through
 * getFeeRate and scales each by the rounded percentage over 100. It records the lookup parameters,
 * formula text, rounded parts and a pre-rounding total under HandCalcKeys entries. getCreditFees
 * has the same shape, but it uses the old travel percentage and an adjusted month count, and it
 * writes nothing when that count is not positive.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.fl
{
    /// <summary>
    /// Replaces getNewFees and getCreditFees of FloridaFeeCalculator01012000 and reuses the helpers
    /// getFeeRate, roundFee, roundPercentageTravel, getFeeType, getVehicleType and debugKey, which
    /// it does not override; callers see results only through the response object passed in.
    /// </summary>
    public class FloridaFeeCalculator04012022 : FloridaFeeCalculator01012000
    {

        /// <summary>
        /// One logger shared by all instances; every Debug line appends debugKey so that entries
        /// for different vehicles and jurisdictions can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(FloridaFeeCalculator));

        /// <summary>
        /// Fills the NEW_* entries of response for the vehicle's new registration. The final figure
        /// is NEW_FEE_BEFORE_ROUND in every branch, but the branch decides which other keys are
        /// set, so readers of the response must not assume every key exists.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Built once and appended to every log line below, so each entry can be matched to
            // this vehicle and jurisdiction pair.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // The weight group number is resolved per jurisdiction, so one vehicle can get a
            // different maximum weight in each jurisdiction; this value feeds every rate lookup
            // except the unladen-weight ones, which use tonWeight instead.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);
            double percentageTravel = jurisdiction.getPercentTravelNew();
            // The raw percentage is stored before rounding, so the response shows what the
            // jurisdiction supplied, while the formula strings below show the rounded value
            // actually used.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, ""+percentageTravel);
            // From here on only the rounded percentage appears in arithmetic and formula text.
            percentageTravel = roundPercentageTravel(percentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());
            // Non-BS vehicle types take the weight-based branches; BS takes the seat and
            // unladen-weight branches in the else part.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // FLORIDA-based queries use the two fixed fee types DF and EF with vehicle type
                // AA, whatever the vehicle's own type; other bases derive fee type and vehicle
                // type from the vehicle.
                if (query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))
                {
                    // The key string concatenates the same arguments that getFeeRate receives on
                    // the next line, in the same order, so the recorded key shows exactly which
                    // rate was looked up; in C# the int 0 becomes "0" and true becomes "True".
                    // Keep the two in step when changing either.
                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.DF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.DF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_FEE_RATE, "" + feeRate);
                    logger.Debug("feeRate = " + feeRate.ToString() + debugKey);

                    // Formula text only; the arithmetic is on the next line. Example: feeRate 500
                    // and a rounded percentage of 40 give 500*40/100 = 200 before roundFee.
                    response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                    double newFee = feeRate * percentageTravel / 100;
                    // Each component is rounded on its own, so the total below is a sum of rounded
                    // parts.
                    newFee = roundFee(newFee);
                    response.set(HandCalcKeys.NEW_REG_FEE, "" + newFee);

                    // This second lookup differs from the first only in fee type EF; the weight,
                    // months and final true argument are the same.
                    response.set(HandCalcKeys.NEW_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                    double feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_FEE_RATE2, "" + feeRate2);
                    logger.Debug("feeRate = " + feeRate2.ToString() + debugKey);
                    response.set(HandCalcKeys.NEW_FEE2_COMPUTE, feeRate2 + "*(" + percentageTravel + "/" + 100 + ")");
                    double newFee2 = feeRate2 * percentageTravel / 100;
                    newFee2 = roundFee(newFee2);
                    response.set(HandCalcKeys.NEW_REG2_FEE, "" + newFee2);
                    // Unlike the non-Florida branch, this "before round" total is already the sum
                    // of two rounded parts, and no separately rounded total is stored here.
                    double newFees = newFee + newFee2;
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
                    logger.Debug("newFees = " + newFees + debugKey);
                    logger.Debug("VehicleFeeResponse = " + response + debugKey);
                    logger.Debug("EXIT" + debugKey);
                }
                else
                {
                    // getFeeType is called with false here, the same flag the non-Florida bus
                    // branch uses for its unladen-weight lookup, while its registration lookup
                    // passes true.
                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_FEE_RATE, "" + feeRate);
                    logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
                    response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                    // The total is left unrounded and stored as NEW_FEE_BEFORE_ROUND, and the
                    // rounded copy goes under NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, so this branch
                    // writes both.
                    double newFees = feeRate * percentageTravel / 100;
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
                    double rf = roundFee(newFees);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + rf);
                    logger.Debug("newFees = " + newFees + debugKey);
                    logger.Debug("VehicleFeeResponse = " + response + debugKey);
                    logger.Debug("EXIT" + debugKey);
                }
            }
            else
            {
                // Bus month count: fewer than 9 seats forces 12 months, otherwise the vehicle's
                // own months are used. Example: 6 seats gives 12 even if getMonths returns 5, and
                // 20 seats gives 5. This value replaces getMonths in every bus lookup below.
                int months = vehicle.getSeats() < 9 ? 12 : vehicle.getMonths();
                // FLORIDA-based bus queries combine four lookups: the SF and TF registration rates
                // by maximum weight, and the TR and BR unladen-weight rates by tonWeight.
                if (query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))
                {
                    // The last argument is false for the registration-rate lookups and true for
                    // the unladen-weight lookups, and the key string mirrors it.
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + false);
                    double registrationFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, false);
                    response.set(HandCalcKeys.NEW_REG_FEE_COMPUTE, registrationFeeRate + "*(" + percentageTravel + "/" + 100 + ")");
                    // Only the rounded amount is stored here; the rate itself enters the final
                    // total unrounded on the NEW_FEE_COMPUTE line.
                    double registrationFee = roundFee(registrationFeeRate * percentageTravel / 100);
                    response.set(HandCalcKeys.NEW_REG_FEE, "" + registrationFee);
                    logger.Debug("registrationFee = " + registrationFee + debugKey);

                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + false);
                    double registrationFeeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, false);
                    response.set(HandCalcKeys.NEW_REG_FEE2_COMPUTE, registrationFeeRate2 + "*(" + percentageTravel + "/" + 100 + ")");
                    double registrationFee2 = roundFee(registrationFeeRate2 * percentageTravel / 100);
                    response.set(HandCalcKeys.NEW_REG2_FEE, "" + registrationFee2);
                    logger.Debug("registrationFee = " + registrationFee + debugKey);

                    // Unladen weight is read once and used by both unladen components.
                    int unleadenWeight = vehicle.getUnladenWeight();
                    double unleadenWeightFee = 0;
                    double unleadenWeightFeeRate = 0;
                    double unleadenWeightFee2 = 0;
                    double unleadenWeightFee2Rate = 0;
                    // Used in place of a weight for the TR and BR lookups: fewer than 9 seats
                    // gives 8, otherwise the seat count is used. Example: 6 seats gives 8, and 40
                    // seats gives 40.
                    int tonWeight = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + tonWeight + months + true);
                    unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), tonWeight, months, true);
                    // The looked-up value is divided by 10000 before use; the non-Florida bus
                    // branch divides by 1000 instead, so the two scalings are not interchangeable.
                    unleadenWeightFeeRate = unleadenWeightFeeRate / 10000;
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, "" + unleadenWeightFeeRate);
                    logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + debugKey);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unleadenWeightFeeRate + "*" + unleadenWeight + "/" + 100);
                    logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + unleadenWeight + "/" + 100);
                    // The variable is overwritten in place: from here on it holds rate times
                    // unladen weight over 100, not the rate, and that scaled amount is what the
                    // final total adds. Example: a lookup of 25000 gives 2.5, and an unladen
                    // weight of 12000 gives 2.5*12000/100 = 300.
                    unleadenWeightFeeRate = unleadenWeightFeeRate * unleadenWeight / 100;
                    logger.Debug("unleadenWeightFee = " + unleadenWeightFee);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_COMPUTE, unleadenWeightFeeRate + "*(" + percentageTravel + "/" + 100 + ")");
                    // Continuing the example, a rounded percentage of 50 gives 300*50/100 = 150
                    // before roundFee; this rounded value is stored but not used in the total.
                    unleadenWeightFee = roundFee(unleadenWeightFeeRate * percentageTravel / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, "" + unleadenWeightFee);

                    // Same steps as the TR component but with fee type BR, using the same
                    // tonWeight, months and final true argument.
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.BR + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + tonWeight + months + true);
                    unleadenWeightFee2Rate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BR, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), tonWeight, months, true);
                    unleadenWeightFee2Rate = unleadenWeightFee2Rate / 10000;
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_RATE, "" + unleadenWeightFee2Rate);
                    logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFee2Rate + debugKey);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_FORMULA, unleadenWeightFee2Rate + "*" + unleadenWeight + "/" + 100);
                    logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFee2Rate + "*" + unleadenWeight + "/" + 100);
                    // Overwritten in place as for the TR component, so the total adds the scaled
                    // amount rather than the rate.
                    unleadenWeightFee2Rate = unleadenWeightFee2Rate * unleadenWeight / 100;
                    logger.Debug("unleadenWeightFee2Rate = " + unleadenWeightFee2Rate);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_COMPUTE, unleadenWeightFee2Rate + "*(" + percentageTravel + "/" + 100 + ")");
                    unleadenWeightFee2 = roundFee(unleadenWeightFee2Rate * percentageTravel / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2, "" + unleadenWeightFee2);

                    response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + registrationFeeRate + "+" + registrationFeeRate2 + "+"
                        + unleadenWeightFeeRate + "+" + unleadenWeightFee2Rate + ")*(" + percentageTravel + "/" + 100 + ")");
                    // The percentage is applied once to the sum of the unrounded parts, so the
                    // result can differ from the sum of the four rounded amounts stored above.
                    // Example: parts of 100, 50, 300 and 20 at 50 percent give 235.
                    double newFees = (registrationFeeRate + registrationFeeRate2 + unleadenWeightFeeRate + unleadenWeightFee2Rate) * percentageTravel / 100;
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
                    logger.Debug("newFees = " + newFees + debugKey);
                    logger.Debug("VehicleFeeResponse = " + response + debugKey);
                    logger.Debug("EXIT" + debugKey);
                }
                else
                {
                    // Non-Florida bus: one registration lookup with getFeeType(vehicle, true) and
                    // one unladen-weight lookup with getFeeType(vehicle, false).
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + false);
                    double registrationFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, false);
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, "" + registrationFeeRate);
                    // The rounded percentage share of the registration rate alone, stored as the
                    // after-round weight fee; the total below uses the unscaled rate instead.
                    double rf = roundFee(registrationFeeRate * percentageTravel / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + rf);
                    logger.Debug("registrationFee = " + registrationFeeRate + debugKey);

                    int unleadenWeight = vehicle.getUnladenWeight();
                    double unleadenWeightFee = 0;
                    double unleadenWeightFeeRate = 0;
                    int tonWeight = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + tonWeight + months + true);
                    unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), tonWeight, months, true);
                    // Divided by 1000 here, not by 10000 as in the Florida bus branch.
                    unleadenWeightFeeRate = unleadenWeightFeeRate / 1000;
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, "" + unleadenWeightFeeRate);
                    logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + debugKey);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unleadenWeightFeeRate + "*" + unleadenWeight + "/" + 100);
                    logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + unleadenWeight + "/" + 100);
                    // Example: a lookup of 25 gives 0.025, and an unladen weight of 12000 gives
                    // 0.025*12000/100 = 3, which is then rounded.
                    unleadenWeightFee = unleadenWeightFeeRate * unleadenWeight / 100;
                    unleadenWeightFee = roundFee(unleadenWeightFee);
                    logger.Debug("unleadenWeightFee = " + unleadenWeightFee);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, "" + unleadenWeightFee);
                    // Unlike the Florida bus branch, the unladen-weight amount is rounded before
                    // the percentage is applied, and the percentage is applied once to the sum.
                    // Example: a registration rate of 200 plus 3, at 50 percent, gives 101.5.
                    response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + registrationFeeRate + "+" + unleadenWeightFee + ")*(" + percentageTravel + "/" + 100 + ")");
                    double newFees = (registrationFeeRate + unleadenWeightFee) * percentageTravel / 100;
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
                    logger.Debug("newFees = " + newFees + debugKey);
                    logger.Debug("VehicleFeeResponse = " + response + debugKey);
                    logger.Debug("EXIT" + debugKey);
                }
            }
        }

        /// <summary>
        /// Fills the OLD_* and CREDIT_* entries for the credit side, using the old travel
        /// percentage and a month count that may be reduced by one; the final figure is
        /// CREDIT_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // Assigned only inside the branches and never returned, so the response entries are
            // the only output.
            double creditFees = 0;
            int months = vehicle.getMonths();
            // When StringUtils.equalsIgnoreCaseOr matches the service type to DELETE_VEHICLE, the
            // month count drops by one. Example: 3 months becomes 2, and 1 month becomes 0, which
            // skips the whole calculation below.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE)) { 
                months = vehicle.getMonths() - 1; 
            }
            // When months is zero or negative no key is written, so the response carries no credit
            // entries at all for this vehicle.
            if (months > 0)
            {
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
                // The old travel percentage, where getNewFees uses the new one; it is stored raw
                // and then rounded for the arithmetic.
                double percentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
                percentageTravel = roundPercentageTravel(percentageTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());
                // Same split as in getNewFees: non-BS types use weight-based rates, and BS uses
                // the seat and unladen-weight rates.
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    if (query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))
                    {
                        response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.DF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                        // Unlike getNewFees, the adjusted months value is passed, so a deleted
                        // vehicle is rated for one month fewer.
                        double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.DF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                        response.set(HandCalcKeys.OLD_FEE_RATE, "" + feeRate);
                        logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
                        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                        double oldFee = feeRate * percentageTravel / 100;
                        oldFee = roundFee(oldFee);
                        response.set(HandCalcKeys.OLD_REG_FEE, "" + oldFee);
                        response.set(HandCalcKeys.OLD_FEE_RATE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                        double feeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                        response.set(HandCalcKeys.OLD_FEE_RATE2, "" + feeRate2);
                        logger.Debug("feeRate = " + feeRate2.ToString() + debugKey);
                        response.set(HandCalcKeys.OLD_REG_FEE2_COMPUTE, feeRate2 + "*(" + percentageTravel + "/" + 100 + ")");
                        double oldFee2 = feeRate2 * percentageTravel / 100;
                        oldFee2 = roundFee(oldFee2);
                        response.set(HandCalcKeys.OLD_REG2_FEE, "" + oldFee2);
                        // A sum of two rounded parts, as in the Florida non-bus branch of
                        // getNewFees.
                        creditFees = oldFee + oldFee2;
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFees);
                        logger.Debug("newFees = " + creditFees + debugKey);
                        logger.Debug("VehicleFeeResponse = " + response + debugKey);
                        logger.Debug("EXIT" + debugKey);
                    }
                    else
                    {
                        response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                        double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                        response.set(HandCalcKeys.CREDIT_FEE_RATE, "" + feeRate);
                        logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
                        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                        // Left unrounded here; the rounded copy goes under
                        // OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND.
                        creditFees = feeRate * percentageTravel / 100;
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFees);
                        double rf = roundFee(creditFees);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + rf);
                        logger.Debug("newFees = " + creditFees + debugKey);
                        logger.Debug("VehicleFeeResponse = " + response + debugKey);
                        logger.Debug("EXIT" + debugKey);
                    }
                }
                else
                {
                    // With fewer than 9 seats the bus lookups use 12 months even when the delete
                    // adjustment lowered months, while the positive-months test above still uses
                    // the adjusted count. Example: 6 seats, 1 month and delete give months 0 and
                    // no credit; 6 seats, 3 months and delete give months 2 but months2 of 12.
                    int months2 = vehicle.getSeats() < 9 ? 12 : months;
                    if (query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months2 + false);
                        double registrationFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months2, false);
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + registrationFeeRate);
                        response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, registrationFeeRate + "*(" + percentageTravel + "/" + 100 + ")");
                        // Only the rounded share is stored; the unrounded rate enters the credit
                        // total.
                        double rf = roundFee(registrationFeeRate * percentageTravel / 100);
                        response.set(HandCalcKeys.OLD_REG_FEE, "" + rf);
                        logger.Debug("registrationFee = " + rf + debugKey);

                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months2 + false);
                        double registrationFeeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months2, false);
                        response.set(HandCalcKeys.OLD_FEE_RATE2, "" + registrationFeeRate2);
                        response.set(HandCalcKeys.OLD_REG_FEE2_COMPUTE, registrationFeeRate2 + "*(" + percentageTravel + "/" + 100 + ")");
                        double registrationFee2 = roundFee(registrationFeeRate2 * percentageTravel / 100);
                        response.set(HandCalcKeys.OLD_REG2_FEE, "" + registrationFee2);
                        logger.Debug("registrationFee = " + registrationFee2 + debugKey);

                        int unleadenWeight = vehicle.getUnladenWeight();
                        double unleadenWeightFee = 0;
                        double unleadenWeightFeeRate = 0;
                        double unleadenWeightFee2 = 0;
                        double unleadenWeightFee2Rate = 0;
                        // Same seat rule as in getNewFees: fewer than 9 seats gives 8, otherwise
                        // the seat count.
                        int tonWeight = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + tonWeight + months2 + true);
                        unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), tonWeight, months2, true);
                        // Same divide-by-10000 scaling as the Florida bus branch of getNewFees.
                        unleadenWeightFeeRate = unleadenWeightFeeRate / 10000;
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, "" + unleadenWeightFeeRate);
                        logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + debugKey);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unleadenWeightFeeRate + "*" + unleadenWeight + "/" + 100);
                        logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + unleadenWeight + "/" + 100);
                        // Overwritten in place with rate times unladen weight over 100; this
                        // scaled amount, not the rate, enters the credit total.
                        unleadenWeightFeeRate = unleadenWeightFeeRate * unleadenWeight / 100;
                        logger.Debug("unleadenWeightFee = " + unleadenWeightFee);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_COMPUTE, unleadenWeightFeeRate + "*(" + percentageTravel + "/" + 100 + ")");
                        unleadenWeightFee = roundFee(unleadenWeightFeeRate * percentageTravel / 100);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, "" + unleadenWeightFee);

                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_KEY, jurisdiction.getJurisdiction() + FeeTypes.BR + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + tonWeight + months2 + true);
                        unleadenWeightFee2Rate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BR, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), tonWeight, months2, true);
                        unleadenWeightFee2Rate = unleadenWeightFee2Rate / 10000;
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_RATE, "" + unleadenWeightFee2Rate);
                        logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFee2Rate + debugKey);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_FORMULA, unleadenWeightFee2Rate + "*" + unleadenWeight + "/" + 100);
                        logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFee2Rate + "*" + unleadenWeight + "/" + 100);
                        // Overwritten in place the same way, so the total adds the scaled BR
                        // amount.
                        unleadenWeightFee2Rate = unleadenWeightFee2Rate * unleadenWeight / 100;
                        logger.Debug("unleadenWeightFee = " + unleadenWeightFee2Rate);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_COMPUTE, unleadenWeightFee2Rate + "*(" + percentageTravel + "/" + 100 + ")");
                        unleadenWeightFee2 = roundFee(unleadenWeightFee2Rate * percentageTravel / 100);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2, "" + unleadenWeightFee2);

                        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + registrationFeeRate + "+" + registrationFeeRate2 + "+" + unleadenWeightFeeRate + "+" + unleadenWeightFee2Rate + ")*(" + percentageTravel + "/" + 100 + ")");
                        // Mirrors the Florida bus total of getNewFees: the percentage is applied
                        // once to the unrounded registration rates and the scaled unladen amounts.
                        creditFees = (registrationFeeRate + registrationFeeRate2 + unleadenWeightFeeRate + unleadenWeightFee2Rate) * percentageTravel / 100;
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFees);
                        logger.Debug("creditFees = " + creditFees + debugKey);
                        logger.Debug("VehicleFeeResponse = " + response + debugKey);
                        logger.Debug("EXIT" + debugKey);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months2 + false);
                        double registrationFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months2, false);
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, "" + registrationFeeRate);
                        // Stored as the after-round weight fee; the total below uses the unscaled
                        // registration rate.
                        double rf = roundFee(registrationFeeRate * percentageTravel / 100);
                        response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + rf);
                        logger.Debug("registrationFee = " + registrationFeeRate + debugKey);

                        int unleadenWeight = vehicle.getUnladenWeight();
                        double unleadenWeightFeeRate = 0;
                        double unleadenWeightFee = 0;
                        int tonWeight = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + tonWeight + months2 + true);
                        unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), tonWeight, months2, true);
                        // Divided by 1000, as in the non-Florida bus branch of getNewFees.
                        unleadenWeightFeeRate = unleadenWeightFeeRate / 1000;
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, "" + unleadenWeightFeeRate);
                        logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + debugKey);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unleadenWeightFeeRate + "*" + unleadenWeight + "/" + 100);
                        logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + unleadenWeight + "/" + 100);
                        unleadenWeightFee = unleadenWeightFeeRate * unleadenWeight / 100;
                        unleadenWeightFee = roundFee(unleadenWeightFee);
                        logger.Debug("unleadenWeightFee = " + unleadenWeightFee);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, "" + unleadenWeightFee);
                        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + registrationFeeRate + "+" + unleadenWeightFee + ")*(" + percentageTravel + "/" + 100 + ")");
                        // The rounded unladen amount plus the unscaled registration rate, with the
                        // percentage then applied once.
                        creditFees = (registrationFeeRate + unleadenWeightFee) * percentageTravel / 100;
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFees);
                        logger.Debug("creditFees = " + creditFees + debugKey);
                        logger.Debug("VehicleFeeResponse = " + response + debugKey);
                        logger.Debug("EXIT" + debugKey);
                    }
                }
            }
        }
    }
}
