/*
 * Computes one vehicle's new-registration weight fee and its credit for the existing registration.
 * Each intermediate value is written into the VehicleFeeResponse under HandCalcKeys entries, so
 * the result can be checked by hand. getNewFees and getCreditFees follow the same path: read the
 * configuration flags, get the maximum gross weight, build the lookup from getFeeType and
 * getVehicleType, fetch the rate with getFeeRate, prorate it by percent of travel, round it, and
 * optionally convert it. Unlike ElreriaFeeCalculator02012014, this class can read weights in
 * kilograms and passes that choice into the rate lookup.
 */
using System;
namespace com.welvidex.feecalc.juris.on
{
	using FeeTypes = constants.FeeTypes;
	using VehicleTypes = constants.VehicleTypes;
	using Query = com.welvidex.feecalc.busobj.Query;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
	using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
	using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using Jurisdictions = com.welvidex.feecalc.constants.Jurisdictions;
	using ServiceTypes = com.welvidex.feecalc.constants.ServiceTypes;
	using ConfigManager = com.welvidex.feecalc.util.ConfigManager;
	using ILog = com.welvidex.feecalc.util.ILog;
	using LogFactory = com.welvidex.feecalc.util.LogFactory;
	using StringUtils = com.welvidex.feecalc.util.StringUtils;

	/// <summary>
	/// Elreria Fee Calculator
	/// </summary>
	public class ElreriaFeeCalculator01022020 : ElreriaFeeCalculator02012014
	{
		/// <summary>
		/// Each calculator class has its own logger, so entries from these overrides are tagged
		/// with this type and not with the base calculator.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ElreriaFeeCalculator01022020));

		/// <param name="query"> - Unique query_id and FileName </param>
		/// <param name="fleet"> - S01_TRANSACTION Data based on File Sequence and Dealer Number </param>
		/// <param name="jurisdiction"> - S04_CREDIT Data based on Jurisdiction code and Query ID </param>
		/// <param name="weightGroup"> - S09_WEIGHT_GROUP Data based on Weight Group Number </param>
		/// <param name="vehicle"> - S03_UNIT Data based on Nova Number and Vin and Weight Group Number
		///  </param>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			// debugStr is appended to every log line so the entries for one vehicle and
			// jurisdiction can be picked out.
			string debugStr = debugKey(vehicle,jurisdiction);
			logger.Debug("ENTRY" + debugStr);
			logger.Debug("Query = " + query + debugStr);
			logger.Debug("FleetBase = " + fleet + debugStr);
			logger.Debug("Jurisdiction = " + jurisdiction + debugStr);
			logger.Debug("WeightGroup = " + weightGroup + debugStr);
			logger.Debug("VehicleBase = " + vehicle + debugStr);

