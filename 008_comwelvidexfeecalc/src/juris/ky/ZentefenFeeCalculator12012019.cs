/*
 * Computes a jurisdiction's new-vehicle fee and credit fee for one vehicle by overriding two
 * calculator methods. Each override adds a table fee to an ad valorem fee, and both fees are
 * prorated by the rounded percentage of travel. The table fee is looked up by maximum gross
 * weight, or by seat count when the vehicle type is BS. The ad valorem fee is a per-thousand rate,
 * looked up by years since purchase, applied to the purchase price. Every lookup key, raw value,
 * formula string and rounded result is written into the response under HandCalcKeys entries, so
 * the figures can be rebuilt by hand.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.ky
{
	public class ZentefenFeeCalculator12012019 : ZentefenFeeCalculator10012015
	{
		
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ZentefenFeeCalculator12012019));

		/// <summary>
		/// Null checks here only affect logging: jurisdiction, vehicle, fleet, weightGroup and
		/// response are dereferenced below, so all must be non-null. The summed result is only
		/// stored in the response, never returned.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string C_DEBUG_KEY = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + C_DEBUG_KEY);
			logger.Debug("Query = " + (query == null ? null : query.ToString()) + C_DEBUG_KEY);
			logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()) + C_DEBUG_KEY);
			logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString()) + C_DEBUG_KEY);
			logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()) + C_DEBUG_KEY);
			logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()) + C_DEBUG_KEY);

			// The unrounded travel percentage is stored first, so the response shows both the raw
			// value and the value actually used in the proration.
			double mileage = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, (mileage).ToString());
			mileage = roundPercentageTravel(mileage);
			logger.Debug("After rounding Mileage Percentage = " + System.Convert.ToString(mileage));

			// Years since purchase are measured to the fleet effective date here, whereas the
			// credit calculation measures them to the vehicle's fee computation date.
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, (getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate())).ToString());
			logger.Debug("yrs in service - " + System.Convert.ToString(getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate())));

			double feeRate = 0.0;

			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				// Maximum gross weight comes from the weight group table, using the vehicle's
				// group number and the jurisdiction code.
				int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maxGrossWeight);
				logger.Debug("MaximumGrossWeight = " + maxGrossWeight + C_DEBUG_KEY); //V2

				// The stored key concatenates the same arguments, in the same order, that the next
				// line passes to getFeeRate, so a change to one call should be mirrored in the
				// other.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + (true).ToString()));
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, (feeRate).ToString());
				logger.Debug("feeRate = " + feeRate + C_DEBUG_KEY);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, (feeRate).ToString() + "*(" + (mileage).ToString() + "/" + (100).ToString() + ")");
				// The assignment inside the expression replaces feeRate with the prorated, rounded
				// amount, and the final sum uses that value. For example, a table fee of 500 at 40
				// percent travel gives roundFee(500 * 40 / 100) = roundFee(200).
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + (feeRate = roundFee(feeRate * mileage / 100.0d)));
			}
			else
			{
				// Bus-type vehicles are charged by seat count, which takes the place of gross
				// weight in the same getFeeRate argument position.
				int numberOfSeats = vehicle.getSeats();
				logger.Debug("numberOfSeats = " + numberOfSeats);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + numberOfSeats.ToString() + vehicle.getMonths().ToString() + (true).ToString()));
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true); //V2 08/08/2012  
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, (feeRate).ToString());
				logger.Debug("feeRate = " + feeRate + C_DEBUG_KEY);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, (feeRate).ToString() + "*(" + (mileage).ToString() + "/" + (100).ToString() + ")");
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, "" + (feeRate = roundFee(feeRate * mileage / 100.0d)));
			}

			double fees = 0.0;
			double feeRate1 = 0.0;
			double feeRate2 = 0.0;

			// The ad valorem lookup always uses fee type TR, vehicle type AA and 12 months,
			// whatever the vehicle's own type and months. The table value is divided by 1000, so a
			// table value of 15 becomes a rate of 0.015 per unit of price.
			response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()).ToString() + 12.ToString() + (true).ToString()));
			//1000 Nov
			feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()), 12, true) / 1000d;
			response.set(HandCalcKeys.NEW_ADVALOREM_FEE, (feeRate1).ToString());
			logger.Debug("feeRate1 = " + feeRate1 + C_DEBUG_KEY);

			// The flag is read from configuration on every call. When it is false, the price is
			// taken from the CAD purchase price times the query's exchange rate, so query must be
			// non-null in that case, and a zero exchange rate makes the ad valorem fee zero.
			bool calcCanadianFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

			double exchangeRate = 0;
			double purchasePrice = vehicle.getPurchasePrice();
			if (!calcCanadianFeeInUSDollar)
			{
				exchangeRate = query.getExchangeRate();
				logger.Debug("exchangeRate = " + exchangeRate);

				purchasePrice = vehicle.getPurchasePriceCad();
				purchasePrice *= exchangeRate;
			}

			response.set(HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE, ("(" + feeRate1.ToString() + "*" + (purchasePrice).ToString() + ")"));
			// Because fees starts at zero, this is just rate times price. For example, 0.015 *
			// 60000 = 900.
			fees = fees + feeRate1 * purchasePrice;

			response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE, fees.ToString());
			logger.Debug("feeRate2 = " + fees + C_DEBUG_KEY);
			// The ad valorem amount is rounded once before proration and once after it. Continuing
			// the example, roundFee(900) at 40 percent travel becomes roundFee(360).
			fees = roundFee(fees);

			response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_FORMULA, (fees).ToString() + "*(" + (mileage).ToString() + "/" + (100).ToString() + ")");
			response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_AFTER_ROUND, "" + (feeRate2 = roundFee(fees * mileage / 100.0d)));
			logger.Debug("feeRate2 = " + feeRate2 + C_DEBUG_KEY);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, ("(" + feeRate.ToString() + "+" + feeRate2.ToString() + ")"));
			// With the earlier example, newFees is 200 + 360 = 560 before any final rounding. This
			// method applies no further rounding and only records the sum.
			double newFees = feeRate + feeRate2;

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, (newFees).ToString());
			logger.Debug("newFees = " + newFees + C_DEBUG_KEY);

			logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString()) + C_DEBUG_KEY);
			logger.Debug("EXIT" + C_DEBUG_KEY); //V2
		}

		/// <summary>
		/// Mirrors getNewFees for the credit side, using the old travel percentage and the OLD_ and
		/// CREDIT_ response keys.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string C_DEBUG_KEY = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + C_DEBUG_KEY);
			logger.Debug("Query = " + (query == null ? null : query.ToString()) + C_DEBUG_KEY);
			logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()) + C_DEBUG_KEY);
			logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString()) + C_DEBUG_KEY);
			logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()) + C_DEBUG_KEY);
			logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()) + C_DEBUG_KEY);

			double oldFees = 0.0;
			// When months is zero or negative, the whole calculation is skipped. oldFees stays 0.0
			// and only CREDIT_FEE_BEFORE_ROUND is written.
			if (vehicle.getMonths() > 0) //Aug 14				
			{
				// The credit uses the jurisdiction's old travel percentage rather than the new
				// one.
				double mileage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, (mileage).ToString());
				mileage = roundPercentageTravel(mileage);
				logger.Debug("After rounding Mileage Percentage = " + System.Convert.ToString(mileage));

				// The end date here is the vehicle's fee computation date, not the fleet effective
				// date used for new fees, so the years value and the ad valorem rate it selects
				// can differ between the two calculations.
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, (getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate())).ToString());
				logger.Debug("yrs in service - " + System.Convert.ToString(getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate())));

				double feeRate = 0.0;

				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maxGrossWeight);
					logger.Debug("MaximumGrossWeight = " + maxGrossWeight + C_DEBUG_KEY); //V2

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight.ToString() + vehicle.getMonths().ToString() + (true).ToString()));
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, (feeRate).ToString());
					logger.Debug("feeRate = " + feeRate + C_DEBUG_KEY);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, (feeRate).ToString() + "*(" + (mileage).ToString() + "/" + (100).ToString() + ")");
					// As on the new-fee side, feeRate is overwritten with the prorated, rounded
					// table fee that feeds oldFees.
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, "" + (feeRate = roundFee(feeRate * mileage / 100.0d)));
				}
				else
				{
					int numberOfSeats = vehicle.getSeats();
					logger.Debug("numberOfSeats = " + numberOfSeats);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + numberOfSeats.ToString() + vehicle.getMonths().ToString() + (true).ToString()));
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true); //V2 08/08/2012  
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, (feeRate).ToString());
					logger.Debug("feeRate = " + feeRate + C_DEBUG_KEY);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, (feeRate).ToString() + "*(" + (mileage).ToString() + "/" + (100).ToString() + ")");
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, "" + (feeRate = roundFee(feeRate * mileage / 100.0d)));
				}

				double fees = 0.0;
				double feeRate1 = 0.0;
				double feeRate2 = 0.0;

				bool calcCanadianFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

				double exchangeRate = 0;
				double purchasePrice = vehicle.getPurchasePrice();
				// The currency handling matches getNewFees. The CAD price times the exchange rate
				// is used unless the configuration flag asks for the US-dollar price.
				if (!calcCanadianFeeInUSDollar)
				{
					exchangeRate = query.getExchangeRate();
					logger.Debug("exchangeRate = " + exchangeRate);

					purchasePrice = vehicle.getPurchasePriceCad();
					purchasePrice *= exchangeRate;
				}

				// This key uses the same fixed TR, AA and 12-month arguments as the lookup below,
				// with years counted to the fee computation date.
				response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY, (jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()).ToString() + 12.ToString() + (true).ToString()));
				//1000 Nov
				feeRate1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()), 12, true) / 1000d;
				response.set(HandCalcKeys.OLD_ADVALOREM_FEE, (feeRate1).ToString());
				logger.Debug("feeRate1 = " + feeRate1 + C_DEBUG_KEY);

				response.set(HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE, ("(" + feeRate1.ToString() + "*" + (purchasePrice).ToString() + ")"));
				fees = fees + feeRate1 * purchasePrice;

				response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE, fees.ToString());
				logger.Debug("feeRate2 = " + fees + C_DEBUG_KEY);
				// Rounding happens before proration, matching the new-fee ad valorem steps, so the
				// credit and new amounts are rounded alike.
				fees = roundFee(fees);

				response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_FORMULA, (fees).ToString() + "*(" + (mileage).ToString() + "/" + (100).ToString() + ")");
				response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_AFTER_ROUND, "" + (feeRate2 = roundFee(fees * mileage / 100.0d)));
				logger.Debug("feeRate2 = " + feeRate2 + C_DEBUG_KEY);

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, ("(" + feeRate.ToString() + "+" + feeRate2.ToString() + ")"));
				// The credit total is the prorated table fee plus the prorated ad valorem fee.
				oldFees = feeRate + feeRate2;
			}

			// This is written even when the months check skipped the calculation, so the response
			// always carries a credit value, possibly zero.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, (oldFees).ToString());
			logger.Debug("oldFees = " + oldFees + C_DEBUG_KEY);

			logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString()) + C_DEBUG_KEY);
			logger.Debug("EXIT" + C_DEBUG_KEY);
		}

	}
}
