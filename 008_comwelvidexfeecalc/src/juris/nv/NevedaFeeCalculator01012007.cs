/*
 * Computes a vehicle's new fee and its credit fee by looking up a weight fee and an age tax rate,
 * turning a vehicle price into a prorated age fee with a floor of 6, and scaling the weight fee
 * plus age fee by a percent of travel. getNewFees and getCreditFees run the same steps in the same
 * order and differ only in which response keys they write and whether they read the new or old
 * percent travel. Every intermediate value, lookup key and formula string is written into the
 * response, so it carries a step-by-step hand calculation. The lookup and rounding helpers are
 * inherited from NevedaFeeCalculator01012005 or its ancestors.
 */
using System;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.busobj;


namespace com.welvidex.feecalc.juris.nv
{
    public class NevedaFeeCalculator01012007 : NevedaFeeCalculator01012005
    {
        #region LOGGER ******************************************************************
        /// <summary>
        /// One static logger shared by every instance; it writes only debug tracing and does not
        /// affect any result.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NevedaFeeCalculator01012007));

        #endregion
        #region Methods *****************************************************************

        /// <summary>
        /// Fills the NEW_ response keys and leaves the new fee, unrounded, under
        /// NEW_FEE_BEFORE_ROUND; nothing is returned. The query and fleet arguments are only logged
        /// here.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The key is appended to each entry log line so lines for different vehicles and
            // jurisdictions can be told apart.
            String vehicleDebugKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + vehicleDebugKey);
            logger.Debug("FleetBase = " + fleet + vehicleDebugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + vehicleDebugKey);
            logger.Debug("WeightGroup = " + weightGroup + vehicleDebugKey);
            logger.Debug("VehicleBase = " + vehicle + vehicleDebugKey);