			// When this flag is off, exchangeRate stays 1 and no exchange-rate entry is written.
			// The query's rate is read only when the flag is on.
			bool canFeeCalcUsingUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1;
			if (canFeeCalcUsingUSDollar)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
				logger.Debug("exchangeRate = " + exchangeRate);
			}
			double purchasePrice = vehicle.getPurchasePriceCad();
			response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
			logger.Debug("purchasePrice = " + purchasePrice);
			// Years are counted up to the fleet's effective date here, while getCreditFees counts
			// to the vehicle's fee computation date. The value is written to the response and the
			// log but takes no part in the fee arithmetic below.
			int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
			logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased + "");
			int maxWt;
			bool isWeightInKg = false;
			// The kg flag chooses which weight method is called and which response key holds the
			// value. isWeightInKg carries the same choice into getFeeRate as its last argument.
			if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
			{
				maxWt = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG,maxWt.ToString());
				isWeightInKg = true;
			}
			else
			{
				maxWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT,maxWt.ToString());
			}

			logger.Debug("MaximumGrossWeight = " + maxWt + debugStr);

			// The raw percentage is stored before roundPercentageTravel, so the response shows the
			// unrounded value while the formula and the fee use the rounded one.
			double perTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, perTravel + "");
			perTravel = roundPercentageTravel(perTravel);
			logger.Debug("After rounding Mileage Percentage = " + perTravel);

			double newFees = 0;
			int defMonths = vehicle.getMonths();
			// For an Elreria-based fleet a term over 12 months is looked up as 12 months plus the
			// remainder, so 15 months becomes 3 here; this pairs with the Extension fee type that
			// getFeeType adds for the same case.
			if (defMonths > 12 && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA))
			{
				defMonths -= 12;
			}
			// The trace key and the rate lookup below both use the three-argument getFeeType, which
			// adds the Extension suffix for Elreria-based terms over 12 months.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false, StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),Jurisdictions.ELRERIA)) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxWt + defMonths + true);
			newFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false, StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),Jurisdictions.ELRERIA)), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A,0, vehicle.getFeeComputationDate(), maxWt, defMonths, true, isWeightInKg);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, newFees + "");

			// A vehicle deletion keeps the exact prorated amount, and every other service rounds
			// up to a whole unit. For example, a rate of 150 at 33 percent gives 49.5: a deletion
			// keeps 49.5, any other service gets 50.
			if (query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, newFees + "*" + perTravel + "/100");
				newFees = (newFees * perTravel) / 100;
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "roundUp(" + newFees + "*" + perTravel + "/100)");
				newFees = roundUp((newFees * perTravel) / 100);
			}
			// Conversion is applied after proration and rounding. Its formula entry replaces the
			// one written just above.
			if (canFeeCalcUsingUSDollar)
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, newFees + "*" + exchangeRate);
				newFees = roundFee(newFees * exchangeRate);
			}
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newFees + "");
			// NEW_FEE_BEFORE_ROUND gets the same value as NEW_VEHICLE_WEIGHT_FEE, because this
			// method does no further rounding.
			double beforeRoundNewFees = newFees;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, beforeRoundNewFees + "");
			logger.Debug("newFees = " + beforeRoundNewFees + debugStr);
			logger.Debug("VehicleFeeResponse = " + response + debugStr);
			logger.Debug("EXIT" + debugStr);
		}

		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugStr = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugStr);
			logger.Debug("Query = " + query + debugStr);
			logger.Debug("FleetBase = " + fleet + debugStr);
			logger.Debug("Jurisdiction = " + jurisdiction + debugStr);
			logger.Debug("WeightGroup = " + weightGroup + debugStr);
			logger.Debug("VehicleBase = " + vehicle + debugStr);

			string supplementType = query.getSupplementType();

			// Same flag as in getNewFees, but the rate is stored under the OLD_ key.
			bool canFeeCalcUsingUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1;
			if (canFeeCalcUsingUSDollar)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
				logger.Debug("exchangeRate = " + exchangeRate);
			}
			double oldFees = 0;
			// With zero or negative months no lookup happens. oldFees stays 0, and only
			// CREDIT_FEE_BEFORE_ROUND is written, plus the exchange rate when conversion is on.
			if (vehicle.getMonths() > 0)
			{
				double purchasePrice = vehicle.getPurchasePriceCad();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
				logger.Debug("purchasePrice = " + purchasePrice);

				// For the credit, years are counted to the vehicle's fee computation date and not
				// to the fleet's effective date.
				int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
				logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased + "");

				int maxWt;
				bool isWeightInKg = false;
				if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
				{
					maxWt = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG,maxWt.ToString());
					isWeightInKg = true;
				}
				else
				{
					maxWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT,maxWt.ToString());
				}
				logger.Debug("MaximumGrossWeight = " + maxWt + debugStr);

				// The credit is prorated by the old percent of travel, which is recorded raw and
				// then rounded, as in getNewFees.
				double perTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, perTravel + "");
				perTravel = roundPercentageTravel(perTravel);
				logger.Debug("After rounding Mileage Percentage = " + perTravel);

				double tempOldFees = 0;
				int defMonths = vehicle.getMonths();
				// This applies the same over-12-month Elreria reduction as for new fees, so the
				// credit is looked up for the same term length, for example 15 months becomes 3.
				if (defMonths > 12 && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),Jurisdictions.ELRERIA))
				{
					defMonths -= 12;
				}
				// Built the same way as the new-fee key, from the same arguments as the getFeeRate
				// call on the next line.
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false, StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),Jurisdictions.ELRERIA)) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxWt + defMonths + true);
				tempOldFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false, StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),Jurisdictions.ELRERIA)), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxWt, defMonths, true, isWeightInKg);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, tempOldFees + "");
				// There is no vehicle-deletion branch here, so the credit is always rounded up.
				// For example, 49.5 becomes 50.
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundUp(" + tempOldFees + "*" + perTravel + "/100)");
				tempOldFees = roundUp((tempOldFees * perTravel) / 100);
				if (canFeeCalcUsingUSDollar)
				{
					// This formula text replaces the roundUp entry and has no parentheses after
					// "roundFee".
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundFee" + tempOldFees + "*" + exchangeRate);
					tempOldFees = roundFee(tempOldFees * exchangeRate);
				}
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, tempOldFees + "");
				oldFees = tempOldFees;
			}

			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
			logger.Debug("oldFees = " + oldFees + debugStr);

			logger.Debug("VehicleFeeResponse = " + response + debugStr);
			logger.Debug("EXIT" + debugStr);
		}
		/// <summary>
		/// With isTax set the result is always TR. Otherwise bus type BS gives BF and every other
		/// type gives CF. Elreria-based terms over 12 months get the Extension suffix.
		/// </summary>
		public string getFeeType(VehicleBase vehicle, bool isTax, bool isBaseJurisdiction)
		{
			string ext = "";
			// The suffix test reads the vehicle's own month count, not the callers' reduced copy,
			// so a 15-month Elreria-based term still gets Extension while the lookup uses 3
			// months.
			if (vehicle.getMonths() > 12 && isBaseJurisdiction)
			{
				ext = FeeTypes.Extension;
			}
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				if (isTax)
				{
					return FeeTypes.TR + ext;
				}
				else
				{
					return FeeTypes.BF + ext;
				}
			}
			else
			{
				if (isTax)
				{
					return FeeTypes.TR + ext;
				}
				else
				{
					return FeeTypes.CF + ext;
				}
			}
		}

		public double roundUp(double r)
		{
			// decimal.Ceiling rounds toward positive infinity: 49.5 becomes 50, 50 stays 50, and
			// -2.5 becomes -2. The cast to decimal throws OverflowException for NaN, infinity, or
			// values outside the decimal range.
			decimal bd = decimal.Ceiling((decimal) r);
			return (double) bd;
		}
	}
}
