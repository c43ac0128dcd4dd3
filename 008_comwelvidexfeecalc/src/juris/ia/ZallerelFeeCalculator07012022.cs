/*
 * Computes Zallerel registration fees for one vehicle in one jurisdiction. getNewFees prices a
 * vehicle being added and getCreditFees prices the credit for one being removed. Both follow the
 * same path: read the gross weight and cap it at 80,000 for the schedule lookup, choose the weight
 * or the years in service as the lookup value, and fetch a base rate. Above the cap they also add
 * an overweight rate scaled by each 2,000 pounds over, then prorate by months over twelve and
 * apply the percent of travel. Each intermediate value is written to the response under a
 * hand-calculation key so the result can be checked by hand. Rate lookup, rounding and years in
 * service come from the base classes, and the two weight overrides pick the fee type used in the
 * lookups.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ia
{
    /// <summary>
    /// Overrides the fee type, the vehicle type and both fee computations inherited through the
    /// empty dated calculators it extends.
    /// </summary>
    public class ZallerelFeeCalculator07012022 : ZallerelFeeCalculator01012008
    {
        /// <summary>
        /// Every message in this class is written at debug level and ends with the vehicle and
        /// jurisdiction key from debugKey.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ZallerelFeeCalculator07012022));

        // Max gross weight is 80,000
        private static int MAX_GROSS_WEIGHT = 80000;
        // Min gross weight is 6,000
        private static int MIN_GROSS_WEIGHT = 6000;

        /// <summary>
        /// Used as the proration denominator, passed to getFeeRate as its months argument, and
        /// written into each rate key string.
        /// </summary>
        private static int MONTHS_OF_YEAR = 12;


        // Gross ground weight above 6,000 is carrier fleet, below 6,000 is general fleet
        protected override string getFeeType(int maximumGrossWeight)
        {
            // For example, 6,000 gives GF and 6,001 gives CF.
            return maximumGrossWeight > MIN_GROSS_WEIGHT ? FeeTypes.CF : FeeTypes.GF;
        }

        // gross ground weight above 80,000 is TT, otherwise AA
        protected override string getVehicleType(int maximumGrossWeight)
        {
            // Both computations call this only with the capped weight, so there it always yields
            // AA, which matches the literal AA passed to getFeeRate; the overweight lookups use TT
            // directly.
            return maximumGrossWeight > MAX_GROSS_WEIGHT ? VehicleTypes.TT : VehicleTypes.AA;
        }

        /// <summary>
        /// Fills the response with the new-fee hand calculation and returns nothing; the fee is
        /// stored under NEW_FEE_BEFORE_ROUND, or under NEW_SECOND_HALF_FEE_BEFORE_ROUND when the
        /// second-half flag is Y.
        /// </summary>
        public override void getNewFees(Query query,
                     FleetBase fleet,
                     Jurisdiction jurisdiction,
                     WeightGroupBase weightGroup,
                     VehicleBase vehicle,
                     VehicleFeeResponse response)
        {

            // Built once and appended to every debug line so interleaved output can be traced to
            // this vehicle and jurisdiction.
            string logKey = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + logKey);
            logger.Debug("FleetBase = " + fleet + logKey);
            logger.Debug("Jurisdiction = " + jurisdiction + logKey);
            logger.Debug("WeightGroup = " + weightGroup + logKey);
            logger.Debug("VehicleBase = " + vehicle + logKey);
            // Defaulting a missing flag to N means the later Equals calls on it do not throw on
            // null, and the full-year branch is taken.
            if (null == vehicle.getSecondHalfFlag())
            {
                vehicle.setSecondHalfFlag("N");
            }
            // The second-half flag decides which of these two gets the fee; the other stays zero.
            double TaskNewFees = 0;
            double TaskNewSecondHalfFees = 0;
            // Stays zero unless the true weight exceeds 80,000, in which case the sum before
            // rounding is the base rate plus this overweight fee.
            double newOverweightDollar = 0;            
            // These are first-year supplements computed in December of the fleet expiry year, for
            // the base jurisdiction, where that is Zallerel, with an expiry of 2012 or earlier. They
            // are charged nothing, and no hand-calculation values are recorded.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.NEW_REGISTRANT,
                SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.ADD_WITH_TRANSFER,
                SupplementServiceTypes.FLEET_TRANSFER) && vehicle.getFeeComputationDateAsDate().Month == 12
                && vehicle.getFeeComputationDateAsDate().Year == fleet.getFleetExpiryYear()
                && jurisdiction.getJurisdiction().Equals(query.getBaseJurisdiction())
                && query.getBaseJurisdiction().Equals(Jurisdictions.ZALLEREL) && fleet.getFleetExpiryYear() <= 2012)
            {
                // ITP-ZALLEREL-26
                TaskNewFees = 0;
            }
            else
            {
                // Max gross weight and years in service
                // For Zallerel, the max gross grount weight is capped at 80,000 for the fee
                // schedule, but for the overweight fee we use the actual max gross weight.
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                        jurisdiction.getJurisdiction());
                // Recorded before capping, so the hand calculation shows the true weight, for
                // example 90,000 rather than 80,000.
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,
                        maximumGrossWeight.ToString());

                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + logKey);

                // Keeps the uncapped weight for the overweight test and the overweight rate
                // lookup, while maximumGrossWeight is capped just below.
                int actualMaximumGrossWeight = maximumGrossWeight;
                if (maximumGrossWeight > MAX_GROSS_WEIGHT)
                {
                    maximumGrossWeight = MAX_GROSS_WEIGHT;
                }

                // New fees measure years in service against the fleet's effective date; the credit
                // side measures against the vehicle's fee computation date instead.
                int yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());

                logger.Debug("YearsInService :: " + yearsInService.ToString() + logKey);
                // This is the value the schedule is indexed by: the capped weight for carrier
                // fleet vehicles, or the years in service for lighter ones.
                int maxGrossWeightOrYearsInService = getMaxGrossWeightOrYearsInService(maximumGrossWeight, yearsInService);
                logger.Debug("GrossWeighOrYearsinSrvc = " + maxGrossWeightOrYearsInService.ToString() + logKey);

                // get the fee rate
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(maximumGrossWeight)
                                + getVehicleType(maximumGrossWeight) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A
                                + 0.ToString() + vehicle.getFeeComputationDate() +
                                maxGrossWeightOrYearsInService.ToString() + MONTHS_OF_YEAR.ToString() + true.ToString());

                // The key recorded just above concatenates the same arguments in the same order,
                // so it documents exactly which schedule row this lookup used.
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maximumGrossWeight), VehicleTypes.AA, 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        maxGrossWeightOrYearsInService, MONTHS_OF_YEAR, true);

                response.set(HandCalcKeys.NEW_FEE_RATE,
                        feeRate + "");

                logger.Debug("feeRate = " + feeRate.ToString() + logKey);

                double overWeightFeeRate;
                double overWeightFactor;
                // The overweight rate is looked up under TT with the uncapped weight; since that
                // weight is above 80,000 its fee type is always CF.
                if (actualMaximumGrossWeight > MAX_GROSS_WEIGHT)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(actualMaximumGrossWeight) +
                                    VehicleTypes.TT + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                                    + vehicle.getFeeComputationDate() + actualMaximumGrossWeight.ToString() + MONTHS_OF_YEAR.ToString() + true.ToString());

                    overWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(actualMaximumGrossWeight),
                        VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), actualMaximumGrossWeight,
                        MONTHS_OF_YEAR, true);
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_RATE, overWeightFeeRate + "");

                    logger.Debug("OverWeightFeeRate = " + overWeightFeeRate.ToString() + logKey);

                    // Dividing by 2000.0 keeps the fraction: 90,000 gives 5.0 and 81,000 gives 0.5
                    // before roundWeightFactor is applied.
                    overWeightFactor = (actualMaximumGrossWeight - MAX_GROSS_WEIGHT) / 2000.0;
                    overWeightFactor = roundWeightFactor(overWeightFactor);

                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR, overWeightFactor + "");
                    logger.Debug("overWeightFactor = " + overWeightFactor.ToString() + logKey);

                    // For example, an overweight rate of 20 and a factor of 5.0 give an overweight
                    // fee of 100.
                    newOverweightDollar = overWeightFeeRate * overWeightFactor;
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, newOverweightDollar + "");
                    logger.Debug("OverWeightFee = " + newOverweightDollar.ToString() + logKey);
                }

                // The base and overweight amounts are added before prorating, so both are prorated
                // and rounded together.
                double dollarPreRounding = feeRate + newOverweightDollar;

                // Round the percentage of year to 3 decimal places
                double percentageYearRND = roundFee((double)vehicle.getMonths() / (double)MONTHS_OF_YEAR);

                // Round the preliminary fee to zero decimal places
                double dollarPostRounding = roundFinalFee(dollarPreRounding * percentageYearRND);

                // Get the percent travel and round to 3 decimal places
                double TaskPercentTravelNew = jurisdiction.getPercentTravelNew();
                // The raw percent is recorded before rounding, so the response shows the unrounded
                // value while the fee uses the rounded one.
                response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, TaskPercentTravelNew + "");
                TaskPercentTravelNew = roundPercentageTravel(TaskPercentTravelNew);

                // Calc the new fees
                if (vehicle.getSecondHalfFlag().Equals("N"))
                {
                    // Percent travel is held as a percentage, so it is divided by 100; for
                    // example, 1,000 prorated dollars at 25.5 percent gives 255.
                    TaskNewFees = (dollarPostRounding * TaskPercentTravelNew) / 100;
                }
                else
                {
                    TaskNewSecondHalfFees = (dollarPostRounding * TaskPercentTravelNew) / 100;
                }

                // A readable formula for the hand calculation; it prints the rounded percent and
                // shows the month fraction as Round(months/12).
                response.set(HandCalcKeys.NEW_FEE_COMPUTE,
                        "((" + feeRate + "+" + newOverweightDollar + ")* Round(" + vehicle.getMonths() + "/" + MONTHS_OF_YEAR + ")) = " + dollarPostRounding + "*("
                                + TaskPercentTravelNew + "/" + 100 + ")");
                // The fee is written under the key that matches the second-half flag, so only one
                // of the two before-round keys is set.
                if (vehicle.getSecondHalfFlag().Equals("Y"))
                {
                    response.set(HandCalcKeys.NEW_SECOND_HALF_FEE_BEFORE_ROUND,
                            TaskNewSecondHalfFees + "");
                }
                else
                {
                    response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND,
                            TaskNewFees + "");
                }

                logger.Debug("newFees = " + TaskNewFees.ToString() + logKey);
                logger.Debug("VehicleFeeResponse = " + response + logKey);
                logger.Debug("EXIT" + logKey);
            }

        }
        /// <summary>
        /// Fills the response with the credit hand calculation; the months deleted, chosen by
        /// supplement type, decide both whether rates are looked up and the prorating fraction.
        /// </summary>
        public override void getCreditFees(Query query,
            FleetBase fleet,
            Jurisdiction jurisdiction,
            WeightGroupBase weightGroup,
            VehicleBase vehicle, VehicleFeeResponse response)
        {

            string logKey = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + logKey);
            logger.Debug("FleetBase = " + fleet + logKey);
            logger.Debug("Jurisdiction = " + jurisdiction + logKey);
            logger.Debug("WeightGroup = " + weightGroup + logKey);
            logger.Debug("VehicleBase = " + vehicle + logKey);
            double creditFees = 0; // old fees
            double secondHalfCreditFees = 0;
            double overweightDollar = 0;
            // Stays zero unless a branch below sets it; zero months leads to a zero credit.
            int monthsDeleted = 0;
            if (null == vehicle.getSecondHalfFlag())
            {
                vehicle.setSecondHalfFlag("N");
            }

            // Number of months deleted

            if (query.getSupplementType().Equals("DEV"))
            {
                //CMIA-6734 Apply the mpr rules for DEV,Based on 6 months half payment period
                //and number of months left.

                DateTime deleteDate = DateTime.MinValue;
                // The credit counts from whichever is later: the vehicle's deletion date or the
                // query's refund calculation date.
                deleteDate = (vehicle.getDeletionDate() > query.getRefundCalcDate()) ? vehicle.getDeletionDate()
                        : query.getRefundCalcDate();

                // Whole months from the delete date to the fleet expiry month: an expiry of
                // December 2023 and a delete in March 2023 give 2023*12+12 minus 2023*12+3, which
                // is 9.
                monthsDeleted = (fleet.getFleetExpiryYear() * 12 + fleet.getFleetExpiryMonth()) - ((deleteDate.Year * 12) + deleteDate.Month);

                // The half-payment rule applies only when this jurisdiction is the query's base
                // jurisdiction.
                if (query.getBaseJurisdiction() == jurisdiction.getJurisdiction())
                {

                    // new logic for payment plan
                    // first get the halfpayment values for the year
                    string propval = ConfigManager.getProperty("halfpayment", DateTime.Today.Year.ToString());
                    // When no value is set for the current year, the value from the latest
                    // configured year not after the current year is used; for example, keys 2019,
                    // 2021 and 2025 in 2023 select 2021.
                    if (propval.Trim().Equals(""))
                    {
                        Dictionary<string, string> dict = ConfigManager.getDictionary("halfpayment");
                        if (dict.Count > 0)
                        {
                            int maxkey = 0;
                            foreach (var pair in dict)
                            {
                                int keyyear = Convert.ToInt16(pair.Key);
                                if (keyyear <= DateTime.Now.Year && keyyear > maxkey)
                                {
                                    maxkey = keyyear;
                                }
                            }
                            propval = dict[maxkey.ToString()];
                        }
                    }
                    // The value is read as month, then day, so a value such as 6,30 sets a cutoff
                    // of June 30.
                    string[] dateSplit = propval.Split(',');
                    int day = Convert.ToInt32(dateSplit[1]);
                    int month = Convert.ToInt32(dateSplit[0]);

                    // A half-payment vehicle (payment type H) deleted on or before the cutoff in
                    // its deletion year is credited only up to month 6; for example, a delete
                    // month of 2 gives 4. The cutoff test uses the deletion date, while the month
                    // comes from deleteDate.
                    if (query.getSupplementType().Equals("DEV")
                        && vehicle.getPaymentType() != null
                        && vehicle.getPaymentType().Equals("H")
                        && vehicle.getDeletionDate().CompareTo(new DateTime(vehicle.getDeletionDate().Year, month, day)) <= 0)
                    {
                        monthsDeleted = 6 - deleteDate.Month;
                    }
                }

            }
            else if (query.getSupplementType().Equals("AXV"))
            {
                //CMIA-7859 Apply the millage and taxes for AXV from zero to MPR of the deleted record
                if (vehicle.getSecondHalfFlag().Equals("Y"))
                {
                    // A second-half vehicle is credited for six months, and any other vehicle for
                    // its own month count.
                    monthsDeleted = 6;
                }
                else
                {
                    monthsDeleted = vehicle.getMonths();
                }
            }
            else
            {
                // All other supplement types credit the vehicle's full month count.
                monthsDeleted = vehicle.getMonths();
            }

            // Zallerel specific fee computation

            // Max gross weight and years in service
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());
            // set the max weight before caps
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,
                    maximumGrossWeight.ToString());

            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + logKey);

            int actualMaximumGrossWeight = maximumGrossWeight;
            if (maximumGrossWeight > MAX_GROSS_WEIGHT)
            {
                maximumGrossWeight = MAX_GROSS_WEIGHT;
            }

            // Unlike new fees, years in service here are measured to the vehicle's fee computation
            // date.
            int yearsInService = getYearsInService(vehicle.getModelYear(),
                vehicle.getFeeComputationDateAsDate());
            response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());

            logger.Debug("YearsInService = " + yearsInService.ToString() + logKey);
            int maxGrossWeightOrYearsInService = getMaxGrossWeightOrYearsInService(maximumGrossWeight, yearsInService);
            logger.Debug("GrossWeighOrYearsinSrvc = " + maxGrossWeightOrYearsInService.ToString() + logKey);
            // end Zallerel specific fee computation

            // Base Fee

            double feeRate = 0;

            // With zero or negative months, no rates are looked up and feeRate and
            // overweightDollar stay zero, so the credit is computed from zero and no rate keys are
            // recorded.
            if (monthsDeleted > 0)
            {
                response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY,
                    jurisdiction.getJurisdiction() + getFeeType(maximumGrossWeight) +
                                VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                                + vehicle.getFeeComputationDate() + maxGrossWeightOrYearsInService.ToString() + MONTHS_OF_YEAR.ToString() + true.ToString());

                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(maximumGrossWeight),
                    VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeightOrYearsInService,
                    MONTHS_OF_YEAR, true);
                response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate + "");
                logger.Debug("Credit Fee Rate = " + feeRate.ToString() + logKey);

                // The overweight lookup and factor mirror getNewFees, but are written under the
                // OLD_VEHICLE keys.
                if (actualMaximumGrossWeight > MAX_GROSS_WEIGHT)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(actualMaximumGrossWeight) + VehicleTypes.TT + 0.ToString()
                                    + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() +
                                    actualMaximumGrossWeight.ToString() + MONTHS_OF_YEAR.ToString() + true.ToString());

                    double overWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(actualMaximumGrossWeight), VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), actualMaximumGrossWeight, MONTHS_OF_YEAR, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_RATE,
                            overWeightFeeRate + "");
                    logger.Debug("OverWeightFeeRate = " + overWeightFeeRate.ToString() + logKey);

                    // 85,000 pounds gives (85,000 - 80,000) / 2000.0 = 2.5 before rounding.
                    double overWeightFactor = (actualMaximumGrossWeight - MAX_GROSS_WEIGHT) / 2000.0;
                    overWeightFactor = roundWeightFactor(overWeightFactor);

                    response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR,
                            overWeightFactor + "");
                    logger.Debug("overWeightFactor = " + overWeightFactor.ToString() + logKey);

                    overweightDollar = overWeightFeeRate * overWeightFactor;
                    response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE,
                            overweightDollar + "");
                    logger.Debug("OverWeightFee = " + overweightDollar.ToString() + logKey);
                }
            }

            // Base and overweight amounts are added before prorating by the months deleted; for
            // example, 9 months gives 0.75 of the year.
            double dollarPreRounding = feeRate + overweightDollar;

            // Round the percentage of year to 3 decimal places
            double percentageYearRND = roundFee((double)monthsDeleted / (double)MONTHS_OF_YEAR);

            // Round the preliminary fee to zero decimal places
            double dollarPostRounding = roundFinalFee(dollarPreRounding * percentageYearRND);

            // Get the percent travel and round to 3 decimal places
            double TaskPercentTravelOld = jurisdiction.getPercentTravelOld();
            // The raw percent is recorded before rounding, matching how the new-fee side records
            // it.
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, TaskPercentTravelOld + "");
            TaskPercentTravelOld = roundPercentageTravel(TaskPercentTravelOld);

            if (monthsDeleted == 0)
            {
                // Zero months is recorded explicitly as an integer, so the hand calculation shows
                // that no months were credited.
                response.set(HandCalcKeys.OLD_VEHICLE_NO_OF_MONTH, 0);
            }

            // Calculate the final fee
            if (vehicle.getSecondHalfFlag().Equals("N") || null == vehicle.getSecondHalfFlag())
            {
                // A full-year credit goes to creditFees; any other flag value puts the result in
                // secondHalfCreditFees.
                creditFees = (dollarPostRounding * TaskPercentTravelOld) / 100;
            }
            else
            {
                secondHalfCreditFees = (dollarPostRounding * TaskPercentTravelOld) / 100;
            }

            // A readable formula using the months deleted in place of the vehicle's months.
            response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,
                    "((" + feeRate + "+" + overweightDollar + ")* Round(" + monthsDeleted + "/" + MONTHS_OF_YEAR + ")) = " + dollarPostRounding + "*("
                            + TaskPercentTravelOld + "/" + 100 + ")");

            if (vehicle.getSecondHalfFlag().Equals("N") || null == vehicle.getSecondHalfFlag())
            {
                // Only the key matching the second-half flag is written, as on the new-fee side.
                response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,
                        creditFees + "");
            }
            else
            {
                response.set(HandCalcKeys.OLD_SECOND_HALF_FEE_BEFORE_ROUND,
                        secondHalfCreditFees + "");
            }

            logger.Debug("creditFees = " + creditFees.ToString() + logKey);
            logger.Debug("VehicleFeeResponse = " + response + logKey);
            logger.Debug("EXIT" + logKey);

        }

        /// <summary>
        /// Returns the schedule lookup value: 26,000 pounds with 4 years gives 26,000, while 5,500
        /// pounds with 4 years gives 4.
        /// </summary>
        public int getMaxGrossWeightOrYearsInService(int maxGrossWeight, int yearsInService)
        {
            return maxGrossWeight > MIN_GROSS_WEIGHT ? maxGrossWeight : yearsInService;
        }
    }
}
