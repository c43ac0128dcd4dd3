/*
 * Computes Manitoba registration charges for one vehicle in two parts: a flat fee from a rate
 * table prorated by the jurisdiction's travel percentage, and a tax on the purchase price that
 * depends on years owned and months registered. getNewFees fills the NEW_ entries of the response
 * for the incoming registration, and getCreditFees fills the OLD_ and CREDIT_ entries for the
 * credit. Both methods record each lookup key, rate, formula text and amount in the
 * VehicleFeeResponse so the result can be checked by hand. When deciding whether an amend changed
 * the weight, both read the old vehicle and old weight group already stored in the response. Buses
 * are charged by seat count rather than by gross weight.
 */
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.mb
{
	using Query = com.welvidex.feecalc.busobj.Query;
	using FleetBase = com.welvidex.feecalc.busobj.FleetBase;
	using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
	using VehicleBase = com.welvidex.feecalc.busobj.VehicleBase;
	using WeightGroupBase = com.welvidex.feecalc.busobj.WeightGroupBase;
	using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
	using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
	using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
	using Jurisdictions = com.welvidex.feecalc.constants.Jurisdictions;
	using SupplementServiceTypes = com.welvidex.feecalc.constants.SupplementServiceTypes;
	using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
	using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;

	/// <summary>
	/// Overrides only the new-fee and credit-fee steps; the rate lookup, rounding, fee-type,
	/// vehicle-type and year-count helpers come from the base calculator.
	/// </summary>
	public class ManitobaFeeCalculator05012014 : ManitobaFeeCalculator08012013
	{
	   
	  /// <summary>
	  /// One logger is shared by every instance, and each message carries the debugKey text so
	  /// lines for different vehicles and jurisdictions can be told apart.
	  /// </summary>
	  private static readonly ILog logger = LogFactory.GetLogger(typeof(ManitobaFeeCalculator05012014));

	  /// <summary>
	  /// Returns nothing: every figure goes into response under a NEW_ key, and
	  /// NEW_FEE_BEFORE_ROUND holds the unrounded sum of the tax and the weight or seat fee.
	  /// </summary>
	  public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
	  {
		string keyForDebug = debugKey(vehicle, jurisdiction);
		logger.Debug("ENTRY" + keyForDebug);

		logger.Debug("Query = " + query + keyForDebug);
		logger.Debug("FleetBase = " + fleet + keyForDebug);
		logger.Debug("Jurisdiction = " + jurisdiction + keyForDebug);
		logger.Debug("WeightGroup = " + weightGroup + keyForDebug);
		logger.Debug("VehicleBase = " + vehicle + keyForDebug);

		double termRate = vehicle.getMonths() / 12;
		logger.Debug("termRate = " + termRate);

		// When this setting is true, the fee amounts are converted with the query's exchange rate;
		// when it is false, the rate stays 1, so the multiplications below leave the Canadian
		// amounts unchanged.
		bool callCaculatorWithExchangeRate = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

		double exchangeRate = 1;
		if (callCaculatorWithExchangeRate)
		{
		  exchangeRate = query.getExchangeRate();

		  response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");

		  logger.Debug("exchangeRate = " + exchangeRate);
		}

		double newFees = 0;
		double vehiclePrice = vehicle.getPurchasePriceCad();
		logger.Debug("purchasePrice = " + vehiclePrice);

		// The +1 shifts the count so that a result of 0 whole years becomes 1. This count is
		// passed to the tax rate lookup in the slot where the weight fee lookup passes the gross
		// weight.
		int yearsSinceRegistered = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
		logger.Debug("yrsSincePurchased + 1 = " + yearsSinceRegistered);

		response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, vehiclePrice + "");
		response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsSinceRegistered + "");

		// The gross weight comes from the weight group table for this jurisdiction. It is the key
		// value of the weight fee lookup and the value compared against the old vehicle in an
		// amend.
		int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
		response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
		logger.Debug("MaximumGrossWeight = " + maxGrossWeight + keyForDebug);

		// MB
		double percentTravel = jurisdiction.getPercentTravelNew();
		// The raw percentage is recorded before rounding, so the response shows the input while
		// the formulas and amounts below use the rounded value.
		response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
		percentTravel = roundPercentageTravel(percentTravel);
		logger.Debug("After rounding Mileage Percentage = " + percentTravel);

		string serviceType = query.getSupplementType();

		//If the weight has changed and this is an Amend Vehicle Service,
		//Then don't calculate the tax fee.
		bool isWeightChanged = false;
		//If it's Amend Vehicle Service, check if weight changed
		if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
		{
		  // An amend counts as a weight change when the old vehicle's weight, read from the old
		  // weight group, differs from the new gross weight. This path requires the response to
		  // already hold the old vehicle and the old weight group.
		  int oldMaxGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
		  if (oldMaxGrossWeight != maxGrossWeight)
		  {
			  isWeightChanged = true;
		  }
		}

		// Buses (type BS) take the seat fee branch; every other type takes the weight fee branch,
		// and both then apply the same tax rules.
		if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
		{
		  double feeRate = 0;
		  // Weight Fee
		  response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
		  feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
		  response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, feeRate + "");
		  if (callCaculatorWithExchangeRate)
		  {
			// The formula text includes the exchange rate only when conversion is on, matching how
			// the amount below is computed.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + feeRate + "*(" + percentTravel + "/" + 100 + "))*" + exchangeRate);
		  }
		  else
		  {
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "(" + feeRate + "*(" + percentTravel + "/" + 100 + "))");
		  }

		  // The fee is prorated and rounded to a whole dollar first, then converted and rounded
		  // again. For example, a rate of 1234 at 50 percent gives 617, which at an exchange rate
		  // of 0.8 becomes roundFee(493.6).
		  double newWeightFee = roundToNearestDollar(feeRate * percentTravel / 100);
		  newWeightFee = roundFee(newWeightFee * exchangeRate);
		  response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newWeightFee + "");

		  // If the weight has changed and this is an Amend Vehicle Service,
		  // then the tax shouldn't have to be calculated.

		  double newTaxFee = 0.0;
		  // The tax is skipped, staying 0.0, for a weight change service or for an amend whose
		  // gross weight changed; the weight fee above is charged in every case.
		  if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && isWeightChanged == false)
		  {
			// Tax Fee
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsSinceRegistered + 12 + false);
			// The tax lookup uses the tax fee type, the ownership year count as its key value, a
			// fixed 12 months and false as the last flag. The formula below divides the rate by
			// 1000 and prorates by months over 12, so the rate acts as a yearly amount per
			// thousand dollars of price.
			newFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSinceRegistered, 12, false);
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, newFees + "");
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + vehiclePrice + "*" + newFees + "/1000*" + vehicle.getMonths() + ")/12*" + percentTravel + "/" + 100);
			// The tax is the price times the rate per thousand, prorated by months over 12 and by
			// travel percentage. For example, 50000 at a rate of 10 for 6 months and 50 percent
			// gives 50000 * 0.01 * 6 / 12 * 0.5 = 125; the result is left unrounded.
			newTaxFee = vehiclePrice * (newFees / 1000) * vehicle.getMonths() / 12 * (percentTravel / 100);
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, newTaxFee + "");
		  }


		  // The compute entry records the two addends as text, tax first, so the hand-calculation
		  // view shows how the total below was formed.
		  response.set(HandCalcKeys.NEW_FEE_COMPUTE, newTaxFee + "+" + newWeightFee);
		  double newTotalFee = newTaxFee + newWeightFee;
		  response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newTotalFee + "");

		  logger.Debug("newFees = " + newTotalFee + keyForDebug);
		  logger.Debug("VehicleFeeResponse = " + response + keyForDebug);
		  logger.Debug("EXIT" + keyForDebug);
		}
		else
		{
		  // For a bus, the seat count replaces gross weight as the lookup key value, and the seat
		  // rate is read under vehicle type AA rather than the vehicle's own type.
		  int numberOfSeats = vehicle.getSeats();
		  logger.Debug("numberOfSeats = " + numberOfSeats);

		  double feeRate = 0;
		  // Seat Fee
		  response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);
		  feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
		  response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_RATE, feeRate + "");
		  if (callCaculatorWithExchangeRate)
		  {
			response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + percentTravel + "/" + 100 + ")*" + exchangeRate);
		  }
		  else
		  {
			response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + percentTravel + "/" + 100 + ")");
		  }

		  // The seat fee uses the same proration and two-step rounding as the weight fee, applied
		  // to the seat rate.
		  double newSeatFee = roundToNearestDollar(feeRate * (percentTravel / 100));
		  newSeatFee = roundFee(newSeatFee * exchangeRate);

		  response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, newSeatFee + "");

		  // If the weight has changed and this is an Amend Vehicle Service,
		  // then the tax shouldn't have to be calculated.

		  double newTaxFee = 0.0;
		  if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && isWeightChanged == false)
		  {
			// The tax part is identical to the weight branch, including the vehicle's own type
			// from getVehicleType rather than AA.
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yearsSinceRegistered + 12 + false);
			newFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsSinceRegistered, 12, false);
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, newFees + "");
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, "(" + vehiclePrice + "*" + newFees + "/1000*" + vehicle.getMonths() + ")/12*(" + percentTravel + "/" + 100 + ")");
			newTaxFee = vehiclePrice * (newFees / 1000) * vehicle.getMonths() / 12 * (percentTravel / 100);
			response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, newTaxFee + "");
		  }


		  response.set(HandCalcKeys.NEW_FEE_COMPUTE, newTaxFee + "+" + newSeatFee);
		  double newTotalFee = newTaxFee + newSeatFee;
		  response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newTotalFee + "");

		  logger.Debug("newFees = " + newTotalFee + keyForDebug);
		  logger.Debug("VehicleFeeResponse = " + response + keyForDebug);
		  logger.Debug("EXIT" + keyForDebug);
		}
	  }

	  /// <summary>
	  /// Mirrors getNewFees for the credit on the existing registration, writing OLD_ and CREDIT_
	  /// keys. When the vehicle's months are zero or fewer, nothing is written to the response.
	  /// </summary>
	  public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
	  {
		string keyForDebug = debugKey(vehicle, jurisdiction);
		logger.Debug("ENTRY" + keyForDebug);

		logger.Debug("Query = " + query + keyForDebug);
		logger.Debug("FleetBase = " + fleet + keyForDebug);
		logger.Debug("Jurisdiction = " + jurisdiction + keyForDebug);
		logger.Debug("WeightGroup = " + weightGroup + keyForDebug);
		logger.Debug("VehicleBase = " + vehicle + keyForDebug);

		if (vehicle.getMonths() > 0)
		{
		  double termRate = vehicle.getMonths() / 12;
		  logger.Debug("termRate = " + termRate);

		  string serviceType = query.getSupplementType();

		  bool callCaculatorWithExchangeRate = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

		  double exchangeRate = 1;
		  if (callCaculatorWithExchangeRate)
		  {
			exchangeRate = query.getExchangeRate();

			// The exchange rate is stored under the OLD_ key so the credit side of the hand
			// calculation shows the rate it used.
			response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");

			logger.Debug("exchangeRate = " + exchangeRate);
		  }

		  double oldFees = 0;
		  double vehiclePrice = vehicle.getPurchasePriceCad();
		  logger.Debug("purchasePrice = " + vehiclePrice);


		  // Unlike the new fee, years owned are counted up to the vehicle's fee computation date
		  // rather than the fleet's effective date, then shifted by one in the same way.
		  int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
		  logger.Debug("yrsSincePurchased + 1 = " + yrsSincePurchased);

		  response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, vehiclePrice + "");
		  response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased + "");

		  int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
		  response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
		  logger.Debug("MaximumGrossWeight = " + maxGrossWeight + keyForDebug);

		  // MB
		  double percentTravel = jurisdiction.getPercentTravelOld();
		  // The credit uses the old travel percentage, recorded raw and then rounded, just as the
		  // new fee does with the new percentage.
		  response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
		  percentTravel = roundPercentageTravel(percentTravel);
		  logger.Debug("After rounding Mileage Percentage = " + percentTravel);

		  //If the weight has changed and this is an Amend Vehicle Service,
		  //Then don't calculate the tax fee.
		  bool isWeightChanged = false;
		  //If it's Amend Vehicle Service, check if weight changed
		  if (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE) || (StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE)))
		  {
			// Here both weights are read from the response: the new vehicle's from the new weight
			// group and the old vehicle's from the old weight group. The maxGrossWeight computed
			// above is not used in this comparison.
			int newMaxGrossWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
			int oldMaxGrossWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
			if (oldMaxGrossWeight != newMaxGrossWeight)
			{
				isWeightChanged = true;
			}
		  }

		  if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
		  {
			double feeRate = 0.0;
			// Weight Fee
			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
			feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feeRate + "");
			if (callCaculatorWithExchangeRate)
			{
			  response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + feeRate + "*(" + percentTravel + "/" + 100 + "))*" + exchangeRate);
			}
			else
			{
			  response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "(" + feeRate + "*(" + percentTravel + "/" + 100 + "))");
			}

			// The weight fee credit uses the same two-step rounding as the new weight fee, but
			// with the old travel percentage.
			double oldWeightFee = roundToNearestDollar(feeRate * percentTravel / 100);
			oldWeightFee = roundFee(oldWeightFee * exchangeRate);

			response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldWeightFee + "");

			// If the weight has changed and this is an Amend Vehicle Service,
			// then the tax shouldn't have to be calculated.

			double oldTaxFee = 0.0;
			// No tax credit is given for add with transfer, amend, delete or fleet transfer. A
			// plain amend therefore never reaches the weight-change check, which affects only a
			// combined service whose response service type is an amend.
			if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER))
			{
			  if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && isWeightChanged == false)
			  {
				// Tax Fee
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + false);
				// The tax credit rate is looked up with the same key pattern as the new tax, using
				// years owned as of the fee computation date.
				oldFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, oldFees + "");
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + vehiclePrice + "*" + oldFees + "/1000*" + vehicle.getMonths() + ")/12*" + percentTravel + "/" + 100);
				oldTaxFee = vehiclePrice * (oldFees / 1000) * vehicle.getMonths() / 12 * (percentTravel / 100);
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, oldTaxFee + "");
			  }
			}

			// CREDIT_FEE_BEFORE_ROUND holds the unrounded credit total, the tax plus the weight
			// fee.
			response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, oldTaxFee + "+" + oldWeightFee);
			double oldTotalFee = oldTaxFee + oldWeightFee;
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldTotalFee + "");

			logger.Debug("oldFees = " + oldTotalFee + keyForDebug);
			logger.Debug("VehicleFeeResponse = " + response + keyForDebug);
			logger.Debug("EXIT" + keyForDebug);
		  }
		  else
		  {
			// The bus credit mirrors the new bus fee, with the seat count as the key value and
			// type AA for the seat rate.
			int numberOfSeats = vehicle.getSeats();
			logger.Debug("numberOfSeats = " + numberOfSeats);

			double feeRate = 0;
			// Seat Fee
			response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + numberOfSeats + vehicle.getMonths() + true);
			feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), numberOfSeats, vehicle.getMonths(), true);
			response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_RATE, feeRate + "");
			if (callCaculatorWithExchangeRate)
			{
			  response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + percentTravel + "/" + 100 + ")*" + exchangeRate);
			}
			else
			{
			  response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA, feeRate + "*(" + percentTravel + "/" + 100 + ")");
			}

			double oldSeatFee = roundToNearestDollar(feeRate * (percentTravel / 100));
			oldSeatFee = roundFee(oldSeatFee * exchangeRate);

			response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, oldSeatFee + "");

			// If the weight has changed and this is an Amend Vehicle Service,
			// then the tax shouldn't have to be calculated.

			double oldTaxFee = 0.0;
			// The same service-type exclusions and weight-change check as in the weight branch
			// apply to the bus tax credit.
			if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.DELETE_VEHICLE, SupplementServiceTypes.FLEET_TRANSFER))
			{
			  if (!StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.WEIGHT_CHANGE) && isWeightChanged == false)
			  {
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, true) + getVehicleType(vehicle) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + false);
				oldFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, false);
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, oldFees + "");
				response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, "(" + vehiclePrice + "*" + oldFees + "/1000*" + vehicle.getMonths() + ")/12*(" + percentTravel + "/" + 100 + ")");
				oldTaxFee = vehiclePrice * (oldFees / 1000) * vehicle.getMonths() / 12 * (percentTravel / 100);
			  }
			}

			// This is written after the checks, so in this branch OLD_VEHICLE_TAX_RATE is set to
			// 0.0 when the tax is skipped. The weight branch writes that key only when the tax is
			// computed.
			response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, oldTaxFee + "");

			response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, oldTaxFee + "+" + oldSeatFee);
			// The bus credit total is the unrounded tax plus the rounded seat fee, stored before
			// any further rounding.
			double oldTotalFee = oldTaxFee + oldSeatFee;
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldTotalFee + "");

			logger.Debug("oldFees = " + oldTotalFee + keyForDebug);
			logger.Debug("VehicleFeeResponse = " + response + keyForDebug);
			logger.Debug("EXIT" + keyForDebug);
		  }
		}
	  }
	}

}
