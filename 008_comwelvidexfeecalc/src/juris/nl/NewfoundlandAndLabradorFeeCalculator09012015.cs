/*
 * Computes Newfoundland and Labrador new and credit fees as one tiered rate, times an optional
 * exchange rate, times the rounded travel percentage over Constants.UNIT_100, and traces each
 * input and intermediate value in the response. Both methods first derive a maximum gross weight:
 * for vehicle type BS it is seats times 150 plus unladen weight, and otherwise it comes from the
 * weight group. They then read the calc-canadian-fee-in-us-dollar setting and make one getFeeRate
 * lookup keyed on that weight. getNewFees passes false as the lookup's last argument and uses the
 * new travel percentage. getCreditFees passes true, uses the old percentage, and yields 0 when the
 * vehicle has no months.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.nl
{
    // ENH2008055 Begin
    public class NewfoundlandAndLabradorFeeCalculator09012015 : NewfoundlandAndLabradorFeeCalculator07012012
    {
        /// <summary>
        /// Separate static logger, so the overrides log under this subclass's name rather than the
        /// parent's.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof (NewfoundlandAndLabradorFeeCalculator09012015));

        // CER2016002 Begin
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Appended to every log line to tie entries to this vehicle and jurisdiction.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);

            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // For non-BS vehicles, seats and unladen weight stay 0 and are not written to the
            // response.
            int numberOfSeats = 0;
            int unladenWeight = 0;
            int maximumGrossWeight = 0;
           
            // Equals is called on the vehicle's value, so a null vehicle type throws
            // NullReferenceException instead of falling through to the weight-group branch.
            if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
            {
                numberOfSeats = vehicle.getSeats();
                response.set(HandCalcKeys.NEW_VEHICLE_SEATS, numberOfSeats);

                unladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight);

                // Integer arithmetic: 40 seats with 12000 unladen gives 40*150+12000 = 18000, and
                // the trace records "((40*150)+12000)".
                maximumGrossWeight = numberOfSeats*150 + unladenWeight;
                response.set(HandCalcKeys.NEW_VEHICLE_MGW_FORMULA, "((" + numberOfSeats + "*150)+" + unladenWeight + ")");
            }
            else
            {
                // Non-BS vehicles take their weight straight from the weight group for this
                // jurisdiction.
                maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            }

            // Recorded on both branches, so the trace always shows the weight used for the lookup.
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

            //ENH2010138 - FEE_CALCULATOR - CANADA - IN USD - START
            bool isCalculationInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // The setting is read on every call. When it is false, the rate stays 1.0, so the
            // product below is unchanged and no exchange rate is written.
            double exchangeRate = 1.0;
            if (isCalculationInUSD)
            {
                // The exchange rate comes from the query, not the jurisdiction, and is applied
                // only when the setting is on.
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
                logger.Debug("exchangeRate = " + exchangeRate);
            }
            //ENH2010138 - FEE_CALCULATOR - CANADA - IN USD - END

            //VQC NL 5.1.17 START
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                                 jurisdiction.getJurisdiction()
                                 + getFeeType(vehicle)
                                 + getVehicleType(vehicle)
                                 + 0
                                 + CarrierTypes.ALL
                                 + CommadityClasses.A
                                 + 0
                                 + vehicle.getFeeComputationDate()
                                 + maximumGrossWeight
                                 + vehicle.getMonths()
                                 + false);
            // A single lookup covers every vehicle type, keyed on maximum gross weight with false
            // as the last argument. The key stored just above concatenates the same arguments, and
            // the bool renders as "False".
            double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                 getFeeType(vehicle),
                                 getVehicleType(vehicle),
                                 0,
                                 CarrierTypes.ALL,
                                 CommadityClasses.A,
                                 0,
                                 vehicle.getFeeComputationDate(),
                                 maximumGrossWeight,
                                 vehicle.getMonths(),
                                 false);
            //VQC NL 5.1.17 END
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFeeRate + "");
            logger.Debug("feeRate = " + weightFeeRate + debugKey);

            // The raw new-travel percentage is recorded first; the formula then uses the value
            // after roundPercentageTravel.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

            //CER2016002 Changed to active calculations & aligned with tiered fee table
            //ENH2008055 Begin
            double newFees = 0.0;
            if (isCalculationInUSD)
            {
                // The formula text shows the exchange rate only when the setting is on, while the
                // computation below always multiplies by it (1.0 when off).
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFeeRate + "*" + exchangeRate + "*(" + mileagePercentage + "/" + Constants.UNIT_100 + ")");
            }
            else
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, weightFeeRate + "*(" + mileagePercentage + "/" + Constants.UNIT_100 + ")");
            }
            // For example, rate 200, exchange 0.75 and percentage 40 give 200*0.75*40 /
            // Constants.UNIT_100. The result is stored unrounded.
            newFees = weightFeeRate * exchangeRate * mileagePercentage / Constants.UNIT_100;

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees + debugKey);
            //ENH2008055 End

            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
        // CER2016002 End

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);

            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // Stays 0 when months is zero or negative, in which case only CREDIT_FEE_BEFORE_ROUND
            // and the log are written.
            double oldFees = 0;
            if (vehicle.getMonths() > 0) //CER2016002 Always use true if >0 months
            {
                int numberOfSeats = 0;
                int unladenWeight = 0;
                int maximumGrossWeight = 0;
                // Same weight derivation and null behaviour as getNewFees, with the trace going to
                // the OLD_ keys.
                if (vehicle.getVehicleType().Equals(VehicleTypes.BS))
                {
                    numberOfSeats = vehicle.getSeats();
                    response.set(HandCalcKeys.OLD_VEHICLE_SEATS, numberOfSeats);

                    unladenWeight = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight);

                    // Same seats*150 plus unladen formula, so the same vehicle yields the same
                    // weight as the new-fee path.
                    maximumGrossWeight = numberOfSeats*150 + unladenWeight;
                    response.set(HandCalcKeys.OLD_VEHICLE_MGW_FORMULA, "((" + numberOfSeats + "*150)+" + unladenWeight + ")");
                }
                else
                {
                    maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                }

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

                //ENH2010138 - FEE_CALCULATOR - CANADA - IN USD - START
                bool isCalculationInUSD = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                // Read again here instead of being shared with getNewFees, so each method follows
                // the setting at the time it is called.
                double exchangeRate = 1.0;
                if (isCalculationInUSD)
                {
                    exchangeRate = query.getExchangeRate();
                    response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
                    logger.Debug("exchangeRate = " + exchangeRate);
                }
                //ENH2010138 - FEE_CALCULATOR - CANADA - IN USD - END

                //VQC NL 5.1.17 START
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                                   jurisdiction.getJurisdiction()
                                   + getFeeType(vehicle)
                                   + getVehicleType(vehicle)
                                   + 0
                                   + CarrierTypes.ALL
                                   + CommadityClasses.A
                                   + 0
                                   + vehicle.getFeeComputationDate()
                                   + maximumGrossWeight
                                   + vehicle.getMonths()
                                   + true);
                // Differs from the new-fee lookup only in the final argument, true here and false
                // there; the key above renders it as "True".
                double weightFeeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                   getFeeType(vehicle),
                                   getVehicleType(vehicle),
                                   0,
                                   CarrierTypes.ALL,
                                   CommadityClasses.A,
                                   0,
                                   vehicle.getFeeComputationDate(),
                                   maximumGrossWeight,
                                   vehicle.getMonths(),
                                   true);
                //VQC NL 5.1.17 END
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFeeRate + "");
                logger.Debug("feeRate = " + weightFeeRate + debugKey);

                // Uses the old travel percentage, whereas getNewFees uses the new one; the raw
                // value is recorded and then rounded.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage + "");
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

                //CER2016002 Changed to active calculations & aligned with tiered fee table
                if (isCalculationInUSD)
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, weightFeeRate + "*" + exchangeRate + "*(" + mileagePercentage + "/" + Constants.UNIT_100 + ")");
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, weightFeeRate + "*(" + mileagePercentage + "/" + Constants.UNIT_100 + ")");
                }
                // Same product as newFees, built from the old percentage and the credit-side rate,
                // and left unrounded.
                oldFees = weightFeeRate * exchangeRate * mileagePercentage / Constants.UNIT_100;
            }
            // Written on both paths, so the response holds "0" for a vehicle with no months.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
    // ENH2008055 END
}
