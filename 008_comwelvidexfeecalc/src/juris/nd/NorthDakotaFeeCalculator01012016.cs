/*
 * Computes North Dakota new-vehicle and credit fees for one jurisdiction line of a vehicle. Each
 * intermediate value is written into the response under hand-calculation keys so the figures can
 * be traced. getNewFees and getCreditFees both take the maximum registered weight, bucket the
 * vehicle's age through getyrs, and look up a rate with getFeeRate using a CF fee type and a TT
 * vehicle type. Each then scales that rate by the rounded percent of travel. Neither method rounds
 * the fee; roundFee does the two-place rounding as a separate step.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris.nd;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.nd
{
	/// <summary>
	/// getFeeType, getVehicleType and getCareerType are declared with new rather than override.
	/// Calls compiled in this class, such as those in getNewFees and getCreditFees below, reach
	/// these versions, while a call through a base-class reference reaches the base method.
	/// </summary>
	public class NorthDakotaFeeCalculator01012016:NorthDakotaFeeCalculator06012007
	{
		/// <summary>
        /// There is no client app specific fee calculation for North Dakota.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response) { }

		/// <summary>
        /// Returns fee type for given VehicleBase.
        /// </summary>
        public new String getFeeType(VehicleBase vehicle)
		{

			return FeeTypes.CF;

		}

		/// <summary>
        /// Returns vehicle type based on MaxRegWt and vehicle object.
        /// </summary>
        public new String getVehicleType(VehicleBase vehicle, FleetBase fleet, int maxRegWt)
		{
			// Every registered weight maps to TT here, so the rate lookup and the recorded fee key
			// never carry a light-truck type from this class.
			return VehicleTypes.TT;
		}


		/// <summary>
        /// 
        /// Determines years based on fixed values.
        /// 
        /// We need to determine based on effective date of the fleet.
        /// 
        ///   Years in service < 7 -> 7 yrs
        ///   Years in service < 12 -> 12 yrs
        ///   otherwise -> 99
        /// </summary>
        public override int getyrs(VehicleBase vehicle, FleetBase fleet, int maxRegWt, String type)
		{

			int years = 0;

			// Any type other than "new" measures age up to the vehicle's fee computation date;
			// "new" measures it up to the fleet's effective date.
			if (type.Equals("new"))
			{
				years = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
			}
			else
			{
				years = getYearsInService(vehicle.getModelYear(), vehicle.getFeeComputationDateAsDate());
			}


			// Bounds are exclusive: fewer than 7 years in service (negatives included) gives 7, 7
			// to 11 gives 12, and 12 or more gives 99. For example, exactly 7 years yields 12.
			if (years < 7)
			{
				return 7;

			}
			else if (years < 12)
			{
				return 12;

			}
			else
			{
				return 99;

			}


		}

		/// <summary>
        /// Career Type indicator
        /// </summary>
        public new String getCareerType()
		{

			return CarrierTypes.ALL;

		}

		/// <summary>
        /// Is credit allowed on delete for North Dakota.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
		{

			// Credit on delete is allowed when the configured base jurisdiction is North Dakota,
			// compared without regard to case, or when stored credit for foreign jurisdictions is
			// enabled in settings.
			if (StringUtils.equalsIgnoreCase(Settings.BaseJur,Jurisdictions.NORTH_DAKOTA) || Settings.AllowForeignJurStoredCredit)
			{
				return true;
			}
			else
			{
				return false;
			}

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
			String debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			double feeRate = 0d;
			double percentTravel = jurisdiction.getPercentTravelNew();

			// The unrounded percentage is recorded first, so the hand calculation shows both the
			// input and the rounded value used below.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
			percentTravel = roundPercentageTravel(percentTravel);

			logger.Debug("After rounding Mileage Percentage = " + percentTravel);

			// The weight comes from the vehicle's weight group for this jurisdiction and is passed
			// straight into the rate lookup and the recorded key.
			int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());

			logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, maximumRegisteredWeight, "new").ToString() ?? "");
			logger.Debug("yrs in service - " + getyrs(vehicle, fleet, maximumRegisteredWeight, "new"));

			// The key concatenates the same arguments passed to getFeeRate below, in the same
			// order, with the bool rendered as "True"; keep the two lines in step when changing
			// lookup inputs.
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet, maximumRegisteredWeight) + 0 + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, maximumRegisteredWeight, "new") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

			feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet, maximumRegisteredWeight), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, maximumRegisteredWeight, "new"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, feeRate.ToString() ?? "");


			logger.Debug("feeRate = " + feeRate + debugKey);

			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 + ")");
			// Example: a rate of 1200 with 25 percent travel gives 1200 * 25 / 100 = 300, which is
			// stored unrounded.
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


			// With zero or negative months no lookup is made: oldFees stays 0, only the
			// CREDIT_FEE_BEFORE_ROUND entry is written, and none of the OLD_VEHICLE keys are set.
			if (vehicle.getMonths() > 0)
			{
				double percentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
				percentTravel = roundPercentageTravel(percentTravel);

				logger.Debug("After rounding Mileage Percentage = " + percentTravel);

				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());

				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
				// Credit age uses type "old", so years in service are counted to the fee
				// computation date rather than the fleet's effective date.
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, getyrs(vehicle, fleet, maximumRegisteredWeight, "old").ToString() ?? "");
				logger.Debug("yrs in service - " + getyrs(vehicle, fleet, maximumRegisteredWeight, "old"));
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, fleet, maximumRegisteredWeight) + 0 + getCareerType() + CommadityClasses.A + getyrs(vehicle, fleet, maximumRegisteredWeight, "old") + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, fleet, maximumRegisteredWeight), 0, getCareerType(), CommadityClasses.A, getyrs(vehicle, fleet, maximumRegisteredWeight, "old"), vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, feeRate.ToString() ?? "");

				logger.Debug("feeRate = " + feeRate + debugKey);

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + percentTravel + "/" + 100 + ")");
				oldFees = (feeRate * percentTravel / 100);
			}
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

			// Rounding in decimal judges the midpoint in base ten: 2.125 becomes 2.13 and -2.125
			// becomes -2.13, where banker's rounding would give 2.12. The cast throws
			// OverflowException for NaN, infinity or values outside decimal's range.
			decimal k = decimal.Round((decimal)r, iFeePrecision, MidpointRounding.AwayFromZero);

			return (double) k;
		}

		/// <summary>
		/// The base class's logger is private and not reachable here, so this class declares its
		/// own; entries are labeled with this class's type.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NorthDakotaFeeCalculator01012016));

	}
}
