/*
 * Computes the Mississippi new-registration fee and the credit for the registration being
 * replaced. Each intermediate value and lookup key is recorded in the VehicleFeeResponse so the
 * calculation can be shown by hand. Both methods follow the same path: derive a maximum gross
 * weight, then prorate a weight fee (CF) by the rounded percentage of travel. A prorated age fee
 * (TF) is added only when that weight is 16000 or more, and the sum is stored before rounding. The
 * credit side first adjusts the month count and computes nothing when no months remain.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ms
{
    /// <summary>
    /// Overrides new-fee and credit-fee calculation from the parent; both methods return nothing
    /// and only write entries into the response they are given.
    /// </summary>
    public class MississippiFeeCalculator10012019 : MississippiFeeCalculator12012017
    {

        private static readonly ILog logger = LogFactory.GetLogger(typeof(MississippiFeeCalculator10012019));

        /// <summary>
        /// Fills the NEW_* entries of response, using getPercentTravelNew for the travel share,
        /// getyrs with the "new" selector for years in service, and vehicle.getMonths() unchanged
        /// for both lookups.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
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
            int maximumRegisteredWeight = 0;

            // starts ms specific Code
            if(VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // Buses get a computed weight rather than a weight-group lookup: 150 per seat plus
                // unladen weight, e.g. 40 seats and 12000 unladen give 40*150+12000 = 18000, which
                // reaches the 16000 age-fee threshold below.
                maximumRegisteredWeight = vehicle.getSeats() * 150 + vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugStr);
            }
            else
            {
                // Other vehicle types take the weight registered for their weight group number in
                // this jurisdiction.
                maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugStr);
            }

            // The unrounded percentage is stored for display; only the value returned by
            // roundPercentageTravel is used in the fee arithmetic below.
            double percentageTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
            percentageTravel = roundPercentageTravel(percentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());

            // getyrs is called again for the log line and for the age-fee key and lookup, so all
            // of them rely on it returning the same value each time.
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "new").ToString() ?? "");
            logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "new").ToString());

            double feeRate = 0;
            double feeRateAge = 0;
            // The key entry concatenates the same arguments passed to getFeeRate on the next line,
            // so the response shows the lookup inputs; if the lookup arguments change, change this
            // string with them. The weight fee uses the fleet-derived carrier type and 0 for years
            // in service.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + getVehicleType(vehicle) + 0.ToString() + getCareerType(fleet, vehicle) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
            feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
            // The expression string is stored before the division so it shows the full-rate fee;
            // the next line prorates it by the travel share, e.g. a rate of 1000 at 50 percent
            // gives 1000*50/100 = 500.
            response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, " " + feeRate.ToString() + "*" + percentageTravel.ToString() + "/" + 100.ToString());
            feeRate = (feeRate * percentageTravel) / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
            logger.Debug("feeRate = " + feeRate.ToString() +debugStr);
      
            // if weight is 16000 or more we need to apply AGE FEE rule
            if(maximumRegisteredWeight >= 16000)
            {
                // The age-fee lookup differs from the weight fee by using CarrierTypes.ALL instead
                // of the fleet's carrier type and the years in service instead of 0. Below 16000
                // the whole block is skipped and feeRateAge stays 0.
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + getyrs(vehicle, fleet, "new").ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + true.ToString());
                feeRateAge = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_COMPUTE, " " + feeRateAge.ToString() + "*" + percentageTravel.ToString() + "/" + 100.ToString());
                feeRateAge = (feeRateAge * percentageTravel) / 100;
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, feeRateAge.ToString() ?? "");
                logger.Debug("feeRateAge = " + feeRateAge.ToString() + debugStr);
            }
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, " " + feeRate.ToString() + "+" + feeRateAge.ToString());
            // The sum is stored as the before-round figure; without an age fee it equals the
            // prorated weight fee alone.
            double newFees = feeRate + feeRateAge;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees.ToString() + debugStr);
    

            // logs ---------------------------------------------------------------------
            logger.Debug("VehicleFeeResponse = " + response + debugStr);
            logger.Debug("EXIT" + debugStr);

         }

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
            // months is the month count the credit is computed for; it replaces
            // vehicle.getMonths() in both lookups and both key strings below.
            int months = 0;
            // checks if we need to subtract a month
            bool needSubMonth = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

            // One month is removed for an add-with-transfer supplement (exact Equals match) or for
            // a combined supplement on a plate transfer, e.g. 12 months becomes 11.
            if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) || needSubMonth)
            {
                months = vehicle.getMonths() - 1;
            }
            else
            {
                months = vehicle.getMonths();
            }

            // With no months left, e.g. a 1-month registration reduced to 0, nothing is looked up,
            // no OLD_* entries are written and the credit recorded below stays 0.00.
            if (months > 0)
            {
                // starts ms specific Code
                int maximumRegisteredWeight = 0;
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    // Same bus weight formula as the new-fee side, but stored under the OLD_*
                    // keys.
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

                // The credit uses the old travel percentage and the "old" years-in-service
                // selector; otherwise it mirrors the new-fee steps.
                double percentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
                percentageTravel = roundPercentageTravel(percentageTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());

                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "old").ToString() ?? "");
                logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "old").ToString());

                double feeRate = 0;
                double feeRateAge =  0;

                // Built from the same arguments as the getFeeRate call below, including the
                // adjusted months.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + getVehicleType(vehicle) + 0.ToString() + getCareerType(fleet, vehicle) + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + months.ToString() + true.ToString());
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, " " + feeRate.ToString() + "*" + percentageTravel.ToString() + "/" + 100.ToString());
                feeRate = (feeRate * percentageTravel) / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
                logger.Debug("feeRate = " + feeRate.ToString() + debugStr);


                // if weight is 16000 or more we need to apply AGE FEE rule
                 if (maximumRegisteredWeight >= 16000)
                 {
                     // Age fee for 16000 or more, prorated the same way as the weight fee.
                     response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + getyrs(vehicle, fleet, "old").ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + months.ToString() + true.ToString());
                     feeRateAge = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                     response.set(HandCalcKeys.OLD_VEHICLE_AGE_COMPUTE, " " + feeRateAge.ToString() + "*" + percentageTravel.ToString() + "/" + 100.ToString());
                     feeRateAge = (feeRateAge * percentageTravel) / 100;
                     response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, feeRateAge.ToString() ?? "");
                     logger.Debug("feeRateAge = " + feeRateAge.ToString() + debugStr);
                 }
                 else{
                     // Below 16000 the age-fee entry is written as 0, so the credit breakdown has
                     // an age-fee value even though the lookup was skipped.
                     response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, 0.ToString() ?? "");
                 }
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, " " + feeRate.ToString() + "+" + feeRateAge.ToString());
                oldFees = feeRate + feeRateAge;
            }
            // Written whether or not months was positive, so the credit entry is present even when
            // it is 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
            logger.Debug("oldFees = " + oldFees.ToString() + debugStr);


            // logs ---------------------------------------------------------------------
            logger.Debug("VehicleFeeResponse = " + response + debugStr);
            logger.Debug("EXIT" + debugStr);
        }
    }
}
