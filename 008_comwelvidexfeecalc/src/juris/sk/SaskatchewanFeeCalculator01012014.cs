/*
 * Computes a Saskatchewan vehicle's new registration fee and its credit fee for the prior
 * registration, and writes every input, lookup key, formula string and intermediate value into the
 * response under hand-calc keys. Both methods run the same pipeline. They look up the maximum
 * gross weight, apply an optional exchange rate from config, take the purchase price, add one to
 * the years since purchase and round the percent of travel. They then fetch a base rate by weight,
 * prorate it by days/365, add a kilogram surcharge for the BS vehicle type, and scale by percent
 * travel, rounding and the exchange rate. A purchase-price tax is added unless the service is a
 * weight change or an amend changed the weight.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.sk
{
	/// <summary>
	/// <pre>
	/// Saskatchewan_Calculator January 2014
	/// </pre>
	/// </summary>

	public class SaskatchewanFeeCalculator01012014 : SaskatchewanFeeCalculator08012013
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(SaskatchewanFeeCalculator01012014));

		/// <summary>
		/// Use this method to get the new fee.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// Builds the charged fee as the weight or seat fee plus the tax fee, and stores the
			// unrounded total under NEW_FEE_BEFORE_ROUND. Nothing is returned; all results go into
			// the response.
			string debugInfo = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugInfo);
			logger.Debug("Query = " + query + debugInfo);
			logger.Debug("FleetBase = " + fleet + debugInfo);
			logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
			logger.Debug("WeightGroup = " + weightGroup + debugInfo);
			logger.Debug("VehicleBase = " + vehicle + debugInfo);
			response.set(HandCalcKeys.NEW_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") ?? "");
			response.set(HandCalcKeys.NEW_NUMBER_OF_DAYS, "" + getNumberOfDays(vehicle, fleet) ?? "");
			// This weight drives the base rate lookup, the kilogram surcharge test and the amend
			// comparison below.
			int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
			logger.Debug("MaximumGrossWeight = " + weight + debugInfo);
			// When the flag is off, exchangeRate stays 1, so the multiplications below leave the
			// fee unchanged and no exchange rate entry is written.
			bool isCanadianFeeInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1;
			if (isCanadianFeeInUSD)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "" ?? "");
			}
			logger.Debug("exchangeRate = " + exchangeRate);
			double purchasePrice;
			purchasePrice = vehicle.getPurchasePriceCad();
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "" ?? "");
			logger.Debug("purchasePrice = " + purchasePrice);
			// Years are counted from the purchase date to the fleet effective date, then
			// incremented so that a vehicle bought this year gets 1 rather than 0. This count is
			// the lookup value for the tax rate.
			int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
			yrsSincePurchased = yrsSincePurchased + 1;
			logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased + "" ?? "");
			double percentageTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel + "" ?? "");
			// The unrounded percentage is recorded for display, while every later calculation uses
			// the rounded value.
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
			double fee = 0;
			string service = query.getSupplementType();
			bool isVeh_DowntoCPG_Child = false;
			// Amend vehicle is detected either as the service itself or as the response's service
			// type within a combined service.
			if (StringUtils.equalsIgnoreCaseOr(service, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(service, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{

				// The old vehicle's weight comes from the old weight group held on the response.
				// Any difference from the current weight sets the flag that suppresses the tax
				// fee.
				int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				if (oldWeight != weight)
				{
					isVeh_DowntoCPG_Child = true;
				}
			}
			// BS vehicles take the seat-fee path, with SEAT keys and a possible kilogram
			// surcharge. All other types use the WEIGHT keys.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{

				int seats = vehicle.getSeats();
				// The key string concatenates exactly the arguments passed to getFeeRate on the
				// next line, so it records which rate row was used. Change both together.
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + 12 + false);
				fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, 12, false);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, fee + "" ?? "");
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, fee + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365 ?? "");
				// Prorates the annual rate by days. For example, a rate of 1000 over 73 days gives
				// 1000*73/365 = 200.
				fee = (fee * getNumberOfDays(vehicle, fleet)) / 365.0;
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, fee + "" ?? "");

				response.set(HandCalcKeys.NEW_VEH_KG_WGT_CONVERSION_FORMULA, weight + "/" + 2.205 ?? "");
				// The integer weight is divided by a double, so there is no integer truncation.
				// For example, 80000/2.205 ≈ 36281, which exceeds the 32000 threshold by about
				// 4281.
				double vehKgConversion = weight / 2.205;
				// For the seat-fee vehicle type, the kilogram portion above 32000 is charged on
				// top of the prorated rate, at 75 per extra 1000 kg. In this branch
				// no formula entry is written, so the step record holds no fee formula.
				if (vehKgConversion > 32000)
				{
					vehKgConversion = vehKgConversion - 32000;
					// Counts the excess in thousands of kilograms. An excess of 1234.5 kg
					// adds 1.2345*75 = 92.59; an excess of 56.78 kg adds 4.26.
					string str = (vehKgConversion / 1000).ToString();
					vehKgConversion = Convert.ToDouble(str);
					vehKgConversion = vehKgConversion * 75;
					fee += vehKgConversion;
					// The surcharge is added before the percent-travel scaling, so it is scaled,
					// rounded and converted along with the prorated rate.
					fee = (roundtoNearestDollar((fee * percentageTravel) / 100)) * exchangeRate;
				}
				else
				{
					// The formula string shows the exchange factor only when the config flag is
					// on, which mirrors exchangeRate being 1 otherwise.
					if (isCanadianFeeInUSD)
					{
						response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, fee + "*(" + percentageTravel + "/" + 100 + ")*" + exchangeRate ?? "");
					}
					else
					{
						response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, fee + "*(" + percentageTravel + "/" + 100 + ")" ?? "");
					}
					// For example, a prorated 200 at 50 percent travel gives 100, which goes
					// through roundtoNearestDollar and is then multiplied by the exchange rate.
					fee = (roundtoNearestDollar((fee * percentageTravel) / 100)) * exchangeRate;
				}
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, fee + "" ?? "");
			}
			else
			{
				// This is the same lookup as the seat-fee path, recorded under the weight fee keys
				// and with no kilogram surcharge.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + 12 + false);
				fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, 12, false);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, fee + "" ?? "");
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, fee + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365 ?? "");
				fee = (fee * getNumberOfDays(vehicle, fleet)) / 365.0;
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, fee + "" ?? "");
				if (isCanadianFeeInUSD)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, fee + "*(" + percentageTravel + "/" + 100 + ")*" + exchangeRate ?? "");
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, fee + "*(" + percentageTravel + "/" + 100 + ")" ?? "");
				}
				// Rounding happens after percent travel is applied and before the exchange rate,
				// as on the seat-fee path.
				fee = (roundtoNearestDollar((fee * percentageTravel) / 100)) * exchangeRate;
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, fee + "" ?? "");
			}

			double taxFee = 0;
			// When the service is a weight change or an amend changed the weight, taxFee stays 0
			// and the total is the weight or seat fee alone.
			if (!StringUtils.equalsIgnoreCaseOr(service, SupplementServiceTypes.WEIGHT_CHANGE) && !isVeh_DowntoCPG_Child)
			{
				//check the supplement transaction service type

				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);

				// The tax lookup passes the years since purchase where the fee lookup passes
				// weight, and true as the final argument, so the rate row is chosen by vehicle
				// age.
				taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, taxFee + "" ?? "");
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, purchasePrice + "*" + taxFee + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + percentageTravel + "/" + 100 + ")" ?? "");
				// The tax is price times the rate per 1000, times months/12, times percent/100.
				// For example, 50000*10/1000 = 500, then *6/12 = 250, then *50/100 = 125. Unlike
				// the fee, it is neither rounded nor multiplied by the exchange rate.
				taxFee = (((purchasePrice * taxFee) / 1000.0 * vehicle.getMonths()) / 12.0) * percentageTravel / 100.0;
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFee + "" ?? "");
			}
			// The sum is left unrounded here and stored under the before-round key.
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxFee + "+" + fee ?? "");
			double newFee = taxFee + fee;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFee + "" ?? "");
			logger.Debug("newFees = " + newFee + debugInfo);
			logger.Debug("VehicleFeeResponse = " + response + debugInfo);
			logger.Debug("EXIT" + debugInfo);
		}

		/// <summary>
		/// Computes the credit for the old registration with the same steps as getNewFees, but uses
		/// the OLD keys and the old percent of travel, and counts years up to the fee computation
		/// date.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugInfo = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugInfo);
			logger.Debug("Query = " + query + debugInfo);
			logger.Debug("FleetBase = " + fleet + debugInfo);
			logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
			logger.Debug("WeightGroup = " + weightGroup + debugInfo);
			logger.Debug("VehicleBase = " + vehicle + debugInfo);
			double oldFees = 0;
			// When months is zero or negative, nothing is computed and oldFees stays 0, yet
			// CREDIT_FEE_BEFORE_ROUND is still written below.
			if (vehicle.getMonths() > 0)
			{
				response.set(HandCalcKeys.OLD_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") ?? "");
				response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, "" + getNumberOfDays(vehicle, fleet) ?? "");
				int weight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight.ToString());
				logger.Debug("MaximumGrossWeight = " + weight + debugInfo);
				string service = query.getSupplementType();
				// The exchange rate here comes from the same query and config flag as the new fee,
				// so a charge and its credit are converted alike.
				bool isCanadianFeeInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 1;
				if (isCanadianFeeInUSD)
				{
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "" ?? "");
					logger.Debug("exchangeRate = " + exchangeRate);
				}
				double purchasePrice;
				purchasePrice = vehicle.getPurchasePriceCad();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "" ?? "");
				logger.Debug("purchasePrice = " + purchasePrice);
				// Years are measured to the vehicle's fee computation date, whereas the new fee
				// measures them to the fleet effective date.
				int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
				yrsSincePurchased = yrsSincePurchased + 1;
				logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased + "" ?? "");
				// The old travel percentage is used here, where getNewFees uses the new one.
				double percentageTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel + "" ?? "");
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
				double fee = 0;
				bool isVeh_DowntoCPG_Parent = false;
				if (StringUtils.equalsIgnoreCaseOr(service, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(service, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
				{
					// Both weights come from the response's new and old vehicles and weight groups
					// rather than from the vehicle parameter. Any difference suppresses the tax
					// part of the credit.
					int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					if (oldWeight != newWeight)
					{
						isVeh_DowntoCPG_Parent = true;
					}
				}
				if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{

					int seats = vehicle.getSeats();

					// The key string mirrors the getFeeRate arguments on the next line. Keep the
					// two in step.
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + 12 + false);
					fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, 12, false);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, fee + "" ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, fee + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365 ?? "");
					// This is the same days/365 proration as the charged fee, using this vehicle's
					// day count.
					fee = (fee * getNumberOfDays(vehicle, fleet)) / 365.0;
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, fee + "" ?? "");
					response.set(HandCalcKeys.OLD_VEH_KG_WGT_CONVERSION_FORMULA, weight + "/" + 2.205 ?? "");

					double vehKgConversion = weight / 2.205;
					// The 32000 kilogram threshold and the 75 per 1000 kilograms match the new-fee
					// path, so a credit offsets the matching charge.
					if (vehKgConversion > 32000)
					{
						vehKgConversion = vehKgConversion - 32000;
						// Applies the same count in thousands of kilograms as the new-fee path, so
						// credit and charge stay symmetric.
						string str = Convert.ToString(vehKgConversion / 1000);
						vehKgConversion = Convert.ToDouble(str);
						vehKgConversion = vehKgConversion * 75;

						fee = fee + vehKgConversion;

						// As in the formula branch, rounding is applied after percent travel and
						// before the exchange rate.
						fee = (roundtoNearestDollar((fee * percentageTravel) / 100)) * exchangeRate;
					}
					else
					{
						// The exchange factor appears in the formula text only when the config
						// flag is on.
						if (isCanadianFeeInUSD)
						{
							response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, fee + "*(" + percentageTravel + "/" + 100 + ")*" + exchangeRate ?? "");
						}
						else
						{
							response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, fee + "*(" + percentageTravel + "/" + 100 + ")" ?? "");
						}
						fee = (roundtoNearestDollar((fee * percentageTravel) / 100)) * exchangeRate;
					}
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, fee + "" ?? "");
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + weight + 12 + false);
					// Non-BS vehicles get the rate by weight with no surcharge.
					fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight, 12, false);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, fee + "" ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, fee + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365 ?? "");
					fee = (fee * getNumberOfDays(vehicle, fleet)) / 365.0;
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, fee + "" ?? "");
					if (isCanadianFeeInUSD)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, fee + "*(" + percentageTravel + "/" + 100 + ")*" + exchangeRate ?? "");
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, fee + "*(" + percentageTravel + "/" + 100 + ")" ?? "");
					}
					// For example, a prorated 300 at 40 percent travel gives 120 before rounding
					// and exchange conversion.
					fee = (roundtoNearestDollar((fee * percentageTravel) / 100)) * exchangeRate;
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, fee + "" ?? "");
				}


				double taxFee = 0;
				// The tax is skipped for weight-change services or when the amend changed the
				// weight, leaving the credit as the fee alone.
				if (!StringUtils.equalsIgnoreCaseOr(service, SupplementServiceTypes.WEIGHT_CHANGE) && !isVeh_DowntoCPG_Parent)
				{
					//check the supplement transaction service type

					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);

					taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, taxFee + "" ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, purchasePrice + "*" + taxFee + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + percentageTravel + "/" + 100 + ")" ?? "");
					// The credit tax is computed the same way as the new tax fee, from the old
					// vehicle's price, months and rounded old percentage.
					taxFee = (((purchasePrice * taxFee) / 1000.0 * vehicle.getMonths()) / 12.0) * percentageTravel / 100.0;
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee + "" ?? "");
				}

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, taxFee + "+" + fee ?? "");
				// The credit total is left unrounded, like the new fee total.
				oldFees = taxFee + fee;
			}
			// This is written unconditionally, so a vehicle with no months records a credit of 0.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "" ?? "");
			logger.Debug("oldFees = " + oldFees + debugInfo);
			logger.Debug("VehicleFeeResponse = " + response + debugInfo);
			logger.Debug("EXIT" + debugInfo);
		}
	}
}
