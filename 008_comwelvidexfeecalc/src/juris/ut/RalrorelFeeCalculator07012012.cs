/*
 * Computes Ralrorel new-vehicle fees and credit fees, and records every input, lookup key and
 * intermediate amount in the VehicleFeeResponse so the result can be checked by hand. Each fee is
 * a weight fee plus a tax, times the rounded percent of travel over 100. The weight fee and the
 * tax both come from the inherited getFeeRate lookup. getVehicleType, getFeeType and getCareerType
 * supply the vehicle type, fee type and carrier parts of each lookup. The tax is skipped when an
 * MCO is provided. For vehicles of 12000 or less it is looked up by years since purchase instead
 * of by weight. The class also fixes the jurisdiction's answers to the credit and transfer
 * questions.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ut
{
    /// <summary>
    /// Ralrorel fee rules: new and credit fees are both a weight fee plus a tax, prorated by the
    /// rounded percent of travel, with every input and intermediate value written to the response
    /// for hand calculation.
    /// </summary>
    public class RalrorelFeeCalculator07012012 : RalrorelFeeCalculator01012009
    {
        /// <summary>
        /// Shared by all instances. Every entry and exit message in this class is written at debug
        /// level and ends with the vehicle/jurisdiction debug key.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RalrorelFeeCalculator07012012));

        /// <summary>
        /// For the tax lookup (isTax true), the type depends only on weight: 12000 or less is a
        /// light truck, anything heavier is AA, and trkF is ignored, which is why the tax callers
        /// pass null. For the weight fee, the type depends only on the special truck flag: "y" in
        /// any case gives a light truck, and any other value, null included, gives AA. For example,
        /// a 10000-pound vehicle without the flag is AA for the weight fee but a light truck for
        /// the tax.
        /// </summary>
        public string getVehicleType(int maximumGrossWeight, bool isTax, string trkF)
        {
            if (isTax)
            {
                if (maximumGrossWeight <= 12000)
                {
                    return VehicleTypes.LIGHT_TRUCK;
                }
                else
                {
                    return VehicleTypes.AA;
                }
            }
            else
            {
                if (StringUtils.equalsIgnoreCase(trkF, "y"))
                {
                    return VehicleTypes.LIGHT_TRUCK;
                }
                else
                {
                    return VehicleTypes.AA;
                }
            }
        }

        /// <summary>
        /// Credit on delete is allowed when Ralrorel is the base jurisdiction, or when the settings
        /// allow stored credit for a foreign jurisdiction.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            // The base jurisdiction is compared ignoring case. Either condition alone is enough to
            // allow the credit.
            if (StringUtils.equalsIgnoreCase(Settings.BaseJur, Jurisdictions.RALROREL) || Settings.AllowForeignJurStoredCredit)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Fleet-to-fleet transfers are allowed unconditionally for this jurisdiction.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        /// <summary>
        /// Even though transfers are allowed, this jurisdiction as base never grants credit on a
        /// fleet transfer.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }
        
        /// <summary>
        /// Ralrorel charges no interest, so the rates and dates are ignored and the result is always 0.
        /// </summary>
        public double calculateInterest(InterestReateObj[] interestReateObj, double totalDueCalc,
            DateTime startDate, DateTime endDate)
        {
            //No interest is applied
            return 0;
        }
        
        /// <summary>
        /// Calculate New Fees
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
             VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The same key is appended to each log line, so all entries for one vehicle and
            // jurisdiction pair can be matched up.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // The flags are compared ignoring case, as the fee logic below compares them.
            if (StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "y"))
            {
                // The response always gets an upper-case "Y" or "N", whatever case or value the
                // vehicle flag had.
                response.set(HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "N");
            }
            if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "N");
            }
            // The raw percent is recorded before rounding. The fee and the compute string use only
            // the rounded value, so the two can differ in the response.
            double mileagePercentage = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
            mileagePercentage = roundPercentageTravel(mileagePercentage);
            logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

            double weightFee = 0;
            // The maximum gross weight is found from the vehicle's weight group number within this
            // jurisdiction. It drives the vehicle type, the weight fee lookup and the 12000 tax
            // split.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

            //Calculate Weight Fee
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(false) +
                getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                "0" + getCareerType(vehicle, false) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + "True");

            // The hand-calc key written just above concatenates the same arguments in the same
            // order, with the final true written as "True". Any change to these arguments has to
            // be made in the key as well, or the recorded key will no longer describe the lookup.
            weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false),
                    getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                    0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + weightFee);

            //Calculate Tax Fee
            double taxFee = 0;

            // When an MCO is provided (flag "y", any case), no tax lookup is made and taxFee stays
            // 0. The fee is then the prorated weight fee alone, and no tax rate or tax key is
            // written.
            if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
            {
                // For 12000 or less, the tax lookup passes years since purchase in the weight slot
                // and a fixed 12 in the months slot. The tax therefore depends on vehicle age, not
                // on weight or months. For example, if getYearsSincePurchage returns 3, the lookup
                // uses 3 and 12.
                if (maximumGrossWeight <= 12000)
                {
                    // Age is measured from the purchase date to the fleet's effective date, not to
                    // the vehicle's fee computation date.
                    int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
                    logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
                    response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + yrsSincePurchased);

                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(true) +
                        getVehicleType(maximumGrossWeight, true, null) +
                        "0" + getCareerType(vehicle, true) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + "True");
                    taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true),
                                getVehicleType(maximumGrossWeight, true, null),
                                0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxFee);
                }
                else
                {
                    // Above 12000, the vehicle type is AA, and the tax is looked up by weight and
                    // months in the same way as the weight fee.
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(true) +
                        getVehicleType(maximumGrossWeight, true, null) +
                        "0" + getCareerType(vehicle, true) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + 
                        maximumGrossWeight + vehicle.getMonths() + "True");

                    taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true),
                                getVehicleType(maximumGrossWeight, true, null),
                                0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                maximumGrossWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxFee);
                }
            }

            // This records the same arithmetic as the next line, using the rounded percent. For
            // example, a weight fee of 100, a tax of 50 and a percent of 40 give
            // "(100+(50))*(40/100)".
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+(" + taxFee + "))*(" + mileagePercentage + "/" + 100 + ")");
            // Continuing that example, (50 + 100) * 40 / 100 = 60. The result is stored unrounded
            // under the before-round key.
            double newFees = (taxFee + weightFee) * mileagePercentage / 100;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
        
        /// <summary>
        /// Calculate Credit Fees
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup,
                 VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // oldFees stays 0 when the vehicle has no months, and that 0 is still written as the
            // credit below.
            double oldFees = 0;
            // With months of zero or less, no flags, percent, weight or rates are recorded for the
            // old vehicle. Only CREDIT_FEE_BEFORE_ROUND is set.
            if (vehicle.getMonths() > 0)
            {
                if (StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "y"))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UT_SPECIAL_TRUCK, "Y");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UT_SPECIAL_TRUCK, "N");
                }
                if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MCO_PROVIDED, "Y");
                }
                else
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MCO_PROVIDED, "N");
                }

                // Credit uses the old percent of travel. Otherwise the steps match getNewFees but
                // write the OLD_ and CREDIT_ response keys.
                double mileagePercentage = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + mileagePercentage);
                mileagePercentage = roundPercentageTravel(mileagePercentage);
                logger.Debug("After rounding Mileage Percentage = " + mileagePercentage);

                double weightFee = 0;
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugKey);

                //Calculate Weight Fee
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(false) +
                      getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                        "0" + getCareerType(vehicle, false) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + "True");

                weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false),
                            getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                            0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + weightFee);



                //Calculate Tax Fee
                double taxFee = 0;
                // Unlike the new fee, the credit also skips the tax when the supplement type is
                // "AXV". That comparison is case-sensitive, unlike the flag checks.
                if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y") &&
                    !query.getSupplementType().Equals("AXV"))
                {
                    if (maximumGrossWeight <= 12000)
                    {

                        // As in getNewFees, age runs from the purchase date to the fleet effective
                        // date, and the tax lookup uses that age with a fixed 12 months.
                        int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
                        logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
                        response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, "" + yrsSincePurchased);
                        
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(true) +
                            getVehicleType(maximumGrossWeight, true, null) +
                            "0" + getCareerType(vehicle, true) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + yrsSincePurchased + 12 + "True");
                        taxFee = getFeeRate( jurisdiction.getJurisdiction(),getFeeType(true),
                                        getVehicleType(maximumGrossWeight, true, null),
                                        0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, 12, true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxFee);
                    }
                    else
                    {
                        // Above 12000, the tax key and lookup use weight and months with vehicle
                        // type AA, matching the weight fee lookup.
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + this.getFeeType(true) +
                            getVehicleType(maximumGrossWeight, true, null) +
                            "0" + getCareerType(vehicle, true) + CommadityClasses.A + "0" + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + "True");

                        taxFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true),
                                    getVehicleType(maximumGrossWeight, true, null),
                                    0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                    maximumGrossWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxFee);
                    }
                }

                // For example, a weight fee of 80, no tax (AXV or MCO) and a rounded percent of 50
                // give "(80+(0))*(50/100)" and a credit of 40.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+(" + taxFee + "))*(" + mileagePercentage + "/" + 100 + ")");
                oldFees = (taxFee + weightFee) * mileagePercentage / 100;
            }

            // This is reached on both paths, so the key is always set: to the computed credit, or
            // to 0 when months are zero or less.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
            logger.Debug("oldFees = " + oldFees + debugKey);
        }
    }
}
