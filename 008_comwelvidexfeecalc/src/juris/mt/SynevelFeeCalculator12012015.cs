/*
 * Computes a vehicle's new fees and its credit fees for one jurisdiction, overriding the
 * year-bucket logic it inherits. Both fee methods first look up the maximum registered weight from
 * the weight group and round the jurisdiction's travel percentage. They then fetch up to three
 * rates (registration, age and weight) through getFeeRate, with getyrs choosing the year argument
 * of each lookup. Each rate is prorated by the percentage, rounded with roundFee and summed. Along
 * the way the lookup key, raw rate, formula text and rounded value are written into the response
 * so the calculation can be reproduced by hand.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.mt
{
    /// <summary>
    /// This is the Synevel fee calculator for a later effective date. It overrides new-fee,
    /// credit-fee and year-bucket logic from the earlier Synevel calculator it extends.
    /// </summary>
    public class SynevelFeeCalculator12012015 : SynevelFeeCalculator01012015
    {
        /// <summary>
        /// Shared by both fee methods; each message has the debugKey built from the vehicle and
        /// jurisdiction appended, tagging it with the pair being computed.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(SynevelFeeCalculator12012015));
        /// <summary>
        /// Writes the new-fee breakdown into the response and leaves the unrounded total under
        /// NEW_FEE_BEFORE_ROUND; it returns nothing, so the response is the only output. The age
        /// fee contributes only when the weight is 2000 or more, otherwise it stays 0 in the sum.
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
            int maximumRegisteredWeight = 0;
            // The weight found for the vehicle's weight group number in this jurisdiction is
            // reused as the light/heavy threshold, as input to getyrs, and as the weight argument
            // of the age and weight lookups; the registration lookup passes 0 instead.
            maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);

            // The raw percentage is stored before rounding, so the response shows both values;
            // only the rounded value is used in the three prorations below.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (mileagePercentage.ToString() == null) ? "" : mileagePercentage.ToString());
            mileagePercentage = this.roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());
            // For new fees, years in service run from the model year to the fleet's effective
            // date, matching the "new" branch of getyrs.
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, (getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()).ToString() == null) ? "" : this.getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()).ToString());
            logger.Debug("yrs in service - " + this.getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()).ToString());
            double weightFee = 0;
            double ageFee = 0;
            double regFee = 0;
            // The key concatenates the same arguments, in the same order, that the getFeeRate call
            // below receives, so a change to one call needs the same change here or the displayed
            // key will no longer match the rate.
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()
                       + this.getFeeType(true, false) + this.getVehicleType(vehicle) + 0.ToString() + this.getCareerType(fleet) + CommadityClasses.A
                       + this.getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "new").ToString() + vehicle.getFeeComputationDate()
                       + 0.ToString() + vehicle.getMonths().ToString() + true.ToString());
            // Passes "reg" to getyrs, so for weights above 2000 the year argument is 99 whatever
            // the vehicle's age.
            regFee = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(true, false), this.getVehicleType(vehicle),
                0, this.getCareerType(fleet), CommadityClasses.A, this.getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "new"),
                    vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, (regFee.ToString() == null) ? "" : regFee.ToString());
            logger.Debug("registrationFee feeRate = " + regFee.ToString() + debugKey);

            // The formula text records the rate before proration, as a string of the form
            // rate*(percent/100).
            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE, regFee.ToString() + "*("
              + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
            // Proration example: a rate of 120 with a rounded percentage of 25 gives 120 * 25 /
            // 100 = 30, which roundFee then rounds.
            regFee = (regFee * mileagePercentage) / 100d;
            regFee = this.roundFee(regFee);

            // hasLightDevice uses a strict comparison while the branch below uses <=, so at
            // exactly 2000 the registration fee is stored under the light key and the age fee is
            // still computed.
            bool hasLightDevice = false;
            hasLightDevice = (maximumRegisteredWeight < 2000);
            if (maximumRegisteredWeight <= 2000)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_LIGHT_FEE_M, (regFee.ToString() == null) ? "" : regFee.ToString());
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, (regFee.ToString() == null) ? "" : regFee.ToString());
            }
            // Skipped below 2000, leaving ageFee at 0 so it adds nothing to newFees.
            if (!hasLightDevice)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction()
                       + this.getFeeType(false, true) + this.getVehicleType(vehicle)
                       + 0.ToString() + this.getCareerType(fleet) + CommadityClasses.A
                       + this.getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "new").ToString() + vehicle.getFeeComputationDate()
                       + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                // Unlike the registration lookup, this passes the maximum registered weight and
                // asks getyrs for the "age" bucket, so the rate depends on both weight and age.
                ageFee = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(false, true), this.getVehicleType(vehicle),
                    0, this.getCareerType(fleet), CommadityClasses.A,
                     this.getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "new"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, (ageFee.ToString() == null) ? "" : ageFee.ToString());
                logger.Debug("ageFee feeRate = " + ageFee.ToString() + debugKey);

                response.set(HandCalcKeys.NEW_VEHICLE_AGE_COMPUTE, ageFee.ToString() + "*("
                  + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

                ageFee = (ageFee * mileagePercentage) / 100d;
                ageFee = this.roundFee(ageFee);
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, (ageFee.ToString() == null) ? "" : ageFee.ToString());
            }
            // The year argument is a fixed 0 rather than a getyrs bucket, so the weight-fee rate
            // varies with weight, fee type, vehicle and carrier type but not with the vehicle's
            // age.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                       + this.getFeeType(false, false) + this.getVehicleType(vehicle)
                       + 0.ToString() + this.getCareerType(fleet) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate()
                       + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
            weightFee = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(false, false), this.getVehicleType(vehicle),
                0, this.getCareerType(fleet), CommadityClasses.A,
                 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, (weightFee.ToString() == null) ? "" : weightFee.ToString());
            logger.Debug("weightFee fee rate = " + weightFee.ToString() + debugKey);

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, weightFee.ToString() + "*("
              + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

            // Prorated and rounded the same way as the other two fees before being summed.
            weightFee = (weightFee * mileagePercentage) / 100d;
            weightFee = this.roundFee(weightFee);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (weightFee.ToString() == null) ? "" : weightFee.ToString());

            // The total is the sum of already rounded components and is not rounded again here.
            double newFees = weightFee + ageFee + regFee;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees.ToString() == null) ? "" : newFees.ToString());
            logger.Debug("newFees = " + newFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Computes the credit for the vehicle and leaves it under CREDIT_FEE_BEFORE_ROUND. It uses
        /// the old travel percentage, measures age to the fee computation date, and passes a month
        /// count that depends on the service type. When that count is zero or negative, no rates
        /// are looked up and the credit is 0.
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

            double oldFees = 0;
            int months = 0;
            // For a vehicle deletion, the months run from the fee computation date to the fleet
            // expiry; for example, expiry month 6 of year Y+1 against computation month 9 of year
            // Y gives (Y+1)*12+6 - (Y*12+9) = 9.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
            {
                months = fleet.getFleetExpiryYear() * 12 + fleet.getFleetExpiryMonth() -
                    (vehicle.getFeeComputationDateAsDate().Year * 12 + vehicle.getFeeComputationDateAsDate().Month);
            }
            else
            {
                // Any other service type uses the month count held on the vehicle.
                months = vehicle.getMonths();
            }
            // A zero or negative count skips every lookup, so oldFees stays 0 and only the final
            // total is written.
            if (months > 0)
            {
                int maximumRegisteredWeight = 0;
                // Read once here and used only in the condition that decides whether the
                // registration and age fees are credited.
                string supplementType = query.getSupplementType();
                maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);

                // Credits use the old percentage where new fees use the new one, and it is rounded
                // the same way before proration.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (mileagePercentage.ToString() == null) ? "" : mileagePercentage.ToString());
                mileagePercentage = this.roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());
                // Years in service here end at the fee computation date, the same date the
                // "credit" branch of getyrs uses.
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, (getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()).ToString() == null) ? "" : this.getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()).ToString());
                logger.Debug("yrs in service - " + this.getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate()).ToString());
                double weightFee = 0;
                double ageFee = 0;
                double regFee = 0;

                // The registration and age fees are credited unless the supplement type is
                // ADD_WITH_TRANSFER, or the base jurisdiction is Synevel and the type is
                // DELETE_VEHICLE. In those cases only the weight fee is credited, and regFee and
                // ageFee stay 0 in the sum.
                if (!SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(supplementType)
                     && (!StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.SYNEVEL) || !SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType)))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction()
                               + this.getFeeType(true, false) + this.getVehicleType(vehicle) + 0.ToString() + this.getCareerType(fleet) + CommadityClasses.A
                               + this.getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "credit").ToString() + vehicle.getFeeComputationDate()
                               + 0.ToString() + months.ToString() + true.ToString());
                    // The computed months are passed instead of the vehicle's own count, so a
                    // deletion is rated on the months left until the fleet expiry.
                    regFee = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(true, false), this.getVehicleType(vehicle),
                        0, this.getCareerType(fleet), CommadityClasses.A, this.getyrs(vehicle, fleet, "reg", maximumRegisteredWeight, "credit"), vehicle.getFeeComputationDate(), 0, months, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, (regFee.ToString() == null) ? "" : regFee.ToString());
                    logger.Debug("registrationFee feeRate = " + regFee.ToString() + debugKey);

                    // Recorded before proration so the response shows the raw rate alongside the
                    // percentage.
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, regFee.ToString() + "*("
                      + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
                    regFee = (regFee * mileagePercentage) / 100d;
                    regFee = this.roundFee(regFee);

                    // Same threshold handling as the new-fee path: exactly 2000 stores the
                    // registration credit under the light key and still computes the age credit.
                    bool hasLightDevice = false;
                    hasLightDevice = (maximumRegisteredWeight < 2000);
                    if (maximumRegisteredWeight <= 2000)
                    {
                        response.set(HandCalcKeys.VEHICLE_LIGHT_CREDIT_M, (regFee.ToString() == null) ? "" : regFee.ToString());
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, (regFee.ToString() == null) ? "" : regFee.ToString());
                    }
                    if (!hasLightDevice)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction()
                                   + this.getFeeType(false, true) + this.getVehicleType(vehicle)
                                   + 0.ToString() + this.getCareerType(fleet) + CommadityClasses.A
                                   + this.getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "credit").ToString() + vehicle.getFeeComputationDate()
                                   + maximumRegisteredWeight.ToString() + months.ToString() + true.ToString());
                        // Age credit rated with the "credit" year bucket and the computed months,
                        // then prorated and rounded like the other parts.
                        ageFee = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(false, true), this.getVehicleType(vehicle),
                            0, this.getCareerType(fleet), CommadityClasses.A,
                             this.getyrs(vehicle, fleet, "age", maximumRegisteredWeight, "credit"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, (ageFee.ToString() == null) ? "" : ageFee.ToString());
                        logger.Debug("ageFee feerate = " + ageFee.ToString() + debugKey);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, ageFee.ToString() + "*("
                          + mileagePercentage.ToString() + "/" + 100.ToString() + ")");

                        ageFee = (ageFee * mileagePercentage) / 100d;
                        ageFee = this.roundFee(ageFee);
                        response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, (ageFee.ToString() == null) ? "" : ageFee.ToString());
                    }
                }
                // Whenever months is positive, the weight fee is credited, including in the cases
                // where the registration and age fees are skipped.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                           + this.getFeeType(false, false) + this.getVehicleType(vehicle) + 0.ToString()
                           + this.getCareerType(fleet) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate()
                           + maximumRegisteredWeight.ToString()
                           + months.ToString() + true.ToString());
                // As in the new-fee path, the year argument is 0, so this rate does not depend on
                // age.
                weightFee = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(false, false), this.getVehicleType(vehicle),
                    0, this.getCareerType(fleet), CommadityClasses.A,
                     0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, (weightFee.ToString() == null) ? "" : weightFee.ToString());
                logger.Debug("weightFee = " + weightFee.ToString() + debugKey);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightFee.ToString() + "*("
                  + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
                weightFee = (weightFee * mileagePercentage) / 100d;
                weightFee = this.roundFee(weightFee);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, (weightFee.ToString() == null) ? "" : weightFee.ToString());

                // The formula lists the three rounded parts in the order weight, age,
                // registration; any part that was skipped appears as 0.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "("
                  + weightFee.ToString() + "+" + ageFee.ToString() + "+" + regFee.ToString() + ")");
                // Summed without further rounding.
                oldFees = weightFee + ageFee + regFee;
            }
            // Set in every case, holding 0 when months was zero or negative.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees.ToString() == null) ? "" : oldFees.ToString());
            logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Maps years in service to the year argument of a rate lookup; feeType "reg" selects the
        /// registration buckets and any other value the age buckets.
        /// </summary>
        public override int getyrs(VehicleBase vehicle, FleetBase fleet, string feeType, int grossWeight, string type)
        {
            int age = 0;
            // Only the exact string "new" measures to the fleet's effective date; any other type,
            // such as "credit", measures to the fee computation date.
            if (type.Equals("new"))
            {
                age = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
            }
            else
            {
                age = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
            }
            // Registration buckets apply by weight first: at or below 2000, an age under 5 gives
            // 4, 5 to 10 gives 10 and 11 or more gives 11; above 2000 the result is 99 for any
            // age.
            if (feeType.Equals("reg"))
            {
                if (grossWeight <= 2000)
                {
                    if (age < 5)
                    {
                        return 4;
                    }
                    else if (age < 11)
                    {
                        return 10;
                    }
                    else
                    {
                        return 11;
                    }
                }
                else
                {
                    return 99;
                }
            }
            else
            {
                // Age buckets: ages of 1 or less (including negative ages) give 1 and ages 2 to 10
                // are returned unchanged. From 11 to 20 the age is raised to the next even number
                // (for example 13 gives 14 and 17 gives 18), and anything above 20 gives 99.
                if (age <= 1)
                {
                    return 1;
                }
                else if (age <= 10)
                {
                    return age;
                }
                else if (age <= 12)
                {
                    return 12;
                }
                else if (age <= 14)
                {
                    return 14;
                }
                else if (age <= 16)
                {
                    return 16;
                }
                else if (age <= 18)
                {
                    return 18;
                }
                else if (age <= 20)
                {
                    return 20;
                }
                else
                {
                    return 99;
                }
            }
        }
    }
}
