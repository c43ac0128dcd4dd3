/*
 * Computes Dalvaro new-registration fees and credit fees for one vehicle in one jurisdiction,
 * writing each rate lookup key, rate, formula text and amount into the VehicleFeeResponse as it
 * goes. getNewFees first picks a registration path (custom harvester, or regular with either month
 * pro-rating or travel-percent share), then adds either an age-banded CMV fee inside the base
 * jurisdiction or a commercial vehicle fee outside it. getCreditFees works out the months being
 * credited (from fleet expiry on a vehicle delete), and when that count is positive credits the
 * registration fee share plus, outside the base, the commercial vehicle fee share. Both methods
 * rely on the inherited getFeeRate, roundPercentageTravel and debugKey, and share the fee type and
 * vehicle type fixed by getFeeType and getVehicleType.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.ks
{
    /// <summary>
    /// Registration fee lookups here use the fixed fee type CF and vehicle type AA. Fleet-to-fleet
    /// transfer and base-jurisdiction credit on fleet transfer are both switched off, and credit on
    /// delete depends on configuration.
    /// </summary>
    public class DalvaroFeeCalculator01012014 : DalvaroFeeCalculator01012000
    {
        /// <summary>
        /// Every debug line from both fee methods is suffixed with the debugKey built from the
        /// vehicle and jurisdiction, so interleaved calculations can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(DalvaroFeeCalculator01012014));
        /// <summary>
        /// Converting to decimal makes the two-place rounding happen in base 10. Convert.ToDecimal
        /// keeps 15 significant digits, so a double near 12.345 becomes exactly 12.345 and then
        /// rounds away from zero to 12.35, and -12.345 goes to -12.35. NaN, infinity or values
        /// beyond the decimal range make Convert.ToDecimal throw OverflowException.
        /// </summary>
        public override double roundFee(double r)
        {
            int numOfDecimal = 2;
            decimal decimalRoundValue = decimal.Round(Convert.ToDecimal(r), numOfDecimal, MidpointRounding.AwayFromZero);
            return (double)decimalRoundValue;
        }
        /// <summary>
        /// The vehicle argument is ignored; every vehicle gets CF, and any change here alters every
        /// registration and credit lookup key below.
        /// </summary>
        public string getFeeType(VehicleBase vehicle)
        {
            return FeeTypes.CF;
        }
        /// <summary>
        /// The vehicle argument is ignored, so every lookup that calls this uses AA regardless of
        /// the vehicle's own type.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle)
        {
            return VehicleTypes.AA;
        }
        /// <summary>
        /// Credit on delete is allowed only when the configured base jurisdiction matches Dalvaro,
        /// ignoring case; a missing setting gives false.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {

            // The setting is read on every call rather than stored, so a configuration change is
            // seen on the next call.
            String baseJurisdiction = ConfigManager.getProperty(ConfigManager.DRIVER_CONFIG, "BASE_JURISDICTION");

            if (StringUtils.equalsIgnoreCase(baseJurisdiction, Jurisdictions.DALVARO))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Unconditional: no vehicle or fleet data is consulted.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            return false;
        }

        /// <summary>
        /// Unconditional, like the transfer check above.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // Looked up from the vehicle's weight group number for this jurisdiction; it feeds
            // every rate lookup below and the 12,000 threshold that decides whether the CMV age
            // band applies.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());

            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
            // Only the regular registration path and the out-of-base commercial vehicle fee add to
            // this total. The harvester fee and the in-base CMV fee are written under their own
            // keys and are not included in NEW_FEE_BEFORE_ROUND.
            double newFees = 0.0;
            double combinedMileage = jurisdiction.getPercentTravelNew();

            // A Dalvaro-based CMV carrier pays full share: travel percent is forced to 100 before
            // any use, including the commercial vehicle fees further down.
            if ((query.getBaseJurisdiction().Equals(Jurisdictions.DALVARO)) && fleet.getCarrierType().Equals(CarrierTypes.CMV))
            {
                combinedMileage = 100.0;
            }


            // Plain string equality: only exactly "Y" takes the harvester path; null, blank or
            // lowercase "y" take the regular path.
            if (fleet.CustomHarvester != "Y")
            {

                // In the base jurisdiction, a PS vehicle with gross weight up to 12000 is charged
                // by months rather than by travel share, and on this branch the travel percent is
                // neither recorded nor rounded.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && vehicle.getGrossWeight() <= 12000 && vehicle.getVehicleType() == VehicleTypes.PS)
                {
                    // The key is the lookup arguments concatenated in the same order as the
                    // getFeeRate call below, so both must be changed together or the recorded key
                    // will not describe the rate used.
                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + StringUtils.ZERO + CarrierTypes.ALL + CommadityClasses.A + StringUtils.ZERO + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + StringUtils.TRUE);

                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());

                    logger.Debug("feeRate = " + feeRate + debugKey);


                    int FeeComputationDateInMonth = vehicle.getFeeComputationDateAsDate().Month;

                    int noOfMonths = vehicle.getMonths();

                    // Fee computation months after March that are not renewals are pro-rated by
                    // months, for example a rate of 120 over 8 months gives 120/12*8 = 80. A
                    // January to March date, or any renewal, gives the full rate.
                    if (FeeComputationDateInMonth > 3 && !StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.RENEWAL))
                    {
                        response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "/12 * " + noOfMonths);
                        // Both operands are doubles, so 12 does not cause integer truncation; a
                        // 5-month pro-ration of 100 gives 41.666…, left unrounded here.
                        newFees = Convert.ToDouble(feeRate) / 12 * Convert.ToDouble(noOfMonths);
                    }
                    else
                    {
                        response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() ?? "");
                        newFees = feeRate;
                    }
                    response.set(HandCalcKeys.NEW_WGT_FEE, newFees.ToString() ?? "");
                }
                else
                {
                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + StringUtils.ZERO + CarrierTypes.ALL + CommadityClasses.A + StringUtils.ZERO + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + StringUtils.TRUE);

                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());

                    logger.Debug("feeRate = " + feeRate + debugKey);

                    // The raw travel percent is recorded before rounding, while the formula text
                    // and amount use the rounded value from the inherited roundPercentageTravel.
                    response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, combinedMileage.ToString() ?? "");
                    combinedMileage = roundPercentageTravel(combinedMileage);
                    logger.Debug("After rounding Mileage Percentage = " + combinedMileage.ToString());

                    response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + combinedMileage.ToString() + "/" + StringUtils.ONE_HUNDRED.ToString() + ")");
                    // For example, a rate of 200 at a rounded travel percent of 40 gives
                    // 200*40/100 = 80.
                    newFees = (feeRate * combinedMileage) / 100;
                    response.set(HandCalcKeys.NEW_WGT_FEE, newFees.ToString() ?? "");


                }
            }
            else
            {
                // A custom harvester is charged only in the base jurisdiction; elsewhere nothing
                // is written for its registration. The lookup uses the fixed CH and AA types
                // rather than getFeeType and getVehicleType.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                {
                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CH + VehicleTypes.AA + StringUtils.ZERO + CarrierTypes.ALL + CommadityClasses.A + StringUtils.ZERO + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + StringUtils.TRUE);

                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CH, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.CH_FEE_RATE, feeRate.ToString() ?? "");

                    logger.Debug("feeRate = " + feeRate + debugKey);

                    response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, combinedMileage.ToString() ?? "");
                    combinedMileage = roundPercentageTravel(combinedMileage);
                    logger.Debug("After rounding Mileage Percentage = " + combinedMileage.ToString());

                    response.set(HandCalcKeys.CH_FEE_COMPUTE, feeRate.ToString() + "*(" + combinedMileage.ToString() + "/" + StringUtils.ONE_HUNDRED.ToString() + ")");
                    // Stored only under CH_REG_FEE and never added to newFees.
                    double recFees = (feeRate * combinedMileage) / 100;
                    response.set(HandCalcKeys.CH_REG_FEE, recFees.ToString() ?? "");

                    logger.Debug("newFees = " + recFees + debugKey);
                }


            }

            // Runs for every vehicle after the registration step. The travel percent used here is
            // rounded when a travel-share path ran, but raw after the PS month pro-rating branch
            // or for a harvester outside the base.
            if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
            {

                // Only an exemption flag of exactly "N", or a blank one, leads to a CMV fee; any
                // other value skips the CMV step entirely.
                if (fleet.CMVFeeExempt == "N" || StringUtils.isBlank(fleet.CMVFeeExempt))
                {
                    if (!StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))
                    {
                        // The age band stays at 0 for weights above 12,000. At or below that, age
                        // is registration year minus model year: up to THREE maps to ZERO, above
                        // THREE up to 6 maps to THREE, and above 6 maps to 6. For example, age 5
                        // gives band THREE. A model year after the registration year gives a
                        // negative age and falls in the ZERO band.
                        int age = 0;
                        if (maximumRegisteredWeight <= StringUtils.TWELVE_THOUSAND)
                        {
                            age = query.getRegYear() - vehicle.getModelYear();

                            bool ageCheck = age > StringUtils.THREE;
                            if (ageCheck)
                            {
                                if (age <= 6)
                                {
                                    age = StringUtils.THREE;
                                }
                                else if (age > 6)
                                {
                                    age = 6;
                                }
                            }
                            else
                            {
                                age = StringUtils.ZERO;
                            }
                        }

                        // Unlike the registration keys, this key carries the age band where those
                        // carry ZERO, matching the age argument passed to getFeeRate.
                        response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + StringUtils.ZERO + CarrierTypes.ALL + CommadityClasses.A + age + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + StringUtils.TRUE);
                        Double cmvFees = 0.0;


                        cmvFees = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, age, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.CMV_FEE_RATE, cmvFees.ToString() ?? "");

                        logger.Debug("CMV Fee Rate = " + cmvFees + debugKey);

                        response.set(HandCalcKeys.CMV_FEE_COMPUTE, cmvFees.ToString() + "*(" + combinedMileage.ToString() + "/" + StringUtils.ONE_HUNDRED.ToString() + ")");
                        // For a CMV carrier based in Dalvaro the travel percent was forced to 100
                        // earlier, so this is the full CMV rate.
                        double cmvKUFees = (cmvFees * combinedMileage) / 100;
                        logger.Debug("CMV Fees = " + cmvFees + debugKey);

                        // The discount applies only when CMVFleetType is exactly "C", the carrier
                        // type is CMV and IsDiscountedCMV equals YES ignoring case.
                        // DiscountedCMVPerc is the share kept: a fee of 300 at 80 becomes 240.
                        if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                        {
                            if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
                            {
                                response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, fleet.IsDiscountedCMV ?? "");
                                response.set(HandCalcKeys.NEW_CMV_DISC_PERC, fleet.DiscountedCMVPerc.ToString() ?? "");
                                response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, cmvKUFees.ToString() + "*" + fleet.DiscountedCMVPerc.ToString() + "/100");
                                cmvKUFees = (cmvKUFees * fleet.DiscountedCMVPerc) / 100;
                                logger.Debug("CMV Fees after Discount as = " + cmvFees + debugKey);
                            }
                        }

                        // Written under its own key only; the CMV fee does not enter newFees.
                        response.set(HandCalcKeys.CMV_REG_FEE, cmvKUFees.ToString() ?? "");

                    }
                }
            }
            else
            {
                // Outside the base jurisdiction a commercial vehicle fee (VF) is charged at the
                // travel share, after any registration fee from the regular path.
                response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + StringUtils.ZERO + CarrierTypes.ALL + CommadityClasses.A + StringUtils.ZERO + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + StringUtils.TRUE);

                double vehfeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_RATE, vehfeeRate.ToString() ?? "");

                logger.Debug("vehfeeRate = " + vehfeeRate + debugKey);

                response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_COMPUTE, vehfeeRate.ToString() + "*(" + combinedMileage.ToString() + "/" + StringUtils.ONE_HUNDRED.ToString() + ")");
                double commercialVehFees = (vehfeeRate * combinedMileage) / 100;


                if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                {
                    if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
                    {
                        response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, "", fleet.IsDiscountedCMV);
                        response.set(HandCalcKeys.NEW_CMV_DISC_PERC, "", fleet.DiscountedCMVPerc.ToString() ?? "");
                        response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, commercialVehFees.ToString() + "*" + fleet.DiscountedCMVPerc.ToString() + "/100");
                        // Same kept-percentage discount as in the base-jurisdiction CMV step,
                        // applied to the commercial vehicle fee.
                        commercialVehFees = (commercialVehFees * fleet.DiscountedCMVPerc) / 100;
                        logger.Debug("CMV Fees after Discount as = " + commercialVehFees + debugKey);
                    }
                }

                response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE, commercialVehFees.ToString() ?? "");
                // This is the only place a fee is added on top of the registration amount.
                newFees = newFees + commercialVehFees;

            }

            // Recorded unrounded; roundFee is not applied in this method.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);

            logger.Debug("EXIT" + debugKey);

        }
        /// <summary>
        /// On a vehicle delete, the credited months come from the fleet expiry; otherwise they come
        /// from the vehicle's own months, and that count feeds every lookup below.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            String debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);



            int noOfMonths = 0;
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
            {


                // Both dates are counted in months since year zero and subtracted. An expiry in
                // month 12 with a fee computation date in month 5 of the same year gives 7. A
                // computation date in or after the expiry month gives zero or less, so no credit
                // is computed.
                noOfMonths = (fleet.getFleetExpiryYear() * 12 + fleet.getFleetExpiryMonth()) - (vehicle.getFeeComputationDateAsDate().Year * 12 + vehicle.getFeeComputationDateAsDate().Month);

            }
            else
            {
                noOfMonths = vehicle.getMonths();
            }

            double newFees = 0.0;
            // With no positive months, nothing is looked up and a credit of 0 is still written
            // under CREDIT_FEE_BEFORE_ROUND.
            if (noOfMonths > 0)
            {
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                // The key uses noOfMonths instead of vehicle.getMonths(), matching the getFeeRate
                // call so the recorded key reflects the delete-based month count.
                response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + StringUtils.ZERO + CarrierTypes.ALL + CommadityClasses.A + StringUtils.ZERO + vehicle.getFeeComputationDate() + maximumRegisteredWeight + noOfMonths + StringUtils.TRUE);

                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, noOfMonths, true);
                response.set(HandCalcKeys.OLD_REG_FEE_RATE, feeRate.ToString() ?? "");

                logger.Debug("regfeeRate = " + feeRate + debugKey);

                // The credit uses the old travel percent, recorded raw and then rounded for the
                // formula and amount.
                double combinedMileage = jurisdiction.getPercentTravelOld();

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, combinedMileage.ToString() ?? "");
                combinedMileage = roundPercentageTravel(combinedMileage);
                logger.Debug("After rounding Mileage Percentage = " + combinedMileage.ToString());


                response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, feeRate.ToString() + "*(" + combinedMileage.ToString() + "/" + StringUtils.ONE_HUNDRED.ToString() + ")");
                double regFees = (feeRate * combinedMileage) / 100;
                response.set(HandCalcKeys.OLD_REG_FEE, regFees.ToString() ?? "");

                // Stays 0 in the base jurisdiction, so the credit there is the registration share
                // alone.
                double overTonage = 0;


                // The age-band CMV credit is recorded but not added to the total; only outside the
                // base does the commercial vehicle fee add to the credit.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && !StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))
                {
                    int age = 0;
                    // Same age banding as in getNewFees: 0 above 12,000, otherwise ZERO, THREE or
                    // 6 by vehicle age.
                    if (maximumRegisteredWeight <= StringUtils.TWELVE_THOUSAND)
                    {
                        age = query.getRegYear() - vehicle.getModelYear();
                        bool ageCheck = age > StringUtils.THREE;
                        if (ageCheck)
                        {
                            if (age <= 6)
                            {
                                age = StringUtils.THREE;
                            }
                            else if (age > 6)
                            {
                                age = 6;
                            }
                        }
                        else
                        {
                            age = StringUtils.ZERO;
                        }
                    }

                    // This writes NEW_FEE_RATE_KEY, the same response key that getNewFees sets,
                    // rather than a credit-specific key.
                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + StringUtils.ZERO + CarrierTypes.ALL + CommadityClasses.A + age + vehicle.getFeeComputationDate() + maximumRegisteredWeight + noOfMonths + StringUtils.TRUE);

                    double cmvFees = 0;

                    cmvFees = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, age, vehicle.getFeeComputationDate(), maximumRegisteredWeight, noOfMonths, true);
                    response.set(HandCalcKeys.CMV_FEE_RATE, cmvFees.ToString() ?? "");

                    logger.Debug("CMV Fee Rate = " + cmvFees + debugKey);

                    response.set(HandCalcKeys.CMV_CRD_COMPUTE, cmvFees.ToString() + "*(" + combinedMileage.ToString() + "/" + StringUtils.ONE_HUNDRED.ToString() + ")");
                    double cmvKUFees = (cmvFees * combinedMileage) / 100;
                    response.set(HandCalcKeys.CMV_REG_CREDIT_FEE, cmvKUFees.ToString() ?? "");
                }

                else if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction())
                {
                    response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + StringUtils.ZERO + CarrierTypes.ALL + CommadityClasses.A + StringUtils.ZERO + vehicle.getFeeComputationDate() + maximumRegisteredWeight + noOfMonths + StringUtils.TRUE);

                    double oldvehfeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, noOfMonths, true);
                    response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_RATE, oldvehfeeRate.ToString() ?? "");

                    logger.Debug("vehfeeRate = " + oldvehfeeRate + debugKey);

                    response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_COMPUTE, oldvehfeeRate.ToString() + "*(" + combinedMileage.ToString() + "/" + StringUtils.ONE_HUNDRED.ToString() + ")");
                    // No CMV discount is applied to this credit, unlike the matching new-fee
                    // calculation.
                    overTonage = (oldvehfeeRate * combinedMileage) / 100;
                    response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE, overTonage.ToString() ?? "");



                }
                // The credit total is the registration share plus the out-of-base commercial
                // vehicle share; the in-base CMV credit is not included.
                newFees = regFees + overTonage;
            }
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
            logger.Debug("newFees = " + newFees + debugKey);

            logger.Debug("VehicleFeeResponse = " + response + debugKey);

            logger.Debug("EXIT" + debugKey);
        }

    }
}
