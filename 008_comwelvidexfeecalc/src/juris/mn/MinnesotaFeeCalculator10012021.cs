/*
 * Computes Minnesota new-registration fees and the credit for the old registration for one
 * vehicle. Both methods follow the same path: round the travel percent, read the registered weight
 * and pick a count band from axles or seats. For non-BS vehicles heavier than the table's base
 * weight, they price the base weight from the table and add a per-ton rate for the excess;
 * otherwise they take one table rate for the full weight. The rate is then scaled by travel
 * percent, and each step is recorded in the response. The credit path shortens the remaining
 * months for add-with-transfer and combined plate-transfer requests, the same cases in which
 * getNewFees sets CALC_CREDIT_FEE_FOR_OLD_EFF.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.mn
{


    using Query = com.welvidex.feecalc.busobj.Query;

	public class MinnesotaFeeCalculator10012021 : MinnesotaFeeCalculator01012000
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(MinnesotaFeeCalculator10012021));

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			double feeRate = 0;
			double feeRate_weight = 0;
			double feeRate_WPT = 0;
			// Travel percent is read and rounded first; the raw value goes into the response, and
			// only the rounded value is used in the multiplication at the end.
			double percentTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
			percentTravel = roundPercentageTravel(percentTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentTravel);
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
			// Years in service uses the "new" selector here and in both rate lookups below,
			// whereas getCreditFees uses "old".
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "new") + "");
			logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "new"));
			// Count band: 5 by default and 6 when combined axles are 6 or more. BS vehicles ignore
			// axles and get 25, or 26 with 26 or more seats. For example, a 7-axle truck gets 6
			// and a 30-seat BS gets 26.
			int Count = 5;
			if(vehicle.getCombinedAxels() >= 6)
            {
				Count = 6;
            }
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				Count = 25;
				if (vehicle.getSeats() >= 26)
				{
					Count = 26;
				}
			}
			// Base weight stays 0 for BS vehicles; for others it is the table's top weight for the
			// CF/AA band at this count, carrier type, class A and age, and per-ton pricing starts
			// above it.
			int baseWeight = 0;
			if (!StringUtils.equalsIgnoreCase(VehicleTypes.BS, vehicle.getVehicleType()))
			{
				baseWeight = getMaxVehWeightByVehType(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, Count, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle.getFeeComputationDate());
			}
			// Only non-BS vehicles heavier than the base weight take the split pricing; the BS
			// check is repeated because a baseWeight of 0 would otherwise let every BS vehicle in.
			if (maximumRegisteredWeight > baseWeight && !StringUtils.equalsIgnoreCase(VehicleTypes.BS, vehicle.getVehicleType()))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + Count + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, "new") + vehicle.getFeeComputationDate() + baseWeight + vehicle.getMonths() + (true));
				feeRate_weight = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, Count, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle.getFeeComputationDate(), baseWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate_weight + "");
				response.set(HandCalcKeys.NEW_WEIGHT_PER_TON_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.A2 + VehicleTypes.AA + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + baseWeight + vehicle.getMonths() + (true));
				feeRate_WPT = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.A2, VehicleTypes.AA, 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), baseWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_WEIGHT_PER_TON_FORMULA, feeRate_weight + " + (" + feeRate_WPT + " * roundFee((" + maximumRegisteredWeight + " - " + baseWeight + " ) / 2000))");
				// Weight over base is divided by 2000 and rounded to a whole unit by roundLogic.
				// Example: max 90000 and base 80000 give 5; with a base rate of 1000 and a per-ton
				// rate of 20, the fee is 1000 + 20 * 5 = 1100. An excess of 11000 gives 5.5, which
				// rounds up to 6.
				feeRate = feeRate_weight + feeRate_WPT * roundLogic((maximumRegisteredWeight - baseWeight) / 2000d);
				// Overwrites the NEW_VEHICLE_WEIGHT_FEE set above with the combined total, so the
				// response ends with the total while the formula entry keeps the parts.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
				logger.Debug("feeRate = " + feeRate + debugKey);
			}
			else
			{
				// BS vehicles, and non-BS vehicles at or below the base weight, are priced by one
				// lookup at the full registered weight using the fleet-aware fee type and vehicle
				// type selectors.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet) + getVehicleType(vehicle, fleet) + Count + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, "new") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + (true));
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet), getVehicleType(vehicle, fleet), Count, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
				logger.Debug("feeRate = " + feeRate + debugKey);
			}
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 + ")");
			// Example: a 1100 rate at 40 percent travel gives 440; the final amount is not rounded
			// here.
			double newFees = (feeRate * percentTravel / 100);
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
			logger.Debug("newFees = " + newFees + debugKey);
			// Requests a credit for the old registration when the request is an add-with-transfer,
			// or a combined supplement whose business service is plate transfer; this method only
			// ever sets the flag to YES and never clears it.
			if (StringUtils.equalsIgnoreCase(SupplementServiceTypes.ADD_WITH_TRANSFER, query.getSupplementType()) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER)))
			{
				response.set(HandCalcKeys.CALC_CREDIT_FEE_FOR_OLD_EFF, "YES");
			}
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			double feeRate = 0;
			double feeRate_weight = 0;
			double feeRate_WPT = 0;
			double oldFees = 0;
			int remainingMonths = vehicle.getMonths();
			// These are the same two cases that getNewFees flags, and in either one a month is
			// taken off the months counted for credit.
			bool calcCreditFeeForOldEff = StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

			if (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.ADD_WITH_TRANSFER) | calcCreditFeeForOldEff)
			{
				// Example: a vehicle with 3 months gets credit for 2, and one with 1 month gets
				// none because the count drops to 0.
				remainingMonths--;
			}

			// With no remaining months, every OLD_ key is skipped and the credit stays 0.
			if (remainingMonths > 0)
			{

				double percentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
				percentTravel = roundPercentageTravel(percentTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentTravel);
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "old") + "");
				logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "old"));
				int Count = 5;
				if (vehicle.getCombinedAxels() >= 6)
				{
					Count = 6;
				}
				if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					Count = 25;
					if (vehicle.getSeats() >= 26)
					{
						Count = 26;
					}
				}
				int baseWeight = 0;
				if (!StringUtils.equalsIgnoreCase(VehicleTypes.BS, vehicle.getVehicleType()))
				{
					baseWeight = getMaxVehWeightByVehType(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, Count, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle.getFeeComputationDate());
				}
				if (maximumRegisteredWeight > baseWeight && !StringUtils.equalsIgnoreCase(VehicleTypes.BS, vehicle.getVehicleType()))
				{
					// The lookups here pass remainingMonths rather than the vehicle's months, so
					// the reduced count drives the rate; the rest mirrors getNewFees, using the
					// old years and the old travel percent.
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + Count + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, "old") + vehicle.getFeeComputationDate() + baseWeight + remainingMonths + (true));
					feeRate_weight = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, Count, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle.getFeeComputationDate(), baseWeight, remainingMonths, true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate_weight + "");
					response.set(HandCalcKeys.OLD_WEIGHT_PER_TON_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.A2 + VehicleTypes.AA + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + baseWeight + remainingMonths + (true));
					feeRate_WPT = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.A2, VehicleTypes.AA, 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), baseWeight, remainingMonths, true);
					response.set(HandCalcKeys.OLD_WEIGHT_PER_TON_FORMULA, feeRate_weight + " + (" + feeRate_WPT + " * roundFee((" + maximumRegisteredWeight + " - " + baseWeight + " ) / 2000))");
					feeRate = feeRate_weight + feeRate_WPT * roundLogic((maximumRegisteredWeight - baseWeight) / 2000d);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
					logger.Debug("feeRate = " + feeRate + debugKey);
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet) + getVehicleType(vehicle, fleet) + Count + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, "old") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + remainingMonths + (true));
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet), getVehicleType(vehicle, fleet), Count, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, remainingMonths, true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
					logger.Debug("feeRate = " + feeRate + debugKey);
				}
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 + ")");
				oldFees = (feeRate * percentTravel / 100);
			}
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
			logger.Debug("oldFees = " + oldFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

        /// <summary>
        /// Rounds to a whole number with halves away from zero, working through decimal: 5.25
        /// becomes 5, 5.5 becomes 6 and -5.5 becomes -6. It is virtual, so subclasses can change
        /// how the excess over base weight is rounded.
        /// </summary>
        public virtual double roundLogic(double r)
        {
            int scale = 0;
            decimal roundedVal = decimal.Round((decimal)r, scale, System.MidpointRounding.AwayFromZero);
            return (double)roundedVal;
        }
    }
}
