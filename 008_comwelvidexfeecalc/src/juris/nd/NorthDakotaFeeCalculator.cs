using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.nd
{
	/// <summary>
    /// 
    /// NorthDakotaFeeCalculator - Abstract Class - Extends VehicleFeeCalculator.
    /// 
    /// This is an abstract class and it will be the parent class for all the date based instances of
    /// NorthDakota Jurisdiction tax calculations.
    /// 
    /// Common functionality is factored out into this parent class, and the specific tax rate details
    /// are left to the date based classes.
    /// 
    /// </summary>
	public abstract class NorthDakotaFeeCalculator:VehicleFeeCalculator
	{
		/// <summary>
		/// Each class in this hierarchy keeps its own private logger, so log lines show which dated
		/// calculator ran.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NorthDakotaFeeCalculator));


		/// <summary>
        /// There is no client app specific fee calculation for North Dakota.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response) { }

		/// <summary>
        /// Returns fee type for given VehicleBase.
        /// </summary>
        public  String getFeeType(VehicleBase vehicle)
		{

			// Every North Dakota vehicle uses the same fee type. The vehicle argument is not read.
			return FeeTypes.CF;

		}

		/// <summary>
        /// Returns vehicle type based on MaxRegWt and vehicle object.
        /// </summary>
        public  String getVehicleType(VehicleBase vehicle, FleetBase fleet, int maxRegWt)
		{
			// The 22000 split must match the weight split in getyrs, so the vehicle type and the
			// age bracket describe the same weight class.
			if (maxRegWt < 22000)
			{
				return VehicleTypes.LIGHT_TRUCK;

			}
			else
			{

				return VehicleTypes.TT;

			}

		}


		/// <summary>
        /// 
        /// Determines years based on fixed values.
        /// 
        /// We need to determine based on effective date of the fleet and carrier registered weights.
        /// 
        /// If carrier registered weight < 22000
        ///    Model Year >= 1 and Model Year <= 6 ->  6 yrs
        ///   Model Year >= 7 and Model Year <= 9 -> 9 yrs
        ///   Model Year >= 10 and Model Year <= 12 -> 12 yrs
        ///   Model Year >= 13 and Model Year <= 19 -> 19 yrs
        ///   Model Year >  19 -> 99
        /// 
        /// else
        ///   Model Year >= 1 and Model Year <= 7 -> 7 yrs
        ///   Model Year >= 8 and Model Year <= 12 -> 12 yrs
        ///   Model Year >  12 -> 99
        /// </summary>
        public  virtual int getyrs(VehicleBase vehicle, FleetBase fleet, int maxRegWt, String type)
		{

			// Any type other than exactly "new" is treated as the old (credit) side. A null type
			// throws before any bracket is chosen.
			int years = 0;

			if (type.Equals("new"))
			{
				// New fees measure age to the fleet effective date, while credits measure it to
				// the vehicle's fee computation date.
				years = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
			}
			else
			{
				years = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
			}


			// The bracket returned is the table's upper bound, not the actual age. getFeeRate
			// looks rates up by this value, so the numbers must match the rate table.
			if (maxRegWt < 22000)
			{
				// "< (6 + 1)" means at most 6 years. For example, 6 years returns 6 and 7 years
				// returns 9. Zero or negative years also fall into the first bracket.
				if (years < (6 + 1))
				{
					return 6;

				}
				else if (years < (9 + 1))
				{
					return 9;

				}
				else if (years < (12 + 1))
				{
					return 12;

				}
				else if (years < (19 + 1))
				{
					return 19;

				}
				else
				{
					// 99 is the open-ended bracket for every age past the last bound.
					return 99;

				}

			}
			else
			{
				// At 22000 and above, the brackets are 7, 12 and 99. For example, 7 years returns
				// 7 and 8 years returns 12.
				if (years < (7 + 1))
				{
					return 7;

				}
				else
				{

					if (years < (12 + 1))
					{
						return 12;

					}
					else
					{
						return 99;

					}

				}
			}

		}

		/// <summary>
        /// Career Type indicator
        /// </summary>
        public  String getCareerType()
		{

			return CarrierTypes.ALL;

		}

		/// <summary>
        /// Is credit allowed on delete for North Dakota.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
		{

			// This version never allows credit on delete, whatever the settings.
			return false;

		}

		/// <summary>
        /// Is North Dakota allows fleet to fleet transfers.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
		{

			return true;

		}

		/// <summary>
        /// North Dakota allows to credit for fleet if its base jur.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{

			return true;

		}

		/// <summary>
        ///  North Dakota - getNewFees.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// debugKey is added to every log line so that lines from different vehicles and
			// jurisdictions can be told apart.
			String debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			double feeRate = 0d;
			double percentTravel = jurisdiction.getPercentTravelNew();

			// The unrounded travel percent is recorded before rounding, so the manual check shows
			// both values.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
			percentTravel = roundPercentageTravel(percentTravel);

			logger.Debug("After rounding Mileage Percentage = " + percentTravel);

			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());

			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
			// getyrs is called again for the log, the key and the rate. Each call recomputes the
			// same result from the same inputs, so all of them stay consistent.
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, maximumRegisteredWeight, "new").ToString() ?? "");
			logger.Debug("yrs in service - " + getyrs(vehicle, fleet, maximumRegisteredWeight, "new"));

			// This records, as one string, the exact arguments passed to getFeeRate below, in the
			// same order. The bool appends as "True". Keep it in step with the getFeeRate call.
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet, maximumRegisteredWeight) + 0 + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, maximumRegisteredWeight, "new") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

			// The 0 and CommadityClasses.A are fixed lookup values for North Dakota. The final
			// true is passed straight to getFeeRate.
			feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet, maximumRegisteredWeight), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, maximumRegisteredWeight, "new"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, feeRate.ToString() ?? "");


			logger.Debug("feeRate = " + feeRate + debugKey);

			// This text mirrors the formula on the next line so the result can be recomputed by
			// hand.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 + ")");
			// This uses the rounded percent. For example, a rate of 1200 at 37.5 percent gives
			// 1200 * 37.5 / 100 = 450. The result is left unrounded here; roundFee is applied
			// elsewhere.
			double newFees = feeRate * percentTravel / 100;

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
			logger.Debug("newFees = " + newFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
        ///  North Dakota - getCreditFees.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			double feeRate = 0d;
			double oldFees = 0d;
			// With zero or negative months, no rate is looked up and the credit stays 0. Only
			// CREDIT_FEE_BEFORE_ROUND is recorded in that case.
			if (vehicle.getMonths() > 0)
			{
				double percentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
				percentTravel = roundPercentageTravel(percentTravel);

				logger.Debug("After rounding Mileage Percentage = " + percentTravel);

				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());

				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, maximumRegisteredWeight, "old").ToString() ?? "");
				logger.Debug("yrs in service - " + getyrs(vehicle, fleet, maximumRegisteredWeight, "old"));
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet, maximumRegisteredWeight) + 0 + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, maximumRegisteredWeight, "old") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet, maximumRegisteredWeight), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, maximumRegisteredWeight, "old"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, feeRate.ToString() ?? "");


				logger.Debug("feeRate = " + feeRate + debugKey);

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 + ")");
				// The credit uses the old travel percent and the age as of the fee computation
				// date.
				oldFees = (feeRate * percentTravel / 100);
			}
			// This is written on both paths, so the response always carries a credit value, even
			// when it is 0.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
			logger.Debug("oldFees = " + oldFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
        /// North Dakota calculated fees to two decimal places. Uses AwayFromZero mode
        /// to round up if the 3rd decimal value is 5 or greater.
        /// </summary>
        public override double roundFee(double r)
		{
			int iFeePrecision = 2;

			// The double is converted to decimal before rounding, so a binary value such as 2.345
			// rounds at the decimal midpoint: 2.345 becomes 2.35 and -2.345 becomes -2.35.
			decimal k = decimal.Round((decimal)r, iFeePrecision, MidpointRounding.AwayFromZero);

			// The result goes back to double, so it may again be held as the nearest binary value
			// to the cents amount.
			return (double) k;
		}
	}
}
