/*
 * Mississippi fees under the rules in the header: getNewFees and getCreditFees look up the CF
 * weight fee, prorate it at once by the rounded mileage percentage, then look up and prorate the
 * TF age fee only for weights of 16,000 or more, and add the two prorated parts. Both methods call
 * the getyrs declared here, so its 11-year bracket drives the TF lookups. The credit path also
 * computes BS weight from seats and lowers months by one for certain transfer kinds before its
 * lookups. Each step's value, compute string and lookup key goes into the response for hand
 * calculation.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;
using System.Linq;

namespace com.welvidex.feecalc.juris.ms
{
    /**
	 * <pre>
	 * Mississippi Fee Calculation
	 * 
		FOR REGISTRATIONS WITH EFFECTIVE DATE 02/15/2022 OR LATER: 
		
		1)	The weight fee and the age fee are each prorated by the mileage percentage.
		2)	If the maximum registered weight is below 16,000 lbs, 
			then only the weight fee is charged (Fee+0).
		3)	A vehicle 11 or more years in service uses the age bracket 99.
			
	 *  </pre>
	 */
    public class MississippiFeeCalculator02152022 : MississippiFeeCalculator10012019

    {
        /// <summary>
        /// Separate logger so log lines from these overrides carry this class name.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(MississippiFeeCalculator02152022));

        /**
		 * getyrs::Years in service of the vehicle, 99 from 11 years on.
		 * 
		 * @param vehicle of type VehicleBase
		 * @param fleet of type FleetBase
		 * @param type of type String
		 * @return result of type int
		 */
        public virtual Int32 getyrs(VehicleBase vehicle, FleetBase fleet, String type)
        {

            Int32 yrs = 0;
            // Unqualified getyrs calls in this class's methods resolve to this declaration; type
            // "new" measures up to the fleet effective date, any other value up to the fee
            // computation date.
            if (type.Equals("new")) {
                yrs = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
            } else {
                yrs = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
            }
            // Example: 10 years returns 10 and 11 returns 99, whereas the base version gives 99
            // from 8 years on.
            if (yrs >= 11) {

                return 99;
            }

            return yrs;
        }

        /// <summary>
        /// Stores the new-registration fee before rounding as NEW_FEE_BEFORE_ROUND, recording a
        /// separate compute string for the weight part and for the age part.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
                WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("Query = " + (query == null ? null : query.ToString()) + debugInfo);
            logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()) + debugInfo);
            logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString())
                    + debugInfo);
            logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()) + debugInfo);
            logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()) + debugInfo);


            int maximumRegisteredWeight = 0;

            // Same weight rule as the base: BS from seats times 150 plus unladen weight, other
            // types from the weight group table.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                maximumRegisteredWeight = vehicle.getSeats() * 150 + vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugInfo);
            } else {
                maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugInfo);
            }
            double percentTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "new").ToString());
            logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "new").ToString());
            double feeRate = 0;
            double feeRateAge = 0;

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, 
                        jurisdiction.getJurisdiction() + FeeTypes.CF + 
                        getVehicleType(vehicle) + "0" +
                        getCareerType(fleet, vehicle) + 
                        CommadityClasses.A + "0" + 
                        vehicle.getFeeComputationDate() +
                        maximumRegisteredWeight + 
                        vehicle.getMonths() + 
                        true);
            // The CF rate is prorated straight after lookup, so NEW_VEHICLE_WEIGHT_FEE holds the
            // prorated amount rather than the table rate, e.g. rate 400 at 30 percent stores 120.
            feeRate = getFeeRate(jurisdiction.getJurisdiction(), 
                            FeeTypes.CF, 
                            getVehicleType(vehicle), 
                            0,
                        getCareerType(fleet, vehicle), 
                        CommadityClasses.A, 
                        0, 
                        vehicle.getFeeComputationDate(),
                            maximumRegisteredWeight, 
                            vehicle.getMonths(), 
                            true);
            response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, " " + feeRate + "*" + percentTravel + "/" + 100);
            feeRate = feeRate * percentTravel / 100;
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString());
            logger.Debug("feeRate = " + feeRate.ToString() + debugInfo);


            // Below 16,000 no TF lookup runs, no age entries are written and feeRateAge stays 0,
            // so 20 seats and 10,000 unladen (13,000) pay the weight fee only; exactly 16,000
            // includes the age fee.
            if (maximumRegisteredWeight >= 16000) {
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) + "0" + CarrierTypes.ALL +
                        CommadityClasses.A + getyrs(vehicle, fleet, "new").ToString() + vehicle.getFeeComputationDate() +
                        maximumRegisteredWeight + vehicle.getMonths() + true);
                feeRateAge = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0, CarrierTypes.ALL,
                        CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_COMPUTE, " " + feeRateAge + "*" + percentTravel + "/" + 100);
                feeRateAge = feeRateAge * percentTravel / 100;
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, feeRateAge.ToString());
                logger.Debug("feeRateAge = " + feeRateAge.ToString() + debugInfo);
            }


            response.set(HandCalcKeys.NEW_FEE_COMPUTE, " " + feeRate + "+" + feeRateAge);

            // Both parts are already prorated, so the total is a plain sum, e.g. 120 + 45 = 165.
            double newFees = feeRate + feeRateAge;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
            logger.Debug("newFees = " + newFees.ToString() + debugInfo);


            logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString())
                    + debugInfo);
            logger.Debug("EXIT" + debugInfo);
        }

        /// <summary>
        /// Credit for the existing registration, built like getNewFees but from the old percent
        /// travel, the fee computation date and an adjusted month count; a count of zero or less
        /// leaves the credit at 0.
        /// </summary>
        public override void getCreditFees(Query query,
                                     FleetBase fleet,
                                     Jurisdiction jurisdiction,
                                     WeightGroupBase weightGroup,
                                     VehicleBase vehicle,
                                     VehicleFeeResponse response)
        {
            String debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("Query = " + (query == null ? null : query.ToString()) + debugInfo);
            logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()) + debugInfo);
            logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString())
                    + debugInfo);
            logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()) + debugInfo);
            logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()) + debugInfo);


            double oldFees = 0;
            int months = 0;
            // Adds with transfer and combined plate transfers are calculated as Months - 1.
            bool combinedPlateTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new String[] { SupplementServiceTypes.COMBINED })
                    && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), new String[] { ServiceTypes.PLATE_TRANSFER });

            // Example: 1 month with ADD_WITH_TRANSFER becomes 0, so no credit is computed; other
            // supplement types use the months as they stand.
            if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) | combinedPlateTransfer) {
                months = vehicle.getMonths() - 1;
            } else {
                months = vehicle.getMonths();
            }
            if (months > 0) {
                //PreProcess:	Changing logic for Bus Issue #2707: Factor in Unladen Weight for Buses in addition to seats.
                int maximumRegisteredWeight = 0;
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) {
                    maximumRegisteredWeight = vehicle.getSeats() * 150 + vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugInfo);
                } else {
                    maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugInfo);
                }
                double percentTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
                percentTravel = roundPercentageTravel(percentTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "old").ToString());
                logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "old").ToString());
                double feeRate = 0;
                double feeRateAge = 0;


                // The key and the lookup both use the adjusted months, not vehicle.getMonths().
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + getVehicleType(vehicle) + "0" +
                        getCareerType(fleet, vehicle) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() +
                        maximumRegisteredWeight + months + true);
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, getVehicleType(vehicle), 0, getCareerType(fleet, vehicle),
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        maximumRegisteredWeight, months, true);
                response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, " " + feeRate + "*" + percentTravel + "/" + 100);
                feeRate = feeRate * percentTravel / 100;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString());
                logger.Debug("feeRate = " + feeRate.ToString() + debugInfo);
                // Same 16,000 threshold as the new fee.
                if (maximumRegisteredWeight >= 16000) {
					response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + getVehicleType(vehicle) +
							"0" + CarrierTypes.ALL + CommadityClasses.A + getyrs(vehicle, fleet, "old").ToString() + vehicle.getFeeComputationDate() +
							maximumRegisteredWeight + months + true);
                    feeRateAge = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, getVehicleType(vehicle), 0,
                            CarrierTypes.ALL, CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle.getFeeComputationDate(),
                            maximumRegisteredWeight, months, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_AGE_COMPUTE, " " + feeRateAge + "*" + percentTravel + "/" + 100);
                    feeRateAge = feeRateAge * percentTravel / 100;
                    response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, feeRateAge.ToString());
                    logger.Debug("feeRateAge = " + feeRateAge.ToString() + debugInfo);
                } else {
                    // Under the threshold the age fee entry is written explicitly as 0 and
                    // feeRateAge stays 0, so the credit is the prorated weight fee alone.
                    response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, (0).ToString());
                }

                
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, " " + feeRate + "+" + feeRateAge);
                oldFees = feeRate + feeRateAge;
            }
            // Written on every call, including the zero-month case where the credit is 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
            logger.Debug("oldFees = " + oldFees.ToString() + debugInfo);
            logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString()) + debugInfo);
            logger.Debug("EXIT" + debugInfo);
        }

    }
}
