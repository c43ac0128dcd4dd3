/*
 * Supplies shared behavior for a family of jurisdiction fee calculators built on
 * VehicleFeeCalculator. It provides two-decimal rounding, fixed fee and vehicle type codes, false
 * answers for the deletion-credit and fleet-transfer questions, and the new-fee and credit-fee
 * calculations. Both fee methods follow one path: derive a maximum gross weight, optionally take
 * an exchange rate, look up a rate through getFeeRate, then multiply by the rounded travel
 * percentage over 100. Every intermediate value is recorded in the response under HandCalcKeys
 * entries. The two methods differ only in the key prefix, the travel percentage they read and the
 * last flag passed to getFeeRate.
 */
using System;
using com.welvidex.feecalc;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;


namespace com.welvidex.feecalc.juris.nl
{
	public abstract class NewfoundlandAndLabradorFeeCalculator : VehicleFeeCalculator
	{

		/// <summary>
		/// A static logger shared by all instances; every debug line appends the string from
		/// debugKey, so a line can be traced to its vehicle and jurisdiction.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NewfoundlandAndLabradorFeeCalculator));


		/// <summary>
		/// Method calculateBaseJurisFee
		/// 
		/// </summary>
		/// <param name="request"></param>
		/// <param name="response"></param>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{

		}


		/// <summary>
		/// Method roundFee
		/// 
		/// </summary>
		/// <param name="r"></param>
		/// 
		/// <returns type="double"></returns>
		public override double roundFee(double r)
		{
			int zeroPoints = 2;
			// The double is cast to decimal before rounding, so the midpoint rule applies to the
			// decimal value. AwayFromZero sends halves outward for both signs: 12.345 becomes
			// 12.35 and -2.505 becomes -2.51.
			decimal roundedValue = decimal.Round((decimal)r, zeroPoints, MidpointRounding.AwayFromZero);
			return (double)roundedValue;
		}


		/// <summary>
		/// Method getFeeType
		/// 
		/// </summary>
		/// <param name="vehicle"></param>
		/// 
		/// <returns type="string"></returns>
		public string getFeeType(VehicleBase vehicle)
		{
			// Ignores the vehicle and always returns FeeTypes.CF; the value is used in both the
			// recorded rate key and the getFeeRate lookup.
			return FeeTypes.CF;
		}

		/// <summary>
		/// Method getVehicleType
		/// 
		/// </summary>
		/// <param name="vehicle"></param>
		/// 
		/// <returns type="string"></returns>
		public string getVehicleType(VehicleBase vehicle)
		{
			// Ignores the vehicle and always returns VehicleTypes.AA, which is used in the same
			// two places as the fee type.
			return VehicleTypes.AA;
		}


		/// <summary>
		/// Method isCreditAllowedOnDelete
		/// 
		/// </summary>
		/// 
		/// <returns type="bool"></returns>
		public override bool isCreditAllowedOnDelete()
		{
			// This method and the two flag methods below return false unconditionally, without
			// reading any request or vehicle data.
			return false;
		}

		/// <summary>
		/// Method isFleetToFleetTransferAllowed
		/// 
		/// </summary>
		/// 
		/// <returns type="bool"></returns>
		public override bool isFleetToFleetTransferAllowed()
		{
			return false;
		}

