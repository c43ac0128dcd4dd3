/*
 * Computes the new-registration fee and the credit for the old registration of one vehicle in this
 * jurisdiction, writing each intermediate value into a response under hand-calculation keys. Both
 * fee methods follow the same path. They read the travel percentage and round it, then get the
 * maximum gross weight from the weight group. Next they fetch a weight-based rate and, unless the
 * MCO flag is "y", a tax rate from the fee table, and apply (weight fee + tax rate) × percentage /
 * 100. getVehicleType picks the vehicle type for every lookup, and the class also gives three
 * fixed transfer and delete policy answers and returns zero interest.
 */
namespace com.welvidex.feecalc.juris.ut
{
	/// <seealso cref="RalrorelFeeCalculator01012000"></seealso>
	public class RalrorelFeeCalculator01012009 : RalrorelFeeCalculator01012000
	{
		/// <summary>
		/// Shared by all instances; each fee method logs through it with the per-call key from
		/// debugKey appended to every line.
		/// </summary>
		private static readonly com.welvidex.feecalc.util.ILog logger = com.welvidex.feecalc.util.LogFactory.GetLogger(typeof(RalrorelFeeCalculator01012009));

        /// <summary>
        /// Chooses the vehicle-type code for a fee-table lookup. For a tax lookup only the weight
        /// decides: 12000 or less gives LIGHT_TRUCK and anything heavier gives AA, so trkF is never
        /// read there and callers pass null. For a weight-fee lookup the weight is not read and
        /// trkF alone decides.
        /// </summary>
        public string getVehicleType(int maximumGrossWeight, bool isTax, string trkF)
        {
            // For example, isTax true with a weight of 12000 returns LIGHT_TRUCK, while 12001
            // returns AA.
            if (isTax)
            {
                if (maximumGrossWeight <= 12000)
                {
                    return com.welvidex.feecalc.constants.VehicleTypes.LIGHT_TRUCK;
                }
                else
                {
                    return com.welvidex.feecalc.constants.VehicleTypes.AA;
                }
            }
            else
            {
                // Case is ignored, so "Y" and "y" both give LIGHT_TRUCK; any other value gives AA.
                if (com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(trkF, "y"))
                {
                    return com.welvidex.feecalc.constants.VehicleTypes.LIGHT_TRUCK;
                }
                else
                {
                    return com.welvidex.feecalc.constants.VehicleTypes.AA;
                }
            }
        }


        /// <summary>
        /// Fixed answer for this calculator: deleting a vehicle earns no credit, whatever the
        /// vehicle or fleet.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            return false;
        }

