/*
 * Computes the Zentefen new fee and credit fee for one vehicle in one jurisdiction by overriding
 * the two calculation hooks of ZentefenFeeCalculator05012014, which also supplies the helpers used
 * here: getFeeRate, roundPercentageTravel, roundFee, getYearsSincePurchage and debugKey. Both
 * methods follow the same path. They take the jurisdiction's travel percentage, look up a
 * weight-based or seat-based rate, and look up an ad valorem rate keyed by vehicle age, which they
 * apply to the purchase price. They then prorate the sum by the travel percentage. Each
 * intermediate value, lookup key and formula is written as a string into the caller's
 * VehicleFeeResponse, so the response doubles as a hand-calculation trace. The new-fee path ages
 * the vehicle against the fleet's effective date, while the credit path ages it against the
 * vehicle's fee computation date and yields zero when the vehicle has no months.
 */
using com.welvidex.feecalc.busobj;
using System;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.juris.ky
{
    /// <summary>
    /// This contains the implementations for new fee and credit fee calculations for Zentefen for 
    ///  Jurisdiction elections after 10/01/2015
    /// </summary>
    public class ZentefenFeeCalculator10012015 : ZentefenFeeCalculator05012014
    {
        /// <summary>
        /// Shared by both methods; most log lines append the debug key so entries for different
        /// vehicle and jurisdiction pairs can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ZentefenFeeCalculator10012015));

        /// <summary>
        /// This implementation is for jurisdictions when getting new fees after election changes
        /// </summary>
        /// <param name="query"> the query includes parameters not changing </param>       
        /// <param name="fleet"> the fleet data </param>      
        /// <param name="jurisdiction"> the jurisdiction data </param>      
        /// <param name="weightGroup"> the weightGroup data </param>      
        /// <param name="vehicle"> the vehicle data </param>      
        /// <param name="response"> the fee amounts to be returned </param>        
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
                VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Built once and appended to the log lines below; logging has no effect on the amounts
            // written to the response.
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);

            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
                     
            // The unrounded percentage is recorded first so the trace shows the input. Only the
            // value returned by roundPercentageTravel is used in the formulas below.
            double percentTravel = jurisdiction.getPercentTravelNew();

            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
            percentTravel = roundPercentageTravel(percentTravel);

            logger.Debug("After rounding Mileage Percentage = " + percentTravel);

            // Age is measured up to the fleet's effective date, whereas getCreditFees measures it
            // to the vehicle's fee computation date. The same call is repeated for the log line.
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE,
                getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + "");
            logger.Debug("yrs in service - "
                + getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()));

            // Holds either the weight rate or the seat rate, whichever branch runs, and is added
            // unrounded to the ad valorem fee at the end.
            double weightFee = 0.0;

            // Any vehicle whose type is not BS is priced by the maximum gross weight of its weight
            // group in this jurisdiction, and BS vehicles are priced by seat count. Both branches
            // call the same lookup with the same fixed arguments and differ only in the
            // weightOrSeats value and in which response keys they fill.
            if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                // if not a bus, it is weight type
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");

                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

                // Do this to for logging, it is overridden later when the query is actually executed
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction()
                        + getFeeType(vehicle)
                        + getVehicleType(vehicle)
                        + "0" /* axleRange */
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + "0" /* stateHwyRange */
                        + vehicle.getFeeComputationDate()
                        + maximumGrossWeight
                        + vehicle.getMonths()
                        + true /* newFeeCalc */
                        );

                // Axle range and state highway range are fixed at 0, carrier type at ALL and
                // commodity class at A. Only jurisdiction, fee type, vehicle type, computation
                // date, weight and months vary the rate. The final true matches the newFeeCalc
                // flag recorded in the key above.
                weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(vehicle),
                        getVehicleType(vehicle),
                        0, // axleRange
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0, // stateHwyMileRange
                        vehicle.getFeeComputationDate(),
                        maximumGrossWeight,      // weightorSeats
                        vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee + "");
                logger.Debug("feeRate = " + weightFee + debugKey);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA,
                    weightFee + "*(" + percentTravel + "/" + 100 + ")");

                // The rounded prorated amount is only reported; the total below prorates the
                // unrounded rate together with the ad valorem fee. For example, a rate of 500 at
                // 40 percent records 200 here.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND,
                    roundFee(weightFee * percentTravel / 100) + "");
            }
            else
            {
                // if bus, get the number of seats.
                int numberOfSeats = vehicle.getSeats();

                logger.Debug("numberOfSeats = " + numberOfSeats);

                // Do this to for logging, it is overridden later when the query is actually executed
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_KEY,
                        jurisdiction.getJurisdiction()
                        + getFeeType(vehicle)
                        + getVehicleType(vehicle)
                        + "0" /* axleRange */
                        + CarrierTypes.ALL
                        + CommadityClasses.A
                        + "0" /* stateHwyRange */
                        + vehicle.getFeeComputationDate()
                        + numberOfSeats
                        + vehicle.getMonths()
                        + true /* newFeeCalc */
                );

                // Same lookup as the weight branch, with the seat count passed where the weight
                // would go.
                weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                        getFeeType(vehicle),
                        getVehicleType(vehicle),
                        0, // axleRange
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0, // stateHwyMileRange
                        vehicle.getFeeComputationDate(),
                        numberOfSeats,      // weightorSeats
                        vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE, weightFee + "");
                logger.Debug("feeRate = " + weightFee + debugKey);

                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_FORMULA, weightFee + "*(" + percentTravel + "/" + 100 + ")");

                // As in the weight branch, this rounded share is for display and does not feed
                // newFees.
                response.set(HandCalcKeys.NEW_VEHICLE_SEAT_FEE_AFTER_ROUND, roundFee(weightFee * percentTravel / 100) + "");
            }

            // advaloremFee1 becomes the per-unit rate taken from the table, and advaloremFee the
            // amount that rate yields on the purchase amount.
            double advaloremFee1 = 0.0;
            double advaloremFee = 0.0;

            // Built from the same values as the lookup below, including the vehicle's age and the
            // fixed 12 months, so the recorded key can be matched against the rate table by hand.
            response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_KEY,
                   jurisdiction.getJurisdiction()
                  + FeeTypes.TR
                  + VehicleTypes.AA
                  + "0" /* axleRange */
                  + CarrierTypes.ALL
                  + CommadityClasses.A
                  + "0" /* stateHwyRange */
                  + vehicle.getFeeComputationDate()
                  + getYearsSincePurchage(vehicle.getPurchaseDate(),
                          fleet.getEffectiveDate()) // need to get the latest fleet data to calculate new fee
                     // based on new election change date
                  + 12
                  + true /* newFeeCalc */
                  );

            // Fee type TR and vehicle type AA are fixed, the vehicle's age in years goes where the
            // other lookups pass weight or seats, and months is 12 instead of the vehicle's
            // months. The rate therefore depends on age and date but not on size or registration
            // period.
            advaloremFee1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
                       0, vehicle.getFeeComputationDate(),
                       getYearsSincePurchage(vehicle.getPurchaseDate(),
                           fleet.getEffectiveDate()), // need to get the latest fleet data to calculate new fee
                       12, true);// based on new election change date


            // The table value is scaled down by 1000 before being used as a multiplier. A table
            // value of 15 becomes 0.015, which on a 40000 purchase amount gives 600.
            advaloremFee1 = advaloremFee1 / 1000;

            // this gets stored in ADVAL_FEE_RT
            response.set(HandCalcKeys.NEW_ADVALOREM_FEE, advaloremFee1 + "");
            logger.Debug("feeRate1 = " + advaloremFee1 + debugKey);

            // added this condition to string value instead
            bool calcCanadianFeeToUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,
                    "calc-canadian-fee-in-us-dollar");

            // Stays 0 unless the conversion branch runs, and is read only there.
            double exchangeRate = 0;
            // The vehicle's purchase price is the default and is used unchanged when the
            // configuration flag is true.
            double purchaseAmt = vehicle.getPurchasePrice();

            // When the flag is false, the CAD purchase price times the query's exchange rate
            // replaces the default. For example, 50000 at a rate of 0.75 gives 37500, and a rate
            // of 0 makes the ad valorem fee 0.
            if (!calcCanadianFeeToUSDollar)
            {
                // get the exchange rate
                exchangeRate = query.getExchangeRate();
                logger.Debug("exchangeRate = " + exchangeRate);

                purchaseAmt = vehicle.getPurchasePriceCad();
                purchaseAmt = purchaseAmt * exchangeRate;

            }

            // Records the multiplication exactly as performed on the next step, before any
            // rounding.
            response.set(HandCalcKeys.NEW_ADVALOREM_FEE_COMPUTE,
                "(" + advaloremFee1 + "*" + purchaseAmt + ")"
                );

            // Not yet prorated; the travel percentage is applied only in the total.
            advaloremFee = advaloremFee1 * purchaseAmt;

            response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE, advaloremFee + "");
            logger.Debug("feeRate2 = " + advaloremFee + debugKey);
                       
            // Unlike the weight or seat rate, the ad valorem amount is rounded before it enters
            // the total, so the total combines a rounded term with an unrounded one.
            advaloremFee = roundFee(advaloremFee);
            response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_FORMULA, advaloremFee + "*(" + percentTravel + "/" + 100 + ")");

            // This prorated, rounded figure is reported only and is not reused below.
            response.set(HandCalcKeys.NEW_VEHICLE_ADVALOREM_FEE_AFTER_ROUND, roundFee(advaloremFee * percentTravel / 100) + "");
                      
            logger.Debug("feeRate2 = " + advaloremFee + debugKey);

            // The formula string uses the same values as newFees, with the ad valorem part already
            // rounded.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE,
                "(" + weightFee + "+" + advaloremFee + ")*(" + percentTravel + "/" + 100 + ")"
                );

            // The two parts are summed and prorated by the rounded travel percentage. With
            // weightFee 500, advaloremFee 600 and 40 percent this gives (500+600)*40/100 = 440.
            // The method returns nothing, so callers read this result from the response.
            double newFees = (weightFee + advaloremFee) * percentTravel / 100;

            // No rounding of the total happens in this method; the value is stored as computed.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");

            logger.Debug("newFees = " + newFees + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);

            logger.Debug("EXIT" + debugKey);

        }

        /// <summary>
        /// This implementation is for jurisdiction when getting credit fees after election changes
        /// </summary>
        /// <param name="query"> the query includes parameters not changing </param>      
        /// <param name="fleet"> the fleet data </param>      
        /// <param name="jurisdiction"> the jurisdiction data </param>      
        /// <param name="weightGroup"> the weightGroup data </param>      
        /// <param name="vehicle"> the vehicle data </param>      
        /// <param name="response"> the fee amounts to be returned </param>        
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
                VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Same logging prelude as getNewFees, keyed the same way.
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);

            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // Stays 0 when the vehicle has no months, so the credit key below is still written,
            // with 0, in that case.
            double oldFees = 0.0;

            // Months of 0 or less skip the whole computation. None of the OLD_ keys or
            // CREDIT_FEE_COMPUTE are written then, and the credit is 0.
            if (vehicle.getMonths() > 0)
            {
                // Uses the old travel percentage, recorded raw and then rounded, as getNewFees
                // does with the new one.
                double percentTravel = jurisdiction.getPercentTravelOld();

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel + "");
                percentTravel = roundPercentageTravel(percentTravel);

                logger.Debug("After rounding Mileage Percentage = " + percentTravel);

                // Age is measured up to the vehicle's fee computation date rather than the fleet's
                // effective date, so the same vehicle can fall into a different age bracket here
                // than in getNewFees.
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE,
                    getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + "");
                logger.Debug("yrs in service - "
                    + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()));

                double weightFee = 0.0;
                // Same weight-or-seat split and same fixed lookup arguments as getNewFees, but
                // writing the OLD_ response keys.
                if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    // if not a bus, it is weight type
                    int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");

                    logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

                    // Do this to for logging, it is overridden later when the query is actually executed
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                            jurisdiction.getJurisdiction()
                            + getFeeType(vehicle)
                            + getVehicleType(vehicle)
                            + "0" /* axleRange */
                            + CarrierTypes.ALL
                            + CommadityClasses.A
                            + "0" /* stateHwyRange */
                            + vehicle.getFeeComputationDate()
                            + maximumGrossWeight
                            + vehicle.getMonths()
                            + true /* newFeeCalc */
                            );

                    // The last argument is true here as well, the same as in the new-fee lookup.
                    weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                            getFeeType(vehicle),
                            getVehicleType(vehicle),
                            0, // axleRange
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            maximumGrossWeight,      // weightorSeats
                            vehicle.getMonths(), true);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee + "");
                    logger.Debug("feeRate = " + weightFee + debugKey);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA,
                        weightFee + "*(" + percentTravel + "/" + 100 + ")");

                    // The rounded prorated share is reported only; the credit total uses the
                    // unrounded rate.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND,
                        roundFee(weightFee * percentTravel / 100) + "");
                }
                else
                {
                    // if bus, get the number of seats.
                    int numberOfSeats = vehicle.getSeats();

                    logger.Debug("numberOfSeats = " + numberOfSeats);

                    // Do this to for logging, it is overridden later when the query is actually executed
                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_KEY,
                            jurisdiction.getJurisdiction()
                            + getFeeType(vehicle)
                            + getVehicleType(vehicle)
                            + "0" /* axleRange */
                            + CarrierTypes.ALL
                            + CommadityClasses.A
                            + "0" /* stateHwyRange */
                            + vehicle.getFeeComputationDate()
                            + numberOfSeats
                            + vehicle.getMonths()
                            + true /* newFeeCalc */
                    );

                    // Seat-count lookup with the same fixed arguments as the weight branch above.
                    weightFee = getFeeRate(jurisdiction.getJurisdiction(),
                            getFeeType(vehicle),
                            getVehicleType(vehicle),
                            0, // axleRange
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            numberOfSeats,      // weightorSeats
                            vehicle.getMonths(), true);

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE, weightFee + "");
                    logger.Debug("feeRate = " + weightFee + debugKey);

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_FORMULA,
                        weightFee + "*(" + percentTravel + "/" + 100 + ")");

                    response.set(HandCalcKeys.OLD_VEHICLE_SEAT_FEE_AFTER_ROUND,
                        roundFee(weightFee * percentTravel / 100) + "");

                }

                // advaloremFee1 again holds the scaled table rate and advaloremFee the amount on
                // the purchase price.
                double advaloremFee1 = 0.0;
                double advaloremFee = 0.0;

                // added this condition to string value instead
                bool calcCanadianFeeToUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG,
                        "calc-canadian-fee-in-us-dollar");

                double exchangeRate = 0;
                double purchaseAmt = vehicle.getPurchasePrice();

                // Currency handling is the same as in getNewFees but runs before the ad valorem
                // lookup. The order does not affect the result because the two steps share no
                // values.
                if (!calcCanadianFeeToUSDollar)
                {
                    // get the exchange rate
                    exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);

                    purchaseAmt = vehicle.getPurchasePriceCad();
                    purchaseAmt = purchaseAmt * exchangeRate;

                }

                // Key string built from the same age and fixed 12 months passed to the lookup
                // below.
                response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_KEY,
                       jurisdiction.getJurisdiction()
                      + FeeTypes.TR
                      + VehicleTypes.AA
                      + "0" /* axleRange */
                      + CarrierTypes.ALL
                      + CommadityClasses.A
                      + "0" /* stateHwyRange */
                      + vehicle.getFeeComputationDate()
                      + getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate())
                      + 12
                      + true /* newFeeCalc */
                      );

                // The age here is measured to the fee computation date, matching the key above, so
                // it can differ from the age used for the new fee.
                advaloremFee1 = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
                           0, vehicle.getFeeComputationDate(), getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()), 12, true);

                // Same scaling by 1000 as the new-fee path; a table value of 15 becomes 0.015.
                advaloremFee1 = advaloremFee1 / 1000;

                response.set(HandCalcKeys.OLD_ADVALOREM_FEE, advaloremFee1 + "");
                logger.Debug("feeRate1 = " + advaloremFee1 + debugKey);

                response.set(HandCalcKeys.OLD_ADVALOREM_FEE_COMPUTE,
                "(" + advaloremFee1 + "*" + purchaseAmt + ")"
            );

                // Not yet prorated; the old travel percentage is applied in the credit total.
                advaloremFee = advaloremFee1 * purchaseAmt;

                response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE, advaloremFee + "");
                logger.Debug("feeRate2 = " + advaloremFee + debugKey);

                // Rounded before it enters the total, as in getNewFees.
                advaloremFee = roundFee(advaloremFee);
                response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_FORMULA, advaloremFee + "*(" + percentTravel + "/" + 100 + ")");

                    response.set(HandCalcKeys.OLD_VEHICLE_ADVALOREM_FEE_AFTER_ROUND, roundFee(advaloremFee * percentTravel / 100) + "");

                logger.Debug("feeRate2 = " + advaloremFee + debugKey);

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE,
                    "(" + weightFee + "+" + advaloremFee + ")*(" + percentTravel + "/" + 100 + ")"
            );

                // Same formula as newFees, using the old percentage and old age. With 500, 600 and
                // 40 percent it gives 440.
                oldFees = (weightFee + advaloremFee) * percentTravel / 100;
            }

            // Written on both paths, so the response always carries a credit amount, 0 when months
            // is not positive.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");

            logger.Debug("oldFees = " + oldFees + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);

            logger.Debug("EXIT" + debugKey);
        }
    }
}
