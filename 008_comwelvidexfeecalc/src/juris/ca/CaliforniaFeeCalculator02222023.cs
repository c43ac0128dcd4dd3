/*
 * Computes a vehicle's fees for its new registration and its credit from the existing
 * registration, then combines them into a final fee scaled by the jurisdiction's percent of
 * travel. getNewFees and getCreditFees each look up as many as six fee components through the
 * inherited getFeeRate. They choose components by maximum gross weight, split at 10000, and by the
 * query's business service type. They write inputs, lookup keys, intermediates and the unscaled
 * total into the VehicleFeeResponse under HandCalcKeys. roundFinalFees takes those totals, may
 * replace the credit with a stored value read back from the response, and writes the final, credit
 * and excess amounts. The response is the only output of all three methods.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.dto;

namespace com.welvidex.feecalc.juris.ca
{

    /// <summary>
    /// Uses getFeeRate, getYearsSincePurchage, roundFee, roundToCents, roundPercentageTravel and
    /// debugKey from the base calculator; none of them are defined in this class.
    /// </summary>
    public class CaliforniaFeeCalculator02222023 : CaliforniaFeeCalculator06012020
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CaliforniaFeeCalculator02222023));

        /// <summary>
        /// Builds the new-registration fee. Years of service run from the purchase date to the
        /// fleet's effective date. The six components are summed without percent travel into
        /// NEW_FEE_BEFORE_ROUND, and roundFinalFees applies the scaling later.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string appendString = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + appendString);
            logger.Debug("FleetBase = " + fleet + appendString);
            logger.Debug("Jurisdiction = " + jurisdiction + appendString);
            logger.Debug("WeightGroup = " + weightGroup + appendString);
            logger.Debug("VehicleBase = " + vehicle + appendString);
            int yearsOfService = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsOfService.ToString());
            logger.Debug("YearsInService = " + yearsOfService);
            // Maximum gross weight comes from the weight group table for the vehicle's group
            // number and jurisdiction, not from the vehicle itself. Every weight branch below
            // tests this value.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);
            int unLadenWeight = vehicle.getUnladenWeight();
            response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unLadenWeight.ToString());
            logger.Debug("VehicleUnlaedenWeight = " + unLadenWeight);
            double unLadenWeightFee = 0;
            // Only vehicles up to 10000 take the unladen weight fee. Because the weights are
            // integers, this test and the > 10000 test on the CVRA branch are exact complements,
            // so a vehicle gets this fee or the CVRA weight fee but never both. The lookup uses
            // unladen weight, the axle class and the full, uncapped month count.
            if (maximumGrossWeight < 10001)
            {
                // The key string joins the lookup arguments so the fee table row that was used can
                // be traced in the hand-calculation output.
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY,
                    jurisdiction.getJurisdiction() + FeeTypes.UF + VehicleTypes.AA +
                    getVehicleAxles(vehicle) + CarrierTypes.ALL + CommadityClasses.A + 0 +
                    vehicle.getFeeComputationDate() + unLadenWeight + vehicle.getMonths() + true);
                unLadenWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
                    FeeTypes.UF, VehicleTypes.AA, getVehicleAxles(vehicle), CarrierTypes.ALL,
                    CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unLadenWeight,
                    vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, unLadenWeightFee.ToString() ?? "");
                logger.Debug("VehicleUnlaedenWeightFee = " + unLadenWeightFee);
            }

            double registrationFees = 0;
            // Amendments, carrier type changes and weight changes skip the registration fee, which
            // then stays 0 in the total. Vehicles above 10000 are looked up as type TT and lighter
            // ones as AA. Months are capped at 12, so a 15 month registration is charged as 12.
            if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) &&
                !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) &&
                !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY,
                    jurisdiction.getJurisdiction() + FeeTypes.RF +
                    (maximumGrossWeight > 10000
                        ? VehicleTypes.TT
                        : VehicleTypes.AA) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                    vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                registrationFees = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF,
                    maximumGrossWeight > 10000
                        ? VehicleTypes.TT
                        : VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(),
                    true);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, registrationFees.ToString() ?? "");
                logger.Debug("VehicleRegistrationFee = " + registrationFees);
            }

            double cvraFees = 0;
            double ctipFees = 0;
            double cvraWeightFee = 0;
            // Heavier vehicles take the CVRA weight fee for every service type, using uncapped
            // months. The flat CVRA fee and the CTIP fee nested inside are skipped for the same
            // three service types as the registration fee.
            if (maximumGrossWeight > 10000)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF +
                                                                           VehicleTypes.AA + 0 + CarrierTypes.ALL +
                                                                           CommadityClasses.A + 0 +
                                                                           vehicle.getFeeComputationDate() +
                                                                           maximumGrossWeight + vehicle.getMonths() +
                                                                           true);
                cvraWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF,
                    VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE, cvraWeightFee.ToString() ?? "");
                logger.Debug("CVRAMotorVehicleWeightFee = " + cvraWeightFee);
                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) &&
                    !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) &&
                    !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.GF + VehicleTypes.AA + 0 +
                        CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        0 + vehicle.getMonths() + true);
                    // The CVRA fee lookup passes 0 in the weight position, so its rate depends
                    // only on the date and on months capped at 12.
                    cvraFees = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.AA,
                        0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0,
                        vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE, cvraFees.ToString() ?? "");
                    logger.Debug("CVRAMotorVehicleFee = " + cvraFees);

                    // The CTIP fee needs three tests to pass before it is looked up: the vehicle
                    // type is not BS, the main frame body style is not matched as TOW or PICK, and
                    // the vehicle is not a wrecker.
                    if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    {
                        if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW,
                            TnRVehicleTypes.PICK))
                        {
                            if (!vehicle.IsWrecker)
                            {
                                response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE_KEY,
                                    jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA +
                                    0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                                    vehicle.getFeeComputationDate() + maximumGrossWeight +
                                    vehicle.getMonths() + "true");
                                ctipFees = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF,
                                    VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                    vehicle.getFeeComputationDate(), maximumGrossWeight,
                                    vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                                response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE, ctipFees.ToString() ?? "");
                                logger.Debug("CTIPMotorVehicleFee = " + ctipFees);
                            }
                        }
                    }
                }
            }

            double licenceFee = 0;
            // The licence fee uses the same service type exclusion. Its rate is looked up with
            // years of service in the weight position and a fixed 12 months, from table UR up to
            // 10000 and from TR above. It is then turned into a price-based annual fee and
            // prorated by months.
            if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) &&
                !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) &&
                !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
            {
                if (maximumGrossWeight < 10001)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.UR + VehicleTypes.AA + 0 +
                        CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        yearsOfService + 12 + true);
                    licenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR,
                        VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), yearsOfService, 12, true);
                    logger.Debug("VehicleLicenceFee from database = " + licenceFee);
                } // Vehicle is a CVRA
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 +
                        CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsOfService +
                        12 + true);
                    licenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA,
                        0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                        yearsOfService, 12, true);
                    logger.Debug("VehicleLicenceFee from database = " + licenceFee);
                }

                double purchasePrice = vehicle.getPurchasePrice();
                logger.Debug("Vehicle Purchase price = " + purchasePrice);
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, purchasePrice.ToString() ?? "");
                // See getRoundedPurchasePrice: a price of 25349.99 becomes 25300, and 25400
                // becomes 25500.
                purchasePrice = getRoundedPurchasePrice(purchasePrice);
                logger.Debug("Rounded Vehicle Purchase price = " + purchasePrice);                
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, purchasePrice.ToString() ?? "");
                // The table rate is read as a value per 10000 of price. A rate of 65 gives 0.0065,
                // and times a rounded price of 25300 that gives 164.45 before roundFee.
                licenceFee = licenceFee / 10000d;
                logger.Debug("VehicleLicenceFee = " + licenceFee + " * "
                             + purchasePrice);
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, licenceFee + " * "
                                                                                     + purchasePrice);
                licenceFee = licenceFee * purchasePrice;
                licenceFee = roundFee(licenceFee);
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, licenceFee.ToString() ?? "");
                // The formula and fee keys are set again with the prorated values, so the response
                // keeps only the last pair. An annual fee of 164.45 over 6 months gives 82.225
                // before the second roundFee.
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, licenceFee + " * "
                                                                                     + vehicle.getMonths() + " / "
                                                                                     + 12);
                licenceFee = (licenceFee * vehicle.getMonths()) / 12;
                licenceFee = roundFee(licenceFee);
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, licenceFee.ToString() ?? "");
                logger.Debug("VehicleLicenceFee = " + licenceFee);
            }
            
            // Percent travel is rounded and stored for the hand calculation only; newFees below is
            // not multiplied by it.
            double percentTravel = jurisdiction.getPercentTravelNew();
            percentTravel = roundPercentageTravel(percentTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, unLadenWeightFee + "+" + registrationFees + "+" + cvraWeightFee + "+"
                                                                      + cvraFees + "+" + ctipFees + "+" + licenceFee);

            // Components that were skipped still hold their initial 0, so the sum is valid for
            // every branch combination.
            double newFees = unLadenWeightFee + cvraWeightFee + registrationFees + licenceFee + ctipFees + cvraFees;
            logger.Debug("newFees = (" + unLadenWeightFee + "+" + cvraWeightFee + "+" + registrationFees + "+" + licenceFee
                         + "+" + ctipFees + "+" + cvraFees + ")");
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Collapses the axle count into the two classes used by the unladen fee lookup. More than
        /// two axles gives 3, and any other count, including 0 or 1, gives 2.
        /// </summary>
        private int getVehicleAxles(VehicleBase vehicle)
        {
            if (vehicle.getAxels() > 2)
            {
                return 3;
            }
            return 2;
        }

        /// <summary>
        /// Builds the credit for the existing registration along the same steps as getNewFees,
        /// writing OLD_VEHICLE keys. PLATE_TRANSFER is added to every service type exclusion, and
        /// years of service run to the fee computation date rather than to the fleet effective
        /// date.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string appendString = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + appendString);
            logger.Debug("feeCalcBusinessService = " + query.getFeeCalcBusinessService());
            logger.Debug("FleetBase = " + fleet + appendString);
            logger.Debug("Jurisdiction = " + jurisdiction + appendString);
            logger.Debug("WeightGroup = " + weightGroup + appendString);
            logger.Debug("VehicleBase = " + vehicle + appendString);
            double creditFees = 0;
            // With zero or negative months no lookup runs, and only a credit of 0 is written to
            // CREDIT_FEE_BEFORE_ROUND.
            if (vehicle.getMonths() > 0)
            {
                int yearsOfService = getYearsSincePurchage(vehicle.getPurchaseDate(),
                    vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsOfService.ToString());
                logger.Debug("YearsInService = " + yearsOfService);
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(),
                    jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);
                int unLadenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unLadenWeight.ToString());
                logger.Debug("VehicleUnlaedenWeight = " + unLadenWeight);
                double unLadenWeightFee = 0;
                if (maximumGrossWeight < 10001)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.UF + VehicleTypes.AA +
                        getVehicleAxles(vehicle) + CarrierTypes.ALL + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + unLadenWeight + vehicle.getMonths() + true);
                    unLadenWeightFee = getFeeRate(jurisdiction.getJurisdiction(),
                        FeeTypes.UF, VehicleTypes.AA, getVehicleAxles(vehicle), CarrierTypes.ALL,
                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unLadenWeight,
                        vehicle.getMonths(), true);
                }
                // Unlike in getNewFees, this value is written even when the branch above was
                // skipped, so heavier vehicles record 0 here.
                response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, unLadenWeightFee.ToString() ?? "");
                logger.Debug("VehicleUnlaedenWeightFee = " + unLadenWeightFee);

                double registrationFees = 0;
                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) &&
                    !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) &&
                    !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) &&
                    !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.RF +
                        (maximumGrossWeight > 10000
                            ? VehicleTypes.TT
                            : VehicleTypes.AA) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                        vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() +
                        false);
                    registrationFees = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF,
                        maximumGrossWeight > 10000
                            ? VehicleTypes.TT
                            : VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(),
                        false);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, registrationFees.ToString() ?? "");
                    logger.Debug("VehicleRegistrationFee = " + registrationFees);
                }

                double cvraFees = 0;
                double ctipFees = 0;
                double cvraWeightFees = 0;
                int monthsForCalc;
                // For an add-with-transfer supplement, or for a combined supplement on a plate
                // transfer, one month is taken off the credit period. Only the CVRA weight fee
                // uses monthsForCalc; the CVRA, CTIP, registration and licence lookups still use
                // the vehicle's month count.
                if ((SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) |
                     (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(),
                         SupplementServiceTypes.COMBINED) &&
                      StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(),
                          ServiceTypes.PLATE_TRANSFER))))
                {
                    monthsForCalc = vehicle.getMonths() - 1;
                }
                else
                {
                    monthsForCalc = vehicle.getMonths();
                }

                if (maximumGrossWeight > 10000)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0 +
                        CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                        maximumGrossWeight + monthsForCalc + true);

                    // When the reduction leaves 0 months, as with a 1 month credit on a transfer,
                    // the weight fee is set to 0 without calling getFeeRate.
                    if (monthsForCalc == 0)
                    {
                        cvraWeightFees = 0;
                    }else{
                        cvraWeightFees = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF,
                        VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), maximumGrossWeight, monthsForCalc, true);
                    }
                    
                    response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE, cvraWeightFees.ToString() ?? "");
                    logger.Debug("CVRAMotorVehicleWeightFee = " + cvraWeightFees);
                    if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) &&
                        !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) &&
                        !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) &&
                        !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.GF + VehicleTypes.AA + 0 +
                            CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                            0 + vehicle.getMonths() + true);
                        cvraFees = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF,
                            VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), 0, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(),
                            true);
                        response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE, cvraFees.ToString() ?? "");
                        logger.Debug("CVRAMotorVehicleFee = " + cvraFees);

                        if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                        {
                            if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle,
                                TnRVehicleTypes.TOW, TnRVehicleTypes.PICK))
                            {
                                if (!vehicle.IsWrecker)
                                {
                                    response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE_KEY,
                                        jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA +
                                        0 + CarrierTypes.ALL + CommadityClasses.A + 0 +
                                        vehicle.getFeeComputationDate() + maximumGrossWeight +
                                        vehicle.getMonths() + true);
                                    ctipFees = getFeeRate(jurisdiction.getJurisdiction(),
                                        FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL,
                                        CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                        maximumGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                                    response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE, ctipFees.ToString() ?? "");
                                    logger.Debug("CTIPMotorVehicleFee = " + ctipFees);
                                }
                            }
                        }
                    }
                    
                }

                double licenceFee = 0;
                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) &&
                    !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) &&
                    !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) &&
                    !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    if (maximumGrossWeight < 10001)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.UR + VehicleTypes.AA + 0 +
                            CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() +
                            yearsOfService + 12 + true);
                        licenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR,
                            VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), yearsOfService, 12, true);
                        logger.Debug("VehicleLicenceFee from database = " + licenceFee);
                    } // Vehicle is a CVRA
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY,
                            jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 +
                            CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + yearsOfService + 12 + true);
                        licenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR,
                            VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), yearsOfService, 12, true);
                        logger.Debug("VehicleLicenceFee from database = " + licenceFee);
                    }

                    var purchasePrice = vehicle.getPurchasePrice();
                    response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, purchasePrice.ToString() ?? "");
                    logger.Debug("Vehicle Purchase price = " + purchasePrice);
                    // The rounded price passes through a float cast before it is stored back, so
                    // it carries float precision from here on.
                    purchasePrice = (float)getRoundedPurchasePrice(purchasePrice);
                    response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, purchasePrice.ToString() ?? "");
                    logger.Debug("Rounded Vehicle Purchase price = " + purchasePrice);
                    licenceFee = licenceFee / 10000d;
                    logger.Debug("VehicleLicenceFee = " + licenceFee + " * "
                                 + purchasePrice);
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, licenceFee + " * "
                                                                                         + purchasePrice);
                    licenceFee = licenceFee * purchasePrice;
                    licenceFee = roundFee(licenceFee);
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, licenceFee.ToString() ?? "");

                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, licenceFee + " * "
                                                                                         + vehicle.getMonths() + " / "
                                                                                         + 12);
                    // Proration uses the vehicle's full month count, not the reduced
                    // monthsForCalc.
                    licenceFee = (licenceFee * vehicle.getMonths()) / 12;
                    licenceFee = roundFee(licenceFee);
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, licenceFee.ToString() ?? "");
                    logger.Debug("VehicleLicenceFee = " + licenceFee);
                }

                double percentTravel = jurisdiction.getPercentTravelOld();
                percentTravel = roundPercentageTravel(percentTravel);
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, unLadenWeightFee + "+" + registrationFees + "+" + cvraWeightFees + "+"
                                                                            + cvraFees + "+" + ctipFees + "+" +
                                                                            licenceFee);
                logger.Debug("newFees = (" + unLadenWeightFee + "+" + cvraWeightFees + "+" + registrationFees + "+"
                             + licenceFee + "+" + ctipFees + "+" + cvraFees + ")");
                // As with new fees, the credit is summed without percent travel, and
                // roundFinalFees applies the scaling.
                creditFees = unLadenWeightFee + cvraWeightFees + registrationFees + licenceFee + ctipFees + cvraFees;
            }
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString() ?? "");
            logger.Debug("creditFees = " + creditFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Rounds a price to an odd number of hundreds. The price is truncated to whole hundreds,
        /// and if that count is even it is raised by one hundred. For example, 25349.99 gives 253
        /// hundreds, which is odd, so the result is 25300. A price of 25400 gives 254 hundreds,
        /// which is even, so the result is 25500.
        /// </summary>
        public double getRoundedPurchasePrice(double x)
        {
            // The cast applies to x before the division, so the fraction is dropped first and
            // integer division then removes the last two digits.
            int purchasePriceSplit = (int) x / 100;
            if (purchasePriceSplit % 2 == 0)
            {
                purchasePriceSplit++;
            }
            x = purchasePriceSplit * 100;
            return x;
        }

        public double calculateInterest(InterestReateObj[] interestReateObj, double totalDueCalc, DateTime startDate, DateTime endDate)
        {
            return 0;
        }

        /// <summary>
        /// The numeric parameters are local copies, so reassigning them has no effect for the
        /// caller. Every result is written back into the response through setExistingValue.
        /// </summary>
        public override void roundFinalFees(double newFees, double creditFees, double finalFees, double excessCreditFees, Jurisdiction jurisdiction, VehicleFeeResponse response, bool creditSupplement, VehicleFeeRequest request)
        {
            // When the response holds a credit without percent travel applied, it replaces the
            // credit passed in and is capped at newFees, and the overflow becomes excess credit. A
            // credit of 300 against new fees of 200 gives a credit of 200 and an excess of 100.
            var creditFeeWithoutPerc = response.get(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC);
            double creditWithoutPerc = 0;
            if(!StringUtils.isEmpty(creditFeeWithoutPerc))
            {
                creditWithoutPerc = Convert.ToDouble(creditFeeWithoutPerc);
                creditFees = creditWithoutPerc;
                if ((creditFees) > (newFees))
                {
                    excessCreditFees = creditFees - (newFees);
                    creditFees = newFees;
                }
            }
            // Saves the capped credit before any scaling, for the excess calculation in the credit
            // supplement path.
            var originalCreditFeesPostRounding = creditFees;
            // For a deleted vehicle, the rounded amount is the credit alone scaled by percent
            // travel. The credit final fee is fixed at 0.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
            {
                // For a vehicle deletion the credit is scaled by percent travel and rounded.
                // The final credit fee is forced to 0.
                finalFees = roundFee(creditFees * (jurisdiction.getPercentTravelNew() / 100d));

                response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, 0.ToString() ?? "");

                // When the request's jurisdiction differs from the query's base jurisdiction and
                // Settings.AllowForeignJurStoredCredit is on, a positive amount moves to
                // CREDIT_EXCESS_FEE and the rounded fee becomes 0.
                if (!request.getJurisdiction().getJurisdiction().Equals(request.getQuery().getBaseJurisdiction()) && Settings.AllowForeignJurStoredCredit) 
                {
                    if (finalFees > 0)
                    {
                        response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, finalFees.ToString() ?? "");
                        finalFees = 0;
                    }
                }

                response.setExistingValue(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, finalFees.ToString() ?? "");
            }
            else
            {
                // The net of new fees minus credit is scaled by the unrounded percent travel. New
                // fees of 500 and a credit of 200 at 40 percent give 300 times 0.4, which is 120,
                // before roundFee.
                finalFees = (newFees - creditFees) * (jurisdiction.getPercentTravelNew() / 100d);
                response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, "(" + newFees + "-" + creditFees + ") * " + "(" + jurisdiction.getPercentTravelNew() + "/" + 100 + ")");
                response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, finalFees.ToString() ?? "");
                finalFees = roundFee(finalFees);
                response.setExistingValue(HandCalcKeys.FINAL_FEE_AFTER_ROUND, finalFees.ToString() ?? "");
                response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND,finalFees.ToString() ?? "");
                // For a credit supplement, the new fee is scaled by percent travel and rounded to
                // cents, and the credit is rebuilt as the scaled new fee minus the final fee. With
                // 500 at 40 percent and a final fee of 120, the new fee becomes 200 and the credit
                // becomes 80.
                if (creditSupplement)
                {
                    newFees = roundToCents(newFees * jurisdiction.getPercentTravelNew() / 100d);
                    response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFees.ToString() ?? "");
                    creditFees = (newFees) - finalFees;
                    // If rounding leaves the final fee above the scaled new fee, the new fee is
                    // raised by the shortfall and the credit is set to 0. A scaled new fee of
                    // 100.00 against a final fee of 100.50 gives a new fee of 100.50 and a credit
                    // of 0.
                    if(creditFees < 0) 
                    {
                        newFees = newFees - creditFees;
                        creditFees = creditFees - creditFees;
                        response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFees.ToString() ?? "");
                    }
                    response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, creditFees.ToString() ?? "");
                    // Excess credit is the capped credit plus the excess, scaled by percent
                    // travel, minus the credit just rebuilt. With new fees of 200, a credit of
                    // 200, an excess of 100 and 40 percent, the final fee is 0 and the credit is
                    // 80, so the excess is 300 times 0.4 minus 80, which is 40.
                    if (excessCreditFees > 0)
                    {
                        originalCreditFeesPostRounding = (originalCreditFeesPostRounding + excessCreditFees) * jurisdiction.getPercentTravelNew() / 100d;
                        excessCreditFees = roundToCents(originalCreditFeesPostRounding - creditFees);
                        response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, excessCreditFees.ToString() ?? "");
                    }
                }
            }
        }

        /// <summary>
        /// Adds no further rounding and returns the new fee already held in the response.
        /// </summary>
        public override double roundLogic(VehicleBase newVehicle, VehicleFeeResponse response, VehicleFeeCalculator newCalculator)
        {
            return response.getNewFees();
        }

        /// <summary>
        /// Returns the credit fee unchanged.
        /// </summary>
        public override double creditRoundLogic(VehicleBase newVehicle, double creditFee)
        {
            return creditFee;
        }
    }
}
