/*
 * Computes one vehicle's apportioned fee amounts in a jurisdiction and picks the flat admin fees
 * for a request, writing each step into the response. getNewFees and getCreditFees follow the same
 * path for the new and the old vehicle: choose a fee weight, look up rates by fee type, vehicle
 * type, date, weight and months, add an over-weight surcharge, scale each part by the rounded
 * travel percentage, and sum. The fleet's intra-state flag chooses between a weight-plus-highway
 * schedule and an AF-plus-registration schedule. Only getNewFees adds back fees, and it adds them
 * without travel scaling. calculateBaseJurisFee reads only the request and fills the response's
 * admin fee map.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

using System;
using System.Collections.Generic;

namespace com.welvidex.feecalc.juris.wy
{
    /// <summary>
    /// Overrides the new-fee, credit-fee and base-jurisdiction fee steps of
    /// PellavelFeeCalculator10132023. Every intermediate value, lookup key and formula is written
    /// into the response under HandCalcKeys so a hand calculation can be checked against it.
    /// </summary>
    public class PellavelFeeCalculator03072025 : PellavelFeeCalculator10132023
    {
        /// <summary>
        /// Class-level logger; most debug lines in the fee methods append the debugKey suffix built
        /// from the vehicle and jurisdiction, so entries for different vehicles can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(PellavelFeeCalculator03072025));

        /// <summary>
        /// Works out the new-vehicle fee before rounding and stores it under NEW_FEE_BEFORE_ROUND;
        /// nothing is returned, so callers read every result from response. The total is the
        /// travel-scaled weight, highway, county registration and electric parts plus any back
        /// fees. Each getFeeRate call is preceded by a response entry that concatenates the same
        /// argument values, so the stored key shows exactly which lookup produced the rate.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String renewalOption = query.getSupplementType();
            String serviceType = response.getServiceType();
            String debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("Query = " + query + debugInfo);
            logger.Debug("FleetBase = " + fleet + debugInfo);
            logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
            logger.Debug("WeightGroup = " + weightGroup + debugInfo);
            logger.Debug("VehicleBase = " + vehicle + debugInfo);

            // Any value other than "Y" is recorded as "N" here, but the fee branches below test
            // "N" and "Y" exactly. A third value, for example "y" or blank, runs neither branch
            // and leaves the weight, highway, registration and back fees at zero, so only the
            // electric fee can then be charged.
            if (fleet.getWyIntraStF().Equals("Y"))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WY_INTRA_ALLOWED, "N");
            }

            // The maximum registered weight comes from the weight-group table for the vehicle's
            // group number in this jurisdiction. It is the fee weight for ordinary vehicles and is
            // the weight used for the electric fee in every case.
            int mrf = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, mrf.ToString());
            logger.Debug("MaximumRegisteredWeight = " + mrf + debugInfo);

            // The raw travel percentage is stored before roundPercentageTravel replaces it. The
            // response therefore shows the input, and the later formula strings show the rounded
            // value that is actually used as mileageNew/100.
            var mileageNew = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, mileageNew.ToString());
            mileageNew = roundPercentageTravel(mileageNew);
            logger.Debug("After rounding Mileage Percentage = " + mileageNew);

            var priceInIARate = vehicle.getPurchasePrice();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, priceInIARate.ToString());
            logger.Debug("purchasePrice = " + priceInIARate);

            // Years in service come from the model year, the purchase year and the fleet's
            // effective date, and addOneToYearInService may then adjust them from the query. The
            // result selects the registration factor in the intra-state branch.
            int yearsInService = getYearsInService(vehicle.getModelYear(), vehicle.getPurchaseDate().Year, fleet.getEffectiveDate());
            yearsInService = addOneToYearInService(query, yearsInService);
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
            logger.Debug("yrsInService :: " + yearsInService);

            int unladenweight = vehicle.getUnladenWeight();
            response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenweight.ToString());
            logger.Debug("VehicleUnlaedenWeight = " + unladenweight);

            // Every part starts at zero so that a branch that does not run adds nothing to the
            // sums at the end. For example, a non-intra-state fleet keeps
            // cntyRegistrationFeeComputed, backTempfees, countyFees and regBackFees at 0.
            double weightFeeComputed = 0d;
            double overWeightFee = 0d;
            double cntyRegistrationFeeComputed = 0d;
            double registrationFeeComputed = 0d;
            double weightFee = 0d;
            double hwyFee = 0d;
            double registrationFee = 0d; //RF fees
            double registrationFeeComputed12Month = 0d;
            double backTempfees = 0d;
            double regBackFees = 0d; // RF fees
            double countyFees = 0d;
            double electricFeeRate = 0d; // EF fees.
            double electricFeeRateCompute = 0d;

            // Fee weight: the maximum registered weight, unless the body style is TOW or PICK
            // (compared case-insensitively) or the vehicle is a wrecker or has IsMobileHomeTotor
            // set. In those cases the unladen weight is used, so a wrecker with MRF 26,000 and
            // unladen weight 14,000 is rated at 14,000.
            int elWeight = 0;
            if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW, TnRVehicleTypes.PICK))
            {
                if (!vehicle.IsWrecker && !vehicle.IsMobileHomeTotor)
                {
                    elWeight = mrf; //MRF
                }
                else
                {
                    elWeight = unladenweight; //FXU
                }
            }
            else
            {
                elWeight = unladenweight; //FXU
            }

            // Non-intra-state schedule: a weight fee of the type returned by getFeeType(false) and
            // a separate TF highway fee, both at the fee weight and the vehicle's months. No
            // registration part is computed in this branch.
            if ("N".Equals(fleet.getWyIntraStF()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                    getFeeType(false) + getVehicleType(vehicle) +
                    0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                    vehicle.getFeeComputationDate() + elWeight.ToString() +
                    vehicle.getMonths().ToString() + true.ToString());

                weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false),
                    getVehicleType(vehicle),
                    0, CarrierTypes.ALL, CommadityClasses.A,
                    0, vehicle.getFeeComputationDate(),
                    elWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                logger.Debug("weightFee = " + weightFee + debugInfo);

                response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" +
                    getVehicleType(vehicle) +
                    0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                    vehicle.getFeeComputationDate() + elWeight.ToString() +
                    vehicle.getMonths().ToString() + true.ToString());

                // The highway rate uses the same lookup as the weight fee, except that the fee
                // type is the literal TF.
                hwyFee = getFeeRate(jurisdiction.getJurisdiction(), "TF",
                    getVehicleType(vehicle),
                    0, CarrierTypes.ALL, CommadityClasses.A,
                    0, vehicle.getFeeComputationDate(),
                    elWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE, hwyFee.ToString());
                logger.Debug("hwyFee = " + hwyFee + debugInfo);
                // Surcharge above 80,000: each full 2,000 beyond 80,001 counts as one step. For
                // example, 82,000 gives floor(1,999/2,000) = 0 steps and 84,001 gives
                // floor(4,000/2,000) = 2 steps. The step count passes through roundFee1, is
                // multiplied by 75 a year and is then prorated by months/12.
                if (elWeight > 80000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + elWeight + "-" + (80000 + 1).ToString() + ")/" + 2000 + ")*" + 75 + "*" + vehicle.getMonths().ToString() + "/" + 12);
                    // For a six-month registration with two steps, the amount is roundFee1(2) × 75
                    // × 6 / 12.
                    overWeightFee = roundFee1(Math.Floor(((double)(elWeight - 80000 - 1)) / 2000)) * 75.0 * vehicle.getMonths() / 12;
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, overWeightFee.ToString());
                }
            }

            // Intra-state schedule: an AF weight fee with a surcharge rate of 25 a year, a flat RF
            // registration fee, and a county part computed from the vehicle's value and age. No TF
            // highway rate is looked up, so hwyFee stays 0.
            if ("Y".Equals(fleet.getWyIntraStF()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                    "AF" +
                    getVehicleType(vehicle) +
                    0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                    vehicle.getFeeComputationDate() + elWeight.ToString() +
                    vehicle.getMonths().ToString() + true.ToString());

                weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF",
                                                getVehicleType(vehicle),
                                                0, CarrierTypes.ALL, CommadityClasses.A,
                                                0, vehicle.getFeeComputationDate(),
                                                elWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                logger.Debug("weightFee = " + weightFee + debugInfo);
                if (elWeight > 80000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + elWeight + "-" + (80000 + 1).ToString() + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getMonths().ToString() + "/" + 12);
                    overWeightFee = roundFee1(Math.Floor(((double)(elWeight - 80000 - 1)) / 2000)) * 25.0 * vehicle.getMonths() / 12;
                    response.set(HandCalcKeys.NEW_VEHICLE_OVER_WEIGHT_FEE, overWeightFee.ToString());
                }

                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() +
                    "RF" +
                    getVehicleType(vehicle) +
                    0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                    vehicle.getFeeComputationDate() + 999999.ToString() +
                    vehicle.getMonths().ToString() + true.ToString());

                // The registration rate is looked up with the fixed weight 999999 instead of the
                // fee weight. The vehicle's weight therefore does not enter this lookup; only the
                // months and the other key fields vary it.
                registrationFee = getFeeRate(jurisdiction.getJurisdiction(), "RF",
                                                getVehicleType(vehicle),
                                                0, CarrierTypes.ALL, CommadityClasses.A,
                                                0, vehicle.getFeeComputationDate(),
                            999999, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, registrationFee.ToString());
                logger.Debug("regFees = " + registrationFee + debugInfo);

                // The factor times the vehicle value gives the county registration part. For a
                // Pellavel base the value is MSRP; for other bases it is the factory price.
                double registrationFactor = PellavelFeeCalculator08012017.getFractionForCalculation(yearsInService);
                double registrationFraction = 0.0;
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, registrationFee + "+(" + registrationFactor + "*" + vehicle.getMsrpPrice().ToString() + ")");
                    registrationFraction = vehicle.getMsrpPrice();
                }
                else
                {
                    registrationFraction = vehicle.getFactoryPrice();
                    // The factory price is multiplied by the query's exchange rate only for a
                    // Manitoba base and only when the calc-canadian-fee-in-us-dollar setting is
                    // false. The formula string below then shows the converted value; for example,
                    // 40,000 at a rate of 0.75 becomes 30,000.
                    if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar") && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
                    {
                        double exchangeRate = query.getExchangeRate();
                        logger.Debug("exchangeRate = " + exchangeRate);
                        registrationFraction = registrationFraction * exchangeRate;
                    }
                    response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_FORMULA, registrationFee + "+(" + registrationFactor + "*" + registrationFraction + ")");
                }

                registrationFeeComputed = registrationFactor * registrationFraction;
                // The floor of 5 applies to the 12-month value part before proration, not to the
                // prorated share. For example, a factor times value of 3.20 is raised to 5.
                if (registrationFeeComputed < 5)
                    registrationFeeComputed = 5;

                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_BEFORE, registrationFeeComputed.ToString());
                // The unprorated 12-month amount is saved here because registrationFeeComputed is
                // replaced by its prorated value on the next lines. The back county fee below
                // prorates this saved amount by the back-fee months instead. It is set only for a
                // Pellavel base, which the back-fee condition also requires.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
                {
                    registrationFeeComputed12Month = registrationFeeComputed;
                }
                // Proration by the vehicle's months comes after the minimum and after the 12-month
                // copy, so the back county fee further down starts from the unprorated value.
                double regComputed = PellavelFeeCalculator08012017.calculateProrate(registrationFeeComputed, vehicle.getMonths());
                registrationFeeComputed = regComputed;

                // County registration total = flat RF rate + prorated value part, and travel
                // scaling later applies to this whole sum. NEW_VEHICLE_REGISTRATION_FEE first held
                // the RF rate and is set again here with the total.
                cntyRegistrationFeeComputed = registrationFee + registrationFeeComputed;
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, cntyRegistrationFeeComputed.ToString());
                // Back fees are charged only for a Pellavel base, and only on add-vehicle,
                // new-registrant, NFL or TRF service, or on an error correction of an add-vehicle.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL) &&
                     (StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.TRF) ||
                        StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)))
                {
                    int bfwWeight = vehicle.getBackFeeWeight();
                    response.set(HandCalcKeys.NEW_BACK_FEE_WEIGHT, bfwWeight.ToString());
                    response.set(HandCalcKeys.NEW_BACK_FEE_MONTH, vehicle.getBackFeeMonth());
                    logger.Debug("NEW_BACK_FEE_WEIGHT = " + bfwWeight + debugInfo);
                    // Back-fee amounts are computed only when there are back-fee months. With 0
                    // months the back weight and month are still recorded, but backTempfees,
                    // regBackFees and countyFees stay 0.
                    if (vehicle.getBackFeeMonth() > 0)
                    {
                        response.set(HandCalcKeys.NEW_BACK_FEE_RATE_KEY, jurisdiction.getJurisdiction() +
                            "AF" +
                            getVehicleType(vehicle) +
                            0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                            vehicle.getFeeComputationDate() + bfwWeight.ToString() +
                            vehicle.getBackFeeMonth().ToString() + true.ToString());

                        // The back weight fee uses the AF schedule at the back-fee weight and
                        // back-fee months, not at the current fee weight or months.
                        backTempfees = getFeeRate(jurisdiction.getJurisdiction(), "AF",
                             getVehicleType(vehicle),
                             0, CarrierTypes.ALL, CommadityClasses.A,
                             0, vehicle.getFeeComputationDate(),
                             bfwWeight, vehicle.getBackFeeMonth(), true);
                        response.set(HandCalcKeys.NEW_BACK_FEE_RATE_TEMP, backTempfees.ToString());
                        // The back surcharge uses the intra-state rate of 25 and is added into
                        // backTempfees, so NEW_BACK_FEE_RATE holds the rate plus the surcharge.
                        if (bfwWeight > 80000)
                        {
                            response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + bfwWeight + "-" + (80000 + 1).ToString() + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getBackFeeMonth().ToString() + "/" + 12);
                            double overWeightFactorWithBF = roundFee1(Math.Floor(((double)(bfwWeight - 80000 - 1)) / 2000)) * 25.0 * vehicle.getBackFeeMonth() / 12;
                            response.set(HandCalcKeys.NEW_BACK_FEE_OVER_WEIGHT_FEE, overWeightFactorWithBF.ToString());
                            backTempfees = backTempfees + overWeightFactorWithBF;
                        }
                        response.set(HandCalcKeys.NEW_BACK_FEE_RATE, backTempfees.ToString());

                        response.set(HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() +
                                                    "RF" +
                                                    getVehicleType(vehicle) +
                                                    0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                    vehicle.getFeeComputationDate() + 999999.ToString() +
                                                    vehicle.getBackFeeMonth().ToString() + true.ToString());

                        // The back flat registration uses the same fixed 999999 weight as the
                        // current RF lookup, but with the back-fee months.
                        regBackFees = getFeeRate(jurisdiction.getJurisdiction(), "RF",
                                                                        getVehicleType(vehicle),
                                                                        0, CarrierTypes.ALL, CommadityClasses.A,
                                                                        0, vehicle.getFeeComputationDate(),
                                                    999999, vehicle.getBackFeeMonth(), true);
                        response.set(HandCalcKeys.NEW_VEHICLE_BACK_PER_UNIT_REGISTRATION_FEE, regBackFees.ToString());
                        logger.Debug("regFees = " + regBackFees + debugInfo);

                        // countyFees and regBackFees are added to the registration total after
                        // travel scaling, so they are charged in full whatever the travel
                        // percentage.
                        countyFees = PellavelFeeCalculator08012017.calculateProrate(registrationFeeComputed12Month, vehicle.getBackFeeMonth());
                        response.set(HandCalcKeys.NEW_VEHICLE_COUNTY_BACK_REGISTRATION_FEE, countyFees.ToString());
                    }
                }
            }

            // The electric fee does not depend on the intra-state flag: it runs under either
            // branch or neither. It uses fee type EF, vehicle type AA and the maximum registered
            // weight rather than the fee weight, so a wrecker is rated on its MRF here.
            if (StringUtils.equalsIgnoreCase(vehicle.getFuelType(), FuelTypes.ELECTRIC))
            {
                response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0.ToString()
                                        + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate()
                                        + mrf + vehicle.getMonths() + true.ToString());

                electricFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA,
                                                        0, CarrierTypes.ALL, CommadityClasses.A,
                                                        0, vehicle.getFeeComputationDate(),
                                                        mrf, vehicle.getMonths(), true);
                // The rate is passed as a double here, not converted with ToString like the other
                // entries.
                response.set(HandCalcKeys.NEW_ELECTRIC_FEE_RATE, electricFeeRate);

                // electricFeeRateCompute appears only in the NEW_FEE_COMPUTE formula string; the
                // amount that is charged comes from electricFeeRateComputed below.
                electricFeeRateCompute = electricFeeRate;
            }

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + weightFee + "+" + overWeightFee + ")*(" + mileageNew + "/" + 100 + ") + " + backTempfees);
            // Worked example: a weight fee of 500 and a surcharge of 75 at 40 percent travel give
            // 575 × 0.40 = 230. A back weight fee of 60 is then added unscaled, giving 290.
            weightFeeComputed = (weightFee + overWeightFee) * (mileageNew / 100.0);
            weightFeeComputed = weightFeeComputed + backTempfees;

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFeeComputed.ToString());
            logger.Debug("weightFeeComputed = " + weightFeeComputed + debugInfo);

            response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_COMPUTE, "(" + hwyFee + ")*(" + mileageNew + "/" + 100 + ")");
            // The highway fee is scaled the same way. It is 0 for intra-state fleets, because that
            // branch does not look up TF.
            double highwayFeeeComputed = hwyFee * (mileageNew / 100.0);
            response.set(HandCalcKeys.NEW_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, highwayFeeeComputed.ToString());
            logger.Debug("highwayFeeeComputed = " + highwayFeeeComputed + debugInfo);

            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_COMPUTE, electricFeeRate + "*(" + mileageNew + "/" + 100 + ")");
            // For a vehicle that is not electric, electricFeeRate is 0, so this part and its
            // response entries are 0.
            double electricFeeRateComputed = electricFeeRate * (mileageNew / 100.0);
            response.set(HandCalcKeys.NEW_ELECTRIC_FEE_AFTER_ROUND, electricFeeRateComputed.ToString());
            logger.Debug("electricFeeRateComputed = " + electricFeeRateComputed + debugInfo);

            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_COMPUTE, "(" + cntyRegistrationFeeComputed + ")*(" + mileageNew + "/" + 100 + ") + Back County Fee + " + (countyFees + regBackFees));
            // cntyRegistrationFeeComputed includes the flat RF fee, so both the flat fee and the
            // value part are scaled by travel. The county back fee and the back RF fee are then
            // added in full.
            double cntyRegistrationFeeCompute = cntyRegistrationFeeComputed * (mileageNew / 100.0);
            cntyRegistrationFeeCompute = cntyRegistrationFeeCompute + countyFees + regBackFees;

            response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, cntyRegistrationFeeCompute.ToString());
            logger.Debug("cntyRegistrationFeeCompute = " + cntyRegistrationFeeCompute + debugInfo);

            // This string is for hand checking. The bracketed rates times travel, plus the
            // combined back fees, equal the sum on the next line, because scaling each part
            // separately distributes over addition.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+" + hwyFee + "+" + overWeightFee + "+" + cntyRegistrationFeeComputed + "+" + electricFeeRateCompute + ")*(" + mileageNew + "/" + 100 + ") + Total Back Fee Penalty + " + (backTempfees + countyFees + regBackFees));
            // No rounding is applied here; the sum is recorded as the before-rounding figure.
            var newFees = weightFeeComputed + highwayFeeeComputed + cntyRegistrationFeeCompute + electricFeeRateComputed;

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
            logger.Debug("newFees = " + newFees + debugInfo);
            logger.Debug("VehicleFeeResponse = " + response + debugInfo);
            logger.Debug("EXIT" + debugInfo);
        }

        /// <summary>
        /// Mirror of getNewFees for the old vehicle, giving the credit before rounding under
        /// CREDIT_FEE_BEFORE_ROUND. It uses the old travel percentage and the OLD_ response keys.
        /// It has no back fees, so the credit is the sum of the travel-scaled weight, highway,
        /// county registration and electric parts.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("Query = " + query + debugInfo);
            logger.Debug("FleetBase = " + fleet + debugInfo);
            logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
            logger.Debug("WeightGroup = " + weightGroup + debugInfo);
            logger.Debug("VehicleBase = " + vehicle + debugInfo);

            // fees stays 0 when the vehicle has no months, and that 0 is still written as the
            // credit.
            double fees = 0d;
            double weightFee = 0d;
            double hwyFee = 0d;
            double registrationFee = 0d; //RF fees
            double electricFeeRate = 0d; // EF fees.
            double electricFeeRateCompute = 0d;

            // With months of 0 or less the whole calculation is skipped. In that case the only
            // entry this method writes is CREDIT_FEE_BEFORE_ROUND.
            if (vehicle.getMonths() > 0)
            {
                if (fleet.getWyIntraStF().Equals("Y"))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "Y");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WY_INTRA_ALLOWED, "N");
                }

                int mrf = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                int unladenWeight = vehicle.getUnladenWeight();
                // This block only records which weight applies, based on body style and wrecker
                // status. The fee weight chosen further down also checks IsMobileHomeTotor.
                if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW, TnRVehicleTypes.PICK))
                {
                    if (!vehicle.IsWrecker)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, mrf.ToString());
                        logger.Debug("MaximumRegisteredWeight = " + mrf + debugInfo);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                        logger.Debug("VehicleUnlaedenWeight = " + unladenWeight);
                    }
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                    logger.Debug("VehicleUnlaedenWeight = " + unladenWeight);
                }

                // The credit uses the old travel percentage; the raw value is recorded before
                // rounding, as for the new vehicle.
                var mileageOld = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, mileageOld.ToString());
                mileageOld = roundPercentageTravel(mileageOld);
                logger.Debug("After rounding Mileage Percentage = " + mileageOld);

                var priceInIARate = vehicle.getPurchasePrice();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, priceInIARate.ToString());
                logger.Debug("purchasePrice = " + priceInIARate);

                int yearsInService = getYearsInService(vehicle.getModelYear(), vehicle.getPurchaseDate().Year, fleet.getEffectiveDate());
                yearsInService = addOneToYearInService(query, yearsInService);
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, yearsInService.ToString());
                logger.Debug("yrsInService :: " + yearsInService);



                double weightFeeComputed = 0d;
                double overWeightFee = 0d;
                double hwyFeeComputed = 0d;
                double cntyRegistrationFeeComputed = 0d;
                double registrationFeeComputed = 0d;

                // Same fee-weight rule as getNewFees: the unladen weight for TOW or PICK body
                // styles, wreckers and vehicles with IsMobileHomeTotor set, and the maximum
                // registered weight otherwise.
                int elWeight = 0;

                if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW, TnRVehicleTypes.PICK))
                {
                    if (!vehicle.IsWrecker && !vehicle.IsMobileHomeTotor)
                    {
                        elWeight = mrf; //MRF
                    }
                    else
                    {
                        elWeight = unladenWeight; //FXU
                    }
                }
                else
                {
                    elWeight = unladenWeight; //FXU
                }

                // Non-intra-state credit: a weight fee and a TF highway fee at the fee weight,
                // plus the surcharge of 75 a year above 80,000. No registration part is computed.
                if ("N".Equals(fleet.getWyIntraStF()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                        getFeeType(false) + getVehicleType(vehicle) +
                        0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                        vehicle.getFeeComputationDate() + elWeight.ToString() +
                        vehicle.getMonths().ToString() + true.ToString());

                    weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false),
                        getVehicleType(vehicle),
                        0, CarrierTypes.ALL, CommadityClasses.A,
                        0, vehicle.getFeeComputationDate(),
                        elWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                    logger.Debug("weightFee = " + weightFee + debugInfo);

                    response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_KEY, jurisdiction.getJurisdiction() + "TF" +
                                                                             getVehicleType(vehicle) +
                                                                             0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                                             vehicle.getFeeComputationDate() + elWeight +
                                                                             vehicle.getMonths().ToString() + true.ToString());

                    hwyFee = getFeeRate(jurisdiction.getJurisdiction(), "TF",
                                                                getVehicleType(vehicle),
                                                                0, CarrierTypes.ALL, CommadityClasses.A,
                                                                0, vehicle.getFeeComputationDate(),
                                                                elWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE, hwyFee.ToString());
                    logger.Debug("hwyFee = " + hwyFee + debugInfo);




                    // Same step count as on the new side: 90,001 gives floor(10,000/2,000) = 5
                    // steps before roundFee1, which are then multiplied by 75 and months/12.
                    if (elWeight > 80000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + elWeight + "-" + (80000 + 1).ToString() + ")/" + 2000 + ")*" + 75 + "*" + vehicle.getMonths().ToString() + "/" + 12);
                        overWeightFee = roundFee1(Math.Floor(((double)(elWeight - 80000 - 1)) / 2000)) * 75.0 * vehicle.getMonths() / 12;
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, overWeightFee.ToString());
                    }




                }

                // Intra-state credit: an AF weight fee, the surcharge of 25 a year, the flat RF
                // fee and the county value part. No highway fee is computed.
                if ("Y".Equals(fleet.getWyIntraStF()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                                                                             "AF" +
                                                                             getVehicleType(vehicle) +
                                                                             0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                                             vehicle.getFeeComputationDate() + elWeight +
                                                                             vehicle.getMonths().ToString() + true.ToString());

                    weightFee = getFeeRate(jurisdiction.getJurisdiction(), "AF",
                                                                            getVehicleType(vehicle),
                                                                            0, CarrierTypes.ALL, CommadityClasses.A,
                                                                            0, vehicle.getFeeComputationDate(),
                                                                            elWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                    logger.Debug("weightFee = " + weightFee + debugInfo);




                    if (elWeight > 80000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FACTOR_FORMULA, "Math.Floor((" + elWeight + "-" + (80000 + 1).ToString() + ")/" + 2000 + ")*" + 25 + "*" + vehicle.getMonths().ToString() + "/" + 12);
                        overWeightFee = roundFee1(Math.Floor(((double)(elWeight - 80000 - 1)) / 2000)) * 25.0 * vehicle.getMonths() / 12;
                        response.set(HandCalcKeys.OLD_VEHICLE_OVER_WEIGHT_FEE, overWeightFee.ToString());
                    }




                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() +
                                                                             "RF" +
                                                                             getVehicleType(vehicle) +
                                                                             0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                                             vehicle.getFeeComputationDate() + 999999.ToString() +
                                                                             vehicle.getMonths().ToString() + true.ToString());

                    // The fixed 999999 weight is used, as on the new side, so the flat
                    // registration rate varies with the months and the other key fields rather
                    // than with vehicle weight.
                    registrationFee = getFeeRate(jurisdiction.getJurisdiction(), "RF",
                                                                    getVehicleType(vehicle),
                                                                    0, CarrierTypes.ALL, CommadityClasses.A,
                                                                    0, vehicle.getFeeComputationDate(),
                        999999, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, registrationFee.ToString());
                    logger.Debug("regFees = " + registrationFee + debugInfo);

                    // The factor from years in service multiplies the MSRP for a Pellavel base, or
                    // otherwise the factory price. For a Manitoba base, the factory price is
                    // converted by the exchange rate when the config flag is false.
                    double registrationFactor = PellavelFeeCalculator08012017.getFractionForCalculation(yearsInService);
                    double registrationFraction = 0.0;
                    if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.PELLAVEL))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, registrationFee + "+(" + registrationFactor + "*" + vehicle.getMsrpPrice().ToString() + ")");
                        registrationFraction = vehicle.getMsrpPrice();
                    }
                    else
                    {
                        registrationFraction = vehicle.getFactoryPrice();
                        if (!ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar") && StringUtils.equalsIgnoreCaseOr(query.getBaseJurisdiction(), Jurisdictions.MANITOBA))
                        {
                            double exchangeRate = query.getExchangeRate();
                            logger.Debug("exchangeRate = " + exchangeRate);
                            registrationFraction = registrationFraction * exchangeRate;
                        }
                        response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_FORMULA, registrationFee + "+(" + registrationFactor + "*" + registrationFraction + ")");
                    }

                    // The minimum of 5 is applied before proration by the old vehicle's months.
                    // Unlike getNewFees, no 12-month copy is kept, because the credit has no back
                    // county fee.
                    registrationFeeComputed = registrationFactor * registrationFraction;
                    if (registrationFeeComputed < 5)
                        registrationFeeComputed = 5;

                    var regComputed = PellavelFeeCalculator08012017.calculateProrate(registrationFeeComputed, vehicle.getMonths());
                    registrationFeeComputed = regComputed;

                    cntyRegistrationFeeComputed = registrationFee + registrationFeeComputed;
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, cntyRegistrationFeeComputed.ToString());
                }

                // The electric credit uses the MRF with EF and AA, whatever the intra-state flag.
                if (StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(), FuelTypes.ELECTRIC))
                {
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.EF + VehicleTypes.AA + 0.ToString()
                                        + CarrierTypes.ALL + CommadityClasses.A + 0.ToString() + vehicle.getFeeComputationDate()
                                        + mrf + vehicle.getMonths() + true.ToString());

                    electricFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.EF, VehicleTypes.AA,
                                                        0, CarrierTypes.ALL, CommadityClasses.A,
                                                        0, vehicle.getFeeComputationDate(),
                                                        mrf, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_ELECTRIC_FEE_RATE, electricFeeRate);
                    electricFeeRateCompute = electricFeeRate;
                }

                // The credit weight fee is scaled by travel and nothing is added afterwards,
                // unlike the new side, which adds back weight fees.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_COMPUTE, "(" + weightFee + "+" + overWeightFee + ")*(" + mileageOld + "/" + 100 + ")");
                weightFeeComputed = (weightFee + overWeightFee) * (mileageOld / 100.0);

                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_AFTER_ROUND, weightFeeComputed.ToString());
                logger.Debug("weightFeeComputed = " + weightFeeComputed + debugInfo);

                response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_COMPUTE, "(" + hwyFee + ")*(" + mileageOld + "/" + 100 + ")");
                hwyFeeComputed = hwyFee * (mileageOld / 100.0);
                response.set(HandCalcKeys.OLD_VEHICLE_HIGHWAY_FEE_AFTER_ROUND, hwyFeeComputed.ToString());
                logger.Debug("highwayFeeeComputed = " + hwyFeeComputed + debugInfo);

                double electricFeeRateComputed = electricFeeRate * (mileageOld / 100.0);

                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_COMPUTE, electricFeeRate + "*(" + mileageOld + "/" + 100 + ")");
                response.set(HandCalcKeys.OLD_ELECTRIC_FEE_AFTER_ROUND, electricFeeRateComputed.ToString());
                logger.Debug("ElectricFeeComputed = " + electricFeeRateComputed + debugInfo);

                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_COMPUTE, "(" + cntyRegistrationFeeComputed + ")*(" + mileageOld + "/" + 100 + ")");
                // The flat RF fee plus the value part is scaled by the old travel percentage, with
                // no back fees added.
                double cntyRegFeeCompute = cntyRegistrationFeeComputed * (mileageOld / 100.0);
                response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_AFTER_ROUND, cntyRegFeeCompute.ToString());
                logger.Debug("cntyRegistrationFeeCompute = " + cntyRegFeeCompute + debugInfo);

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+" + hwyFee + "+" + overWeightFee + "+" + cntyRegistrationFeeComputed + "+" + electricFeeRateCompute + ")*(" + mileageOld + "/" + 100 + ")");
                // Credit total before rounding, as the sum of the four travel-scaled parts. For
                // example, weight 230, highway 0, registration 48 and electric 0 give 278.
                fees = weightFeeComputed + hwyFeeComputed + cntyRegFeeCompute + electricFeeRateComputed;
            }

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, fees.ToString());
            logger.Debug("oldFees = " + fees + debugInfo);
            logger.Debug("VehicleFeeResponse = " + response + debugInfo);
            logger.Debug("EXIT" + debugInfo);
        }

        /// <summary>
        /// Picks which flat admin fees (administrative, cab card, plate, sticker) apply to this
        /// supplement and service type. The amounts are then loaded for Pellavel at the month of the
        /// bill receipt date.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");

            String supplementType = request.getSupplementType();
            String serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);
            VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
            VehicleBase oldVehicle = request.getVehicleFee().getOldVehicleBase();
            FleetBase newFleet = request.getFleetFee().getNewFleet();
            // Collects the names of the admin fee types that apply. Each of the four rules below
            // adds at most one name, so the list holds zero to four entries.
            List<string> defaultkeys = new List<String>();
            Query query = request.getQuery();
            var tear = request.getQuery().TearFlag;
            Boolean anniversary = false;

            // Anniversary means a RENEWAL supplement whose renewal plate year equals the
            // registration year. Because the ifs are nested without braces, the inner test runs
            // only for a renewal, and anniversary stays false for every other supplement type.
            if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL))
                if (query.RenewalPlateCCYY == request.getQuery().getRegYear())
                    anniversary = true;

            // The first two branches are empty and only end the else-if chain. An anniversary
            // renewal with a new plate, or a renewal supplement whose service is add, renewal or
            // amend vehicle, therefore gets no administrative fee.
            if (anniversary && newVehicle.NewPlateF == "Y")
            {
                //do nothing
            }
            else if (StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType,
                    SupplementServiceTypes.ADD_VEHICLE, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AMEND_VEHICLE))
            {
                //do nothing
            }
            else if (StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.NEW_REGISTRANT, SupplementServiceTypes.NFL, SupplementServiceTypes.ADD_VEHICLE)
                    || StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) &&
                    StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE)
                    || supplementType == SupplementServiceTypes.FLEET_TRANSFER
                    || supplementType == SupplementServiceTypes.ADD_WITH_TRANSFER
                    || StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) &&
                    StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.ADD_VEHICLE))
            {
                // The administrative fee applies to new registrant, NFL or add-vehicle
                // supplements; a combined supplement with add-vehicle service; fleet transfer or
                // add-with-transfer, which are compared case-sensitively with ==; or an error
                // correction with add-vehicle service. A delete-vehicle service still gets none.
                if (!StringUtils.equalsIgnoreCase(serviceType, SupplementServiceTypes.DELETE_VEHICLE))
                {
                    defaultkeys.Add(AdminFeeTypesInFees.AdminFee);
                }
            }

            // Cab card: because && binds tighter than ||, this reads as (supplement not in the
            // excluded list) OR (combined with amend service) OR (renewal with renewal or amend
            // service, a new plate and no anniversary). The new-plate and anniversary tests apply
            // only to the last term, so any supplement outside the list qualifies on the first
            // term alone.
            if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.CHANGE_CARRIER_TYPE, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.DUPLICATE_CAB_CARD,
                            SupplementServiceTypes.WEIGHT_CHANGE, SupplementServiceTypes.VINCOR, SupplementServiceTypes.NAME_CHANGE, SupplementServiceTypes.FLEET_TRANSFER) ||
                StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME) ||
                StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.RENEWAL, SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE)
                && newVehicle.NewPlateF == "Y" && !anniversary)
            {
                // Delete-vehicle service is excluded with a case-sensitive ==, unlike most
                // comparisons in this method.
                if (serviceType != SupplementServiceTypes.DELETE_VEHICLE)
                {
                    defaultkeys.Add(AdminFeeTypesInFees.CabCard);
                }
            }

            if (newVehicle.NewPlateF == "Y")
            {
                // The plate fee requires NewPlateF to be exactly "Y". Within that, precedence
                // groups the test into four OR terms: a supplement that is not a duplicate-plate,
                // add-with-transfer or amend type; a combined supplement with amend service; an
                // error correction with TRF service; or a renewal with amend service outside an
                // anniversary.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME) ||
                StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME) ||
                StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && serviceType == SupplementServiceTypes.TRF ||
                StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE) && !anniversary)
                {
                    defaultkeys.Add(AdminFeeTypesInFees.PlateFee);
                }
            }

            // The sticker fee applies for a new plate or a new sticker. Its exclusion list adds
            // duplicate sticker and duplicate cab card. Its error-correction and renewal terms
            // also require a new plate, so a sticker-only change can qualify only through the
            // first two terms.
            if (newVehicle.NewPlateF == "Y" || newVehicle.NewStickerFlag == "Y")
            {
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.DUPLICATE_PLATE, SupplementServiceTypes.ADD_WITH_TRANSFER, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME, SupplementServiceTypes.DUPLICATE_STICKER, SupplementServiceTypes.DUPLICATE_CAB_CARD) ||
                StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AMEND_VEHICLE, SupplementServiceTypes.AME) ||
                StringUtils.equalsIgnoreCase(query.getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION) && newVehicle.NewPlateF == "Y" && serviceType == SupplementServiceTypes.TRF ||
                StringUtils.equalsIgnoreCase(supplementType, SupplementServiceTypes.RENEWAL) && StringUtils.equalsIgnoreCaseOr(serviceType, SupplementServiceTypes.AME, SupplementServiceTypes.AMEND_VEHICLE) && newVehicle.NewPlateF == "Y" && !anniversary)
                {
                    defaultkeys.Add(AdminFeeTypesInFees.StickerFee);
                }
            }

            // The admin fee map is loaded only when at least one fee type was chosen. With an
            // empty list, setAdminFeeMap is not called, so the response keeps whatever map it
            // already held.
            if (defaultkeys != null && !defaultkeys.Equals("") && defaultkeys.Count != 0)
            {
                // Amounts are fetched for Pellavel whatever the query's base jurisdiction, keyed
                // by the bill receipt date as formatted by getDateAsYYYYMM.
                Dictionary<String, decimal> adminFeeMap = getAdminFees(defaultkeys, Jurisdictions.PELLAVEL, DateTimeUtil.getDateAsYYYYMM(request.getQuery().getBillReceiptDate()));
                logger.Debug("AdminFeeMap = " + adminFeeMap);
                response.setAdminFeeMap(adminFeeMap);
            }

        }

    }
}
