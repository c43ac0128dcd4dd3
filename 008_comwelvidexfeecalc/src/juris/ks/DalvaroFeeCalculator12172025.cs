/*
 * Computes the Dalvaro new-registration fee and credit fee for one vehicle in one jurisdiction,
 * writing each lookup key, rate, formula and result into the response as it goes. getNewFees and
 * getCreditFees both first decide whether the fleet is a rental fleet. They then fetch rates
 * through getFeeRate, using a fee type from getFeeType and a vehicle class from getVehicleType,
 * and scale the rates by a rounded travel percentage or by months. The base jurisdiction adds a
 * CMV fee banded by vehicle age, and other jurisdictions add a commercial vehicle fee banded the
 * same way. Each method ends by storing its unrounded total under a before-round key.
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
    /// Dalvaro fee rules for registrations computed under this version. It overrides the new-fee and
    /// credit-fee calculations and writes every rate, lookup key, formula and result to the
    /// response so each figure can be checked by hand.
    /// </summary>
    public  class DalvaroFeeCalculator12172025 : DalvaroFeeCalculator04192024
    {
        /// <summary>
        /// Shared by every call; each message gets the vehicle and jurisdiction debug key appended
        /// so that lines from different calls can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(DalvaroFeeCalculator12172025));

        /// <summary>
        /// Returns nothing; every figure goes into the response, and the total goes under
        /// NEW_FEE_BEFORE_ROUND. Only the registration share and, outside the base jurisdiction,
        /// the commercial vehicle fee go into newFees. The custom harvester fee (CH_REG_FEE) and
        /// the base-jurisdiction CMV fee (CMV_REG_FEE) are stored under their own keys and are not
        /// added to that total.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle,jurisdiction);
            logger.Debug("ENTRY"+debugKey);
            logger.Debug("Query = "+query+debugKey);
            logger.Debug("FleetBase = "+fleet+debugKey);
            logger.Debug("Jurisdiction = "+jurisdiction+debugKey);
            logger.Debug("WeightGroup = "+weightGroup+debugKey);
            logger.Debug("VehicleBase = "+vehicle+debugKey);
            // The weight comes from the weight group table for this jurisdiction, not from the
            // vehicle itself. It drives the 12000 bands used for vehicle class and age banding.
            // The PS proration test further down reads vehicle.getGrossWeight() instead.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = "+maximumRegisteredWeight.ToString()+debugKey);
            double newFees = 0.0;
            bool isRentalFleet = false;
            // Stays empty outside the base jurisdiction and for rental fleets. With an empty
            // value, getFeeType gives CF for a non-rental fleet, and the 2014 M/L rule below
            // cannot match.
            string regType = "";
            // A fleet counts as a rental fleet only when the base jurisdiction is Dalvaro and the
            // fleet type is rental. Rental vehicles get a flat rate with no proration, travel
            // percentage or commercial vehicle fee.
            if(StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.RentalFleet))
            {
                isRentalFleet=true;
            }
            if (isRentalFleet)
            {
                // The key is the same arguments as the getFeeRate call below, joined in the same
                // order, so a hand checker can see which rate row was used. It only records those
                // inputs and plays no part in fetching the rate.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle,regType,isRentalFleet) + getVehicleType(vehicle, fleet, maximumRegisteredWeight, isRentalFleet, query.getBaseJurisdiction()) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0+vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, regType, isRentalFleet), getVehicleType(vehicle, fleet, maximumRegisteredWeight, isRentalFleet, query.getBaseJurisdiction()), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
                logger.Debug("feeRate = "+feeRate.ToString()+debugKey);
                // The rental fee is the looked-up rate as is, with no months or travel-percentage
                // scaling here. A rate of 100 gives newFees of 100.
                newFees = feeRate;
                response.set(HandCalcKeys.NEW_WGT_FEE, newFees.ToString()??"");
            }
            else
            {
                bool isNonUseFee = false;
                // Taken as the raw jurisdiction value. It is rounded only inside the branches that
                // call roundPercentageTravel.
                double percentageTravel = jurisdiction.getPercentTravelNew();
                // Dalvaro-based CMV carriers pay the full fee in every jurisdiction. The
                // jurisdiction's own travel percentage is replaced by 100 before any fee is
                // computed.
                if (query.getBaseJurisdiction().Equals(Jurisdictions.DALVARO) && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                {
                    percentageTravel = 100;
                }
                // Only the base jurisdiction uses the vehicle's replate/permit flag and the
                // non-use rule. A fleet of type C with NonUseF Y skips the registration fee, but
                // the CMV block below still runs.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                {
                    regType = vehicle.getChargeReplateVehiclePermitFlag();
                    if (StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "C") && StringUtils.equalsIgnoreCase(vehicle.NonUseF, "Y"))
                    {
                        isNonUseFee = true;
                    }
                }

                bool isRegFeeAllowed = true;
                // For fee dates in 2014, M or L registrations without a new Dalvaro title get no
                // registration fee. The CMV or commercial vehicle fee below still applies.
                if (vehicle.getFeeComputationDateAsDate().Year == 2014 && StringUtils.equalsIgnoreCaseOr(regType, "M", "L") && !StringUtils.equalsIgnoreCase(vehicle.NewDalvaroTitleReq, "Y"))
                {
                    isRegFeeAllowed = false;
                }
                // When either condition fails, newFees stays 0 and control goes straight to the
                // CMV or commercial vehicle part.
                if (isRegFeeAllowed && !isNonUseFee)
                {
                    // The comparison is case-sensitive, so only an exact "Y" takes the custom
                    // harvester branch.
                    if (fleet.CustomHarvester != "Y")
                    {
                        // Base-jurisdiction PS vehicles up to 12000 gross weight are prorated by
                        // months instead of by travel percentage.
                        if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && vehicle.getGrossWeight() <= 12000 && vehicle.getVehicleType() == VehicleTypes.PS)
                        {
                            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle,regType,isRentalFleet) + getVehicleType(vehicle, fleet, maximumRegisteredWeight, isRentalFleet, query.getBaseJurisdiction()) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0+vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, regType, isRentalFleet), getVehicleType(vehicle, fleet, maximumRegisteredWeight, isRentalFleet, query.getBaseJurisdiction()), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                            response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
                            logger.Debug("feeRate = "+feeRate.ToString()+debugKey);
                            int regMonth = vehicle.getFeeComputationDateAsDate().Month;
                            int feesMonth = vehicle.getMonths();

                            // Proration applies when the fee month is April or later and the
                            // supplement is not a renewal. For example, a rate of 120 with 7
                            // months gives 120/12*7 = 70. From January to March, or for a renewal,
                            // the full rate is charged.
                            if (regMonth > 3 && !StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.RENEWAL))
                            {
                                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "/12 * " + feesMonth);
                                newFees = System.Convert.ToDouble(feeRate) / 12 * System.Convert.ToDouble(feesMonth);
                            }
                            else
                            {
                                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString()??"");
                                newFees = feeRate;
                            }
                            response.set(HandCalcKeys.NEW_WGT_FEE, newFees.ToString()??"");
                        }
                        else
                        {
                            // All other non-harvester cases charge the rate times the rounded
                            // travel percentage. With a rate of 200 and a rounded percentage of
                            // 40, the fee is 200*40/100 = 80.
                            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle,regType,isRentalFleet) + getVehicleType(vehicle, fleet, maximumRegisteredWeight, isRentalFleet, query.getBaseJurisdiction()) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0+vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, regType, isRentalFleet), getVehicleType(vehicle, fleet, maximumRegisteredWeight, isRentalFleet, query.getBaseJurisdiction()), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                            response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
                            logger.Debug("feeRate = "+feeRate.ToString()+debugKey);

                            // The raw percentage is stored before rounding, so the response shows
                            // both the raw and the rounded value.
                            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString()??"");
                            // Rounding overwrites percentageTravel. The CMV and commercial vehicle
                            // formulas below therefore see the rounded value only when one of the
                            // travel-percentage branches has run. Otherwise they see the raw
                            // value.
                            percentageTravel = roundPercentageTravel(percentageTravel);
                            logger.Debug("After rounding Mileage Percentage = "+percentageTravel.ToString());
                            response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString()+"*("+percentageTravel.ToString()+"/"+100.ToString()+")");
                            newFees = feeRate * percentageTravel / 100;
                            response.set(HandCalcKeys.NEW_WGT_FEE, newFees.ToString()??"");
                        }
                    }
                    else  // custome harvester
                    {
                        // The harvester fee applies only in the base jurisdiction; elsewhere a
                        // custom harvester gets no registration fee. It uses the fixed CH fee type
                        // and AA class instead of getFeeType and getVehicleType.
                        if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                        {
                            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CH + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0+vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CH, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                            response.set(HandCalcKeys.CH_FEE_RATE, feeRate.ToString());
                            logger.Debug("feeRate = "+feeRate.ToString()+debugKey);

                            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString()??"");
                            percentageTravel = roundPercentageTravel(percentageTravel);
                            logger.Debug("After rounding Mileage Percentage = "+percentageTravel.ToString());
                            response.set(HandCalcKeys.CH_FEE_COMPUTE, feeRate.ToString()+"*("+percentageTravel.ToString()+"/"+100.ToString()+")");
                            double customharversterFees = feeRate * percentageTravel / 100;
                            response.set(HandCalcKeys.CH_REG_FEE, customharversterFees.ToString());
                            logger.Debug("newFees = "+customharversterFees.ToString()+debugKey);
                        }
                    }
                }
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction()) //CMV Special Permit Fee
                {
                    // The CMV fee is charged when CMVFeeExempt is exactly "N" or blank. Any other
                    // value, including a lowercase "n", exempts the fleet.
                    if (fleet.CMVFeeExempt == "N" || StringUtils.isBlank(fleet.CMVFeeExempt))
                    {
                        // Public utility fleets never pay the CMV fee.
                        if (!StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))
                        {
                            // The age band is used only for vehicles up to 12000 registered
                            // weight; heavier vehicles look up band 0.
                            int yearsInUse = 0;
                            if (maximumRegisteredWeight <= 12000)
                            {
                                // Registration year minus model year is banded to 0 (up to 3), 3
                                // (4 to 6) or 6 (over 6). For example, 2025 - 2020 = 5 gives band
                                // 3. The last else-if is always true when it is reached.
                                yearsInUse = query.getRegYear() - vehicle.getModelYear();
                                if (yearsInUse <= 3)
                                    yearsInUse = 0;
                                else if (yearsInUse <= 6)
                                    yearsInUse = 3;
                                else if (yearsInUse > 6)
                                    yearsInUse = 6;
                            }
                            // The key is written to NEW_FEE_RATE_KEY, replacing any registration
                            // key stored earlier in this call.
                            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + yearsInUse+vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                            double feeRate = 0.0;
                            feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInUse, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                            response.set(HandCalcKeys.CMV_FEE_RATE, feeRate.ToString());
                            logger.Debug("CMV Fee Rate = "+feeRate.ToString()+debugKey);

                            // For Dalvaro-based CMV carriers, percentageTravel is 100 here, so the
                            // CMV fee equals the rate.
                            response.set(HandCalcKeys.CMV_FEE_COMPUTE, feeRate.ToString()+"*("+percentageTravel.ToString()+"/"+100.ToString()+")");
                            double CMVNewFees = feeRate * percentageTravel / 100;
                            logger.Debug("CMV Fees = "+feeRate.ToString()+debugKey);

                            // for CMV Discounted Fee
                            if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                            {
                                if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
                                {
                                    response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, fleet.IsDiscountedCMV);
                                    response.set(HandCalcKeys.NEW_CMV_DISC_PERC, fleet.DiscountedCMVPerc.ToString()??"");
                                    response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, CMVNewFees.ToString()+"*"+fleet.DiscountedCMVPerc+"/100");
                                    CMVNewFees = CMVNewFees * fleet.DiscountedCMVPerc / 100;
                                    logger.Debug("CMV Fees after Discount as = "+feeRate.ToString()+debugKey);
                                }
                            }
                            // Stored on its own, so NEW_FEE_BEFORE_ROUND for the base jurisdiction
                            // holds no CMV amount.
                            response.set(HandCalcKeys.CMV_REG_FEE, CMVNewFees.ToString()??"");
                        }
                    }
                }
                else
                {
                    // Outside the base jurisdiction, age comes from getYearsInService with the
                    // fleet effective date instead of the registration year. The banding is the
                    // same 0/3/6.
                    int yearsInUse = 0;
                    if (maximumRegisteredWeight <= 12000)
                    {
                        yearsInUse = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                        if (yearsInUse <= 3)
                            yearsInUse = 0;
                        else if (yearsInUse <= 6)
                            yearsInUse = 3;
                        else if (yearsInUse > 6)
                            yearsInUse = 6;
                    }
                    // The commercial vehicle fee always uses fee type VF and class AA. Only the
                    // age band and the weight vary the lookup.
                    response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + yearsInUse + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                    double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInUse, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_RATE, feeRate.ToString());
                    logger.Debug("vehfeeRate = "+feeRate.ToString()+debugKey);
                    response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_COMPUTE, feeRate.ToString()+"*("+percentageTravel.ToString()+"/"+100.ToString()+")");
                    // The rate is scaled by travel percentage alone, with no months proration in
                    // this method.
                    double vehicleFees = feeRate * percentageTravel / 100;

                    // (change added to calculate fees for CMV fleet also)
                    if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                    {
                        if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
                        {
                            response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, "", fleet.IsDiscountedCMV);
                            response.set(HandCalcKeys.NEW_CMV_DISC_PERC, "", fleet.DiscountedCMVPerc.ToString() ?? "");
                            response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, vehicleFees.ToString()+"*"+fleet.DiscountedCMVPerc+"/100");
                            vehicleFees = vehicleFees * fleet.DiscountedCMVPerc / 100;
                            logger.Debug("CMV Fees after Discount as = "+vehicleFees.ToString()+debugKey);
                        }
                    }
                    response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE, vehicleFees.ToString());
                    // Added to any registration share, so a registration share of 80 plus a
                    // commercial vehicle fee of 25 gives a newFees total of 105.
                    newFees += vehicleFees;
                }
            }

            // This is the only place the total is written; it is not rounded here.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
            logger.Debug("newFees = "+newFees.ToString()+debugKey);
            logger.Debug("VehicleFeeResponse = "+response+debugKey);
            logger.Debug("EXIT"+debugKey);
        }
		

        /// <summary>
        /// Computes the credit for a vehicle and stores it under CREDIT_FEE_BEFORE_ROUND. It first
        /// works out the credit months, then charges the rental flat rate or adds the registration
        /// credit to the commercial vehicle credit. A base-jurisdiction CMV credit is stored under
        /// CMV_REG_CREDIT_FEE but is not part of that total.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
           string debugKey = this.debugKey(vehicle,jurisdiction);
            logger.Debug("ENTRY"+debugKey);
            logger.Debug("Query = "+query+debugKey);
            logger.Debug("FleetBase = "+fleet+debugKey);
            logger.Debug("Jurisdiction = "+jurisdiction+debugKey);
            logger.Debug("WeightGroup = "+weightGroup+debugKey);
            logger.Debug("VehicleBase = "+vehicle+debugKey);
            int months = 0;
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
            {
                // For vehicle deletions, the credit months run from the fee computation month to
                // the fleet expiry month. For example, expiry 2026/6 and fee date 2025/11 give
                // 24318 - 24311 = 7. A Dalvaro base jurisdiction caps this at 9 months. A fee date
                // at or past expiry gives zero or fewer months, and then no credit is given.
                months = fleet.getFleetExpiryYear() * 12 + fleet.getFleetExpiryMonth() - (vehicle.getFeeComputationDateAsDate().Year * 12 + vehicle.getFeeComputationDateAsDate().Month);
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && months > 9)
                {
                    months = 9;
                }
            }
            else
            {
                // Service types other than vehicle deletion use the vehicle's own month count
                // without a cap.
                months = vehicle.getMonths();
            }
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            double oldFee = 0.0;
            string regType = "";
            // As in getNewFees, the replate/permit flag counts only in the base jurisdiction, so
            // getFeeType gives CF elsewhere for a non-rental fleet.
            if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
            {
                regType = vehicle.getChargeReplateVehiclePermitFlag();
            }
            bool isRentalFleet = false;

            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.RentalFleet))
            {
                isRentalFleet=true;
            }
            // The rental credit is the full rate and is not gated on months being positive. Its
            // key and lookup use vehicle.getMonths() even when a deletion computed a different
            // months value.
            if (isRentalFleet)
            {
                response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle,regType,isRentalFleet) + getVehicleType(vehicle, fleet, maximumRegisteredWeight, isRentalFleet, query.getBaseJurisdiction()) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0+vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);
                double oldfeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, regType, isRentalFleet), getVehicleType(vehicle, fleet, maximumRegisteredWeight, isRentalFleet, query.getBaseJurisdiction()), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.OLD_FEE_RATE, oldfeeRate.ToString());
                logger.Debug("feeRate = "+oldfeeRate.ToString()+debugKey);
                oldFee = oldfeeRate;
                response.set(HandCalcKeys.OLD_WGT_FEE, oldFee.ToString()??"");
            }
            else
            {
				bool isRegFeeAllowed = true;
                bool isLT_ST_CreditWithWeightNotRegistered = true;
                // Deleting an M-flagged vehicle in the base jurisdiction blocks the whole credit
                // block below, including the CMV and commercial vehicle parts, so oldFee stays 0.
                if(jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && StringUtils.equalsIgnoreCaseOr(vehicle.getChargeReplateVehiclePermitFlag(), "M") && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE)) {
                    isRegFeeAllowed = false;
                
                }else if (vehicle.getFeeComputationDateAsDate().Year == 2014 && StringUtils.equalsIgnoreCaseOr(regType, "M", "L"))
                {
                    
                    FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                    // For 2014 M or L vehicles, the Dalvaro title indicator is read from when the
                    // vehicle was added. If it is not Y, the registration fee credit is skipped,
                    // but the CMV or commercial vehicle credit is still computed.
                    Dictionary<string, Object> today_res = feeDriver.getVehInfoWhenAdded(query, vehicle.getVehicleId());
                    // The indexer throws if the returned dictionary has no KS_TITLE_IND entry. A
                    // null indicator leaves the registration credit in place.
                    if ( today_res["KS_TITLE_IND"] != null && (string)today_res["KS_TITLE_IND"] != "Y") 
                    {
                        //Check only LT_ST Vehicles ( KS Title Ind taken from DB when entered in Web)
                        isLT_ST_CreditWithWeightNotRegistered = false;
                    }
                }
                double newRegFees = 0.0;
                // With zero or negative months, or with the registration fee not allowed, no part
                // of the credit is computed and oldFee stays 0.
                if (months > 0 && isRegFeeAllowed)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                    logger.Debug("maximumRegisteredWeight = "+maximumRegisteredWeight.ToString()+debugKey);
                    // Uses the old travel percentage, rounded once here. Every formula below
                    // shares that rounded value.
                    double percentageTravel = jurisdiction.getPercentTravelOld();
                    response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString()??"");
                    percentageTravel = roundPercentageTravel(percentageTravel);
                    logger.Debug("After rounding Mileage Percentage = "+percentageTravel.ToString());
                    // A false flag skips only the registration credit; newRegFees stays 0, and the
                    // CMV or commercial vehicle credit still runs.
                    if(isLT_ST_CreditWithWeightNotRegistered ){
                        if (fleet.CustomHarvester != "Y")
                        {
                            // Both the key and the lookup use the credit months worked out above,
                            // not vehicle.getMonths().
                            response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle,regType,isRentalFleet) + getVehicleType(vehicle, fleet, maximumRegisteredWeight, isRentalFleet, query.getBaseJurisdiction()) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0+vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                            double regFeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, regType, isRentalFleet), getVehicleType(vehicle, fleet, maximumRegisteredWeight, isRentalFleet, query.getBaseJurisdiction()), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                            response.set(HandCalcKeys.OLD_REG_FEE_RATE, regFeeRate.ToString());
                            logger.Debug("regfeeRate = "+regFeeRate.ToString()+debugKey);
                            response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, regFeeRate.ToString()+"*("+percentageTravel.ToString()+"/"+100.ToString()+")");
                            newRegFees = regFeeRate * percentageTravel / 100;
                            response.set(HandCalcKeys.OLD_REG_FEE, newRegFees.ToString());
                        }
                        else
                        {
                            // As with new fees, a custom harvester gets a registration credit only
                            // in the base jurisdiction.
                            if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                            {
                                response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CH + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0+vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                                double regFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CH, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                                response.set(HandCalcKeys.OLD_REG_FEE_RATE, regFeeRate.ToString());
                                logger.Debug("regfeeRate = "+regFeeRate.ToString()+debugKey);
                                response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, regFeeRate.ToString()+"*("+percentageTravel.ToString()+"/"+100.ToString()+")");
                                newRegFees = regFeeRate * percentageTravel / 100;
                                response.set(HandCalcKeys.OLD_REG_FEE, newRegFees.ToString());
                            }
                        }
                    }
                    double CMVCreditFees = 0.0;
                    // Read as a pair: element 0 is the earlier CMV fee and element 1 the invoice
                    // discount percentage. Element 1 is read only after element 0 proves positive.
                    List<double> previousCMVFeeWithInvoiceDiscount = null;
                    // Unlike the new-fee path, CMVFeeExempt is not checked here; only public
                    // utility fleets are skipped.
                    if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && !StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))
                    {
                        FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                        // A fleet transfer looks up the earlier fee by the fleet's expiry year,
                        // month and supplement number. It uses the VIN-correction lookup when the
                        // first lookup returns nothing or a non-positive fee.
                        if (query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER))
                        {
                            previousCMVFeeWithInvoiceDiscount = feeDriver.getPreviousSupplementCMVFees(query.getCarrierAccountNumber(), fleet.getFleetNumber(), fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), fleet.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), query.getBaseJurisdiction());
                            if (previousCMVFeeWithInvoiceDiscount.Count <= 0 || previousCMVFeeWithInvoiceDiscount[0] <= 0.0)
                            {
                                // Supplement cmv fees need to be taken if not from job cmv fees as we cannot send close supplement in case of fleet transfer
                                previousCMVFeeWithInvoiceDiscount = feeDriver.getPreviousSupplementCMVFeesVINCorrection(query.getCarrierAccountNumber(), fleet.getFleetNumber(), fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), fleet.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));
                            }
                        }
                        else
                        {
                            // Other supplements look up the earlier fee by the query's
                            // registration year, month and supplement number, with the same
                            // VIN-correction fallback.
                            previousCMVFeeWithInvoiceDiscount = feeDriver.getPreviousSupplementCMVFees(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), query.getBaseJurisdiction());
                            if (previousCMVFeeWithInvoiceDiscount.Count <= 0 || previousCMVFeeWithInvoiceDiscount[0] <= 0.0)
                            {
                                previousCMVFeeWithInvoiceDiscount = feeDriver.getPreviousSupplementCMVFeesVINCorrection(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));
                            }
                        }
                        double cmvInvoiceDiscPerc = 0.0;
                        double cmvPreviousFee = 0.0;
                        // The earlier fee only decides whether a credit is due. The credit itself
                        // is worked out again from the current CV rate and travel percentage.
                        if (previousCMVFeeWithInvoiceDiscount.Count > 0 && previousCMVFeeWithInvoiceDiscount[0] > 0.0)
                        {
                            int yearsInUse = 0;
                            if (maximumRegisteredWeight <= 12000)
                            {
                                // Uses the same 0/3/6 age banding from registration year minus
                                // model year as the new CMV fee.
                                yearsInUse = query.getRegYear() - vehicle.getModelYear();
                                if (yearsInUse <= 3)
                                    yearsInUse = 0;
                                else if (yearsInUse <= 6)
                                    yearsInUse = 3;
                                else if (yearsInUse > 6)
                                    yearsInUse = 6;
                            }
                            double feeRate = 0.0;
                            // The key goes to NEW_FEE_RATE_KEY, the same entry getNewFees uses for
                            // its rate keys.
                            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + yearsInUse + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                            feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInUse, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                            response.set(HandCalcKeys.CMV_FEE_RATE, feeRate.ToString());
                            logger.Debug("CMV Fee Rate = "+feeRate.ToString()+debugKey);
                            response.set(HandCalcKeys.CMV_CRD_COMPUTE, feeRate.ToString()+"*("+percentageTravel.ToString()+"/"+100.ToString()+")");

                            cmvPreviousFee = feeRate * percentageTravel / 100;
                            // The invoice discount is the share kept: a credit of 200 with 75
                            // becomes 150. Zero or a negative value leaves the credit
                            // undiscounted.
                            cmvInvoiceDiscPerc = previousCMVFeeWithInvoiceDiscount[1];
                            if (cmvInvoiceDiscPerc > 0.0)
                            {
                                response.set(HandCalcKeys.OLD_CMV_DISC_PERC, cmvInvoiceDiscPerc.ToString()??"");
                                response.set(HandCalcKeys.OLD_CMV_FEE_AFTER_DISCOUNT, cmvPreviousFee.ToString()+"*"+cmvInvoiceDiscPerc+"/100");
                                cmvPreviousFee = cmvPreviousFee * cmvInvoiceDiscPerc / 100;
                            }
                            // Recorded only in the response. It is never assigned to
                            // CMVCreditFees, so the base-jurisdiction oldFee is the registration
                            // credit alone.
                            response.set(HandCalcKeys.CMV_REG_CREDIT_FEE, cmvPreviousFee.ToString()??"");
                        }
                    }
                    else if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction())
                    {
                        int yearsInUse = 0;
                        if (maximumRegisteredWeight <= 12000)
                        {
                            // Uses the same getYearsInService banding as the new commercial
                            // vehicle fee.
                            yearsInUse = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                            if (yearsInUse <= 3)
                                yearsInUse = 0;
                            else if (yearsInUse <= 6)
                                yearsInUse = 3;
                            else if (yearsInUse > 6)
                                yearsInUse = 6;
                        }
                        response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + yearsInUse + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);
                        double oldRegFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInUse, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                        response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_RATE, oldRegFeeRate.ToString());
                        logger.Debug("vehfeeRate = "+oldRegFeeRate.ToString()+debugKey);
                        response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_COMPUTE, oldRegFeeRate.ToString()+"*("+percentageTravel.ToString()+"/"+100.ToString()+")");
                        double oldVehicleFees = oldRegFeeRate * percentageTravel / 100;
                        response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE, oldVehicleFees.ToString());
                        // Only the commercial vehicle credit feeds CMVCreditFees, despite the
                        // name.
                        CMVCreditFees = oldVehicleFees;


                    }

                    // For example, a registration credit of 60 plus a commercial vehicle credit of
                    // 15 gives 75.
                    oldFee = newRegFees + CMVCreditFees;
                }

            }
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFee.ToString());
            logger.Debug("newFees = "+oldFee.ToString()+debugKey);
            logger.Debug("VehicleFeeResponse = "+response+debugKey);
            logger.Debug("EXIT"+debugKey);
        }
        /// <summary>
        /// Rental fleets start from RF and switch by fuel type, so ELECTRIC gives EF. Other fleets
        /// get LF for an M or L registration type, matched case-insensitively, and CF otherwise,
        /// including when the type is empty.
        /// </summary>
        protected string getFeeType(VehicleBase vehicle, string registrationType, bool isRentalFleet)
        {
            string feeType = FeeTypes.CF;
            string fuelType = vehicle.getFuelType();
            if (isRentalFleet)
            {
                feeType = FeeTypes.RF;
                if (StringUtils.equalsIgnoreCase(fuelType, FuelTypes.HYBRID_ELECTRIC_GASOLINE))
                {
                    feeType = FeeTypes.PF;
                }
                else if (StringUtils.equalsIgnoreCase(fuelType, FuelTypes.ELECTRIC))
                {
                    feeType = FeeTypes.EF;
                }
                else if (StringUtils.equalsIgnoreCase(fuelType, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                {
                    feeType = FeeTypes.HF;
                }else if(StringUtils.equalsIgnoreCase(fuelType, FuelTypes.RENTAL_FLEET_HYBRID)) {
                     feeType = FeeTypes.XF;
                }
            }
            else
            {
                if (StringUtils.equalsIgnoreCaseOr(registrationType, "M", "L"))
                {
                    feeType = FeeTypes.LF;
                }
                else
                {
                    feeType = FeeTypes.CF;
                }
            }
            return feeType;
        }


        /// <summary>
        /// Returns AA unless the registered weight is 12000 or less. For example, a non-rental
        /// ELECTRIC vehicle at 10000 with no M or L flag gives EV, and the same vehicle at 15000
        /// gives AA.
        /// </summary>
        public string getVehicleType(VehicleBase vehicle, FleetBase fleet, int maximumRegisteredWeight, bool isRentalFleet, string baseJurisdiction)
        {
            string vehicleClass = VehicleTypes.AA;
            string fuelType = vehicle.getFuelType();
            if (maximumRegisteredWeight <= 12000)
            {
                if (isRentalFleet)
                {
                    // Only LT rental vehicles with one of the three electric fuel types move to
                    // LIGHT_TRUCK. Other rental fuel differences are carried by the fee type from
                    // getFeeType.
                    if (StringUtils.equalsIgnoreCase(vehicle.getVehicleType(), VehicleTypes.LT) && StringUtils.equalsIgnoreCaseOr(vehicle.getFuelType(),FuelTypes.HYBRID_ELECTRIC_GASOLINE, FuelTypes.ELECTRIC, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE))
                    {
                        vehicleClass = VehicleTypes.LIGHT_TRUCK;
                    }
                }
                else
                {
                    // Reads the vehicle's flag directly rather than regType, so M and L vehicles
                    // stay AA in every jurisdiction, not only the base one.
                    if(!StringUtils.equalsIgnoreCaseOr(vehicle.getChargeReplateVehiclePermitFlag(), "M", "L"))
                    {
                        // Custom harvesters stay AA, matching the fixed AA class used for their CH
                        // rate.
                        if (fleet.CustomHarvester != "Y")
                        {                           
                            // An Elreria base jurisdiction does not move gasoline hybrids to PV.
                            // It moves GASOLINE_ELECTRIC fuel to HV instead, in the branch below.
                            if (StringUtils.equalsIgnoreCase(fuelType, FuelTypes.HYBRID_ELECTRIC_GASOLINE) && !StringUtils.equalsIgnoreCase(baseJurisdiction, Jurisdictions.ELRERIA))
                            {
                                vehicleClass = VehicleTypes.PV;
                            }
                            else if (StringUtils.equalsIgnoreCase(fuelType, FuelTypes.ELECTRIC))
                            {
                                vehicleClass = VehicleTypes.EV;
                            }
                            else if (StringUtils.equalsIgnoreCase(fuelType, FuelTypes.HYBRID_ELECTRIC_NON_GASOLINE) || (StringUtils.equalsIgnoreCase(baseJurisdiction, Jurisdictions.ELRERIA) && vehicle.getFuelType() == FuelTypes.GASOLINE_ELECTRIC)) {
                                vehicleClass = VehicleTypes.HV;
                            }  else {
                                vehicleClass = VehicleTypes.AA;
                            }
                         }                        
                    }
                }
            }
            return vehicleClass;
        }

    }
}
