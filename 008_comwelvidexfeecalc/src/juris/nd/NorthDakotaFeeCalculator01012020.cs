/*
 * Computes North Dakota's fee for a new vehicle and the credit for an old one, each prorated by
 * the jurisdiction's percentage of travel. Both fee methods follow the same path: they round the
 * travel percentage, look up the maximum registered weight, derive a vehicle type and an age
 * bracket from that weight, fetch a fee rate, prorate it and round the result up to whole dollars.
 * Each step's inputs and outputs are written into the VehicleFeeResponse under HandCalcKeys
 * entries. The credit path first decides how many months to charge from the supplement type, the
 * business service and a flag already stored in the response.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.nd
{
    /// <summary>
    /// Extends the 2016 North Dakota calculator, overriding getyrs, getNewFees and getCreditFees
    /// and defining getVehicleType and roundtoNearestDollar, which both fee methods call.
    /// </summary>
    public class NorthDakotaFeeCalculator01012020 : NorthDakotaFeeCalculator01012016
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NorthDakotaFeeCalculator01012020));

        /// <summary>
        /// Classifies by weight alone: above 20000 is VehicleTypes.TT, while exactly 20000 or less,
        /// including zero or negative, is VehicleTypes.LIGHT_TRUCK.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle, FleetBase fleet, int maxRegWt)
        {
            if (maxRegWt > 20000)
            {
                return VehicleTypes.TT;
            }
            else
            {
                return VehicleTypes.LIGHT_TRUCK;
            }
        }

        /// <summary>
        /// Returns the upper bound of an age bracket rather than the raw age, using the same 20000
        /// threshold as getVehicleType so that type and bracket agree. Age runs to the fleet
        /// effective date when type is exactly "new" (case-sensitive) and to the vehicle's fee
        /// computation date for any other value; a null type throws NullReferenceException.
        /// </summary>
        public override int getyrs(VehicleBase vehicle, FleetBase fleet, int maxRegWt, string type)
        {
            int vehicleAge = 0;
            if (type.Equals("new"))
            {
                vehicleAge = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
            }
            else
            {
                vehicleAge = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
            }
            // Heavy brackets are under 7 years gives 7, under 12 gives 12, else 99; for example,
            // 25000 lb at age 8 gives 12.
            if (maxRegWt > 20000)
            {
                if (vehicleAge < 7)
                {
                    return 7;
                }
                else if (vehicleAge < 12)
                {
                    return 12;
                }
                else
                {
                    return 99;
                }
            }
            else
            {
                // Light brackets are under 6 gives 6, 6 to 8 gives 9, 9 to 11 gives 12, and 12 or
                // more gives 19; for example, age 5 gives 6 and age 12 gives 19.
                if (vehicleAge < 6)
                {
                    return 6;
                }
                else if (vehicleAge < 9)
                {
                    return 9;
                }
                else if (vehicleAge < 12)
                {
                    return 12;
                }
                else
                {
                    return 19;
                }
            }
        }

        /// <summary>
        /// Rounds up with decimal Math.Ceiling, so any fraction raises the amount to the next
        /// dollar, while inputs of 0.99 or less, including negatives and NaN, return 0. For
        /// example, 562.5 gives 563 and 0.5 gives 0. Positive infinity or values beyond decimal's
        /// range throw OverflowException in the cast.
        /// </summary>
        public double roundtoNearestDollar(double r)
        {
            decimal r1 = 0;
            if (r > .99)
            {
                r1 = Math.Ceiling((decimal)r);
            }
            return (double)r1;
        }

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugkey = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugkey);
            // These null checks cover only the log text; the later calls require non-null
            // jurisdiction, weightGroup, vehicle and response.
            logger.Debug("Query = " + ((query != null) ? query.ToString() : null) + debugkey);
            logger.Debug("FleetBase = " + ((fleet != null) ? fleet.ToString() : null) + debugkey);
            logger.Debug("Jurisdiction = " + ((jurisdiction != null) ? jurisdiction.ToString() : null) + debugkey);
            logger.Debug("WeightGroup = " + ((weightGroup != null) ? weightGroup.ToString() : null) + debugkey);
            logger.Debug("VehicleBase = " + ((vehicle != null) ? vehicle.ToString() : null) + debugkey);

            double newFees = 0;

            double percentageTravelNew = jurisdiction.getPercentTravelNew();
            // The raw percentage is recorded before roundPercentageTravel, so the stored value and
            // the one used in the fee can differ.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravelNew + "");
            percentageTravelNew = roundPercentageTravel(percentageTravelNew);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravelNew);

            // Weight comes from the vehicle's weight group number within this jurisdiction and
            // drives the vehicle type, the age bracket and the rate lookup.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugkey);
            // "new" measures age to the fleet effective date; getyrs recomputes the same bracket
            // at each use below.
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, maximumRegisteredWeight, "new") + "");
            logger.Debug("yrs in service - " + getyrs(vehicle, fleet, maximumRegisteredWeight, "new"));
            // The key is the getFeeRate arguments below concatenated in the same order, with 0
            // written as "0" and the flag as "True".
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet, maximumRegisteredWeight) + "0" + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, maximumRegisteredWeight, "new") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + "True");

            // Fetches the full rate for this jurisdiction, fee type, vehicle type, career type,
            // commodity class A, age bracket, computation date, weight and the vehicle's months.
            double feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                        getFeeType(vehicle),
                                        getVehicleType(vehicle, fleet, maximumRegisteredWeight),
                                        0,
                                        getCareerType(),
                                        CommadityClasses.A,
                                        getyrs(vehicle, fleet, maximumRegisteredWeight, "new"),
                                        vehicle.getFeeComputationDate(),
                                        maximumRegisteredWeight,
                                        vehicle.getMonths(),
                                        true);

            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, feeRate + "");
            logger.Debug("feeRate = " + feeRate + debugkey);
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percentageTravelNew + "/" + 100 + ")");

            // Prorates by travel percentage, then rounds up; for example, a rate of 1500 at 37.5
            // percent gives 562.5, stored as 563, and any result of one dollar or less becomes 0.
            newFees = roundtoNearestDollar((feeRate * percentageTravelNew) / 100);

            // The value stored under NEW_FEE_BEFORE_ROUND is the output of roundtoNearestDollar.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees + debugkey);
            logger.Debug("VehicleFeeResponse = " + ((response != null) ? response.ToString() : null) + debugkey);
            logger.Debug("EXIT" + debugkey);
        }

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugkey = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugkey);
            logger.Debug("Query = " + ((query != null) ? query.ToString() : null) + debugkey);
            logger.Debug("FleetBase = " + ((fleet != null) ? fleet.ToString() : null) + debugkey);
            logger.Debug("Jurisdiction = " + ((jurisdiction != null) ? jurisdiction.ToString() : null) + debugkey);
            logger.Debug("WeightGroup = " + ((weightGroup != null) ? weightGroup.ToString() : null) + debugkey);
            logger.Debug("VehicleBase = " + ((vehicle != null) ? vehicle.ToString() : null) + debugkey);

            int deModMonths;
            double oldFees = 0;

            // Both comparisons are case-insensitive: a COMBINED supplement on a PLATE_TRANSFER
            // business service; query must be non-null here.
            var isReciprocityTransferCredit = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.COMBINED })
                    && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), new string[] { ServiceTypes.PLATE_TRANSFER });

            if (StringUtils.equalsIgnoreCase(SupplementServiceTypes.ADD_WITH_TRANSFER, query.getSupplementType())
                    || isReciprocityTransferCredit)
            {
                // Reads a flag that must already be in the same response; only "Yes", in any case,
                // triggers the date check, and anything else, including absent, charges one month
                // fewer.
                var calcCreditFeeForOldEff = response.get(HandCalcKeys.CALC_CREDIT_FEE_FOR_OLD_EFF);
                if (StringUtils.equalsIgnoreCase(calcCreditFeeForOldEff, "Yes"))
                {
                    // Expiration is the last day of the fleet's expiry month, and stepping back
                    // months minus one gives the start; for example, expiry month 6 with 12 months
                    // gives month 7 of the previous year.
                    var fleetExpirationDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth()));
                    var fleetStartDate = fleetExpirationDate.AddMonths((vehicle.getMonths() - 1) * -1);

                    // Compares against the system clock by month and year only: a start in a later
                    // month this year or any later year keeps all months, and a start in the
                    // current month or earlier drops one.
                    bool fleetStartDateIsCurrentOrLater =
                        (fleetStartDate.Month > DateTime.Now.Month && fleetStartDate.Year == DateTime.Now.Year)
                        || (fleetStartDate.Year > DateTime.Now.Year);

                    deModMonths = fleetStartDateIsCurrentOrLater ? vehicle.getMonths() : vehicle.getMonths() - 1;
                }
                else
                {
                    deModMonths = vehicle.getMonths() - 1;
                }
            }
            else
            {
                // All other supplement types charge the vehicle's full months.
                deModMonths = vehicle.getMonths();
            }

            // When months reach zero or less, for example a one-month vehicle on a transfer, no
            // rate is fetched and oldFees stays 0.
            if (deModMonths > 0)
            {
                double percentageTravelOld = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravelOld + "");
                percentageTravelOld = roundPercentageTravel(percentageTravelOld);
                logger.Debug("After rounding Mileage Percentage = " + percentageTravelOld);

                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugkey);
                // "old" measures age to the vehicle's fee computation date instead of the fleet
                // effective date.
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, maximumRegisteredWeight, "old") + "");
                logger.Debug("yrs in service - " + getyrs(vehicle, fleet, maximumRegisteredWeight, "old"));
                // Same key layout as the new-vehicle key, but with the adjusted months in place of
                // the vehicle's months.
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet, maximumRegisteredWeight) + "0" + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, maximumRegisteredWeight, "old") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + deModMonths + "True");

                double feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                            getFeeType(vehicle),
                                            getVehicleType(vehicle, fleet, maximumRegisteredWeight),
                                            0,
                                            getCareerType(),
                                            CommadityClasses.A,
                                            getyrs(vehicle, fleet, maximumRegisteredWeight, "old"),
                                            vehicle.getFeeComputationDate(),
                                            maximumRegisteredWeight,
                                            deModMonths,
                                            true);

                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + debugkey);
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percentageTravelOld + "/" + 100 + ")");

                // Same proration and upward rounding as the new fee, using the old travel
                // percentage.
                oldFees = roundtoNearestDollar((feeRate * percentageTravelOld) / 100);
            }

            // Recorded on both paths, so a skipped credit is still stored as 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + debugkey);
            logger.Debug("VehicleFeeResponse = " + ((response != null) ? response.ToString() : null) + debugkey);
            logger.Debug("EXIT" + debugkey);
        }
    }
}
