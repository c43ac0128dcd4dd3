/*
 * Computes a vehicle's new fee and its credit (old) fee for one jurisdiction. Each fee is a weight
 * fee and a tax rate looked up through getFeeRate, summed and scaled by percent travel after
 * roundPercentageTravel. getNewFees and getCreditFees follow the same steps. They differ in the
 * percent-travel source, the response keys (NEW_ or OLD_) and the rule that decides whether tax
 * applies. getFeeType, getVehicleType and getCareerType supply the lookup arguments, and each
 * lookup's argument text is also written to the response so the hand calculation can be shown.
 */
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.juris;
using com.welvidex.feecalc.util;
using System;

namespace com.welvidex.feecalc.juris.ut
{

    /// <summary>
    /// Ralrorel fee calculator. Each fee is the weight fee plus a tax rate, scaled by the rounded
    /// percent of travel, and every intermediate value is written to the response for
    /// hand-calculation display. Rounding of the final fee is left to callers.
    /// </summary>
    public abstract class RalrorelFeeCalculator : VehicleFeeCalculator
    {
        /// <summary>
        /// Shared by every instance; each debug line from the fee methods is tagged with debugKey
        /// so one vehicle and jurisdiction can be traced.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(RalrorelFeeCalculator));

        /// <summary>
        /// Writes nothing, so the response is left as it was for the base-jurisdiction step.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
        }



        // Rounds half away from zero to two decimals
        public override double roundFee(double r)
        {
            // Two places matches the cents precision of the fee values.
            int NumberOfDecimals = 2;
            // Rounding is done in decimal so a double such as 2.345 converts to exactly 2.345m and
            // rounds to 2.35 (and -2.345 to -2.35), instead of being affected by its binary
            // approximation.
            decimal d = Math.Round((decimal)r, NumberOfDecimals, MidpointRounding.AwayFromZero);
            return (double)d;
        }


        /// <summary>
        /// TF selects the tax-rate lookup and CF the weight-fee lookup; both fee methods call this
        /// for every key string and getFeeRate call.
        /// </summary>
        public string getFeeType(bool isTax)
        {
            return isTax ? FeeTypes.TF : FeeTypes.CF;
        }

        /// <summary>
        /// The vehicle and the flag are not read; every lookup uses the ALL carrier type.
        /// </summary>
        public string getCareerType(VehicleBase vehicle, bool isTax)
        {
            return CarrierTypes.ALL;
        }

        /// <summary>
        /// Tax lookups pick the type by weight, with 12000 inclusive (12000 gives LIGHT_TRUCK,
        /// 12001 gives AA). Weight-fee lookups ignore the weight and pick by the special-truck
        /// indicator. mcoF is read by neither branch, so tax callers can pass null for both
        /// strings.
        /// </summary>
        public string getVehicleType(int maximumGrossWeight, bool isTax, string mcoF, string utSpInd)
        {
            if (isTax)
            {
                return maximumGrossWeight <= 12000 ? VehicleTypes.LIGHT_TRUCK : VehicleTypes.AA;
            }
            else
            {
                // "Y" and "y" both select LIGHT_TRUCK; any other value gives AA.
                return StringUtils.equalsIgnoreCase(utSpInd, "y") ? VehicleTypes.LIGHT_TRUCK : VehicleTypes.AA;
            }
        }

