/*
 * Works out the new-registration fee and the credit for one vehicle, and records each input,
 * intermediate value and formula string in the VehicleFeeResponse under HandCalcKeys so the result
 * can be checked by hand. Both fee methods follow the same path. They look up an annual fee by
 * gross weight and prorate it by getNumberOfDays. For type BS vehicles over 32000 kg they add a
 * surcharge. They then scale by the rounded travel percentage, round to the dollar and apply the
 * exchange rate. Finally they add a tax computed from purchase price, years owned, months and
 * travel percentage. The total is stored before rounding, and no state is shared between calls
 * apart from the logger.
 */
using System;
using System.Globalization;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using Microsoft.Extensions.Configuration;

namespace com.welvidex.feecalc.juris.sk
{
	public class SaskatchewanFeeCalculator08012013 : SaskatchewanFeeCalculator05012013
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(SaskatchewanFeeCalculator08012013));

		/// <summary>
		/// Fills the NEW_* keys and ends with NEW_FEE_BEFORE_ROUND holding the registration fee
		/// plus the tax. For example, a weight fee of 400 and a tax of 1000 give 1400.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			var debugKeyStr = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyStr);

			logger.Debug("Query = " + query + debugKeyStr);
			logger.Debug("FleetBase = " + fleet + debugKeyStr);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyStr);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyStr);
			logger.Debug("VehicleBase = " + vehicle + debugKeyStr);


			// The effective date is formatted as MM/dd/yyyy. The day count that follows is the
			// same value used later to prorate the annual fee.
			response.set(HandCalcKeys.NEW_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") ?? "");
			response.set(HandCalcKeys.NEW_NUMBER_OF_DAYS, getNumberOfDays(vehicle, fleet).ToString() ?? "");


			// The weight for the vehicle's weight group in this jurisdiction is the ninth argument
			// to the fee-rate lookup. The BS branch also converts it to kilograms by dividing by
			// 2.205.
			var grossVehicleWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, grossVehicleWeight.ToString());
			logger.Debug("MaximumGrossWeight = " + grossVehicleWeight + debugKeyStr);

			bool calcCanadianFeeInUSDollar = false;
			// When the flag is off, exchangeRate stays 1, so multiplying by it later leaves the
			// fee unchanged and no NEW_EXCHANGE_RATE entry is written.
			calcCanadianFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1;
			if (calcCanadianFeeInUSDollar)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
			}
			logger.Debug("exchangeRate = " + exchangeRate);

			double newVehiclePurchasePrice = vehicle.getPurchasePriceCad();
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, newVehiclePurchasePrice.ToString() ?? "");
			logger.Debug("purchasePrice = " + newVehiclePurchasePrice);


			// Years are counted from the purchase date to the fleet effective date, plus one, so a
			// vehicle in its first year looks up the tax rate for year 1. This value is the lookup
			// key for the tax rate.
			var newYrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
			logger.Debug("yrsSincePurchased = " + newYrsSincePurchased);

			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, newYrsSincePurchased.ToString() ?? "");

			double percentageTravel = jurisdiction.getPercentTravelNew();
			// The raw travel percentage is recorded, but the rounded value is the one used in
			// every formula below.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

			double feeRate = 0.0;
			double vehicleTaxRate = 0.0;
			// Only type BS vehicles get the seat-fee keys and the overweight surcharge; every
			// other type takes the weight-fee branch.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				int seats = vehicle.getSeats();
				// Records the exact arguments passed to getFeeRate, joined into one string, so the
				// lookup can be repeated. The final false selects the fee rate, and the tax lookup
				// passes true.
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + grossVehicleWeight + "" + 12 + false);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossVehicleWeight, 12, false);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, feeRate.ToString() ?? "");
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);
				// Prorates the annual rate by days of coverage. For example, 1000 over 182 days
				// gives 1000*182/365, about 498.63.
				feeRate = (feeRate * getNumberOfDays(vehicle, fleet)) / 365;
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, feeRate.ToString() ?? "");
				response.set(HandCalcKeys.NEW_VEH_KG_WGT_CONVERSION_FORMULA, grossVehicleWeight + "/" + 2.205);
				double kg_conversion = grossVehicleWeight / 2.205;

				// Over 32000 kg the surcharge is added to the already prorated rate, so the
				// surcharge itself is not prorated by days. This branch writes no
				// NEW_VEHICLE_SEAT_FEE_FORMULA entry.
				if (kg_conversion > 32000)
				{
					kg_conversion = kg_conversion - 32000;

					// Counts the excess in thousands of kilograms, so the surcharge keeps its
					// magnitude. With 80000 lb, 80000/2.205 is about 36281.18 kg, the excess is
					// 4281.18, 4.28118 is counted, and 4.28118*75 adds 321.09 to the prorated rate.
					string str = (kg_conversion / 1000).ToString();

					kg_conversion = Convert.ToDouble(str);

					kg_conversion = kg_conversion * 75;

					feeRate = feeRate + kg_conversion;
					// The travel percentage is applied after the surcharge is added. For example,
					// 498.63 plus 321.09 is 819.72, which at 50 percent is 409.86 before
					// roundtoNearestDollar and the exchange rate.
					feeRate = roundtoNearestDollar(feeRate * percentageTravel / 100) * exchangeRate;
				}
				else
				{
					if (calcCanadianFeeInUSDollar)
					{
						response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + percentageTravel + "/" + 100 + ")" + "*" + exchangeRate);
					}
					else
					{
						response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
					}
					// The order is percentage, then dollar rounding, then exchange rate. For
					// example, 498.63 at 40 percent is 199.452, which is rounded and then
					// multiplied by exchangeRate.
					feeRate = roundtoNearestDollar(feeRate * percentageTravel / 100) * exchangeRate;
				}

				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, feeRate.ToString() ?? "");
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + grossVehicleWeight + "" + 12 + false);

				// Non-BS vehicles use the same lookup arguments as the BS branch. They differ only
				// in which response keys they write and in having no surcharge.
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossVehicleWeight, 12, false);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);
				feeRate = (feeRate * getNumberOfDays(vehicle, fleet)) / 365;
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, feeRate.ToString() ?? "");
				if (calcCanadianFeeInUSDollar)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + percentageTravel + "/" + 100 + ")" + "*" + exchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
				}

				// As in the BS branch, rounding happens before the exchange rate is applied, so a
				// rate other than 1 can give a fee that is not a whole dollar.
				feeRate = roundtoNearestDollar(feeRate * percentageTravel / 100) * exchangeRate;
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
			}

			vehicleTaxRate = 0.0;

			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + newYrsSincePurchased + "" + 12 + true);

			// With the last argument true and getFeeType(vehicle, true), the lookup is keyed on
			// years since purchase instead of gross weight.
			vehicleTaxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), newYrsSincePurchased, 12, true);
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, vehicleTaxRate.ToString() ?? "");
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, newVehiclePurchasePrice + "*" + vehicleTaxRate + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + percentageTravel + "/" + 100 + ")");

			// The rate is applied per 1000 of purchase price, then prorated by months out of 12,
			// then by travel percentage. For example, 100000 at rate 20 for 12 months at 50
			// percent gives 2000*12/12*0.5, which is 1000. This amount is not rounded here.
			vehicleTaxRate = (((newVehiclePurchasePrice * vehicleTaxRate) / 1000) * vehicle.getMonths()) / 12 * percentageTravel / 100;
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, vehicleTaxRate.ToString() ?? "");


			response.set(HandCalcKeys.NEW_FEE_COMPUTE, vehicleTaxRate + "+" + feeRate);

			// The sum goes only to NEW_FEE_BEFORE_ROUND, and nothing is returned. Callers read the
			// total from the response.
			double newFees = vehicleTaxRate + feeRate;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");

			logger.Debug("newFees = " + newFees + debugKeyStr);
			logger.Debug("VehicleFeeResponse = " + response + debugKeyStr);
			logger.Debug("EXIT" + debugKeyStr);
		}

		/// <summary>
		/// Fills the OLD_* and CREDIT_* keys for the credit side. When the vehicle has zero or
		/// fewer months, no fee or tax is computed, and CREDIT_FEE_BEFORE_ROUND is written as 0.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			var debugKeyStr = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyStr);

			logger.Debug("Query = " + query + debugKeyStr);
			logger.Debug("FleetBase = " + fleet + debugKeyStr);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyStr);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyStr);
			logger.Debug("VehicleBase = " + vehicle + debugKeyStr);


			double oldFees = 0.0;
			if (vehicle.getMonths() > 0)
			{
				response.set(HandCalcKeys.OLD_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") ?? "");
				response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, getNumberOfDays(vehicle, fleet).ToString() ?? "");


				var grossVehicleWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, grossVehicleWeight.ToString());
				logger.Debug("MaximumGrossWeight = " + grossVehicleWeight + debugKeyStr);

				// The supplement type decides further down whether the tax is included in the
				// credit.
				string supplementType = query.getSupplementType();

				bool calcCanadianFeeInUSDollar = false;
				calcCanadianFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 1;
				if (calcCanadianFeeInUSDollar)
				{
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
					logger.Debug("exchangeRate = " + exchangeRate);
				}

				double oldVehiclePurchasePrice = vehicle.getPurchasePriceCad();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, oldVehiclePurchasePrice.ToString() ?? "");
				logger.Debug("purchasePrice = " + oldVehiclePurchasePrice);


				// Unlike getNewFees, years are counted up to the vehicle's fee computation date
				// rather than the fleet effective date, plus one.
				var oldYrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
				logger.Debug("yrsSincePurchased = " + oldYrsSincePurchased);

				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, oldYrsSincePurchased.ToString() ?? "");




				// The credit uses the old travel percentage and the new fee uses the new one, so
				// the two can scale differently for the same vehicle.
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

				double feeRate = 0.0;
				double vehicleTaxRate = 0.0;

				if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					int seats = vehicle.getSeats();
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + grossVehicleWeight + "" + 12 + false);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossVehicleWeight, 12, false);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, feeRate.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);
					feeRate = (feeRate * getNumberOfDays(vehicle, fleet)) / 365;
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, feeRate.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEH_KG_WGT_CONVERSION_FORMULA, grossVehicleWeight + "/" + 2.205);
					double kg_conversion = grossVehicleWeight / 2.205;



					// The surcharge steps match getNewFees. The excess over 32000 kg is counted in
					// thousands of kilograms at 75 each and added before the percentage is
					// applied.
					if (kg_conversion > 32000)
					{
						kg_conversion = kg_conversion - 32000;

						string str = Convert.ToString(kg_conversion / 1000);

						kg_conversion = Convert.ToDouble(str);

						kg_conversion = kg_conversion * 75;

						feeRate = feeRate + kg_conversion;
						feeRate = roundtoNearestDollar(feeRate * percentageTravel / 100) * exchangeRate;
					}
					else
					{
						if (calcCanadianFeeInUSDollar)
						{
							response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + percentageTravel + "/" + 100 + ")" + "*" + exchangeRate);
						}
						else
						{
							response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
						}

						feeRate = roundtoNearestDollar(feeRate * percentageTravel / 100) * exchangeRate;
					}

					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, feeRate.ToString() ?? "");
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + grossVehicleWeight + "" + 12 + false);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), grossVehicleWeight, 12, false);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);
					feeRate = (feeRate * getNumberOfDays(vehicle, fleet)) / 365;
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, feeRate.ToString() ?? "");
					if (calcCanadianFeeInUSDollar)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + percentageTravel + "/" + 100 + ")" + "*" + exchangeRate);
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
					}

					feeRate = roundtoNearestDollar(feeRate * percentageTravel / 100) * exchangeRate;
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString() ?? "");
				}

				vehicleTaxRate = 0.0;

				// For any of these four supplement types, compared ignoring case, the tax stays 0
				// and the credit is the registration fee alone. The OLD_VEHICLE_TAX keys are then
				// not written.
				if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER))
				{

					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + oldYrsSincePurchased + "" + 12 + true);

					vehicleTaxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), oldYrsSincePurchased, 12, true);
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, vehicleTaxRate.ToString() ?? "");


					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, oldVehiclePurchasePrice + "*" + vehicleTaxRate + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + percentageTravel + "/" + 100 + ")");
					// Same formula as the new tax, but the rate is looked up with
					// oldYrsSincePurchased.
					vehicleTaxRate = (((oldVehiclePurchasePrice * vehicleTaxRate) / 1000) * vehicle.getMonths()) / 12 * percentageTravel / 100;
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, vehicleTaxRate.ToString() ?? "");
				}

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, vehicleTaxRate + "+" + feeRate);

				oldFees = vehicleTaxRate + feeRate;
			}

			// Written on both paths, so the key is present even when the months check skipped the
			// calculation.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");

			logger.Debug("oldFees = " + oldFees + debugKeyStr);
			logger.Debug("VehicleFeeResponse = " + response + debugKeyStr);
			logger.Debug("EXIT" + debugKeyStr);
		}

		/// <summary>
		/// Returns the days of coverage, counted inclusively from the fleet effective date to the
		/// last day of the fleet expiry month. Both fee methods use it for the day count they
		/// record and for the divisor of 365 in proration.
		/// </summary>
		protected long getNumberOfDays(VehicleBase vehicle, FleetBase fleet)
		{
			DateTime expiredday = new DateTime();
			try
			{
				// DateTime.DaysInMonth gives the last day of the expiry month, including 29 for
				// February in a leap year.
				var exdate = DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
				var daysInExpiryMonth = exdate.ToString();
				var tfleetexry = fleet.getFleetExpiryMonth() + "/" + daysInExpiryMonth + "/" + fleet.getFleetExpiryYear();
				// The string is built as month/day/year, for example "2/29/2024", and parsed with
				// the invariant culture, which reads it in that order. If parsing throws a
				// FormatException, the error is logged and expiredday keeps its default value.
				expiredday = Convert.ToDateTime(tfleetexry, CultureInfo.InvariantCulture);

			}
			catch (FormatException)
			{
				logger.Error("Error in SK");
			}

			DateTime effectivedate = fleet.getEffectiveDate();
			TimeSpan diffdate =
expiredday - effectivedate;
			// Adding one makes the count inclusive of both ends. TimeSpan.Days drops any partial
			// day, so a time of day on the effective date can lower the count.
			var x = diffdate.Days + 1;
			// A span covering February 29 can count 366 days. For example, 3/1/2023 through
			// 2/29/2024 gives 365+1, which is 366. Capping it at 365 keeps the proration at no
			// more than the full annual fee.
			if (x == 366)
			{
				return 365;
			}
			else
			{
				return x;
			}
		}
	}
}
