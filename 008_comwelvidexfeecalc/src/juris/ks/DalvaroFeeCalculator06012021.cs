/*
 * Works out, for one vehicle and one jurisdiction, the new registration fees and the credit for
 * fees already paid, under the Dalvaro rules, and writes each rate, its lookup key, the formula
 * shown to the user and the result into a VehicleFeeResponse. getNewFees and getCreditFees follow
 * the same path: a Dalvaro rental fleet pays a flat rate chosen by fuel type, and every other
 * fleet gets a weight fee (standard or harvester) plus a CMV fee in the base jurisdiction, or a
 * commercial vehicle fee elsewhere. Every rate comes from the inherited getFeeRate, keyed by
 * jurisdiction, fee type, vehicle type, years in service, computation date, maximum registered
 * weight and months. getFeeType picks the weight fee type from the vehicle's mileage flag. Each
 * method ends by storing its unrounded total in the response.
 */
using System;
using System.Collections.Generic;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ks
{
    /// <summary>
    /// Dalvaro fee rules that apply from the date in the class name. Rental fleets, harvesters and
    /// CMV discounts are handled here; other behaviour comes from the base calculator.
    /// </summary>
    public class DalvaroFeeCalculator06012021 : DalvaroFeeCalculator03232020
    {

        /// <summary>
        /// A static logger shared by every instance. Each message carries the debug key so that
        /// entries for one vehicle and jurisdiction can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(
    typeof(DalvaroFeeCalculator06012021));

        /// <summary>
        /// Builds the new fee for one vehicle and jurisdiction. Only the value left in newFees goes
        /// into NEW_FEE_BEFORE_ROUND. For the base jurisdiction, the CMV fee and the harvester fee
        /// are written only under their own response keys.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Computed once and appended to every log line below, which ties the messages to this
            // vehicle and jurisdiction.
            string debugKeyStr = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKeyStr);
            logger.Debug("Query = " + query?.ToString() + debugKeyStr);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugKeyStr);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugKeyStr);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugKeyStr);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugKeyStr);

            // The maximum registered weight for the vehicle's weight group in this jurisdiction.
            // Every rate lookup below uses it as its weight argument, and the 12000 threshold for
            // years in service is tested against it.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKeyStr);

            // Starts at 0 and stays 0 on any path that sets no weight fee and no commercial
            // vehicle fee, for example a non-use vehicle, a 2014 mileage-limited registration or a
            // harvester in a foreign jurisdiction.
            double newFees = 0;
            bool isKSrentalFleet = false;
            // Both tests ignore case. A fleet needs a Dalvaro base and the rental fleet type to
            // take the flat-rate branch.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.RentalFleet))
            {
                isKSrentalFleet = true;
            }
            // A Dalvaro rental fleet pays a flat rate chosen by fuel type. Hybrid and electric
            // vehicles have their own types, and everything else uses the rental type. There is no
            // mileage share and no CMV fee.
            if (isKSrentalFleet)
            {

                string tempFeeType = FeeTypes.RF;
                //the else statement will be take care of if its RF fee type
                string fuelType = vehicle.getFuelType();
                if (StringUtils.equalsIgnoreCase(fuelType, FuelTypes.HYBRID_ELECTRIC_GASOLINE))
                {
                    tempFeeType = FeeTypes.HF;
                }
                else if (StringUtils.equalsIgnoreCase(fuelType, FuelTypes.ELECTRIC))
                {
                    tempFeeType = FeeTypes.EF;
                }
                // The recorded key joins, in order, the same values that are passed to getFeeRate
                // on the next line. If either one changes, the other must change with it, or the
                // key in the response will no longer describe the rate that was used.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + tempFeeType + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                    + maximumRegisteredWeight + vehicle.getMonths() + true);
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), tempFeeType, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, "" + feeRate);
                logger.Debug("feeRate = " + feeRate + debugKeyStr);

                // The rental branch uses the rate as it is: there is no proration by months and no
                // percentage step.
                newFees = feeRate;
                response.set(HandCalcKeys.NEW_WGT_FEE, newFees.ToString() ?? "");
            }
            else
            {
                // Non-use is only ever set for the base jurisdiction, when the fleet type is "C"
                // and the vehicle's NonUseF is "Y". It skips the weight fee, but the CMV fee below
                // is still computed.
                bool isNonUse = false;
                double percentageTravel = jurisdiction.getPercentTravelNew();
                // For a Dalvaro-based fleet whose carrier type is CMV, the whole fee is charged
                // here whatever the mileage share, so percentageTravel is forced to 100. Every
                // later percentage step in this branch then leaves the rate unchanged, for example
                // 250 * 100 / 100 = 250.
                if (query.getBaseJurisdiction().Equals(Jurisdictions.DALVARO) && fleet.getCarrierType().Equals(CarrierTypes.CMV)) {
                    percentageTravel = 100.0;
                }
                string chargeReplateVehiclePermitFlag = "";
                // Strings are compared with ==, which is an exact and case-sensitive match. The
                // replate/permit flag is read only for the base jurisdiction. Elsewhere it stays
                // "", which getFeeType maps to the CF fee type.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                {
                    chargeReplateVehiclePermitFlag = vehicle.getChargeReplateVehiclePermitFlag();
                    if (StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "C") && StringUtils.equalsIgnoreCase(vehicle.NonUseF, "Y"))
                    {
                        isNonUse = true;
                    }
                }
                bool applyWeightFee = true;
                // Registrations dated 2014 with a mileage-limited flag ("M" or "L") and no new
                // Dalvaro title pay no weight fee. Only the weight fee is skipped. The commercial
                // vehicle fees below still apply.
                if (vehicle.getFeeComputationDateAsDate().Year == 2014 && StringUtils.equalsIgnoreCaseOr(chargeReplateVehiclePermitFlag, "M", "L") && !StringUtils.equalsIgnoreCase(vehicle.NewDalvaroTitleReq, "Y"))
                {
                    applyWeightFee = false;
                }

                // Both conditions must hold before any weight fee is charged. Without them,
                // newFees stays 0 and control moves on to the CMV or commercial vehicle fee.
                if (applyWeightFee && !isNonUse)
                {
                    // Any value other than exactly "Y", including null, takes the standard weight
                    // fee path.
                    if (fleet.CustomHarvester != "Y")
                    {
                        //Standard Registration and Credit

                        if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && vehicle.getGrossWeight() <= 12000 && vehicle.getVehicleType() == VehicleTypes.PS)
                        {
                            // Base-jurisdiction PS vehicles at or under 12000 gross weight are
                            // prorated by month instead of by mileage share. The rate is looked up
                            // with the fee type that getFeeType derives from the mileage flag.
                            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, chargeReplateVehiclePermitFlag) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + maximumRegisteredWeight + vehicle.getMonths() + true);
                            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, chargeReplateVehiclePermitFlag), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                            response.set(HandCalcKeys.NEW_FEE_RATE, "" + feeRate);
                            logger.Debug("feeRate = " + feeRate + debugKeyStr);

                            int registrationMonth = vehicle.getFeeComputationDateAsDate().Month;
                            int totalMonths = vehicle.getMonths();
                            // Months 1 to 3, and every renewal, pay the full rate. Later months on
                            // a non-renewal pay by month. For example, a rate of 120 with 8 months
                            // gives 120 / 12 * 8 = 80.
                            if (registrationMonth > 3 && !StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.RENEWAL))
                            {
                                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "/12 * " + totalMonths);
                                newFees = Convert.ToDouble(feeRate) / 12.0 * Convert.ToDouble(totalMonths);

                            }
                            else
                            {
                                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "" + feeRate);
                                newFees = feeRate;
                            }
                            response.set(HandCalcKeys.NEW_WGT_FEE, newFees.ToString() ?? "");

                        }
                        else
                        {
                            // All other standard vehicles pay a share of the rate set by the
                            // mileage percentage. For a CMV fleet with a Dalvaro base, that
                            // percentage was forced to 100 above.
                            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, chargeReplateVehiclePermitFlag) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + maximumRegisteredWeight + vehicle.getMonths() + true);
                            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, chargeReplateVehiclePermitFlag), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                            response.set(HandCalcKeys.NEW_FEE_RATE, "" + feeRate);
                            logger.Debug("feeRate = " + feeRate + debugKeyStr);

                            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
                            // The unrounded percentage is recorded first, and the fee is then
                            // computed from the rounded value.
                            percentageTravel = roundPercentageTravel(percentageTravel);
                            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

                            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                            // For example, a rate of 300 with a rounded percentage of 40 gives 300
                            // * 40 / 100 = 120.
                            newFees = feeRate * percentageTravel / 100;
                            response.set(HandCalcKeys.NEW_WGT_FEE, newFees.ToString() ?? "");
                        }
                    }
                    else
                    {
                        //Harvester Weight Fee***************

                        if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                        {
                            // The harvester fee is charged only in the base jurisdiction, using
                            // the CH fee type. Its result goes only to CH_REG_FEE, and newFees is
                            // not changed.
                            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CH + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                            + maximumRegisteredWeight + vehicle.getMonths() + true);
                            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CH, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                            response.set(HandCalcKeys.CH_FEE_RATE, "" + feeRate);
                            logger.Debug("feeRate = " + feeRate + debugKeyStr);

                            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
                            percentageTravel = roundPercentageTravel(percentageTravel);
                            logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

                            response.set(HandCalcKeys.CH_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                            double chRegFee = feeRate * percentageTravel / 100;
                            response.set(HandCalcKeys.CH_REG_FEE, "" + chRegFee);

                            logger.Debug("newFees = " + chRegFee + debugKeyStr);
                        }

                    }
                }

                // In the base jurisdiction the CMV fee is computed whether or not a weight fee was
                // charged. Every other jurisdiction goes to the commercial vehicle fee in the else
                // branch.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                {
                    // The CMV fee is charged only when CMVFeeExempt is exactly "N" or is blank.
                    // Any other value skips it.
                    if (fleet.CMVFeeExempt == "N" || StringUtils.isBlank(fleet.CMVFeeExempt))
                    {
                        //getCMV, DCMV and CP Fee**********
                        if (!StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))
                        {
                            // Years in service matter only at or below 12000 maximum registered
                            // weight, and they are put into bands. An age of 3 or less, including
                            // a negative one, gives 0. An age of 4 to 6 gives 3, and anything over
                            // 6 gives 6. For example, registration year 2021 and model year 2016
                            // give an age of 5, so the band is 3.
                            int yearsInService = 0;
                            if (!(maximumRegisteredWeight > 12000))
                            {
                                yearsInService = query.getRegYear() - vehicle.getModelYear();
                                if (yearsInService > 3 && yearsInService <= 6)
                                {
                                    yearsInService = 3;
                                }
                                else if (yearsInService > 6)
                                {
                                    yearsInService = 6;
                                }
                                else yearsInService = 0;
                            }
                            // Unlike the weight fee keys, this key and its lookup carry
                            // yearsInService, so rates can differ by age band.
                            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + yearsInService + vehicle.getFeeComputationDate()
                            + maximumRegisteredWeight + vehicle.getMonths() + true);
                            double cmvFeeRate = 0.0;
                            cmvFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                            response.set(HandCalcKeys.CMV_FEE_RATE, "" + cmvFeeRate);
                            logger.Debug("CMV Fee Rate = " + cmvFeeRate + debugKeyStr);

                            // percentageTravel here holds the rounded value only if one of the
                            // mileage-share weight paths ran above. After the PS monthly path, or
                            // when the weight fee was skipped, the raw value is used.
                            response.set(HandCalcKeys.CMV_FEE_COMPUTE, cmvFeeRate + "*(" + percentageTravel + "/" + 100 + ")");
                            double cmvRegFees = cmvFeeRate * percentageTravel / 100;
                            logger.Debug("CMV Fees = " + cmvFeeRate + debugKeyStr);

                            //Discounted CMV
                            if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV)) {
                                // The discount applies only to fleet type "C" with carrier type
                                // CMV and IsDiscountedCMV equal to yes. DiscountedCMVPerc is the
                                // share that is kept: for example, 200 with 75 gives 200 * 75 /
                                // 100 = 150.
                                if (fleet!=null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
                                {
                                    response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, fleet.IsDiscountedCMV ?? "");
                                    response.set(HandCalcKeys.NEW_CMV_DISC_PERC, fleet.DiscountedCMVPerc.ToString() ?? "");
                                    response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, cmvRegFees + "*" + fleet.DiscountedCMVPerc + "/100");
                                    cmvRegFees = (cmvRegFees * fleet.DiscountedCMVPerc) / 100;
                                    logger.Debug("CMV Fees after Discount as = " + cmvFeeRate + debugKeyStr);
                                }
                            }

                            // The CMV fee, discounted or not, is stored only under CMV_REG_FEE and
                            // is not added to newFees.
                            response.set(HandCalcKeys.CMV_REG_FEE, cmvRegFees.ToString() ?? "");
                        }
                    }

                }
                else
                {
                    //if not base jurisdiction and if not registering at 10 ton level we need a different calculation
                    int yearsInService = 0;
                    // In a non-base jurisdiction, age is measured by getYearsInService from the
                    // model year and the fleet's effective date, not from the query's registration
                    // year. The banding to 0, 3 or 6 is the same as in the base branch.
                    if (!(maximumRegisteredWeight > 12000))
                    {
                        yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                        if (yearsInService > 3 && yearsInService <= 6)
                        {
                            yearsInService = 3;
                        }
                        else if (yearsInService > 6)
                        {
                            yearsInService = 6;
                        }
                        else yearsInService = 0;
                    }
                    response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + yearsInService + vehicle.getFeeComputationDate()
                    + maximumRegisteredWeight + vehicle.getMonths() + true);
                    // The commercial vehicle fee uses the VF fee type and is keyed by the age
                    // band, just like the base-jurisdiction CMV rate.
                    double vehFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_RATE, "" + vehFeeRate);
                    logger.Debug("vehfeeRate = " + vehFeeRate + debugKeyStr);

                    response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_COMPUTE, vehFeeRate + "*(" + percentageTravel + "/" + 100 + ")");
                    // For example, a rate of 50 with 60 percent gives 50 * 60 / 100 = 30. The
                    // percentage here has been rounded only if the standard mileage weight path
                    // ran first.
                    double veFee = vehFeeRate * percentageTravel / 100;

                    //Discounted CMV
                    if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                    {
                        // This is the same discount rule as in the base branch: the fee is
                        // multiplied by the kept percentage.
                        if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
                        {
                            response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, "" , fleet.IsDiscountedCMV);
                            response.set(HandCalcKeys.NEW_CMV_DISC_PERC,"", fleet.DiscountedCMVPerc.ToString() ?? "");
                            response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, veFee + "*" + fleet.DiscountedCMVPerc + "/100");
                            veFee = (veFee * fleet.DiscountedCMVPerc) / 100;
                            logger.Debug("CMV Fees after Discount as = " + veFee + debugKeyStr);
                        }
                    }
                    response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE, veFee.ToString());
                    // Unlike the base branch, this fee is added onto any weight fee already in
                    // newFees, so a non-base total is the weight fee plus the commercial vehicle
                    // fee.
                    newFees += veFee;
                }
            }
            // The total is stored before any rounding. No rounding takes place in this method.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + debugKeyStr);
            logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKeyStr);

            logger.Debug("EXIT" + debugKeyStr);
        }


        /// <summary>
        /// Builds the credit for fees previously charged on one vehicle. The result goes to
        /// CREDIT_FEE_BEFORE_ROUND. The month count comes from the fleet's expiry on deletes and
        /// from the vehicle otherwise.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response) {
            string debugKeyStr = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKeyStr);
            logger.Debug("Query = " + query?.ToString() + debugKeyStr);
            logger.Debug("FleetBase = " + fleet?.ToString() + debugKeyStr);
            logger.Debug("Jurisdiction = " + jurisdiction?.ToString() + debugKeyStr);
            logger.Debug("WeightGroup = " + weightGroup?.ToString() + debugKeyStr);
            logger.Debug("VehicleBase = " + vehicle?.ToString() + debugKeyStr);

            int months = 0;
            if(StringUtils.equalsIgnoreCaseOr(response.getServiceType(),SupplementServiceTypes.DELETE_VEHICLE)) {
                // For a vehicle delete, the credit covers the whole months left until fleet
                // expiry, counted as year*12+month. For example, expiry 2022/3 and computation
                // date 2021/8 give 24267 - 24260 = 7. For a Dalvaro base, the credit is capped at 9
                // months. Other service types use the vehicle's own month count.
                months = fleet.getFleetExpiryYear()*12 + fleet.getFleetExpiryMonth() - (vehicle.getFeeComputationDateAsDate().Year*12 + vehicle.getFeeComputationDateAsDate().Month);
                if(StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(),Jurisdictions.DALVARO) && months> 9) {
                    months = 9;
                }
            } else { 
                months = vehicle.getMonths();
            }
            // The same weight group lookup as in getNewFees, so the credit is priced at the same
            // weight that the charge used.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            double oldFees = 0;
            bool isKsrental = false;
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.RentalFleet))
            {
                isKsrental = true;
            }
		
            // The rental credit uses vehicle.getMonths() in its key and lookup, not the months
            // computed above. Because of this, the delete-vehicle month count does not change it.
            if (isKsrental){
                    string tempFeeType = FeeTypes.RF;
                    //the else statement will be take care of if its RF fee type
                    string fuelType = vehicle.getFuelType();
                    if (StringUtils.equalsIgnoreCase(fuelType, FuelTypes.HYBRID_ELECTRIC_GASOLINE))
                    {
                        tempFeeType = FeeTypes.HF;
                    }
                    else if (StringUtils.equalsIgnoreCase(fuelType, FuelTypes.ELECTRIC))
                    {
                        tempFeeType = FeeTypes.EF;
                    }
                    response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + tempFeeType + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                        + maximumRegisteredWeight + vehicle.getMonths() + true);
                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), tempFeeType, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_FEE_RATE, "" + feeRate);
                    logger.Debug("feeRate = " + feeRate + debugKeyStr);

                    oldFees = feeRate;
                    response.set(HandCalcKeys.OLD_WGT_FEE, oldFees.ToString() ?? "");


                }
                else{
                    // As in getNewFees, only the base jurisdiction reads the mileage flag. Other
                    // jurisdictions keep "", which getFeeType maps to CF.
                    string chargeReplateVehiclePermitFlag = "";
                    if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                    {
                        chargeReplateVehiclePermitFlag = vehicle.getChargeReplateVehiclePermitFlag();
                    }

                    bool applyWeightFee = true;
                    bool applyWeightFeeWhenVoidedToNew = true;
                    // Deleting a base-jurisdiction vehicle whose flag is "M" gives no credit at
                    // all. applyWeightFee gates the whole block below, the CMV credit included.
                    if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && StringUtils.equalsIgnoreCaseOr(vehicle.getChargeReplateVehiclePermitFlag(), "M") && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
                    {
                        applyWeightFee = false;
                    }
                    else if (vehicle.getFeeComputationDateAsDate().Year == 2014 && StringUtils.equalsIgnoreCaseOr(chargeReplateVehiclePermitFlag, "M", "L"))
                    {
                        FeeDriver feeDrv = ServiceLocator.getInstance().getFeeDriver();
                        Dictionary<string, object> result = feeDrv.getVehInfoWhenAdded(query, vehicle.getVehicleId());

                        if (result["KS_TITLE_IND"] != null && ((string)result["KS_TITLE_IND"]) != "Y")
                        {
                            applyWeightFeeWhenVoidedToNew = false;
                        }
                    }

                    oldFees = 0;
                    // Both the month count and applyWeightFee must pass. Otherwise oldFees stays
                    // at the 0 set just above.
                    if (months > 0 & applyWeightFee)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumRegisteredWeight);
                        logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight + debugKeyStr);

                        // The old mileage percentage is rounded once, before any fee uses it.
                        // There is no forcing to 100 for CMV fleets here, unlike getNewFees.
                        double percentageTravel = jurisdiction.getPercentTravelOld();
                        response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + percentageTravel);
                        percentageTravel = roundPercentageTravel(percentageTravel);
                        logger.Debug("After rounding Mileage Percentage = " + percentageTravel);

                        if (applyWeightFeeWhenVoidedToNew)
                        {
                            /*GCVW Vehicle Weight Registration and Credit*/
                            if (fleet.CustomHarvester != "Y")
                            {
                                // Unlike getNewFees, the key and the lookup use the computed
                                // months, so a delete is credited for the months left.
                                response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, chargeReplateVehiclePermitFlag) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                                + maximumRegisteredWeight + months + true);
                                double regfeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, chargeReplateVehiclePermitFlag), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                                response.set(HandCalcKeys.OLD_REG_FEE_RATE, "" + regfeeRate);
                                logger.Debug("regfeeRate = " + regfeeRate + debugKeyStr);


                                response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, regfeeRate + "*(" + percentageTravel + "/" + 100 + ")");
                                double regFee = regfeeRate * percentageTravel / 100;
                                response.set(HandCalcKeys.OLD_REG_FEE, "" + regFee);
                                oldFees = regFee;
                            }
                            else
                            {
                                //Harvester Weight Fee***************
                                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                                {
                                    // The harvester weight credit applies only in the base
                                    // jurisdiction, so a harvester in a foreign jurisdiction gets
                                    // no weight credit.
                                    response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CH + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate()
                                    + maximumRegisteredWeight + months + true);
                                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CH, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                                    response.set(HandCalcKeys.OLD_REG_FEE_RATE, "" + feeRate);
                                    logger.Debug("regfeeRate = " + feeRate + debugKeyStr);


                                    response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                                    double chRegFee = feeRate * percentageTravel / 100;
                                    response.set(HandCalcKeys.OLD_REG_FEE, "" + chRegFee);

                                    oldFees = chRegFee;
                                }
                            }
                        }

                        //CMV****************
                        double cmvOldFee = 0;
                        // This holds the CMV fees of the previous supplement. Element 0 must be
                        // positive for any CMV credit. Element 1, when positive, is the discount
                        // percentage that was applied then.
                        List<double> returnList = null;
                        if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && !StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))
                        {
                            FeeDriver feeDrv = ServiceLocator.getInstance().getFeeDriver();
                            // A fleet transfer looks up the fleet's own number, expiry and
                            // supplement. Other supplements use the values from the query.
                            if (query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER))
                            {
                                //For DB fleet transfer using new fleet number for CMV fee credit.
                                returnList = feeDrv.getPreviousSupplementCMVFees(query.getCarrierAccountNumber(), fleet.getFleetNumber(), fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), fleet.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()),query.getBaseJurisdiction());
                                // When the first lookup returns nothing, or a first value that is
                                // not positive, the VIN correction lookup is tried with the same
                                // arguments, except that the base jurisdiction is not passed.
                                if (!(returnList.Count > 0 && returnList[0] > 0))
                                {
                                    returnList = feeDrv.getPreviousSupplementCMVFeesVINCorrection(query.getCarrierAccountNumber(), fleet.getFleetNumber(), fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), fleet.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));
                                }
                            }
                            else
                            {
                                returnList = feeDrv.getPreviousSupplementCMVFees(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), query.getBaseJurisdiction());
                                if (!(returnList.Count > 0 && returnList[0] > 0))
                                {
                                    returnList = feeDrv.getPreviousSupplementCMVFeesVINCorrection(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));
                                }
                            }
                            if (returnList.Count > 0 && returnList[0] > 0)
                            {
                                int yearsInService = 0;
                                // The age banding is the same as in getNewFees, measured from the
                                // query's registration year.
                                if (!(maximumRegisteredWeight > 12000))
                                {
                                    yearsInService = query.getRegYear() - vehicle.getModelYear();
                                    if (yearsInService > 3 && yearsInService <= 6)
                                    {
                                        yearsInService = 3;
                                    }
                                    else if (yearsInService > 6)
                                    {
                                        yearsInService = 6;
                                    }
                                    else yearsInService = 0;
                                }
                                // The CMV credit key is written under NEW_FEE_RATE_KEY.
                                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + yearsInService + vehicle.getFeeComputationDate()
                                + maximumRegisteredWeight + months + true);
                                double feeRate = 0;
                                feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                                response.set(HandCalcKeys.CMV_FEE_RATE, "" + feeRate);
                                logger.Debug("CMV Fee Rate = " + feeRate + debugKeyStr);

                                response.set(HandCalcKeys.CMV_CRD_COMPUTE, feeRate + "*(" + percentageTravel + "/" + 100 + ")");
                                double cmvCrdFee = feeRate * percentageTravel / 100;

                                // The old discount is replayed as a kept percentage: for example,
                                // 100 with 80 gives 100 * 80 / 100 = 80.
                                if (returnList[1] > 0)
                                {//old discount;
                                    response.set(HandCalcKeys.OLD_CMV_DISC_PERC, "" + returnList[1]);
                                    response.set(HandCalcKeys.OLD_CMV_FEE_AFTER_DISCOUNT, "" + cmvCrdFee + "*" + returnList[1] + "/100");
                                    cmvCrdFee = cmvCrdFee * returnList[1] / 100;
                                }
                                // The CMV credit is stored only under CMV_REG_CREDIT_FEE.
                                // cmvOldFee stays 0 in this branch, so oldFees does not include
                                // it.
                                response.set(HandCalcKeys.CMV_REG_CREDIT_FEE, "" + cmvCrdFee);
                            }
                        }
                        else if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction())
                        {
                            //not base jurisdictions
                            int yearsInService = 0;
                            // For a non-base jurisdiction, the commercial vehicle fee credit uses
                            // the same age measure from the effective date and the same banding as
                            // the charge in getNewFees.
                            if (!(maximumRegisteredWeight > 12000))
                            {
                                yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                                if (yearsInService > 3 && yearsInService <= 6)
                                {
                                    yearsInService = 3;
                                }
                                else if (yearsInService > 6)
                                {
                                    yearsInService = 6;
                                }
                                else yearsInService = 0;
                            }
                            response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + yearsInService + vehicle.getFeeComputationDate()
                            + maximumRegisteredWeight + months + true);
                            double vehFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                            response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_RATE, "" + vehFeeRate);
                            logger.Debug("vehfeeRate = " + vehFeeRate + debugKeyStr);

                            response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_COMPUTE, vehFeeRate + "*(" + percentageTravel + "/" + 100 + ")");
                            cmvOldFee = vehFeeRate * percentageTravel / 100;
                            response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE, cmvOldFee.ToString());
                        }

                        // This adds the non-base commercial vehicle fee credit onto the weight fee
                        // credit. In the base jurisdiction it adds 0.
                        oldFees += cmvOldFee;
                    }
                }
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
            logger.Debug("newFees = " + oldFees + debugKeyStr);
            logger.Debug("VehicleFeeResponse = " + response?.ToString() + debugKeyStr);
            logger.Debug("EXIT" + debugKeyStr);
        }


        /// <summary>
        /// Maps the mileage flag to a weight fee type. "M" or "L", in any case, gives LF. Every
        /// other value, including the empty flag that callers set for non-base jurisdictions, gives
        /// CF. The vehicle argument is not read.
        /// </summary>
        protected string getFeeType(VehicleBase vehicle, string registrationType)
        {
            if (StringUtils.equalsIgnoreCaseOr(registrationType, "M", "L"))
            {
                //LimitedMileageFee
                return FeeTypes.LF;
            }
            else
            {
                //CommercialOrFarmFee
                return FeeTypes.CF;
            }
        }
    }
}
