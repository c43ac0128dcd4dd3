/*
 * Computes Nova Scotia new fees and credit fees on top of NovaScotiaFeeCalculator01022020, steered
 * by two configuration switches read inside each method. One switch picks whether the gross weight
 * is taken in kilograms, and that choice is passed to the rate lookup. The other picks whether the
 * fee is multiplied by the query's exchange rate. Both methods round the rate times the travel
 * percentage with roundFee before converting, and record each intermediate value under
 * hand-calculation keys. Credit is computed only for a positive month count.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;


namespace com.welvidex.feecalc.juris.ns
{
	public class NovaScotiaFeeCalculator08062020 : NovaScotiaFeeCalculator01022020
	{
		/// <summary>
		/// Private to this class, so lines logged here are tagged with this type rather than the
		/// parent's.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NovaScotiaFeeCalculator08062020));
		public NovaScotiaFeeCalculator08062020()
		{
		}

		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			// Placeholder only; both branches below assign the weight before it is used.
			int maxGrossWeight = 0;
			bool isCanadianWeighInKg = false;
			// When the switch is set, the kilogram weight is recorded under the _KG key, and
			// isCanadianWeighInKg tells getFeeRate which unit maxGrossWeight is in.
			if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
			{
				maxGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, maxGrossWeight + "");
				isCanadianWeighInKg = true;
			}
			else
			{
				maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
			}
			logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);

			// The exchange rate stays 1.0 unless the switch is on, so the final multiplication
			// leaves the fee unchanged by default. The rate is recorded only when it is used.
			bool calcInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1.0;

			if (calcInUSDollar)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
				logger.Debug("exchangeRate = " + exchangeRate);
			}

			// Built from the same values as the lookup below, with maxGrossWeight in whichever
			// unit was chosen above.
			response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
			// The extra final argument passes the unit choice to the lookup.
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true, isCanadianWeighInKg);
			response.set(HandCalcKeys.NEW_FEE_RATE, feeRate + "");
			logger.Debug("feeRate = " + feeRate + debugKey);
			double mileagePercentage = jurisdiction.getPercentTravelNew();

			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
			mileagePercentage = roundPercentageTravel(mileagePercentage);

			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

			// The compute text names roundFee and the exchange rate only when conversion is on.
			if (calcInUSDollar)
			{
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, "roundFee(" + feeRate + "*(" + mileagePercentage + "/" + 100 + "))*" + exchangeRate);
			}
			else
			{
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
			}

			// Rounding comes before conversion, so a converted fee can have more than two
			// decimals. Example: a rate of 400 and a percentage of 25 give 100; roundFee is
			// applied, and if it leaves 100 unchanged, an exchange rate of 0.75 yields 75. Here
			// mileagePercentage / 100 is evaluated first, unlike New Mexico's rate * percentage /
			// 100.
			double newFees = roundFee(feeRate * (mileagePercentage / 100)) * exchangeRate;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
			logger.Debug("newFees = " + newFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);
			double creditFees = 0.0;
			// With no months there is no credit. creditFees stays 0.0, no configuration or rate
			// lookup happens, and only the zero before-round credit is written.
			if (vehicle.getMonths() > 0)
			{
				int maxGrossWeight = 0;
				bool isCanadianWeighInKg = false;
				// Same unit switch as in getNewFees, but it writes the OLD weight keys.
				if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
				{
					maxGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, maxGrossWeight + "");
					isCanadianWeighInKg = true;
				}
				else
				{
					maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
				}
				logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);

				bool calcInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 1.0;

				// The exchange rate comes from the same query as for new fees and is recorded
				// under the OLD key.
				if (calcInUSDollar)
				{
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
					logger.Debug("exchangeRate = " + exchangeRate);
				}

				response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(vehicle) + this.getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
				double feeRate = getFeeRate(jurisdiction.getJurisdiction(), this.getFeeType(vehicle), this.getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true, isCanadianWeighInKg);
				response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate + "");
				logger.Debug("Credit Fee Rate = " + feeRate + debugKey);
				// Credit uses the old travel percentage, where new fees use the new one.
				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

				if (calcInUSDollar)
				{
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "roundFee(" + feeRate + "*(" + mileagePercentage + "/" + 100 + "))*" + exchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
				}

				// Same round-then-convert order as getNewFees. Example: a rate of 200 and an old
				// percentage of 50 give 100; roundFee is applied before the exchange rate
				// multiplies it.
				creditFees = roundFee(feeRate * (mileagePercentage / 100)) * exchangeRate;
			}
			// Set on both paths, so the response always has a credit entry, 0 when months is not
			// positive.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees + "");
			logger.Debug("creditFees = " + creditFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}
	}
}
