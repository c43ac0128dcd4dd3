/*
 * Computes a vehicle's new fees and its credit fees, writing every intermediate figure into a
 * VehicleFeeResponse under HandCalcKeys entries so the calculation can be shown step by step.
 * getNewFees and getCreditFees follow the same path: look up the maximum registered weight, record
 * and then round the percent of travel, and branch on whether the vehicle is a bus and whether the
 * query's base jurisdiction is Florida. Each branch fetches one to four rates through the
 * inherited getFeeRate, records a key string built from the same lookup arguments, prorates by the
 * rounded percent, and stores a total under NEW_FEE_BEFORE_ROUND or CREDIT_FEE_BEFORE_ROUND. The
 * two transfer flags are overridden to return true, and everything not overridden is inherited
 * from FloridaFeeCalculator05062022.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.fl
{
    /// <summary>
    /// Overrides the two transfer flags and the new and credit fee computations; getFeeRate,
    /// getFeeType, getVehicleType, roundFee, roundPercentageTravel and debugKey are not overridden
    /// in this class.
    /// </summary>
    public class FloridaFeeCalculator07282025 : FloridaFeeCalculator05062022
    {
        /// <summary>
        /// Class-wide logger; every debug line in this class is suffixed with the banner string
        /// that debugKey returns for the current vehicle and jurisdiction.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(FloridaFeeCalculator07282025));

        /// <summary>
        /// Returns true on every call and reads no input, so fleet-to-fleet transfers are reported
        /// as allowed.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        /// <summary>
        /// Also returns true on every call, reporting that the base jurisdiction grants a credit on
        /// a fleet transfer.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return true;
        }

        /// <summary>
        /// Fills response with the new-fee figures and returns nothing. query, jurisdiction,
        /// weightGroup, vehicle and response are dereferenced and must be non-null; fleet is only
        /// concatenated into a log line, and C# string concatenation turns null into an empty
        /// string.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
        WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string vehBanner = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + vehBanner);
            logger.Debug("Query = " + query + vehBanner);
            logger.Debug("FleetBase = " + fleet + vehBanner);
            logger.Debug("Jurisdiction = " + jurisdiction + vehBanner);
            logger.Debug("WeightGroup = " + weightGroup + vehBanner);
            logger.Debug("VehicleBase = " + vehicle + vehBanner);
            // The maximum registered weight comes from the weight group table for the vehicle's
            // group number and this jurisdiction's code; it is the weight argument of every
            // registration rate lookup below, but not of the unladen-weight lookups.
            int maximumRegisteredWeight = weightGroup.
            getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + vehBanner);

            double mileagePercentage = jurisdiction.getPercentTravelNew();
            // The raw percent is recorded before rounding, so the response shows the unrounded
            // input while every computation below uses the rounded value.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            // These four stay 0 unless the bus branch with Florida as base assigns them; the other
            // bus branch reuses only the first rate variable.
            double unleadenWeightFeeRate = 0;
            double unleadenWeightFee = 0;
            double unleadenWeightFeeRate2 = 0;
            double unleadenWeightFee2 = 0;
            // Only the type VehicleTypes.BS takes the bus path; every other vehicle type, whatever
            // it is, takes this one.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))//Not Bus
            {
                // Tests the query's base jurisdiction rather than the jurisdiction argument, so
                // the choice of rate types depends on where the fleet is based.
                if (query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))//Florida as Base Jurisdiction
                {
                    // The key is the concatenation, without separators, of the same arguments
                    // passed to getFeeRate on the next line, in the same order; a change to either
                    // must be made to both or the recorded key will describe a lookup that was not
                    // made.
                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY ,
                    jurisdiction.getJurisdiction() + FeeTypes.DF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                    // The DF lookup uses the fixed vehicle type AA instead of getVehicleType, with
                    // carrier ALL, commodity A, the computation date, the maximum weight, the
                    // vehicle's months and flag true.
                    double feerate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.DF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_FEE_RATE , feerate +"");
                    logger.Debug("feeRate = " + feerate + vehBanner);
                    response.set(HandCalcKeys.NEW_FEE_COMPUTE , feerate + "*(" + mileagePercentage + "/" + 100 + ")");
                    // Prorates by the rounded percent before rounding, e.g. a rate of 300 at 40
                    // percent gives 300*40/100 = 120, which then goes through roundFee.
                    double registrationFee = feerate * mileagePercentage / 100;
                    registrationFee = roundFee(registrationFee);
                    response.set(HandCalcKeys.NEW_REG_FEE, registrationFee +"");
                    // The second component repeats the first with fee type EF; every other lookup
                    // argument is the same.
                    response.set(HandCalcKeys.NEW_FEE_RATE2_KEY ,
                    jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                    double feerate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_FEE_RATE2 , feerate2 +"");
                    logger.Debug("feeRate = " + feerate2 + vehBanner);
                    response.set(HandCalcKeys.NEW_FEE2_COMPUTE , feerate2 + "*(" + mileagePercentage + "/" + 100 + ")");
                    double registrationFee2 = feerate2 * mileagePercentage / 100;
                    registrationFee2 = roundFee(registrationFee2);
                    response.set(HandCalcKeys.NEW_REG2_FEE, registrationFee2 +"");
                    // The value stored as the before-round total is the sum of the two parts after
                    // each went through roundFee, e.g. 120 + 30.5 = 150.5.
                    double newFees = registrationFee + registrationFee2;
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees +"");
                    logger.Debug("newFees = " + newFees + vehBanner);
                    logger.Debug("VehicleFeeResponse = " + response + vehBanner);
                    logger.Debug("EXIT" + vehBanner);
                }
                else
                {
                    // With any other base jurisdiction there is a single rate, whose fee type
                    // comes from getFeeType(vehicle, false) and whose vehicle type comes from
                    // getVehicleType.
                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY , jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                    double feerate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_FEE_RATE , feerate +"");
                    logger.Debug("feeRate = " + feerate + vehBanner);
                    response.set(HandCalcKeys.NEW_FEE_COMPUTE , feerate + "*(" + mileagePercentage + "/" + 100 + ")");
                    // The prorated rate is not passed through roundFee in this method, e.g.
                    // 300*40/100 = 120 is stored as is.
                    double newFees = feerate * mileagePercentage / 100;
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees +"");
                    logger.Debug("newFees = " + newFees + vehBanner);
                    logger.Debug("VehicleFeeResponse = " + response + vehBanner);
                    logger.Debug("EXIT" + vehBanner);
                }
            }
            else
            {
                // Buses with fewer than 9 seats use 12 months whatever the vehicle's months are;
                // buses with 9 or more use the vehicle's months, e.g. 8 seats and 5 months gives
                // 12, 30 seats and 5 months gives 5.
                int months = vehicle.getSeats() < 9 ? 12 : vehicle.getMonths();
                if (query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))//Florida as Base Jurisdiction
                {
                    // The bus registration rate uses fee type SF with flag false and the adjusted
                    // months, unlike the non-bus lookups, which pass true.
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY ,
                    jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + false);
                    double registrationFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, false);
                    response.set(HandCalcKeys.NEW_REG_FEE_COMPUTE , registrationFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                    // Each registration part is prorated and rounded on its own, e.g. a rate of
                    // 200 at 40 percent gives roundFee(80).
                    double registrationFee = roundFee(registrationFeeRate * mileagePercentage / 100);
                    response.set(HandCalcKeys.NEW_REG_FEE, registrationFee +"");
                    logger.Debug("registrationFee = " + registrationFee + vehBanner);
                    // The second registration part repeats the SF lookup with fee type TF.
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE2_KEY ,
                    jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + false);
                    double registrationFeeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, false);
                    response.set(HandCalcKeys.NEW_REG_FEE2_COMPUTE , registrationFeeRate2 + "*(" + mileagePercentage + "/" + 100 + ")");
                    double registrationFee2 = roundFee(registrationFeeRate2 * mileagePercentage / 100);
                    response.set(HandCalcKeys.NEW_REG2_FEE, registrationFee2 +"");
                    logger.Debug("registrationFee = " + registrationFee + vehBanner);
                    //Unleagen WEight
                    int unLeadenWeight = vehicle.getUnladenWeight();
                    // The seat count with a floor of 8: seats 0 to 8 give 8, and 9 or more give
                    // the count itself, e.g. 5 gives 8 and 30 gives 30. It fills the getFeeRate
                    // argument that the other lookups fill with the maximum weight, so these rates
                    // are selected by seats, with months as the following argument.
                    int months2 = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY ,
                    jurisdiction.getJurisdiction() + FeeTypes.TR + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + months2 + months + true);
                    // The TR rate is looked up with flag true, using the seat value and the
                    // adjusted months.
                    unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), months2, months, true);
                    // Scales the stored rate down by 10000, e.g. 50 becomes 0.005.
                    unleadenWeightFeeRate = unleadenWeightFeeRate / 10000;
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, unleadenWeightFeeRate +"");
                    logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + vehBanner);
                    // The formula is recorded while the variable still holds the scaled rate,
                    // before it is overwritten on the lines that follow.
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unleadenWeightFeeRate + "*" + unLeadenWeight + "/" + 100);
                    logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + unLeadenWeight + "/" + 100);
                    // Reuses the rate variable to hold the amount before proration, scaled rate
                    // times unladen weight over 100, e.g. 0.005*20000/100 = 1.0; the total below
                    // reads this amount, not the rate.
                    unleadenWeightFeeRate = unleadenWeightFeeRate * (unLeadenWeight) / (100);
                    logger.Debug("unleadenWeightFee = " + unleadenWeightFee);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_COMPUTE , unleadenWeightFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                    // Prorates and rounds the unladen part, e.g. 1.0 at 40 percent gives
                    // roundFee(0.4).
                    unleadenWeightFee = roundFee(unleadenWeightFeeRate * mileagePercentage / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, unleadenWeightFee +"");
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_KEY ,
                    jurisdiction.getJurisdiction() + FeeTypes.BR + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + months2 + months + true);
                    // The second unladen part repeats the same steps with fee type BR: divide by
                    // 10000, multiply by unladen weight over 100, then prorate and round.
                    unleadenWeightFeeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BR, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), months2, months, true);
                    unleadenWeightFeeRate2 = unleadenWeightFeeRate2 / 10000;
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_RATE, unleadenWeightFeeRate2 +"");
                    logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate2 + vehBanner);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_FORMULA, unleadenWeightFeeRate2 + "*" + unLeadenWeight + "/" + 100);
                    logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate2 + "*" + unLeadenWeight + "/" + 100);
                    unleadenWeightFeeRate2 = unleadenWeightFeeRate2 * (unLeadenWeight) / (100);
                    logger.Debug("unleadenWeightFee2Rate = " + unleadenWeightFeeRate2);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2_COMPUTE , unleadenWeightFeeRate2 + "*(" + mileagePercentage + "/" + 100 + ")");
                    unleadenWeightFee2 = roundFee(unleadenWeightFeeRate2 * mileagePercentage / 100);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE2, unleadenWeightFee2 +"");
                    // Records the total as a formula over the four amounts before proration,
                    // matching the computation on the next line.
                    response.set(HandCalcKeys.NEW_FEE_COMPUTE , "(" + registrationFeeRate + "+" + registrationFeeRate2 + "+" + unleadenWeightFeeRate + "+" + unleadenWeightFeeRate2 + ")*(" + mileagePercentage + "/" + 100 + ")");
                    // The total prorates the sum of the four unrounded amounts, e.g.
                    // (200+100+1+0.5)*40/100 = 120.6, so it need not equal the sum of the rounded
                    // parts stored above.
                    double newFees = (registrationFeeRate + registrationFeeRate2 + unleadenWeightFeeRate + unleadenWeightFeeRate2) * mileagePercentage / 100;
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees +"");
                    logger.Debug("newFees = " + newFees + vehBanner);
                    logger.Debug("VehicleFeeResponse = " + response + vehBanner);
                    logger.Debug("EXIT" + vehBanner);
                }
                else
                {
                    // With any other base jurisdiction, the bus registration fee type comes from
                    // getFeeType(vehicle, true), with flag false, and the value is stored as is,
                    // with neither proration nor rounding at this point.
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY ,
                    jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + false);
                    double registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, false);
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE , registrationFee +"");
                    logger.Debug("registrationFee = " + registrationFee + vehBanner);
                    //Unleagen WEight
                    int unLeadenWeight = vehicle.getUnladenWeight();
                    // Same seat floor of 8, passed in the weight argument of the unladen lookup.
                    int months2 = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY ,
                    jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + months2 + months + true);
                    // The unladen rate's fee type comes from getFeeType(vehicle, false) instead of
                    // the fixed TR used when Florida is the base.
                    unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), months2, months, true);
                    // Scales by 1000 here rather than the 10000 of the Florida-base branch, e.g.
                    // 50 becomes 0.05, and with 20000 unladen weight the next step gives
                    // 0.05*20000/100 = 10.
                    unleadenWeightFeeRate = unleadenWeightFeeRate / 1000;
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE , unleadenWeightFeeRate +"");
                    logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + vehBanner);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unleadenWeightFeeRate + "*" + unLeadenWeight + "/" + 100);
                    logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + unLeadenWeight + "/" + 100);
                    unleadenWeightFeeRate = unleadenWeightFeeRate * (unLeadenWeight) / (100);
                    logger.Debug("unleadenWeightFee = " + unleadenWeightFeeRate);
                    // The unladen amount is stored before proration and without roundFee.
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE , unleadenWeightFeeRate +"");
                    response.set(HandCalcKeys.NEW_FEE_COMPUTE , "(" + registrationFee + "+" + unleadenWeightFeeRate + ")*(" + mileagePercentage + "/" + 100 + ")");
                    // Only the total is prorated, e.g. (400 + 10)*40/100 = 164, and it is stored
                    // unrounded.
                    double newFees = (registrationFee + unleadenWeightFeeRate) * mileagePercentage / 100;
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees +"");
                    logger.Debug("newFees = " + newFees + vehBanner);
                    logger.Debug("VehicleFeeResponse = " + response + vehBanner);
                    logger.Debug("EXIT" + vehBanner);
                }
            }
        }

        /// <summary>
        /// Mirrors getNewFees for the credit side, writing OLD_ and CREDIT_ keys and using the old
        /// percent of travel and a month count that may be reduced; if the months come to zero or
        /// less, the response is left untouched.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
           WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string vehBanner = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + vehBanner);
            logger.Debug("Query = " + query + vehBanner);
            logger.Debug("FleetBase = " + fleet + vehBanner);
            logger.Debug("Jurisdiction = " + jurisdiction + vehBanner);
            logger.Debug("WeightGroup = " + weightGroup + vehBanner);
            logger.Debug("VehicleBase = " + vehicle + vehBanner);
            double creditFee = 0;
            int months = vehicle.getMonths();
            // When the response's service type matches DELETE_VEHICLE through
            // StringUtils.equalsIgnoreCaseOr, one month fewer is credited, e.g. 6 becomes 5.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(),
            SupplementServiceTypes.DELETE_VEHICLE))//For Delete Vehicles
            {
                months = vehicle.getMonths() - 1;
            }
            // When months is zero or less, e.g. a deletion with 1 month left, no credit key is
            // written at all, including CREDIT_FEE_BEFORE_ROUND.
            if (months > 0)
            {
                // The same weight group lookup as for new fees, recorded under the OLD_ key.
                int maximumRegisteredWeight = weightGroup.
                getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + vehBanner);

                // The credit side reads the old percent of travel; as with new fees, the raw value
                // is recorded before rounding.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
                double unleadenWeightFee = 0;
                double unleadenWeightFee2 = 0;
                double unleadenWeightFeeRate = 0;
                double unleadenWeightFeeRate2 = 0;
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))//Not Bus
                {
                    if (query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))//Florida as Base Jurisdiction
                    {
                        // Same DF and EF lookups as for new fees, but with the possibly reduced
                        // months, so a deleted vehicle's rate is looked up one month shorter.
                        response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY ,
                        jurisdiction.getJurisdiction() + FeeTypes.DF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                        double feerate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.DF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                        response.set(HandCalcKeys.OLD_FEE_RATE , feerate  +"");
                        logger.Debug("feeRate = " + feerate + vehBanner);
                        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE , feerate + "*(" + mileagePercentage + "/" + 100 + ")");
                        // Prorated and rounded part by part, e.g. 300*40/100 = 120, then roundFee.
                        double registrationFee = feerate * mileagePercentage / 100;
                        registrationFee = roundFee(registrationFee);
                        response.set(HandCalcKeys.OLD_REG_FEE, registrationFee +"");
                        response.set(HandCalcKeys.OLD_FEE_RATE2_KEY ,
                         jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                        double feerate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                        response.set(HandCalcKeys.OLD_FEE_RATE2 , feerate2  +"");
                        logger.Debug("feeRate = " + feerate2 + vehBanner);
                        response.set(HandCalcKeys.OLD_REG_FEE2_COMPUTE , feerate2 + "*(" + mileagePercentage + "/" + 100 + ")");
                        double registrationFee2 = feerate2 * mileagePercentage / 100;
                        registrationFee2 = roundFee(registrationFee2);
                        response.set(HandCalcKeys.OLD_REG2_FEE, registrationFee2 +"");
                        // The credit before-round total is the sum of the two already rounded
                        // parts, as on the new-fee side.
                        double newFees = registrationFee + registrationFee2;
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees +"");
                        logger.Debug("newFees = " + newFees + vehBanner);
                        logger.Debug("VehicleFeeResponse = " + response + vehBanner);
                        logger.Debug("EXIT" + vehBanner);
                    }
                    else
                    {
                        // Single rate from getFeeType(vehicle, false) and getVehicleType, with the
                        // possibly reduced months.
                        response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY , jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                        double feerate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                        response.set(HandCalcKeys.CREDIT_FEE_RATE , feerate +"");
                        logger.Debug("feeRate = " + feerate + vehBanner);
                        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE , feerate + "*(" + mileagePercentage + "/" + 100 + ")");
                        // Stored without roundFee, e.g. 300*40/100 = 120.
                        double newFeeBeforeRound = feerate * mileagePercentage / 100;
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFeeBeforeRound +"");
                        logger.Debug("newFees = " + newFeeBeforeRound + vehBanner);
                        logger.Debug("VehicleFeeResponse = " + response + vehBanner);
                        logger.Debug("EXIT" + vehBanner);

                    }
                }
                else
                {
                    // Buses with fewer than 9 seats use 12 months, so the deletion reduction only
                    // reaches the lookups of buses with 9 or more seats, while the earlier check
                    // on months still applies to every bus, e.g. 8 seats with 1 month left on
                    // deletion writes nothing.
                    int months2 = vehicle.getSeats() < 9 ? 12 : months;
                    if (query.getBaseJurisdiction().Equals(Jurisdictions.FLORIDA))//Florida as Base Jurisdiction
                    {
                        // SF registration lookup with flag false and the bus month value, recorded
                        // under OLD_ keys.
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY ,
                        jurisdiction.getJurisdiction() + FeeTypes.SF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months2 + false);
                        double registrationFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.SF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months2, false);
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE , registrationFeeRate +"");
                        response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE , registrationFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                        // Prorated and rounded on its own, as on the new-fee side.
                        double registrationFee = roundFee(registrationFeeRate * mileagePercentage / 100);
                        response.set(HandCalcKeys.OLD_REG_FEE, registrationFee +"");
                        logger.Debug("registrationFee = " + registrationFee + vehBanner);
                        // The second registration part repeats the SF lookup with fee type TF.
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE2_KEY ,
                        jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months2 + false);
                        double registrationFeeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months2, false);
                        response.set(HandCalcKeys.OLD_FEE_RATE2 , registrationFeeRate2 +"");
                        response.set(HandCalcKeys.OLD_REG_FEE2_COMPUTE , registrationFeeRate2 + "*(" + mileagePercentage + "/" + 100 + ")");
                        double registrationFee2 = roundFee(registrationFeeRate2 * mileagePercentage / 100);
                        response.set(HandCalcKeys.OLD_REG2_FEE, registrationFee2 +"");
                        logger.Debug("registrationFee = " + registrationFee2 + vehBanner);

                        //Unleagen WEight
                        int unLeadenWeight = vehicle.getUnladenWeight();
                        // The seat count with a floor of 8, e.g. 5 gives 8 and 30 gives 30, passed
                        // where the other lookups pass the maximum weight.
                        int months3 = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY ,
                        jurisdiction.getJurisdiction() + FeeTypes.TR + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + months3 + months2 + true);
                        unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), months3, months2, true);
                        // Scaled down by 10000, e.g. 50 becomes 0.005, matching the Florida-base
                        // new-fee branch.
                        unleadenWeightFeeRate = unleadenWeightFeeRate / 10000;
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, unleadenWeightFeeRate +"");
                        logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + vehBanner);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unleadenWeightFeeRate + "*" + unLeadenWeight + "/" + 100);
                        logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + unLeadenWeight + "/" + 100);
                        // The rate variable now holds the amount before proration, e.g.
                        // 0.005*20000/100 = 1.0, and the total below reads it.
                        unleadenWeightFeeRate = unleadenWeightFeeRate * (unLeadenWeight) / (100);
                        logger.Debug("unleadenWeightFee = " + unleadenWeightFee);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_COMPUTE , unleadenWeightFeeRate + "*(" + mileagePercentage + "/" + 100 + ")");
                        // Prorated and rounded unladen part, e.g. roundFee(1.0*40/100) =
                        // roundFee(0.4).
                        unleadenWeightFee = roundFee(unleadenWeightFeeRate * mileagePercentage / 100);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, unleadenWeightFee +"");
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_KEY ,
                        jurisdiction.getJurisdiction() + FeeTypes.BR + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + months3 + months2 + true);
                        // The second unladen part repeats the same scale, weight and proration
                        // steps with fee type BR.
                        unleadenWeightFeeRate2 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.BR, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), months3, months2, true);
                        unleadenWeightFeeRate2 = unleadenWeightFeeRate2 / 10000;
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_RATE, unleadenWeightFeeRate2 +"");
                        logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate2 + vehBanner);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_FORMULA, unleadenWeightFeeRate2 + "*" + unLeadenWeight + "/" + 100);
                        logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate2 + "*" + unLeadenWeight + "/" + 100);
                        unleadenWeightFeeRate2 = unleadenWeightFeeRate2 * (unLeadenWeight) / (100);
                        logger.Debug("unleadenWeightFee = " + unleadenWeightFeeRate2);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2_COMPUTE , unleadenWeightFeeRate2 + "*(" + mileagePercentage + "/" + 100 + ")");
                        unleadenWeightFee2 = roundFee(unleadenWeightFeeRate2 * mileagePercentage / 100);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE2, unleadenWeightFee2 +"");
                        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE , "(" + registrationFeeRate + "+" + registrationFeeRate2 + "+" + unleadenWeightFeeRate + "+" + unleadenWeightFeeRate2 + ")*(" + mileagePercentage + "/" + 100 + ")");
                        // Prorates the sum of the four unrounded amounts, so the result need not
                        // equal the sum of the rounded parts stored above.
                        double creditFeeBeforeRound = (registrationFeeRate + registrationFeeRate2 + unleadenWeightFeeRate + unleadenWeightFeeRate2) * mileagePercentage / 100;
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFeeBeforeRound +"");
                        logger.Debug("creditFees = " + creditFeeBeforeRound + vehBanner);
                        logger.Debug("VehicleFeeResponse = " + response + vehBanner);
                        logger.Debug("EXIT" + vehBanner);
                    }
                    else
                    {
                        // Registration fee type from getFeeType(vehicle, true), stored without
                        // proration or rounding.
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY ,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months2 + false);
                        double registrationFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months2, false);
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, registrationFee +"");
                        logger.Debug("registrationFee = " + registrationFee + vehBanner);
                        //Unleagen WEight
                        int unLeadenWeight = vehicle.getUnladenWeight();
                        // Same seat floor of 8, passed in the weight argument of the unladen
                        // lookup.
                        int months3 = vehicle.getSeats() < 9 ? 8 : vehicle.getSeats();
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY ,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + months3 + months2 + true);
                        unleadenWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), months3, months2, true);
                        // Scaled by 1000 here, not 10000, e.g. 50 becomes 0.05, and with 20000
                        // unladen weight the next step gives 10.
                        unleadenWeightFeeRate = unleadenWeightFeeRate / 1000;
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_RATE, unleadenWeightFeeRate +"");
                        logger.Debug("unleadenWeightFeeRate = " + unleadenWeightFeeRate + vehBanner);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_FORMULA, unleadenWeightFeeRate + "*" + unLeadenWeight + "/" + 100);
                        logger.Debug("unleadenWeightFeeFormula = " + unleadenWeightFeeRate + "*" + unLeadenWeight + "/" + 100);
                        unleadenWeightFeeRate = unleadenWeightFeeRate * (unLeadenWeight) / (100);
                        logger.Debug("unleadenWeightFee = " + unleadenWeightFeeRate);
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, unleadenWeightFeeRate +"");
                        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE , "(" + registrationFee + "+" + unleadenWeightFeeRate + ")*(" + mileagePercentage + "/" + 100 + ")");
                        // Only the sum is prorated, e.g. (400 + 10)*40/100 = 164, and it is stored
                        // unrounded.
                        double creditFeeBeforeRound = (registrationFee + unleadenWeightFeeRate) * mileagePercentage / 100;
                        response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFeeBeforeRound +"");
                        logger.Debug("creditFees = " + creditFeeBeforeRound + vehBanner);
                        logger.Debug("VehicleFeeResponse = " + response + vehBanner);
                        logger.Debug("EXIT" + vehBanner);
                    }
                }
            }
        }
    }
}
