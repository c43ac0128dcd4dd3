/*
 * Computes one vehicle's Dalvaro fees in one jurisdiction under 2014 rules, overriding the charge
 * and credit computations of DalvaroFeeCalculator03012014. getNewFees and getCreditFees both read
 * the maximum registered weight from the weight group, look up rates through the inherited
 * getFeeRate and scale them by the jurisdiction's travel percentage. Each rate, lookup key and
 * formula is written into the VehicleFeeResponse as a hand-calculation trail. Base-jurisdiction
 * vehicles also get a CMV fee whose rate depends on vehicle age, and other jurisdictions get a VF
 * commercial vehicle fee. getFeeType turns the replate flag into the fee type used in the
 * regular-fee lookups.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.driver;

namespace com.welvidex.feecalc.juris.ks
{
    /// <summary>
    /// Only the new-fee and credit-fee computations and the fee-type choice differ from the parent
    /// calculator; debugKey, getFeeRate, getVehicleType and roundPercentageTravel come from the
    /// parent chain.
    /// </summary>
    public class DalvaroFeeCalculator04012014 : DalvaroFeeCalculator03012014
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(DalvaroFeeCalculator04012014));

        /// <summary>
        /// Method to Compute New Fees
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fleet"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="weightGroup"></param>
        /// <param name="vehicle"></param>
        /// <param name="response"></param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            //Getting the debugKey value from Super Class
            String debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            //Getting the vehicle weight
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            // The weight is stored as text before any branch runs, so the response carries it even
            // when no regular fee is computed.
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());

            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);
            // Accumulates only the regular weight fee and, outside the base jurisdiction, the VF
            // fee. The harvester fee and the CMV fee are written to their own response keys and
            // are not added here.
            double newFees = 0.00;

            // The travel percentage is on a 0 to 100 scale, since every formula below divides it
            // by 100.
            double mileagePercent = jurisdiction.getPercentTravelNew();

            // Update the mileage percentage if this is CMV Fleet
            if (query.getBaseJurisdiction().Equals(Jurisdictions.DALVARO) && fleet.getCarrierType().Equals(CarrierTypes.CMV))
            {
                // A Dalvaro-based CMV fleet pays the full rate regardless of its reported travel
                // percentage.
                mileagePercent = 100.00;
            }

            // The replate flag is read only for the base jurisdiction. Elsewhere it stays empty,
            // so getFeeType returns FeeTypes.CF for those lookups.
            string newChargeReplateVehicleFlag = "";
            if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
            {
                newChargeReplateVehicleFlag = vehicle.getChargeReplateVehiclePermitFlag();
            }

            /* Back-dated vehicle charging */
            bool addRegularFees = true;

            // In 2014, a base-jurisdiction vehicle flagged "M" or "L" without a new Dalvaro title
            // gets no weight or harvester fee. The CMV or commercial vehicle fee below is still
            // computed, because it sits outside this flag.
            if (vehicle.getFeeComputationDateAsDate().Year == 2014 && StringUtils.equalsIgnoreCaseOr(newChargeReplateVehicleFlag, "M", "L") && !StringUtils.equalsIgnoreCase(vehicle.NewDalvaroTitleReq, "Y"))
            {
                // Skips the whole regular-fee block (weight fee or harvester fee). The CMV or VF
                // fee further down is still computed.
                addRegularFees = false;
            }

            if (addRegularFees)
            {
                // A fleet not marked as a custom harvester pays a weight fee. A harvester fleet
                // instead pays the CH fee, and only in the base jurisdiction.
                if (fleet.CustomHarvester != "Y")
                {
                    // A base-jurisdiction PS vehicle of at most 12000 pounds gross weight pays a
                    // flat or prorated rate with no travel percentage. Every other vehicle falls
                    // to the percentage branch below.
                    if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && vehicle.getGrossWeight() <= 12000 && vehicle.getVehicleType() == VehicleTypes.PS)
                    {
                        // The key is built from the same arguments passed to getFeeRate on the
                        // next statement, so the response shows what the rate lookup used.
                        response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() +
                            getFeeType(vehicle, newChargeReplateVehicleFlag) +
                            getVehicleType(vehicle) +
                            0 +
                            CarrierTypes.ALL +
                            CommadityClasses.A +
                            0 + vehicle.getFeeComputationDate() +
                            maximumRegisteredWeight +
                            vehicle.getMonths() + true);

                        double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, newChargeReplateVehicleFlag), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());

                        logger.Debug("feeRate = " + feeRate + debugKey);

                        int computeDateMonth = vehicle.getFeeComputationDateAsDate().Month;
                        int registerdMonth = vehicle.getMonths();

                        // Prorates by registered months only when the computation month is after
                        // March and the supplement is not a renewal. For example, a rate of 120
                        // for 9 months in July gives 120/12*9 = 90. A renewal, or any date from
                        // January to March, pays the full rate.
                        if (computeDateMonth > 3 && !StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.RENEWAL))
                        {
                            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "/12 * " + registerdMonth);
                            newFees = (Convert.ToDouble(feeRate) / 12) * Convert.ToDouble(registerdMonth);
                        }
                        else
                        {
                            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "" + feeRate);
                            newFees = feeRate;
                        }

                        response.set(HandCalcKeys.NEW_WGT_FEE, "" + newFees);
                    }
                    else
                    {
                        // Same lookup key and rate as the PS branch. Here the rate is scaled by
                        // travel percentage instead of being prorated by months.
                        response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() +
                            getFeeType(vehicle, newChargeReplateVehicleFlag) +
                            getVehicleType(vehicle) +
                            0 +
                            CarrierTypes.ALL +
                            CommadityClasses.A +
                            0 + vehicle.getFeeComputationDate() +
                            maximumRegisteredWeight +
                            vehicle.getMonths() + true);

                        double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle,
                        newChargeReplateVehicleFlag), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
                        0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());

                        logger.Debug("feeRate = " + feeRate + debugKey);
                        response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercent);

                        // Rounding runs after the raw percentage is recorded, so the response
                        // shows both the reported value and the one used in the formula.
                        mileagePercent = roundPercentageTravel(mileagePercent);
                        logger.Debug("After rounding Mileage Percentage = " + mileagePercent);

                        response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + mileagePercent + "/" + 100 + ")");
                        // For example, a rate of 500 at 40 percent travel gives 500*40/100 = 200.
                        newFees = (feeRate * mileagePercent) / 100;
                        response.set(HandCalcKeys.NEW_WGT_FEE, "" + newFees);
                    }
                }
                else
                {
                    if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                    {
                        // The harvester fee always uses fee type CH and vehicle type AA, whatever
                        // the vehicle's own type or replate flag.
                        response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CH + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

                        double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CH, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                        response.set(HandCalcKeys.CH_FEE_RATE, feeRate.ToString());
                        logger.Debug("feeRate = " + feeRate + debugKey);
                        response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercent);

                        mileagePercent = roundPercentageTravel(mileagePercent);
                        logger.Debug("After rounding Mileage Percentage = " + mileagePercent);

                        response.set(HandCalcKeys.CH_FEE_COMPUTE, feeRate + "*(" + mileagePercent + "/" + 100 + ")");
                        // The harvester fee is stored under CH_REG_FEE only and does not enter
                        // newFees.
                        double newChFees = (feeRate * mileagePercent) / 100;
                        response.set(HandCalcKeys.CH_REG_FEE, "" + newChFees);
                        logger.Debug("newFees = " + newChFees + debugKey);

                    }
                }
            }

            // In the base jurisdiction a CMV fee may be charged. Every other jurisdiction gets the
            // VF commercial vehicle fee instead, which is the only fee added to newFees here.
            if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
            {
                // The CMV fee applies when the fleet's exemption flag is "N" or blank and the
                // carrier is not a public utility fleet.
                if ((fleet.CMVFeeExempt == "N" ||
                    StringUtils.isBlank(fleet.CMVFeeExempt)) && !StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))
                {
                    // The discount-years bucket becomes part of the CV rate lookup. It stays 0 for
                    // vehicles over 12000 pounds, so those always use the no-age rate.
                    int cmvDiscountYears = 0;
                    if (maximumRegisteredWeight <= 12000)
                    {
                        // Vehicle age is bucketed: 0 to 3 years gives 0, 4 to 6 gives 3, over 6
                        // gives 6. For example, registration year 2014 and model year 2009 give
                        // age 5 and bucket 3. A model year after the registration year gives a
                        // negative age, which falls into bucket 0.
                        cmvDiscountYears = query.getRegYear() - vehicle.getModelYear();

                        if (cmvDiscountYears <= 3)
                        {
                            cmvDiscountYears = 0;
                        }
                        else if (cmvDiscountYears <= 6)
                        {
                            cmvDiscountYears = 3;
                        }
                        else if (cmvDiscountYears > 6)
                        {
                            cmvDiscountYears = 6;
                        }
                    }
                    // This overwrites any NEW_FEE_RATE_KEY set by the regular-fee branches, so the
                    // response keeps only the CV lookup key.
                    response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + cmvDiscountYears + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                    double cmvFeeRate = 0.0;

                    cmvFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, cmvDiscountYears, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.CMV_FEE_RATE, cmvFeeRate.ToString());

                    logger.Debug("CMV Fee Rate = " + cmvFeeRate + debugKey);

                    // mileagePercent is the value left by the branches above: rounded if a
                    // percentage branch ran, and the raw value (or 100 for a Dalvaro CMV fleet) if
                    // the PS branch ran or the regular fees were skipped.
                    response.set(HandCalcKeys.CMV_FEE_COMPUTE, cmvFeeRate + "*(" + mileagePercent + "/" + 100 + ")");

                    double cmvFees = (cmvFeeRate * mileagePercent) / 100;

                    logger.Debug("CMV Fees = " + cmvFees + debugKey);

                    // The discount applies only to a fleet of CMV carrier type whose CMVFleetType
                    // is "C" and whose IsDiscountedCMV flag equals StringUtils.YES.
                    if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                    {
                        if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
                        {
                            response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, "" + fleet.IsDiscountedCMV);
                            response.set(HandCalcKeys.NEW_CMV_DISC_PERC, "" + fleet.DiscountedCMVPerc);
                            response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, "" + cmvFees + "*" + (fleet.DiscountedCMVPerc) + "/100");
                            // DiscountedCMVPerc is the share that is paid, not the share taken
                            // off. For example, a fee of 200 at 80 gives 200*80/100 = 160.
                            cmvFees = (cmvFees * fleet.DiscountedCMVPerc) / 100;
                            logger.Debug("CMV Fees after Discount as = " + cmvFees + debugKey);
                        }
                    }
                    response.set(HandCalcKeys.CMV_REG_FEE, "" + cmvFees);
                }
            }
            else
            {
                // The VF fee uses vehicle type AA and discount years 0, so neither the vehicle's
                // type nor its age changes the rate.
                response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                double feerate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_RATE, feerate.ToString());

                logger.Debug("vehfeeRate = " + feerate + debugKey);

                response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_COMPUTE, feerate + "*(" + mileagePercent + "/" + 100 + ")");

                double vehicleFees = (feerate * mileagePercent) / 100;

                // Same CMV discount rule as in the base-jurisdiction branch, applied to the VF
                // fee.
                if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                {
                    if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
                    {
                        response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, "" , fleet.IsDiscountedCMV);
                        response.set(HandCalcKeys.NEW_CMV_DISC_PERC, "", ""+ fleet.DiscountedCMVPerc);
                        response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, "" + vehicleFees + "*" + (fleet.DiscountedCMVPerc) + "/100");
                        vehicleFees = (vehicleFees * fleet.DiscountedCMVPerc) / 100;
                        logger.Debug("CMV Fees after Discount as = " + vehicleFees + debugKey);
                    }
                }

                response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE, "" + vehicleFees);

                // Adding the VF fee makes newFees the total of the regular weight fee and the VF
                // fee for this jurisdiction.
                newFees += vehicleFees;
            }

            // The total is stored unrounded. Rounding is not done in this method.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Method to Compute Credit Fees
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fleet"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="weightGroup"></param>
        /// <param name="vehicle"></param>
        /// <param name="response"></param>	
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            //Getting the debugKey value from Super Class
            String debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);
            // The months to credit decide both whether any credit is computed and which rate
            // period is looked up.
            int months = 0;

            // Delete Reg Years will be calculated based on fleet expire date and effective date.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
            {
                // For a vehicle deletion, the months run from the fee computation date to the
                // fleet expiry. For example, expiry 2015/3 and computation date 2014/7 give
                // (2015*12+3) - (2014*12+7) = 8. A computation date on or after expiry gives 0 or
                // less, and then no credit is computed.
                months = (fleet.getFleetExpiryYear() * 12 + fleet.getFleetExpiryMonth()) - ((vehicle.getFeeComputationDateAsDate().Year) * 12 + vehicle.getFeeComputationDateAsDate().Month);
            }
            else
            {
                months = vehicle.getMonths();
            }

            // As in getNewFees, only base-jurisdiction vehicles carry a replate flag into
            // getFeeType.
            string newChargeReplateVehicleFlag = "";
            if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
            {
                newChargeReplateVehicleFlag = vehicle.getChargeReplateVehiclePermitFlag();
            }

            // deleteRegularFees false skips the whole credit, including the CMV credit.
            // directDeleteRegularFees false skips only the regular registration-fee credit.
            bool deleteRegularFees = true;
            bool directDeleteRegularFees = true;

            /* Deleting the ALT IRP reg fees for the vehicles regardless of state */
            if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && StringUtils.equalsIgnoreCaseOr(vehicle.getChargeReplateVehiclePermitFlag(), "M")
                && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
            {
                // A base-jurisdiction vehicle flagged "M" that is being deleted gets no credit at
                // all.
                deleteRegularFees = false;
            }
            else if (vehicle.getFeeComputationDateAsDate().Year == 2014 && StringUtils.equalsIgnoreCaseOr(newChargeReplateVehicleFlag, "M", "L"))
            {
                // For a 2014 vehicle flagged "M" or "L", the title indicator recorded when the
                // vehicle was added decides the regular credit. This is a counterpart to the
                // NewDalvaroTitleReq rule in getNewFees.
                FeeDriver fd = ServiceLocator.getInstance().getFeeDriver();
                Dictionary<string, object> vehInfo = fd.getVehInfoWhenAdded(query, vehicle.getVehicleId());
                // The dictionary must contain the KS_TITLE_IND key, or the indexer throws. A null
                // indicator keeps the regular credit.
                if (vehInfo["KS_TITLE_IND"] != null && (string)vehInfo["KS_TITLE_IND"] != "Y")
                {
                    directDeleteRegularFees = false;
                }
            }

            double creditFees = 0.00;
            double regularFees = 0.00;
            // Zero or negative months leave creditFees at 0.
            if (months > 0 && deleteRegularFees)
            {
                int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());

                logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKey);

                // Credits use the old travel percentage, rounded before any formula uses it,
                // unlike getNewFees where some paths use the raw value.
                double mileagePercent = jurisdiction.getPercentTravelOld();

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + mileagePercent);

                mileagePercent = roundPercentageTravel(mileagePercent);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercent);

                if (directDeleteRegularFees)
                {
                    // The regular-fee credit uses the credit months, not the vehicle's registered
                    // months, for the rate lookup.
                    response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, newChargeReplateVehicleFlag) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, newChargeReplateVehicleFlag), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);

                    response.set(HandCalcKeys.OLD_REG_FEE_RATE, feeRate.ToString());

                    logger.Debug("regfeeRate = " + feeRate + debugKey);

                    response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, feeRate + "*(" + mileagePercent + "/" + 100 + ")");

                    regularFees = (feeRate * mileagePercent) / 100;

                    response.set(HandCalcKeys.OLD_REG_FEE, "" + regularFees);
                }

                double cmvFee = 0;
                List<double> cmvDetails = null;
                // The base-jurisdiction CMV credit is based on what the previous supplement
                // charged, fetched through the fee driver.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && !StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))
                {
                    FeeDriver fd = ServiceLocator.getInstance().getFeeDriver();
                    // For a fleet transfer, the previous supplement is found by the fleet's own
                    // number, expiry and supplement number. In every other case the query's fleet,
                    // registration period and supplement number are used.
                    if (query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER))
                    {
                        cmvDetails = fd.getPreviousSupplementCMVFees(query.getCarrierAccountNumber(), fleet.getFleetNumber(), fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), fleet.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), query.getBaseJurisdiction());
                    }
                    else
                    {
                        cmvDetails = fd.getPreviousSupplementCMVFees(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), query.getBaseJurisdiction());
                    }

                    // A credit is computed only when the previous supplement shows a positive
                    // first value. The code then reads a second entry, so such a list needs at
                    // least two elements.
                    if (cmvDetails.Count > 0 && cmvDetails[0] > 0)
                    {
                        int cmvDiscountYears = 0;
                        if (maximumRegisteredWeight <= 12000)
                        {
                            // Same age buckets as in getNewFees, based on the query's registration
                            // year.
                            cmvDiscountYears = query.getRegYear() - vehicle.getModelYear();

                            if (cmvDiscountYears <= 3)
                            {
                                cmvDiscountYears = 0;
                            }
                            else if (cmvDiscountYears <= 6)
                            {
                                cmvDiscountYears = 3;
                            }
                            else
                            {
                                cmvDiscountYears = 6;
                            }
                        }
                        // The CV credit lookup key is stored under NEW_FEE_RATE_KEY, the same
                        // response key getNewFees uses.
                        response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + cmvDiscountYears + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                        double cmvFeeRate = 0.0;

                        cmvFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, cmvDiscountYears, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);

                        response.set(HandCalcKeys.CMV_FEE_RATE, cmvFeeRate.ToString());

                        logger.Debug("CMV Fee Rate = " + cmvFeeRate + debugKey);

                        response.set(HandCalcKeys.CMV_CRD_COMPUTE, cmvFeeRate + "*(" + mileagePercent + "/" + 100 + ")");

                        double cmvFees = (cmvFeeRate * mileagePercent) / 100;

                        // A positive second entry is applied as the percentage paid, in the same
                        // way as DiscountedCMVPerc in getNewFees. For example, 150 at 50 gives 75.
                        if (cmvDetails[1] > 0)
                        {
                            response.set(HandCalcKeys.OLD_CMV_DISC_PERC, "" + cmvDetails[1]);
                            response.set(HandCalcKeys.OLD_CMV_FEE_AFTER_DISCOUNT, "" + cmvFees + "*" + cmvDetails[1] + "/100");
                            cmvFees = (cmvFees * cmvDetails[1]) / 100;
                        }

                        // The CMV credit is reported only under CMV_REG_CREDIT_FEE. cmvFee stays 0
                        // in this branch, so it does not enter creditFees.
                        response.set(HandCalcKeys.CMV_REG_CREDIT_FEE, "" + cmvFees);
                    }
                }
                else if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction())
                {
                    // Outside the base jurisdiction the VF fee is credited for the credit months,
                    // and this amount does enter creditFees.
                    response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                    double feerate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);

                    response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_RATE, feerate.ToString());

                    logger.Debug("vehfeeRate = " + feerate + debugKey);

                    response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_COMPUTE, feerate + "*(" + mileagePercent + "/" + 100 + ")");

                    cmvFee = (feerate * mileagePercent) / 100;

                    response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE, "" + cmvFee);
                }

                // creditFees is the regular-fee credit plus the VF credit. Each part stays 0 when
                // its branch did not run.
                creditFees = regularFees + cmvFee;
            }
            // Like the new-fee total, the credit is stored before any rounding.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + creditFees);
            logger.Debug("newFees = " + creditFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// Method to return the type of the Fee.
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="registrationType"></param>
        /// <returns></returns>
        protected String getFeeType(VehicleBase vehicle, String registrationType)
        {

            // Comparisons ignore case, so "m" and "l" map the same as "M" and "L". Any other
            // value, including the empty flag used outside the base jurisdiction, gives
            // FeeTypes.CF.
            if (StringUtils.equalsIgnoreCase(registrationType, "M"))
            {
                return FeeTypes.LF;
            }
            else if (StringUtils.equalsIgnoreCase(registrationType, "L"))
            {
                return FeeTypes.CH;
            }
            else
            {
                return FeeTypes.CF;
            }
        }
    }
}
