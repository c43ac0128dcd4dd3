/*
 * Computes one vehicle's registration fees in one jurisdiction: getNewFees works out the charge
 * for the new registration and getCreditFees the credit for the old one. Each picks a fee type and
 * lookup parameters, calls the inherited getFeeRate, then scales the rate by mileage percentage,
 * by months or by a discount. Every rate, lookup key, formula text and amount is written into the
 * VehicleFeeResponse under HandCalcKeys, so the hand calculation can be shown step by step. Rental
 * fleets based in Jurisdictions.DALVARO get a flat rate. Otherwise the base jurisdiction adds a
 * CMV fee and other jurisdictions a commercial vehicle (VF) fee. getFeeType maps the registration
 * flag to a fee type for both methods.
 */
using System.Collections.Generic;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.driver;
using com.welvidex.feecalc.util;
namespace com.welvidex.feecalc.juris.ks
{
   
/// <summary>
/// Overrides only the new-fee and credit-fee calculations and adds getFeeType; getFeeRate,
/// roundPercentageTravel, getYearsInService and debugKey are not declared here and come from
/// DalvaroFeeCalculator04012014 or its ancestors.
/// </summary>
public class DalvaroFeeCalculator01012015 : DalvaroFeeCalculator04012014
{
      /// <summary>
      /// Every debug line appends debugKey for the vehicle and jurisdiction, so log lines from
      /// different vehicles processed in one run can be told apart.
      /// </summary>
      private static readonly ILog logger = LogFactory.GetLogger(typeof(DalvaroFeeCalculator01012015));

      /// <summary>
      /// Returns nothing; all results go into response. The running total in NEW_FEE_BEFORE_ROUND
      /// holds only the flat rental fee, the regular registration fee and, outside the base
      /// jurisdiction, the VF fee. The custom harvester fee and the base CMV fee are recorded under
      /// their own keys and are not added to newFees.
      /// </summary>
      public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, com.welvidex.feecalc.dto.VehicleFeeResponse response)
      {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // The weight comes from the vehicle's weight group as defined for this jurisdiction;
            // it feeds every rate lookup below and the 12000 cutoff that decides whether years in
            // service matter.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());

            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);

