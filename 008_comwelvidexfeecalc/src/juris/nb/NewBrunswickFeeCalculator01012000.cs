/*
 * Computes New Brunswick vehicle fees and stores each step of the calculation in the
 * VehicleFeeResponse under HandCalcKeys, so the result can be shown as a hand calculation.
 * getNewFees and getCreditFees follow the same path. Each optionally reads an exchange rate, looks
 * up the maximum gross weight, rounds the percent of travel, fetches a weight fee rate through
 * getFeeRate, and multiplies these into an unrounded fee. Neither method returns a value, so
 * callers read the outcome from the response. The other members fix the fee and vehicle type
 * passed to the rate lookup, the rounding rules and the credit and fleet-transfer policies.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;


namespace com.welvidex.feecalc.juris.nb
{
    /// <summary>
    /// Abstract, so a dated subclass is what gets instantiated; debugKey, getFeeRate and
    /// roundPercentageTravel are called unqualified below and so come from the inherited
    /// VehicleFeeCalculator chain.
    /// </summary>
    public abstract class NewBrunswickFeeCalculator : VehicleFeeCalculator
    {
        /// <summary>
        /// Static, so one logger is shared by every instance; the 01022020 subclass declares its
        /// own so that its overrides log under that type instead.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(NewBrunswickFeeCalculator));

        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }

        /// <summary>
        /// Rounds to two decimal places with halves going away from zero, for example 2.345 becomes
        /// 2.35 and -2.345 becomes -2.35.
        /// </summary>
        public override double roundFee(double r)
        {
		    var roundTo = 2;
		    // The double is converted to decimal before rounding, so a value written as 2.345 is
		    // treated as an exact midpoint rather than by its nearest binary value.
		    var d = Math.Round((decimal)r, roundTo, MidpointRounding.AwayFromZero);
		    var returnValue = (double) d;
		    return returnValue;
	    }

	    /// <summary>
	    /// Whole-dollar rounding with halves away from zero: 12.5 gives 13 and -12.5 gives -13,
	    /// whereas the default MidpointRounding.ToEven would give 12.
	    /// </summary>
	    public double roundToNearestDollar(double r)
	    {
	        var roundTo = 0;
	        var d = Math.Round((decimal) r, roundTo, MidpointRounding.AwayFromZero);
	        var returnValue = (double) d;
            return returnValue;
	    }

        /// <summary>
        /// Not virtual and ignores the vehicle, so every New Brunswick rate lookup and key string
        /// uses FeeTypes.CF.
        /// </summary>
        public String getFeeType(VehicleBase vehicle)
        {
            return FeeTypes.CF;

        }

        /// <summary>
        /// Likewise fixed, so every lookup uses VehicleTypes.AA whatever the vehicle.
        /// </summary>
        public String getVehicleType(VehicleBase vehicle)
        {
            return VehicleTypes.AA;
        }

        /**
	     *
	     * @return true if credits are allowed to be stored for Foreign Fees .
		 * NB FeeCalc Config allow Storing of Credit for Foreign Fees and
		 * allow Credit Storage for Foreign Jurisdictions
         */
        public override bool isCreditAllowedOnDelete()
        {

            // Either condition is enough: when the base jurisdiction matches NEW_BRUNSWICK (case
            // ignored), the AllowForeignJurStoredCredit setting is not consulted at all.
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.NEW_BRUNSWICK) || Settings.AllowForeignJurStoredCredit )
            {
                return true;
            }

            return false;
        }

        /**
		 * NEW_BRUNSWICK does not allow Fleet to Fleet Transfer.
		 * @return
		 */
        public override bool isFleetToFleetTransferAllowed()
        {
            return false;
        }

        /**
		 * The Jurisdiction Setup setting 'Y - Credit Due authorized on Foreign
		 * Fee transfer from a fleet to a fleet (IRP)' is not relevant for NEW_BRUNSWICK.
		 * @return
         */
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
		{
			var debugSuffix = debugKey(vehicle, jurisdiction);
			logger.Debug("ENTRY" + debugSuffix);
			logger.Debug("Query = " + query + debugSuffix);
			logger.Debug("FleetBase = " + fleet + debugSuffix);
			logger.Debug("Jurisdiction = " + jurisdiction + debugSuffix);
			logger.Debug("WeightGroup = " + weightGroup + debugSuffix);
			logger.Debug("VehicleBase = " + vehicle + debugSuffix);

			// The rate defaults to 1.0, so when this setting is off the final multiplication
			// leaves the fee unchanged and no exchange rate is written to the response.
			var convertToCAD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
		    var exchangeRate = 1.0;
		    if (convertToCAD)
			{
			    exchangeRate = query.getExchangeRate();
				response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
				logger.Debug("exchangeRate = " + exchangeRate);
			}

			// The weight depends on the vehicle's weight group number and this jurisdiction's
			// code, so the same group can give different weights in different jurisdictions.
			var maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
		    response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
			logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugSuffix);

			var mileagePercentage = jurisdiction.getPercentTravelNew();
			// The percent is recorded before rounding, so the response shows the raw value while
			// the fee uses the rounded one.
			response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
			mileagePercentage = roundPercentageTravel(mileagePercentage);
			logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
		    var weightFeeRate = 0.0;
			// This key string concatenates the same arguments that are passed to getFeeRate just
			// below, so it shows which inputs the rate lookup used; if either argument list
			// changes, the other must be changed to match.
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
			                                                      + getFeeType(vehicle) + getVehicleType(vehicle)
			                                                      + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
			                                                      + vehicle.getFeeComputationDate()
			                                                      + maxGrossWeight + vehicle.getMonths() + true);
			weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
				getVehicleType(vehicle),
				0, CarrierTypes.ALL, CommadityClasses.A, 0,
				vehicle.getFeeComputationDate(), maxGrossWeight,
				vehicle.getMonths(), true);
			response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFeeRate + "");

			logger.Debug("weightFeeRate = " + weightFeeRate + debugSuffix);
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFeeRate + "*(" + mileagePercentage + "/" + 100 + ")*" + exchangeRate);
			// Worked example: a rate of 1000 with 25 percent travel and an exchange rate of 1.0
			// gives 1000 * 25 / 100 * 1.0 = 250.
			var newFees = weightFeeRate * mileagePercentage/100 * exchangeRate;
			// The fee is stored unrounded; no rounding method is applied here.
			response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");

			logger.Debug("newFees = " + newFees + debugSuffix);
			logger.Debug("VehicleFeeResponse = " + response + debugSuffix);
			logger.Debug("EXIT" + debugSuffix);
		}

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            var debugSuffix = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugSuffix);
            logger.Debug("Query = " + query + debugSuffix);
            logger.Debug("FleetBase = " + fleet + debugSuffix);
            logger.Debug("Jurisdiction = " + jurisdiction + debugSuffix);
            logger.Debug("WeightGroup = " + weightGroup + debugSuffix);
            logger.Debug("VehicleBase = " + vehicle + debugSuffix);
            var oldFees = 0.0;
            // With zero or negative months the whole lookup is skipped, so the credit stays 0.0
            // and no OLD_ keys except the final one are written.
            if (vehicle.getMonths() > 0)
            {
                var convertToCAD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                var exchangeRate = 1.0;
                if (convertToCAD)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
                    logger.Debug("exchangeRate = " + exchangeRate);
                }
                var maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
                logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugSuffix);
                // The credit uses the old percent of travel and the OLD_ response keys, while the
                // rate lookup arguments are the same as in getNewFees.
                var mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
                var weightFeeRate = 0.0;
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction()
                                                                      + getFeeType(vehicle) + getVehicleType(vehicle)
                                                                      + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                                                                      + vehicle.getFeeComputationDate()
                                                                      + maxGrossWeight + vehicle.getMonths() + true);
                weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle),
                    getVehicleType(vehicle),
                    0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), maxGrossWeight,
                    vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFeeRate + "");

                logger.Debug("weightFeeRate = " + weightFeeRate + debugSuffix);
                oldFees = weightFeeRate * mileagePercentage / 100 * exchangeRate;
            }
            // This key is written on every call, including the zero-month case, so callers always
            // find a credit value.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + debugSuffix);
            logger.Debug("VehicleFeeResponse = " + response + debugSuffix);
            logger.Debug("EXIT" + debugSuffix);
        }
    }

    /// <summary>
    /// Adds nothing, so it behaves exactly as the abstract class and serves as the concrete base
    /// for the 01022020 calculator.
    /// </summary>
    public class NewBrunswickFeeCalculator01012000 : NewBrunswickFeeCalculator
    {
    }

}
