/*
 * Computes the credit, or old-fee, amount for one vehicle in a Saskatchewan fee calculation and
 * records every intermediate value, rate-lookup key and formula text into the response as
 * hand-calculation entries. When the vehicle has months left, a yearly seat or weight rate is
 * prorated by days and scaled by the rounded percent of travel. A tax on purchase price, looked up
 * by years in service, is added unless the supplement type excludes it. The result is stored as
 * CREDIT_FEE_BEFORE_ROUND, and rounding is left to later steps.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.sk
{
	/// <summary>
	/// Overrides only the credit-fee step of its base calculator and relies on base helpers such as
	/// getFeeRate, getNumberOfDays and roundPercentageTravel.
	/// </summary>
	public class SaskatchewanFeeCalculator04012014 : SaskatchewanFeeCalculator01012014
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(SaskatchewanFeeCalculator04012014));
		/// <summary>
		/// Writes results only into response and returns nothing, so callers read
		/// CREDIT_FEE_BEFORE_ROUND and the OLD_ keys afterwards.
		/// </summary>
		override public void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// The debug key is appended to each log line so entries can be matched to one vehicle
			// and jurisdiction.
			string debugInfo = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugInfo);
			logger.Debug("Query = " + query + debugInfo);
			logger.Debug("FleetBase = " + fleet + debugInfo);
			logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
			logger.Debug("WeightGroup = " + weightGroup + debugInfo);
			logger.Debug("VehicleBase = " + vehicle + debugInfo);

			double oldFees = 0.0;
			// With zero or negative months no keys but the final ones are set, and the credit
			// stays 0.0.
			if (vehicle.getMonths() > 0)
			{
				response.set(HandCalcKeys.OLD_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") ?? "");
				response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, getNumberOfDays(vehicle, fleet) + "");
				var maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
				logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugInfo);

				string serviceType = query.getSupplementType();

				// When the flag is off, exchangeRate stays 1.0, so the multiplications below leave
				// the amounts unchanged.
				bool flag = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double exchangeRate = 1.0;

				if (flag)
				{
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
					logger.Debug("exchangeRate = " + exchangeRate);
				}

				double purchasePrice = vehicle.getPurchasePriceCad();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
				logger.Debug("purchasePrice = " + purchasePrice);

				// The + 1 makes a vehicle in its first year count as year 1. This count later
				// takes the place of the weight in the tax-rate lookup.
				var yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
				logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased + "");

				var mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
				// The raw percent is recorded before rounding, and only the rounded value enters
				// the calculations.
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
				double weightBasedFees = 0;
				double taxFee = 0;

				bool isRateChanged = false;
				// A weight change is detected only for an amended vehicle, directly or inside a
				// combined supplement. It compares the old and new vehicles' weights held in the
				// response, and a difference suppresses the tax fee below.
				if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE) ||
					(StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.COMBINED)
							  && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
				{
					var newVechW = response.getWeightGroup().getWeight(
							response.getNewVehicle().getWeightGroupNumber(),
							jurisdiction.getJurisdiction());
					var oldVechW = response.getOldWeightGroup().getWeight(
							response.getOldVehicle().getWeightGroupNumber(),
							jurisdiction.getJurisdiction());
					if (oldVechW != newVechW)
					{
						isRateChanged = true;
					}
				}
				if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					int seatingCapacity = vehicle.getSeats();

					// The key concatenates the same arguments passed to getFeeRate, so the hand
					// calculation shows which rate row was used. The false flag selects the
					// non-tax fee type.
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY,
								 jurisdiction.getJurisdiction()
								 + getFeeType(vehicle, false)
								 + getVehicleType(vehicle)
								 + 0
								 + CarrierTypes.ALL
								 + CommadityClasses.A
								 + 0
								 + vehicle.getFeeComputationDate()
								 + maxGrossWeight
								 + 12
								 + false);


					weightBasedFees = getFeeRate(jurisdiction.getJurisdiction(),
												 getFeeType(vehicle, false),
											   getVehicleType(vehicle),
											   0,
											   CarrierTypes.ALL,
											   CommadityClasses.A,
											   0,
											   vehicle.getFeeComputationDate(),
											   maxGrossWeight,
											   12,
											   false);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, weightBasedFees + "");

					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, weightBasedFees + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);

					// Prorates the yearly rate by days, e.g. 1200 * 182 / 365 = 598.36.
					weightBasedFees = weightBasedFees * getNumberOfDays(vehicle, fleet) / 365d;

					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, weightBasedFees + "");

					response.set(HandCalcKeys.OLD_VEH_KG_WGT_CONVERSION_FORMULA, maxGrossWeight + "/" + 2.205);

					// The gross weight is treated as pounds at 2.205 per kilogram, e.g. 80000 lb
					// gives 36281.2 kg.
					double convertLbsToKg = (double)maxGrossWeight / 2.205;

					if (convertLbsToKg > 32000)
					{
						convertLbsToKg = (double)(convertLbsToKg - 32000);
						// Counts the excess in thousands of kilograms, as the new-fee path does, e.g.
						// 4281.4 gives 4.2814, so 4.2814 * 75 = 321.11 is added.
						string value = Convert.ToString(convertLbsToKg / 1000);
						// The excess charge is added after the day proration, so it is not scaled
						// by days. Percent of travel and the exchange rate still apply in the next
						// lines.
						convertLbsToKg = Convert.ToDouble(value);
						convertLbsToKg = convertLbsToKg * 75;
						weightBasedFees = weightBasedFees + convertLbsToKg;
						weightBasedFees = roundtoNearestDollar(weightBasedFees * mileagePercentage / 100) * exchangeRate;
					}
					else
					{
						if (flag)
						{
							response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, weightBasedFees + "*(" + mileagePercentage + "/" + 100 + ")*" + exchangeRate);
						}
						else
						{
							response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, weightBasedFees + "*(" + mileagePercentage + "/" + 100 + ")");
						}
						// For example, 598.36 at 50 percent gives 299.18 before
						// roundtoNearestDollar, and the rounded amount is then multiplied by the
						// exchange rate.
						weightBasedFees = roundtoNearestDollar(weightBasedFees * mileagePercentage / 100) * exchangeRate;
					}
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, weightBasedFees + "");
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
								 jurisdiction.getJurisdiction()
								 + getFeeType(vehicle, false)
								 + getVehicleType(vehicle)
								 + 0
								 + CarrierTypes.ALL
								 + CommadityClasses.A
								 + 0
								 + vehicle.getFeeComputationDate()
								 + maxGrossWeight
								 + 12
								 + false);

					// Non-bus vehicles use the same lookup as buses, without any excess-weight
					// surcharge.
					weightBasedFees = getFeeRate(jurisdiction.getJurisdiction(),
												 getFeeType(vehicle, false),
											   getVehicleType(vehicle),
											   0,
											   CarrierTypes.ALL,
											   CommadityClasses.A,
											   0,
											   vehicle.getFeeComputationDate(),
											   maxGrossWeight,
											   12,
											   false);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightBasedFees + "");

					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, weightBasedFees + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);

					weightBasedFees = weightBasedFees * getNumberOfDays(vehicle, fleet) / 365d;

					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, weightBasedFees + "");
					if (flag)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightBasedFees + "*(" + mileagePercentage + "/" + 100 + ")*" + exchangeRate);
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightBasedFees + "*(" + mileagePercentage + "/" + 100 + ")");
					}
					weightBasedFees = roundtoNearestDollar(weightBasedFees * mileagePercentage / 100) * exchangeRate;
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightBasedFees + "");
				}

				taxFee = 0.0;
				// The tax is skipped for weight-change and delete supplements, a combined
				// supplement that deletes, or an amendment whose weight changed. In those cases it
				// stays 0.
				if (!StringUtils.equalsIgnoreCaseOr(serviceType,
												   SupplementServiceTypes.WEIGHT_CHANGE,
												   SupplementServiceTypes.DELETE_VEHICLE)
				&& !(StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.COMBINED)
						  && StringUtils.equalsIgnoreCase(
									response.getServiceType(),
									SupplementServiceTypes.DELETE_VEHICLE))
							  && !isRateChanged
			  )
				{
					// Here the fee-type flag is true and years in service replaces the weight, so
					// the lookup returns a tax rate per thousand of purchase price.
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
								 jurisdiction.getJurisdiction()
								 + getFeeType(vehicle, true)
								 + getVehicleType(vehicle)
								 + 0
								 + CarrierTypes.ALL
								 + CommadityClasses.A
								 + 0
								 + vehicle.getFeeComputationDate()
								 + yrsSincePurchased
								 + 12
								 + true);
					taxFee = getFeeRate(jurisdiction.getJurisdiction(),
											getFeeType(vehicle, true),
										  getVehicleType(vehicle),
										  0,
										  CarrierTypes.ALL,
										  CommadityClasses.A,
										  0,
										  vehicle.getFeeComputationDate(),
										  yrsSincePurchased,
										  12,
										  true);
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, taxFee + "");
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, purchasePrice + "*" + taxFee + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + mileagePercentage + "/" + 100 + ")");

					// For example, price 100000 at rate 20 gives 2000 per year; 6 of 12 months
					// gives 1000, and 50 percent travel gives 500. Unlike the weight fee, this
					// amount is not rounded to a dollar or converted by the exchange rate.
					taxFee = (purchasePrice * taxFee / 1000) * vehicle.getMonths() / 12 * mileagePercentage / 100;
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFee + "");
				}

				// Records the sum as text, tax first, matching the addition that follows.
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, taxFee + "+" + weightBasedFees);

				oldFees = taxFee + weightBasedFees;
			}

			// This is set on both paths, so the key exists even when no credit was computed.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
			logger.Debug("oldFees = " + oldFees + debugInfo);

			logger.Debug("VehicleFeeResponse = " + response + debugInfo);

			logger.Debug("EXIT" + debugInfo);
		}
	}
}