            double newFees = 0.0;
            bool isRentalFleetMexico = false;
            // Rental fleets with a Dalvaro base pay a flat rental fee rate. No mileage percentage,
            // proration or commercial fee is applied.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.RentalFleet))
            {
                isRentalFleetMexico = true;
            }
            if (isRentalFleetMexico == true)
            {
                // The key concatenates the same values passed to getFeeRate in the next line, so
                // the response shows which rate row was used; the two zero slots are fixed for the
                // rental fee.
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + (vehicle.getFeeComputationDate()) + "" + maximumRegisteredWeight + vehicle.getMonths() + true);

                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), com.welvidex.feecalc.constants.FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
                logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
                newFees = feeRate;
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_WGT_FEE, newFees.ToString() ?? "");
            }
            else
            {
                bool isMexico = false;
                // The new-registration mileage percentage for this jurisdiction; unless the
                // override below replaces it, the registration fee, CMV fee and VF fee below all
                // scale by it.
                double percentTravel = jurisdiction.getPercentTravelNew();

                // A Dalvaro-based CMV carrier pays on 100 percent travel, replacing the
                // jurisdiction's reported percentage for every fee below.
                if (query.getBaseJurisdiction().Equals(Jurisdictions.DALVARO) && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                {
                    percentTravel = 100.0;
                }
                // regType stays empty outside the base jurisdiction, so getFeeType falls through
                // to CF there and the year-specific M/L rule below cannot match.
                string regType = "";
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                {
                    regType = vehicle.getChargeReplateVehiclePermitFlag();
                    // isMexico is only set in the base jurisdiction when fleet type is "C" and
                    // NonUseF is "Y"; it suppresses just the registration fee block, while the CMV
                    // fee further down is still computed.
                    if (StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "C"))
                    {
                        if (StringUtils.equalsIgnoreCase(vehicle.NonUseF, "Y"))
                        {
                            isMexico = true;
                        }
                    }
                }
                bool applyFee = true;

                // In 2014, "M" or "L" registrations that do not need a new Dalvaro title are
                // charged no registration fee.
                if (vehicle.getFeeComputationDateAsDate().Year == 2014 && StringUtils.equalsIgnoreCaseOr(regType, "M", "L") && (!StringUtils.equalsIgnoreCase(vehicle.NewDalvaroTitleReq, "Y")))
                {
                    applyFee = false;
                }
                // Both conditions must hold for any registration fee to be charged; when either
                // fails, newFees stays 0 and only the CMV or VF fee below can still be recorded.
                if (applyFee == true && (!isMexico))
                {
                    // The comparison is exact and case-sensitive, so only "Y" takes the custom
                    // harvester path; null, "y" or any other value takes the regular registration
                    // path.
                    if (fleet.CustomHarvester != "Y")
                    {
                        // Light passenger-type vehicles in the base jurisdiction are charged by
                        // months of registration instead of by mileage percentage; every other
                        // vehicle goes to the percentage branch.
                        if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && vehicle.getGrossWeight() <= 12000 && vehicle.getVehicleType() == VehicleTypes.PS)
                        {
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, regType) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

                            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, regType), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
                            logger.Debug("feeRate = " + feeRate.ToString() + debugKey);

                            int monthOfyear = vehicle.getFeeComputationDateAsDate().Month;
                            int months = vehicle.getMonths();
                            // Proration applies only after the third month of the fee computation
                            // date and never on a renewal. Example: rate 120, computation month 7,
                            // 6 months gives 120 / 12 * 6 = 60; in month 2, or on a renewal, the
                            // full 120 is charged.
                            if (monthOfyear > 3 && !StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.RENEWAL))
                            {
                                response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "/12" + " * " + months.ToString());
                                // Both operands are converted to double, so dividing by 12 before
                                // multiplying loses nothing to integer truncation.
                                newFees = System.Convert.ToDouble(feeRate) / 12 * System.Convert.ToDouble(months);
                            }
                            else
                            {
                                response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() ?? "");
                                newFees = feeRate;
                            }
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_WGT_FEE, newFees.ToString() ?? "");
                        }
                        else
                        {
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, regType) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + vehicle.getMonths() + true);

                            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, regType), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
                            logger.Debug("feeRate = " + feeRate.ToString() + debugKey);

                            // The percentage recorded here is the value before rounding; the
                            // formula text and the fee use the rounded value from the next line.
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
                            percentTravel = roundPercentageTravel(percentTravel);
                            logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "*(" + percentTravel.ToString() + "/" + 100 + ")");
                            // Example: rate 200 at 40 percent gives 200 * 40 / 100 = 80; for a
                            // Dalvaro-based CMV carrier the percentage was forced to 100, so the
                            // full 200 is charged.
                            newFees = (feeRate * percentTravel) / 100;
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_WGT_FEE, newFees.ToString() ?? "");
                        }
                    }
                    else
                    {
                        // The custom harvester fee is charged only in the base jurisdiction; in
                        // any other jurisdiction a custom harvester fleet gets no registration fee
                        // from this block.
                        if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                        {
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CH + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + (vehicle.getFeeComputationDate()) + "" + maximumRegisteredWeight + vehicle.getMonths() + true);

                            double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CH, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.CH_FEE_RATE, feeRate.ToString());
                            logger.Debug("feeRate = " + feeRate.ToString() + debugKey);

                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
                            percentTravel = roundPercentageTravel(percentTravel);
                            logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.CH_FEE_COMPUTE, feeRate.ToString() + "*(" + percentTravel.ToString() + "/" + 100 + ")");
                            // Same percentage formula as the regular fee, but the result goes only
                            // to CH_REG_FEE and newFees stays 0 on this path.
                            double chregFees = (feeRate * percentTravel) / 100;
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.CH_REG_FEE, chregFees.ToString());
                            logger.Debug("newFees = " + chregFees.ToString() + debugKey);
                        }
                    }
                }
                // This block runs whatever happened above, even when the registration fee was
                // skipped by applyFee or isMexico: the base jurisdiction gets a CMV fee, every
                // other jurisdiction a VF fee.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                {
                    // Only "N" or a blank value counts as not exempt; any other value of
                    // CMVFeeExempt skips the CMV fee entirely.
                    if (fleet.CMVFeeExempt == "N" || StringUtils.isBlank(fleet.CMVFeeExempt))
                    {
                        if (!StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET))
                        {
                            int yearsInService = 0;
                            // Only vehicles at or under 12000 pounds registered weight use an age
                            // bracket; heavier vehicles keep 0. Example: registration year minus
                            // model year of 2 gives 0, 5 gives 3, 9 gives 6; a negative difference
                            // also gives 0.
                            if (maximumRegisteredWeight <= 12000)
                            {
                                yearsInService = (query.getRegYear() - vehicle.getModelYear());
                                if (yearsInService <= 3)
                                {
                                    yearsInService = 0;
                                }
                                else
                                if (yearsInService <= 6)
                                {
                                    yearsInService = 3;
                                }
                                else
                                if (yearsInService > 6)
                                {
                                    yearsInService = 6;
                                }
                            }

                            // The years slot in this key shows the bracket (0, 3 or 6), not the
                            // raw age, because the bracket is what the rate lookup receives.
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + "" + (yearsInService) + "" + (vehicle.getFeeComputationDate()) + "" + maximumRegisteredWeight + vehicle.getMonths() + true);

                            double cmvfeeRate = 0;
                            cmvfeeRate = getFeeRate(jurisdiction.getJurisdiction(), com.welvidex.feecalc.constants.FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.CMV_FEE_RATE, cmvfeeRate.ToString());
                            logger.Debug("CMV Fee Rate = " + cmvfeeRate.ToString() + debugKey);

                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.CMV_FEE_COMPUTE, cmvfeeRate.ToString() + "*(" + percentTravel.ToString() + "/" + 100 + ")");
                            // The CMV fee uses the same percentTravel variable, which holds the
                            // rounded value only if one of the mileage branches above ran; after
                            // the month-proration branch, or when the registration fee was
                            // skipped, it holds the unrounded figure.
                            double newCMVFees = (cmvfeeRate * percentTravel) / 100;
                            logger.Debug("CMV Fees = " + cmvfeeRate.ToString() + debugKey);

                            // The discount applies only when fleet type is "C", the carrier type
                            // is CMV and the fleet's IsDiscountedCMV flag is yes.
                            if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                            {
                                if (fleet != null)
                                {
                                    if (StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
                                    {
                                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, fleet.IsDiscountedCMV ?? "");
                                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_CMV_DISC_PERC, fleet.DiscountedCMVPerc.ToString() ?? "");
                                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, newCMVFees.ToString() + "*" + fleet.DiscountedCMVPerc.ToString() + "/" + 100);
                                        // DiscountedCMVPerc is the share kept, not removed: a fee
                                        // of 80 with a value of 75 becomes 80 * 75 / 100 = 60.
                                        newCMVFees = (newCMVFees * fleet.DiscountedCMVPerc) / 100;
                                        logger.Debug("CMV Fees after Discount as = " + cmvfeeRate.ToString() + debugKey);
                                    }
                                }
                            }
                            // The CMV fee stays under its own key and is not added to newFees.
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.CMV_REG_FEE, newCMVFees.ToString() ?? "");
                        }
                    }
                }
                else
                {
                    int yearsInService = 0;
                    if (maximumRegisteredWeight <= 12000)
                    {
                        // Outside the base jurisdiction the age comes from getYearsInService using
                        // the model year and the fleet effective date, rather than the query
                        // registration year used for the CMV fee; the brackets are the same.
                        yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                        if (yearsInService <= 3)
                        {
                            yearsInService = 0;
                        }
                        else
                        if (yearsInService <= 6)
                        {
                            yearsInService = 3;
                        }
                        else
                        if (yearsInService > 6)
                        {
                            yearsInService = 6;
                        }
                    }
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + yearsInService + "" + (vehicle.getFeeComputationDate()) + "" + maximumRegisteredWeight + vehicle.getMonths() + true);

                    double vehfeeRate = getFeeRate(jurisdiction.getJurisdiction(), com.welvidex.feecalc.constants.FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_RATE, vehfeeRate.ToString());
                    logger.Debug("vehfeeRate = " + vehfeeRate.ToString() + debugKey);

                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_COMPUTE, vehfeeRate.ToString() + "*(" + percentTravel.ToString() + "/" + 100 + ")");
                    // Example: a VF rate of 150 at 20 percent gives 150 * 20 / 100 = 30 before any
                    // discount.
                    double vehFees = (vehfeeRate * percentTravel) / 100;

                    // Same discount rule as the CMV fee: only a "C" type CMV fleet flagged yes has
                    // the fee multiplied by its DiscountedCMVPerc.
                    if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                    {
                        if (fleet != null)
                        {
                            if (StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
                            {
                                response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, "", fleet.IsDiscountedCMV);
                                response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_CMV_DISC_PERC, "", (fleet.DiscountedCMVPerc.ToString() ?? ""));
                                response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, vehFees.ToString() + "*" + fleet.DiscountedCMVPerc.ToString() + "/" + 100);
                                vehFees = (vehFees * fleet.DiscountedCMVPerc) / 100;
                                logger.Debug("CMV Fees after Discount as = " + vehFees.ToString() + debugKey);
                            }
                        }
                    }
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_COMMERCIAL_VEH_FEE, vehFees.ToString());
                    // Added on top of any registration fee already in newFees, so this
                    // jurisdiction's total is the registration fee plus the VF fee.
                    newFees += vehFees;
                }
            }
            // The unrounded total for this jurisdiction is the last value written by this method.
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());
            logger.Debug("newFees = " + newFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
      }

      /// <summary>
      /// Works out the credit for the registration being replaced, mirroring getNewFees but using
      /// the old mileage percentage, a month count that is the remaining term on deletions, and CMV
      /// amounts from the previous supplement. The total goes to CREDIT_FEE_BEFORE_ROUND.
      /// </summary>
      public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, com.welvidex.feecalc.dto.VehicleFeeResponse response)
      {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("Query = " + query + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);


            int months = 0;
            // On a vehicle deletion the months run from the fee computation month to the fleet
            // expiry month. Example: expiry month 6 and computation month 2 of the same year gives
            // 4; at or past expiry the count is zero or negative and the non-rental credit below
            // stays 0.
            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
            {
                months = fleet.getFleetExpiryYear() * 12 + fleet.getFleetExpiryMonth() - (vehicle.getFeeComputationDateAsDate().Year * 12 + vehicle.getFeeComputationDateAsDate().Month);
            }
            else
            {
                // For any other service type, the vehicle's own month count is used.
                months = vehicle.getMonths();
            }

            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            double oldFees = 0;
            bool isRentalFleetMexico = false;
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.RentalFleet))
            {
                isRentalFleetMexico = true;
            }
            // The rental credit is a flat rate looked up with vehicle.getMonths(), not the months
            // computed above, and it does not depend on months being positive.
            if (isRentalFleetMexico == true)
            {
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + (vehicle.getFeeComputationDate()) + "" + maximumRegisteredWeight + vehicle.getMonths() + true);

                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), com.welvidex.feecalc.constants.FeeTypes.RF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_FEE_RATE, feeRate.ToString());
                logger.Debug("feeRate = " + feeRate.ToString() + debugKey);
                oldFees = feeRate;
                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_WGT_FEE, oldFees.ToString() ?? "");
            }
            else
            {
                string regType = "";
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                {
                    // As in getNewFees, only the base jurisdiction reads the replate flag;
                    // elsewhere regType stays empty and getFeeType gives CF.
                    regType = vehicle.getChargeReplateVehiclePermitFlag();
                }
                bool applyFee = true;

                bool applyOldFee = true;

                //For 6841 - do not charge old reg fee if replated vehicle gets deleted

                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && StringUtils.equalsIgnoreCaseOr(vehicle.getChargeReplateVehiclePermitFlag(), "M") && StringUtils.equalsIgnoreCaseOr(response.getServiceType(), SupplementServiceTypes.DELETE_VEHICLE))
                {
                    // Deleting a base-jurisdiction vehicle whose replate flag is "M" gives no
                    // credit at all: with applyFee false the whole block below is skipped and
                    // oldFees stays 0.
                    applyFee = false;
                }
                else

                if (vehicle.getFeeComputationDateAsDate().Year == 2014 && StringUtils.equalsIgnoreCaseOr(regType, "M", "L"))
                {

                    // Reached only when the deletion rule did not apply; the vehicle record as it
                    // was when added decides the credit, and applyOldFee turns false only when
                    // KS_TITLE_IND is present and not "Y".
                    FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                    System.Collections.Generic.Dictionary<string, object> vehInfo = feeDriver.getVehInfoWhenAdded(query, vehicle.getVehicleId());
                    if (vehInfo["KS_TITLE_IND"] != null && (string)vehInfo["KS_TITLE_IND"] != "Y")
                    {
                        applyOldFee = false;
                    }
                }

                double oldRegFees = 0.0;
                // Both a positive month count and applyFee are required; otherwise oldFees stays 0
                // for this jurisdiction.
                if (months > 0 & applyFee == true)
                {
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugKey);

                    // Unlike getNewFees, no 100 percent override applies here, so every credit
                    // below scales by the jurisdiction's old percentage, rounded once in the lines
                    // that follow.
                    double percentTravel = jurisdiction.getPercentTravelOld();
                    response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentTravel.ToString() ?? "");
                    percentTravel = roundPercentageTravel(percentTravel);
                    logger.Debug("After rounding Mileage Percentage = " + percentTravel.ToString());
                    // applyOldFee suppresses only the registration fee credit; the CMV or VF
                    // credit below is still computed.
                    if (applyOldFee)
                    {
                        // The lookup uses months, which on a deletion is the remaining term rather
                        // than the vehicle's own month count.
                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle, regType) + getVehicleType(vehicle) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumRegisteredWeight + months + true);

                        double regfeeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, regType), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_REG_FEE_RATE, regfeeRate.ToString());
                        logger.Debug("regfeeRate = " + regfeeRate.ToString() + debugKey);

                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_REG_FEE_COMPUTE, regfeeRate.ToString() + "*(" + percentTravel.ToString() + "/" + 100 + ")");
                        // Example: old rate 200 at 40 percent gives a registration credit of 200 *
                        // 40 / 100 = 80.
                        oldRegFees = (regfeeRate * percentTravel) / (100);
                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_REG_FEE, oldRegFees.ToString());
                    }
                    double oldCMVFees = 0.0;
                    // Filled from the previous supplement: element 0 is tested as the earlier CMV
                    // fee amount and element 1 as the discount percentage that applied to it.
                    List<double> oldCMVdiscount = null;

                    // Unlike getNewFees, the fleet's CMVFeeExempt value is not checked here; only
                    // public utility fleets are excluded from the CMV credit.
                    if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && !(StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET)))
                    {
                        FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                        // A fleet transfer looks up the previous supplement by the fleet's own
                        // expiry year, month and supplement number; other supplements use the
                        // query's registration year, month and supplement number.
                        if (query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER))
                        {
                            oldCMVdiscount = feeDriver.getPreviousSupplementCMVFees(query.getCarrierAccountNumber(), fleet.getFleetNumber(), fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), fleet.getSupplementNumber(), System.Convert.ToInt32(vehicle.getVehicleId()), query.getBaseJurisdiction());
                            // When the first lookup has no rows or a non-positive first value, the
                            // VIN correction lookup is tried with the same identifiers.
                            if (oldCMVdiscount.Count <= 0 || (oldCMVdiscount.Count > 0 && oldCMVdiscount[0] <= 0))
                            {
                                oldCMVdiscount = feeDriver.getPreviousSupplementCMVFeesVINCorrection(query.getCarrierAccountNumber(), fleet.getFleetNumber(), fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(), fleet.getSupplementNumber(), System.Convert.ToInt32(vehicle.getVehicleId()));
                            }
                        }
                        else
                        {
                            oldCMVdiscount = feeDriver.getPreviousSupplementCMVFees(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), System.Convert.ToInt32(vehicle.getVehicleId()), query.getBaseJurisdiction());
                            if (oldCMVdiscount.Count <= 0 || (oldCMVdiscount.Count > 0 && oldCMVdiscount[0] <= 0))
                            {
                                oldCMVdiscount = feeDriver.getPreviousSupplementCMVFeesVINCorrection(query.getCarrierAccountNumber(), query.getFleetNumber(), query.getRegYear(), query.getRegMonth(), query.getSupplementNumber(), System.Convert.ToInt32(vehicle.getVehicleId()));
                            }
                        }
                        // A CMV credit is given only when the previous supplement shows a positive
                        // CMV fee; otherwise no CMV credit is recorded.
                        if (oldCMVdiscount.Count > 0 && oldCMVdiscount[0] > 0)
                        {
                            int yearsInService = 0;
                            if (maximumRegisteredWeight <= 12000)
                            {
                                // Same age brackets as in getNewFees: under the 12000 pound limit,
                                // an age of 3 or less maps to 0, 4 to 6 maps to 3, and above 6
                                // maps to 6.
                                yearsInService = (query.getRegYear() - vehicle.getModelYear());
                                if (yearsInService <= 3)
                                {
                                    yearsInService = 0;
                                }
                                else
                                if (yearsInService <= 6)
                                {
                                    yearsInService = 3;
                                }
                                else
                                if (yearsInService > 6)
                                {
                                    yearsInService = 6;
                                }
                            }

                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CV + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + "" + (yearsInService) + "" + (vehicle.getFeeComputationDate()) + "" + maximumRegisteredWeight + months + true);

                            double cmvfeeRate = 0;
                            cmvfeeRate = getFeeRate(jurisdiction.getJurisdiction(), com.welvidex.feecalc.constants.FeeTypes.CV, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.CMV_FEE_RATE, cmvfeeRate.ToString());
                            logger.Debug("CMV Fee Rate = " + cmvfeeRate.ToString() + debugKey);

                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.CMV_CRD_COMPUTE, cmvfeeRate.ToString() + "*(" + percentTravel.ToString() + "/" + 100 + ")");
                            // Example: a CMV rate of 100 at 50 percent gives 100 * 50 / 100 = 50
                            // before any discount.
                            double oldnewCMVFees = (cmvfeeRate * percentTravel) / 100;

                            // The discount comes from the previous supplement, not from the
                            // fleet's current flag, so the credit matches what was charged then.
                            // Example: 50 with a stored 80 becomes 50 * 80 / 100 = 40.
                            if (oldCMVdiscount[1] > 0)
                            {
                                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_CMV_DISC_PERC, oldCMVdiscount[1].ToString() ?? "");
                                response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_CMV_FEE_AFTER_DISCOUNT, oldnewCMVFees.ToString() + "*" + oldCMVdiscount[1].ToString() + "/" + 100);
                                oldnewCMVFees = (oldnewCMVFees * oldCMVdiscount[1]) / 100;
                            }
                            // The CMV credit stays under its own key; oldCMVFees is still 0 on
                            // this branch, so it does not enter oldFees.
                            response.set(com.welvidex.feecalc.constants.HandCalcKeys.CMV_REG_CREDIT_FEE, oldnewCMVFees.ToString() ?? "");
                        }
                    }
                    else if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction())
                    {
                        // Other jurisdictions credit the VF fee, bracketing age from the model
                        // year and fleet effective date exactly as getNewFees does.
                        int yearsInService = 0;
                        if (maximumRegisteredWeight <= 12000)
                        {
                            yearsInService = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate());
                            if (yearsInService <= 3)
                            {
                                yearsInService = 0;
                            }
                            else
                            if (yearsInService <= 6)
                            {
                                yearsInService = 3;
                            }
                            else
                            if (yearsInService > 6)
                            {
                                yearsInService = 6;
                            }
                        }

                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.VF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + yearsInService + (vehicle.getFeeComputationDate()) + maximumRegisteredWeight + months + true);


                        double vehfeeRate = getFeeRate(jurisdiction.getJurisdiction(), com.welvidex.feecalc.constants.FeeTypes.VF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, yearsInService, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);
                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_RATE, vehfeeRate.ToString());
                        logger.Debug("vehfeeRate = " + vehfeeRate.ToString() + debugKey);

                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_COMPUTE, vehfeeRate.ToString() + "*(" + percentTravel.ToString() + "/" + 100 + ")");
                        // Example: a VF rate of 150 at 20 percent gives a credit of 30, which is
                        // included in the total below.
                        oldCMVFees = (vehfeeRate * percentTravel) / 100;
                        response.set(com.welvidex.feecalc.constants.HandCalcKeys.OLD_COMMERCIAL_VEH_FEE, oldCMVFees.ToString());
                    }
                    // oldCMVFees is non-zero only for a non-base jurisdiction, so the base
                    // jurisdiction total is just the registration credit.
                    oldFees = oldRegFees + oldCMVFees;
                }
            }
            response.set(com.welvidex.feecalc.constants.HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString());
            logger.Debug("newFees = " + oldFees.ToString() + debugKey);
            logger.Debug("VehicleFeeResponse = " + response + debugKey);
            logger.Debug("EXIT" + debugKey);
      }

      /// <summary>
      /// Case-insensitive mapping of the replate flag: "M" gives LF, "L" gives CH, and any other
      /// value, including the empty regType used outside the base jurisdiction, gives CF. The
      /// vehicle parameter is not read.
      /// </summary>
      protected string getFeeType(VehicleBase vehicle, string registrationType)
      {
            if (StringUtils.equalsIgnoreCase(registrationType, "M"))
            {
                return FeeTypes.LF;
            }
            else
            if (StringUtils.equalsIgnoreCase(registrationType, "L"))
            {
                return FeeTypes.CH;
            }
            else
            {
                return FeeTypes.CF;
            }
      }
}}