            //##BEGIN_GETTING_WEIGHT
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                Convert.ToString(jurisdiction.getJurisdiction()));

            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,
                Convert.ToString(weight));
            logger.Debug("MaximumGrossWeight = " + Convert.ToString(weight));
            //##END_GETTING_WEIGHT



            //##BEGIN_GETTING_YEARSINSERVICE
            int yearsInService = getYearsInService(vehicle,
                vehicle.getFeeComputationDateAsDate());

            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE,
                Convert.ToString(yearsInService));
            logger.Debug("YearsInService :: "+ Convert.ToString(yearsInService));
            //##END_GETTING_YEARSINSERVICE

            // Get Weight Fee ##BEGIN_GETTING_WEIGHT_FEE

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, 
                (jurisdiction.getJurisdiction() + FeeTypes.RF +
                VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + false));
            // The weight fee lookup passes the gross weight and the vehicle's months, and the key
            // string just above lists the same arguments in the same order; change both together
            // or the recorded key will no longer match the lookup.
            double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF,
                VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(),
                weight, vehicle.getMonths(), false);

            // The raw looked-up fee is recorded before roundFee, so the response shows the
            // unrounded figure while the rounded one is used in the final sum.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE,
                ""+weightFee);
            
            weightFee = roundFee(weightFee);
            logger.Debug("weightFee = " + weightFee);
            //##END_GETTING_WEIGHT_FEE

            //##BEGIN_GETTING_AGE_FEE

            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                (jurisdiction.getJurisdiction() + FeeTypes.TR +
                    getAgeFeeVehicleType(weight) + 0 + CarrierTypes.ALL+ CommadityClasses.A + 0 + 
                    vehicle.getFeeComputationDate() + yearsInService +
                    12 + false));
            // The tax rate lookup uses years in service where the weight lookup used weight, a
            // fixed 12 where it used months, and a vehicle type chosen from the weight by
            // getAgeFeeVehicleType.
            double taxRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR,
                getAgeFeeVehicleType(weight), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(), 
                yearsInService, 12, false);

            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE,
                "" + taxRate);

            logger.Debug("taxRate = " + taxRate);

           
            double vehiclePrice = 0;
            double ageFee;
            double percentTravel;
            double fee;
            // Below 26001 the purchase price is used; a weight of exactly 26001 or more switches
            // to the factory price branch.
            if (weight < 26001) 
            {
                vehiclePrice = vehicle.getPurchasePrice();
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE,
                    "" + vehiclePrice);
            } 
            else 
            {
                vehiclePrice = vehicle.getFactoryPrice();
                FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                double facPriceCO = feeDriver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
                double facPriceNV = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
                // The factory price is replaced by the facPriceNV value only when it exactly
                // equals the facPriceCO value for the same vehicle type, model year and axles; any
                // other factory price is kept as it is.
                if (vehiclePrice == facPriceCO) 
                {
                    vehiclePrice = facPriceNV;
                }
                response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE,
                    "" + vehiclePrice);
            }

            logger.Debug("vehiclePrice = " + vehiclePrice);

            // The tax rate applies per 1000 of price; for example a price of 20000 at a rate of 40
            // gives 20000 * 40 / 1000 = 800.
            ageFee = (vehiclePrice * taxRate) / 1000;

            ageFee = roundToNearestDollar(ageFee);

            response.set(HandCalcKeys.NEW_VEHICLE_PRORATION_FACTOR, 
                ""+getProrationFactor(vehicle.getMonths()));

            // The age fee is rounded to a whole dollar both before and after proration, so for
            // example 800 with a factor of 0.5 becomes 400, and 801 becomes 400.5 and is then
            // rounded again.
            ageFee *= getProrationFactor(vehicle.getMonths());

            ageFee = roundToNearestDollar(ageFee);

            // The formula string records the rate as taxRate / 1000, matching the division above,
            // but shows neither rounding step.
            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, 
                "(" + vehiclePrice + "*" + (taxRate / 1000) + ")*" + 
                    getProrationFactor(vehicle.getMonths()));

            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, 
                ""+ageFee);

            logger.Debug("ageFee = " + ageFee);

            // The floor of 6 is applied after proration, so a short-term vehicle still pays at
            // least 6; NEW_VEHICLE_AGE_FEE keeps the value before the floor and
            // NEW_VEHICLE_AGE_FEE_FINAL the value after.
            if (ageFee < 6) 
            {
                ageFee = 6;
            }

            response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FINAL, 
                ""+ageFee);
          

            // Percent travel is a whole percentage, not a fraction, which is why the fee below
            // divides by 100.
            percentTravel = jurisdiction.getPercentTravelNew();

            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, 
                "" + percentTravel);

            logger.Debug("After rounding Mileage Percentage = " + percentTravel);


            // For example a weight fee of 100 and an age fee of 400 at 30 percent travel give (100
            // + 400) * 30 / 100 = 150.
            fee = (weightFee + ageFee) * percentTravel /100;

            logger.Debug("New Fees = (" + weightFee + "+" + ageFee + ")*" + percentTravel
                        + "/100 =" + fee);

            // The recorded formula shows percentTravel / 100 as one fraction, such as 0.3, while
            // the computation multiplies first and divides last; the two give the same result.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE,
                ("("+weightFee + "+" + ageFee + ")*" + 
                    (percentTravel/100d)));

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND,
                "" + fee);

            logger.Debug("newFees = " + fee);

            // ##END_GETTING_PRORATED_AGE_FEE

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Same calculation as getNewFees, writing OLD_ keys and leaving the credit fee, unrounded,
        /// under CREDIT_FEE_BEFORE_ROUND; the only input difference is the old percent travel.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String vehicleDebugKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + vehicleDebugKey);
            logger.Debug("FleetBase = " + fleet + vehicleDebugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + vehicleDebugKey);
            logger.Debug("WeightGroup = " + weightGroup + vehicleDebugKey);
            logger.Debug("VehicleBase = " + vehicle + vehicleDebugKey);


            //##BEGIN_GETTING_WEIGHT
            int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                Convert.ToString(jurisdiction.getJurisdiction()));

            // Weight, years in service and both rate lookups use the same arguments as in
            // getNewFees, so for the same vehicle and date the new and credit figures differ only
            // through percent travel.
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,
                Convert.ToString(weight));
            logger.Debug("MaximumGrossWeight = " + Convert.ToString(weight));
            //##END_GETTING_WEIGHT



            //##BEGIN_GETTING_YEARSINSERVICE
            int yearsInService = getYearsInService(vehicle,
                vehicle.getFeeComputationDateAsDate());

            response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE,
                Convert.ToString(yearsInService));
            logger.Debug("YearsInService :: " + Convert.ToString(yearsInService));
            //##END_GETTING_YEARSINSERVICE

            // Get Weight Fee ##BEGIN_GETTING_WEIGHT_FEE

            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, 
                (jurisdiction.getJurisdiction() + FeeTypes.RF +
                VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + false));
            double weightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF,
                VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(),
                weight, vehicle.getMonths(), false);

            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE,
                ""+weightFee);
            
            weightFee = roundFee(weightFee);
            logger.Debug("weightFee = " + weightFee);
            //##END_GETTING_WEIGHT_FEE

            //##BEGIN_GETTING_AGE_FEE

            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                (jurisdiction.getJurisdiction() + FeeTypes.TR +
                    getAgeFeeVehicleType(weight) + 0 + CarrierTypes.ALL+ CommadityClasses.A + 0 + 
                    vehicle.getFeeComputationDate() + yearsInService +
                    12 + false));
            double taxRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR,
                getAgeFeeVehicleType(weight), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(), 
                yearsInService, 12, false);

            response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE,
                "" + taxRate);

            logger.Debug("taxRate = " + taxRate);

           
            double vehiclePrice = 0;
            double ageFee;
            double percentTravel;
            double fee;
            // The same 26001 threshold as in getNewFees selects purchase price or factory price.
            if (weight < 26001) 
            {
                vehiclePrice = vehicle.getPurchasePrice();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE,
                    "" + vehiclePrice);
            } 
            else 
            {
                vehiclePrice = vehicle.getFactoryPrice();
                FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                double facPriceCO = feeDriver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
                double facPriceNV = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
                // The same exact-match substitution of the facPriceNV value as in getNewFees
                // applies to the credit price.
                if (vehiclePrice == facPriceCO) 
                {
                    vehiclePrice = facPriceNV;
                }
                response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE,
                    "" + vehiclePrice);
            }

            logger.Debug("vehiclePrice = " + vehiclePrice);

            ageFee = (vehiclePrice * taxRate) / 1000;

            ageFee = roundToNearestDollar(ageFee);

            response.set(HandCalcKeys.OLD_VEHICLE_PRORATION_FACTOR, 
                ""+getProrationFactor(vehicle.getMonths()));

            ageFee *= getProrationFactor(vehicle.getMonths());

            ageFee = roundToNearestDollar(ageFee);

            response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, 
                "(" + vehiclePrice + "*" + (taxRate / 1000) + ")*" + 
                    getProrationFactor(vehicle.getMonths()));

            response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, 
                ""+ageFee);

            logger.Debug("ageFee = " + ageFee);

            // The credit age fee gets the same floor of 6 after proration.
            if (ageFee < 6) 
            {
                ageFee = 6;
            }

            response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FINAL, 
                ""+ageFee);
          

            // Reading the old percent travel instead of the new one is what makes this a credit
            // figure rather than a second new fee.
            percentTravel = jurisdiction.getPercentTravelOld();

            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, 
                "" + percentTravel);

            logger.Debug("After rounding Mileage Percentage = " + percentTravel);


            // With the same inputs as the new-fee example but 20 percent old travel, (100 + 400) *
            // 20 / 100 = 100.
            fee = (weightFee + ageFee) * percentTravel /100;

            logger.Debug("New Fees = (" + weightFee + "+" + ageFee + ")*" + percentTravel
                        + "/100 =" + fee);

            response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,
                ("("+weightFee + "+" + ageFee + ")*" + 
                    (percentTravel/100d)));

            // Only the unrounded credit fee is stored here; like the new fee, it is not returned.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND,
                "" + fee);

            logger.Debug("oldFees = " + fee);

            // ##END_GETTING_PRORATED_AGE_FEE

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        #endregion
    }
}
