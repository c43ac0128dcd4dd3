/*
 * Computes the new-period fee and the credit fee for one vehicle in one jurisdiction, using
 * helpers such as getFeeRate, getFeeType, roundUp and roundFee that are not declared in this
 * class. Each of the two overrides reads the weight, travel percentage and month count from the
 * objects it is given, looks up a rate with getFeeRate, prorates it by travel percentage and
 * optionally converts it at the query's exchange rate. Each intermediate value is written into the
 * caller's VehicleFeeResponse under a HandCalcKeys entry, so the result can be checked by hand.
 * The methods share no state beyond the static logger.
 */
namespace com.welvidex.feecalc.juris.on
{
	using System;
	using com.welvidex.feecalc.busobj;
	using com.welvidex.feecalc.constants;
	using com.welvidex.feecalc.dto;
	using com.welvidex.feecalc.util;

	public class ElreriaFeeCalculator12122024 : ElreriaFeeCalculator01022020
	{

		/// <summary>
		/// A single static logger serves all instances; every Debug line appends the suffix from
		/// debugKey so that entries for one vehicle and jurisdiction can be grouped.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ElreriaFeeCalculator12122024));

		/// <summary>
		/// Fills the NEW_* entries of the response. Only the logging guards against null with ?.;
		/// every later step dereferences query, fleet, jurisdiction, weightGroup, vehicle and
		/// response directly, so all of them must be non-null.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string suffix = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + suffix);
			logger.Debug("Query = " + query?.ToString() + suffix);
			logger.Debug("FleetBase = " + fleet?.ToString() + suffix);
			logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + suffix);
			logger.Debug("WeightGroup = " + weightGroup?.ToString() + suffix);
			logger.Debug("VehicleBase = " + vehicle?.ToString() + suffix);

