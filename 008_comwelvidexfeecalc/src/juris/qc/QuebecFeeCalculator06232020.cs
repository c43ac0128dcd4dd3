/*
 * Computes a vehicle's new fee and its credit fee for this jurisdiction, and writes every
 * intermediate value and rate key into the response. Both methods follow the same path. They read
 * an optional exchange rate, then round the travel percentage and take the unladen weight in
 * kilograms or pounds as configured. Next they pick a rate path by vehicle type (BS, WR or
 * wrecker, or an axle-based weight group), look up the state fee with getFeeRate, prorate it by
 * travel percentage and round it. The rounding, weight-grouping and lookup helpers are inherited.
 * The credit is computed only when the vehicle has a positive month count; otherwise it is zero.
 */
namespace com.welvidex.feecalc.juris.qc {
    using System;
    using System.Diagnostics.CodeAnalysis;
    using com.welvidex.feecalc;
    using com.welvidex.feecalc.busobj;
    using com.welvidex.feecalc.constants;
    using com.welvidex.feecalc.dao;
    using com.welvidex.feecalc.dto;
    using com.welvidex.feecalc.juris.qc;
    using com.welvidex.feecalc.util;

[SuppressMessage("ReSharper", "All")]
    internal class QuebecFeeCalculator06232020 : QuebecFeeCalculator01022020 {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(QuebecFeeCalculator06232020));
    
/// <summary>
/// Returns nothing; its only output is the entries set on response, ending with
/// NEW_FEE_BEFORE_ROUND, which holds the value after both rounding passes.
/// </summary>
public override void getNewFees(com.welvidex.feecalc.busobj.Query query,
			com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction,
			com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, com.welvidex.feecalc.busobj.VehicleBase vehicle,
			com.welvidex.feecalc.dto.VehicleFeeResponse response)
		{
			// The debug key built from vehicle and jurisdiction is appended to each log line so
			// messages for one vehicle and jurisdiction can be told apart.
			String spacers = debugKey(vehicle, jurisdiction);
			logger.Debug(("ENTRY") + spacers);
			logger.Debug("Query = " + query + spacers);
			logger.Debug("FleetBase = " + fleet + spacers);
			logger.Debug("Jurisdiction = " + jurisdiction + spacers);
			logger.Debug("WeightGroup = " + weightGroup + spacers);
			logger.Debug("VehicleBase = " + vehicle + spacers);

			// When this flag is off, exchangeRate stays 1, so the multiplication at the end only
			// repeats the rounding and does not scale the fee.
			bool isCanFee = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1;
			if (isCanFee)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
				logger.Debug("exchangeRate = " + exchangeRate);
			}

			double modifiedPercentTravel = jurisdiction.getPercentTravelNew();
			// The raw percentage is stored before rounding, so the response shows the input while
			// the fee uses the rounded value.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, modifiedPercentTravel + "");
			modifiedPercentTravel = roundPercentageTravel(modifiedPercentTravel);
			logger.Debug("After rounding Mileage Percentage = " + modifiedPercentTravel);
			double stateFee = 0;
			int unladenWeight = 0;
			// Set to true only in the kilogram branch and passed to getFeeRate along with the
			// weight, so the lookup is told which unit the weight is in.
			bool isCanWgtInKg = false;

