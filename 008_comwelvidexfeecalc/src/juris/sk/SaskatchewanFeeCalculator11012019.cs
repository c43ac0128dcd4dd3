/*
 * Computes the Saskatchewan fee for one vehicle twice: getNewFees gives the charge for the
 * vehicle's new state and getCreditFees gives the credit for its old state. Each result is a
 * prorated weight-based or seat-based fee plus a tax based on purchase price. Both are scaled by
 * percent travel and, when configured, by an exchange rate. Every lookup key, rate, formula string
 * and intermediate value is written into the shared VehicleFeeResponse so the result can be
 * checked by hand, and the unrounded total goes under a before-round key. Proration divides
 * getNumberOfDays by getNumberOfDaysInYear; rate lookups and rounding helpers come from the base
 * class.
 */
namespace com.welvidex.feecalc.juris.sk
{
	using System;

	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using SupplementServiceTypes = com.welvidex.feecalc.constants.SupplementServiceTypes;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using Query = com.welvidex.feecalc.busobj.Query;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
	using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
	using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
	using ServiceTypes = com.welvidex.feecalc.constants.ServiceTypes;
	using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
	using ConfigManager = com.welvidex.feecalc.util.ConfigManager;
	using ILog = com.welvidex.feecalc.util.ILog;
	using LogFactory = com.welvidex.feecalc.util.LogFactory;
	using StringUtils = com.welvidex.feecalc.util.StringUtils;

	/// <summary>
	/// This is the 11012019 version of Fee calculator to calculate
	/// nonprorate, apportioned and bulkloan fees and also to generate
	/// feekeys and audit records
	/// 
	/// Changes as per YUKON - 793
	/// 
	/// Changes for #168b
	/// 
	/// </summary>

	public class SaskatchewanFeeCalculator11012019 : SaskatchewanFeeCalculator10012019
	{
		private static readonly ILog logger = LogFactory.GetLogger(typeof(SaskatchewanFeeCalculator11012019));
		/// <summary>
	/// This method is used to calculate the 'New' fees.
	/// </summary>
	/// <param name="query">
	/// @return </param>
	public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
	{
	

		// The debug suffix is appended to every log line so messages from different vehicles and
		// jurisdictions can be told apart.
		string debug = debugKey(vehicle, jurisdiction);

		logger.Debug("ENTRY" + debug);
		logger.Debug("Query = " + query + debug);
		logger.Debug("FleetBase = " + fleet + debug);
		logger.Debug("Jurisdiction = " + jurisdiction + debug);
		logger.Debug("WeightGroup = " + weightGroup + debug);
		logger.Debug("VehicleBase = " + vehicle + debug);

		// The effective date is recorded as text in month/day/year form.
		response.set(HandCalcKeys.NEW_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") == null ? "" : vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy"));
		// Passing false keeps the inclusive day count, so both the effective date and the last day
		// of the expiry month are counted.
		response.set(HandCalcKeys.NEW_NUMBER_OF_DAYS, getNumberOfDays(vehicle,fleet,false) == null? "" : getNumberOfDays(vehicle, fleet, false).ToString());

