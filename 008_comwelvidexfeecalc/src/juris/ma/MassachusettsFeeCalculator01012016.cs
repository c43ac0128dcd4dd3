/*
 * Computes a vehicle's new-jurisdiction fee and its credit (old-jurisdiction) fee, writing each
 * lookup key, rate, formula and pre-rounding total into the response as strings for a hand
 * calculation. For non-bus vehicles it takes a CF weight rate and, above 84,000 lbs, adds a GF
 * rate times the excess weight in whole thousands of pounds. The sum is then prorated by the
 * rounded mileage percentage. Buses instead use a BF per-seat rate with an 80 minimum, prorated
 * the same way. The credit fee follows the same steps with the old percentage and OLD_/CREDIT_
 * keys, but only when the vehicle has months greater than zero. Rates, rounding and vehicle type
 * codes come from inherited helpers, and neither fee is rounded here.
 */
namespace com.welvidex.feecalc.juris.ma
{
	using System;
	using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
	using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
	using FeeTypes = com.welvidex.feecalc.constants.FeeTypes;
	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
	using Query = com.welvidex.feecalc.busobj.Query;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
	using ILog = com.welvidex.feecalc.util.ILog;
	using LogFactory = com.welvidex.feecalc.util.LogFactory;
	using StringUtils = com.welvidex.feecalc.util.StringUtils;
	/// <summary>
	/// Fee Calculator method override
	/// Fee Rules 01/2016.
	/// </summary>
	public class MassachusettsFeeCalculator01012016 : MassachusettsFeeCalculator12012009
	{
		/// <summary>
		/// Logger for the application. </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(MassachusettsFeeCalculator01012016));

		/// <summary>
		/// Method to get the FeeType based on a given vehicle.
		/// </summary>
		/// <param name="vehicle"> </param>
		/// <param name="maxGrossWt"> </param>
		public string getFeeType(VehicleBase vehicle, int maxGrossWt)
		{
			// Bus vehicles use BF; other vehicles use GF above 84,000 lbs, otherwise CF
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// The test is strictly greater than, so exactly 84,000 lbs gives CF and 84,001
				// gives GF. The bus check comes first, so the weight is ignored for buses, which
				// is why the bus paths pass 0.
				if (maxGrossWt > 84000)
				{
					return FeeTypes.GF;
				}
				else
				{
					return FeeTypes.CF;
				}
			}
			else
			{
				return FeeTypes.BF;
			}
		}

		/// <summary>
		/// Method 01/2016 - Modify No.1 Method to compute New Fees.
		/// </summary>
		/// <param name="query"> </param>
		/// <param name="fleet"> </param>
		/// <param name="jurisdiction"> </param>
		/// <param name="weightGroup"> </param>
		/// <param name="vehicle"> </param>
		/// <param name="response"> </param>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
		  // This suffix is appended to every log line below so entries can be matched to one
		  // vehicle and jurisdiction.
		  String debugKey = this.debugKey(vehicle, jurisdiction);
		  logger.Debug("ENTRY" + debugKey);
		  logger.Debug("Query = " + query + debugKey);
		  logger.Debug("FleetBase = " + fleet + debugKey);
		  logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
		  logger.Debug("WeightGroup = " + weightGroup + debugKey);
		  logger.Debug("VehicleBase = " + vehicle + debugKey);

