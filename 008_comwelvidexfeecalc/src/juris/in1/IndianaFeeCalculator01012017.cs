/*
 * Computes the Indiana fee charged for a vehicle's new registration and the credit for its old
 * one, by overriding two fee methods of the parent calculator. Both methods follow the same path.
 * They look up the maximum registered weight and round the travel percentage. They then choose a
 * rate category: private bus, wrecker or tow, or general truck. Next they fetch a fee rate and,
 * for some categories, an ownership tax rate, both through the inherited getFeeRate. The result is
 * (fee + tax) × percent / 100. Lookup keys, rates, the formula text and the unrounded result are
 * written into the response as a hand-calculation trail.
 */
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.in1
{
    /// <summary>
    /// Replaces the parent's new-fee and credit-fee calculations with a category-based lookup that
    /// adds an ownership tax to the base fee rate, with wrecker and tow vehicles priced from their
    /// own rate category.
    /// </summary>
    public class IndianaFeeCalculator01012017 : IndianaFeeCalculator01012016
    {
        /// <summary>
        /// Logger for this class, so debug output names this calculator rather than the parent.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(IndianaFeeCalculator01012017));



        /// <summary>
        /// Fills the NEW_* entries of the response for the vehicle being registered. It ends with
        /// the unrounded new fee and does not return it; the response is the only output.
        /// </summary>
        public override void getNewFees(busobj.Query query, busobj.FleetBase fleet, busobj.Jurisdiction jurisdiction, busobj.WeightGroupBase weightGroup, busobj.VehicleBase vehicle, dto.VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            double feeRate = 0.0;
            double taxFeeRate = 0.0;

            // The vehicle's weight group number is turned into a weight for this jurisdiction.
            // That weight is both part of the rate key and the threshold for the light-truck tax
            // exemption below.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(constants.HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());

            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

            double newPercentTravel = jurisdiction.getPercentTravelNew();

            // The raw percentage is stored before rounding, so the trail shows the unrounded
            // figure, while the fee formula uses the rounded value from the next line.
            response.set(constants.HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, newPercentTravel + "");
            newPercentTravel = this.roundPercentageTravel(newPercentTravel);
            logger.Debug("After rounding Mileage Percentage = " + newPercentTravel);
            string serviceType = query.getSupplementType();
            bool isGGChange = false;
            // Because && binds tighter than ||, this is true for an amend-vehicle supplement, or
            // for a combined supplement whose response service type is amend-vehicle.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), constants.SupplementServiceTypes.AMEND_VEHICLE) || StringUtils.equalsIgnoreCase(query.getSupplementType(), constants.SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), constants.SupplementServiceTypes.AMEND_VEHICLE))
            {
                // Weight of the previous registration, taken from the old vehicle and old weight
                // group held on the response, and compared with the weight being registered now.
                int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (oldWeight != maximumRegisteredWeight)
                {
                    isGGChange = true;
                }
            }
            // Private-carrier buses are priced from the bus category with carrier code "P" and no
            // ownership tax. Buses under other carriers fall through to the general branch.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()) && CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()))
            {
                // The key string concatenates the same values, in the same order, as the
                // getFeeRate arguments on the next statement. Any change to those arguments should
                // be mirrored here so the trail matches the lookup.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.BS + "0" + "P" + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + "True");

                feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.BS, 0, "P", CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + debugKey);
            }
            else if ((query.getBaseJurisdiction() == Jurisdictions.NEW_YORK && (StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW) || (string.IsNullOrEmpty(vehicle.SpecialUseField) == false && (StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, "W"))))) || vehicle.IsWrecker)
            {

                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.WR + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + "True");

                feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + debugKey);

                // Wreckers pay the ownership tax in every case, looked up with the TF fee type
                // under the same wrecker category and weight as the base fee.
                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + VehicleTypes.WR + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + "True");

                taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, taxFeeRate + "");
                logger.Debug("taxFeeRate = " + taxFeeRate);

            }
            else
            {

                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.TT + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + "True");

                feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_FEE_RATE, feeRate + "");
                logger.Debug("feeRate = " + feeRate + debugKey);

                // Light trucks at or under 11000 pounds, and buses, pay no ownership tax. For
                // example, a light truck at 11000 gets a tax rate of 0, while one at 11001 has its
                // tax looked up. In this method no tax entries are written to the response when
                // the tax is zero.
                if ((VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()) && maximumRegisteredWeight <= 11000) || VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    taxFeeRate = 0.0;
                }
                else
                {
                    response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + VehicleTypes.TT + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + "True");

                    taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_OWNERSHIP_TAX_FEE, taxFeeRate + "");
                    logger.Debug("taxFeeRate = " + taxFeeRate);
                }
            }

            // The formula is recorded as text with the rounded percentage. For fee 100, tax 50 and
            // 40 percent, it reads "(100+50)*(40/100)".
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + feeRate + "+" + taxFeeRate + ")" + "*(" + newPercentTravel + "/" + (100) + ")");
            // Continuing the example, (100 + 50) × 40 / 100.0 = 60.0. Division by 100.0 keeps the
            // result in double precision.
            double newFees = ((feeRate + taxFeeRate) * newPercentTravel / 100.0);
            // Only the unrounded amount is stored; no rounding is applied in this method.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);

            logger.Debug("EXIT" + debugKey);

        }



        /// <summary>
        /// Fills the CREDIT_* and OLD_* entries for the vehicle's previous registration, using the
        /// old travel percentage and the same category rules as getNewFees.
        /// </summary>
        public override void getCreditFees(busobj.Query query, busobj.FleetBase fleet, busobj.Jurisdiction jurisdiction, busobj.WeightGroupBase weightGroup, busobj.VehicleBase vehicle, dto.VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // Stays 0 when the vehicle has no months, so the credit recorded at the end is "0".
            double oldFees = 0.0;

            // With zero or negative months, no weight, percentage, rate or formula entries are
            // written, and only the zero credit is recorded.
            if (vehicle.getMonths() > 0)
            {
                double feeRate = 0.0;
                double taxFeeRate = 0.0;
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                // The old travel percentage, unlike getNewFees, which uses the new one.
                double oldPercentTravel = jurisdiction.getPercentTravelOld();

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, oldPercentTravel + "");

                oldPercentTravel = this.roundPercentageTravel(oldPercentTravel);
                logger.Debug("After rounding Mileage Percentage = " + oldPercentTravel);
                string serviceType = query.getSupplementType();
                bool isGGChange = false;
                // Uses the same precedence as in getNewFees: amend-vehicle, or combined with an
                // amend-vehicle response service type. Here both the old and new weights come from
                // the response rather than from the current vehicle.
                if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), constants.SupplementServiceTypes.AMEND_VEHICLE) || StringUtils.equalsIgnoreCase(query.getSupplementType(), constants.SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), constants.SupplementServiceTypes.AMEND_VEHICLE))
                {
                    int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (oldWeight != newWeight)
                    {
                        isGGChange = true;
                    }
                }

                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()) && CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()))
                {

                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.BS + "0" + "P" + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + "True");

                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.BS, 0, "P", CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate + "");
                    logger.Debug("feeRate = " + feeRate + debugKey);

                    // For a private-carrier bus, a zero ownership tax is still written to the
                    // response, so the credit trail always has a tax entry on this path.
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate + "");
                    logger.Debug("taxFeeRate = " + taxFeeRate);
                }
                else if ((query.getBaseJurisdiction() == Jurisdictions.NEW_YORK && (StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW) || (string.IsNullOrEmpty(vehicle.SpecialUseField) == false && (StringUtils.equalsIgnoreCaseOr(vehicle.SpecialUseField, "W"))))) || vehicle.IsWrecker)
                {

                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.WR + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + "True");

                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate + "");
                    logger.Debug("feeRate = " + feeRate + debugKey);

                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + VehicleTypes.WR + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + "True");

                    taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.WR, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate + "");
                    logger.Debug("taxFeeRate = " + taxFeeRate);
                }
                else
                {
                    response.set(HandCalcKeys.CREDIT_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.TT + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + "True");

                    feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.CREDIT_FEE_RATE, feeRate + "");
                    logger.Debug("feeRate = " + feeRate + debugKey);

                    // Same exemption as for new fees: light trucks at or under 11000 pounds, and
                    // buses, pay no tax. Unlike getNewFees, the zero tax is recorded here.
                    if ((VehicleTypes.LIGHT_TRUCK.Equals(vehicle.getVehicleType()) && maximumRegisteredWeight <= 11000) || VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    {
                        taxFeeRate = 0.0;
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate + "");
                        logger.Debug("taxFeeRate = " + taxFeeRate);

                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TF + VehicleTypes.TT + "0" + CarrierTypes.ALL + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() + vehicle.getMonths().ToString() + "True");

                        taxFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TF, VehicleTypes.TT, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_OWNERSHIP_TAX_FEE, taxFeeRate + "");
                        logger.Debug("taxFeeRate = " + taxFeeRate);
                    }
                }

                // Same formula as the new fee, with the old percentage. For example, fee 80, tax
                // 20 and 50 percent give "(80+20)*(50/100)", and oldFees becomes 50.0.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + feeRate + "+" + taxFeeRate + ")" + "*(" + oldPercentTravel + "/" + (100) + ")");
                oldFees = ((feeRate + taxFeeRate) * oldPercentTravel / 100.0);

            }

            // Written whether or not months were positive, so the response always holds an
            // unrounded credit value, which may be zero.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);

        }
    }
}
