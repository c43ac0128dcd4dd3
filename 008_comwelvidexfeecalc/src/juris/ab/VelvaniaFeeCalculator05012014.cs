using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ab
{
    /// <summary>
    /// Overrides the new and credit fee steps and the two-place rounding of the base calculator.
    /// Fees are rounded to whole dollars before any currency conversion.
    /// </summary>
    public class VelvaniaFeeCalculator05012014 : VelvaniaFeeCalculator01012000
    {
        public VelvaniaFeeCalculator05012014()
        {
        }

        private static readonly ILog logger =
            LogFactory.GetLogger(typeof(VelvaniaFeeCalculator05012014));


        /// <summary>
        /// Rounds to whole dollars with halves going away from zero, so 12.5 becomes 13 and -12.5
        /// becomes -13. The decimal cast avoids the banker's rounding that Math.Round uses by
        /// default.
        /// </summary>
        public double roundToNearestDollar(double r)
        {
            var n = 0;
            // The cast to decimal throws OverflowException for NaN, infinity or values outside the
            // decimal range.
            var rplus = decimal.Round((decimal) r, n, MidpointRounding.AwayFromZero);
            return (double) rplus;
        }


        /// <summary>
        /// Round a fee to two decimal places using 2.4.4.1 Rounding
        /// </summary>
        /// <param name="r"> fee to round</param>
        /// <returns> fee as double rounded to two decimal places </returns>
        public override double roundFee(double r)
        {
            // Two places with halves going away from zero, so 10.125 becomes 10.13. The value goes
            // through decimal, and halves are judged on the decimal form of the double.
            var n = 2;
            var rplus = decimal.Round((decimal) r, n, MidpointRounding.AwayFromZero);
            return (double) rplus;
        }

        /// <summary>
        /// <para>New Fee Processing 5.4.2</para>
        /// <pre>
        /// Nf = (VG * %MiSP) * &lt;Exc Rate>
        /// </pre>
        /// where Nf is the new fees where VG is the fee rate obtained from the AB base calculator, %MiSP is the mileage percentage from the jurisdiction,
        /// and if the origin country is not the same as the base rate country Exc Rate is the exchange rate.
        /// 
        /// Note that the provincial tables are rates per 1.00.  For a 40 foot "reefer" at an 8-year-old rate of 2600 that comes to 26,000.  
        /// There is no divide by 1000 turning it into $26.00.  The point is that the database handles these things differently.
        /// the normal procedure will divide values * 1000 to get the correct formatted value, instead the Velvania Front End, ignores that divide. 
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The suffix tags every debug line with the vehicle and jurisdiction, so entries from
            // calculations running together can be told apart.
            var s1 = debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + s1);
            logger.Debug("Query = " + query + s1);
            logger.Debug("FleetBase = " + fleet + s1);
            logger.Debug("Jurisdiction = " + jurisdiction + s1);
            logger.Debug("WeightGroup = " + weightGroup + s1);
            logger.Debug("VehicleBase = " + vehicle + s1);

            //skipped step: Jp=<Val> and ony commodity type requires NO rate.  BW? 

            //skipped step: <Exp Ck> does not apply to prov tables
            
            var maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, $"{maximumGrossWeight}");
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + s1);

            var isCalcCanadaUSAExchangeRate =
                ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            // Defaults to 1.0, so when conversion is turned off the multiply in the fee formula
            // leaves the amount unchanged.
            var exchangeRate = 1.0;
            if (isCalcCanadaUSAExchangeRate)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, $"{exchangeRate}");
                logger.Debug("exchangeRate = " + exchangeRate);
            }


            var mileagePercent = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, $"{mileagePercent}");

            // The unrounded percentage is recorded before rounding, and the rounded one is used in
            // the formula. The response therefore shows both values.
            mileagePercent = roundPercentageTravel(mileagePercent);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercent);

            double feeRate = 0;
            //3.4 New Fee Processing
            if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
            {
                // ** Vw  ** This is different from the weight fee for all ages except BS
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 +
                    CarrierTypes.ALL + CommadityClasses.A + 0 +
                    vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                    vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, $"{feeRate}");
                logger.Debug("feeRate = " + feeRate + s1);
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY,
                    jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 +
                    CarrierTypes.ALL + CommadityClasses.A + 0 +
                    vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths(),
                    true);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, $"{feeRate}");
                logger.Debug("feeRate = " + feeRate + s1);
            }

            // The recorded formula leaves out the rounding step that the computed fee applies, so
            // its raw result can differ from NEW_FEE_BEFORE_ROUND by cents.
            if (isCalcCanadaUSAExchangeRate)
                response.set(HandCalcKeys.NEW_FEE_COMPUTE,
                    feeRate + "*(" + mileagePercent + "/" + 100 + ")" + "*" + exchangeRate);
            else
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercent + "/" + 100 + ")");
            // Rounding to whole dollars happens before the exchange rate is applied, so a
            // converted fee can carry cents. Rate 2600 at 37.5% gives 975, times 0.75 gives
            // 731.25. Moving the multiply inside the rounding changes results.
            var newFees = roundToNearestDollar(feeRate * mileagePercent / 100) * exchangeRate;
            // Despite the key name, this value has already been rounded to the dollar before
            // conversion.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, $"{newFees}");
            logger.Debug("newFees = " + newFees + s1);
            logger.Debug("VehicleFeeResponse = " + response + s1);
            logger.Debug("EXIT" + s1);
        }


        /// <summary>
        /// <pre>
        /// Nf = (VG * %MiSP) * &lt;Exc Rate>
        /// </pre>
        /// where
        /// <ule>
        /// <li>Nf is the new fees</li>
        /// <li>VG is the fee rate obtained from the AB base calculator</li>
        /// <li>%MiSP is the mileage percentage from the jurisdiction.</li>
        /// <li>if the origin country is not the same as the base rate country Exc Rate is the exchange rate.</li>
        /// </ule>
        /// 
        /// This is the seven year format, like AB2015 and MB this just passes the boolean flag hard coded at true
        /// 
        /// Note that the provincial tables are rates per 1.00.  For a 40 foot "reefer" at an 8-year-old rate of 2600 that comes to 26,000.  
        /// There is no divide by 1000 turning it into $26.00.  The point is that the database handles these things differently.
        /// the normal procedure will divide values * 1000 to get the correct formatted value, instead the Velvania Front End, ignores that divide. 
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            var s1 = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + s1);
            logger.Debug("Query = " + query + s1);
            logger.Debug("FleetBase = " + fleet + s1);
            logger.Debug("Jurisdiction = " + jurisdiction + s1);
            logger.Debug("WeightGroup = " + weightGroup + s1);
            logger.Debug("VehicleBase = " + vehicle + s1);

            // Weight is resolved even when months is 0 and the credit is skipped, so
            // OLD_VEHICLE_MAX_GROSS_WEIGHT is always recorded.
            var maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, $"{maximumGrossWeight}");
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + s1);

            var isCalcCanadaUSAExchangeRate =
                ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            var exchangeRate = 1.0;
            if (isCalcCanadaUSAExchangeRate)
            {
                // The exchange rate is read from the query on every call. It is not shared with
                // getNewFees, so both calls depend on the query returning the same rate.
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.OLD_EXCHANGE_RATE, $"{exchangeRate}");
                logger.Debug("exchangeRate = " + exchangeRate);
            }


            double oldFees = 0;
            // With zero or negative months no rate lookup or mileage rounding is done. The credit
            // stays 0 and is still recorded under CREDIT_FEE_BEFORE_ROUND.
            if (vehicle.getMonths() > 0)
            {
                var mileagePercent = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, $"{mileagePercent}");

                mileagePercent = roundPercentageTravel(mileagePercent);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercent);

                double feeRate = 0;
                if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
                {
                    // ** Vw  ** This is different from the weight fee for all ages except BS
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 +
                        CarrierTypes.ALL + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                        vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, $"{feeRate}");
                    logger.Debug("feeRate = " + feeRate + s1);
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY,
                        jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 +
                        CarrierTypes.ALL + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle),
                        0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0,
                        vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, $"{feeRate}");
                    logger.Debug("feeRate = " + feeRate + s1);
                }

                if (isCalcCanadaUSAExchangeRate)
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,
                        feeRate + "*(" + mileagePercent + "/" + 100 + ")" + "*" + exchangeRate);
                else
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate + "*(" + mileagePercent + "/" + 100 + ")");
                // This holds the fee rate before the mileage share is applied. It is set only when
                // months is positive.
                response.set(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC, $"{feeRate}");
                // Credit fees are rounded to the whole dollar first and converted after, the same
                // order as new fees, so the two figures stay comparable.
                oldFees = roundToNearestDollar(feeRate * mileagePercent / 100) * exchangeRate;
            }

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, $"{oldFees}");
            logger.Debug("oldFees = " + oldFees + s1);
            logger.Debug("VehicleFeeResponse = " + response + s1);
            logger.Debug("EXIT" + s1);
        }
    }
}
