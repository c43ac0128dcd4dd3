/*
 * Computes Nova Scotia vehicle fees as fee rate times exchange rate times rounded percent of
 * travel, writing each intermediate value to the response under hand-calculation keys rather than
 * returning it. getNewFees and getCreditFees follow the same steps: look up the maximum gross
 * weight for the vehicle's weight group, read the exchange rate from the query only when the
 * US-dollar setting is on, look up the rate with a fixed fee type and vehicle type, then apply the
 * mileage share. Both leave the fee unrounded in the response, while roundFee supplies two-decimal
 * rounding and the remaining methods fix the credit and transfer rules.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ns
{
	public abstract class NovaScotiaFeeCalculator : VehicleFeeCalculator
	{
		/// <summary>
		/// Private to this class, so subclasses that log must declare their own logger.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(NovaScotiaFeeCalculator));

		/// <summary>
		/// Leaves both the request and the response untouched.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
		}

		/// <summary>
		/// Converts to decimal before rounding, so the rounding works on the decimal form, which
		/// keeps at most 15 significant digits, rather than on the binary double; for example
		/// 2.345, stored as a double slightly below 2.345, still becomes 2.35, and -2.345 becomes
		/// -2.35 because midpoints go away from zero. The cast throws OverflowException for NaN,
		/// infinity or values outside the decimal range.
		/// </summary>
		public override double roundFee(double r)
		{
			const int digits = 2;
			decimal r2 = Math.Round((decimal)r, digits, MidpointRounding.AwayFromZero);
			return (double)r2;
		}

		/// <summary>
		/// Returns the same constant for every vehicle and never reads the argument. This method
		/// and getVehicleType are not virtual, so a subclass can only hide them, and calls made
		/// from this class keep using these values.
		/// </summary>
		public string getFeeType(VehicleBase vehicle)
		{
			return FeeTypes.CF;
		}

		public string getVehicleType(VehicleBase vehicle)
		{
			return VehicleTypes.AA;
		}

		public override bool isCreditAllowedOnDelete()
		{
			// True when the base jurisdiction setting matches Nova Scotia ignoring case, or when
			// foreign stored credit is enabled in settings; false in every other case.
			if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.NOVA_SCOTIA) || Settings.AllowForeignJurStoredCredit)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Fixed at false for this jurisdiction, whatever fleets are involved.
		/// </summary>
		public override bool isFleetToFleetTransferAllowed()
		{
			return false;
		}

		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return false;
		}

		/// <summary>
		/// Leaves the new-vehicle fee unrounded under NEW_FEE_BEFORE_ROUND; nothing is returned, so
		/// the response is the only output.
		/// </summary>
		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugKeyText = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyText);
			logger.Debug("Query = " + query + debugKeyText);
			logger.Debug("FleetBase = " + fleet + debugKeyText);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyText);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyText);
			logger.Debug("VehicleBase = " + vehicle + debugKeyText);
			// The weight for the vehicle's weight group in this jurisdiction feeds both the rate
			// lookup and the recorded key text.
			int maxWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maxWt);
			logger.Debug("MaximumGrossWeight = " + maxWt + debugKeyText);

			/*
			 * exchange rate
			 */
			bool isCalcCanFeeInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
			// Stays 1.0 unless the US-dollar setting is on, so the multiplication below leaves the
			// rate unchanged and no exchange rate is recorded.
			double IRU_USDollarCardExchangeRate = 1.0;
			if (isCalcCanFeeInUSD) {
                IRU_USDollarCardExchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, IRU_USDollarCardExchangeRate + "");
                logger.Debug("exchangeRate = " + IRU_USDollarCardExchangeRate);
            }

			// The recorded key is the lookup arguments joined without separators, in the same
			// order as the getFeeRate call, so changing either call means changing the other to
			// keep them matching; the trailing bool appears as True.
			response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle)
				+ getVehicleType(vehicle) + 0 + CarrierTypes.ALL
				+ CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
				+ maxWt + vehicle.getMonths() + true);
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle)
				, getVehicleType(vehicle), 0, CarrierTypes.ALL
				, CommadityClasses.A, 0
				, vehicle.getFeeComputationDate()
				, maxWt, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_FEE_RATE, feeRate + "");
			logger.Debug("feeRate = " + feeRate + debugKeyText);
			/*
			 * mileage percentage
			 */
			double mileagePercentage = jurisdiction.getPercentTravelNew();
			// The raw percentage is recorded before rounding, while the rounded value is what
			// enters both the formula and the displayed expression.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
			if (isCalcCanFeeInUSD) { 
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*" + IRU_USDollarCardExchangeRate + "*(" + mileagePercentage + "/" + 100 + ")");
			} else {
				response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
			}

			// Example: rate 200, exchange 0.75 and 25 percent give 200*0.75*25/100 = 37.5; with
			// the setting off the exchange factor is 1.0 and the fee is 50.
			double newFees = (feeRate * IRU_USDollarCardExchangeRate) * mileagePercentage / 100;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
			logger.Debug("newFees = " + newFees + debugKeyText);

			logger.Debug("VehicleFeeResponse = " + response + debugKeyText);
			logger.Debug("EXIT" + debugKeyText);
		}

		/// <summary>
		/// Mirrors getNewFees for the old side of the vehicle, using the old percent of travel and
		/// the OLD and CREDIT keys.
		/// </summary>
		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			String debugKeyText = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKeyText);
			logger.Debug("FleetBase = " + fleet + debugKeyText);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKeyText);
			logger.Debug("WeightGroup = " + weightGroup + debugKeyText);
			logger.Debug("VehicleBase = " + vehicle + debugKeyText);
			// Stays 0 when months is zero or negative; then no weight, rate or percentage is
			// looked up or recorded, and only the zero credit is written.
			double creditFees = 0;
			if (vehicle.getMonths() > 0)
			{
				int maxWt = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maxWt);
				logger.Debug("MaximumGrossWeight = " + maxWt + debugKeyText);

				/*
				 * exchange rate
				 */
				bool isCalcCanFeeInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
				double iruExchangeRate = 1.0;
				if (isCalcCanFeeInUSD) {
					iruExchangeRate = query.getExchangeRate();
					response.set(HandCalcKeys.OLD_EXCHANGE_RATE, iruExchangeRate + "");
					logger.Debug("exchangeRate = " + iruExchangeRate);
				}
				response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction()
					+ getFeeType(vehicle) + getVehicleType(vehicle) + 0
					+ CarrierTypes.ALL + CommadityClasses.A
					+ 0 + vehicle.getFeeComputationDate()
					+ maxWt + vehicle.getMonths() + true);
				double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle)
					, getVehicleType(vehicle), 0, CarrierTypes.ALL
					, CommadityClasses.A, 0, vehicle.getFeeComputationDate()
					, maxWt, vehicle.getMonths(), true);
				response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate + "");
				logger.Debug("Credit Fee Rate = " + feeRate + debugKeyText);
				/*
				 * mileage percentage
				 */
				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
				if (isCalcCanFeeInUSD) {
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*" + iruExchangeRate + "*(" + mileagePercentage + "/" + 100 + ")");
				} else {
					response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");
				}
				// Example: rate 120 with 40 percent and the US-dollar setting off gives
				// 120*1.0*40/100 = 48.
				creditFees = (feeRate * iruExchangeRate) * mileagePercentage / 100;
			}
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFees);
			logger.Debug("creditFees = " + creditFees + debugKeyText);

			logger.Debug("VehicleFeeResponse = " + response + debugKeyText);
			logger.Debug("EXIT" + debugKeyText);
		}
	}
}
