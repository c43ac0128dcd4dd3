/*
 * Overrides the new-fee and credit-fee calculations with a unit switch read from the
 * canadian-wgt-in-kg setting. With the setting on, maximum gross weight comes from the kilogram
 * inputs and a per-seat factor of 68, is recorded under the _KG response keys, and isKg is passed
 * as true to the getFeeRate overload that takes it. With it off, the factor is 150 and the plain
 * keys are used. The credit calculation skips all weight and rate work when the vehicle has no
 * positive months and then records a credit of zero. Type codes and rounding come from the
 * inherited chain.
 */
namespace com.welvidex.feecalc.juris.nl
{
	using System;
	using com.welvidex.feecalc;
	using com.welvidex.feecalc.busobj;
	using com.welvidex.feecalc.util;
	using com.welvidex.feecalc.dto;
	using com.welvidex.feecalc.constants;

	public class NewfoundlandAndLabradorFeeCalculator01022020 : NewfoundlandAndLabradorFeeCalculator09012015
    {

		/// <summary>
		/// This class has its own static logger, so debug entries from these overrides carry this
		/// type's name.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NewfoundlandAndLabradorFeeCalculator01022020));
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
			// Set to true only when a kilogram branch runs. It is passed to getFeeRate alongside
			// mgw, because the number alone does not show its unit.
			bool isKg = false;

			if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
			{
				seats = vehicle.getSeats();
				response.set(HandCalcKeys.NEW_VEHICLE_SEATS, seats);
				// The setting is read separately in each branch and on every call. With it on, 40
				// seats and 9000 unladen from getUnladenWeightInKg give 40*68+9000 = 11720,
				// recorded under the _KG keys instead of the plain ones.
				if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
				{
					unladenWt = vehicle.getUnladenWeightInKg();
					response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT_KG, unladenWt);
					mgw = (seats * 68) + unladenWt;
					response.set(HandCalcKeys.NEW_VEHICLE_MGW_FORMULA, "((" + seats.ToString() + "*68)+" + unladenWt.ToString() + ")");
					response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, mgw.ToString());
					isKg = true;
				}
				else
				{
					unladenWt = vehicle.getUnladenWeight();
					response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWt);
					mgw = (seats * 150) + unladenWt;
					response.set(HandCalcKeys.NEW_VEHICLE_MGW_FORMULA, "((" + seats.ToString() + "*150)+" + unladenWt.ToString() + ")");
					response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, mgw.ToString());
				}
			}
			else
			{
				if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
				{
					// Vehicles of other types read the group weight through getWeightInKg or
					// getWeight, matching the unit chosen for the seat-based path.
					mgw = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, mgw.ToString());
					isKg = true;
				}
				else
				{
					mgw = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, mgw.ToString());
				}
			}
			logger.Debug("MaximumGrossWeight = " + mgw.ToString() + key);

			bool calcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

			double exchangeRate = 1.0;
			if (calcCanadianFeeInUsDollar)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString());
				logger.Debug("exchangeRate = " + exchangeRate.ToString());
			}

			// Built from the same values passed to getFeeRate below; the key ends with false for a
			// new fee.
			var vcWeightFeeKey = jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + (0).ToString()
					+ CarrierTypes.ALL + CommadityClasses.A + (0).ToString() + vehicle.getFeeComputationDate() + mgw.ToString() + vehicle.getMonths().ToString() + false.ToString();
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, vcWeightFeeKey);

			// This twelve-argument overload adds isKg after the new/credit flag.
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
					vehicle.getFeeComputationDate(), mgw, vehicle.getMonths(), false, isKg);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString());
			logger.Debug("feeRate = " + feeRate.ToString() + key);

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
			
			// Example with the US-dollar setting on: a rate of 400, an exchange rate of 0.8 and 30
			// percent give 400*0.8*30/100 = 96.
			double newFees = (feeRate) * (exchangeRate) * (percentageTravel) / 100;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
			logger.Debug("newFees = " + newFees.ToString() + key);

			logger.Debug("VehicleFeeResponse = " + response + key);

			logger.Debug("EXIT" + key);
		}

		/// <summary>
		/// The credit counterpart of getNewFees. It writes under OLD_ and CREDIT_ keys, reads
		/// getPercentTravelOld and passes true as the credit flag to getFeeRate.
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

			// Starts at zero, so a vehicle with zero or negative months still gets
			// CREDIT_FEE_BEFORE_ROUND set, to 0, without any lookup.
			double oldFees = 0;
			bool isKg = false;

			// Only positive months reach the weight, exchange-rate and rate steps. Otherwise none
			// of the OLD_ weight, rate or formula keys are written.
			if (vehicle.getMonths() > 0)
			{
				int seats = 0;
				int unladenWt = 0;
				int mgw = 0;

				if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
				{
					// The seat count is read inside each unit branch here. Both branches record it
					// under OLD_VEHICLE_SEATS before computing mgw, using 68 per seat for
					// kilograms and 150 otherwise.
					if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
					{
						seats = vehicle.getSeats();
						response.set(HandCalcKeys.OLD_VEHICLE_SEATS, seats);
						unladenWt = vehicle.getUnladenWeightInKg();
						response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT_KG, unladenWt);
						mgw = (seats * 68) + unladenWt;
						response.set(HandCalcKeys.OLD_VEHICLE_MGW_FORMULA, "((" + seats.ToString() + "*68)+" + unladenWt.ToString() + ")");
						response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, mgw.ToString());
						isKg = true;
					}
					else
					{
						seats = vehicle.getSeats();
						response.set(HandCalcKeys.OLD_VEHICLE_SEATS, seats);
						unladenWt = vehicle.getUnladenWeight();
						response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWt);
						mgw = (seats * 150) + unladenWt;
						response.set(HandCalcKeys.OLD_VEHICLE_MGW_FORMULA, "((" + seats.ToString() + "*150)+" + unladenWt.ToString() + ")");
						response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, mgw.ToString());
					}
				}
				else
				{
					if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
					{
						mgw = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
						response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, mgw.ToString());
						isKg = true;
					}
					else
					{
						mgw = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
						response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, mgw.ToString());
					}
				}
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
						vehicle.getFeeComputationDate(), mgw, vehicle.getMonths(), true, isKg);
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
				
				// Example: a rate of 250, an exchange rate of 1.0 and 40 percent give 100. This
				// line runs only when months is positive.
				oldFees = feeRate * exchangeRate * percentageTravel / 100;
			}
			// Written outside the months check, so the response always carries a credit value:
			// either the product or 0.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
			logger.Debug("oldFees = " + oldFees.ToString() + key);

			logger.Debug("VehicleFeeResponse = " + response + key);

			logger.Debug("EXIT" + key);
		}



	}
}
