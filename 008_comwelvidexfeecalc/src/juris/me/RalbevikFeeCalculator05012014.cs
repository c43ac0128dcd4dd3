/*
 * Computes one vehicle's new-registration fee and the credit for its old registration in a
 * jurisdiction, overriding two methods of the base calculator. Each method looks up a weight or
 * registration fee rate and a tax rate through getFeeRate, prorates them by the vehicle's months,
 * turns the tax rate into an amount per thousand of purchase price, and applies the rounded travel
 * percentage. Each lookup key, intermediate value and formula string is written into the response
 * under a HandCalcKeys entry, so the result can be checked by hand. The total is stored before
 * rounding.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.me
{
	/// <summary>
	/// Inherits getFeeRate, roundPercentageTravel, debugKey, getyrs, getOldYrs and the vehicle-code
	/// helpers, and replaces only the new-fee and credit-fee calculations.
	/// </summary>
	public class RalbevikFeeCalculator05012014 : RalbevikFeeCalculator09012008
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(RalbevikFeeCalculator05012014));

		/// <summary>
		/// Fills the NEW_* entries of the response and ends with NEW_FEE_BEFORE_ROUND, which holds
		/// (fee + tax) × travel% / 100. There is no guard on months, so zero months gives a zero
		/// weight fee and a zero tax for vehicles outside the VehicleTypes.BS branch.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Suffix from debugKey appended to every log line so that entries from different
			// vehicles and jurisdictions can be told apart.
			string @params = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + @params);
			logger.Debug("Query = " + query + @params);
			logger.Debug("FleetBase = " + fleet + @params);
			logger.Debug("Jurisdiction = " + jurisdiction + @params);
			logger.Debug("WeightGroup = " + weightGroup + @params);
			logger.Debug("VehicleBase = " + vehicle + @params);
			double feeRate = default(double);
			double percentageTravel = jurisdiction.getPercentTravelNew();
			// The rounded percentage, not the raw one, is the value stored in the response and
			// used in the final product.
			percentageTravel = roundPercentageTravel(percentageTravel);
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
			// VehicleTypes.BS vehicles are charged a registration fee looked up with weight 0 and
			// the real month count. All other vehicles get a weight fee looked up for 12 months
			// and prorated afterwards.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, System.Convert.ToString(maximumRegisteredWeight));
				logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + @params);
				// The key string concatenates the same arguments passed to getFeeRate on the next
				// line, so the response records which rate row was requested. The two must be
				// changed together.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);
				// Prorates the annual rate. For example, a rate of 600 for 6 months gives 600 × 6
				// / 12 = 300.
				feeRate = feeRate * (double)vehicle.getMonths() / 12.0;
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
				logger.Debug("feeRate = " + feeRate + @params);
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
				// The month count goes into the lookup itself and the result is not scaled
				// afterwards, unlike the weight fee.
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, feeRate.ToString() ?? "");
				logger.Debug("feeRate = " + feeRate + @params);
			}
			// When the flag is true, the vehicle's plain purchase price is used unchanged.
			// Otherwise the CAD purchase price is multiplied by the query's exchange rate.
			bool calculateInUsd = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchageRate = 0.0;
			double purchasePrice = vehicle.getPurchasePrice();
			if (!calculateInUsd)
			{
				exchageRate = query.getExchangeRate();
				logger.Debug("exchangeRate = " + exchageRate);
				purchasePrice = vehicle.getPurchasePriceCad();
				purchasePrice *= exchageRate;
			}
			logger.Debug("purchasePrice = " + purchasePrice);
			// Adds one to the years from getyrs, so a vehicle for which getyrs returns 0 is looked
			// up as year 1 of the tax table.
			int yrsSincePurchased = getyrs(vehicle, fleet) + 1;
			logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased.ToString() ?? "");
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
			// The tax rate is looked up with fixed codes FeeTypes.TR, VehicleTypes.AA and
			// CarrierTypes.ALL, using the years in service in the position the weight fee uses for
			// weight, then prorated by months like the weight fee.
			double taxRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
			taxRate = taxRate * (double)vehicle.getMonths() / 12.0;
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate.ToString() ?? "");
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, taxRate.ToString() + "/" + 1000 + " *" + purchasePrice);
			// Treats the rate as an amount per thousand of price. For example, 25 / 1000 × 40000 =
			// 1000.
			taxRate = taxRate / 1000.0 * purchasePrice;
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, taxRate.ToString() ?? "");
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + taxRate + ")" + "*(" + percentageTravel + "/" + 100 + ")");
			// Continuing the examples: (300 + 1000) × 40 / 100 = 520 at 40% travel.
			double newFees = (feeRate + taxRate) * (double)percentageTravel / 100.0;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
			logger.Debug("newFees = " + newFees + @params);
			logger.Debug("VehicleFeeResponse = " + response + @params);
			logger.Debug("EXIT" + @params);
		}

		/// <summary>
		/// Mirrors getNewFees for the old registration, but uses the old travel percentage and
		/// getOldYrs and writes the OLD_* and CREDIT_* keys. It ends with CREDIT_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string @params = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + @params);
			logger.Debug("Query = " + query + @params);
			logger.Debug("FleetBase = " + fleet + @params);
			logger.Debug("Jurisdiction = " + jurisdiction + @params);
			logger.Debug("WeightGroup = " + weightGroup + @params);
			logger.Debug("VehicleBase = " + vehicle + @params);
			double feeRate = default(double);
			double creditFees = 0.0;
			// When months is zero or negative, the whole calculation is skipped and only
			// CREDIT_FEE_BEFORE_ROUND is set, to 0. None of the OLD_* keys are written.
			if (vehicle.getMonths() > 0)
			{
				string currentSupplementType = query.getSupplementType();
				double percentageTravel = jurisdiction.getPercentTravelOld();
				percentageTravel = roundPercentageTravel(percentageTravel);
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, System.Convert.ToString(maximumRegisteredWeight));
					logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + @params);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + 12 + false);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, 12, false);
					feeRate = feeRate * (double)vehicle.getMonths() / 12.0;
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
					logger.Debug("feeRate = " + feeRate + @params);
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, feeRate.ToString() ?? "");
					logger.Debug("feeRate = " + feeRate + @params);
				}
				bool calculateInUsd = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchageRate = 0.0;
				double purchasePrice = vehicle.getPurchasePrice();
				if (!calculateInUsd)
				{
					exchageRate = query.getExchangeRate();
					logger.Debug("exchangeRate = " + exchageRate);
					purchasePrice = vehicle.getPurchasePriceCad();
					purchasePrice *= exchageRate;
				}
				logger.Debug("purchasePrice = " + purchasePrice);
				// Years in service come from getOldYrs instead of getyrs, with the same plus one,
				// so 0 becomes year 1.
				int yrsSincePurchased = getOldYrs(vehicle, fleet) + 1;
				logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased.ToString() ?? "");
				double taxRate = 0.0;
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
				taxRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
				taxRate = taxRate * (double)vehicle.getMonths() / 12.0;
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate.ToString() ?? "");
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, taxRate.ToString() + "/" + 1000 + " *" + purchasePrice);
				taxRate = (taxRate / 1000.0 * (double)purchasePrice);
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, taxRate.ToString() ?? "");
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + taxRate + ")" + "*(" + percentageTravel + "/" + 100 + ")");
				// Same combination as the new fee: prorated fee plus tax amount, scaled by the
				// rounded old travel percentage.
				creditFees = (feeRate + taxRate) * (double)percentageTravel / 100.0;
			}
			// Written outside the months guard, so the response always has a credit value, 0 when
			// the guard skipped the calculation.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString() ?? "");
			logger.Debug("oldFees = " + creditFees + @params);
			logger.Debug("VehicleFeeResponse = " + response + @params);
			logger.Debug("EXIT" + @params);
		}
	}
}
