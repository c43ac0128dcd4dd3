/*
 * Computes a vehicle's new fee and its credit for one jurisdiction under the Velvania rules,
 * writing intermediate values into the VehicleFeeResponse as it goes so the hand calculation can
 * be rebuilt from it. Both overrides follow the same path: read the maximum gross weight in the
 * configured unit, record the regulation code for a Velvania base, pick the exchange rate, look up
 * a rate with getFeeRate (a weight fee, or a registration fee with weight 0 for BS vehicles),
 * halve it when a partial-fee rule matches, then scale it by travel percentage and exchange rate
 * with rounding at each step. They differ in which travel percentage they read, which response
 * keys they fill and how months are taken, and the credit is left at 0 when the vehicle has no
 * months. The two methods share no fields besides the logger, and neither returns a value; results
 * exist only in the response.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ab
{
    /// <summary>
    /// Velvania fee rules that extend the previous calculator. They add the 50% partial fee for
    /// regulation codes 12, 13 and 14 to both the new fee and the credit.
    /// </summary>
    public class VelvaniaFeeCalculator01022020 : VelvaniaFeeCalculator12012019
    {
        /// <summary>
        /// Shared by both methods; every Debug line appends dbgKey so entries for different vehicle
        /// and jurisdiction pairs can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(VelvaniaFeeCalculator01022020));

        /// <summary>
        /// Fills the NEW_* keys and ends with NEW_FEE_BEFORE_ROUND, which is the only place the
        /// computed new fee is stored.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string dbgKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + dbgKey);

            logger.Debug("Query = " + query + dbgKey);
            logger.Debug("FleetBase = " + fleet + dbgKey);
            logger.Debug("Jurisdiction = " + jurisdiction + dbgKey);
            logger.Debug("WeightGroup = " + weightGroup + dbgKey);
            logger.Debug("VehicleBase = " + vehicle + dbgKey);

            // The config flag picks both the weight source and the response key; isKg then goes
            // into getFeeRate and into the code 13 threshold so both work in the same unit as the
            // weight read here.
            int maximumGrossWeight = 0;
            bool isKg = false;

            if(ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
            {
                maximumGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, maximumGrossWeight.ToString());
                isKg = true;
            }
            else
            {
                maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            }

            bool isVelvania = false;
            // The regulation code is recorded only for an Velvania base jurisdiction, since only
            // there does it affect the fee.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))
            {
                isVelvania = true;
                response.set(HandCalcKeys.NEW_REGULATION_CODE, vehicle.RegulationCode);
            }

            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + dbgKey);

            // When the flag is off, exchangeRate stays 1, so the later multiplication leaves the
            // fee unchanged and no exchange-rate key is written.
            bool isCalcFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if (isCalcFeeInUsDollar)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate.ToString());
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            double mileagePercentage = jurisdiction.getPercentTravelNew();
            // The raw percentage is recorded before rounding, while the formula text and the fee
            // itself use the rounded value.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

            double feeRate = 0;

            // By default months come from the vehicle; only the base jurisdiction, and only when
            // BaseJurFeeComputationDt has been set away from DateTime.MinValue, counts months from
            // that date instead. The jurisdictions are compared with ==, so case matters here.
            int months = vehicle.getMonths();
            if (query.getBaseJurisdiction() == jurisdiction.getJurisdiction() && query.BaseJurFeeComputationDt != DateTime.MinValue)
            {
                // Both end months are counted. For example, registration month 3 in the year after
                // a base date in month 11 gives (1 * 12) + (3 - 11) + 1 = 5.
                months = (query.getRegYear() - query.BaseJurFeeComputationDt.Year) * 12 + (query.getRegMonth() - query.BaseJurFeeComputationDt.Month) + 1;
            }

            // Every type other than BS gets a weight fee looked up with the maximum gross weight;
            // BS gets a registration fee looked up with weight 0. Equals is a case-sensitive
            // comparison, unlike the equalsIgnoreCase checks further down.
            if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
            {
                // The key is the lookup arguments joined with no separators, in the same order as
                // the getFeeRate call below, so it shows which rate was asked for; the trailing
                // bool prints as True and isKg is not part of it. Change the key and the call
                // together.
                response.set(
                    HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction()
                                + getFeeType(vehicle)
                                + getVehicleType(vehicle)
                                + 0
                                + CarrierTypes.ALL
                                + CommadityClasses.A
                                + 0
                                + vehicle.getFeeComputationDate()
                                + maximumGrossWeight
                                + months
                                + true
                    );

                feeRate = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        getFeeType(vehicle),
                        getVehicleType(vehicle),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        maximumGrossWeight,
                        months,
                        true,
                        isKg);

                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate.ToString());
                logger.Debug("feeRate = " + feeRate + dbgKey);
            }
            else
            {
                // Same key layout as the weight branch, with 0 in the weight position to match the
                // lookup below.
                response.set(
                    HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY,
                        jurisdiction.getJurisdiction()
                                + getFeeType(vehicle)
                                + getVehicleType(vehicle)
                                + 0
                                + CarrierTypes.ALL
                                + CommadityClasses.A
                                + 0
                                + vehicle.getFeeComputationDate()
                                + 0
                                + months
                                + true
                    );
                feeRate = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        getFeeType(vehicle),
                        getVehicleType(vehicle),
                        0,
                        CarrierTypes.ALL,
                        CommadityClasses.A,
                        0,
                        vehicle.getFeeComputationDate(),
                        0,
                        months,
                        true,
                        isKg);

                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, feeRate.ToString());
                logger.Debug("feeRate = " + feeRate + dbgKey);
            }

            //Check if the criteria satisfy to apply partial fees.
            bool partialFee = false;
            // isVelvania comes from the query's base jurisdiction, not from the jurisdiction being
            // calculated, so when a rule matches, the halving applies to this fee whatever
            // jurisdiction it is for.
            if(isVelvania)
            {
                // Partial fee is granted only for an Velvania base, under one of three rules. Code
                // 12 needs a private carrier and a TK vehicle. Code 13 needs a TK vehicle at or
                // above 13000 kg in the configured weight unit. Code 14 needs a private carrier. The codes
                // are compared as strings, ignoring case.
                if((StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "12") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE) && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK))
                    ||  (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "13") && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK) && maximumGrossWeight >= (isKg ? 13000 : FeeUtil.convertKgToLb(13000)))
                    ||  (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "14") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE))
                    )
                {
                    partialFee = true;
                }
            }

            // The three branches only choose the formula text written to NEW_FEE_COMPUTE; when
            // partialFee is set the rate is also halved in place, so the arithmetic below needs no
            // further check.
            if (partialFee)
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ") * 50%");
                feeRate = feeRate * 0.5; // 50% is applied to the fee before the travel percentage and the currency conversion.
            }
            else if(isCalcFeeInUsDollar)
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")*" + exchangeRate.ToString());
            }
            else
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
            }

            // Worked case: a rate of 400 halved to 200 at 25% travel gives 200 * 25 / 100 = 50;
            // with an exchange rate of 0.75 the next line gives 37.5, and then
            // roundToNearestDollar is applied.
            double newFees = roundFee((feeRate * mileagePercentage) / 100);

            newFees = roundFee(newFees * exchangeRate);

            newFees = roundToNearestDollar(newFees);
            // The value stored under this key has already been through roundToNearestDollar.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
            logger.Debug("newFees = " + newFees + dbgKey);
            logger.Debug("VehicleFeeResponse = " + response + dbgKey);
            logger.Debug("EXIT" + dbgKey);
        }

        /// <summary>
        /// Mirrors getNewFees for the credit side, filling OLD_* and CREDIT_* keys, but it reads
        /// the old travel percentage and always uses vehicle.getMonths(), never the month count
        /// from BaseJurFeeComputationDt.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string dbgKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + dbgKey);

            logger.Debug("Query = " + query + dbgKey);
            logger.Debug("FleetBase = " + fleet + dbgKey);
            logger.Debug("Jurisdiction = " + jurisdiction + dbgKey);
            logger.Debug("WeightGroup = " + weightGroup + dbgKey);
            logger.Debug("VehicleBase = " + vehicle + dbgKey);

            int maximumGrossWeight = 0;
            bool isKg = false;

            if(ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
            {
                maximumGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, maximumGrossWeight.ToString());
                isKg = true;
            }
            else
            {
                maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            }

            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight.ToString() + dbgKey);

            bool isVelvania = false;
            // Same base-jurisdiction test as in getNewFees; it decides both whether the code is
            // recorded and whether the partial-fee rules are checked below.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))
            {
                isVelvania = true;
                response.set(HandCalcKeys.OLD_REGULATION_CODE, vehicle.RegulationCode);
            }

            bool isCalcFeeInUsDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
            double exchangeRate = 1;
            if (isCalcFeeInUsDollar)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate.ToString());
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            // Holds the credit; it stays 0 when the vehicle has zero or fewer months, and that 0
            // is still written to CREDIT_FEE_BEFORE_ROUND.
            double newFees = 0;
            if (vehicle.getMonths() > 0)
            {
                // As for the new fee, the raw old percentage is recorded and the rounded value is
                // used in the calculation.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileagePercentage.ToString());
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage.ToString());

                double feeRate = 0;
                if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
                {
                    response.set(
                        HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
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
                                    + true
                        );

                    // The months passed here are vehicle.getMonths() for every jurisdiction,
                    // including the base one.
                    feeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            getFeeType(vehicle),
                            getVehicleType(vehicle),
                            0,
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            maximumGrossWeight,
                            vehicle.getMonths(),
                            true,
                            isKg);

                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate.ToString());
                    logger.Debug("feeRate = " + feeRate + dbgKey);
                }
                else
                {
                    response.set(
                            HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY,
                                jurisdiction.getJurisdiction()
                                        + getFeeType(vehicle)
                                        + getVehicleType(vehicle)
                                        + 0
                                        + CarrierTypes.ALL
                                        + CommadityClasses.A
                                        + 0
                                        + vehicle.getFeeComputationDate()
                                        + 0
                                        + vehicle.getMonths()
                                        + true
                            );
                    feeRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            getFeeType(vehicle),
                            getVehicleType(vehicle),
                            0,
                            CarrierTypes.ALL,
                            CommadityClasses.A,
                            0,
                            vehicle.getFeeComputationDate(),
                            0,
                            vehicle.getMonths(),
                            true,
                            isKg);

                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, feeRate.ToString());
                    logger.Debug("feeRate = " + feeRate + dbgKey);
                }

                //Check if the criteria satisfy to apply partial fees.
                bool partialFee = false;
                if(isVelvania)
                {
                    // Same three partial-fee rules as in getNewFees; a change to one copy has to
                    // be made to the other, or the new fee and the credit will be halved under
                    // different conditions.
                    if((StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "12") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE) && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK))
                        ||  (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "13") && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK) && maximumGrossWeight >= (isKg ? 13000 : FeeUtil.convertKgToLb(13000)))
                        ||  (StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "14") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE))
                        )
                    {
                        partialFee = true;
                    }
                }

                // Only the formula text differs between branches; the halving below is the one
                // change to the credit amount itself.
                if (partialFee)
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ") * 50%");
                    feeRate = feeRate * 0.5; // 50% is applied to the fee before the travel percentage and the currency conversion.
                }
                else if(isCalcFeeInUsDollar)
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")*" + exchangeRate.ToString());
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, feeRate.ToString() + "*(" + mileagePercentage.ToString() + "/" + 100.ToString() + ")");
                }
                // Recorded after any halving but before travel percentage and exchange rate, so
                // for a partial fee it shows half the looked-up rate.
                response.set(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC, feeRate.ToString());
                // Same rounding chain as the new fee: travel percentage, then exchange rate, then
                // nearest dollar, with roundFee after each of the first two steps.
                newFees = roundFee((feeRate * mileagePercentage) / 100);

                newFees = roundFee(newFees * exchangeRate);

                newFees = roundToNearestDollar(newFees);
            }

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees.ToString());

            // Logged as oldFees, but it is the same credit value stored under
            // CREDIT_FEE_BEFORE_ROUND.
            logger.Debug("oldFees = " + newFees + dbgKey);
            logger.Debug("VehicleFeeResponse = " + response + dbgKey);
            logger.Debug("EXIT" + dbgKey);
        }
    }
}
//end of namespace com.welvidex.feecalc.juris.ab