        /// <summary>
        /// These three policy answers are constants and do not depend on the request.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            return false;
        }

        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }

        /// <summary>
        /// Fills the NEW_ hand-calculation entries in a fixed order: flags, raw and rounded
        /// percent, gross weight, weight fee, optional tax rate, the formula text and the unrounded
        /// fee. It returns nothing; NEW_FEE_BEFORE_ROUND is the result callers read.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // This comparison ignores case, as getVehicleType does, so the recorded indicator agrees
            // with the type selected.
            if (StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "y"))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "N");
            }


            // The same MCO flag is tested again below to decide whether the tax lookup runs.
            if (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "Y");
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "N");
            }

            double percentTravel = jurisdiction.getPercentTravelNew();
            // The raw value is recorded before rounding; only the rounded value appears in
            // NEW_FEE_COMPUTE and is used in the fee.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
            //perct mileage is rounded according to the standard rounding rules
            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);

            double newFees = 0;

            // The weight group number is resolved per jurisdiction, so the same vehicle can have a
            // different gross weight, and therefore a different tax branch, elsewhere.
            int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);

            //NEW WEIGHT
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(maxGrossWeight, false, vehicle.getMcoFlag(), vehicle.getRalrorelSpecialTrackIndicator()) + 0 + getCareerType(vehicle, false) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
            // Uses the same arguments, in the same order, that the key text above concatenates.
            // Because C# renders true as "True", the key ends in "True".
            newFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(maxGrossWeight, false, vehicle.getMcoFlag(), vehicle.getRalrorelSpecialTrackIndicator()), 0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + newFees);

            double taxRate = 0;
            // Reduces to this: tax is skipped only when the MCO flag is y and the service is
            // PLATE_TRANSFER or ADD_VEHICLE. For example, MCO "Y" with ADD_VEHICLE gives a tax
            // rate of 0, while MCO "N" with ADD_VEHICLE still looks one up.
            if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y") || (StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "Y") && (!ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.ADD_VEHICLE.Equals(query.getFeeCalcBusinessService()))))
            {
                //NEW TAX RATE
                if (maxGrossWeight <= 12000)
                {
                    // At 12000 or below, the lookup value is the whole years from purchase date to
                    // fleet effective date rather than the weight.
                    int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
                    logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
                    response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, "" + yrsSincePurchased);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(maxGrossWeight, true, null, null) + 0 + getCareerType(vehicle, true) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yrsSincePurchased + vehicle.getMonths() + true);
                    taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(maxGrossWeight, true, null, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yrsSincePurchased, vehicle.getMonths(), true);
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(maxGrossWeight, true, null, null) + 0 + getCareerType(vehicle, true) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
                    // Above 12000 the vehicle type is AA and the gross weight itself is the lookup
                    // value.
                    taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(maxGrossWeight, true, null, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
                }
            }
            // Written in every case, as 0 when the tax lookup was skipped.
            response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, "" + taxRate);

            // Built from the same three values as the fee. For example, a weight fee of 50, tax of
            // 10 and rounded travel of 25 give "(50+(10))*(25/100)", and the fee below comes to
            // 15.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + newFees + "+(" + taxRate + "))*(" + percentTravel + "/" + 100 + ")");

            //NEW - Without Rounding Calculation
            double fee_newBeforeRounding = (taxRate + newFees) * percentTravel / 100;
            // Stored as the double's default text, so it can carry more than two decimals.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + fee_newBeforeRounding);

            logger.Debug("newFees = " + fee_newBeforeRounding + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }



        /// <summary>
        /// Mirrors getNewFees using the old percent travel and OLD_ keys. Tax is looked up only for
        /// an AMEND_VEHICLE supplement on a vehicle whose MCO flag is not y; otherwise the tax rate
        /// stays 0.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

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

            double percentTravel = jurisdiction.getPercentTravelOld();
            response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString());
            //perct mileage is rounded according to the standard rounding rules
            percentTravel = roundPercentageTravel(percentTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentTravel);

            double oldFees = 0;

            //OLD WEIGHT
            int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);
            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(false) + getVehicleType(maxGrossWeight, false, vehicle.getMcoFlag(), vehicle.getRalrorelSpecialTrackIndicator()) + 0 + getCareerType(vehicle, false) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
            oldFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(maxGrossWeight, false, vehicle.getMcoFlag(), vehicle.getRalrorelSpecialTrackIndicator()), 0, getCareerType(vehicle, false), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
            response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + oldFees);

            double taxRate = 0;
            // Equals is called on the returned supplement type, so a null value throws
            // NullReferenceException before any tax work.
            if (query.getSupplementType().Equals(SupplementServiceTypes.AMEND_VEHICLE))
            {
                //OLD TAX RATE
                if (!StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
                {
                    if (maxGrossWeight <= 12000)
                    {
                        int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
                        logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
                        response.set(HandCalcKeys.OLD_VEHICLE_YEARS_IN_SERVICE, "" + yrsSincePurchased);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(maxGrossWeight, true, null, null) + 0 + getCareerType(vehicle, true) + CommadityClasses.A + yrsSincePurchased + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
                        // Here the years value goes in the argument position before the
                        // computation date, and the gross weight stays the lookup value;
                        // getNewFees passes 0 there and uses years as the lookup value.
                        taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(maxGrossWeight, true, null, null), 0, getCareerType(vehicle, true), CommadityClasses.A, yrsSincePurchased, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);

                        // OLD_VEHICLE_TAX_RATE is written only inside these branches. When tax is
                        // skipped the key is never set, although 0 is still used in the formula
                        // and fee below.
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxRate);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(true) + getVehicleType(maxGrossWeight, true, null, null) + 0 + getCareerType(vehicle, true) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
                        taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(maxGrossWeight, true, null, null), 0, getCareerType(vehicle, true), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, "" + taxRate);
                    }
                }
            }



            // Same formula shape as the new fee; a skipped tax shows as +(0).
            response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + oldFees + "+(" + taxRate + "))*(" + percentTravel + "/" + 100 + ")");

            //OLD - Without Rounding Calculation
            double fee_OldBeforeRounding = (taxRate + oldFees) * percentTravel / 100;
            // Unrounded credit fee, the counterpart of NEW_FEE_BEFORE_ROUND.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + fee_OldBeforeRounding);

            logger.Debug("oldFees = " + fee_OldBeforeRounding + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }
    }
}
