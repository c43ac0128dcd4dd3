/*
 * Computes North Dakota registration fees for a vehicle's new registration and the credit for its
 * old one, writing each intermediate value into the response so the result can be redone by hand.
 * Both fee methods follow one path: get the weight for the vehicle's weight group, bucket the
 * vehicle's age with getyrs, class it by weight with getVehicleType, and fetch the age-based rate
 * plus any electric or hybrid rate through getFeeRate. They then scale the sum by the rounded
 * travel percentage and round it with roundtoNearestDollar. The credit side reads the electric and
 * hybrid rates that getNewFees stored in the response, so for amend and weight-change supplements
 * getNewFees has to run first on the same response.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.nd
{
    public class NorthDakotaFeeCalculator03052025 : NorthDakotaFeeCalculator01012025
    {
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NorthDakotaFeeCalculator01012020));

		/**
		 * We don't need to use fee computation date when calculating for
		 * getVehicleType for North Dakota.
		 * 
		 * @param vehicle
		 *            - holds vehicle data elements
		 * @param fleet
		 *            - holds fleet data elements
		 * @param maxRegWt
		 *            - maximum weight used
		 * @return the vehicle type for the maximum weight
		 */
		public string getVehicleType(VehicleBase vehicle, FleetBase fleet, int maxRegWt)
		{
			// The 20000 limit is inclusive: 20000 gives LIGHT_TRUCK and 20001 gives TT. The
			// vehicle and fleet arguments are not read.
			if (maxRegWt <= 20000)
			{
				return VehicleTypes.LIGHT_TRUCK;
			}
			else
			{
				return VehicleTypes.TT;
			}
		}

		/**
		 * North Dakota requires a unique algorithm to determine the yrs for 
		 * computation of fee.
		 * 
		 * @param vehicle
		 *            - holds vehicle data elements
		 * @param fleet
		 *            - holds fleet data elements
		 * @param maxRegWt
		 *            - maximum weight used
		 * @param type
		 *            - new or old
		 * @return the years for the calculation. 
		 */
		public override int getyrs(VehicleBase vehicle, FleetBase fleet, int maxRegWt, string type)
		{
			int yearsInService = 0;
			// The match is exact and case-sensitive, so any value other than "new", including
			// "New", takes the old branch.
			if (type.Equals("new"))
			{
				// A new registration measures age from the purchase date to the fleet's effective
				// date. The old branch measures it to the vehicle's fee computation date instead.
				yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
			}
			else
			{
				yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
			}
			// The value returned is a bucket ceiling used as a rate-table key, not the real age.
			// For example, 18000 lb at 7 years falls in the 6 to 8 band and returns 9, while 26000
			// lb at 7 years returns 12.
			if (maxRegWt <= 20000)
			{
				if (yearsInService < 6)
				{
					return 6;
				}
				else if (yearsInService < 9)
				{
					return 9;
				}
				else if (yearsInService < 12)
				{
					return 12;
				}
				else
				{
					return 19;
				}
			}
			else
			{
				// Heavier vehicles use only three bands, so at 12 or more years the key is 99
				// rather than 19.
				if (yearsInService < 7)
				{
					return 7;
				}
				else if (yearsInService < 12)
				{
					return 12;
				}
				else
				{
					return 99;
				}
			}
		}

		/**
		 * Rounds to the nearest hundredths, then up to the whole dollar
		 * 
		 * @param r - value to be rounded
		 * @return $r$ rounded to nearest dollar
		 */
		public double roundtoNearestDollar(double r)
		{
			decimal roundToDollars = 0m;
			// Values of 0.99 or less, including zero and negatives, return 0 instead of being
			// rounded up to a dollar.
			if (r > 0.99)
			{
				int places = 2;
				// Rounding to cents before the ceiling stops sub-cent noise from adding a dollar.
				// 123.004 becomes 123.00 and then 123, while 123.005 becomes 123.01 and then 124.
				roundToDollars = Math.Round((decimal)r, places, MidpointRounding.AwayFromZero);
				roundToDollars = Math.Ceiling(roundToDollars);
			}
			return (double)roundToDollars;
		}

		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// This flag is set on every call, before any lookup is made.
			response.set(HandCalcKeys.ND_PURCHASE_DATE_CHANGE_CALC_AFFECTED, "Yes");

			String debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			double newFees = 0.0;
			double electricFeeRate = 0.0;
            double hybridFeeRate = 0.0;
            // The unrounded travel percentage is recorded before roundPercentageTravel replaces
            // it, so the response shows both values.
            double percentTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
			percentTravel = roundPercentageTravel(percentTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentTravel);
			// This weight drives the age band, the vehicle type and the rate lookup below.
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

			// getyrs is called again for each use rather than cached. It returns the same value
			// each time, because its inputs do not change within this call.
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, maximumRegisteredWeight, "new") + "");
			logger.Debug("yrs in service - " + getyrs(vehicle, fleet, maximumRegisteredWeight, "new"));
			// The key records the same arguments given to getFeeRate on the next line,
			// concatenated in order, so the lookup can be traced. The bool appears as "True".
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet, maximumRegisteredWeight) + 0 + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, maximumRegisteredWeight, "new") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
			newFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet, maximumRegisteredWeight), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, maximumRegisteredWeight, "new"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, newFees + "");
			logger.Debug("feeRate = " + newFees + debugKey);
			// Electric and hybrid surcharges are looked up with fixed type AA and zero years, so
			// they depend on weight and months but not on age.
			if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
			{
				response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
				electricFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, electricFeeRate + "");

			}

			// The two hybrid fuel types share the HF rate.
			if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
			{
				response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.AA + 0 + getCareerType() + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
				hybridFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.AA, 0, getCareerType(), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_HYBRID_FEE_RATE, hybridFeeRate + "");

			}

			// Rates not looked up stay 0.0, so a vehicle that is neither electric nor hybrid pays
			// only the age-based fee.
			double totalFees = newFees + electricFeeRate + hybridFeeRate;
			logger.Debug("NewFees = " + newFees + "+" + electricFeeRate + "+" + hybridFeeRate + " = " + totalFees);

			// For example, 250.37 at 37.5 percent gives 93.88875, which roundtoNearestDollar turns
			// into 94.
			double totalFeesWithPercentTravel = totalFees * percentTravel / 100;
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "roundtoNearestDollar(" + totalFees + "*" + percentTravel + "/" + 100 + "=" + totalFeesWithPercentTravel + ")");
			double totalFeesWithPercentTravelRoundedToDollars = roundtoNearestDollar(totalFeesWithPercentTravel);
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, totalFeesWithPercentTravelRoundedToDollars + "");
			logger.Debug("newFees = " + totalFeesWithPercentTravelRoundedToDollars + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);

			logger.Debug("EXIT" + debugKey);
			// This is the same transfer condition that getCreditFees tests when deciding whether
			// to drop a month from the credit.
			if (StringUtils.equalsIgnoreCase(SupplementServiceTypes.ADD_WITH_TRANSFER, query.getSupplementType())
				||
					(StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED)
						&& StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER)))
			{
				response.set(HandCalcKeys.CALC_CREDIT_FEE_FOR_OLD_EFF, "Yes");
			}


		}

		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			int monthUsed = 0;
			double oldFees = 0.0;
            double electricFeeRate = 0.0;
            double hybridFeeRate = 0.0;

            // A combined supplement whose business service is plate transfer is handled like an
            // add-with-transfer.
            bool isDeleteLogic = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED)
						&& StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
			if (StringUtils.equalsIgnoreCase(SupplementServiceTypes.ADD_WITH_TRANSFER, query.getSupplementType()) | isDeleteLogic)
			{
				// The expiry is set to the last day of the fleet's expiry month.
				DateTime expiryDt = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth()));
				// This steps back months-1 from expiry to the first month of use. For example, a
				// 12-month vehicle expiring in December 2025 starts in January 2025. AddMonths
				// clamps the day, so stepping back from 31 December to February gives the 28th.
				DateTime dateAgo = expiryDt.AddMonths((vehicle.getMonths() - 1) * -1);

				// Only month and year are compared, not the day. If the first month of use is
				// later than the current month, all months count; otherwise one month is dropped.
				if (dateAgo.Month > DateTime.Now.Month && dateAgo.Year == DateTime.Now.Year ||
					dateAgo.Year > DateTime.Now.Year)
				{
					monthUsed = vehicle.getMonths();
				}
				else
				{
					// We must remove month based on the rule that
					// the renewal timing determine the vehicle has use the
					monthUsed = vehicle.getMonths() - 1;
				}
			}
			else
			{
				// Without a transfer, every registered month is credited.
				monthUsed = vehicle.getMonths();
			}
			// When no months remain, for example a 1-month vehicle whose only month has started,
			// no lookup runs and the credit stays 0.
			if (monthUsed > 0)
			{
				// The old side uses the jurisdiction's old travel percentage and monthUsed in
				// place of the vehicle's full month count.
				double percentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
				percentTravel = roundPercentageTravel(percentTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentTravel);

				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight + "");
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, maximumRegisteredWeight, "old") + "");
				logger.Debug("yrs in service - " + getyrs(vehicle, fleet, maximumRegisteredWeight, "old"));
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet, maximumRegisteredWeight) + 0 + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, maximumRegisteredWeight, "old") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + monthUsed + true);
				oldFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet, maximumRegisteredWeight), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, maximumRegisteredWeight, "old"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, monthUsed, true);
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, oldFees + "");
				logger.Debug("feeRate = " + oldFees + debugKey);

				// Electric or hybrid credit is computed only for these supplement types, and only
				// when getNewFees has stored a positive new rate.
				if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.WEIGHT_CHANGE) ||
					(StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED)
						&& StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
				{
					double newFeeRate = 0.0;
					// If both new rates are present, the hybrid rate read next overwrites the
					// electric one.
					String newElectricFeeRate = response.get(HandCalcKeys.NEW_ELECTRIC_FEE_RATE);
					if (StringUtils.isNotEmpty(newElectricFeeRate))
					{
						newFeeRate = StringUtils.ConvertToDouble(newElectricFeeRate);
					}
					String newHybridFeeRate = response.get(HandCalcKeys.NEW_HYBRID_FEE_RATE);
					if (StringUtils.isNotEmpty(newHybridFeeRate))
					{
						newFeeRate = StringUtils.ConvertToDouble(newHybridFeeRate);
					}
					if (newFeeRate > 0)
					{
						if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
						{
							response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + monthUsed + true);
							electricFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, monthUsed, true);
							// The credit is capped at the new rate, so for this surcharge it never
							// exceeds what the new registration charges.
							if (electricFeeRate > newFeeRate)
							{
								electricFeeRate = newFeeRate;
							}
						}
						if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
						{
							response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.HF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + monthUsed + true);
							hybridFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.HF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, monthUsed, true);
							if (hybridFeeRate > newFeeRate)
							{
								hybridFeeRate = newFeeRate;
							}
						}

					}
				}
				// These are recorded even when no surcharge applied, in which case they are 0.
				response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, electricFeeRate + "");
				response.set(HandCalcKeys.OLD_HYBRID_FEE_RATE, hybridFeeRate + "");
				logger.Debug("electricFeeRate = " + electricFeeRate);
				logger.Debug("hybridFeeRate = " + hybridFeeRate);

				// This follows the same scaling and rounding as getNewFees, so both sides are
				// rounded alike.
				double totalFees = oldFees + electricFeeRate + hybridFeeRate;

				double totalFeesWithPercentTravel = totalFees * percentTravel / 100;
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "roundtoNearestDollar(" + totalFees + "*" + percentTravel + "/" + 100 + "=" + totalFeesWithPercentTravel + ")");
				oldFees = roundtoNearestDollar(totalFeesWithPercentTravel);

			}
			// oldFees holds either the rounded credit or 0 when no months were used.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
			logger.Debug("oldFees = " + oldFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}
	}
}
