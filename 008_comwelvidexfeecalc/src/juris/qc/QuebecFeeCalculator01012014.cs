/*
 * Computes Quebec new-registration and credit fees for one vehicle and rounds fee amounts in
 * size-based steps. getNewFees and getCreditFees each look up a rate through the inherited
 * getFeeRate. Each then scales that rate by the rounded percent of travel and, when the
 * configuration flag is on, by the query's exchange rate. Each writes the unrounded amount and
 * hand-calculation traces into the shared VehicleFeeResponse. The two methods differ in which
 * travel percent and response keys they use, and getCreditFees skips the lookup when the vehicle
 * has no positive months. roundFee snaps an amount to a tiered step through roundToNearestDollar.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.qc
{
    /*
     * 01-01-2014 Quebec Fee Calculator Class
     */
    public class QuebecFeeCalculator01012014 : QuebecFeeCalculator01012011
    {
        /// <summary>
        /// Class-specific logger, so the entry, input and result debug lines from these overrides
        /// carry this type's name.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(QuebecFeeCalculator01012014));


        /// <summary>
        /// Empty override: a call here writes nothing to the response and does not run the
        /// inherited base-fee step.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }

        /// <summary>
        /// Rounds a fee to a step that grows with its size: to 0.05 under 10, to 0.10 from 10 up to
        /// 25, to 0.25 from 25 up to 100, and to a whole dollar from 100 up. Dividing by the step,
        /// rounding to an integer and multiplying back snaps the fee to the nearest multiple; for
        /// 37.40, 37.40 / 0.25 = 149.6, which rounds to 150, giving 37.50.
        /// </summary>
        public override double roundFee(double r)
        {
            // The tiers are separate ifs, not else-ifs, so a value pushed across a boundary is
            // tested again: 9.98 becomes 10.00 here and then stays 10.00 in the next tier.
            // Negative amounts also fall into this first tier.
            if (r < 10.00) r = roundToNearestDollar(r / 0.05) * 0.05;
            if ((r >= 10.00) && (r < 25.00)) r = roundToNearestDollar(r / 0.10) * 0.10;
            if ((r >= 25.00) && (r < 100.00)) r = roundToNearestDollar(r / 0.25) * 0.25;
            if ((r >= 100.00)) {
			r=roundToNearestDollar(r/1.00) * 1.00;
		}
		return (double)r;
	}

	/// <summary>
	/// Rounds to zero decimal places with midpoints going away from zero, so 149.5 gives 150 and
	/// -2.5 gives -3, unlike the default to-even rounding of decimal.Round. The cast to decimal
	/// throws OverflowException for NaN, infinity or values beyond decimal's range.
	/// </summary>
	public double roundToNearestDollar(double r) {
		int decimals  = 0 ;
		decimal b = decimal.Round((decimal)r, decimals, MidpointRounding.AwayFromZero);
		return (double)b;
	}

	/// <summary>
	/// Computes the new-period fee as the getFeeRate rate times the rounded new percent of travel
	/// divided by 100, times the exchange rate when the flag is on. With a rate of 500, 25 percent
	/// travel and the flag off, the stored amount is 500 * 25 / 100 * 1 = 125. No rounding is
	/// applied here; the result goes to NEW_FEE_BEFORE_ROUND.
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
            bool calcCanFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // Stays 1 when the flag is off, so the final multiplication leaves the fee unchanged.
            double exchangeRate = 1;
            if (calcCanFeeInUSDollar)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
                logger.Debug("exchangeRate = " + exchangeRate);
            }
            double mileagePercentage = jurisdiction.getPercentTravelNew();

            // The raw percent is recorded before roundPercentageTravel, so the response shows the
            // unrounded input while the calculation uses the rounded value.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
            double newFees = 0;
            int unladenWeight = vehicle.getUnladenWeight();
            // Non-BS vehicles are rated by a weight that getWgt derives from unladen weight and
            // axle count; BS vehicles are rated by the unladen weight itself.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                int maximumRegisteredAxle = vehicle.getCombinedAxels();
                // Zero combined axles is treated as six, so getWgt still receives an axle count.
                if (maximumRegisteredAxle == 0)
                    maximumRegisteredAxle = 6;
                logger.Debug("maximumRegisteredAxle = " + maximumRegisteredAxle);
                // The key concatenates, without separators, the same arguments passed to
                // getFeeRate below. Changing the arguments of one call but not the other makes the
                // recorded key disagree with the rate actually used.
                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE_KEY,
                    jurisdiction.getJurisdiction() +
                    getFeeType(vehicle) +
                    getVehicleType(vehicle, unladenWeight) +
                    0 +
                    CarrierTypes.ALL +
                    CommadityClasses.A +
                    0 +
                    vehicle.getFeeComputationDate() +
                    getWgt(unladenWeight, maximumRegisteredAxle) +
                    vehicle.getMonths() +
                    true);

                newFees = getFeeRate(
                    jurisdiction.getJurisdiction(),
                    getFeeType(vehicle),
                    getVehicleType(vehicle, unladenWeight),
                    0,
                    CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    getWgt(unladenWeight, maximumRegisteredAxle),
                    vehicle.getMonths(),
                    true
                    );

                response.set(HandCalcKeys.NEW_VEHICLE_AGE_FEE, newFees.ToString() ?? "");
            }
            else
            {
                // The raw unladen weight is recorded on this path because it is the value passed
                // as the weight argument.
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                logger.Debug("unladenWeight = " + unladenWeight + debugKey);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction() +
                    getFeeType(vehicle) +
                    getVehicleType(vehicle, unladenWeight) +
                    0 +
                    CarrierTypes.ALL +
                    CommadityClasses.A +
                    0 +
                    vehicle.getFeeComputationDate() +
                    unladenWeight +
                    vehicle.getMonths() +
                    true);

                newFees = getFeeRate(
                    jurisdiction.getJurisdiction(),
                    getFeeType(vehicle),
                    getVehicleType(vehicle, unladenWeight),
                    0,
                    CarrierTypes.ALL,
                    CommadityClasses.A,
                    0,
                    vehicle.getFeeComputationDate(),
                    unladenWeight,
                    vehicle.getMonths(),
                    true
                    );

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newFees.ToString() ?? "");
            }
            if (calcCanFeeInUSDollar)
            {
                // Formula text for hand checking. It shows the rounded percent and the same rate
                // and exchange rate used in the calculation below.
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + newFees + " *" + mileagePercentage + "/" + 100 + ") *" + exchangeRate);
            }
            else
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + newFees + " *" + mileagePercentage + "/" + 100 + ")");
            }
            double newFeesVLData = 0;
            // Both branches apply the same formula, so vehicle type affects only which rate was
            // looked up.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                newFeesVLData = (newFees * mileagePercentage / 100.0) * exchangeRate;
            }
            else
            {
                newFeesVLData = (newFees * mileagePercentage / 100.0) * exchangeRate;
            }
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFeesVLData.ToString() ?? "");
            logger.Debug("newFees = " + newFeesVLData + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Computes the credit fee the same way as getNewFees, but with the old percent of travel
        /// and the OLD_ and CREDIT_ response keys. Here newFees holds the looked-up old-period
        /// rate, and the scaled amount ends up in oldFees.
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
            double oldFees = 0;
            // With zero or fewer months the lookup is skipped entirely: CREDIT_FEE_BEFORE_ROUND is
            // set from oldFees' initial 0, and no rate, percent or exchange-rate keys are written.
            if (vehicle.getMonths() > 0)
            {
                bool calcCanFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 1;
                if (calcCanFeeInUSDollar)
                {
                    exchangeRate = query.getExchangeRate();

                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString() ?? "");
                    logger.Debug("exchangeRate = " + exchangeRate);
                }
                double mileagePercentage = jurisdiction.getPercentTravelOld();

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString() ?? "");
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);
                double newFees = 0;
                int unladenWeight = vehicle.getUnladenWeight();
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    int maximumRegisteredAxle = vehicle.getCombinedAxels();
                    // Uses the same six-axle default as getNewFees, so the credit lookup uses the
                    // same weight rule as the new-fee lookup.
                    if (maximumRegisteredAxle == 0)
                        maximumRegisteredAxle = 6;
                    response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE_KEY,
                        jurisdiction.getJurisdiction() +
                        getFeeType(vehicle) +
                        getVehicleType(vehicle, unladenWeight) +
                        0 +
                        CarrierTypes.ALL +
                        CommadityClasses.A +
                        0 +
                        vehicle.getFeeComputationDate() +
                        getWgt(unladenWeight, maximumRegisteredAxle) +
                        vehicle.getMonths() +
                        true);

                    newFees = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        getFeeType(vehicle),
                        getVehicleType(vehicle, unladenWeight),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        getWgt(unladenWeight, maximumRegisteredAxle),
                        vehicle.getMonths(),
                        true
                        );

                    response.set(HandCalcKeys.OLD_VEHICLE_AGE_FEE, newFees.ToString() ?? "");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("unladenWeight = " + unladenWeight + debugKey);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() +
                        getFeeType(vehicle) +
                        getVehicleType(vehicle, unladenWeight) +
                        0 +
                        CarrierTypes.ALL +
                        CommadityClasses.A +
                        0 +
                        vehicle.getFeeComputationDate() +
                        unladenWeight +
                        vehicle.getMonths() +
                        true);

                    newFees = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        getFeeType(vehicle),
                        getVehicleType(vehicle, unladenWeight),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        unladenWeight,
                        vehicle.getMonths(),
                        true
                        );

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, newFees.ToString() ?? "");
                }
                if (calcCanFeeInUSDollar)
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + newFees + " *" + mileagePercentage + "/" + 100 + ") *" + exchangeRate);
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + newFees + " *" + mileagePercentage + "/" + 100 + ")");
                }
                oldFees = 0;
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    oldFees = (newFees * mileagePercentage / 100.0) * exchangeRate;
                }
                else
                {
                    oldFees = (newFees * mileagePercentage / 100.0) * exchangeRate;
                }
            }
            // Runs whether or not months were positive, so this key is always present in the
            // response.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
            logger.Debug("oldFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
}
