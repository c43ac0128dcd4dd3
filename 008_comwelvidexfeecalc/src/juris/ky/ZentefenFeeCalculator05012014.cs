/*
 * Computes a vehicle's new fee and its credit fee for one jurisdiction. Each is a weight-based or
 * seat-based rate plus an ad valorem amount, scaled by the jurisdiction's travel percentage. Both
 * methods follow the same path: log the inputs, round the travel percentage, look up the base rate
 * with getFeeRate, look up a per-thousand ad valorem rate by years since purchase, apply it to the
 * purchase price, then combine the two. Every intermediate value, each lookup argument string and
 * a readable formula are written into the response under HandCalcKeys entries, so the response
 * carries a hand-checkable trace beside the unrounded result.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.ky
{
	/// <summary>
	/// Overrides only the new-fee and credit-fee computations of ZentefenFeeCalculator01012007.
	/// Helpers such as getFeeRate, getFeeType, getVehicleType, roundPercentageTravel,
	/// getYearsSincePurchage and debugKey are inherited.
	/// </summary>
	public class ZentefenFeeCalculator05012014 : ZentefenFeeCalculator01012007
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ZentefenFeeCalculator05012014));

		/// <summary>
		/// Returns nothing; results reach the caller only through the response entries. Years since
		/// purchase are measured to the fleet's effective date here, while getCreditFees measures
		/// them to the vehicle's fee computation date.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// The key is appended to each debug line so that log output can be matched to this
			// vehicle and jurisdiction.
			string key = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + key);
			logger.Debug("Query = " + query + key);
			logger.Debug("FleetBase = " + fleet + key);
			logger.Debug("Jurisdiction = " + jurisdiction + key);
			logger.Debug("WeightGroup = " + weightGroup + key);
			logger.Debug("VehicleBase = " + vehicle + key);
			double percentTravel = jurisdiction.getPercentTravelNew();
			// The raw percentage is recorded before rounding. The rounded figure that is actually
			// used appears later in NEW_FEE_COMPUTE, so the trace shows both.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
			percentTravel = roundPercentageTravel(percentTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()).ToString() ?? "");
			logger.Debug("yrs in service - " + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()).ToString());
			double weightOrSeatFee = 0.0;
			// Vehicles of any type other than VehicleTypes.BS are rated by the maximum gross
			// weight of their weight group, and BS vehicles by seat count. Both branches pass the
			// same fixed arguments 0, CarrierTypes.ALL, CommadityClasses.A, 0 and true to
			// getFeeRate and differ only in the ninth argument.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
				logger.Debug("MaximumGrossWeight = " + weight.ToString() + key);
				// The key string joins the same values passed to getFeeRate on the next line, with
				// no separators, so it must be kept in step with those arguments. The bool
				// concatenates as "True".
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
				weightOrSeatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightOrSeatFee.ToString());
				logger.Debug("feeRate = " + weightOrSeatFee.ToString() + key);
			}
			else
			{
				int seats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + seats.ToString());
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + vehicle.getMonths() + true);
				weightOrSeatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, weightOrSeatFee.ToString());
				logger.Debug("feeRate = " + weightOrSeatFee.ToString() + key);
			}
			double advaloremRate = 0.0;
			double advaloremFee = 0.0;
			// The ad valorem lookup uses FeeTypes.TR and VehicleTypes.AA rather than the vehicle's
			// own fee and vehicle types, with years since purchase in the position that holds
			// weight or seats above.
			response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + vehicle.getMonths() + true);
			advaloremRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()), vehicle.getMonths(), true);
			// The looked-up value is treated as a rate per thousand of purchase price, so a table
			// value of 12 becomes 0.012.
			advaloremRate /= 1000.0;
			response.set(HandCalcKeys.NEW_ADVALOREM_FEE, advaloremRate.ToString());
			logger.Debug("feeRate1 = " + advaloremRate.ToString() + key);
			// When the flag is true, getPurchasePrice is used as is. When it is false,
			// getPurchasePriceCad is multiplied by the query's exchange rate, so 40000 at a rate
			// of 1.25 gives 50000.
			bool booleanValue = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 0.0;
			double purchasePrice = vehicle.getPurchasePrice();
			if (!booleanValue)
			{
				exchangeRate = query.getExchangeRate();
				logger.Debug("exchangeRate = " + exchangeRate.ToString());
				purchasePrice = vehicle.getPurchasePriceCad();
				purchasePrice *= exchangeRate;
			}
			response.set(HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE, "(" + advaloremRate.ToString() + "*" + purchasePrice.ToString() + ")");
			advaloremFee = advaloremRate * purchasePrice;
			response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE, advaloremFee.ToString());
			logger.Debug("feeRate2 = " + advaloremFee.ToString() + key);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightOrSeatFee.ToString() + "+" + advaloremFee.ToString() + ")*(" + percentTravel.ToString() + "/" + 100.ToString() + ")");
			// Uses the rounded travel percentage. Worked example: a weight fee of 1000, an ad
			// valorem fee of 0.012 * 50000 = 600 and a travel percentage of 50 give (1000 + 600) *
			// 50 / 100 = 800.
			double newFees = (weightOrSeatFee + advaloremFee) * percentTravel / 100.0;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
			logger.Debug("newFees = " + newFees.ToString() + key);
			logger.Debug("VehicleFeeResponse = " + response + key);
			logger.Debug("EXIT" + key);
		}

		/// <summary>
		/// Mirrors getNewFees for the credit side, using the old travel percentage and writing OLD_
		/// and CREDIT_ keys. A credit is computed only when the vehicle's months are positive.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string key = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + key);
			logger.Debug("Query = " + query + key);
			logger.Debug("FleetBase = " + fleet + key);
			logger.Debug("Jurisdiction = " + jurisdiction + key);
			logger.Debug("WeightGroup = " + weightGroup + key);
			logger.Debug("VehicleBase = " + vehicle + key);
			double oldFees = 0.0;
			// With zero or negative months the whole block is skipped and oldFees stays 0.0. In
			// that case none of the OLD_ trace entries are set, and only CREDIT_FEE_BEFORE_ROUND
			// is written, as 0.
			if (vehicle.getMonths() > 0)
			{
				double percentTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
				percentTravel = roundPercentageTravel(percentTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());
				// Measured to the vehicle's fee computation date instead of the fleet effective
				// date. The same value feeds the ad valorem lookup further down.
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()).ToString() ?? "");
				logger.Debug("yrs in service - " + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()).ToString());
				double weightOrSeatFee = 0.0;
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
					logger.Debug("MaximumGrossWeight = " + weight.ToString() + key);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
					weightOrSeatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightOrSeatFee.ToString());
					logger.Debug("feeRate = " + weightOrSeatFee.ToString() + key);
				}
				else
				{
					int seats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + seats.ToString());
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + vehicle.getMonths() + true);
					weightOrSeatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, weightOrSeatFee.ToString());
					logger.Debug("feeRate = " + weightOrSeatFee.ToString() + key);
				}
				double advaloremRate = 0.0;
				double advaloremFee = 0.0;
				// Here the purchase price is resolved before the ad valorem key and rate are
				// looked up, the reverse of getNewFees. The result is unaffected because neither
				// step depends on the other.
				bool booleanValue = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 0.0;
				double purchasePrice = vehicle.getPurchasePrice();
				if (!booleanValue)
				{
					exchangeRate = query.getExchangeRate();
					logger.Debug("exchangeRate = " + exchangeRate.ToString());
					purchasePrice = vehicle.getPurchasePriceCad();
					purchasePrice *= exchangeRate;
				}
				response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + vehicle.getMonths() + true);
				advaloremRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()), vehicle.getMonths(), true);
				advaloremRate /= 1000.0;
				response.set(HandCalcKeys.OLD_ADVALOREM_FEE, advaloremRate.ToString());
				logger.Debug("feeRate1 = " + advaloremRate.ToString() + key);
				response.set(HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE, "(" + advaloremRate.ToString() + "*" + purchasePrice.ToString() + ")");
				advaloremFee = advaloremRate * purchasePrice;
				response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE, advaloremFee.ToString());
				logger.Debug("feeRate2 = " + advaloremFee.ToString() + key);
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightOrSeatFee.ToString() + "+" + advaloremFee.ToString() + ")*(" + percentTravel.ToString() + "/" + 100.ToString() + ")");
				// Same combination as the new fee: (weightOrSeatFee + advaloremFee) scaled by the
				// rounded percentage over 100.
				oldFees = (weightOrSeatFee + advaloremFee) * percentTravel / 100.0;
			}
			// Written on every call, whether or not the credit block ran, so the response always
			// holds a credit value.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
			logger.Debug("oldFees = " + oldFees.ToString() + key);
			logger.Debug("VehicleFeeResponse = " + response + key);
			logger.Debug("EXIT" + key);
		}
	}
}
