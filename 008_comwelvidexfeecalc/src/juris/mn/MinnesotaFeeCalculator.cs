namespace com.welvidex.feecalc.juris.mn
{

	using System;
	using com.welvidex.feecalc.busobj;
	using com.welvidex.feecalc.constants;
	using com.welvidex.feecalc.dto;
	using com.welvidex.feecalc.util;

	/// <summary>
	/// Base Class for Minnesota for OtherState component calcs
	/// </summary>
	public abstract class MinnesotaFeeCalculator : VehicleFeeCalculator
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(MinnesotaFeeCalculator));
		/// <summary>
		/// No base jurisdiction fee is computed for Minnesota, so the response is left unchanged.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
		}
		public string getFeeType(VehicleBase vehicle, FleetBase fleet)
		{
			// BS vehicles use fee type GF, and every other vehicle type uses CF.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return FeeTypes.GF;
			}
			return FeeTypes.CF;
		}
		public string getVehicleType(VehicleBase vehicle, FleetBase fleet)
		{
			// Only BS keeps its own type for the rate lookup. All other types are looked up as AA.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return VehicleTypes.BS;
			}
			return VehicleTypes.AA;
		}
		/// <summary>
		/// Gets The years service
		/// </summary>
		/// <param name="vehicle"> -> The Vehicle object
		/// </param>
		/// <param name="fleet"> -> The fleet object
		/// </param>
		/// <returns> -> yearsOfService </returns>
		public int getyrs(VehicleBase vehicle, FleetBase fleet, string type)
		{
			int yearsOfService = 0;
			// "new" measures age up to the fleet effective date. Any other value, including "old",
			// measures it up to the vehicle's fee computation date. The type must not be null,
			// since Equals is called on it.
			if (type.Equals("new"))
			{
				yearsOfService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
			}
			else
			{
				yearsOfService = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
			}

			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// A BS vehicle with exactly 7 years stays at 7. Other values are shifted up by one
				// and clamped to the range 1 to 7, so 0 gives 1, 5 gives 6, and 7 or more after
				// the shift gives 7.
				if (yearsOfService == 7)
				{
					return 7;
				}
				else
				{
					yearsOfService = yearsOfService + 1;
					if (yearsOfService < 1)
					{
						return 1;
					}
					if (yearsOfService >= 8)
					{
						return 7;
					}
					return yearsOfService;
				}
			}
			else
			{
				// Other vehicle types fall into two bands only. More than 7 years gives 8, and
				// anything else, including 0 or a negative age, gives 7.
				if (yearsOfService > 7)
				{
					return 8;
				}
				else
				{
					return 7;
				}
			}
		}
		/// <summary>
		/// Carrier type for minnesota is always A
		/// </summary>
		/// <returns> -> carrierType </returns>
		public string getCareerType()
		{
			// Every Minnesota rate lookup uses the ALL carrier type, whatever the vehicle or
			// fleet.
			return CarrierTypes.ALL;
		}
		/// <summary>
		/// Minneosota Jurisdiction allows credit
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
			// Credit on delete is allowed when the base jurisdiction is Minnesota, compared
			// ignoring case, or when the setting permits stored credit for a foreign jurisdiction.
			if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.MINNESOTA) || Settings.AllowForeignJurStoredCredit)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Minneosota Jurisdiction allows fleet to fleet transfer
		/// </summary>
		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}
		/// <summary>
		/// Minneosota Jurisdiction allows fleet to fleet transfer - isBaseJurisAllowsCreditOnFleetTransfer()
		/// </summary>
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return true;
		}

		/// <summary>
		/// Tax amount calculation - get new fees
		/// </summary>
		/// <param name="query"> -> Represetation of the woring document criteria </param>
		/// <param name="fleet"> -> Fleet object
		/// </param>
		/// <param name="jurisdiction"> -> Jurisdiction object
		/// </param>
		/// <param name="weightGroup"> -> weightGroup
		/// </param>
		/// <param name="vehicle"> -> VehicleBase object
		/// </param>
		/// <param name="response"> -> VehicleFeeRespnse
		/// </param>
		/// <exception cref="FeeCalcDataException"> -> Database error
		/// </exception>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			double newFees = 0D;
			// Get Percentage Travel and round it.
			double percentageTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
			// The raw percentage is recorded before rounding, so the hand-calc shows both values.
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
			/*
			 * Agency - MN, Minnesota/Manitoba Doesnot provide proration. We pay based on the Factors
			 * months
			 */
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "new") + "");
			logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "new"));
			// The key is built from the same arguments, in the same order, as the getFeeRate call
			// below, so the hand-calc record shows exactly what was looked up. Keep the two in
			// step.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet) + getVehicleType(vehicle, fleet) + 0 + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, "new") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet), getVehicleType(vehicle, fleet), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "new"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);
			logger.Debug("feeRate = " + feeRate + debugKey);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
			// Percent travel is a whole-number percentage, so a rate of 500 at 37.5 percent gives
			// 187.5. The value is stored unrounded, and cent rounding is left to roundFee.
			newFees = feeRate * percentageTravel / 100;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
			logger.Debug("newFees = " + newFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Credit calculation
		/// </summary>
		/// <param name="query"> -> Represetation of the woring document criteria </param>
		/// <param name="fleet"> -> Fleet object
		/// </param>
		/// <param name="jurisdiction"> -> Jurisdiction object
		/// </param>
		/// <param name="weightGroup"> -> weightGroup
		/// </param>
		/// <param name="vehicle"> -> VehicleBase object
		/// </param>
		/// <param name="response"> -> VehicleFeeRespnse
		/// </param>
		/// <exception cref="FeeCalcDataException"> -> Database error
		/// </exception>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			double feeRate = 0D;
			double oldFees = 0D;
			int months = vehicle.getMonths();
			if (StringUtils.equalsIgnoreCase(SupplementServiceTypes.ADD_WITH_TRANSFER, query.getSupplementType()) || (StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER)))
			{
				// On an add with transfer, or a combined plate transfer, that computes credit for
				// the old effective date, one month is dropped before the rate lookup. A vehicle
				// with 1 month then earns no credit.
				if (StringUtils.equalsIgnoreCase(response.get(HandCalcKeys.CALC_CREDIT_FEE_FOR_OLD_EFF), "YES"))
				{
					months -= 1;
				}
			}
			// With zero or fewer months the lookup is skipped and the credit stays 0, which is
			// still written to the response below.
			if (months > 0)
			{
				// Get Mileage percentage from logic holder, apply rounding rules to the percentage of mileage
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
				// Get Maximum Registered weight from logis holder
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
				/*
				 * Agency - MN, Minnesota/Manitoba Doesnot provide proration. We pay based on the Factors months
				 */
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, "old") + "");
				logger.Debug("yrs in service - " + getyrs(vehicle, fleet, "old"));
				// This key uses the adjusted months, not vehicle.getMonths(), so it matches the
				// getFeeRate call below. Keep the two argument lists identical and in the same
				// order.
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, fleet) + getVehicleType(vehicle, fleet) + 0 + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, "old") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, fleet), getVehicleType(vehicle, fleet), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, "old"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);
				logger.Debug("feeRate = " + feeRate + debugKey);
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
				oldFees = feeRate * percentageTravel / 100;
			}
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
			logger.Debug("oldFees = " + oldFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Rounds the fee to two decimal places, midpoints away from zero
		/// </summary>
		public override double roundFee(double r)
		{
			int decimalPlaces = 2;
			// Going through decimal keeps midpoints exact. 2.675 as a double becomes decimal 2.675
			// and rounds to 2.68. Values outside the decimal range, and NaN, throw
			// OverflowException.
			decimal d = decimal.Round((decimal)r, decimalPlaces, MidpointRounding.AwayFromZero);
			return (double)d;
		}
	}

}
