/*
 * Computes Quebec base-jurisdiction vehicle fees and writes each input, lookup key, rate and
 * result into a VehicleFeeResponse instead of returning them. getNewFees and getCreditFees follow
 * the same path. Each reads the exchange rate only when the calc-canadian-fee-in-us-dollar setting
 * is on, then rounds the travel percentage. Each then looks up a rate through getFeeRate, using
 * getFeeType, getVehicleType and, for non-BS vehicles, getWgt, and applies rate × percentage / 100
 * × exchange rate. The two differ only in using the new or the old percentage and in the response
 * keys they fill. The remaining helpers classify vehicles by unladen weight and axle count and
 * round amounts to whole units, with midpoints away from zero.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.juris.qc;

namespace com.welvidex.feecalc.juris.qc
{
    using FleetBase = busobj.FleetBase;
    using Jurisdiction = busobj.Jurisdiction;
    using Query = busobj.Query;
    using VehicleBase = busobj.VehicleBase;
    using WeightGroupBase = busobj.WeightGroupBase;
    using Settings = util.Settings;
    using CarrierTypes = constants.CarrierTypes;
    using CommadityClasses = constants.CommadityClasses;
    using com.welvidex.feecalc.constants;
    using com.welvidex.feecalc.dto;

    /// <summary>
    /// Abstract; concrete calculators derive from it and may override the fee, rounding and
    /// classification methods marked virtual or override.
    /// </summary>
    public abstract class QuebecFeeCalculator : VehicleFeeCalculator
    {
	  /// <summary>
	  /// Static logger shared by every instance; each debug line in the fee methods ends with the
	  /// text from debugKey(vehicle, jurisdiction).
	  /// </summary>
	  private static readonly ILog logger = LogFactory.GetLogger(typeof(QuebecFeeCalculator));

	  public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
	  {
	  }

	  /// <summary>
	  /// Rounds to a whole unit with midpoints away from zero, e.g. 12.5 → 13 and -12.5 → -13; the
	  /// cast to decimal throws OverflowException for NaN, infinity or magnitudes beyond decimal's
	  /// range.
	  /// </summary>
	  public override double roundFee(double r)

	  {

		int scale = 0;

		decimal retVal = decimal.Round((decimal) r, scale, System.MidpointRounding.AwayFromZero);
		return (double) retVal;
	  }

	  //Round the fee to the nearest dollar
	  public double roundToNearestDollar(double r)
	  {
		// Same arithmetic as roundFee, but not virtual, so a subclass that changes roundFee still
		// gets whole-unit rounding here; getNewFees and getCreditFees use it only for BS vehicles.
		int scale = 0;
		decimal retVal = decimal.Round((decimal) r, scale, System.MidpointRounding.AwayFromZero);
		return (double) retVal;
	  }

	  /// <summary>
	  /// BS vehicles get fee type BF and every other vehicle type gets CF; the value is the second
	  /// argument of every rate lookup below.
	  /// </summary>
	  public string getFeeType(VehicleBase vehicle)
	  {
		if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
		{
		  return FeeTypes.BF;
		}
		else
		{
		  return FeeTypes.CF;
		}
	  }

	  /// <summary>
	  /// Turns unladen weight and axle count into the weight argument of the non-BS rate lookup,
	  /// e.g. (5000, 3) → 99999, (7000, 2) → 1, (7000, 3) → 3, (9000, 2) → 2; a weight of exactly
	  /// 6614 skips the first two branches and returns the axle count.
	  /// </summary>
	  public int getWgt(int unladenWeight, int axles)
	  {
		if (unladenWeight < 6614)
		{
		  return 99999;
		}
		else if (unladenWeight > 6614 && unladenWeight < 8819 && axles == 2)
		{
		  return 1;
		}
		else
		{
		  return axles;
		}
	  }

	  /// <summary>
	  /// Non-BS vehicles under 6614 become LIGHT_TRUCK, the same weight range in which getWgt
	  /// returns 99999, so both lookup parts change together; BS vehicles and heavier ones are AA.
	  /// </summary>
	  public virtual string getVehicleType(VehicleBase vehicle, int unladenWeight)
	  {
		if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()) && unladenWeight < 6614)
		{
		  return VehicleTypes.LIGHT_TRUCK;
		}
		else
		{
		  return VehicleTypes.AA;
		}
	  }

	  /// <summary>
	  /// Reads global Settings on every call, so the answer follows current configuration, not the
	  /// vehicle; the base-jurisdiction comparison ignores case and either condition alone allows
	  /// credit.
	  /// </summary>
	  public override bool isCreditAllowedOnDelete()
	  {
		//Credit is allowed if base jurisdiction is QUEBEC or foreign jurisdiction stored credit is allowed
		if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.QUEBEC) || Settings.AllowForeignJurStoredCredit)
		{
		  return true;
		}
		return false;
	  }

	  public override bool isFleetToFleetTransferAllowed()
	  {
		return true;
	  }

	  /// <returns> true if change of base jurisdiction allows for credit </returns>
	  public override bool isBaseJurisAllowsCreditOnFleetTransfer()
	  {
		return true;
	  }

	  /// <summary>
	  /// New fees are calculated from the new percentage of travel for the base jurisdiction.
	  /// </summary>
	  public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
	  {

		// Built once and appended to every debug line of this call.
		string debugKeyText = debugKey(vehicle, jurisdiction);
		logger.Debug("ENTRY" + debugKeyText);
		logger.Debug("Query = " + query + debugKeyText);
		logger.Debug("FleetBase = " + fleet + debugKeyText);
		logger.Debug("Jurisdiction = " + jurisdiction + debugKeyText);
		logger.Debug("WeightGroup = " + weightGroup + debugKeyText);
		logger.Debug("VehicleBase = " + vehicle + debugKeyText);

		// Read from configuration on every call; when it is false, exchangeRate stays 1, the
		// multiplications below leave amounts unchanged and no NEW_EXCHANGE_RATE entry is written.
		bool isInCustomCanadianCurrency = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
		double exchangeRate = 1;
		if (isInCustomCanadianCurrency)
		{
		  exchangeRate = query.getExchangeRate();
		  response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString());
		  logger.Debug("exchangeRate = " + exchangeRate);
		}

		double newPercentageForBaseJur = jurisdiction.getPercentTravelNew();
		// The raw percentage is recorded before rounding, so the response shows the input while
		// the fee below uses the rounded value.
		response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, newPercentageForBaseJur.ToString());

		newPercentageForBaseJur = roundPercentageTravel(newPercentageForBaseJur);
		logger.Debug("After rounding Mileage Percentage = " + newPercentageForBaseJur);

		double newPermanentBaseJurQuebecFee = 0;

		int unladenWeight = vehicle.getUnladenWeight();
		// BS vehicles are priced straight by unladen weight; every other type goes through
		// getWgt's grouping of weight and axles.
		if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
		{
		  int maxNumberAxles = vehicle.getCombinedAxels();
		  // A combined axle count of 0 is treated as 6, so such a vehicle is looked up as 6 axles
		  // unless getWgt returns 99999 for a weight under 6614.
		  if (maxNumberAxles == 0)
		  {
			maxNumberAxles = 6;
		  }

		  //Fee rates for non-buses cannot be determined same way as buses because they are
		  //computed using different weightGroups depending on the combination of unladen weight and axle count.

		  logger.Debug("maximumRegisteredAxle = " + maxNumberAxles);

		  // The key string concatenates exactly the arguments passed to getFeeRate on the next
		  // line, in the same order, so the stored key shows which rate was fetched; change both
		  // together.
		  response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, unladenWeight) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getWgt(unladenWeight, maxNumberAxles) + vehicle.getMonths() + true);
		  // The arguments 0, CarrierTypes.ALL, CommadityClasses.A, 0 and true are fixed for every
		  // Quebec lookup in this class; only jurisdiction, fee type, vehicle type, date, weight
		  // and months vary.
		  newPermanentBaseJurQuebecFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getWgt(unladenWeight, maxNumberAxles), vehicle.getMonths(), true);
		  response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, newPermanentBaseJurQuebecFee.ToString());
		}
		else
		{
		  response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
		  logger.Debug("unladenWeight = " + unladenWeight + debugKeyText);
		  // Same key-and-lookup pairing as the non-BS branch, but the weight argument is the raw
		  // unladen weight rather than getWgt's result.
		  response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, unladenWeight) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
		  newPermanentBaseJurQuebecFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
		  response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newPermanentBaseJurQuebecFee.ToString());
		}

		if (isInCustomCanadianCurrency)
		{
		  // Only a readable formula string; the amount is computed separately below, so the two
		  // must be kept in agreement.
		  response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + newPermanentBaseJurQuebecFee + " *" + newPercentageForBaseJur + "/" + 100 + ") *" + exchangeRate);
		}
		else
		{
		  response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + newPermanentBaseJurQuebecFee + " *" + newPercentageForBaseJur + "/" + 100 + ") ");
		}

		double fees = 0D;

		// Example: rate 487, percentage 37, exchange 0.75. For BS, 487 × 37 / 100 = 180.19 rounds
		// to 180, then × 0.75 = 135; for other types 180.19 × 0.75 = 135.1425 is kept unrounded.
		if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
		{
		  fees = roundToNearestDollar(newPermanentBaseJurQuebecFee * newPercentageForBaseJur / 100) * exchangeRate;
		}
		else
		{
		  fees = (newPermanentBaseJurQuebecFee * newPercentageForBaseJur / 100) * exchangeRate;
		}

		// The amount is only stored in the response under NEW_FEE_BEFORE_ROUND; the method returns
		// nothing.
		response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, fees.ToString());

		logger.Debug("newFees = " + fees + debugKeyText);
		logger.Debug("VehicleFeeResponse = " + response + debugKeyText);
		logger.Debug("EXIT" + debugKeyText);

	  }

	  /// <summary>
	  /// Credit fees are calculated from the old percentage of travel for the base jurisdiction.
	  /// </summary>
	  public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
	  {

		// Repeats getNewFees step for step but reads getPercentTravelOld and fills the OLD_ and
		// CREDIT_ keys, so a change to the lookup or formula in one method has a copy here.
		string debugKeyText = debugKey(vehicle, jurisdiction);
		logger.Debug("ENTRY" + debugKeyText);
		logger.Debug("Query = " + query + debugKeyText);
		logger.Debug("FleetBase = " + fleet + debugKeyText);
		logger.Debug("Jurisdiction = " + jurisdiction + debugKeyText);
		logger.Debug("WeightGroup = " + weightGroup + debugKeyText);
		logger.Debug("VehicleBase = " + vehicle + debugKeyText);

		// When this flag is set, the rate is stored under OLD_EXCHANGE_RATE; otherwise
		// exchangeRate stays 1.
		bool isInCustomCanadianCurrency = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
		double exchangeRate = 1;
		if (isInCustomCanadianCurrency)
		{
		  exchangeRate = query.getExchangeRate();
		  response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString());
		  logger.Debug("exchangeRate = " + exchangeRate);
		}
		// The raw old percentage is recorded first, then rounded for the computation.
		double oldPercentageForBaseJur = jurisdiction.getPercentTravelOld();
		response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, oldPercentageForBaseJur.ToString());

		oldPercentageForBaseJur = roundPercentageTravel(oldPercentageForBaseJur);
		logger.Debug("After rounding Mileage Percentage = " + oldPercentageForBaseJur);

		double oldPermanentBaseJurQuebecFee = 0;

		int unladenWeight = vehicle.getUnladenWeight();
		if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
		{

		  int maxNumberAxles = vehicle.getCombinedAxels();
		  // Zero axles default to 6 here as well.
		  if (maxNumberAxles == 0)
		  {
			maxNumberAxles = 6;
		  }

		  // The key must list the same arguments, in the same order, as the getFeeRate call below
		  // it.
		  response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, unladenWeight) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + getWgt(unladenWeight, maxNumberAxles) + vehicle.getMonths() + true);
		  oldPermanentBaseJurQuebecFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), getWgt(unladenWeight, maxNumberAxles), vehicle.getMonths(), true);
		  response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, oldPermanentBaseJurQuebecFee.ToString());
		}
		else
		{
		  response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
		  logger.Debug("unladenWeight = " + unladenWeight + debugKeyText);
		  response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, unladenWeight) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
		  oldPermanentBaseJurQuebecFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, unladenWeight), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
		  response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, oldPermanentBaseJurQuebecFee.ToString());
		}


		if (isInCustomCanadianCurrency)
		{
		  response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + oldPermanentBaseJurQuebecFee + " *" + oldPercentageForBaseJur + "/" + 100 + ") *" + exchangeRate);
		}
		else
		{
		  response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + oldPermanentBaseJurQuebecFee + " *" + oldPercentageForBaseJur + "/" + 100 + ")");
		}

		double fees = 0D;
		// BS credits are rounded to a whole unit before exchange conversion; other types keep
		// their fraction.
		if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
		{
		  fees = roundToNearestDollar(oldPermanentBaseJurQuebecFee * oldPercentageForBaseJur / 100) * exchangeRate;
		}
		else
		{
		  fees = (oldPermanentBaseJurQuebecFee * oldPercentageForBaseJur / 100) * exchangeRate;
		}

		// No month check is made here, so a credit is computed for any month count, which only
		// reaches getFeeRate.
		response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, fees.ToString());

		logger.Debug("oldFees = " + fees + debugKeyText);
		logger.Debug("VehicleFeeResponse = " + response + debugKeyText);
		logger.Debug("EXIT" + debugKeyText);
	  }

	  /// <summary>
	  /// Same branching as getWgt with thresholds 3000 and 4000, e.g. (2500, 3) → 99999, (3500, 2)
	  /// → 1, (3500, 3) → 3; exactly 3000 returns the axle count.
	  /// </summary>
	  public virtual int getWgtInKg(int unladenWeightInKg, int axles)
	  {
		if (unladenWeightInKg < 3000)
		{
		  return 99999;
		}
		else if (unladenWeightInKg > 3000 && unladenWeightInKg < 4000 && axles == 2)
		{
		  return 1;
		}
		else
		{
		  return axles;
		}
	  }

	  /// <summary>
	  /// Same rule as getVehicleType with a 3000 threshold: non-BS vehicles under 3000 become
	  /// LIGHT_TRUCK, everything else AA.
	  /// </summary>
	  public virtual string getVehicleTypeIfWgtInKg(VehicleBase vehicle, int unladenWeightInKg)
	  {
		if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()) && unladenWeightInKg < 3000)
		{
		  return VehicleTypes.LIGHT_TRUCK;
		}
		else
		{
		  return VehicleTypes.AA;
		}
	  }
    }
}
