/*
 * Computes the Mississippi credit for a registration being replaced, overriding only the credit
 * calculation of its parent. The month count is reduced by one for add-with-transfer or combined
 * plate-transfer supplements, and nothing is computed when no months remain. Otherwise a maximum
 * gross weight is derived, and a weight fee (CF) and an age fee (TF) are looked up and each
 * prorated by the rounded old travel percentage. Their sum is stored in the response together with
 * every intermediate value and lookup key.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ms
{
    /// <summary>
    /// Credit calculation in which the age fee is looked up for every weight, with no 16000
    /// threshold.
    /// </summary>
    public class MississippiFeeCalculator12012017 : MississippiFeeCalculator09012017
    {

        private static readonly ILog logger = LogFactory.GetLogger(typeof(MississippiFeeCalculator12012017));

        // -------------------------------------------------------------------------
        // This method is the credit fee calculator.
        // -------------------------------------------------------------------------
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // builds string for debug logging
            string debugStr = debugKey(vehicle, jurisdiction);
    
            // logs ---------------------------------------------------------------------
            logger.Debug("ENTRY" + debugStr);
            logger.Debug("Query = " + query + debugStr);
            logger.Debug("FleetBase = " + fleet + debugStr);
            logger.Debug("Jurisdiction = " + jurisdiction + debugStr);
            logger.Debug("WeightGroup = " + weightGroup + debugStr);
            logger.Debug("VehicleBase = " + vehicle + debugStr);

            // executes business logic  -------------------------------------------------
            double oldFees = 0.00;
            // months drives both getFeeRate calls and both key strings; it is vehicle.getMonths(),
            // less one when the supplement checks below match, e.g. 12 becomes 11.
            int months = 0;
            // checks if we need to subtract a month
            bool needSubMonth = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

            if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) || needSubMonth)
            {
                months = vehicle.getMonths() - 1;
            }
            else
            {
                months = vehicle.getMonths();
            }

            // When months is 0 or less, for instance a 1-month registration on an
            // add-with-transfer, no lookup runs and the credit stays 0.00.
            if (months > 0)
            {
                // starts ms specific Code
                int maximumRegisteredWeight = 0;
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    // Buses use 150 per seat plus unladen weight, e.g. 30 seats and 9000 unladen
                    // give 30*150+9000 = 13500; other types use the weight group table.
                    maximumRegisteredWeight = vehicle.getSeats() * 150 + vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugStr);
                }
                else
                {
                    maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugStr);
                }

                // The raw old percentage is stored; the rounded one is what prorates both fees.
                double percentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
                percentageTravel = roundPercentageTravel(percentageTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());

                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "old").ToString() ?? "");
                logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "old").ToString());

                double feeRate = 0;
                double feeRateAge =  0;

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + getVehicleType(vehicle) + 0.ToString() + getCareerType(fleet, vehicle) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + months.ToString() + true.ToString());
                // The key entry above concatenates these same arguments, so keep the two in step;
                // the result is then prorated, e.g. 800*75/100 = 600.
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, " " + feeRate.ToString() + "*" + percentageTravel.ToString() + "/" + 100.ToString());
                feeRate = (feeRate * percentageTravel) / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
                logger.Debug("feeRate = " + feeRate.ToString() + debugStr);


                // The age fee is computed for any weight here, so even the 13500 bus above gets a
                // TF lookup, using CarrierTypes.ALL and the years from getyrs with "old".
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + getyrs(vehicle, fleet, "old").ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + months.ToString() + true.ToString());
                feeRateAge = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_COMPUTE, " " + feeRateAge.ToString() + "*" + percentageTravel.ToString() + "/" + 100.ToString());
                feeRateAge = (feeRateAge * percentageTravel) / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, feeRateAge.ToString() ?? "");
                logger.Debug("feeRateAge = " + feeRateAge.ToString() + debugStr);

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, " " + feeRate.ToString() + "+" + feeRateAge.ToString());
                // The credit before rounding is the sum of both prorated fees.
                oldFees = feeRate + feeRateAge;
            }
            // Stored on both paths, so a skipped credit appears as 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
            logger.Debug("oldFees = " + oldFees.ToString() + debugStr);


            // logs ---------------------------------------------------------------------
            logger.Debug("VehicleFeeResponse = " + response + debugStr);
            logger.Debug("EXIT" + debugStr);
        }
    }
}
