/*
 * Computes South Dakota registration fees for a fleet vehicle, for both the new registration and
 * the credit side, and writes each intermediate value into the response for hand-calculation
 * output. getNewFees and getCreditFees follow the same path. Each reads the jurisdiction's percent
 * of travel and rounds it, then looks up the registered weight for the vehicle's weight group and
 * brackets years in service with getyrs. It then fetches a rate with getFeeRate and prorates that
 * rate by the percentage. The class is abstract, so only its subclasses can be instantiated, and
 * roundFee rounds a fee to cents.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.sd
{
	public abstract class SouthDakotaFeeCalculator : VehicleFeeCalculator
	{
		/*
		* (non-Javadoc)
		*
		* @see
		* com.welvidex.feecalc.juris.base.VehicleFeeCalculator#
		* calculateBaseJurisFee(
		* com.welvidex.feecalc.dto.VehicleFeeRequest,
		* com.welvidex.feecalc.dto.VehicleFeeResponse)
		*/
		public override void calculateBaseJurisFee(VehicleFeeRequest request,
			VehicleFeeResponse response)
		{
		}
		/// <summary>
		/// Logger for this class; the dated subclass declares its own field with the same name,
		/// which hides this one inside that subclass.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(SouthDakotaFeeCalculator));
		/// <summary>
		/// Brackets years in service into one of two values. It counts years to the fleet effective
		/// date when type is exactly "new" (a case-sensitive match), and otherwise to the vehicle's
		/// fee computation date. It then returns 5 if the count is above 4, and 4 for anything
		/// else: 7 years gives 5, 4 years gives 4, and 1 year gives 4. A null type throws
		/// NullReferenceException. The method is not virtual, so a subclass method with the same
		/// signature hides it instead of overriding it.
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
				   
				
			if (yrs > 4) {
				
				
				return 5;
				
			}
			else {
				return 4;
				}
			
		}
		/// <summary>
		/// Credit on delete is allowed when the configured base jurisdiction is South Dakota,
		/// compared without regard to case, or when the foreign-jurisdiction stored credit setting
		/// is on; either condition alone is enough.
		/// </summary>
		public  override bool isCreditAllowedOnDelete()
		{
			if (StringUtils.
				equalsIgnoreCase(Settings.BaseJur, Jurisdictions.SOUTH_DAKOTA)
				|| Settings.AllowForeignJurStoredCredit)
			{
				return true;
			}
			return false;
		}
		/*
		* (non-Javadoc)
		*
		* @see
		* com.welvidex.feecalc.juris.base.VehicleFeeCalculator#isFleetToFleetTransferAllowed
		* ()
		*/
		/// <summary>
		/// Returns whether fleet to fleet transfer is allowed.. Overridden. </summary>
		/// <returns> isFleetToFleetTransferAllowed </returns>
		public  override bool isFleetToFleetTransferAllowed()
		{
			// Refused unconditionally, whatever the vehicle or fleet.
			return false;
		}
		/*
		* (non-Javadoc)
		*
		* @see
		* com.welvidex.feecalc.juris.base.VehicleFeeCalculator#
		* isBaseJurisAllowsCreditOnFleetTransfer()
		*/
		/// <summary>
		/// Returns whether credit allowed on fleet transfers by taking all criteria..
		/// Overridden. </summary>
		/// <returns> isBaseJurisAllowsCreditOnFleetTransfer </returns>
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return false;
		}
		/*
		* (non-Javadoc)
		*
		* @see
		* com.welvidex.feecalc.juris.base.VehicleFeeCalculator#getNewFees(com.welvidex
		* .feecalc.busobj.Query, com.welvidex.feecalc.busobj.FleetBase,
		* com.welvidex.feecalc.busobj.Jurisdiction,
		* com.welvidex.feecalc.busobj.WeightGroupBase,
		* com.welvidex.feecalc.busobj.VehicleBase,
		* com.welvidex.feecalc.dto.VehicleFeeResponse)
		*/
		/// <summary>
		/// get the newFees based on the query,fleetbase,jurisdication,weightgroup
		/// information.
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

			// The raw percentage is stored before rounding, so the response holds the input value
			// and the compute string below holds the rounded one.
			double percentageTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL,
				percentageTravel + "");

			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = "
				+ percentageTravel);
			// Weight is taken from the weight table for this vehicle's weight group in this
			// jurisdiction, and it is one of the getFeeRate lookup inputs.
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle
				.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,
				maximumRegisteredWeight + "");
			logger.Debug("maximumRegisteredWeight = "
				+ maximumRegisteredWeight + debugKey);
			// getyrs runs again for each of its three uses in this method, and each time it counts
			// to the fleet effective date because type is "new".
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE,
				getyrs(vehicle, fleet, "new") + "");
			logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "new"));
			// The key is built from the same values, in the same order, as the getFeeRate call
			// below, so the recorded key matches the lookup inputs.
			response.set(
				HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
				jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA
				+ 0 + CarrierTypes.ALL + CommadityClasses.A
				+ getyrs(vehicle, fleet, "new")
				+ vehicle.getFeeComputationDate() + maximumRegisteredWeight
				+ vehicle.getMonths() + true);
			// Fee type CF, vehicle type AA, 0, all carriers and commodity class A are fixed; only
			// the year bracket, computation date, weight and months vary per vehicle.
			Double feeRate = getFeeRate(jurisdiction.getJurisdiction(),
				FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL,
				CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle
				.getFeeComputationDate(),
				maximumRegisteredWeight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
			logger.Debug("feeRate = " + feeRate + debugKey);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*("
				+ percentageTravel + "/" + 100 + ")");

			// Prorates the rate by the rounded percentage: a rate of 1200 at 25 percent gives 1200
			// * 25 / 100 = 300. The result is only written to the response as a string; nothing is
			// returned.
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
		* com.welvidex.feecalc.juris.base.VehicleFeeCalculator#getCreditFees(com.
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

			// Mirrors getNewFees but uses the old percent of travel and the "old" bracket, which
			// counts years to the vehicle's fee computation date rather than the fleet effective
			// date.
			double percentageTravel = jurisdiction.getPercentTravelOld();
			response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL,
				percentageTravel + "");
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = "
				+ percentageTravel);
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle
				.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,
				maximumRegisteredWeight + "");
			logger.Debug("maximumRegisteredWeight = "
				+ maximumRegisteredWeight + debugKey);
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
			Double feeRate = getFeeRate(jurisdiction.getJurisdiction(),
				FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL,
				CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle
				.getFeeComputationDate(),
				maximumRegisteredWeight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
			logger.Debug("feeRate = " + feeRate + debugKey);
			response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*("
				+ percentageTravel + "/" + 100 + ")");

			// There is no months guard here, so the rate lookup always runs; for example, a rate
			// of 800 at 50 percent gives 400, stored under the credit key.
			Double oldFees = feeRate * percentageTravel / 100;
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
		* com.welvidex.feecalc.juris.base.VehicleFeeCalculator#roundFee(double)
		*/
		/// <summary>
		/// Apply rounding to a given fee based on rules.. Overridden. </summary>
		/// <returns> roundFee </returns>
		
		public override double roundFee(double r)
		{
			int decimalPlaces = 2;
			// Converting to decimal before rounding avoids binary midpoint drift: 12.345 becomes
			// 12.35 and -2.005 becomes -2.01. NaN, infinity or magnitudes beyond decimal range
			// throw OverflowException on the cast.
			decimal roundFee = System.Math.Round((decimal)r, decimalPlaces, System.MidpointRounding.AwayFromZero);
			return (double)roundFee;
		}
	}
}