			// LOGIC TO FIND THE UNLADENWEIGHT
			if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
			{
				unladenWeight = vehicle.getUnladenWeightInKg();
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT_KG, unladenWeight + "");
				isCanWgtInKg = true;
			}
			else
			{
				unladenWeight = vehicle.getUnladenWeight();
				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight + "");
			}

			// There are three rate paths. BS takes its type from getVehicleType and uses the
			// unladen weight as is. WR or wrecker-flagged vehicles use the fixed type "WR" with
			// the unladen weight. All others convert weight and axle count into a weight group
			// first.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// LOGIC TO CALCULATE STATE FEE USING UNLADEN WEIGHT
				if (VehicleTypes.WR.Equals(vehicle.getVehicleType()) || vehicle.IsWrecker)
				{
					logger.Debug("unladenWeight = " + unladenWeight + spacers);
					// The key joins the same arguments later passed to getFeeRate, so it records
					// which rate row was looked up; the bool renders as "True".
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + "WR"
							+ (0) + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
							+ unladenWeight + vehicle.getMonths() + (true));
					stateFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), "WR", 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight,
							vehicle.getMonths(), true, isCanWgtInKg);
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, stateFee + "");
				}
				else
				{
					int maximumRegisteredAxle = vehicle.getCombinedAxels();
					if (maximumRegisteredAxle == 0)
					{
						// A combined axle count of zero is treated as six axles, so the weight
						// grouping below always gets a nonzero axle count.
						maximumRegisteredAxle = 6;
					}

					logger.Debug("maximumRegisteredAxle = " + maximumRegisteredAxle);

					// LOGIC TO CALCULATE STATE FEE USING UNLADEN WEIGHT
					int weight = 0;
					String weightGroupVehicleType = string.Empty;
					// The unit switch selects matching helpers for the weight group and its
					// vehicle type, and sets isCanWgtInKg again for the lookup.
					if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
					{
						weight = getWgtInKg(unladenWeight, maximumRegisteredAxle);
						weightGroupVehicleType = getVehicleTypeIfWgtInKg(vehicle, unladenWeight);
						isCanWgtInKg = true;
					}
					else
					{
						weight = getWgt(unladenWeight, maximumRegisteredAxle);
						weightGroupVehicleType = getVehicleType(vehicle, unladenWeight);
					}

					response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + weightGroupVehicleType
							+ (0) + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight
							+ vehicle.getMonths() + (true));
					// Here the lookup uses the grouped weight rather than the raw unladen weight,
					// and its result is stored under the age fee keys.
					stateFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), weightGroupVehicleType, 0,
							CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight,
							vehicle.getMonths(), true, isCanWgtInKg);
					response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, stateFee + "");
				}
			}
			else
			{
				logger.Debug("unladenWeight = " + unladenWeight + spacers);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
						+ getVehicleType(vehicle, unladenWeight) + (0) + CarrierTypes.ALL + CommadityClasses.A + 0
						+ vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + (true));
				stateFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
						getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
						vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true, isCanWgtInKg);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, stateFee + "");

			}

			// The stored formula uses the rounded percentage but leaves out the rounding steps.
			// For example, stateFee 500 and percentage 40 with rate 1 give "(500 *40/100)", which
			// works out to 200 before rounding.
			if (isCanFee)
			{
				// Storing the fee compute calculation in response object
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + stateFee + " *" + modifiedPercentTravel + "/" + 100 + ") *" + exchangeRate);
			}
			else
			{
				// Storing the fee compute calculation in response object
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + stateFee + " *" + modifiedPercentTravel + "/" + 100 + ")");
			}

			// LOGIC TO CALCULATE NEW FEE
			double newFees = 0;
			// Rounding runs twice: once after prorating and again after applying the exchange
			// rate, with roundFee followed by roundToFive each time.
			newFees = roundToFive(roundFee((stateFee * modifiedPercentTravel) / 100));
			newFees = roundToFive(roundFee(newFees * exchangeRate));
			// Storing the fee before round in response object
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
			logger.Debug("newFees = " + newFees + spacers);
			logger.Debug("VehicleFeeResponse = " + response + spacers);
			logger.Debug(("EXIT") + spacers);
		}

		/// <summary>
		/// Mirrors getNewFees, but uses the old travel percentage and the OLD and CREDIT response
		/// keys. Its final value is CREDIT_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getCreditFees(com.welvidex.feecalc.busobj.Query query,
			com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction,
			com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, com.welvidex.feecalc.busobj.VehicleBase vehicle,
			com.welvidex.feecalc.dto.VehicleFeeResponse response)
		{
			String spacers = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + spacers);
			logger.Debug("Query = " + query + spacers);
			logger.Debug("FleetBase = " + fleet + spacers);
			logger.Debug("Jurisdiction = " + jurisdiction + spacers);
			logger.Debug("WeightGroup = " + weightGroup + spacers);
			logger.Debug("VehicleBase = " + vehicle + spacers);

			double oldFees = 0;
			// With zero or negative months, no rate, weight or percentage is looked up. Only the
			// rounded zero credit and the log lines are produced.
			if (vehicle.getMonths() > 0)
			{
				bool isCanFee = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 1;
				if (isCanFee)
				{
					exchangeRate = query.getExchangeRate();
					// The rate is stored under the old key so the credit calculation can be read
					// separately from the new fee.
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
					logger.Debug("exchangeRate = " + exchangeRate);
				}

				// LOGIC TO ROUND THE PERCENT OF TRAVEL FOR VEHICLE
				double modifiedPercentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, modifiedPercentTravel + "");
				// Rounded with the same helper as the new fee, so both fees prorate on the same
				// percentage scale.
				modifiedPercentTravel = roundPercentageTravel(modifiedPercentTravel);
				logger.Debug("After rounding Mileage Percentage = " + modifiedPercentTravel);

				// LOGIC TO GET THE VEHICLE STATE FEE
				double stateFee = 0;
				int unladenWeight = 0;
				bool isCanWgtInKg = false;

				// LOGIC TO FIND THE UNLADENWEIGHT
				if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
				{
					// In this method the kilogram flag is set here and reused below, instead of
					// the configuration being read a second time.
					unladenWeight = vehicle.getUnladenWeightInKg();
					isCanWgtInKg = true;
					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT_KG, unladenWeight + "");
					logger.Debug("unladenWeight = " + unladenWeight + spacers);
				}
				else
				{
					unladenWeight = vehicle.getUnladenWeight();
					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight + "");
					logger.Debug("unladenWeight = " + unladenWeight + spacers);
				}

				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					// LOGIC TO CALCULATE STATE FEE USING UNLADEN WEIGHT
					if (VehicleTypes.WR.Equals(vehicle.getVehicleType()) || vehicle.IsWrecker)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + "WR"
								+ (0) + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
								+ unladenWeight + vehicle.getMonths() + (true));
						stateFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), "WR", 0,
								CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
								unladenWeight, vehicle.getMonths(), true, isCanWgtInKg);
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, stateFee + "");
					}
					else
					{
						int maximumRegisteredAxle = vehicle.getCombinedAxels();
						if (maximumRegisteredAxle == 0)
						{
							maximumRegisteredAxle = 6;
						}

						// The unit choice follows isCanWgtInKg set above; it picks the same helper
						// pairs that getNewFees picks.
						int weight = isCanWgtInKg ? getWgtInKg(unladenWeight, maximumRegisteredAxle)
								: getWgt(unladenWeight, maximumRegisteredAxle);
						String weightGroupVehicleType = isCanWgtInKg ? getVehicleTypeIfWgtInKg(vehicle, unladenWeight)
								: getVehicleType(vehicle, unladenWeight);
						// This key carries the grouped weight, matching the weight argument of the
						// lookup that follows.
						response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
								+ weightGroupVehicleType + (0) + CarrierTypes.ALL + CommadityClasses.A + 0
								+ vehicle.getFeeComputationDate() + weight
								+ vehicle.getMonths() + (true));
						stateFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
								weightGroupVehicleType, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
								vehicle.getFeeComputationDate(),
								weight, vehicle.getMonths(), true,
								isCanWgtInKg);
						response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, stateFee + "");
					}
				}
				else
				{
					// For BS vehicles, the unladen weight is recorded under the pound key only in
					// pound mode; the kg setting already stored it under the kg key above.
					if (!isCanWgtInKg)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight + "");
					}
					logger.Debug("unladenWeight = " + unladenWeight + spacers);
					// The vehicle type comes from getVehicleType under either unit setting, and
					// the raw unladen weight is the lookup weight.
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
							+ getVehicleType(vehicle, unladenWeight) + (0) + CarrierTypes.ALL + CommadityClasses.A + 0
							+ vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + (true));
					stateFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
							getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
							vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true, isCanWgtInKg);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, stateFee + "");
				}

				if (isCanFee)
				{
					// Storing the fee compute calculation in response object
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + stateFee + " *" + modifiedPercentTravel + "/" + 100 + ") *" + exchangeRate);
				}
				else
				{
					// Storing the fee compute calculation in response object
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + stateFee + " *" + modifiedPercentTravel + "/" + 100 + ")");
				}

				// LOGIC TO CALCULATE OLD FEE
				oldFees = 0;

				// Unlike getNewFees, the result after the exchange rate gets only roundFee here;
				// roundToFive is applied once more after the months check.
				oldFees = roundToFive(roundFee((stateFee * modifiedPercentTravel) / 100));
				oldFees = roundFee(oldFees * exchangeRate);
			}

			// Applied outside the months check, so a skipped credit of zero also passes through
			// the same final rounding before being stored.
			oldFees = roundToFive(oldFees);
			// Storing the fee before round in response object
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
			logger.Debug("oldFees = " + oldFees + spacers);
			logger.Debug("VehicleFeeResponse = " + response + spacers);
			logger.Debug(("EXIT") + spacers);
		}
	}
}
