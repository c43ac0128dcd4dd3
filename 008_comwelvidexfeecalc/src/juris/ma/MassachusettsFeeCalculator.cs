namespace com.welvidex.feecalc.juris.ma
{
	using System;
	using ILog = com.welvidex.feecalc.util.ILog;
	using LogFactory = com.welvidex.feecalc.util.LogFactory;
	using Query = com.welvidex.feecalc.busobj.Query;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
	using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
	using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
	using FeeTypes = com.welvidex.feecalc.constants.FeeTypes;
	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using Jurisdictions = com.welvidex.feecalc.constants.Jurisdictions;
	using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
	using VehicleFeeRequest = com.welvidex.feecalc.dto.VehicleFeeRequest;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
	using StringUtils = com.welvidex.feecalc.util.StringUtils;
    using Settings = com.welvidex.feecalc.util.Settings;

	/// <summary>
	/// Fee Calculator for Base Jurisdiction of Massachusetts.
	/// 
	/// </summary>
	/// <seealso cref= MassachusettsFeeCalculator01012000 </seealso>
	public abstract class MassachusettsFeeCalculator : VehicleFeeCalculator
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(MassachusettsFeeCalculator));
		/// <param name="request">
		///            VehicleFeeRequest </param>
		/// <param name="response">
		///            VehicleFeeResponse </param>
		/// <seealso cref= MassachusettsFeeCalculator01012000 </seealso>
		/// <seealso cref= #getNewFees(Query, FleetBase, Jurisdiction, WeightGroupBase, VehicleBase, VehicleFeeResponse) </seealso>
		/// <seealso cref= #getCreditFees(Query, FleetBase, Jurisdiction, WeightGroupBase, VehicleBase, VehicleFeeResponse) </seealso>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
		}

		/// <summary>
		/// {@inheritDoc}
		/// </summary>
		/// <seealso cref= VehicleFeeCalculator#roundFee(double) </seealso>
		public override double roundFee(double r)
		{
			int decimals = 2;
			// The double is converted to decimal so that midpoint ties round away from zero to two
			// places. For example, 2.345 becomes 2.35 and -2.345 becomes -2.35, which Math.Round's
			// default banker's rounding would not give.
			decimal rounded = decimal.Round((decimal) r, decimals, MidpointRounding.AwayFromZero);
			return (double) rounded;
		}

		/// <summary>
		/// Determines and returns the Fee Type based on the Vehicle passed and the
		/// Maximum Gross weight attribute of that vehicle.
		/// 
		/// </summary>
		/// <param name="vehicle">
		///            VehicleBase </param>
		/// <param name="maxGrossWt">
		///            Maximum Gross weight of the vehicle </param>
		/// <returns> String FeeType </returns>
		/// <seealso cref= com.welvidex.feecalc.constants.FeeTypes </seealso>
		public string getFeeType(VehicleBase vehicle, int maxGrossWt)
		{
			// Any vehicle type other than BS is priced as a truck, so an unknown or null type
			// takes the weight path. The weight must be strictly over 80,000 for GF; exactly
			// 80,000 returns CF.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// Checks GF fee_type based on GrossWeight > 80000 for Truck
				if (maxGrossWt > 80000)
				{
					return FeeTypes.GF;
				}
				// Checks CF fee_type based on GrossWeight <= 80000 for Truck
				else
				{
					return FeeTypes.CF;
				}
			}
			// Checks BF fee_type based on vehicle.VehicleType for Bus
			else
			{
				return FeeTypes.BF;
			}
		}

		/// <summary>
		/// Determines and returns the Vehicle Type based on the Vehicle passed and
		/// the vehicle type attribute.
		/// </summary>
		/// <param name="vehicle">
		///            VehicleBase </param>
		/// <returns> String VehicleType value (TRUCK or BUS) </returns>
		/// <seealso cref= com.welvidex.feecalc.constants.VehicleTypes </seealso>
		public string getVehicleType(VehicleBase vehicle)
		{
			// Vehicle type BUS
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				return VehicleTypes.BS;
			}
			// Vehicle type TRUCK
			else
			{
				// Every non-BS type is collapsed to AA, so the rate lookups below see only these
				// two vehicle types.
				return VehicleTypes.AA;
			}
		}

		/// <summary>
		/// Jurisdiction implementation of calculator does not allow stored credits
		/// to be granted if the base jurisdiction is not Massachusetts. </summary>
		/// <seealso cref= com.welvidex.feecalc.util.Settings#ALLOW_FOREIGN_JUR_STORED_CREDIT </seealso>
		public override bool isCreditAllowedOnDelete()
		{
			// Stored credit is granted when this installation's base jurisdiction matches
			// Massachusetts, ignoring case, or when the foreign-jurisdiction setting is on. The
			// setting on its own is enough, regardless of the base jurisdiction.
			if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.MASSACHUSETTS) || Settings.AllowForeignJurStoredCredit)
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// Jurisdiction implementation of calculator allows fleet to fleet
		/// transfer. Returns TRUE
		/// </summary>
		/// <returns> boolean TRUE </returns>
		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}

		/// <summary>
		/// Jurisdiction implementation of calculator allows credit on fleet to
		/// fleet transfer.
		/// </summary>
		/// <returns> boolean TRUE </returns>
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return true;
		}

		/// <summary>
		/// Determines fee based on the Fee, Vehicle, Jurisdiction and other
		/// attributes passed.
		/// 
		/// <br>
		/// FEATURE: Computes fee based on vehicle type (truck and bus) and store
		/// the hand calculation in the response object.
		/// 
		/// <br>
		/// The implementing class provides the algorithm used to arrive at the fee
		/// amount.
		/// 
		/// </summary>
		/// <param name="query">
		///            Query </param>
		/// <param name="fleet">
		///            FleetBase </param>
		/// <param name="jurisdiction">
		///            Jurisdiction </param>
		/// <param name="weightGroup">
		///            WeightGroupBase </param>
		/// <param name="vehicle">
		///            VehicleBase </param>
		/// <seealso cref= VehicleFeeResponse </seealso>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			// This weight drives both the CF rate lookup and the over-80,000 surcharge, so it must
			// come from the weight group for this jurisdiction.
			int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
			logger.Debug("MaximumGrossWeight = " + weight + debugKey);
			double pctTrvl = jurisdiction.getPercentTravelNew();
			// The unrounded percentage is stored for the hand calculation. The fee itself uses the
			// rounded value from the next line, so the two can differ.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, pctTrvl.ToString() ?? "");
			pctTrvl = roundPercentageTravel(pctTrvl);
			logger.Debug("After rounding Mileage Percentage = " + pctTrvl);

			// Computes fees for Vehicle type TRUCK
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				double weightFeeRate = 0.0;
				double totalOverWeightFee = 0.0;
				double overWeightRate = 0.0;
				double overWeightFactor = 0.0;
				// This key string mirrors the getFeeRate arguments on the next line in the same
				// order. Keep the two in step so the hand calculation shows the key that was
				// actually looked up.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "CF" + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				// The base weight rate is always looked up as CF, even above 80,000. GF is used
				// only for the per-hundred-pound surcharge rate.
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), "CF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());
				logger.Debug("weightFeeRate = " + weightFeeRate.ToString() + debugKey);
				// Only the weight above 80,000 is surcharged, at the GF rate per hundred pounds.
				// For example, 90,000 lbs at a rate of 2.00 gives (90,000 - 80,000) / 100 = 100,
				// and 100 * 2.00 = 200.
				if (weight > 80000)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, weight) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + vehicle.getMonths().ToString() + true.ToString());
					overWeightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, weight), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_RATE, overWeightRate.ToString());
					logger.Debug("overWeightFeeRate = " + overWeightRate.ToString() + debugKey);
					// This text records the formula only. The recorded factor on the next line
					// holds the truncated whole-number result.
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + weight.ToString() + "-" + 80000.ToString() + ")/" + 100.ToString());
					// Both operands are int, so the division truncates before the result is
					// widened to double. For example, a weight of 80,150 gives 150 / 100 = 1, not
					// 1.5, and 80,099 gives 0.
					overWeightFactor = (weight - 80000) / 100;
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR, overWeightFactor.ToString());
					logger.Debug("overWeightFeeFactorBeforeRound = " + weight.ToString() + "-" + 80000.ToString() + "/" + 100.ToString());
					// The factor is already a whole number from the integer division, so rounding
					// to two places leaves it as it is. The hand calculation therefore shows the
					// same factor before and after this step.
					overWeightFactor = roundFee(overWeightFactor);
					logger.Debug("overWeightFeeFactorAfterRound = " + overWeightFactor.ToString());
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_FORMULA, overWeightRate.ToString() + "*" + overWeightFactor.ToString());
					totalOverWeightFee = overWeightRate * overWeightFactor;
					response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, totalOverWeightFee.ToString());
					logger.Debug("overWeightFee = " + totalOverWeightFee.ToString());
				}

				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFeeRate.ToString() + "+" + totalOverWeightFee.ToString() + ")*(" + pctTrvl.ToString() + "/" + 100.ToString() + ")");
				// The total is prorated by the rounded travel percentage. For example, (1,000 +
				// 200) * 25 / 100 = 300. The result is stored unrounded here.
				double newFees = ((weightFeeRate + totalOverWeightFee) * pctTrvl / 100);
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
				logger.Debug("newFees = " + newFees.ToString() + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
				logger.Debug("EXIT" + debugKey);
			}
			// Computes fees for Vehicle type BUS
			else
			{

				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats.ToString());
				// Weight 0 is passed for buses because the seat rate does not depend on weight.
				// getFeeType returns BF for a bus whatever weight is given.
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + vehicle.getMonths().ToString() + true.ToString());
				double seatFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
				logger.Debug("seatFeeRate = " + seatFeeRate.ToString() + debugKey);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, seatFeeRate.ToString() + "*" + numberOfSeats.ToString());
				// The seat rate is multiplied by the seat count. A zero or negative seat count
				// still ends at the minimum below.
				double seatFees = seatFeeRate * numberOfSeats;

				// The minimum of 80 is applied before proration, so the prorated fee can still
				// fall below 80. For example, 80 * 50 / 100 = 40.
				if (seatFees < 80)
				{
					seatFees = 80;
				}
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, seatFees.ToString());
				logger.Debug("seatFees = " + seatFees.ToString());

				response.set(HandCalcKeys.NEW_FEE_COMPUTE, seatFees.ToString() + "*(" + pctTrvl.ToString() + "/" + 100.ToString() + ")");
				// For example, with 30 seats at 4.00 the seat fee is 120, and at 25% travel the
				// fee is 120 * 25 / 100 = 30.
				double newFees = (seatFees * pctTrvl) / 100;
				response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
				logger.Debug("newFees = " + newFees.ToString() + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
				logger.Debug("EXIT" + debugKey);
			}
		}

		/// <summary>
		/// Determines Credit Fees based on the Fee, Vehicle, Jurisdiction and
		/// other attributes passed.
		/// 
		/// <br>
		/// FEATURE: Computes fee based on vehicle type (truck and bus) and stores
		/// the hand calculation in the response object.
		/// 
		/// <br>
		/// The implementing class provides the algorithm used to arrive at the fee
		/// amount.
		/// 
		/// </summary>
		/// <param name="query">
		///            Query </param>
		/// <param name="fleet">
		///            FleetBase </param>
		/// <param name="jurisdiction">
		///            Jurisdiction </param>
		/// <param name="weightGroup">
		///            WeightGroupBase </param>
		/// <param name="vehicle">
		///            VehicleBase </param>
		/// <seealso cref= VehicleFeeResponse </seealso>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
			logger.Debug("MaximumGrossWeight = " + weight + debugKey);
			// Credits use the old travel percentage, while new fees use the new one. Otherwise the
			// steps mirror getNewFees but write to the OLD_ and CREDIT_ keys.
			double pctTrvl = jurisdiction.getPercentTravelOld();
			response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, pctTrvl.ToString() ?? "");
			pctTrvl = roundPercentageTravel(pctTrvl);
			logger.Debug("After rounding Mileage Percentage = " + pctTrvl);

			// Computes fees for Vehicle type TRUCK
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				double weightFeeRate = 0.0;
				double totalOverWeightFee = 0.0;
				double overWeightRate = 0.0;
				double overWeightFactor = 0.0;

				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "CF" + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + vehicle.getMonths().ToString() + true.ToString());
				// As with new fees, the base credit rate is always the CF rate. The GF rate
				// applies only to the surcharge.
				weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), "CF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());
				logger.Debug("weightFeeRate = " + weightFeeRate.ToString() + debugKey);
				if (weight > 80000)
				{
					response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, weight) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + weight.ToString() + vehicle.getMonths().ToString() + true.ToString());
					overWeightRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, weight), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_RATE, overWeightRate.ToString());
					logger.Debug("overWeightFeeRate = " + overWeightRate.ToString() + debugKey);
					response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + weight.ToString() + "-" + 80000.ToString() + ")/" + 100.ToString());
					// The integer division truncates here as well, so an old weight of 80,150
					// gives a factor of 1.
					overWeightFactor = (weight - 80000) / 100;
					response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR, overWeightFactor.ToString());
					logger.Debug("overWeightFeeFactorBeforeRound = " + weight.ToString() + "-" + 80000.ToString() + "/" + 100.ToString());
					overWeightFactor = roundFee(overWeightFactor);
					logger.Debug("overWeightFeeFactorAfterRound = " + overWeightFactor.ToString());
					response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_FORMULA, overWeightRate.ToString() + "*" + overWeightFactor.ToString());
					totalOverWeightFee = overWeightRate * overWeightFactor;
					response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, totalOverWeightFee.ToString());
					logger.Debug("overWeightFee = " + totalOverWeightFee.ToString());
				}

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFeeRate.ToString() + "+" + totalOverWeightFee.ToString() + ")*(" + pctTrvl.ToString() + "/" + 100.ToString() + ")");
				double oldFees = ((weightFeeRate + totalOverWeightFee) * pctTrvl / 100);
				response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
				logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
				logger.Debug("EXIT" + debugKey);
			}
			// Computes fees for Vehicle type BUS
			else
			{
				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats.ToString());
				response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + 0.ToString() + vehicle.getMonths().ToString() + true.ToString());
				double seatFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
				logger.Debug("seatFeeRate = " + seatFeeRate.ToString() + debugKey);
				// The joined text has the same rate*seats form as the new-fee formula.
				response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, StringUtils.join(new object[]{seatFeeRate.ToString(), numberOfSeats.ToString()}, "*"));
				double seatFees = seatFeeRate * numberOfSeats;

				// The same minimum of 80 applies to the credit before proration, so old and new
				// bus amounts are computed on the same basis.
				if (seatFees < 80)
				{
					seatFees = 80;
				}
				response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, seatFees.ToString());
				logger.Debug("seatFees = " + seatFees.ToString());

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, seatFees.ToString() + "*(" + pctTrvl.ToString() + "/" + 100.ToString() + ")");
				double oldFees = (seatFees * pctTrvl) / 100;
				response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
				logger.Debug("oldFees = " + oldFees.ToString() + debugKey);
				logger.Debug("VehicleFeeResponse = " + response + debugKey);
				logger.Debug("EXIT" + debugKey);
			}
		}
	}

}