		  // The weight is looked up from the vehicle's weight group number within this
		  // jurisdiction. It drives both the CF rate lookup and the over-84,000 test.
		  int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
		  response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
		  logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);
		  double mileagePercentage = jurisdiction.getPercentTravelNew();
		  // The raw percentage is stored before rounding, so the response shows the unrounded
		  // input while the formula and the fee use the rounded value.
		  response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
		  mileagePercentage = roundPercentageTravel(mileagePercentage);
		  logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
		  /* MA Rule No.1 - 01/2016
		    newFees = (weightFees + overWeightFees)*mileagePercentage/100
		    Bus: newFees = seatFees*mileagePercentage/100, seatFees at least 80
		    Determine if the vehicle type is Bus or Non-Bus
		  */
		  if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
		  {
			double weightFeeRate = 0.0;
			double overWeightFeeRate = 0.0;
			double overWeightFees = 0.0;
			// The key string is built from the same eleven values passed to getFeeRate on the next
			// line, so the response records which lookup produced the rate. The trailing bool
			// concatenates as "True". Keep the key and the lookup in step when changing either.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "CF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
			// The base weight rate always uses CF, even above 84,000 lbs. The GF amount is added
			// separately below rather than replacing this rate.
			weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), "CF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFeeRate.ToString());
			logger.Debug("weightFeeRate = " + weightFeeRate + debugKey);
			// NEW - If gross weight > 84,000 lbs
			if (maxGrossWeight > 84000)
			{
			  response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, maxGrossWeight) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
			  // Inside this branch getFeeType always returns GF, because the vehicle is not a bus
			  // and the weight exceeds 84,000.
			  overWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, maxGrossWeight), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
			  response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_RATE, overWeightFeeRate.ToString());
			  logger.Debug("overWeightFeeRate = " + overWeightFeeRate + debugKey);
			  response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maxGrossWeight + "-" + 84000 + ")/" + 1000);
			  // Dividing by 1000.0 keeps the fraction; integer division would truncate before
			  // Ceiling. For 90,500 lbs, 6,500 / 1000.0 = 6.5, which is stored unrounded, then
			  // raised to 7, so a partial thousand pounds is charged as a whole one.
			  double overWeightFeeFactor = (maxGrossWeight - 84000) / 1000.0;
			  response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR, overWeightFeeFactor.ToString());
			  logger.Debug("overWeightFeeFactorBeforeRound = " + maxGrossWeight + "-" + 84000 + "/" + 1000);
			  overWeightFeeFactor = Math.Ceiling(overWeightFeeFactor);
			  logger.Debug("overWeightFeeFactorAfterRound = " + overWeightFeeFactor);
			  response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE_FORMULA, overWeightFeeRate + "*" + overWeightFeeFactor);
			  // With a GF rate of 10 and a factor of 7, the over-weight fee is 70.
			  overWeightFees = overWeightFeeRate * overWeightFeeFactor;
			  response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, overWeightFees.ToString());
			  logger.Debug("overWeightFee = " + overWeightFees);
			}
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFeeRate + "+" + overWeightFees + ")*(" + mileagePercentage + "/100)");
			// overWeightFees stays 0 at or below 84,000 lbs. Example: a weight rate of 1,200 plus
			// 70 at 25 percent gives 1,270 × 25 / 100 = 317.5. The result is only recorded as the
			// before-round value, since this method returns nothing.
			double newFees = (weightFeeRate + overWeightFees) * mileagePercentage / 100;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
			logger.Debug("newFees = " + newFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		  }
		  else
		  {
			// The seat count multiplies the seat rate. Zero seats gives a zero product, which the
			// minimum below then lifts to 80.
			int numberOfSeats = vehicle.getSeats();
			logger.Debug("numberOfSeats = " + numberOfSeats);
			// NEW - Get fee amount for Bus vehicle type.
			response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
			// The weight argument is 0, and getFeeType(vehicle, 0) returns BF for a bus, so weight
			// plays no part in the bus rate.
			double seatFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
			logger.Debug("seatFeeRate = " + seatFeeRate + debugKey);
			response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, seatFeeRate.ToString() + "*" + numberOfSeats);
			double seatFees = seatFeeRate * numberOfSeats;
			// The 80 minimum applies before proration: a rate of 2.5 × 20 seats = 50 is raised to
			// 80, and at 60 percent that becomes 48. The prorated fee can therefore fall below 80.
			if (seatFees < 80)
			{
			  seatFees = 80;
			}
			response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, seatFees.ToString());
			logger.Debug("seatFees = " + seatFees);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, seatFees + "*(" + mileagePercentage + "/100)");
			double newFees = seatFees * mileagePercentage / 100;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
			logger.Debug("newFees = " + newFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		  }
		}

		/// <summary>
		/// Method 01/2016 - Modify No.1 Method to compute Credit Fees.
		/// </summary>
		/// <param name="query"> </param>
		/// <param name="fleet"> </param>
		/// <param name="jurisdiction"> </param>
		/// <param name="weightGroup"> </param>
		/// <param name="vehicle"> </param>
		/// <param name="response"> </param>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
		  String debugKey = this.debugKey(vehicle, jurisdiction);
		  logger.Debug("ENTRY" + debugKey);
		  logger.Debug("Query = " + query + debugKey);
		  logger.Debug("FleetBase = " + fleet + debugKey);
		  logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
		  logger.Debug("WeightGroup = " + weightGroup + debugKey);
		  logger.Debug("VehicleBase = " + vehicle + debugKey);
		  // The credit is computed only for a positive month count. At zero or below, nothing is
		  // written to the response, so no OLD_ or CREDIT_ keys appear.
		  if (vehicle.getMonths() > 0)
		  {
			int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
			logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);
			// The old-jurisdiction percentage goes through the same roundPercentageTravel step as
			// the new one, with the raw value recorded first.
			double mileagePercentage = jurisdiction.getPercentTravelOld();
			response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
			/* MA Rule No.1 - 01/2016
			   oldFees = (weightFees + overWeightFees)*mileagePercentage/100
			   Bus: oldFees = seatFees*mileagePercentage/100, seatFees at least 80
			   Determine if the vehicle type is Bus or Non-Bus
			 */
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
			  double weightFeeRate = 0.0;
			  double overWeightFeeRate = 0.0;
			  double overWeightFees = 0.0;
			  // This uses the same key-and-lookup pair as the new-fee path, including the fixed CF
			  // fee type, but records it under OLD_ keys.
			  response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + "CF" + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
			  weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), "CF", getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
			  // This writes the rate into OLD_VEHICLE_WEIGHT_FEE, leaving the lookup key
			  // recorded just above.
			  response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFeeRate);
			  logger.Debug("weightFeeRate = " + weightFeeRate + debugKey);
			  // OLD - If gross weight > 84,000 lbs
			  if (maxGrossWeight > 84000)
			  {
				// As in the new-fee path, getFeeType resolves to GF here because only non-bus
				// vehicles above 84,000 lbs reach this point.
				response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, maxGrossWeight) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
				overWeightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, maxGrossWeight), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_RATE, overWeightFeeRate.ToString());
				logger.Debug("overWeightFeeRate = " + overWeightFeeRate + debugKey);
				response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "(" + maxGrossWeight + "-" + 84000 + ")/" + 1000);
				// The factor rules match the new-fee path: floating division, the unrounded value
				// recorded, then rounded up to whole thousands of pounds.
				double overWeightFeeFactor = (maxGrossWeight - 84000) / 1000.0;
				response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR, overWeightFeeFactor.ToString());
				logger.Debug("overWeightFeeFactorBeforeRound = " + maxGrossWeight + "-" + 84000 + "/" + 1000);
				overWeightFeeFactor = Math.Ceiling(overWeightFeeFactor);
				logger.Debug("overWeightFeeFactorAfterRound = " + overWeightFeeFactor);
				response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE_FORMULA, overWeightFeeRate + "*" + overWeightFeeFactor);
				overWeightFees = overWeightFeeRate * overWeightFeeFactor;
				response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, overWeightFees.ToString());
				logger.Debug("overWeightFee = " + overWeightFees);
			  }
			  response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFeeRate + "+" + overWeightFees + ")*(" + mileagePercentage + "/100)");
			  // This mirrors the new-fee total but feeds CREDIT_FEE_BEFORE_ROUND. It uses the old
			  // rounded percentage, so the same vehicle can get different new and credit amounts.
			  double oldFees = (weightFeeRate + overWeightFees) * mileagePercentage / 100;
			  response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
			  logger.Debug("oldFees = " + oldFees + debugKey);
			  logger.Debug("VehicleFeeResponse = " + response + debugKey);
			  logger.Debug("EXIT" + debugKey);
			}
			else
			{
			  int numberOfSeats = vehicle.getSeats();
			  logger.Debug("numberOfSeats = " + numberOfSeats);
			  // OLD - Get fee amount for Bus vehicle type.
			  response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, 0) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
			  // This is the same BF seat-rate lookup as the new-fee bus path, with weight passed
			  // as 0.
			  double seatFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, 0), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
			  logger.Debug("seatFeeRate = " + seatFeeRate + debugKey);
			  response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, StringUtils.join(new string[] {seatFeeRate.ToString(), numberOfSeats.ToString()}, "*"));
			  double seatFees = seatFeeRate * numberOfSeats;
			  // The credit path applies the same 80 minimum before proration, so the new and
			  // credit bus fees differ only by their mileage percentages.
			  if (seatFees < 80)
			  {
				seatFees = 80;
			  }
			  response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, "" + seatFees);
			  logger.Debug("seatFees = " + seatFees);
			  response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, seatFees + "*(" + mileagePercentage + "/100)");
			  double oldFees = seatFees * mileagePercentage / 100;
			  response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
			  logger.Debug("oldFees = " + oldFees + debugKey);
			  logger.Debug("VehicleFeeResponse = " + response + debugKey);
			  logger.Debug("EXIT" + debugKey);
			}
		  }
		}

	}
}