			// When the conversion flag is off, exchangeRate stays 1.0 and no exchange-rate entry
			// is written, and the conversion step further down is skipped.
			bool calcCadInUsd = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1.0;
			if (calcCadInUsd)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
				logger.Debug("exchangeRate = " + exchangeRate.ToString());
			}

			double purchasePrice = vehicle.getPurchasePriceCad();
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
			logger.Debug("purchasePrice = " + purchasePrice.ToString());

			// New fees measure the years from the fleet's effective date, while getCreditFees
			// measures them from the vehicle's fee computation date.
			int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
			logger.Debug("yrsSincePurchased = " + yrsSincePurchased.ToString());
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString() ?? "");

			int maxGrossWeight = 0;
			bool isKg = false;
			// The kg flag chooses both the weight source and isKg, which is passed on to
			// getFeeRate so that the rate lookup uses the same unit as maxGrossWeight.
			if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
			{
				maxGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, maxGrossWeight.ToString());
				isKg = true;
			}
			else
			{
				maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
			}
			logger.Debug("MaximumGrossWeight = " + maxGrossWeight.ToString() + suffix);

			double percentTravel = jurisdiction.getPercentTravelNew();
			// The raw percentage is recorded before rounding, while the formula strings and the
			// fee use the rounded value.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
			percentTravel = roundPercentageTravel(percentTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());

			double feeRate = 0.0;

			// added below code due to API was sending replenishmentMonth as 13
			int months = vehicle.getMonths();
			// Months above 12 are reduced by 12 only when the base jurisdiction is Elreria, so a
			// value of 13 looks up the 1-month rate. Other base jurisdictions pass the value
			// through unchanged.
			if (months > 12 && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA))
			{
				months = months - 12;
			}
			// The recorded key and the lookup below both pass the Elreria-base flag to getFeeType.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false, StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA)) + getVehicleType(vehicle, false) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + months.ToString() + true.ToString());

			// The arguments follow the same order as the key recorded above, with the fixed values
			// 0, ALL, A, 0 and true, so the key string shows exactly which rate was looked up.
			feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false, StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA)), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, months, true, isKg);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");

			// Delete-vehicle keeps the prorated amount unrounded, and every other service passes
			// it to roundUp. For example, a rate of 1001 with 33.5 percent travel gives 335.335,
			// which is kept as is for a delete and rounded up otherwise.
			if (query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate.ToString() + "*" + percentTravel.ToString() + "/100");
				feeRate = (feeRate * percentTravel) / 100.0;
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "roundUp(" + feeRate.ToString() + "*" + percentTravel.ToString() + "/100)");
				feeRate = roundUp((feeRate * percentTravel) / 100.0);
			}

			if (calcCadInUsd)
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate.ToString() + "*" + exchangeRate.ToString());
				// The conversion comes after proration, so roundFee applies to the converted
				// amount, for example 300 at a rate of 0.75 gives roundFee(225).
				feeRate = roundFee(feeRate * exchangeRate);
			}

			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");

			// The before-round entry records the same value as NEW_VEHICLE_WEIGHT_FEE; this method
			// applies no further rounding.
			double newFees = feeRate;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
			logger.Debug("newFees = " + newFees.ToString() + suffix);
			logger.Debug("VehicleFeeResponse = " + response?.ToString() + suffix);
			logger.Debug("EXIT" + suffix);
		}

		/// <summary>
		/// Fills the OLD_* entries and CREDIT_FEE_BEFORE_ROUND with the same null requirements as
		/// getNewFees.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string suffix = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + suffix);
			logger.Debug("Query = " + query?.ToString() + suffix);
			logger.Debug("FleetBase = " + fleet?.ToString() + suffix);
			logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + suffix);
			logger.Debug("WeightGroup = " + weightGroup?.ToString() + suffix);
			logger.Debug("VehicleBase = " + vehicle?.ToString() + suffix);

			string supplementType = query.getSupplementType();
			bool calcCadInUsd = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1.0;
			if (calcCadInUsd)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
				logger.Debug("exchangeRate = " + exchangeRate.ToString());
			}

			double oldFees = 0.0;
			// A month count of zero or less skips the lookup entirely, and the credit is recorded
			// as 0.0.
			if (vehicle.getMonths() > 0)
			{
				double purchasePrice = vehicle.getPurchasePriceCad();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
				logger.Debug("purchasePrice = " + purchasePrice.ToString());

				int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
				logger.Debug("yrsSincePurchased = " + yrsSincePurchased.ToString());
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString() ?? "");

				int maxGrossWeight = 0;
				bool isKg = false;
				if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
				{
					maxGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, maxGrossWeight.ToString());
					isKg = true;
				}
				else
				{
					maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
				}
				logger.Debug("MaximumGrossWeight = " + maxGrossWeight.ToString() + suffix);

				double percentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
				percentTravel = roundPercentageTravel(percentTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());

				double feeRate = 0.0;

				// added below code due to API was sending replenishmentMonth as 13
				int months = vehicle.getMonths();
				// This is the same reduction as in getNewFees, so a value of 13 with an Elreria
				// base becomes 1.
				if (months > 12 && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA))
				{
					months = months - 12;
				}

				// Other services look up the rate at the vehicle's own month count. Delete-vehicle
				// looks up the 12-month rate and then prorates it by months further down.
				if (!query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false, StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA)) + getVehicleType(vehicle, false) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + months.ToString() + true.ToString());
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false, StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA)), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, months, true, isKg);
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false, StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA)) + getVehicleType(vehicle, false) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + 12.ToString() + true.ToString());
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, 12, true, isKg);
				}
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");

				if (query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundDown((" + feeRate.ToString() + "/12)*" + months.ToString() + "*" + percentTravel.ToString() + "/100)");
					// Worked case: a 12-month rate of 1000 with 5 months and 40 percent travel
					// gives 83.33 times 5, which is 416.67, then times 40 over 100, which is
					// 166.67, and roundDown turns it into 166.
					feeRate = ((feeRate / 12) * months);
					feeRate = roundDown((feeRate * percentTravel) / 100.0);
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundUp(" + feeRate.ToString() + "*" + percentTravel.ToString() + "/100)");
					feeRate = roundUp((feeRate * percentTravel) / 100.0);
				}

				if (calcCadInUsd)
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundFee" + feeRate.ToString() + "*" + exchangeRate.ToString());
					feeRate = roundFee(feeRate * exchangeRate);
				}

				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
				oldFees = feeRate;
			}

			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
			logger.Debug("oldFees = " + oldFees.ToString() + suffix);
			logger.Debug("VehicleFeeResponse = " + response?.ToString() + suffix);
			logger.Debug("EXIT" + suffix);
		}

		/// <summary>
		/// Rounds toward negative infinity through decimal.Floor, so 166.67 becomes 166 and -1.2
		/// becomes -2. The cast to decimal throws OverflowException for NaN, infinity or values
		/// beyond the decimal range.
		/// </summary>
		public double roundDown(double r)
		{
			decimal d1 = decimal.Floor((decimal)r);
			return (double)(double)d1;
		}
	}
}
