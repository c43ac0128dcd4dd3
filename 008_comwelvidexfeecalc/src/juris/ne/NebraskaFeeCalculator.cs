/*
 * Computes Nebraska vehicle fees for a new vehicle and the matching credit for an old one, writing
 * each intermediate value into the VehicleFeeResponse under HandCalcKeys entries so the
 * calculation can be shown step by step. getNewFees and getCreditFees follow the same pattern:
 * they find the weight, look up a rate through getFeeRate using this class's fixed fee and vehicle
 * type constants, then prorate by the rounded percent of travel. Neither method rounds the fee
 * itself; roundFee rounds to cents. NebraskaFeeCalculator01012000 inherits all of this unchanged.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using ILog = com.welvidex.feecalc.util.ILog;

namespace com.welvidex.feecalc.juris.ne
{
	public abstract class NebraskaFeeCalculator : VehicleFeeCalculator
	{

    /// <summary>
    /// One logger for the class; most entries below append the debugKey string for the vehicle and
    /// jurisdiction.
    /// </summary>
    private static readonly com.welvidex.feecalc.util.ILog logger = com.welvidex.feecalc.util.LogFactory.GetLogger(typeof(NebraskaFeeCalculator));

    /// <summary>
    /// Fixed fee type used in every rate lookup and key string in this class.
    /// </summary>
    public string getFeeType()
		{
			return FeeTypes.CF;
		}

		/// <summary>
		/// Fixed vehicle type passed to every lookup regardless of the vehicle's own type, which
		/// only selects the weight rule below.
		/// </summary>
		public string getVehicleType()
		{
			return VehicleTypes.AA;
		}

		/// <summary>
		/// True when the configured base jurisdiction equals Jurisdictions.NEBRASKA ignoring case,
		/// or when foreign stored credit is enabled in Settings; otherwise false.
		/// </summary>
		public override bool isCreditAllowedOnDelete()
		{
      if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.NEBRASKA) || Settings.AllowForeignJurStoredCredit)
				return true;
			else

				return false;
		}

		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}

		/// <summary>
		/// A constant answer, unlike isCreditAllowedOnDelete, which depends on Settings.
		/// </summary>
		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return false;
		}

    /// <summary>
    /// Produces no return value; the unrounded new-vehicle fee ends up in the response as
    /// NEW_FEE_BEFORE_ROUND.
    /// </summary>
    public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string jurisCode = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + jurisCode);
			logger.Debug("Query = " + query + jurisCode);
			logger.Debug("FleetBase = " + fleet + jurisCode);
			logger.Debug("Jurisdiction = " + jurisdiction + jurisCode);
			logger.Debug("WeightGroup = " + weightGroup + jurisCode);
			logger.Debug("VehicleBase = " + vehicle + jurisCode);

			double feeRate = 0;

			// Maximum weight for the vehicle's weight group in this jurisdiction; used directly
			// for most vehicles and as a floor for VehicleTypes.BS.
			int registered = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

			// VehicleTypes.BS vehicles are weighed from seats and unladen weight; all others use
			// the weight-group weight and pass true as the last getFeeRate argument.
			if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
			{
				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + registered);
				logger.Debug("maximumRegisteredWeight = " + registered + jurisCode);

				// The key concatenates, without separators, the same values passed to getFeeRate,
				// so the recorded key shows which rate was looked up.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType() + getVehicleType() + 0 +
						CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + registered + vehicle.getMonths() + true);
        feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(), getVehicleType(), 0, CarrierTypes.ALL,
            com.welvidex.feecalc.constants.CommadityClasses.A, 0, vehicle.getFeeComputationDate(), registered, vehicle.getMonths(), true);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);
				logger.Debug("feeRate = " + feeRate);
			}
			else
			{
				int unLadenWeight = vehicle.getUnladenWeight();

				response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, "" + unLadenWeight);
				logger.Debug("maximumRegisteredWeight = " + unLadenWeight + jurisCode);

				int seats = vehicle.getSeats();//BUSSES

				// Each seat adds 200 to the unladen weight: 40 seats on a 12000 unladen vehicle
				// give 20000.
				int calculatedWeight = (seats * 200) + unLadenWeight;

				// The weight-group weight acts as a minimum: with 22000 registered, the 20000
				// above becomes 22000.
				if (registered > calculatedWeight)
					calculatedWeight = registered;

				response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + calculatedWeight);

				// Same lookup as the other branch, but with the calculated weight and false as the
				// final argument.
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType() + getVehicleType() + 0 +
					CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + calculatedWeight + vehicle.getMonths() + false);
				feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(), getVehicleType(), 0, CarrierTypes.ALL, com.welvidex.feecalc.constants.CommadityClasses.A,
					0, vehicle.getFeeComputationDate(), calculatedWeight, vehicle.getMonths(), false);
				response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + feeRate);
				logger.Debug("feeRate = " + feeRate);
			}

			// The raw percent is recorded before rounding, so the response shows the
			// jurisdiction's value while the fee uses the rounded one.
			double newTravelPercent = jurisdiction.getPercentTravelNew();

			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + newTravelPercent);

			newTravelPercent = roundPercentageTravel(newTravelPercent);

			logger.Debug("After rounding Mileage Percentage = " + newTravelPercent);

      response.set(HandCalcKeys.NEW_FEE_COMPUTE, "" + feeRate + "*(" + newTravelPercent + "/" + 100 + ")");//COMPUTE added
      // Prorates the rate by percent of travel: a rate of 500 at 25 percent gives 125. The result
      // is left unrounded.
      double newFees = feeRate * newTravelPercent / 100.0;

			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
			logger.Debug("newFees = " + newFees + jurisCode);

			logger.Debug("VehicleFeeResponse = " + response + jurisCode);
			logger.Debug("EXIT" + jurisCode);
		}

    /// <summary>
    /// Mirrors getNewFees for the old vehicle using OLD_ and CREDIT_ keys; when months is zero or
    /// negative, no lookup is made and both rate and credit stay 0.
    /// </summary>
    public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string jurisCode = debugKey(vehicle, jurisdiction);

			logger.Debug("ENTRY" + jurisCode);
			logger.Debug("Query = " + query + jurisCode);
			logger.Debug("FleetBase = " + fleet + jurisCode);
			logger.Debug("Jurisdiction = " + jurisdiction + jurisCode);
			logger.Debug("WeightGroup = " + weightGroup + jurisCode);
			logger.Debug("VehicleBase = " + vehicle + jurisCode);

			double feeRate = 0;
			double oldFees = 0;

			if (vehicle.getMonths() > 0)
			{

				int registered = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

				if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
				{
					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + registered);
					logger.Debug("maximumRegisteredWeight = " + registered + jurisCode);

					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType() + getVehicleType() + 0 +
							CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + registered + vehicle.getMonths() + true);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(), getVehicleType(), 0, CarrierTypes.ALL, CommadityClasses.A, 0,
						vehicle.getFeeComputationDate(), registered, vehicle.getMonths(), true);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);
					logger.Debug("feeRate = " + feeRate);
				}
				else
				{
					int unLadenWeight = vehicle.getUnladenWeight();

					response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, "" + unLadenWeight);
					logger.Debug("maximumRegisteredWeight = " + unLadenWeight + jurisCode);

					int seats = vehicle.getSeats();//BUSSES

					int calculatedWeight = (seats * 200) + unLadenWeight;

					if (registered > calculatedWeight)
						calculatedWeight = registered;

					response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + calculatedWeight);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType() + getVehicleType() + 0 +
						CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + calculatedWeight + vehicle.getMonths() + false);
					feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(), getVehicleType(), 0, CarrierTypes.ALL, CommadityClasses.A,
						0, vehicle.getFeeComputationDate(), calculatedWeight, vehicle.getMonths(), false);
					response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + feeRate);
					logger.Debug("feeRate = " + feeRate);
				}

				double travelPercent = jurisdiction.getPercentTravelOld();

				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + travelPercent);

				travelPercent = roundPercentageTravel(travelPercent);

				logger.Debug("After rounding Mileage Percentage = " + travelPercent);

        response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "" + feeRate + "*(" + travelPercent + "/" + 100 + ")");//COMPUTE added

        oldFees = feeRate * travelPercent / 100.0;
			}

			// Written even when months is not positive, in which case both values are 0;
			// CREDIT_FEE_WITHOUT_PERC holds the rate before proration.
			response.set(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC, "" + feeRate);
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
			logger.Debug("oldFees = " + oldFees + jurisCode);

			logger.Debug("VehicleFeeResponse = " + response + jurisCode);
			logger.Debug("EXIT" + jurisCode);
		}

	  /// <summary>
	  /// Rounds to two decimals through decimal with halves away from zero: 12.345 becomes 12.35
	  /// and -12.345 becomes -12.35. The cast to decimal throws OverflowException for NaN, infinity
	  /// or values outside decimal range.
	  /// </summary>
	  public override double roundFee(double r)
		{
			int precision = 2;

      decimal d = decimal.Round((decimal)r, precision, MidpointRounding.AwayFromZero);
      return (double)d;

		}


		public override void roundFinalFees(double newFees, double creditFees, double finalFees, double originalCreditFees, Jurisdiction jurisdiction, VehicleFeeResponse response, bool creditSupplement, VehicleFeeRequest request)
		{
		}
	}
}
