/*
 * Computes one vehicle's new-registration weight fee and its credit for the existing registration.
 * Each step's input and result is recorded in the VehicleFeeResponse. Both fee methods take the
 * maximum gross weight from the weight group's getWeight, build the lookup from getFeeType and
 * getVehicleType, and fetch the rate with getFeeRate using eleven arguments and no unit flag. The
 * rate is then prorated by percent of travel, rounded up with roundUp except for a new fee on a
 * vehicle deletion, and converted when US-dollar calculation is configured.
 * ElreriaFeeCalculator01022020 derives from this class and overrides both fee methods.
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
	/// Elreria Fee Calculator for Feb 1, 2014
	/// </summary>
	public class ElreriaFeeCalculator02012014 : ElreriaFeeCalculator05012013
	{
		/// <summary>
		/// Each calculator class keeps its own logger, so these entries carry this type's name.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(ElreriaFeeCalculator02012014));

		/// <param name="query"> - Unique query_id and FileName </param>
		/// <param name="fleet"> - S01_TRANSACTION Data based on File Sequence and Dealer Number </param>
		/// <param name="jurisdiction"> - S04_CREDIT Data based on Jurisdiction code and Query ID </param>
		/// <param name="weightGroup"> - S09_WEIGHT_GROUP Data based on Weight Group Number </param>
		/// <param name="vehicle"> - S03_UNIT Data based on Nova Number and Vin and Weight Group Number
		///  </param>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugStr = debugKey(vehicle,jurisdiction);
			logger.Debug("ENTRY" + debugStr);
			logger.Debug("Query = " + query + debugStr);
			logger.Debug("FleetBase = " + fleet + debugStr);
			logger.Debug("Jurisdiction = " + jurisdiction + debugStr);
			logger.Debug("WeightGroup = " + weightGroup + debugStr);
			logger.Debug("VehicleBase = " + vehicle + debugStr);

			// exchangeRate starts at 1 and is replaced by the query's rate, and recorded, only
			// when US-dollar calculation is on.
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
			// The years count runs to the fleet's effective date. It is recorded for the trace and
			// does not feed the fee.
			int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
			logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
			response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased + "");
			// The weight always comes from getWeight, and the value is stored under
			// NEW_VEHICLE_MAX_GROSS_WEIGHT whatever the kilogram setting.
			int maxWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxWt + "");
			logger.Debug("MaximumGrossWeight = " + maxWt + debugStr);

			// The unrounded percentage goes into the response and the rounded one into the
			// arithmetic.
			double perTravel = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, perTravel + "");
			perTravel = roundPercentageTravel(perTravel);
			logger.Debug("After rounding Mileage Percentage = " + perTravel);

			double newFees = 0;
			int defMonths = vehicle.getMonths();
			// For an Elreria-based fleet a term over 12 months is looked up by the months past 12,
			// so 15 becomes 3, alongside the Extension fee type.
			if (defMonths > 12 && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.ELRERIA))
			{
				defMonths -= 12;
			}
			// The trace key and the rate lookup below both use the three-argument getFeeType with
			// its Extension suffix.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false, StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),Jurisdictions.ELRERIA)) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxWt + defMonths + true);
			// Unlike the derived class, getFeeRate gets no kilogram flag here. The rate it returns
			// is stored unprorated before the next step.
			newFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false, StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),Jurisdictions.ELRERIA)), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A,0, vehicle.getFeeComputationDate(), maxWt, defMonths, true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, newFees + "");

			// A vehicle deletion keeps the exact prorated amount, and other services round up. For
			// example, a rate of 150 at 33 percent gives 49.5 for a deletion and 50 otherwise.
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
			// Conversion follows proration and rounding. Its formula entry overwrites the one just
			// set.
			if (canFeeCalcUsingUSDollar)
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, newFees + "*" + exchangeRate);
				newFees = roundFee(newFees * exchangeRate);
			}
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newFees + "");
			// NEW_FEE_BEFORE_ROUND ends up equal to the weight fee, because nothing rounds it
			// after this point.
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

			// supplementType is read from the query but does not affect any step below.
			string supplementType = query.getSupplementType();

			bool canFeeCalcUsingUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			double exchangeRate = 1;
			if (canFeeCalcUsingUSDollar)
			{
				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
				logger.Debug("exchangeRate = " + exchangeRate);
			}
			double oldFees = 0;
			// If months are zero or fewer, the lookup is skipped and the credit stays 0. Only
			// CREDIT_FEE_BEFORE_ROUND, and the exchange rate when enabled, are then written.
			if (vehicle.getMonths() > 0)
			{
				double purchasePrice = vehicle.getPurchasePriceCad();
				response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
				logger.Debug("purchasePrice = " + purchasePrice);

				// The credit counts years to the vehicle's fee computation date, not to the
				// fleet's effective date as getNewFees does.
				int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
				logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
				response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased + "");

				int maxWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxWt + "");
				logger.Debug("MaximumGrossWeight = " + maxWt + debugStr);

				double perTravel = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, perTravel + "");
				perTravel = roundPercentageTravel(perTravel);
				logger.Debug("After rounding Mileage Percentage = " + perTravel);

				double tempOldFees = 0;
				int defMonths = vehicle.getMonths();
				// This is the same Elreria over-12-month reduction as in getNewFees, so the credit
				// is looked up for the same remainder: 15 months becomes 3.
				if (defMonths > 12 && StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),Jurisdictions.ELRERIA))
				{
					defMonths -= 12;
				}
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false, StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),Jurisdictions.ELRERIA)) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxWt + defMonths + true);
				// The key on the line above uses the same arguments as this call, so the recorded
				// key matches the rate actually fetched.
				tempOldFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false, StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),Jurisdictions.ELRERIA)), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxWt, defMonths, true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, tempOldFees + "");
				// The credit has no vehicle-deletion branch and is always rounded up.
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundUp(" + tempOldFees + "*" + perTravel + "/100)");
				tempOldFees = roundUp((tempOldFees * perTravel) / 100);
				if (canFeeCalcUsingUSDollar)
				{
					// The conversion formula replaces the roundUp entry. Its text puts "roundFee"
					// straight before the amount.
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
		/// With isTax set the result is always TR. Otherwise BS gives BF and other types give CF,
		/// with the Extension suffix for Elreria-based terms over 12 months.
		/// </summary>
		public  string getFeeType(VehicleBase vehicle, bool isTax, bool isBaseJurisdiction)
		{
			string ext = "";
			// The suffix uses the vehicle's unreduced months, so a 15-month Elreria-based term
			// gets Extension even though the callers look up 3 months.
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

		public  double roundUp(double r)
		{
			// Rounds toward positive infinity: 49.5 becomes 50, and -2.5 becomes -2. Converting
			// NaN, infinity, or a value beyond the decimal range throws OverflowException.
			decimal bd = decimal.Ceiling((decimal) r);
			return (double) bd;
		}
	}
}
