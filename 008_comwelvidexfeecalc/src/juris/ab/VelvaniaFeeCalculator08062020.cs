/*
 * Computes the charge and the credit for one vehicle in one jurisdiction, recording each input,
 * lookup key, formula text and intermediate amount in the response under hand-calculation keys.
 * Both methods take the same path: they read the maximum gross weight in kilograms or pounds
 * according to configuration, flag the chemical/cement case when the query's base jurisdiction is
 * Velvania, read the exchange rate if configured, and look up a rate by weight (or with weight 0
 * for vehicle type BS). They then halve the rate for qualifying regulation codes and apply percent
 * travel, exchange rate and rounding in that order. The eligibility test and the key layout are
 * duplicated in the two methods and must be changed together.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;


namespace com.welvidex.feecalc.juris.ab
{
    /// <summary>
    /// Velvania fee rules that take effect from this calculator onward. Only the new-fee and credit
    /// calculations are overridden; everything else comes from VelvaniaFeeCalculator01022020.
    /// </summary>
    public class VelvaniaFeeCalculator08062020 : VelvaniaFeeCalculator01022020
    {

        /// <summary>
        /// Static, so one logger is shared by every instance of this calculator.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(VelvaniaFeeCalculator08062020));

        /// <summary>
        /// Returns nothing; the response is the only output, and the final amount is stored under
        /// NEW_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Appended to every log line so entries for one vehicle and jurisdiction pair can be
            // matched up.
            string dbgKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + dbgKey);

            logger.Debug("Query = " + query + dbgKey);
            logger.Debug("FleetBase = " + fleet + dbgKey);
            logger.Debug("Jurisdiction = " + jurisdiction + dbgKey);
            logger.Debug("WeightGroup = " + weightGroup + dbgKey);
            logger.Debug("VehicleBase = " + vehicle + dbgKey);

            int maximumGrossWeight = 0;

            // This flag is also passed to getFeeRate and picks the 13000 threshold's units in the
            // eligibility test below, so the weight, the lookup and the test all follow the same
            // setting.
            bool isCanadianDataWeightInKg = false;
            if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
            {
                // Only one of the two weight keys is set per call: the KG key here, or the plain
                // key in the else branch.
                maximumGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT_KG, maximumGrossWeight + "");
                isCanadianDataWeightInKg = true;
            }
            else
            {
                maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
            }

            // True only means the base jurisdiction matched; whether the half fee applies is
            // decided later from the regulation code, carrier type and vehicle type.
            bool isChemicalOrCementRegCode = false;

            // The chemical/cement half fee can only apply when the base jurisdiction is Velvania.
            // The vehicle's own jurisdiction does not matter here.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))
            {
                isChemicalOrCementRegCode = true;
                response.set(HandCalcKeys.NEW_REGULATION_CODE, vehicle.RegulationCode);
            }

            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + dbgKey);

            bool calcCdnFeeInUsd = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

            // Defaults to 1 so that the exchange-rate multiplication below leaves the fee
            // unchanged when conversion is off.
            double exchangeRate = 1;
            if (calcCdnFeeInUsd)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            double pctTravel = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, pctTravel + "");
            // The unrounded percentage is recorded, but the rounded value is used in the formula
            // text and the computation.
            pctTravel = roundPercentageTravel(pctTravel);
            logger.Debug("After rounding Mileage Percentage = " + pctTravel);

            double feeRate = 0;
            int months = vehicle.getMonths();
            // DateTime.MinValue marks an unset computation date, so a vehicle's own month count is
            // kept unless the date was supplied. Example: registration month 3 of the year after a
            // computation date in month 11 gives 12 + (3 − 11) + 1 = 5 months.
            if (query.getBaseJurisdiction() == jurisdiction.getJurisdiction() && query.BaseJurFeeComputationDt != DateTime.MinValue)
            {
                // For the base jurisdiction a partial month counts as a full month.
                months = ((query.getRegYear() - query.BaseJurFeeComputationDt.Year) * 12) + (query.getRegMonth() -
                    query.BaseJurFeeComputationDt.Month) + 1;
            }
            // Vehicle types other than BS are looked up by maximum gross weight; BS is looked up
            // with weight 0 and recorded under the registration-fee keys instead.
            if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
            {
                // The recorded key joins the same values passed to getFeeRate in the same order,
                // including the adjusted months, so the two must be edited together to stay
                // consistent.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle) +
                    getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight
                    + months + true));
                // CarrierTypes.ALL and CommadityClasses.A are passed as fixed values, so the rate
                // looked up here does not vary with the fleet's carrier type.
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, months, true, isCanadianDataWeightInKg);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + dbgKey);
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, (jurisdiction.getJurisdiction() +
                    getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + months + true));
                feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, months, true, isCanadianDataWeightInKg);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + dbgKey);
            }
            bool isChemical = false;
            if (isChemicalOrCementRegCode)
            {
                // && binds tighter than ||, so three separate cases qualify: code 12 private
                // trucks, code 13 trucks at or above 13000 kg in the configured units, and code 14
                // private carriers of any vehicle type. The same test is repeated in getCreditFees
                // and must stay in step with it.
                if ((StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "12")
                        && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE)
                        && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK)) ||
                    StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "13") && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK)
                    && maximumGrossWeight >= (isCanadianDataWeightInKg ? 13000 : FeeUtil.convertKgToLb(13000))
                    || StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "14") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE))
                {
                    // Example: a code 13 truck at 12000 kg in kilogram mode does not qualify,
                    // while one at 13000 kg does; in pound mode the weight is compared with
                    // FeeUtil.convertKgToLb(13000).
                    isChemical = true;
                }
            }

            // The half-fee branch is tested first, so its recorded formula text never shows the
            // exchange rate, although the multiplication below still applies exchangeRate whenever
            // conversion is on.
            if (isChemical)
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, (feeRate + "*(" + pctTravel + "/" + 100 + ") * 50%"));
                // The rate is halved before percent travel is applied. Example: 400 × 0.5 = 200,
                // then 200 × 50 / 100 = 100.
                feeRate = feeRate * 0.5;
            }
            else if (calcCdnFeeInUsd)
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, (feeRate + "*(" + pctTravel + "/" + 100 + ")*" + exchangeRate));
            }
            else
            {
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, (feeRate + "*(" + pctTravel + "/" + 100 + ")"));
            }

            // Rounding follows each step in turn: roundFee after percent travel, roundFee again
            // after the exchange rate, then roundToNearestDollar. Example: 1000 at 37.5% is 375,
            // and 375 × 0.75 is 281.25 before dollar rounding.
            double newFees = roundFee(feeRate * pctTravel / 100);

            newFees = roundFee(newFees * exchangeRate);

            newFees = roundToNearestDollar(newFees);

            // Despite the key name, the value stored here has already passed through every
            // rounding step above.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");

            logger.Debug("newFees = " + newFees + dbgKey);
            logger.Debug("VehicleFeeResponse = " + response + dbgKey);

            logger.Debug("EXIT" + dbgKey);
        }
        
        
        

        /// <summary>
        /// Mirrors getNewFees, with these differences: it uses the old percent travel, it uses
        /// vehicle.getMonths() without the base-jurisdiction month recount, and it produces 0 when
        /// that count is not positive.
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

            bool isCanadianDataWeightInKg = false;
            // Reads the same configuration setting as getNewFees but records the weight under the
            // OLD keys.
            if (ConfigManager.getBooleanValue("feecalc-config", "canadian-wgt-in-kg"))
            {
                maximumGrossWeight = weightGroup.getWeightInKg(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT_KG, maximumGrossWeight + "");
                isCanadianDataWeightInKg = true;
            }
            else
            {
                maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
            }
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + dbgKey);

            bool isChemicalOrCementRegCode = false;

            // Same base-jurisdiction check as in getNewFees; only the flag and the
            // OLD_REGULATION_CODE entry are set here.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.VELVANIA))
            {
                isChemicalOrCementRegCode = true;
                response.set(HandCalcKeys.OLD_REGULATION_CODE, vehicle.RegulationCode);
            }

            bool calcCdnFeeInUsd = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

            double exchangeRate = 1;
            // As in getNewFees, exchangeRate stays 1 when conversion is off so the later
            // multiplication has no effect.
            if (calcCdnFeeInUsd)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");
                logger.Debug("exchangeRate = " + exchangeRate);
            }

            double oldFees = 0;
            // When months is zero or negative, the percent-travel, fee-rate and formula entries
            // are never set, and only a credit of 0 is recorded below.
            if (vehicle.getMonths() > 0)
            {
                double pctTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, pctTravel + "");
                pctTravel = roundPercentageTravel(pctTravel);
                logger.Debug("After rounding Mileage Percentage = " + pctTravel);

                double feeRate = 0;
                // Same split as getNewFees: types other than BS by weight, BS with weight 0 under
                // the registration keys.
                if (!vehicle.getVehicleType().Equals(VehicleTypes.BS))
                {
                    // The key joins the same values as the getFeeRate call below, here with the
                    // vehicle's unadjusted month count.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle) +
                        getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        maximumGrossWeight + vehicle.getMonths() + true));
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight,
                        vehicle.getMonths(), true, isCanadianDataWeightInKg);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feeRate + "");
                    logger.Debug("feeRate = " + feeRate + dbgKey);
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, (jurisdiction.getJurisdiction() +
                        getFeeType(vehicle) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        0 + vehicle.getMonths() + true));
                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0,
                        vehicle.getMonths(), true, isCanadianDataWeightInKg);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, feeRate + "");
                    logger.Debug("feeRate = " + feeRate + dbgKey);
                }
                bool isChemical = false;
                if (isChemicalOrCementRegCode)
                {
                    // Must match the eligibility test in getNewFees exactly, with the same && and
                    // || grouping, so that a vehicle's charge and credit are halved under the same
                    // conditions.
                    if ((StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "12")
                            && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE)
                            && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK)) ||
                        StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "13") && StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.TK)
                        && maximumGrossWeight >= (isCanadianDataWeightInKg ? 13000 : FeeUtil.convertKgToLb(13000))
                        || StringUtils.equalsIgnoreCase(vehicle.RegulationCode, "14") && StringUtils.equalsIgnoreCase(fleet.getCarrierType(), CarrierTypes.PRIVATE))
                    {
                        isChemical = true;
                    }
                }

                // As in getNewFees, the half-fee formula text omits the exchange rate even when
                // conversion is on.
                if (isChemical)
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (feeRate + "*(" + pctTravel + "/" + 100 + ") * 50%"));
                    feeRate = feeRate * 0.5;
                }
                else if (calcCdnFeeInUsd)
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (feeRate + "*(" + pctTravel + "/" + 100 + ")*" + exchangeRate));
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, (feeRate + "*(" + pctTravel + "/" + 100 + ")"));
                }
                // Recorded after any halving, so for qualifying vehicles this is the half rate,
                // before percent travel is applied.
                response.set(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC, (feeRate + ""));
                // Same three-step rounding as the new fee: percent travel, exchange rate, then
                // nearest dollar.
                oldFees = roundFee(feeRate * pctTravel / 100);
                
                oldFees = roundFee(oldFees * exchangeRate);
                
                oldFees = roundToNearestDollar(oldFees);
            }

            // Always set, so a caller reading CREDIT_FEE_BEFORE_ROUND gets 0 rather than a missing
            // entry when months was not positive.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");

            logger.Debug("oldFees = " + oldFees + dbgKey);
            logger.Debug("VehicleFeeResponse = " + response + dbgKey);

            logger.Debug("EXIT" + dbgKey);
        }
    }
}