        /// <summary>
        /// Fixed answer: vehicles may be moved from one fleet to another.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        /// <summary>
        /// Fixed answer: the base jurisdiction grants no credit when a vehicle moves between
        /// fleets.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }
        /// <summary>
        /// Fills the response with the new-registration fee and the values it is built from;
        /// nothing is returned, so callers read the result from NEW_FEE_BEFORE_ROUND. The fee is
        /// left unrounded here.
        /// </summary>
        public override void getNewFees(com.welvidex.feecalc.busobj.Query query, com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, com.welvidex.feecalc.busobj.VehicleBase vehicle, com.welvidex.feecalc.dto.VehicleFeeResponse response)
        {
            // methodKey is appended to each debug line so entries from this call can be matched to
            // its vehicle and jurisdiction.
            string methodKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + methodKey);
            logger.Debug("Query = " + query + methodKey);
            logger.Debug("FleetBase = " + fleet + methodKey);
            logger.Debug("Jurisdiction = " + jurisdiction + methodKey);
            logger.Debug("WeightGroup = " + weightGroup + methodKey);
            logger.Debug("VehicleBase = " + vehicle + methodKey);
            // These start at zero so that a skipped tax lookup leaves taxRate adding nothing to
            // the sum in the final formula.
            double percentage = 0.0;
            double weightFee = 0.0;
            double taxRate = 0.0;
            // This check ignores case, matching the check used for the vehicle type, so the
            // recorded indicator agrees with the type selected.
            if(com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "y"))
            {
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "Y");
            }
            else
            {
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_UT_SPECIAL_TRUCK, "N");
            }
            // This also ignores case, matching the tax branch below.
            if (com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
            {
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "Y");
            }
            else
            {
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_MCO_PROVIDED, "N");
            }

            percentage = jurisdiction.getPercentTravelNew();
            // The unrounded percentage is recorded here, while the fee and the formula string
            // further down use the value returned by roundPercentageTravel.
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentage.ToString());
            percentage = roundPercentageTravel(percentage);
            logger.Debug("After rounding Mileage Percentage = " + percentage);
            // **** Get Weight-based Rate ****
            // Get maximumGrossWeight from Weights_Table
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            // This weight feeds the tax vehicle type and the 12000 split, and is also a lookup
            // argument for the weight fee and, for heavier vehicles, for the tax rate.
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + methodKey);

            // Build weightFeeKey
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, 
                jurisdiction.getJurisdiction() +
                getFeeType(false) +
                getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                0 +
                getCareerType(vehicle, false) +
                com.welvidex.feecalc.constants.CommadityClasses.A +
                0 +
                vehicle.getFeeComputationDate() +
                maximumGrossWeight +
                vehicle.getMonths() +
                true);

            // Retrieve Weight Fee Rate from Fees_Table
            weightFee = getFeeRate(
                    jurisdiction.getJurisdiction(),
                    getFeeType(false),
                    getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                    0 /* empty weight */,
                    getCareerType(vehicle, false),
                    com.welvidex.feecalc.constants.CommadityClasses.A /* empty commodity class */,
                    0 /* empty hazardous materials code */,
                    vehicle.getFeeComputationDate(),
                    maximumGrossWeight,
                    vehicle.getMonths(),
                    true);


            // The key stored above concatenates the same eleven arguments passed to getFeeRate, so
            // a hand check can see which fee-table row was read; C# renders the trailing true as
            // "True". The weight-fee vehicle type comes from the special truck indicator alone,
            // never from the weight.
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
            // **** End: Get Weight-based Rate ****
            // **** Get Tax (vehicle-additional) Rate ****
            if (!com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
            {
                // Light vehicles (12000 or less) are taxed by age: the lookup uses years since
                // purchase and a fixed 12 in place of weight and months, so the vehicle's own
                // months do not change the tax rate on this path. Heavier vehicles use weight and
                // months, as the weight fee does.
                if (maximumGrossWeight <= 12000)
                {
                    // Age is measured from the purchase date to the fleet's effective date, not to
                    // the fee computation date passed to the lookup.
                    int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
                    logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString());
                    // Build taxFeekey
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                        jurisdiction.getJurisdiction() +
                        getFeeType(true) +
                        getVehicleType(maximumGrossWeight, true, null) +
                        0 +
                        getCareerType(vehicle, true) +
                        com.welvidex.feecalc.constants.CommadityClasses.A +
                        0 +
                        vehicle.getFeeComputationDate() +
                        yrsSincePurchased +
                        (12) +
                        true);
                    // Retrieve Tax (vehicle-additional) Rate from Fees_Tables
                    taxRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            getFeeType(true),
                            getVehicleType(maximumGrossWeight, true, null),
                            0 /* empty weight */,
                            getCareerType(vehicle, true),
                            com.welvidex.feecalc.constants.CommadityClasses.A /* empty commodity class*/,
                            0 /* empty hazardous materials code */,
                            vehicle.getFeeComputationDate(),
                            yrsSincePurchased,
                            12,
                            true);
                    // Tax rate keys and values are written only when the MCO flag is not "y"; with
                    // an MCO the response gets no tax entries and taxRate stays 0.0.
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate.ToString());

                }
                else
                {
                    // Build taxFeekey
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY,
                        jurisdiction.getJurisdiction() +
                        getFeeType(true) +
                        getVehicleType(maximumGrossWeight, true, null) +
                        0 +
                        getCareerType(vehicle, true) +
                        com.welvidex.feecalc.constants.CommadityClasses.A +
                        0 +
                        vehicle.getFeeComputationDate() +
                        maximumGrossWeight +
                        vehicle.getMonths() +
                        true);
                    // The arguments match the weight-fee lookup except for the fee type and the
                    // vehicle type, so a vehicle over 12000 is taxed by weight and months with
                    // type AA.
                    taxRate = getFeeRate(
                            jurisdiction.getJurisdiction(),
                            getFeeType(true),
                            getVehicleType(maximumGrossWeight, true, null),
                            0 /* empty weight */,
                            getCareerType(vehicle, true),
                            com.welvidex.feecalc.constants.CommadityClasses.A /* empty commodity class*/,
                            0 /* empty hazardous materials code */,
                            vehicle.getFeeComputationDate(),
                            maximumGrossWeight,
                            vehicle.getMonths(),
                            true);
                    // Unlike the light-vehicle path, no years-since-purchase entry is written
                    // here, since age plays no part above 12000.
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxRate.ToString());

                }
            }

            // **** End: Get Tax (vehicle-additional) Rate ****

            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_COMPUTE, "(" + weightFee + "+(" + taxRate + "))*(" + percentage + "/" + 100 + ")");

            // The formula string stored just above uses the same grouping and the rounded
            // percentage. Worked example: weightFee 50, taxRate 30 and a percentage of 40 give (30
            // + 50) × 40 / 100 = 32. A percentage of zero gives zero whatever the rates.
            double newFees = (taxRate + weightFee) * percentage / 100;

            // The double is stored through ToString, so its text follows the current culture's
            // number format, as do the other numeric entries.
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());

            logger.Debug("newFees = " + newFees + methodKey);
            logger.Debug("VehicleFeeResponse = " + response + methodKey);
            logger.Debug("EXIT" + methodKey);
        }

        /// <summary>
        /// Follows the same steps as getNewFees for the old registration, using the old travel
        /// percentage and the OLD_ keys, and stores the credit in CREDIT_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getCreditFees(com.welvidex.feecalc.busobj.Query query, com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, com.welvidex.feecalc.busobj.VehicleBase vehicle, com.welvidex.feecalc.dto.VehicleFeeResponse response)
        {
            string methodKey = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + methodKey);
            logger.Debug("Query = " + query + methodKey);
            logger.Debug("FleetBase = " + fleet + methodKey);
            logger.Debug("Jurisdiction = " + jurisdiction + methodKey);
            logger.Debug("WeightGroup = " + weightGroup + methodKey);
            logger.Debug("VehicleBase = " + vehicle + methodKey);
            // Stays 0.0 when the vehicle has no months, so the credit is zero and only
            // CREDIT_FEE_BEFORE_ROUND is written.
            double oldFees = 0.0;
            // For example, months of 0 or below skip every lookup and all OLD_ entries, while
            // months of 1 run the full calculation.
            if (vehicle.getMonths() > 0)
            {
                // Case is ignored here too, matching the vehicle-type check used for the
                // weight-fee lookup below.
                if (com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(vehicle.getRalrorelSpecialTrackIndicator(), "y"))
                {
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_UT_SPECIAL_TRUCK, "Y");
                }
                else
                {
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_UT_SPECIAL_TRUCK, "N");
                }
                if (com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
                {
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_MCO_PROVIDED, "Y");
                }
                else
                {
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_MCO_PROVIDED, "N");
                }
                // Only the old travel percentage is used; the new percentage plays no part in the
                // credit.
                double percentage = jurisdiction.getPercentTravelOld();
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentage.ToString());
                percentage = roundPercentageTravel(percentage);
                logger.Debug("After rounding Mileage Percentage = " + percentage);
                double weightFee = 0.0;
                double taxRate = 0.0;
                // **** Get Weight-based Rate ****
                // Get maximumGrossWeight from Weights_Table
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                // The weight lookup and weight-fee key below follow getNewFees step for step, so
                // the same special truck and months rules decide the weight fee.
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + methodKey);
                // Build weightFeeKey
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY,
                        jurisdiction.getJurisdiction() +
                        getFeeType(false) +
                        getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()) +
                        0 +
                        getCareerType(vehicle, false) +
                        com.welvidex.feecalc.constants.CommadityClasses.A +
                        0 +
                        vehicle.getFeeComputationDate() +
                        maximumGrossWeight +
                        vehicle.getMonths() +
                        true);
                // Retrieve Weight Fee Rate from Fees_Table
                weightFee = getFeeRate(
                        jurisdiction.getJurisdiction(),
                        getFeeType(false),
                        getVehicleType(maximumGrossWeight, false, vehicle.getRalrorelSpecialTrackIndicator()),
                        0 /* empty weight*/,
                        getCareerType(vehicle, false),
                        com.welvidex.feecalc.constants.CommadityClasses.A /* empty commodity class  */,
                        0 /* empty hazardous materials code   */,
                        vehicle.getFeeComputationDate(),
                        maximumGrossWeight,
                        vehicle.getMonths(),
                        true);

                // The weight fee is recorded before the tax branch, so it appears even when the
                // MCO flag skips the tax lookup.
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                // **** End: Get Weight-based Rate ****
                // **** Get Tax (vehicle-additional) Rate ****
                if (!com.welvidex.feecalc.util.StringUtils.equalsIgnoreCase(vehicle.getMcoFlag(), "y"))
                {
                    // As in getNewFees, 12000 or less is taxed by years since purchase with a
                    // fixed 12, and heavier vehicles by weight and months.
                    if (maximumGrossWeight <= 12000)
                    {
                        // Age is again counted up to the fleet's effective date rather than the
                        // fee computation date.
                        int yrsSincePurchased = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
                        logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased.ToString());
                        // Build taxFeekey
                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                                jurisdiction.getJurisdiction() +
                                getFeeType(true) +
                                getVehicleType(maximumGrossWeight, true, null) +
                                0 +
                                getCareerType(vehicle, true) +
                                com.welvidex.feecalc.constants.CommadityClasses.A +
                                0 +
                                vehicle.getFeeComputationDate() +
                                yrsSincePurchased +
                                (12) +
                                true);
                        // Retrieve Tax (vehicle-additional) Rate from Fees_Tables
                        taxRate = getFeeRate(
                                jurisdiction.getJurisdiction(),
                                getFeeType(true),
                                getVehicleType(maximumGrossWeight, true, null),
                                0 /* empty weight  */,
                                getCareerType(vehicle, true),
                                com.welvidex.feecalc.constants.CommadityClasses.A /*empty commodity class */,
                                0 /* empty hazardous materials code*/,
                                vehicle.getFeeComputationDate(),
                                yrsSincePurchased,
                                12,
                                true);

                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate.ToString());

                    }
                    else
                    {
                        // No years-since-purchase entry is written on this path, since age is not
                        // used above 12000.
                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY,
                                jurisdiction.getJurisdiction() +
                                getFeeType(true) +
                                getVehicleType(maximumGrossWeight, true, null) +
                                0 +
                                getCareerType(vehicle, true) +
                                com.welvidex.feecalc.constants.CommadityClasses.A +
                                0 +
                                vehicle.getFeeComputationDate() +
                                maximumGrossWeight +
                                vehicle.getMonths() +
                                true);

                        // Retrieve Tax (vehicle-additional) Rate from Fees_Tables
                        taxRate = getFeeRate(
                                jurisdiction.getJurisdiction(),
                                getFeeType(true),
                                getVehicleType(maximumGrossWeight, true, null),
                                0 /* empty weight  */,
                                getCareerType(vehicle, true),
                                com.welvidex.feecalc.constants.CommadityClasses.A /* empty commodity class   */,
                                0 /* empty hazardous materials code*/,
                                vehicle.getFeeComputationDate(),
                                maximumGrossWeight,
                                vehicle.getMonths(),
                                true);

                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxRate.ToString());

                    }
                }

                // The formula text uses the rounded percentage and the same grouping as the
                // computation on the next line.
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + weightFee + "+(" + taxRate + "))*(" + percentage + "/" + 100 + ")");
                // For example, weightFee 120, taxRate 0 because the MCO flag is "y", and a
                // percentage of 25 give 120 × 25 / 100 = 30.
                oldFees = (taxRate + weightFee) * percentage / 100;

            }

            // Written on both paths, so this key is present even when zero months skipped the
            // calculation.
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());

            logger.Debug("oldFees = " + oldFees + methodKey);
        }


        /// <summary>
        /// Returns 0.0 for any rates, amount and dates; none of the arguments are read, so this
        /// calculator adds no interest.
        /// </summary>
        public double calculateInterest(com.welvidex.feecalc.busobj.InterestReateObj[] interestReateObj, double totalDueCalc, System.DateTime startDate, System.DateTime endDate)
        {
            return 0.0;
        }
    }
}
