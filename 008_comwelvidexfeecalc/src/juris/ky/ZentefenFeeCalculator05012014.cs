using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.ky
{
	public class ZentefenFeeCalculator05012014 : ZentefenFeeCalculator01012007
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ZentefenFeeCalculator05012014));

		/// <summary>
		/// Builds the new-vehicle fee: a weight or seat fee plus ad valorem tax on the purchase
		/// price, prorated by the rounded percentage of travel. Each intermediate value is written
		/// to the response for hand checking; the result is stored before final rounding.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string key = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + key);
			logger.Debug("Query = " + query + key);
			logger.Debug("FleetBase = " + fleet + key);
			logger.Debug("Jurisdiction = " + jurisdiction + key);
			logger.Debug("WeightGroup = " + weightGroup + key);
			logger.Debug("VehicleBase = " + vehicle + key);
			double num = jurisdiction.getPercentTravelNew();
			// The raw percentage is stored before rounding so the hand calculation shows both the
			// input and the value actually used.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, num.ToString() ?? "");
			num = roundPercentageTravel(num);
			logger.Debug("After rounding Mileage Percentage = " + num.ToString());
			// New vehicles count years from purchase to the fleet effective date, whereas credit
			// fees count to the vehicle's fee computation date.
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()).ToString() ?? "");
			logger.Debug("yrs in service - " + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()).ToString());
			double num2 = 0.0;
			// Vehicles of type BS are priced by seat count; every other type is priced by maximum
			// gross weight from the weight group for this jurisdiction.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
				logger.Debug("MaximumGrossWeight = " + weight.ToString() + key);
				// This key string concatenates the same arguments passed to getFeeRate below, so a
				// reader can find the table row used; keep the two in step when changing either.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
				num2 = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, num2.ToString());
				logger.Debug("feeRate = " + num2.ToString() + key);
			}
			else
			{
				int seats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + seats.ToString());
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + vehicle.getMonths() + true);
				num2 = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, num2.ToString());
				logger.Debug("feeRate = " + num2.ToString() + key);
			}
			double num3 = 0.0;
			double num4 = 0.0;
			// The ad valorem lookup always uses fee type TR and vehicle type AA, regardless of the
			// vehicle's own fee and vehicle type.
			response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + vehicle.getMonths() + true);
			num3 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()), vehicle.getMonths(), true);
			// The ad valorem rate is looked up with the whole years since purchase as its weight
			// argument and divided by 1000, so a table value of 12 becomes 0.012 per unit of
			// price; a 50000 purchase price then yields 600.
			num3 /= 1000.0;
			response.set(HandCalcKeys.NEW_ADVALOREM_FEE, num3.ToString());
			logger.Debug("feeRate1 = " + num3.ToString() + key);
			bool booleanValue = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double num5 = 0.0;
			double num6 = vehicle.getPurchasePrice();
			// When the config flag is false the price is taken from the Canadian-dollar field and
			// multiplied by the query exchange rate; when true the plain purchase price is used
			// and the exchange rate is never read.
			if (!booleanValue)
			{
				num5 = query.getExchangeRate();
				logger.Debug("exchangeRate = " + num5.ToString());
				num6 = vehicle.getPurchasePriceCad();
				num6 *= num5;
			}
			response.set(HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE, "(" + num3.ToString() + "*" + num6.ToString() + ")");
			num4 = num3 * num6;
			response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE, num4.ToString());
			logger.Debug("feeRate2 = " + num4.ToString() + key);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + num2.ToString() + "+" + num4.ToString() + ")*(" + num.ToString() + "/" + 100.ToString() + ")");
			// The percentage is applied after the fee and tax are summed, so both parts are
			// prorated alike. With a fee of 400, tax of 600 and 45 percent travel the result is
			// (400+600)*45/100 = 450, unrounded.
			double num7 = (num2 + num4) * num / 100.0;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, num7.ToString() ?? "");
			logger.Debug("newFees = " + num7.ToString() + key);
			logger.Debug("VehicleFeeResponse = " + response + key);
			logger.Debug("EXIT" + key);
		}

		/// <summary>
		/// Builds the credit fee for an existing vehicle using the old travel percentage. When
		/// months is zero or negative nothing is looked up and the credit stays 0.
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
			double num = 0.0;
			// Only a positive month count produces a credit; otherwise the response records 0 as
			// the credit before rounding.
			if (vehicle.getMonths() > 0)
			{
				double num2 = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, num2.ToString() ?? "");
				num2 = roundPercentageTravel(num2);
				logger.Debug("After rounding Mileage Percentage = " + num2.ToString());
				// Years since purchase run to the fee computation date here, unlike the new-fee
				// path which uses the fleet effective date.
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()).ToString() ?? "");
				logger.Debug("yrs in service - " + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()).ToString());
				double num3 = 0.0;
				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
					logger.Debug("MaximumGrossWeight = " + weight.ToString() + key);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + vehicle.getMonths() + true);
					num3 = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, num3.ToString());
					logger.Debug("feeRate = " + num3.ToString() + key);
				}
				else
				{
					int seats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + seats.ToString());
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + seats + vehicle.getMonths() + true);
					num3 = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), seats, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, num3.ToString());
					logger.Debug("feeRate = " + num3.ToString() + key);
				}
				double num4 = 0.0;
				double num5 = 0.0;
				bool booleanValue = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double num6 = 0.0;
				double num7 = vehicle.getPurchasePrice();
				if (!booleanValue)
				{
					num6 = query.getExchangeRate();
					logger.Debug("exchangeRate = " + num6.ToString());
					num7 = vehicle.getPurchasePriceCad();
					num7 *= num6;
				}
				response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + vehicle.getMonths() + true);
				num4 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()), vehicle.getMonths(), true);
				// Same per-thousand scaling as the new-fee path: a table value of 12 becomes 0.012
				// times the price.
				num4 /= 1000.0;
				response.set(HandCalcKeys.OLD_ADVALOREM_FEE, num4.ToString());
				logger.Debug("feeRate1 = " + num4.ToString() + key);
				response.set(HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE, "(" + num4.ToString() + "*" + num7.ToString() + ")");
				num5 = num4 * num7;
				response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE, num5.ToString());
				logger.Debug("feeRate2 = " + num5.ToString() + key);
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + num3.ToString() + "+" + num5.ToString() + ")*(" + num2.ToString() + "/" + 100.ToString() + ")");
				// Prorated credit, for example (400+600)*45/100 = 450 before rounding.
				num = (num3 + num5) * num2 / 100.0;
			}
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, num.ToString() ?? "");
			logger.Debug("oldFees = " + num.ToString() + key);
			logger.Debug("VehicleFeeResponse = " + response + key);
			logger.Debug("EXIT" + key);
		}
	}
}
