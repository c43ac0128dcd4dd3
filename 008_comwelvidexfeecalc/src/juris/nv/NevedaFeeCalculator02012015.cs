/*
 * Computes, for one vehicle in one jurisdiction, a new-fee total and a credit-fee total, each as a
 * weight fee plus an age fee, writing every intermediate value and formula text into the response
 * under HandCalcKeys. Both methods run the same steps in the same order and differ only in the
 * percent of travel they use, the keys they write and an early zero return for credit fees. The
 * weight fee is a rate looked up by gross weight and months, scaled by percent of travel. The age
 * fee is factory price times a per-thousand rate looked up by years in service. That price is
 * raised to a floor from the FeeDriver, and the rate lookup changes when the price is above that
 * floor.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.nv
{
	/// <summary>
	/// Overrides the two fee computations of NevedaFeeCalculator10012014 and relies on its
	/// inherited helpers for rate lookup, rounding, proration and years in service.
	/// </summary>
	public class NevedaFeeCalculator02012015 : NevedaFeeCalculator10012014
	{
		/// <summary>
		/// Shared by every instance; each message carries the key from debugKey so entries from
		/// different vehicles can be told apart.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NevedaFeeCalculator02012015));
		/// <summary>
		/// Ends with NEW_FEE_BEFORE_ROUND holding weight fee plus age fee. For example, a weight
		/// rate of 500 at 40 percent travel gives 200 before roundFee, and a price of 80000 at rate
		/// 20 gives an age fee of 1600 before proration.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string @ref = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + @ref);
			logger.Debug("FleetBase = " + fleet + @ref);
			logger.Debug("Jurisdiction = " + jurisdiction + @ref);
			logger.Debug("WeightGroup = " + weightGroup + @ref);
			logger.Debug("VehicleBase = " + vehicle + @ref);
			int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
			logger.Debug("MaximumGrossWeight = " + weight);
			int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
			logger.Debug("YearsInService :: " + yearsInService);
			double percentTravelNew = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravelNew.ToString() ?? "");
			logger.Debug("After rounding Mileage Percentage = " + percentTravelNew);
			// Records the same arguments passed to getFeeRate on the next line, concatenated, so
			// the lookup can be traced from the response.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + false.ToString());
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), false);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");
			// The formula text is built before the multiplication, so it shows the unscaled rate.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + percentTravelNew + "/" + 100 + ")");
			feeRate = feeRate * percentTravelNew / 100.0;
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
			feeRate = roundFee(feeRate);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate.ToString() ?? "");
			logger.Debug("weightFee = " + feeRate);
			// The rate picked here depends on the fee type and vehicle type chosen from the
			// weight, and is keyed by years in service with a fixed 12 in place of the vehicle's
			// months.
			double taxRate = 0.0;
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(weight) + getTaxFeeVehicleType(weight, getFeeType(weight)) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + false.ToString());
			taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(weight), getTaxFeeVehicleType(weight, getFeeType(weight)), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, false);
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate.ToString() ?? "");
			logger.Debug("taxRate = " + taxRate);
			double vehiclePrice = 0.0;
			vehiclePrice = vehicle.getFactoryPrice();
			// When the flag is false the price is multiplied by the query's exchange rate; an
			// exchange rate of 0 makes the price 0, which the floor below then replaces.
			bool booleanValue = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 0.0;
			if (!booleanValue)
			{
				exchangeRate = query.getExchangeRate();
				logger.Debug("exchangeRate = " + exchangeRate);
				vehiclePrice *= exchangeRate;
			}
			// Both floor prices come from the FeeDriver by vehicle type, model year and axle
			// count; only the one from getFacPriceNV is used in the comparison below.
			FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
			double facPriceCO = feeDriver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
			double facPriceNV = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
			// A price at or below the floor is raised to it and keeps the rate found above. For
			// example, 30000 against a floor of 45000 becomes 45000, while 60000 is kept and its
			// rate is looked up again under fee type "UR".
			if (vehiclePrice <= facPriceNV)
			{
				vehiclePrice = facPriceNV;
			}
			else
			{
				taxRate = getFeeRate(jurisdiction.getJurisdiction(), "UR", getTaxFeeVehicleType(weight, getFeeType(weight)), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, false);
				// Writes the same tax-rate key again, now with the "UR" rate.
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate.ToString() ?? "");
				logger.Debug("taxRate = " + taxRate);
			}
			response.set(HandCalcKeys.NEW_VEHICLE_FACTORY_PRICE, vehiclePrice.ToString() ?? "");
			logger.Debug("vehiclePrice = " + vehiclePrice);
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + vehiclePrice + "*" + (taxRate / 1000.0) + ")");
			// The rate is per thousand of price, so a price of 45000 at rate 20 gives 900, and
			// roundToNearestDollar is applied before proration.
			double ageFee = vehiclePrice * taxRate / 1000.0;
			ageFee = roundToNearestDollar(ageFee);
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
			// NEW_VEHICLE_AGE_FEE is written three times, after rounding, after proration and
			// after the travel percentage, each write carrying that stage's value.
			response.set(HandCalcKeys.NEW_VEHICLE_PRORATION_FACTOR, getProrationFactor(vehicle.getMonths()) + "");
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA, ageFee + "*" + getProrationFactor(vehicle.getMonths()));
			ageFee *= getProrationFactor(vehicle.getMonths());
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
			logger.Debug("ageFee = " + ageFee);
			// The minimum of 6 is applied after proration but before the travel percentage, so a
			// prorated 4.5 becomes 6 and then 2.4 at 40 percent travel.
			if (ageFee < 6.0)
			{
				ageFee = 6.0;
			}
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FORMULA_MLG_PER, ageFee + "*(" + percentTravelNew + "/" + 100 + ")");
			ageFee = ageFee * percentTravelNew / 100.0;
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
			ageFee = roundFee(ageFee);
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee.ToString() ?? "");
			response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_FINAL, ageFee.ToString() ?? "");
			// Sums the rounded weight fee and the rounded age fee; the sum itself is stored
			// unrounded.
			double newFees = feeRate + ageFee;
			logger.Debug("New Fees = (" + feeRate + "+" + ageFee + ")=" + newFees);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + ageFee + ")");
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
			logger.Debug("newFees = " + newFees);
			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}

		/// <summary>
		/// Mirrors getNewFees step for step but uses getPercentTravelOld, writes OLD_VEHICLE keys
		/// and puts the total in CREDIT_FEE_BEFORE_ROUND.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string @ref = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + @ref);
			logger.Debug("FleetBase = " + fleet + @ref);
			logger.Debug("Jurisdiction = " + jurisdiction + @ref);
			logger.Debug("WeightGroup = " + weightGroup + @ref);
			logger.Debug("VehicleBase = " + vehicle + @ref);
			double oldFees = 0.0;
			// With zero or negative months the credit is 0 and no rate lookups run, so none of the
			// OLD_VEHICLE keys are written.
			if (vehicle.getMonths() <= 0)
			{
				response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
				logger.Debug("oldFees = " + oldFees);
				logger.Debug("VehicleFeeResponse = " + response);
				logger.Debug("EXIT");
				return;
			}
			int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
			logger.Debug("MaximumGrossWeight = " + weight);
			int yearsInService = getYearsInService(vehicle, vehicle.getFeeComputationDateAsDate());
			response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
			logger.Debug("YearsInService :: " + yearsInService);
			double percentTravelOld = jurisdiction.getPercentTravelOld();
			response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravelOld.ToString() ?? "");
			logger.Debug("After rounding Mileage Percentage = " + percentTravelOld);
			// Records the same arguments passed to getFeeRate on the next line, concatenated, so
			// the lookup can be traced from the response.
			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + false.ToString());
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), false);
			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");
			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + percentTravelOld + "/" + 100 + ")");
			feeRate = feeRate * percentTravelOld / 100.0;
			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
			feeRate = roundFee(feeRate);
			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate.ToString() ?? "");
			logger.Debug("weightFee = " + feeRate);
			double taxRate = 0.0;
			response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(weight) + getTaxFeeVehicleType(weight, getFeeType(weight)) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + false.ToString());
			// Keyed by years in service with a fixed 12 months, as in getNewFees, not by the
			// vehicle's months.
			taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(weight), getTaxFeeVehicleType(weight, getFeeType(weight)), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, false);
			response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate.ToString() ?? "");
			logger.Debug("taxRate = " + taxRate);
			double vehiclePrice = 0.0;
			vehiclePrice = vehicle.getFactoryPrice();
			// The price is converted by the query's exchange rate only when this flag is false.
			bool booleanValue = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 0.0;
			if (!booleanValue)
			{
				exchangeRate = query.getExchangeRate();
				logger.Debug("exchangeRate = " + exchangeRate);
				vehiclePrice *= exchangeRate;
			}
			FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
			double facPriceCO = feeDriver.getFacPriceCO(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
			double facPriceNV = feeDriver.getFacPriceNV(vehicle.getVehicleType(), vehicle.getModelYear(), vehicle.getAxels());
			// At or below the floor the price is raised to it and the earlier rate stands; above
			// it the rate is looked up again under "UR".
			if (vehiclePrice <= facPriceNV)
			{
				vehiclePrice = facPriceNV;
			}
			else
			{
				taxRate = getFeeRate(jurisdiction.getJurisdiction(), "UR", getTaxFeeVehicleType(weight, getFeeType(weight)), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, false);
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate.ToString() ?? "");
				logger.Debug("taxRate = " + taxRate);
			}
			response.set(HandCalcKeys.OLD_VEHICLE_FACTORY_PRICE, vehiclePrice.ToString() ?? "");
			logger.Debug("vehiclePrice = " + vehiclePrice);
			response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, "roundToNearestDollar(" + vehiclePrice + "*" + (taxRate / 1000.0) + ")");
			// Per-thousand rate, rounded to the nearest dollar before proration.
			double ageFee = vehiclePrice * taxRate / 1000.0;
			ageFee = roundToNearestDollar(ageFee);
			response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
			response.set(HandCalcKeys.OLD_VEHICLE_PRORATION_FACTOR, getProrationFactor(vehicle.getMonths()) + "");
			response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA, ageFee + "*" + getProrationFactor(vehicle.getMonths()));
			ageFee *= getProrationFactor(vehicle.getMonths());
			response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
			logger.Debug("ageFee = " + ageFee);
			// The minimum of 6 applies before the old travel percentage scales the fee.
			if (ageFee < 6.0)
			{
				ageFee = 6.0;
			}
			response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FORMULA_MLG_PER, ageFee + "*(" + percentTravelOld + "/" + 100 + ")");
			ageFee = ageFee * percentTravelOld / 100.0;
			response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, ageFee.ToString() ?? "");
			ageFee = roundFee(ageFee);
			response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_AFTER_ROUND, ageFee.ToString() ?? "");
			response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_FINAL, ageFee.ToString() ?? "");
			// The credit is the rounded weight fee plus the rounded age fee, stored unrounded.
			oldFees = feeRate + ageFee;
			logger.Debug("New Fees = (" + feeRate + "+" + ageFee + ")=" + oldFees);
			response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + ageFee + ")");
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
			logger.Debug("oldFees = " + oldFees);
			logger.Debug("VehicleFeeResponse = " + response);
			logger.Debug("EXIT");
		}
	}
}
