/*
 * Computes Oregon's new-vehicle fee and credit fee as hand-calculation steps written into a
 * VehicleFeeResponse, on top of the shared VehicleFeeCalculator base. Both fee methods look up the
 * maximum gross weight from the weight group. They then fetch a rate through the inherited
 * getFeeRate, using getFeeType and getVehicleType for two of its inputs, and prorate that rate by
 * the rounded percent of travel. Each intermediate value is recorded under a HandCalcKeys entry,
 * so the arithmetic can be shown step by step. The base-jurisdiction fee step is empty, and the
 * fee amounts are stored before rounding, while roundFee supplies two-decimal rounding.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.@or
{
	public abstract class OregonFeeCalculator : VehicleFeeCalculator
	{
		/// <summary>
		/// Static, so it is shared by all instances; the 2012 subclass declares its own logger, so
		/// its entries are tagged with its own type.
		/// </summary>
		private static readonly ILog logger = LogFactory.GetLogger(typeof(OregonFeeCalculator));

		/// <summary>
		/// The empty body writes no keys to the response and throws nothing.
		/// </summary>
		public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
		{
			//Base Jurisdiction Fee is NOT Applicable for Oregon
		}

	    public override double roundFee(double r)
	    {
	        // Used as the decimal-places argument of the rounding below.
	        int fee = 2;
	        // The explicit double-to-decimal conversion keeps at most 15 significant digits, so
	        // 12.345 arrives as exactly 12.345 and rounds away from zero to 12.35, and -12.345 to
	        // -12.35. A NaN, infinite or out-of-range double makes the cast throw
	        // OverflowException.
	        decimal roundedFee = decimal.Round((decimal) r, fee, MidpointRounding.AwayFromZero);
	        return (double) roundedFee;
	    }

        /// <summary>
        /// This method is not virtual, so a subclass cannot change the fee type through it; every
        /// lookup here uses FeeTypes.GF, whatever the vehicle.
        /// </summary>
        public string getFeeType(VehicleBase vehicle)
		{
			return FeeTypes.GF;
		}

		/// <summary>
		/// Virtual hook for the vehicle-type input of the rate lookup; here it ignores both
		/// arguments and always returns VehicleTypes.AA.
		/// </summary>
		public virtual string getVehicleType(VehicleBase vehicle, Query query)
		{
			return VehicleTypes.AA;
		}

		public override bool isCreditAllowedOnDelete()
		{
			// The result is true when the configured base jurisdiction equals Oregon ignoring
			// case, or when foreign-jurisdiction stored credit is enabled, and false otherwise.
			if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.OREGON) || Settings.AllowForeignJurStoredCredit)
			{
				return true;
			}
			else
			{
				return false;
			}
		}

		public override bool isFleetToFleetTransferAllowed()
		{
			return true;
		}

		public override bool isBaseJurisAllowsCreditOnFleetTransfer()
		{
			return false;
		}

		public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("Query = " + query + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			// The weight comes from the vehicle's weight-group number resolved for this
			// jurisdiction, and it is reused both in the recorded key and in the rate lookup.
			int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
			response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
			logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

			// Records the rate-lookup inputs joined with no separators, in the same order as the
			// getFeeRate arguments on the next line, so the two lines must be changed together.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, query) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
			double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, query), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
			logger.Debug("feeRate = " + feeRate + debugKey);

			double mileagePercentage = jurisdiction.getPercentTravelNew();
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
			// The raw percentage is recorded first, and only the rounded value feeds the formula
			// text and the fee.
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
			response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");

			// Example: a rate of 500 at 37.5 percent gives 500*37.5/100 = 187.5. The amount is
			// stored only as the before-rounding value and is not rounded here.
			double newFees = (feeRate * mileagePercentage) / 100.00;
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
			logger.Debug("newFees = " + newFees + debugKey);

			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}

		public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			string debugKey = this.debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugKey);
			logger.Debug("FleetBase = " + fleet + debugKey);
			logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
			logger.Debug("WeightGroup = " + weightGroup + debugKey);
			logger.Debug("VehicleBase = " + vehicle + debugKey);

			double creditFees = 0.0;
			// Zero or negative months skip the whole lookup and record a credit of 0, whereas
			// getNewFees makes no such check.
			if (vehicle.getMonths() > 0)
			{
				int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
				response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
				logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle, query) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
				double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle, query), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
				response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
				logger.Debug("Credit Fee Rate = " + feeRate + debugKey);

				double mileagePercentage = jurisdiction.getPercentTravelOld();
				response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
				mileagePercentage = roundPercentageTravel(mileagePercentage);
				logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
				response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + mileagePercentage + "/" + 100 + ")");

				creditFees = (feeRate * mileagePercentage) / 100.00;
			}
			response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees + "");
			logger.Debug("creditFees = " + creditFees + debugKey);

			logger.Debug("VehicleFeeResponse = " + response + debugKey);
			logger.Debug("EXIT" + debugKey);
		}
	}
}
