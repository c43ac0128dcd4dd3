/*
 * Follows the same South Dakota fee path as its base, but brackets years in service as 9 or 10
 * instead of 4 or 5. It also skips the credit calculation when the vehicle has no months. Because
 * the base getyrs is not virtual, this class's getyrs hides it. getNewFees and getCreditFees are
 * therefore redefined here so that their getyrs calls bind to the 9/10 version, while inherited
 * base code still uses 4/5. roundFee applies the same two-place, away-from-zero rounding.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.sd
{
	public class SouthDakotaFeeCalculator07012011 : SouthDakotaFeeCalculator01012000
	{
		/// <summary>
		/// Hides the base logger, so messages from these methods are logged under this class's
		/// type.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(SouthDakotaFeeCalculator07012011));

		/// <summary>
		/// Hides the base getyrs (same signature, no override) and returns 10 when years in service
		/// exceed 9, otherwise 9: 12 years gives 10, 9 years gives 9, and 3 years gives 9. The
		/// "new" or other date choice and the null-type behavior are the same as in the base.
		/// </summary>
		public int getyrs(VehicleBase vehicle, FleetBase fleet, String type)
		{
			int yrs = 0;
			
			if (type.Equals("new"))
			{
				yrs = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
			}
			else {
				yrs = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
			}
				   
				
			if (yrs > 9) {
				
				
				return 10;
				
			}
			else {
				return 9;
				}
			
		}
		/// <summary>
		/// The steps are identical to the base getNewFees. Repeating them here makes both the
		/// recorded years and the rate lookup use this class's 9 or 10 bracket.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet,
			Jurisdiction jurisdiction, WeightGroupBase weightGroup,
			VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			double percentageTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL,
				percentageTravel + "");

			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = "
				+ percentageTravel);
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle
				.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,
				maximumRegisteredWeight + "");
			logger.Debug("maximumRegisteredWeight = "
				+ maximumRegisteredWeight + debugKey);
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE,
				getyrs(vehicle, fleet, "new") + "");
			logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "new"));
			response.set(
				HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
				jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA
				+ 0 + CarrierTypes.ALL + CommadityClasses.A
				+ getyrs(vehicle, fleet, "new")
				+ vehicle.getFeeComputationDate() + maximumRegisteredWeight
				+ vehicle.getMonths() + true);
			Double feeRate = getFeeRate(jurisdiction.getJurisdiction(),
				FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL,
				CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle
				.getFeeComputationDate(),
				maximumRegisteredWeight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
			logger.Debug("feeRate = " + feeRate + debugKey);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*("
				+ percentageTravel + "/" + 100 + ")");

			// Example: a rate of 1500 at a rounded 20 percent gives 1500 * 20 / 100 = 300.
			Double newFees = feeRate * percentageTravel / 100;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
			logger.Debug("newFees = " + newFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}
		/*
		* (non-Javadoc)
		*
		* @see
		* com.welvidex.feecalc.juris.sd.SouthDakotaFeeCalculator#getCreditFees(com.
		* welvidex.feecalc.busobj.Query, com.welvidex.feecalc.busobj.FleetBase,
		* com.welvidex.feecalc.busobj.Jurisdiction,
		* com.welvidex.feecalc.busobj.WeightGroupBase,
		* com.welvidex.feecalc.busobj.VehicleBase,
		* com.welvidex.feecalc.dto.VehicleFeeResponse)
		*/
		/// <summary>
		/// get the oldFees based on the query,fleetbase,jurisdication,weightgroup
		/// information.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet,
			Jurisdiction jurisdiction, WeightGroupBase weightGroup,
			VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			// Starts at zero, so when months is zero or negative the credit is recorded as 0
			// without any weight or rate lookup.
			double oldFees = 0.0;
			// Only a positive month count runs the lookup. Otherwise none of the OLD_ keys or
			// CREDIT_FEE_COMPUTE are written, and only CREDIT_FEE_BEFORE_ROUND is set, as "0".
			if (vehicle.getMonths() > 0)
			{
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = "
							 + percentageTravel);
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle
																	.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,
							 maximumRegisteredWeight + "");
				logger.Debug("maximumRegisteredWeight = "
							 + maximumRegisteredWeight + debugKey);
				// Here the "old" bracket counts years to the vehicle's fee computation date,
				// giving 9 or 10.
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE,
							 getyrs(vehicle, fleet, "old") + "");
				logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "old"));
				response.set(
					HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
					jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA
					+ 0 + CarrierTypes.ALL + CommadityClasses.A
					+ getyrs(vehicle, fleet, "old")
					+ vehicle.getFeeComputationDate() + maximumRegisteredWeight
					+ vehicle.getMonths() + true);
				Double feeRate = getFeeRate(jurisdiction.getJurisdiction(),FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 
											getyrs(vehicle, fleet, "old"), 
											vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
				logger.Debug("feeRate = " + feeRate + debugKey);
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*("
							 + percentageTravel + "/" + 100 + ")");
				// Example: a rate of 900 at a rounded 40 percent gives 900 * 40 / 100 = 360.
				oldFees = feeRate * percentageTravel / 100;
			}
			// Set after either branch, so this key is present whenever the method completes.
			response
				.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
			logger.Debug("oldFees = " + oldFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}
		/*
		* (non-Javadoc)
		*
		* @see
		* com.welvidex.feecalc.juris.sd.SouthDakotaFeeCalculator#roundFee(double)
		*/
		/// <summary>
		/// Apply rounding to a given fee based on rules.. Overridden. </summary>
		/// <returns> roundFee </returns>
		public override double roundFee(double r)
		{
			// Same rounding as the base: 2.675 becomes 2.68 after the decimal conversion, and NaN,
			// infinity or out-of-range values throw OverflowException.
			int decimalPlaces = 2;
			decimal roundFee = System.Math.Round((decimal)r, decimalPlaces, System.MidpointRounding.AwayFromZero);
			return (double)roundFee;
		}
	}
}
