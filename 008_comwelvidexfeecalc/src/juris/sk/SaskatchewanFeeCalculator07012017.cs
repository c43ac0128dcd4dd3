/*
 * Computes the new-fee and credit-fee figures for one vehicle in this jurisdiction and writes
 * every lookup key, rate, formula text and intermediate value onto the VehicleFeeResponse, so a
 * hand-calculation report can show each step. Both methods follow the same path: max gross weight,
 * an optional exchange rate, purchase price, years since purchase and rounded travel percentage
 * feed a day-prorated registration fee, then an optional purchase-price tax, and the two are
 * summed. getNewFees fills the NEW_ keys; getCreditFees fills the OLD_ and CREDIT_ keys and
 * computes only when the vehicle has months. Rate lookup, proration days and rounding come from
 * the inherited base calculator.
 */
using System;

namespace com.welvidex.feecalc.juris.sk
{
	using com.welvidex.feecalc.busobj;
	using com.welvidex.feecalc.constants;
	using com.welvidex.feecalc.dto;
	using ConfigManager = com.welvidex.feecalc.util.ConfigManager;
	using StringUtils = com.welvidex.feecalc.util.StringUtils;
	using ILog = com.welvidex.feecalc.util.ILog;
	using LogFactory = com.welvidex.feecalc.util.LogFactory;

	/// <summary>
	/// Inherits getFeeRate, getNumberOfDays, roundFee, roundtoNearestDollar, roundPercentageTravel
	/// and the other helpers from the 10012014 calculator, replacing only the two fee methods.
	/// </summary>
	public class SaskatchewanFeeCalculator07012017 : SaskatchewanFeeCalculator10012014
	{
		/// <summary>
		/// Shared by both methods; every message is suffixed with the vehicle/jurisdiction debug
		/// key so interleaved calls can be told apart.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(SaskatchewanFeeCalculator07012017));

		/// <summary>
		/// Returns nothing; all output goes into response. Every argument is dereferenced, and for
		/// amend-vehicle supplements response must already hold the old weight group and old
		/// vehicle.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string strDebugKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + strDebugKey);
			logger.Debug("Query = " + Convert.ToString(query) + strDebugKey);
			logger.Debug("FleetBase = " + Convert.ToString(fleet) + strDebugKey);
			logger.Debug("Jurisdiction = " + Convert.ToString(jurisdiction) + strDebugKey);
			logger.Debug("WeightGroup = " + Convert.ToString(weightGroup) + strDebugKey);
			logger.Debug("VehicleBase = " + Convert.ToString(vehicle) + strDebugKey);

			// Set exception report header information
			response.set(HandCalcKeys.NEW_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") ?? "");
			response.set(HandCalcKeys.NEW_NUMBER_OF_DAYS, getNumberOfDays(vehicle, fleet) + "");

			// Get Maximum Gross Vehicle Weight
			int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
			logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + strDebugKey);

			// Read on every call. When false, exchangeRate stays 1.0, so every later
			// multiplication leaves the amount in CAD and no exchange-rate entry is written.
			bool calcCanadianFeeInUSDollars = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

			double exchangeRate = 1.0;

			if (calcCanadianFeeInUSDollars)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
			}

			logger.Debug("exchangeRate = " + exchangeRate);

			double purchasePrice = vehicle.getPurchasePriceCad();
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
			logger.Debug("purchasePrice = " + purchasePrice);

			// Get years since purchase
			int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;

			logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + yrsSincePurchased);

			// The raw percentage is recorded before rounding so the report shows both values.
			double mileagePercentage = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);

			// Only the rounded percentage is used in the fee and tax formulas below.
			mileagePercentage = roundPercentageTravel(mileagePercentage);

			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

			double feeRate = 0;
			double weightBasedOnPriceRate = 0;
			string serviceCode = query.getSupplementType();

			bool partialFee = false;
			// Marks a partial fee when an amend-vehicle supplement, direct or inside a combined
			// one, changes the max gross weight. For example, old 80000 versus new 90000 sets it,
			// and the tax below is then skipped.
			if (StringUtils.equalsIgnoreCaseOr(serviceCode, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(serviceCode, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{
				int oldMaxGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				if (oldMaxGrossWeight != maximumGrossWeight)
				{
					partialFee = true;
				}
			}

			// Vehicles of type VehicleTypes.BS take the seat-fee path with a kilogram surcharge;
			// every other type takes the plain weight-fee path. Both start from the same rate
			// lookup.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				int seatingCapacity = vehicle.getSeats();
				// The key is the same argument list passed to getFeeRate, joined into one string
				// so the report shows exactly what was looked up. false selects the fee type used
				// for the registration rate, and true selects the one used for tax.
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + 12 + false);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, 12, false);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, Convert.ToString(feeRate));
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);
				// Prorates the annual rate by days over 365; a 1000 rate for 73 days gives 200.
				feeRate = (feeRate * getNumberOfDays(vehicle, fleet)) / 365;
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, feeRate + "");

				response.set(HandCalcKeys.NEW_VEH_KG_WGT_CONVERSION_FORMULA, maximumGrossWeight + "/" + 2.205);
				// The int weight divided by the double 2.205 is a floating division, so nothing is
				// truncated; 80000 gives about 36281.
				weightBasedOnPriceRate = (maximumGrossWeight / 2.205);

				// Above 32000 kg, 75 is added per 1000 kg over the line. For 36281, 4281 over
				// gives 4.281 × 75 ≈ 321.08 added to the prorated rate. This branch writes no
				// seat-fee formula entry.
				if (weightBasedOnPriceRate > 32000.00)
				{
					weightBasedOnPriceRate = weightBasedOnPriceRate - 32000;
					weightBasedOnPriceRate = weightBasedOnPriceRate / 1000;
					weightBasedOnPriceRate = weightBasedOnPriceRate * 75.00f;
					feeRate = feeRate + weightBasedOnPriceRate;

					// Rounds to the dollar in CAD first and only then applies the exchange rate,
					// so a converted amount can carry cents until roundFee.
					feeRate = roundtoNearestDollar(feeRate * mileagePercentage / 100.00) * exchangeRate;
				}
				else
				{
					if (calcCanadianFeeInUSDollars)
					{
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + mileagePercentage + "/" + 100.00 + ")*" + exchangeRate);
					}
                else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + mileagePercentage + "/" + 100.00 + ")"  );
				}
					// Same rounding order as the surcharge branch: apply the travel share, round
					// to the dollar, then convert.
					feeRate = roundtoNearestDollar(feeRate * mileagePercentage / 100.00) * exchangeRate;
				}
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, feeRate + "");
				// The unrounded seat fee is stored first, so the report shows the value both
				// before and after roundFee.
				feeRate = roundFee(feeRate);

				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, feeRate + "");
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + 12 + false);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, 12, false);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(feeRate));
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);
				feeRate = (feeRate * getNumberOfDays(vehicle, fleet)) / 365;
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, feeRate + "");
				if (calcCanadianFeeInUSDollars)
				{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + mileagePercentage + "/" + 100.00 + ")*" + exchangeRate);
				}
            else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + mileagePercentage + "/" + 100.00 + ")");
			}
				// Rounds the CAD amount before conversion, matching the seat path; 200 at 50%
				// gives 100, then × exchangeRate.
				feeRate = roundtoNearestDollar(feeRate * mileagePercentage / 100.00);
				feeRate = feeRate * exchangeRate;
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
				feeRate = roundFee(feeRate);

				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate + "");
			}

			double taxRate = 0;
			// Tax is skipped for weight-change supplements and for partial fees; taxRate then
			// stays 0, so the total is the fee alone.
			if (!StringUtils.equalsIgnoreCaseOr(serviceCode, SupplementServiceTypes.WEIGHT_CHANGE) && partialFee == false)
			{
				// Same key layout as the fee lookup, but with years since purchase in the weight
				// slot and true for the tax fee type.
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
				taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, Convert.ToString(taxRate));
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, purchasePrice + "*" + taxRate + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + mileagePercentage + "/" + 100.00 + ")");
				// Price × rate per thousand × months/12 × travel share. For example, 100000 × 20 /
				// 1000 = 2000, × 12/12 = 2000, × 50/100 = 1000.
				taxRate = ((purchasePrice * taxRate) / 1000) * vehicle.getMonths() / 12 * mileagePercentage / 100;
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate + "");
				taxRate = roundFee(taxRate);
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxRate + "");

			}

			// Get new fees before apply rounding rules
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxRate + "+" + feeRate);
			// Both addends have already been through roundFee (or are 0), so this sum is of
			// rounded parts.
			double newFees = taxRate + feeRate;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
			logger.Debug("newFees = " + newFees + strDebugKey);
			logger.Debug("VehicleFeeResponse = " + Convert.ToString(response) + strDebugKey);
			logger.Debug("EXIT" + strDebugKey);
		}

		/// <summary>
		/// Mirrors getNewFees for the old vehicle, writing OLD_ keys and a CREDIT_ total.
		/// Differences: no computation when months are not positive, years are measured from the
		/// fee computation date, and more supplement types suppress the tax credit.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string strDebugKey = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + strDebugKey);
			logger.Debug("Query = " + Convert.ToString(query) + strDebugKey);
			logger.Debug("FleetBase = " + Convert.ToString(fleet) + strDebugKey);
			logger.Debug("Jurisdiction = " + Convert.ToString(jurisdiction) + strDebugKey);
			logger.Debug("WeightGroup = " + Convert.ToString(weightGroup) + strDebugKey);
			logger.Debug("VehicleBase = " + Convert.ToString(vehicle) + strDebugKey);

			// Stays 0.00 when the vehicle has no months, so the credit reported is zero.
			double oldFees = 0.00;

			// With zero or negative months nothing below runs, and only CREDIT_FEE_BEFORE_ROUND is
			// written.
			if (vehicle.getMonths() > 0)
			{
				// Set exception report header information
				response.set(HandCalcKeys.OLD_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") ?? "");
				response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, getNumberOfDays(vehicle, fleet) + "");

				// Get Maximum Gross Vehicle Weight
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + strDebugKey);

				string serviceCode = query.getSupplementType();

				// Calculate fees

				bool calcCanadianFeeInUSDollars = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

				double exchangeRate = 1.0;

				if (calcCanadianFeeInUSDollars)
				{
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
					logger.Debug("exchangeRate = " + exchangeRate);
				}

				double purchasePrice = vehicle.getPurchasePriceCad();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, "" + purchasePrice);
				logger.Debug("purchasePrice = " + purchasePrice);

				// Get years since purchase
				int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;

				logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + yrsSincePurchased);

				// Uses the old travel percentage, where getNewFees uses the new one.
				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);

				mileagePercentage = roundPercentageTravel(mileagePercentage);

				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

				double feeRate = 0;
				double weightBasedOnPriceRate = 0;
				bool partialFee = false;
				if (StringUtils.equalsIgnoreCaseOr(serviceCode, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(serviceCode, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
				{
					// Both weights come from the vehicles stored on response, not from the
					// weightGroup argument, so the test matches the one getNewFees makes for the
					// same supplement.
					int newMaxGrossWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int oldMaxGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					if (oldMaxGrossWeight != newMaxGrossWeight)
					{
						partialFee = true;
					}
				}

				if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					int seatingCapacity = vehicle.getSeats();
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + 12 + false);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, 12, false);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, Convert.ToString(feeRate));
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);
					feeRate = (feeRate * getNumberOfDays(vehicle, fleet)) / 365;
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, feeRate + "");

					response.set(HandCalcKeys.OLD_VEH_KG_WGT_CONVERSION_FORMULA, maximumGrossWeight + "/" + 2.205);
					// Same kilogram conversion and 32000 kg surcharge as in getNewFees, so the
					// credit matches the fee charged for identical inputs.
					weightBasedOnPriceRate = (maximumGrossWeight / 2.205);

					if (weightBasedOnPriceRate > 32000.00)
					{
						weightBasedOnPriceRate = weightBasedOnPriceRate - 32000;
						weightBasedOnPriceRate = weightBasedOnPriceRate / 1000;
						weightBasedOnPriceRate = weightBasedOnPriceRate * 75.00f;
						feeRate = feeRate + weightBasedOnPriceRate;
						feeRate = roundtoNearestDollar(feeRate * mileagePercentage / 100.00) * exchangeRate;
					}
					else
					{
						if (calcCanadianFeeInUSDollars)
						{
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + mileagePercentage + "/" + 100.00 + ")*" + exchangeRate);
						}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + mileagePercentage + "/" + 100.00 + ")"  );
					}
						feeRate = roundtoNearestDollar(feeRate * mileagePercentage / 100.00) * exchangeRate;
					}
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, feeRate + "");
					// The unrounded seat fee is recorded first so the report can show both values.
					feeRate = roundFee(feeRate);

					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, feeRate + "");
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + 12 + false);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, 12, false);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, Convert.ToString(feeRate));
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, feeRate + "*" + getNumberOfDays(vehicle, fleet) + "/" + 365);
					feeRate = (feeRate * getNumberOfDays(vehicle, fleet)) / 365;
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, feeRate + "");
					if (calcCanadianFeeInUSDollars)
					{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + mileagePercentage + "/" + 100.00 + ")*" + exchangeRate);
					}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, feeRate + "*(" + mileagePercentage + "/" + 100.00 + ")"  );
				}
					// Rounded to the dollar in CAD before the exchange rate is applied.
					feeRate = roundtoNearestDollar(feeRate * mileagePercentage / 100.00);
					feeRate = feeRate * exchangeRate;
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
					feeRate = roundFee(feeRate);

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeRate + "");
				}

				// True for a combined supplement whose business service is a plate transfer; that
				// case gets no tax credit.
				bool COR_Flag = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

				double taxRate = 0;
				// The tax credit is skipped for weight changes, for vehicle deletions (direct or
				// within a combined supplement), for partial fees, for add-with-transfer and for
				// plate-transfer combined supplements; only then does taxRate stay at 0.
				if (!StringUtils.equalsIgnoreCaseOr(serviceCode, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.DELETE_VEHICLE) && (!(StringUtils.equalsIgnoreCase(serviceCode, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))) && partialFee == false && !StringUtils.equalsIgnoreCase(serviceCode, SupplementServiceTypes.ADD_WITH_TRANSFER) && !COR_Flag)
				{
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
					taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, Convert.ToString(taxRate));
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, purchasePrice + "*" + taxRate + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + mileagePercentage + "/" + 100.00 + ")");
					// Same price × rate per thousand × months/12 × travel share formula as the new
					// tax, but with the old vehicle's months and percentage.
					taxRate = ((purchasePrice * taxRate) / 1000) * vehicle.getMonths() / 12 * mileagePercentage / 100;
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate + "");
					taxRate = roundFee(taxRate);
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxRate + "");
				}

				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, taxRate + "+" + feeRate);
				// Sum of the already-rounded credit tax and credit fee.
				oldFees = taxRate + feeRate;
			}

			// Get credit fees before apply rounding rules
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
			logger.Debug("oldFees = " + oldFees + strDebugKey);
			logger.Debug("VehicleFeeResponse = " + Convert.ToString(response) + strDebugKey);
			logger.Debug("EXIT" + strDebugKey);
		}
	}

}
