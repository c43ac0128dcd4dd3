/*
 * Computes a jurisdiction's vehicle weight fees and admin fee codes, overriding the calculator it
 * extends. The new-fee and credit-fee methods look up a rate by jurisdiction, fee type, vehicle
 * type, fee computation date, maximum gross weight and months. They prorate that rate by a rounded
 * travel percentage, usually round it to a whole dollar, and multiply by the query's exchange rate
 * when a config flag is set. Each intermediate value and formula string is written into the
 * response under HandCalcKeys, so a hand calculation can be shown beside the result.
 * calculateBaseJurisFee turns the supplement type, service type and vehicle flags into a list of
 * admin fee codes, then fetches their amounts for "ON" and stores the map in the response.
 */
using System;
using System.Collections.Generic;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.on
{

	public class ElreriaFeeCalculator07012010 : ElreriaFeeCalculator01012000
	{

        /// <summary>
        /// One static logger is shared by all instances and used for entry, exit and value tracing.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(ElreriaFeeCalculator07012010));

        /// <summary>
        /// Returns nothing; the prorated new fee ends up in the response under
        /// NEW_VEHICLE_WEIGHT_FEE and NEW_FEE_BEFORE_ROUND.
        /// </summary>
        public override void getNewFees(com.welvidex.feecalc.busobj.Query query, com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, com.welvidex.feecalc.busobj.VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Appended to every log line so the output of concurrent vehicles can be told apart.
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // Read on every call; when false, exchangeRate stays 1, no conversion happens and
            // NEW_EXCHANGE_RATE is not set.
            bool calcCanadianFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

            double exchangeRate = 1;
            if (calcCanadianFeeInUSDollar)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.NEW_EXCHANGE_RATE, exchangeRate + "");

                logger.Debug("exchangeRate = " + exchangeRate);
            }


            // Purchase price and years since purchase are only recorded and logged; the fee
            // computed below does not use them.
            double purchasePrice = vehicle.getPurchasePrice();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
            logger.Debug("purchasePrice = " + purchasePrice);

            // Years are measured to the fleet's effective date here, while the credit calculation
            // measures them to the vehicle's fee computation date.
            int yrsSincePurchased = this.getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased + "");

            // Maximum gross weight comes from the weight group for this vehicle's group number and
            // jurisdiction, and it is one of the rate lookup keys.
            int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
            logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);

            double percentageTravel = jurisdiction.getPercentTravelNew();
            // The unrounded percentage is recorded before rounding, so the response shows the raw
            // value while the fee uses the rounded one.
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
            percentageTravel = roundPercentageTravel(percentageTravel);
            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

            double newFees = 0;
            // Concatenates exactly the arguments passed to getFeeRate on the next line, so the two
            // must change together; the bool renders as "True" in C#.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true));
            newFees = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_RATE, newFees + "");

            // A delete-vehicle service keeps the prorated fee unrounded; every other service
            // rounds it, e.g. rate 1234 at 37.5 percent gives 462.75, which stays 462.75 on delete
            // and becomes 463 otherwise.
            if (query.getFeeCalcBusinessService().Equals(ServiceTypes.DELETE_VEHICLE))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, newFees + "*" + percentageTravel + "/100");
                newFees = newFees * percentageTravel / 100;
            }
            else
            {
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, "roundToNearestDollar(" + newFees + "*" + percentageTravel + "/100)");
                newFees = roundToNearestDollar(newFees * percentageTravel / 100);
            }

            //convert fees into USD if necessary
            if (calcCanadianFeeInUSDollar)
            {
                // This overwrites the formula set just above, so when conversion applies the
                // response shows only the conversion step.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, newFees + "*" + exchangeRate);
                newFees = roundFee(newFees * exchangeRate);
            }

            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, newFees + "");
            // Both the fee and the before-round key receive the same value, taken after the dollar
            // rounding and any conversion.
            double feeBeforeRound = newFees;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, feeBeforeRound + "");
            logger.Debug("newFees = " + feeBeforeRound + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);

            logger.Debug("EXIT" + debugKey);

        }





        /// <summary>
        /// Computes the credit for the vehicle's old registration into the response, using the old
        /// travel percentage and always rounding to a whole dollar.
        /// </summary>
        public override void getCreditFees(com.welvidex.feecalc.busobj.Query query, com.welvidex.feecalc.busobj.FleetBase fleet, com.welvidex.feecalc.busobj.Jurisdiction jurisdiction, com.welvidex.feecalc.busobj.WeightGroupBase weightGroup, com.welvidex.feecalc.busobj.VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            string supplementType = query.getSupplementType();

            bool calcCanadianFeeInUSDollar = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");

            double exchangeRate = 1;
            if (calcCanadianFeeInUSDollar)
            {
                exchangeRate = query.getExchangeRate();
                response.set(HandCalcKeys.OLD_EXCHANGE_RATE, exchangeRate + "");

                logger.Debug("exchangeRate = " + exchangeRate);
            }

            double oldFees = 0;
            // With zero or negative months no rate is looked up and the OLD_VEHICLE keys stay
            // unset; CREDIT_FEE_BEFORE_ROUND is still written as 0.
            if (vehicle.getMonths() > 0)
            {
                double purchasePrice = vehicle.getPurchasePrice();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice + "");
                logger.Debug("purchasePrice = " + purchasePrice);

                // Unlike the new-fee path, the years are measured to the vehicle's fee computation
                // date.
                int yrsSincePurchased = this.getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
                logger.Debug("yrsSincePurchased = " + yrsSincePurchased);
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yrsSincePurchased + "");

                int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight + "");
                logger.Debug("MaximumGrossWeight = " + maxGrossWeight + debugKey);

                double percentageTravel = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
                percentageTravel = roundPercentageTravel(percentageTravel);
                logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

                double feesNotRounded = 0;
                // The key string mirrors the getFeeRate arguments two lines below, the same lookup
                // the new-fee path uses.
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() + getFeeType(vehicle, false) + getVehicleType(vehicle, false) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true));

                feesNotRounded = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, false), getVehicleType(vehicle, false), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_RATE, feesNotRounded + "");
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundToNearestDollar(" + feesNotRounded + "*" + percentageTravel + "/100)");

                // The dollar rounding applies whatever the service type, unlike getNewFees, which
                // skips it for delete-vehicle.
                feesNotRounded = roundToNearestDollar(feesNotRounded * percentageTravel / 100);

                //convert fees into USD if necessary
                if (calcCanadianFeeInUSDollar)
                {
                    // This replaces the rounding formula recorded earlier, so only the conversion
                    // step remains visible when the flag is on.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "roundFee" + feesNotRounded + "*" + exchangeRate);
                    feesNotRounded = roundFee(feesNotRounded * exchangeRate);
                }


                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, feesNotRounded + "");

                oldFees = feesNotRounded;
            }

            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");
            logger.Debug("oldFees = " + oldFees + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
        }

        /// <summary>
        /// The decimal cast makes the midpoint test exact, and AwayFromZero sends 2.5 to 3, -2.5 to
        /// -3 and 462.49 to 462; NaN, infinity or values beyond decimal's range make the cast throw
        /// OverflowException.
        /// </summary>
        public double roundToNearestDollar(double r)
        {
            int scale = 0;
            return (double)System.Math.Round((decimal)r, scale, MidpointRounding.AwayFromZero);
        }

        /// <summary>
        /// Collects admin fee codes for the request in a fixed order of checks, then puts their
        /// amounts into the response's admin fee map.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            logger.Debug("ENTRY");
            string supplementType = request.getSupplementType();
            string serviceType = request.getVehicleFee().getServiceType();
            logger.Debug("supplementType = " + supplementType);
            logger.Debug("serviceType = " + serviceType);

            com.welvidex.feecalc.busobj.VehicleBase newVehicle = request.getVehicleFee().getNewVehicleBase();
            List<string> adminFeeTypes = new List<string>();


            // The else-if adds ReplacePermit at most once: either for a matching supplement and
            // service type, or through the vehicle's charge flag.
            if (SupplementServiceTypes.REPLACE_VEHICLE_PERMIT.Equals(supplementType) && SupplementServiceTypes.REPLACE_VEHICLE_PERMIT.Equals(serviceType))
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.ReplacePermit);

            }

            //Y->ReplacePermit - ChargeReplateVehiclePermitFlag
            else if (request.getVehicleFee().getNewVehicleBase().getChargeReplateVehiclePermitFlag() == "Y")
            {
                adminFeeTypes.Add(AdminFeeTypesInFees.ReplacePermit);
            }

            // Plate and sticker replacement codes are only charged when the vehicle's admin flag
            // is not "Y"; string == compares values in C#.
            if (request.getVehicleFee().getNewVehicleBase().getAdmFlag() != "Y")
            {
                if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(supplementType))
                {
                    if (SupplementServiceTypes.DUPLICATE_PLATE.Equals(serviceType))
                    {
                        // A replace-tag flag of "Y" picks the new-plate code; any other value,
                        // null included, picks the ordinary plate code.
                        if (request.getVehicleFee().getNewVehicleBase().getReplaceTag() == "Y")
                        {
                            adminFeeTypes.Add(AdminFeeTypesInFees.ReplaceNewPlate);
                        }
                        else
                        {
                            adminFeeTypes.Add(AdminFeeTypesInFees.ReplacePlate);
                        }
                    }

                }

                //change_sticker - change_sticker - ReplaceValTag
                if (SupplementServiceTypes.DUPLICATE_STICKER.Equals(supplementType))
                {
                    if (SupplementServiceTypes.DUPLICATE_STICKER.Equals(serviceType))
                    {
                        adminFeeTypes.Add(AdminFeeTypesInFees.ReplaceValTag);
                    }


                }
            }

            // This flag adds the sticker code even when the admin flag is "Y", and the Contains
            // check keeps it from being listed twice after the sticker branch above.
            if (request.getVehicleFee().getNewVehicleBase().getChargeReplaceValidationSticker() == "Y")
            {
                if (!adminFeeTypes.Contains(AdminFeeTypesInFees.ReplaceValTag))
                {
                    adminFeeTypes.Add(AdminFeeTypesInFees.ReplaceValTag);
                }

            }

            if (SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(supplementType))
            {
                // A cab card replacement also needs the admin flag to be something other than "Y".
                if (SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(serviceType) && request.getVehicleFee().getNewVehicleBase().getAdmFlag() != "Y")
                {
                    adminFeeTypes.Add(AdminFeeTypesInFees.ReplaceCabcard);
                }

            }

            // The general admin fee applies to every supplement type except these seven, null
            // included, and only when the service type is not delete-vehicle.
            if (!SupplementServiceTypes.DELETE_VEHICLE.Equals(supplementType) && !SupplementServiceTypes.DUPLICATE_CAB_CARD.Equals(supplementType) && !SupplementServiceTypes.DUPLICATE_PLATE.Equals(supplementType) && !SupplementServiceTypes.DUPLICATE_STICKER.Equals(supplementType) && !SupplementServiceTypes.CHANGE_CARRIER_TYPE.Equals(supplementType) && !SupplementServiceTypes.NAME_CHANGE.Equals(supplementType) && !SupplementServiceTypes.VINCOR.Equals(supplementType))
            {
                if (!SupplementServiceTypes.DELETE_VEHICLE.Equals(serviceType))
                {
                    adminFeeTypes.Add(AdminFeeTypesInFees.AdminFee);
                }

            }



            // Amounts are fetched only when at least one code was collected; otherwise the
            // response's admin fee map is left as it was.
            if (!adminFeeTypes.Equals("") && adminFeeTypes != null && adminFeeTypes.Count > 0)
            {
                // The jurisdiction code is fixed to "ON", and the query's bill receipt date
                // selects which fee amounts apply.
                Dictionary<string, decimal> adminFeeMap = getAdminFees(adminFeeTypes, "ON", request.getQuery().getBillReceiptDate());
                logger.Debug("AdminFeeMap = " + adminFeeMap);
                response.setAdminFeeMap(adminFeeMap);
            }
            else
            {
                logger.Debug("No Admin Fee calculated for  SuplementType= " + supplementType + " ServiceType:" + serviceType);
            }
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Declared with new, so it hides the base method rather than overriding it: a call through
        /// a base-type reference runs the base version. It returns amounts for the general admin
        /// fee only, dated by the vehicle's fee computation date, without touching any response.
        /// </summary>
        public new Dictionary<string, decimal> calculateBaseJurisFeeForAddJurisdiction(com.welvidex.feecalc.busobj.VehicleBase newVehicle, string baseJur)
        {
            logger.Debug("ENTRY to calculateBaseJurisFeeForAddJurisdiction");

            List<string> adminFeeTypes = new List<string>();

            adminFeeTypes.Add(AdminFeeTypesInFees.AdminFee);

            Dictionary<string, decimal> adminFeeMap = null;

            adminFeeMap = getAdminFees(adminFeeTypes, baseJur, newVehicle.getFeeComputationDateAsDate());


            logger.Debug("EXIT from calculateBaseJurisFeeForAddJurisdiction");
            return adminFeeMap;
        }

        /// <summary>
        /// Appends renewal-related codes to the caller's list and leaves the response unchanged;
        /// supplementType and serviceType must be non-null because Equals is called on them.
        /// </summary>
        public void addVehSupFee(com.welvidex.feecalc.busobj.VehicleBase newVehicle, VehicleFeeResponse response, List<string> adminFeeTypes, string supplementType, string serviceType)
        {

            if (supplementType.Equals(SupplementServiceTypes.REN) && (serviceType.Equals(SupplementServiceTypes.REN) || serviceType.Equals(SupplementServiceTypes.AMEND_VEHICLE)))
            {
                // PRR is added only for a renewal or amend whose personalized flag is "Y" in any
                // case and whose personalised plate number is non-blank after trimming.
                if (StringUtils.equalsIgnoreCase(newVehicle.getPersonalizedFlag(), "Y") &&
                        newVehicle.getPersonalisedPlateNumber() != null &&
                        !newVehicle.getPersonalisedPlateNumber().Trim().Equals(""))
                {
                    adminFeeTypes.Add("PRR");
                }
            }



            // BCK and PEN are always added together, when both the back-fee months and the
            // back-fee weight are positive and the computation type is neither error correction
            // nor audit, compared ignoring case.
            if (newVehicle.getBackFeeMonth() > 0 && newVehicle.getBackFeeWeight() > 0 && !StringUtils.equalsIgnoreCaseOr(response.getQuery().getFeeComputationType(), FeeComputationTypes.ERROR_CORRECTION, FeeComputationTypes.AUDIT))
            {
                adminFeeTypes.Add("BCK");
                adminFeeTypes.Add("PEN");
            }

        }







	}

}