		/// <summary>
		/// Method isBaseJurisAllowsCreditOnFleetTransfer
		/// 
		/// </summary>
		/// 
		/// <returns type="bool"></returns>
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return false;
		}

		/// <summary>
		/// Computes the unrounded fee for the new registration and returns nothing. It writes each
		/// input and the formula text to the response so the hand calculation can be reproduced;
		/// roundFee is not applied here.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
			VehicleBase vehicle, VehicleFeeResponse response)
		{
			string key = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + key);
			logger.Debug("Query = " + query + key);
			logger.Debug("FleetBase = " + fleet + key);
			logger.Debug("Jurisdiction = " + jurisdiction + key);
			logger.Debug("WeightGroup = " + weightGroup + key);
			logger.Debug("VehicleBase = " + vehicle + key);

			int seats = 0;
			int unladenWt = 0;
			int mgw = 0;

			// Vehicles of type VehicleTypes.BS derive weight from seats and unladen weight: 40
			// seats and 20000 unladen give 40*150+20000 = 26000, and the formula string records
			// the same pieces. Every other type reads the weight stored for its group number in
			// this jurisdiction.
			if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
			{
				seats = vehicle.getSeats();
				response.set(HandCalcKeys.NEW_VEHICLE_SEATS, seats);
				unladenWt = vehicle.getUnladenWeight();
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWt);
				mgw = (seats * 150) + unladenWt;
				response.set(HandCalcKeys.NEW_VEHICLE_MGW_FORMULA, "((" + seats.ToString() + "*150)+" + unladenWt.ToString() + ")");
			}
			else
			{
				mgw = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			}
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, mgw.ToString());
			logger.Debug("MaximumGrossWeight = " + mgw.ToString() + key);

			// The setting is read on every call. When it is off, the exchange rate stays 1.0, so
			// the product is unchanged and only the recorded formula leaves the rate out.
			bool calcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

			double exchangeRate = 1.0;
			if (calcCanadianFeeInUsDollar)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString());
				logger.Debug("exchangeRate = " + exchangeRate.ToString());
			}

			// Concatenates the same values passed to getFeeRate below, in the same order, so the
			// recorded key shows which rate was looked up. Changing one call without the other
			// makes the two disagree.
			var vcWeightFeeKey = jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + (0).ToString()
					+ CarrierTypes.ALL + CommadityClasses.A + (0).ToString() + vehicle.getFeeComputationDate() + mgw.ToString() + vehicle.getMonths().ToString() + false.ToString();
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, vcWeightFeeKey);

			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
					vehicle.getFeeComputationDate(), mgw, vehicle.getMonths(), false);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString());
			logger.Debug("feeRate = " + feeRate.ToString() + key);

			// The raw percentage is recorded before rounding, while the formula string and the fee
			// use the value returned by roundPercentageTravel.
			double percentageTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString());
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());
			
			if (calcCanadianFeeInUsDollar)
			{
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*" + exchangeRate.ToString() + "*(" + percentageTravel.ToString() + "/" + (100).ToString() + ")");
			}
			else
			{
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + percentageTravel.ToString() + "/" + (100).ToString() + ")");
			}
			
			// Example: a rate of 500, an exchange rate of 0.75 and 25 percent give 500*0.75*25/100
			// = 93.75.
			double newFees = (feeRate) * (exchangeRate) * (percentageTravel) / 100;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
			logger.Debug("newFees = " + newFees.ToString() + key);

			logger.Debug("VehicleFeeResponse = " + response + key);

			logger.Debug("EXIT" + key);
		}

		/// <summary>
		/// The credit counterpart of getNewFees, with the same weight and rate steps. It writes
		/// under OLD_ and CREDIT_ keys, reads getPercentTravelOld and passes true as the last
		/// getFeeRate argument, which also ends the recorded key.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
				VehicleBase vehicle, VehicleFeeResponse response)
		{
			string key = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + key);
			logger.Debug("Query = " + query + key);
			logger.Debug("FleetBase = " + fleet + key);
			logger.Debug("Jurisdiction = " + jurisdiction + key);
			logger.Debug("WeightGroup = " + weightGroup + key);
			logger.Debug("VehicleBase = " + vehicle + key);

			int seats = 0;
			int unladenWt = 0;
			int mgw = 0;

			if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
			{
				seats = vehicle.getSeats();
				response.set(HandCalcKeys.OLD_VEHICLE_SEATS, seats);
				unladenWt = vehicle.getUnladenWeight();
				response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWt);
				mgw = (seats * 150) + unladenWt;
				response.set(HandCalcKeys.OLD_VEHICLE_MGW_FORMULA, "((" + seats.ToString() + "*150)+" + unladenWt.ToString() + ")");
			}
			else
			{
				mgw = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			}
			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, mgw.ToString());
			logger.Debug("MaximumGrossWeight = " + mgw.ToString() + key);

			bool calcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

			double exchangeRate = 1.0;
			if (calcCanadianFeeInUsDollar)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString());
				logger.Debug("exchangeRate = " + exchangeRate.ToString());
			}

			var vcWeightFeeKey = jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + (0).ToString()
					+ CarrierTypes.ALL + CommadityClasses.A + (0).ToString() + vehicle.getFeeComputationDate() + mgw.ToString() + vehicle.getMonths().ToString() + true.ToString();
			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, vcWeightFeeKey);

			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
					vehicle.getFeeComputationDate(), mgw, vehicle.getMonths(), true);
			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString());
			logger.Debug("feeRate = " + feeRate.ToString() + key);

			double percentageTravel = jurisdiction.getPercentTravelOld();
			response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString());
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel.ToString());

			if (calcCanadianFeeInUsDollar)
			{
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*" + exchangeRate.ToString() + "*(" + percentageTravel.ToString() + "/" + (100).ToString() + ")");
			}
			else
			{
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*(" + percentageTravel.ToString() + "/" + (100).ToString() + ")");
			}
			
			// Same formula as the new fee: a rate of 300, an exchange rate of 1.0 and 50 percent
			// give 150.
			double oldFees = feeRate * exchangeRate * percentageTravel / 100;
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
			logger.Debug("oldFees = " + oldFees.ToString() + key);

			logger.Debug("VehicleFeeResponse = " + response + key);

			logger.Debug("EXIT" + key);
		}
	}
}
