/*
 * Computes Saskatchewan fees for a vehicle being added and the credit for the vehicle it replaces
 * or removes, writing every rate, formula string, lookup key and intermediate value into the
 * VehicleFeeResponse so the result can be checked by hand. getNewFees and getCreditFees follow the
 * same path: read the maximum gross weight in kilograms or weight units per configuration, prorate
 * the weight or seat rate by remaining days over days in the fleet year, apply percent travel,
 * dollar rounding and exchange rate, then add a purchase-price tax unless the supplement type
 * excludes it. getNumberOfDays and getNumberOfDaysInYear both take the last day of the fleet
 * expiry month as the end of the fleet year. Nothing is returned; all output goes through
 * response.set.
 */
using System;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.sk
{

	using Query = com.welvidex.feecalc.busobj.Query;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using ServiceTypes = com.welvidex.feecalc.constants.ServiceTypes;
	using SupplementServiceTypes = com.welvidex.feecalc.constants.SupplementServiceTypes;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
	using ConfigManager = com.welvidex.feecalc.util.ConfigManager;
	using ILog = com.welvidex.feecalc.util.ILog;
	using LogFactory = com.welvidex.feecalc.util.LogFactory;
	using StringUtils = com.welvidex.feecalc.util.StringUtils;


	/// <summary>
	/// Overrides the new-fee, credit-fee and day-count steps and relies on inherited helpers such
	/// as getFeeRate, getFeeType, getVehicleType, roundFee, roundtoNearestDollar,
	/// roundPercentageTravel and getYearsSincePurchage.
	/// </summary>
	public class SaskatchewanFeeCalculator01022020 : SaskatchewanFeeCalculator11012019
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(SaskatchewanFeeCalculator01022020));

		/// <summary>
		/// Builds the fee for the incoming vehicle under NEW_* keys, ending with
		/// NEW_FEE_BEFORE_ROUND. Each of the two parts, the weight or seat fee and the
		/// purchase-price tax, is passed through roundFee on its own before they are added.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			response.set(HandCalcKeys.NEW_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") ?? "");
			// Passing false gives the inclusive day count, so the last day of the fleet year is
			// charged.
			response.set(HandCalcKeys.NEW_NUMBER_OF_DAYS, getNumberOfDays(vehicle, fleet, false).ToString() ?? "");

			int maximumGrossWeight = 0;
			bool isMaximumGrossWeightInKilogram = false;
			// The flag chosen here is kept in isMaximumGrossWeightInKilogram so getFeeRate and the
			// bus weight surcharge below read the weight in the same unit as the lookup.
			if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
			{
				maximumGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, maximumGrossWeight.ToString());
				isMaximumGrossWeightInKilogram = true;
			}
			else
			{
				maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
			}
			logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

			// exchangeRate stays 1 when the flag is off, so the later multiplications leave the
			// Canadian amount unchanged.
			bool calcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1;
			if (calcCanadianFeeInUsDollar)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
			}
			logger.Debug("exchangeRate = " + exchangeRate);

			double purchasePrice = vehicle.getPurchasePriceCad();

			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
			logger.Debug("purchasePrice = " + purchasePrice);

			// One is added to the result of getYearsSincePurchage, so a result of 0 looks up
			// tax-table year 1. The new vehicle counts years up to the fleet effective date, while
			// getCreditFees counts up to the fee computation date.
			int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
			logger.Debug("yrsSincePurchased = " + yrsSincePurchased);

			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString() ?? "");

			double percentageTravel = jurisdiction.getPercentTravelNew();

			// The unrounded percent is recorded first, so the response shows both the raw and the
			// rounded value.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
			percentageTravel = roundPercentageTravel(percentageTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

			double feeForWeightOrSeat = 0.0;
			double kilogram = 0;
			string supplementType = query.getSupplementType();
			bool isWeightModified = false;
			// An amendment counts as a weight change only when the old weight group's weight
			// differs from the new maximum gross weight. When it does, the purchase-price tax
			// below is skipped. The old weight is read in the same unit as the new maximum gross
			// weight.
			if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
			{
				int oldWeightGroupWeight = isMaximumGrossWeightInKilogram ? response.getOldWeightGroup().getWeightInKg(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction()) : response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				if (oldWeightGroupWeight != maximumGrossWeight)
				{
					isWeightModified = true;
				}
			}

			// 365 or 366, used as the denominator of the daily proration in both branches below.
			int numberOfDaysInYear = getNumberOfDaysInYear(vehicle, fleet);

			// Vehicles of this type are charged from the seat-fee entries and get an extra
			// per-tonne charge above 32000 kg; every other type takes the plain weight-fee branch.
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) // For USED BUSES
			{
				int seats = vehicle.getSeats();
				// Records the lookup key as the same arguments passed to getFeeRate on the next
				// line concatenated together, without the kilogram flag.
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + 12 + false);
				feeForWeightOrSeat = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, 12, false, isMaximumGrossWeightInKilogram);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, feeForWeightOrSeat.ToString() ?? "");
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, feeForWeightOrSeat + "*" + getNumberOfDays(vehicle, fleet, false) + "/" + numberOfDaysInYear);
				// Prorates the annual rate by days left in the fleet year, e.g. a rate of 1200 for
				// 183 of 365 days gives 1200*183/365 = 601.64.
				feeForWeightOrSeat = feeForWeightOrSeat * getNumberOfDays(vehicle, fleet, false) / numberOfDaysInYear;
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, feeForWeightOrSeat.ToString() ?? "");
				if (isMaximumGrossWeightInKilogram)
				{
					kilogram = maximumGrossWeight;
					response.set(HandCalcKeys.NEW_VEH_KG_WGT_CONVERSION_FORMULA, maximumGrossWeight);
				}
				else
				{
					// Converts weight to kilograms at 2.205 per kilogram, e.g. 79380/2.205 = 36000
					// kg.
					kilogram = maximumGrossWeight / 2.205;
					response.set(HandCalcKeys.NEW_VEH_KG_WGT_CONVERSION_FORMULA, maximumGrossWeight + "/" + 2.205);
				}
				// Above 32000 kg, 75 is added for each 1000 kg over, e.g. 36000 kg adds
				// (36000-32000)/1000*75 = 300. The surcharge is added after proration, so it is
				// not scaled by days, and this branch records no seat fee formula.
				if (kilogram > 32000)
				{
					kilogram = kilogram - 32000;
					kilogram = kilogram / 1000;
					kilogram = kilogram * 75;

					feeForWeightOrSeat = feeForWeightOrSeat + kilogram;

					// Order matters: percent travel is applied, then roundtoNearestDollar, then
					// the exchange rate, so a converted amount can carry cents again until
					// roundFee below.
					feeForWeightOrSeat = roundtoNearestDollar(feeForWeightOrSeat * percentageTravel / 100) * exchangeRate;
				}
				else
				{
					if (calcCanadianFeeInUsDollar)
					{
						response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, feeForWeightOrSeat + "*(" + percentageTravel + "/" + 100 + ")*" + exchangeRate);
					}
					else
					{
						response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, feeForWeightOrSeat + "*(" + percentageTravel + "/" + 100 + ")");
					}
					feeForWeightOrSeat = roundtoNearestDollar(feeForWeightOrSeat * percentageTravel / 100) * exchangeRate;
				}
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, feeForWeightOrSeat.ToString() ?? "");
				// The unrounded value is stored first so the response keeps both forms.
				feeForWeightOrSeat = roundFee(feeForWeightOrSeat);
				response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, feeForWeightOrSeat.ToString() ?? "");
			}
			else
			{
				// Same lookup and proration as the seat branch, but with no weight surcharge.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + 12 + false);
				feeForWeightOrSeat = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, 12, false, isMaximumGrossWeightInKilogram);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeForWeightOrSeat.ToString() ?? "");
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, feeForWeightOrSeat + "*" + getNumberOfDays(vehicle, fleet, false) + "/" + numberOfDaysInYear);
				feeForWeightOrSeat = feeForWeightOrSeat * getNumberOfDays(vehicle, fleet, false) / numberOfDaysInYear;
				response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, feeForWeightOrSeat.ToString() ?? "");
				if (calcCanadianFeeInUsDollar)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeForWeightOrSeat + "*(" + percentageTravel + "/" + 100 + ")*" + exchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, feeForWeightOrSeat + "*(" + percentageTravel + "/" + 100 + ")");
				}
				// Percent travel and dollar rounding come before the exchange rate, the same order
				// as the seat branch.
				feeForWeightOrSeat = roundtoNearestDollar(feeForWeightOrSeat * percentageTravel / 100);
				feeForWeightOrSeat = feeForWeightOrSeat * exchangeRate;
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeForWeightOrSeat.ToString() ?? "");
				feeForWeightOrSeat = roundFee(feeForWeightOrSeat);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, feeForWeightOrSeat.ToString() ?? "");
			}

			double feeForYearsSincePurchased = 0.0;
			// The purchase-price tax is left at 0 for a WEIGHT_CHANGE supplement and for an
			// amendment that changed the weight group's weight.
			if ((StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) == false) && (isWeightModified == false))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
				// Passing true selects the tax table, keyed by years since purchase instead of
				// weight.
				feeForYearsSincePurchased = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true, isMaximumGrossWeightInKilogram);
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, feeForYearsSincePurchased.ToString() ?? "");
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, purchasePrice + "*" + feeForYearsSincePurchased + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + percentageTravel + "/" + 100 + ")");
				// Tax is price times the rate per 1000, scaled by months over 12 and by percent
				// travel, e.g. 50000*20/1000*6/12*40/100 = 200. It uses vehicle.getMonths(), not
				// the day count used for the weight fee.
				feeForYearsSincePurchased = purchasePrice * feeForYearsSincePurchased / 1000 * vehicle.getMonths() / 12 * percentageTravel / 100;
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, feeForYearsSincePurchased.ToString() ?? "");
				feeForYearsSincePurchased = roundFee(feeForYearsSincePurchased);
				response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, feeForYearsSincePurchased.ToString() ?? "");
			}
			// END - Calculate Fee Rate for Newly Added Vehicle or Bus
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeForYearsSincePurchased + "+" + feeForWeightOrSeat);
			// When the tax was skipped this is just the rounded weight or seat fee.
			double newFees = feeForYearsSincePurchased + feeForWeightOrSeat;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
			logger.Debug("newFees = " + newFees + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		/// <summary>
		/// Builds the credit for the existing vehicle under OLD_* keys, ending with
		/// CREDIT_FEE_BEFORE_ROUND. The calculation mirrors getNewFees but uses the old percent
		/// travel, the fee computation date for years in service, and a day count that can exclude
		/// the last day.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			bool isDelete = false;
			if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
			{
				isDelete = true;
			}

			bool isOldModeldeemed = false;
			// The expression reduces to: the supplement is DELETE_VEHICLE or COMBINED with a
			// DELETE_VEHICLE service, or the supplement equals FLEET_TRANSFER by a case-sensitive
			// match, or the business service is PLATE_TRANSFER. When true, getNumberOfDays leaves
			// out the final day, so the credit covers one day fewer.
			if (!((!StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.COMBINED) || !StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE)) && !query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER)) || StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER))
			{
				isOldModeldeemed = true;
			}

			double oldVehicleFee = 0.0;

			int oldMaximumGrossWeight = 0;
			bool isMaximumGrossWeightInKilogram = false;

			// With zero or negative months no credit is computed and the total recorded below
			// stays 0.0.
			if (vehicle.getMonths() > 0)
			{
				response.set(HandCalcKeys.OLD_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") ?? "");
				// Uses the same isOldModeldeemed choice as the proration below, so the recorded
				// count matches the one used.
				response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, getNumberOfDays(vehicle, fleet, isOldModeldeemed).ToString() ?? "");

				if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
				{
					oldMaximumGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, oldMaximumGrossWeight.ToString());
					isMaximumGrossWeightInKilogram = true;
				}
				else
				{
					oldMaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, oldMaximumGrossWeight.ToString());
				}

				logger.Debug("MaximumGrossWeight = " + oldMaximumGrossWeight + debugKey);

				string supplementType = query.getSupplementType();
				bool isCalcCanadianFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

				double exchangeRate = 1;
				if (isCalcCanadianFeeInUsDollar)
				{
					exchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
					logger.Debug("exchangeRate = " + exchangeRate);
				}

				double purchasePrice = vehicle.getPurchasePriceCad();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
				logger.Debug("purchasePrice = " + purchasePrice);

				// Counts years in service up to the fee computation date, not the fleet effective
				// date used in getNewFees.
				int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;

				logger.Debug("yrsSincePurchased = " + yrsSincePurchased);

				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased.ToString() ?? "");

				double percentageTravel = jurisdiction.getPercentTravelOld();

				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
				percentageTravel = roundPercentageTravel(percentageTravel);
				logger.Debug("After rounding Mileage Percentage = " + percentageTravel);
				double kilogram = 0;
				bool isWeightModified = false;
				// For amendments, compares the new and old weight groups, reading both through
				// getWeight whatever the kilogram setting is.
				if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE) || StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
				{
					// Reads the new weight group and new vehicle from the response, so both must
					// be set there before an amendment credit is computed.
					int newWeightGroupWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					int oldWeightGroupWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
					if (oldWeightGroupWeight != newWeightGroupWeight)
					{
						isWeightModified = true;
					}
				}

				// Same leap-year test as getNewFees, applied to the fleet year.
				int numberOfDaysInYear = getNumberOfDaysInYear(vehicle, fleet);

				if (VehicleTypes.BS.Equals(vehicle.getVehicleType())) // For USED BUSES
				{

					int seats = vehicle.getSeats();
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + oldMaximumGrossWeight + 12 + false);
					oldVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), oldMaximumGrossWeight, 12, false, isMaximumGrossWeightInKilogram);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, oldVehicleFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, oldVehicleFee + "*" + getNumberOfDays(vehicle, fleet, isOldModeldeemed) + "/" + numberOfDaysInYear);
					// Prorates over days counted with isOldModeldeemed, e.g. a rate of 1200 for
					// 182 of 365 days gives 598.36.
					oldVehicleFee = oldVehicleFee * getNumberOfDays(vehicle, fleet, isOldModeldeemed) / numberOfDaysInYear;
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, oldVehicleFee.ToString() ?? "");
					if (isMaximumGrossWeightInKilogram)
					{
						kilogram = oldMaximumGrossWeight;
						response.set(HandCalcKeys.OLD_VEH_KG_WGT_CONVERSION_FORMULA, oldMaximumGrossWeight);
					}
					else
					{
						kilogram = oldMaximumGrossWeight / 2.205;
						response.set(HandCalcKeys.OLD_VEH_KG_WGT_CONVERSION_FORMULA, oldMaximumGrossWeight + "/" + 2.205);
					}
					// Same 75-per-1000-kg surcharge above 32000 kg as the new-vehicle bus branch,
					// added after proration.
					if (kilogram > 32000)
					{
						kilogram = kilogram - 32000;
						kilogram = kilogram / 1000;
						kilogram = kilogram * 75;

						oldVehicleFee = oldVehicleFee + kilogram;

						// Percent travel, then dollar rounding, then the exchange rate, as in
						// getNewFees.
						oldVehicleFee = roundtoNearestDollar(oldVehicleFee * percentageTravel / 100) * exchangeRate;
					}
					else
					{
						if (isCalcCanadianFeeInUsDollar)
						{
							response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, oldVehicleFee + "*(" + percentageTravel + "/" + 100 + ")*" + exchangeRate);
						}
						else
						{
							response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, oldVehicleFee + "*(" + percentageTravel + "/" + 100 + ")");
						}
						oldVehicleFee = roundtoNearestDollar(oldVehicleFee * percentageTravel / 100) * exchangeRate;
					}

					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, oldVehicleFee.ToString() ?? "");
					oldVehicleFee = roundFee(oldVehicleFee);
					response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, oldVehicleFee.ToString() ?? "");
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + oldMaximumGrossWeight + 12 + false);
					// The weight rate is looked up by the old maximum gross weight with the tax
					// flag false.
					oldVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), oldMaximumGrossWeight, 12, false, isMaximumGrossWeightInKilogram);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, oldVehicleFee.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, oldVehicleFee + "*" + getNumberOfDays(vehicle, fleet, isOldModeldeemed) + "/" + numberOfDaysInYear);
					oldVehicleFee = oldVehicleFee * getNumberOfDays(vehicle, fleet, isOldModeldeemed) / numberOfDaysInYear;
					response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, oldVehicleFee.ToString() ?? "");
					if (isCalcCanadianFeeInUsDollar)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, oldVehicleFee + "*(" + percentageTravel + "/" + 100 + ")*" + exchangeRate);
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, oldVehicleFee + "*(" + percentageTravel + "/" + 100 + ")");
					}
					// Dollar rounding comes before the exchange rate, so roundFee below may still
					// change the converted amount.
					oldVehicleFee = roundtoNearestDollar(oldVehicleFee * percentageTravel / 100);
					oldVehicleFee = oldVehicleFee * exchangeRate;
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldVehicleFee.ToString() ?? "");
					oldVehicleFee = roundFee(oldVehicleFee);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, oldVehicleFee.ToString() ?? "");
				}

				//Calculate Fee Rate for TAX [vehicle purchase price]*[Fee-rate/$1000]*[#months/#monthsInYear]*[juris%travel/100]

				bool isCombinedPlateTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);

				double feeForYearsSincePurchased = 0.0;
				// Tax is credited only when the supplement is none of WEIGHT_CHANGE,
				// DELETE_VEHICLE, AMEND_VEHICLE or ADD_WITH_TRANSFER, is not COMBINED with a
				// DELETE_VEHICLE or AMEND_VEHICLE service, is not a combined plate transfer, and
				// no weight change was found.
				if ((StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE) == false) && ((StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.AMEND_VEHICLE)) == false) && (isWeightModified == false) && (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.ADD_WITH_TRANSFER) == false) && (isCombinedPlateTransfer == false))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
					feeForYearsSincePurchased = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true, isMaximumGrossWeightInKilogram);
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, feeForYearsSincePurchased.ToString() ?? "");
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, purchasePrice + "*" + feeForYearsSincePurchased + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + percentageTravel + "/" + 100 + ")");
					// Same formula as the new-vehicle tax: price times rate per 1000, times months
					// over 12, times percent travel over 100.
					feeForYearsSincePurchased = purchasePrice * feeForYearsSincePurchased / 1000 * vehicle.getMonths() / 12 * percentageTravel / 100;
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, feeForYearsSincePurchased.ToString() ?? "");
					feeForYearsSincePurchased = roundFee(feeForYearsSincePurchased);
					response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, feeForYearsSincePurchased.ToString() ?? "");
				}
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeForYearsSincePurchased + "+" + oldVehicleFee);
				// The two parts were rounded separately by roundFee before being added.
				oldVehicleFee = feeForYearsSincePurchased + oldVehicleFee;
			}

			// Written on every call, so a vehicle with no months gets a recorded credit of 0.
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldVehicleFee.ToString() ?? "");
			logger.Debug("oldFees = " + oldVehicleFee + debugKey);
			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}



		/// <summary>
		/// Counts days from the fleet effective date to the last day of the fleet expiry month. The
		/// default count includes both ends, so an end 30 days after the start gives 31. When
		/// isDeleteVehicle is true, the value getCreditFees passes as isOldModeldeemed, the last
		/// day is dropped and the same case gives 30.
		/// </summary>
		protected override long getNumberOfDays(VehicleBase vehicle, FleetBase fleet, bool isDeleteVehicle)
		{
			DateTime effectiveYearMonth = default(DateTime);
			try
			{
				// DaysInMonth supplies the month's last day, which for February depends on whether
				// the expiry year is a leap year.
				int fleetExpiryDay = DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());

				effectiveYearMonth = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), fleetExpiryDay);
			}
			catch (System.FormatException)
			{
				logger.Error("Error in SK");
			}

			// If the end date could not be built, effectiveYearMonth is still default(DateTime)
			// here.
			TimeSpan diff = effectiveYearMonth - fleet.getEffectiveDate();

			// diff.Days counts whole days only; the +1 makes the range inclusive.
			long days = diff.Days + 1;

			if (isDeleteVehicle)
			{
				days = diff.Days;
			}
			return days;
		}


		/// <summary>
		/// Returns 366 when a leap-year February falls between the fleet effective date and the
		/// last day of the fleet expiry month, otherwise 365. The loop jumps from February to
		/// February: a start before February moves to the first of February that year, a start
		/// after it moves to the first of February the next year, and a non-leap February moves on
		/// by one year. It stops at the first leap February or once the date reaches the end of the
		/// fleet year.
		/// </summary>
		protected virtual int getNumberOfDaysInYear(VehicleBase vehicle, FleetBase fleet)
		{
			bool isLeapYear = false;
			DateTime effectiveDate = fleet.FleetEffectiveDate;
			// Built the same way as the end date in getNumberOfDays, so both methods measure the
			// same fleet year.
			DateTime expiryDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth()));
			while (effectiveDate < expiryDate)
			{
				// A start date inside February is tested as it stands, so a start late in a leap
				// February still counts.
				if (effectiveDate.Month == 2)
				{
					if (DateTime.IsLeapYear(effectiveDate.Year))
					{
						isLeapYear = true;
						break;
					}
					else
					{
						// AddYears keeps the month, so the next pass tests February of the
						// following year.
						effectiveDate = effectiveDate.AddYears(1);
					}
				}
				else
				{
					if (effectiveDate.Month < 2)
					{
						// Before February, the first February to test is in the same year.
						effectiveDate = new DateTime(effectiveDate.Year, 2, 1);
					}
					else
					{
						// After February, the next February is in the following year.
						effectiveDate = new DateTime(effectiveDate.Year + 1, 2, 1);
					}
				}
			}
			if (isLeapYear)
			{
				// 366 is used whenever any February in the range is a leap February, even if the
				// fleet year does not include its 29th day.
				return 366;
			}
			else
			{
				return 365;
			}
		}
	}

}