		// The maximum gross weight comes from the weight group number and the jurisdiction. It is
		// used as a rate-lookup argument and, for VehicleTypes.BS vehicles, in the kilogram
		// surcharge.
		int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
		response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumGrossWeight));
		logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debug);

		// BusDirect#4185
		bool calcCanToUSExcRate = (ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,
				"calc-canadian-fee-in-us-dollar"));
		// The rate stays 1.0 unless the configuration flag is set, so the multiplications by
		// exchangeRate further down leave amounts unchanged.
		double exchangeRate = 1.0;
		if(calcCanToUSExcRate)
		{
			exchangeRate = query.getExchangeRate();
			response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate == null? "" : exchangeRate.ToString());
		}
		logger.Debug("exchangeRate = " + exchangeRate.ToString());

		double purchasePrice = vehicle.getPurchasePriceCad();
		response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice == null? "" : purchasePrice.ToString());
		logger.Debug("purchasePrice = " + purchasePrice);

		// The purchase date is measured against the fleet effective date, and one is added so the
		// first year counts as year 1. This value replaces the weight as the lookup argument in
		// the tax-rate call.
		int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
		logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
		response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased == null? "" : yrsSincePurchased.ToString());

		// The raw percentage is recorded before roundPercentageTravel, so the response holds both
		// the entered and the rounded value.
		double percentTravel = jurisdiction.getPercentTravelNew();
		response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel == null? "" : percentTravel.ToString());

		percentTravel = roundPercentageTravel(percentTravel);
		logger.Debug("After rounding Mileage Percentage = " + percentTravel);

		double seatFee = 0.0;
		double weightFee = 0.0;

		string type = query.getSupplementType();
		// When this becomes true, tax is left out of the new fee. That happens when an amend
		// changed the vehicle's maximum gross weight.
		bool isMaxWeightOnFleetChanged = false;
		//Check whether the weight changed in Amend
		if (StringUtils.equalsIgnoreCaseOr( type,SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(type, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
		{
			// The weight is read from the old weight group and old vehicle on the response and
			// compared with the current maximum. Both sides must therefore be populated for amend
			// requests.
			int newMaximumGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
			if (newMaximumGrossWeight != maximumGrossWeight)
			{
				isMaxWeightOnFleetChanged = true;
			}
		}

		int daysInYear = getNumberOfDaysInYear(vehicle, fleet);
		// Only vehicles whose type equals VehicleTypes.BS take the seat-fee path. Every other type
		// takes the weight-fee path, so at most one of seatFee and weightFee is nonzero.
		if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
		{
			//calculate STS fee
			int seatCount = vehicle.getSeats();
			// The key concatenates, without separators, the same arguments passed to getFeeRate on
			// the next line. The response thus records which rate row was used.
			response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + 12 + false);
			seatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, 12, false);
			response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, seatFee == null? "" : seatFee.ToString());
			response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, seatFee + "*" + getNumberOfDays(vehicle, fleet, false) + "/" + daysInYear);
			// Proration: for example, a rate of 1000 over 183 days in a 365-day year gives
			// 1000*183/365 = 501.37.
			seatFee = seatFee * getNumberOfDays(vehicle, fleet, false) / daysInYear;
			response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, seatFee == null? "" : seatFee.ToString());

			// Pounds are converted to kilograms. For example, 80000 / 2.205 = 36281.18.
			double weightInKilo = maximumGrossWeight / 2.205D;
			response.set(HandCalcKeys.NEW_VEH_KG_WGT_CONVERSION_FORMULA, maximumGrossWeight + "/" + 2.205);
			// Above 32000 kg, 75 is added for each additional 1000 kg. For example, 36281.18 -
			// 32000 = 4281.18, and 4.28118 * 75 = 321.09. The surcharge is added after proration,
			// so it is scaled by percent travel and the exchange rate but not by days.
			if (weightInKilo > 32000.0D)
			{
				weightInKilo -= 32000.0D;
				weightInKilo /= 1000.0D;
				weightInKilo *= 75.0D;
				seatFee += weightInKilo;
				// The amount is rounded to the dollar before the exchange rate is applied. On this
				// path no seat-fee formula string is recorded.
				seatFee = roundtoNearestDollar(seatFee * percentTravel / 100.0) * exchangeRate;
			}
			else
			{
				if (calcCanToUSExcRate)
				{
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, seatFee + "*(" + percentTravel + "/" + 100 + ")*" + exchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, seatFee + "*(" + percentTravel + "/" + 100 + ")");
				}
				// Percent travel is applied as a fraction, for example 501.37 * 50 / 100 = 250.68,
				// then dollar-rounded, then multiplied by the exchange rate.
				seatFee = roundtoNearestDollar(seatFee * percentTravel / 100.0) * exchangeRate;
			}

			response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, seatFee == null ? "" : seatFee.ToString());
			// roundFee is applied last, after the exchange rate, and both the pre-round and
			// post-round values are kept in the response.
			seatFee = roundFee(seatFee);
			response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, seatFee == null? "" : seatFee.ToString());
		}
		else
		{
			//calculate weight of the vehicle
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + 12 + false);
			// The weight fee uses the same lookup arguments as the seat fee. Only the response
			// keys differ.
			weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, 12, false);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, weightFee == null? "" : weightFee.ToString());
			response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_FORMULA, weightFee + "*" + getNumberOfDays(vehicle, fleet, false) + "/" + daysInYear);
			weightFee = weightFee * getNumberOfDays(vehicle, fleet, false) / daysInYear;
			response.set(HandCalcKeys.NEW_VEHICLE_DAILY_PRORATED_VALUE, weightFee == null? "" : weightFee.ToString());
			if (calcCanToUSExcRate)
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, weightFee + "*(" + percentTravel + "/" + 100 + ")*" + exchangeRate);
			}
			else
			{
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, weightFee + "*(" + percentTravel + "/" + 100 + ")");
			}
			// As in the seat path, proration comes first, then percent travel, then dollar
			// rounding, then the exchange rate, then roundFee.
			weightFee = roundtoNearestDollar(weightFee * percentTravel / 100.0);
			weightFee = weightFee * exchangeRate;
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee == null ? "" : weightFee.ToString());
			weightFee = roundFee(weightFee);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee == null ? "" : weightFee.ToString());
		}

		//calculate tax
		double taxAmount = 0.0;
		// Tax is charged only when the supplement type is not WEIGHT_CHANGE and the amend check
		// found no weight change. Otherwise taxAmount stays 0.0.
		if (!StringUtils.equalsIgnoreCaseOr(type, SupplementServiceTypes.WEIGHT_CHANGE) && !isMaxWeightOnFleetChanged)
		{
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
			// The final true argument and getFeeType(vehicle, true) select the tax rate table,
			// keyed by years since purchase rather than by weight.
			taxAmount = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, taxAmount == null? "" : taxAmount.ToString());
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, purchasePrice + "*" + taxAmount + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + percentTravel + "/" + 100 + ")");
			// The rate is applied per 1000 of purchase price and prorated by months out of 12,
			// then by percent travel. For example, 100000 * 20 / 1000 * 6 / 12 * 50 / 100 = 500.
			taxAmount = purchasePrice * taxAmount / 1000.0 * vehicle.getMonths() / 12.0 * percentTravel / 100.0;
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxAmount == null? "" : taxAmount.ToString());
			taxAmount = roundFee(taxAmount);
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_AFTER_ROUND, taxAmount == null? "" : taxAmount.ToString());
		}

		// Only one of seatFee and weightFee is set, so this sum is the vehicle fee of whichever
		// path ran.
		double vehicleFee = seatFee + weightFee;
		response.set(HandCalcKeys.NEW_FEE_COMPUTE, taxAmount + "+" + vehicleFee);
		double newFees = taxAmount + vehicleFee;
		// The total is stored unrounded; any final rounding of the sum is left to the caller.
		response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees == null? "" : newFees.ToString());
		logger.Debug("newFees = " + newFees + debug);
		logger.Debug("VehicleFeeResponse = " + response + debug);
		logger.Debug("EXIT" + debug);
	}

	/// <summary>
	/// This method is used to calculate the 'Old' fees.
	/// </summary>
	/// <param name="query">
	/// @return </param>
	public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
	{
		

		// getCreditFees mirrors getNewFees but uses old-side response keys and the old percent
		// travel. It skips the whole calculation when the vehicle has no months left.
		string debug = debugKey(vehicle, jurisdiction);

		logger.Debug("ENTRY" + debug);
		logger.Debug("Query = " + query + debug);
		logger.Debug("FleetBase = " + fleet + debug);
		logger.Debug("Jurisdiction = " + jurisdiction + debug);
		logger.Debug("WeightGroup = " + weightGroup + debug);
		logger.Debug("VehicleBase = " + vehicle + debug);

		// isDV is true when the supplement type is DELETE_VEHICLE or COMBINED and the service type
		// on the response is DELETE_VEHICLE.
		bool isDV = false;
		if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
		{
			isDV = true;
		}

		bool isMO = false;
		// The expression simplifies to: (delete as in isDV) or supplement type equals
		// FLEET_TRANSFER or business service equals PLATE_TRANSFER. The FLEET_TRANSFER check is
		// case-sensitive, unlike the others. isMO is passed as the flag to getNumberOfDays, so
		// those cases count one day fewer.
		if (!((!StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.COMBINED) || !StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE)) && (!query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER))) || StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER))
		{
			isMO = true;
		}

		double oldFees = 0.0;
		// With zero or negative months, nothing but the zero credit total is written to the
		// response.
		if (vehicle.getMonths() > 0)
		{
			response.set(HandCalcKeys.OLD_EFFECTIVEDATE, vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy") == null ? "" : vehicle.getFeeComputationDateAsDate().ToString("MM/dd/yyyy"));
			response.set(HandCalcKeys.OLD_NUMBER_OF_DAYS, getNumberOfDays(vehicle,fleet,isMO) == null? "" : getNumberOfDays(vehicle, fleet, isMO).ToString());

			int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, Convert.ToString(maximumGrossWeight));
			logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debug);
			string type = query.getSupplementType();

			// BusDirect#4185
			bool calcCanToUSExcRate = (ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,
					"calc-canadian-fee-in-us-dollar"));
			double exchangeRate = 1.0;
			if (calcCanToUSExcRate)
			{

				exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate == null? "" : exchangeRate.ToString());
				logger.Debug("exchangeRate = " + exchangeRate.ToString());
			}


			double purchasePrice = vehicle.getPurchasePriceCad();
			response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice == null? "" : purchasePrice.ToString());
			logger.Debug("purchasePrice = " + purchasePrice);

			// Unlike the new-fee side, years since purchase are measured to the vehicle's fee
			// computation date, not the fleet effective date.
			int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
			logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
			response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yrsSincePurchased == null? "" : yrsSincePurchased.ToString());

			double percentTravel = jurisdiction.getPercentTravelOld();
			response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel == null? "" : percentTravel.ToString());

			percentTravel = roundPercentageTravel(percentTravel);
			logger.Debug("After rounding Mileage Percentage = " + percentTravel);

			double seatFee = 0.0;
			double weightFee = 0.0;

			//Check whether the weight changed in Amend
			bool isWeightChanged = false;
			if (StringUtils.equalsIgnoreCaseOr(type, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(type, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
			{
				// Here both weights come from the response: the new weight group with the new
				// vehicle, and the old weight group with the old vehicle. The credit's own
				// weightGroup argument is not used for this check.
				int newMaximumGrossWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				int oldMaximumGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
				if (oldMaximumGrossWeight != newMaximumGrossWeight)
				{
					isWeightChanged = true;
				}
			}

			int daysInYear = getNumberOfDaysInYear(vehicle, fleet);
			if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				//calculate STS fee
				int seatCount = vehicle.getSeats();
				response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + 12 + false);
				seatFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, 12, false);
				response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, seatFee == null? "" : seatFee.ToString());
				response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, seatFee + "*" + getNumberOfDays(vehicle, fleet, isMO) + "/" + daysInYear);
				// Using isMO here means deletes and transfers prorate over days without the
				// inclusive end day. For example, 1000 * 182 / 365 instead of 1000 * 183 / 365.
				seatFee = seatFee * getNumberOfDays(vehicle, fleet, isMO) / daysInYear;
				response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, seatFee == null?  "" : seatFee.ToString());

				double weightInKilo = maximumGrossWeight / 2.205D;
				response.set(HandCalcKeys.OLD_VEH_KG_WGT_CONVERSION_FORMULA, maximumGrossWeight + "/" + 2.205);
				if (weightInKilo > 32000.0D)
				{
					weightInKilo -= 32000.0D;
					weightInKilo /= 1000.0D;
					weightInKilo *= 75.0D;
					seatFee += weightInKilo;
					// As on the new side, the kilogram surcharge is added after proration and
					// before percent travel. No formula string is recorded on this path.
					seatFee = roundtoNearestDollar(seatFee * percentTravel / 100.0) * exchangeRate;
				}
				else
				{
					if (calcCanToUSExcRate)
					{
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, seatFee + "*(" + percentTravel + "/" + 100 + ")*" + exchangeRate);
					}
					else
					{
						response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, seatFee + "*(" + percentTravel + "/" + 100 + ")");
					}
					seatFee = roundtoNearestDollar(seatFee * percentTravel / 100.0) * exchangeRate;
				}
				response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, seatFee == null? "" : seatFee.ToString());
				seatFee = roundFee(seatFee);
				response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND, seatFee == null?  "" : seatFee.ToString());
			}
			else
			{
				//calculate weight of the vehicle
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + 12 + false);
				weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, 12, false);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, weightFee == null? "" : weightFee.ToString());
				response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_FORMULA, weightFee + "*" + getNumberOfDays(vehicle, fleet, isMO) + "/" + daysInYear);
				weightFee = weightFee * getNumberOfDays(vehicle, fleet, isMO) / daysInYear;
				response.set(HandCalcKeys.OLD_VEHICLE_DAILY_PRORATED_VALUE, weightFee == null? "" : weightFee.ToString());
				if (calcCanToUSExcRate)
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightFee + "*(" + percentTravel + "/" + 100 + ")*" + exchangeRate);
				}
				else
				{
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, weightFee + "*(" + percentTravel + "/" + 100 + ")");
				}
				weightFee = roundtoNearestDollar(weightFee * percentTravel / 100.0);
				weightFee = weightFee * exchangeRate;
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee == null?  "" : weightFee.ToString());
				weightFee = roundFee(weightFee);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFee == null? "" : weightFee.ToString());
			}
			// A plate transfer inside a COMBINED supplement is singled out only to suppress tax in
			// the condition below.
			bool isSkPlateTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
			//calculate tax
			double taxAmount = 0.0;
			// Tax is credited only when the type is neither WEIGHT_CHANGE nor DELETE_VEHICLE, is
			// not a COMBINED delete, is not ADD_WITH_TRANSFER, is not that plate transfer, and the
			// weight did not change. In every other case the credit is the vehicle fee alone.
			if (!StringUtils.equalsIgnoreCaseOr(type, SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.DELETE_VEHICLE) && (!StringUtils.equalsIgnoreCase(type, SupplementServiceTypes.COMBINED) || !StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE)) && !isWeightChanged && !StringUtils.equalsIgnoreCase(type, SupplementServiceTypes.ADD_WITH_TRANSFER) && !isSkPlateTransfer)
			{//vehicle properties created in note 9 in levy to pay
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + true);
				taxAmount = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, taxAmount == null? "" : taxAmount.ToString());
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, purchasePrice + "*" + taxAmount + "/1000*" + vehicle.getMonths() + "/" + 12 + "*(" + percentTravel + "/" + 100 + ")");
				// The tax formula matches the new side, so the months on the vehicle passed here
				// prorate the credited tax.
				taxAmount = purchasePrice * taxAmount / 1000.0 * vehicle.getMonths() / 12.0 * percentTravel / 100.0;
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxAmount == null? "" : taxAmount.ToString());
				taxAmount = roundFee(taxAmount);
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_AFTER_ROUND, taxAmount == null? "" : taxAmount.ToString());
			}

			double vehicleFee = seatFee + weightFee;
			response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, taxAmount + "+" + vehicleFee);
			oldFees = taxAmount + vehicleFee;
		}
		// This is written even when the months check failed, in which case the credit reads 0.
		response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees == null? "" : oldFees.ToString());
		logger.Debug("oldFees = " + oldFees + debug);
		logger.Debug("VehicleFeeResponse = " + response + debug);
		logger.Debug("EXIT" + debug);
	}

	/// <summary>
	/// This method is used to get the number of days.
	/// </summary>
	/// <param name="vehicle">,
	///            fleet
	/// @return </param>
	protected override long getNumberOfDays(VehicleBase vehicle, FleetBase fleet, bool isDeleteVehicle)
	{
		// If the catch below runs, the end date keeps DateTime's default value. The subtraction
		// then yields a large negative count instead of throwing.
		DateTime fleetYearEndDate = default(DateTime);
		try
		{
			// The fleet year ends on the last day of the expiry month. DaysInMonth handles
			// February in leap years.
			int daysInMonth = DateTime.DaysInMonth(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth());
			fleetYearEndDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), daysInMonth);
		}
		catch (FormatException)
		{
			logger.Error("Error in SK");
		}

		// For example, an effective date of January 15, 2020 with expiry month December 2020 gives
		// t.Days = 351. The count is 352 with the inclusive end day, or 351 when the flag is set.
		TimeSpan t = fleetYearEndDate.Subtract(fleet.getEffectiveDate());
		// Adding one counts both ends of the period. The vehicle argument is not used in this
		// calculation.
		long numberOfDays = t.Days + 1; //YK-221
		if (isDeleteVehicle)
		{
			numberOfDays = t.Days; //#BusDirect 4885
		}
		return numberOfDays;
	}
		/// <summary>
		/// Returns 366 when a February of a leap year falls between the fleet effective date and
		/// the last day of the expiry month, and 365 otherwise. This value is the denominator for
		/// proration in both fee methods.
		/// </summary>
		protected virtual int getNumberOfDaysInYear(VehicleBase vehicle, FleetBase fleet)
		{
			bool isLeapYearTrue = false;
			// This reads the FleetEffectiveDate property, while getNumberOfDays calls
			// getEffectiveDate().
			DateTime effectiveDate = fleet.FleetEffectiveDate;
			//#BusDirect 1227
			DateTime endDate = new DateTime(fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), DateTime.DaysInMonth(fleet.getFleetExpiryYear(),fleet.getFleetExpiryMonth()));

			// Each pass either stops at a leap February or moves forward to a later February, so
			// the loop always ends. An effective date already past the end date skips the loop and
			// gives 365.
			while (effectiveDate < endDate)
			{
				if (effectiveDate.Month == 2)
				{
					// A February is counted as soon as the cursor lands in it, even part-way
					// through the month. For example, an effective date of June 10, 2019 with an
					// end of May 31, 2021 jumps to February 1, 2020, and 2020 is a leap year, so
					// the result is 366.
					if (DateTime.IsLeapYear(effectiveDate.Year))
					{
						isLeapYearTrue = true;
						break;
					}
					else
					{
						// For a non-leap February the cursor moves one year on, keeping the day.
						// For example, March 1, 2020 to February 28, 2021 visits February 1, 2021,
						// then February 1, 2022, which is past the end, so the result is 365.
						effectiveDate = effectiveDate.AddYears(1);
					}
				}
				else
				{
					if (effectiveDate.Month < 2)
					{
						// January jumps to February 1 of the same year; months after February jump
						// to February 1 of the next year.
						effectiveDate = new DateTime(effectiveDate.Year, 2, 1);
					}
					else
					{
						effectiveDate = new DateTime(effectiveDate.Year + 1, 2, 1);
					}
				}
			}

			if (isLeapYearTrue)
			{
				return 366;
			}
			else
			{
				return 365;
			}
		}
		}

}
