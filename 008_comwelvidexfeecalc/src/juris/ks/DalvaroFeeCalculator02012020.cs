/*
 * Calculates, for one vehicle in one jurisdiction, the new fees and the credit fees of a
 * supplement. Every rate, lookup key, formula text and amount is written into the
 * VehicleFeeResponse under HandCalcKeys entries. getNewFees and getCreditFees both open with the
 * same test, which sends a Dalvaro-based fleet of type FeeType.RentalFleet to a single flat RF
 * rate. Other fleets get a registration fee and then, depending on whether the jurisdiction is the
 * base one, a CV or a VF fee. Rates come from the inherited getFeeRate lookup, and getFeeType
 * turns the vehicle's charge-replate flag into the fee type that lookup takes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using com.welvidex.feecalc.busobj;

using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.driver;

namespace com.welvidex.feecalc.juris.ks
{
    /// <summary>
    /// 6/28/16 this was a copy of KS_FeeCalculator == changes/ //<!--SR2018-034 KS reg-->
    /// 
    /// </summary>
    /// 
    public class DalvaroFeeCalculator02012020 : DalvaroFeeCalculator01012015
    {
        /// <summary>
        /// Static, so one logger serves every instance; each message below appends the debugKey
        /// value for the vehicle and jurisdiction being processed.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(DalvaroFeeCalculator02012020));

        /// <summary>
        /// #483
        /// This method performs the jurisdiction specific logic to calculate new fees for vehicles
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fleet"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="weightGroup"></param>
        /// <param name="vehicle"></param>
        /// <param name="response"></param>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Results go only into response; nothing is returned. All six arguments must be
            // non-null, because the calculation below dereferences each of them; the null tests in
            // these log lines only change what is logged.
            String debugNum = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugNum);
            logger.Debug("Query = " + (query == null ? null : query.ToString()) + debugNum);
            logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()) + debugNum);
            logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString()) + debugNum);
            logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()) + debugNum);
            logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()) + debugNum);

            //get registered weight
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            // The registered weight feeds every rate lookup below and the 12000 thresholds used
            // for the age buckets of the CV and VF fees.
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
            logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugNum);

            // Accumulates the amount reported as NEW_FEE_BEFORE_ROUND at the end. Only the flat
            // rate, the registration fee and the VF fee feed it; CV and custom-harvester amounts
            // are reported only under their own keys.
            double newFees = 0d;

            bool isRentalUie = false;
            
            // A rental fleet based in Dalvaro takes a flat RF rate and skips proration, percent of
            // travel, CMV and vehicle value fees. The same test opens getCreditFees, so both sides
            // of a supplement stay symmetric.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.RentalFleet))
            {
                isRentalUie = true;
            }

            if (isRentalUie)
            {


                // The key string joins the same arguments passed to getFeeRate on the next line,
                // in the same order, so the response shows which rate row was looked up;
                // true.ToString() adds "True" and the empty string adds nothing.
                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + "" + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() +
                                vehicle.getMonths().ToString() + true.ToString());
                // The flat rate is used as is: no monthly proration, percent of travel or discount
                // is applied, unlike the other branches.
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0,
                                CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
                logger.Debug("feeRate = " + feeRate.ToString() + debugNum);
                newFees = feeRate;
                response.set(HandCalcKeys.NEW_WGT_FEE, newFees.ToString()??"");

            }
            else
            {
               

                // Set only for the base jurisdiction when the fleet's CMVFleetType is "C" and the
                // vehicle's NonUseF is "Y". It suppresses the registration and harvester fees
                // below but not the CV fee.
                bool isLeasedNonUse = false;
                //8/17/2016 Base =>Vehicle Percent Travel * percentage from Jurisdiction  else Mileage Percentage from Jurisdiction 
                double percentPermile = jurisdiction.getPercentTravelNew();
                // A Dalvaro-based CMV carrier is charged at 100% regardless of the jurisdiction's
                // travel percentage. This override reaches the CMV and vehicle value fees below,
                // which use percentPermile without rounding it first.
                if (query.getBaseJurisdiction().Equals(Jurisdictions.DALVARO) && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                {
                    // Besides the CV and VF fees, this value also feeds the percent-of-travel
                    // registration and harvester fees. Unlike the rental test above, these Equals
                    // comparisons are case-sensitive.
                    percentPermile = 100;
                }

                // Stays empty outside the base jurisdiction, so getFeeType returns CF there and
                // the year-2014 test below cannot match.
                string regType = "";
                // Only the base jurisdiction reads the charge-replate flag and checks for leased
                // non-use. == on strings compares values case-sensitively, unlike the StringUtils
                // tests.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                {
                    regType = vehicle.getChargeReplateVehiclePermitFlag();

                    if (StringUtils.equalsIgnoreCase(fleet.CMVFleetType, "C") && StringUtils.equalsIgnoreCase(vehicle.NonUseF, "Y"))
                    {
                        isLeasedNonUse = true;
                    }

                }

                bool isReg = true;//#538
                // Fee dates in 2014 with flag M or L and no new Dalvaro title request skip the
                // registration fee. Only the year is compared, so any date in that calendar year
                // matches.
                if (vehicle.getFeeComputationDateAsDate().Year == 2014 && StringUtils.equalsIgnoreCaseOr(regType, new string[] { "M", "L" }) && !StringUtils.equalsIgnoreCase(vehicle.NewDalvaroTitleReq, "Y"))
                {
                    isReg = false;//#538
                }

                // Both the year-2014 exemption and the leased non-use case skip this whole block.
                // newFees then stays 0 and percentPermile stays unrounded for the CV or VF fee
                // that follows.
                if (isReg && !isLeasedNonUse)
                {
                    // Any CustomHarvester value other than "Y", null included, takes the regular
                    // registration fee. "Y" takes the CH fee instead, and that fee is charged only
                    // in the base jurisdiction.
                    if (fleet.CustomHarvester != "Y")
                    {
                        // Base-jurisdiction PS vehicles with a gross weight up to 12000 are
                        // prorated by month instead of being scaled by percent of travel.
                        if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && vehicle.getGrossWeight() <= 12000 && vehicle.getVehicleType() == VehicleTypes.PS)
                        {
                            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() +
                                            getFeeType(vehicle, regType) + getVehicleType(vehicle) + 0.ToString() +
                                            CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                            vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() +
                                            vehicle.getMonths().ToString() + true.ToString());

                            double feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                                            getFeeType(vehicle, regType), getVehicleType(vehicle), 0,
                                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                                            maximumRegisteredWeight, vehicle.getMonths(), true);

                            response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
                            logger.Debug("feeRate = " + feeRate.ToString() + debugNum);

                            int effectiveDateMonth = vehicle.getFeeComputationDateAsDate().Month;
                            int months = vehicle.getMonths();
                            // Proration applies when the fee computation month is April or later
                            // and the supplement is not a renewal. For example, a rate of 120 and
                            // 7 months gives 120/12*7 = 70. January to March, or any renewal,
                            // charges the full rate.
                            if (effectiveDateMonth > 3 && !StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.RENEWAL))
                            {
                                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString() + "/12 * " + months.ToString());
                                newFees = (Convert.ToDouble(feeRate) / 12) * Convert.ToDouble(months);
                            }
                            else
                            {

                                response.set(HandCalcKeys.NEW_FEE_COMPUTE, feeRate.ToString()??"");
                                newFees = feeRate;
                            }
                            response.set(HandCalcKeys.NEW_WGT_FEE, newFees.ToString() ?? "");
                        }
                        else
                        {
                            // Every other vehicle gets the rate scaled by percent of travel; the
                            // rate key and the lookup are built the same way as in the prorated
                            // branch.
                            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() +
                                            getFeeType(vehicle, regType) + getVehicleType(vehicle) + 0.ToString() +
                                            CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                            vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() +
                                            vehicle.getMonths().ToString() + true.ToString());

                            double feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                                            getFeeType(vehicle, regType), getVehicleType(vehicle), 0,
                                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                                            maximumRegisteredWeight, vehicle.getMonths(), true);

                            response.set(HandCalcKeys.NEW_FEE_RATE, feeRate.ToString());
                            logger.Debug("feeRate = " + feeRate.ToString() + debugNum);
                            // The unrounded percentage is recorded first, so the response shows
                            // the raw input here and the rounded value in the formula text.
                            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentPermile.ToString() ?? "");
                            // The rounded value replaces percentPermile, so the CV or VF fee
                            // computed later in this call uses the rounded figure as well.
                            percentPermile = roundPercentageTravel(percentPermile);
                            logger.Debug("After rounding Mileage Percentage = " + percentPermile.ToString());
                            response.set(HandCalcKeys.NEW_FEE_COMPUTE,
                                           feeRate.ToString() + "*(" + percentPermile.ToString() + "/" + 100.ToString() +
                                                        ")");

                            // For example, a rate of 300 at 40 percent travel gives 300*40/100 =
                            // 120.
                            newFees = (feeRate * percentPermile) / 100;

                            response.set(HandCalcKeys.NEW_WGT_FEE, newFees.ToString() ?? "");

                        }
                    }
                    else
                    {
                        //#660
                        if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                        {
                            // Uses fee type CH and vehicle type AA whatever the vehicle's own type
                            // or flag. The result goes to the CH_* keys and is not added to
                            // newFees, so a harvester's registration amount leaves
                            // NEW_FEE_BEFORE_ROUND at 0 in the base jurisdiction.
                            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() +
                                                FeeTypes.CH + VehicleTypes.AA + 0.ToString() +
                                                CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() +
                                                vehicle.getMonths().ToString() + true.ToString());

                            double feeRate = getFeeRate(jurisdiction.getJurisdiction(),
                                                            FeeTypes.CH, VehicleTypes.AA, 0,
                                    CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(),
                                                            maximumRegisteredWeight, vehicle.getMonths(), true);

                            response.set(HandCalcKeys.CH_FEE_RATE, feeRate.ToString());
                            logger.Debug("feeRate = " + feeRate.ToString() + debugNum);

                            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentPermile.ToString() ?? "");
                            // As in the regular branch, the rounded percentage carries over into
                            // the CV fee computed below.
                            percentPermile = roundPercentageTravel(percentPermile);
                            logger.Debug("After rounding Mileage Percentage = " + percentPermile.ToString());
                            response.set(HandCalcKeys.CH_FEE_COMPUTE, feeRate.ToString() + "*(" + percentPermile.ToString() + "/" + 100.ToString() + ")");

                            double newFees1 = (feeRate * percentPermile) / 100;
                            response.set(HandCalcKeys.CH_REG_FEE, newFees1.ToString());
                            logger.Debug("newFees = " + newFees1.ToString() + debugNum);

                        }
                    }
                }

                // The base jurisdiction gets the CV fee. Every other jurisdiction gets the VF fee
                // in the else branch, which is also the only branch where this part adds to
                // newFees.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                {
                
                    // Only a CMVFeeExempt of "N", or a blank one, lets the CV fee be computed; any
                    // other value skips it entirely.
                    if (fleet.CMVFeeExempt == "N" || StringUtils.isBlank(fleet.CMVFeeExempt))//3518 Delete
                    {
                        /*#628*/
                        if (!StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET)
                            /* 3299*/ /*9/16/2016 skip CMV fee for CMV+PUC carriers.*/
                                )
                        {
                            // Age bucket passed to the CV lookup; it stays 0 for registered
                            // weights above 12000.
                            int cmvMonths = 0;                  //#539
                            if (maximumRegisteredWeight <= 12000)//#560
                            {
                                // Age is the registration year minus the model year, bucketed as 0
                                // for up to 3, 3 for 4 to 6, and 6 above that. A model year 5
                                // years before the registration year gives 5, and so bucket 3. A
                                // model year later than the registration year gives a negative age
                                // and falls in bucket 0.
                                cmvMonths = query.getRegYear() - vehicle.getModelYear();
                                if (cmvMonths <= 3)
                                {
                                    cmvMonths = 0;
                                }
                                else if (cmvMonths > 3 &&
                                            cmvMonths <= 6)
                                {
                                    cmvMonths = 3;
                                }
                                else if (cmvMonths > 6)
                                {
                                    cmvMonths = 6;
                                }
                            }
                            response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() +
                                            FeeTypes.CV + VehicleTypes.AA + 0.ToString() +
                                            CarrierTypes.ALL + CommadityClasses.A + cmvMonths.ToString() +
                                            vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() +
                                            vehicle.getMonths().ToString() + true.ToString());

                            double cmvFee = 0;
                            // The bucket goes in as the lookup's age argument, in the same
                            // position where the key string above embeds it.
                            cmvFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, cmvMonths, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                            response.set(HandCalcKeys.CMV_FEE_RATE, cmvFee.ToString());
                            logger.Debug("CMV Fee Rate = " + cmvFee.ToString() + debugNum);

                            response.set(HandCalcKeys.CMV_FEE_COMPUTE, cmvFee.ToString() + "*(" + percentPermile.ToString() + "/" + 100.ToString() + ")");

                            // Scaled by percentPermile, which is forced to 100 for a Dalvaro-based
                            // CMV carrier and is rounded only if a percent-of-travel branch above
                            // ran.
                            double cmvFees = (cmvFee * percentPermile) / 100;
                            logger.Debug("CMV Fees = " + cmvFee.ToString() + debugNum);

                            //4/25/2017 - For New Vehicle, For CMV fleet, if fleet is Commercial fleet then CMV fee will be put into the 
                            //Regular Base box, not the tail.It will be fine to just switch the fee. No other changes will be necessary
                            if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                            {

                                //#552 10/17/2016
                                if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
                                {
                                    // The discount indicator and percentage are recorded before
                                    // the fee is reduced, and the formula text shows the
                                    // undiscounted amount.
                                    response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, fleet.IsDiscountedCMV ?? "");
                                    response.set(HandCalcKeys.NEW_CMV_DISC_PERC, fleet.DiscountedCMVPerc.ToString() ?? "");
                                    response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, cmvFees.ToString() + "*" +
                                        fleet.DiscountedCMVPerc.ToString() + "/100");
                                    cmvFees = (cmvFees * fleet.DiscountedCMVPerc) / 100;
                                    logger.Debug("CMV Fees after Discount as = " + cmvFee.ToString() + debugNum);
                                }


                            }

                            // Written even when the amount is 0; it is reported here only and
                            // never joins newFees.
                            response.set(HandCalcKeys.CMV_REG_FEE, cmvFees.ToString() ?? "");
                        }
                    }
                }
                else
                {
                    //#650
                    //Vehicle Value Fee is no more tied to CMV Fee
                    int yearsInServiceVF = 0;                  //#539
                    if (maximumRegisteredWeight <= 12000) //#html 653
                    {
                        // Unlike the CV path, age here comes from getYearsInService, using the
                        // model year and the fleet's effective date. It then gets the same 0/3/6
                        // bucketing, and only for registered weights up to 12000.
                        yearsInServiceVF = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()); //#560

                        if (yearsInServiceVF <= 3)
                        {
                            yearsInServiceVF = 0;
                        }
                        else if (yearsInServiceVF > 3 &&
                                        yearsInServiceVF <= 6)
                        {
                            yearsInServiceVF = 3;
                        }
                        else if (yearsInServiceVF > 6)
                        {
                            yearsInServiceVF = 6;
                        }
                    }


                    // The VF lookup is reported under the NEW_COMMERCIAL_VEH_FEE_* keys, apart
                    // from the NEW_FEE_* keys used by the registration fee.
                    response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() +
                                    FeeTypes.VF + VehicleTypes.AA + 0.ToString() +
                                    CarrierTypes.ALL + CommadityClasses.A + yearsInServiceVF.ToString() +
                                    vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() +
                                    vehicle.getMonths().ToString() + true.ToString());

                    double vehFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0,
                    CarrierTypes.ALL, CommadityClasses.A, yearsInServiceVF, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_RATE, vehFeeRate.ToString());
                    logger.Debug("vehfeeRate = " + vehFeeRate.ToString() + debugNum);

                    response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE_COMPUTE, vehFeeRate.ToString() + "*(" + percentPermile.ToString() + "/" + 100.ToString() + ")");

                    // percentPermile here is the jurisdiction's getPercentTravelNew value, or 100
                    // for a Dalvaro-based CMV carrier, and it is rounded only if a registration
                    // branch above ran.
                    double veheFees = (vehFeeRate * percentPermile) / 100;
                    //For New Vehicle, For CMV fleet, if fleet is Commercial fleet then CMV fee will be put into the 
                    //Regular Base box, not the tail.It will be fine to just switch the fee. No other changes will be necessary
                    if (fleet.CMVFleetType == "C" && fleet.getCarrierType().Equals(CarrierTypes.CMV))
                    {

                        //#552 10/17/2016
                        if (fleet != null && StringUtils.equalsIgnoreCase(fleet.IsDiscountedCMV, StringUtils.YES))
                        {
                            response.set(HandCalcKeys.NEW_IS_CMV_DISC_AVAILABLE, "", fleet.IsDiscountedCMV);
                            response.set(HandCalcKeys.NEW_CMV_DISC_PERC, "", fleet.DiscountedCMVPerc.ToString() ?? "");
                            response.set(HandCalcKeys.NEW_CMV_FEE_AFTER_DISCOUNT, veheFees.ToString() + "*" +
                                fleet.DiscountedCMVPerc.ToString() + "/100");
                            // Same discount condition and formula as the CV fee in the
                            // base-jurisdiction branch, applied to the VF amount before it is
                            // added to newFees.
                            veheFees = (veheFees * fleet.DiscountedCMVPerc) / 100;
                            logger.Debug("CMV Fees after Discount as = " + veheFees.ToString() + debugNum);
                        }


                    }

                    response.set(HandCalcKeys.NEW_COMMERCIAL_VEH_FEE, veheFees.ToString());
                    //11/18/2016 - When the juris is not base jurs then newFees will become Commercial veh fee.
                    newFees = newFees + veheFees;

                }
            }
            // Recorded unrounded. It holds the flat rate for that branch, the registration fee
            // alone for the base jurisdiction, and elsewhere the registration fee plus the VF fee.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString());

            logger.Debug("newFees = " + newFees.ToString() + debugNum);


            logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString()) + debugNum);
            logger.Debug("EXIT" + debugNum);


        }
        /// <summary>
        /// #483
        /// 
        /// </summary>
        /// <param name="query"></param>
        /// <param name="fleet"></param>
        /// <param name="jurisdiction"></param>
        /// <param name="weightGroup"></param>
        /// <param name="vehicle"></param>
        /// <param name="response"></param>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // Mirrors getNewFees on the credit side, writing OLD_* and credit keys. As there,
            // every argument must be non-null, and the null tests only shape the log text.
            String debugNum = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugNum);
            logger.Debug("Query = " + (query == null ? null : query.ToString()) + debugNum);
            logger.Debug("FleetBase = " + (fleet == null ? null : fleet.ToString()) + debugNum);
            logger.Debug("Jurisdiction = " + (jurisdiction == null ? null : jurisdiction.ToString()) + debugNum);
            logger.Debug("WeightGroup = " + (weightGroup == null ? null : weightGroup.ToString()) + debugNum);
            logger.Debug("VehicleBase = " + (vehicle == null ? null : vehicle.ToString()) + debugNum);

            int months = 0;

            if (StringUtils.equalsIgnoreCaseOr(response.getServiceType(), new string[] { SupplementServiceTypes.DELETE_VEHICLE }))
            {
                // For a delete-vehicle supplement, credit months run from the fee computation
                // month to the fleet's expiry month, counted as year*12+month differences. For
                // example, expiry year Y+1 month 3 against a fee date in year Y month 11 gives
                // 12+3-11 = 4. A result of 0 or less skips every credit below except the flat-rate
                // branch.
                months = (fleet.getFleetExpiryYear() * 12) + fleet.getFleetExpiryMonth()
                            - ((vehicle.getFeeComputationDateAsDate().Year * 12)
                            + vehicle.getFeeComputationDateAsDate().Month);


                // A Dalvaro base jurisdiction allows at most 9 credit months.
                if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && months > 9) //#538
                {
                    months = 9;//#538
                }
            }
            else
            {
                // Every other service type credits the vehicle's own month count.
                months = vehicle.getMonths();
            }
            // Unlike getNewFees, the weight is recorded as OLD_VEHICLE_MAX_GROSS_WEIGHT only
            // inside the credit block further down.
            int maximumRegisteredWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());

            double creditFees = 0d;

            bool isRentalUie = false;
            
            // Same flat-rate test as in getNewFees, so the credit side matches the new side.
            if (StringUtils.equalsIgnoreCase(query.getBaseJurisdiction(), Jurisdictions.DALVARO) && StringUtils.equalsIgnoreCase(fleet.CMVFleetType, FleeType.RentalFleet))
            {
                isRentalUie = true;
            }

            if (isRentalUie)
            {


                // The flat-rate credit uses vehicle.getMonths(), not the months computed above, so
                // the delete-vehicle count and its cap of 9 do not affect it.
                response.set(HandCalcKeys.OLD_FEE_RATE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + "" + 0.ToString() + vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() +
                                vehicle.getMonths().ToString() + true.ToString());
                double feeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, VehicleTypes.AA, 0,
                                CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.OLD_FEE_RATE, feeRate.ToString());
                logger.Debug("feeRate = " + feeRate.ToString() + debugNum);
                creditFees = feeRate;
                response.set(HandCalcKeys.OLD_WGT_FEE, creditFees.ToString() ?? "");
            }
            else
            {

                double fees = 0d;

                // Empty outside the base jurisdiction, which makes getFeeType return CF there and
                // keeps the 2014 branch below from matching.
                string regType = "";
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction())
                {
                    regType = vehicle.getChargeReplateVehiclePermitFlag();
                }

                //5/6/20 - when the supplement is a full replate => the vehicle is not charged the charge replate fee & base million fee at state level.
                //The credit logic should get ignored
                bool isReg = true;
                // isRegFeeCharged removes only the registration credit, while isReg removes the
                // whole credit block.
                bool isRegFeeCharged = true;
                // A base-jurisdiction delete with flag "M" clears isReg. That disables the
                // registration credit and the CV credit, so creditFees stays 0. Because this is
                // the first branch, such a delete never reaches the 2014 lookup.
                if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() && StringUtils.equalsIgnoreCaseOr(vehicle.getChargeReplateVehiclePermitFlag(), new string[] { "M" }) &&
                    StringUtils.equalsIgnoreCaseOr(response.getServiceType(), new string[] { SupplementServiceTypes.DELETE_VEHICLE }))
                {
                    isReg = false;
                }
                else if (vehicle.getFeeComputationDateAsDate().Year == 2014 && StringUtils.equalsIgnoreCaseOr(regType, new string[] { "M", "L" }))
                {
                    // For fee dates in 2014 with flag M or L, the vehicle's data as recorded when
                    // it was added is fetched from the fee driver.
                    FeeDriver feeDriver = ServiceLocator.getInstance().getFeeDriver();
                    Dictionary<string, Object> vehData = feeDriver.getVehInfoWhenAdded(query, vehicle.getVehicleId());

                    // A KS_TITLE_IND that is present and not "Y" drops only the registration
                    // credit; the CV credit is still computed.
                    if (vehData["KS_TITLE_IND"] != null && (string)vehData["KS_TITLE_IND"] != "Y")
                    {
                        isRegFeeCharged = false;
                    }
                }

                fees = 0d;
                // months must be positive, so a delete dated at or after fleet expiry gives no
                // credit. With bool operands the non-short-circuit & yields the same result as &&.
                if (months > 0 & isReg) //#538
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumRegisteredWeight.ToString());
                    logger.Debug("maximumRegisteredWeight = " + maximumRegisteredWeight.ToString() + debugNum);

                    //8/16/2016 Vehicle creditPercentPermile is dervied from same influences as newWeightPercentage at it is typically 100%, but can be less.
                    double percentPermile = jurisdiction.getPercentTravelOld();
                    response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentPermile.ToString() ?? "");
                    // Unlike getNewFees, the old percent of travel is always rounded before any
                    // credit is computed, and no override to 100 applies here.
                    percentPermile = roundPercentageTravel(percentPermile);
                    logger.Debug("After rounding Mileage Percentage = " + percentPermile.ToString());

                    if (isRegFeeCharged)
                    {
                        // Both the key and the lookup pass the credit months computed above,
                        // capped at 9 for a Dalvaro base on a delete, rather than
                        // vehicle.getMonths().
                        response.set(HandCalcKeys.OLD_REG_FEE_KEY, jurisdiction.getJurisdiction() +
                                                getFeeType(vehicle, regType) + getVehicleType(vehicle) + 0.ToString() +
                            CarrierTypes.ALL + CommadityClasses.A + 0.ToString() +
                                                vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() +
                                                months.ToString() + true.ToString());

                        double feeRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle, regType),
                                            getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A,
                                            0, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months,
                                            true);

                        response.set(HandCalcKeys.OLD_REG_FEE_RATE, feeRate.ToString());

                        logger.Debug("regfeeRate = " + feeRate.ToString() + debugNum);

                        response.set(HandCalcKeys.OLD_REG_FEE_COMPUTE, feeRate.ToString() +
                            "*(" + percentPermile.ToString() + "/" + 100.ToString() + ")");

                        // No monthly proration is applied here, even for light PS vehicles; the
                        // rate is scaled only by percent of travel, e.g. 300 at 40 percent gives
                        // 120.
                        fees = (feeRate * percentPermile) / 100;

                        response.set(HandCalcKeys.OLD_REG_FEE, fees.ToString());
                    }

                    // feesCredit receives only the VF credit. The CV credit is reported under
                    // CMV_REG_CREDIT_FEE and left out of creditFees.
                    double feesCredit = 0;
                    List<double> creditCMVFee = null;
                    // The CV credit is given only when a previous supplement recorded a positive
                    // CV fee for this vehicle. A PUBLIC_UTILITY_FLEET carrier at the base gets
                    // neither CV nor VF credit, since the else-if below also requires a non-base
                    // jurisdiction.
                    if (jurisdiction.getJurisdiction() == query.getBaseJurisdiction() &&
                            !StringUtils.equalsIgnoreCaseOr(fleet.getCarrierType(), CarrierTypes.PUBLIC_UTILITY_FLEET) /* 3299 skip CMV fee for CMV+PUC carriers */
                                                                           )
                        {
                            FeeDriver feecalc = ServiceLocator.getInstance().getFeeDriver();
                            // A fleet transfer finds the previous supplement by the fleet's
                            // number, expiry year and month, and supplement number. Other
                            // supplements use the query's fleet number, registration year and
                            // month, and supplement number.
                            if (query.getSupplementType().Equals(SupplementServiceTypes.FLEET_TRANSFER))
                            {
                                creditCMVFee = feecalc.getPreviousSupplementCMVFees(query.getCarrierAccountNumber(),
                                                    fleet.getFleetNumber(),
                                                fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(),
                                                fleet.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), query.getBaseJurisdiction());
                                //TTP 6869
                                if (creditCMVFee.Count <= 0 || !(creditCMVFee[0] > 0))
                                {
                                    // Falls back to the VIN-correction lookup when the first list
                                    // is empty or its first entry is not positive; this fallback
                                    // takes no base jurisdiction argument.
                                    creditCMVFee = feecalc.getPreviousSupplementCMVFeesVINCorrection(query.getCarrierAccountNumber(),
                                                        fleet.getFleetNumber(),
                                                    fleet.getFleetExpiryYear(), fleet.getFleetExpiryMonth(),
                                                    fleet.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));
                                }
                            }
                            else
                            {
                                creditCMVFee = feecalc.getPreviousSupplementCMVFees(query.getCarrierAccountNumber(),
                                                    query.getFleetNumber(),
                                                query.getRegYear(), query.getRegMonth(),
                                                query.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()), query.getBaseJurisdiction());
                                if (creditCMVFee.Count <= 0 || !(creditCMVFee[0] > 0))
                                {
                                    creditCMVFee = feecalc.getPreviousSupplementCMVFeesVINCorrection(query.getCarrierAccountNumber(),
                                                        query.getFleetNumber(),
                                                    query.getRegYear(), query.getRegMonth(),
                                                    query.getSupplementNumber(), Convert.ToInt32(vehicle.getVehicleId()));
                                }
                            }

                            // Index 0 holds the previous CV fee and index 1 its discount
                            // percentage, as used below. A list that passes this test is also read
                            // at index 1, so it must have at least two entries.
                            if (creditCMVFee.Count > 0 && creditCMVFee[0] > 0)
                            {
                                //#650
                                int cmvMonths = 0;                  //#539

                                if (maximumRegisteredWeight <= 12000)//#560
                                {
                                    // Same 0/3/6 age bucketing, from registration year minus model
                                    // year, as the CV fee in getNewFees.
                                    cmvMonths = query.getRegYear() - vehicle.getModelYear();
                                    if (cmvMonths <= 3)
                                    {
                                        cmvMonths = 0;
                                    }
                                    else if (cmvMonths > 3 &&
                                                cmvMonths <= 6)
                                    {
                                        cmvMonths = 3;
                                    }
                                    else if (cmvMonths > 6)
                                    {
                                        cmvMonths = 6;
                                    }
                                }


                                // The key is written under NEW_FEE_RATE_KEY, the entry getNewFees
                                // uses for its rate keys, and it carries the credit months.
                                response.set(HandCalcKeys.NEW_FEE_RATE_KEY, jurisdiction.getJurisdiction() +
                                                FeeTypes.CV + VehicleTypes.AA + 0.ToString() +
                                                CarrierTypes.ALL + CommadityClasses.A + cmvMonths.ToString() +
                                                vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() +
                                                months.ToString() + true.ToString());

                                double cmvFee = 0;
                                // The lookup gets the credit months, so a delete is rated for the
                                // remaining months rather than the vehicle's full count.
                                cmvFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CV, VehicleTypes.AA, 0,
                                CarrierTypes.ALL, CommadityClasses.A, cmvMonths, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);

                                response.set(HandCalcKeys.CMV_FEE_RATE, cmvFee.ToString());
                                logger.Debug("CMV Fee Rate = " + cmvFee.ToString() + debugNum);

                                response.set(HandCalcKeys.CMV_CRD_COMPUTE, cmvFee.ToString() + "*(" + percentPermile.ToString() + "/" + 100.ToString() + ")");

                                // For example, a rate of 200 at 50 percent travel gives 100, and a
                                // stored discount of 80 then leaves 100*80/100 = 80.
                                double cmvFees = (cmvFee * percentPermile) / 100;


                                //8/16/2016-created new columns in RegItems.
                                if (creditCMVFee[1] > 0)
                                {
                                    response.set(HandCalcKeys.OLD_CMV_DISC_PERC, creditCMVFee[1].ToString() ?? "");
                                    response.set(HandCalcKeys.OLD_CMV_FEE_AFTER_DISCOUNT, cmvFees.ToString() + "*" +
                                        creditCMVFee[1].ToString() + "/100");
                                    cmvFees = (cmvFees * creditCMVFee[1]) / 100;
                                }
                                response.set(HandCalcKeys.CMV_REG_CREDIT_FEE, cmvFees.ToString() ?? "");

                            }
                        }
                        else if (jurisdiction.getJurisdiction() != query.getBaseJurisdiction())
                        {
                            //#650
                            int yearsInServiceVF = 0;                  //#539
                            if (maximumRegisteredWeight <= 12000)
                            {
                                // Age comes from getYearsInService and the fleet's effective date,
                                // as in the VF fee of getNewFees, and is bucketed the same way for
                                // weights up to 12000.
                                yearsInServiceVF = getYearsInService(vehicle.getModelYear(), fleet.getEffectiveDate()); //#560

                                if (yearsInServiceVF <= 3)
                                {
                                    yearsInServiceVF = 0;
                                }
                                else if (yearsInServiceVF > 3 &&
                                                yearsInServiceVF <= 6)
                                {
                                    yearsInServiceVF = 3;
                                }
                                else if (yearsInServiceVF > 6)
                                {
                                    yearsInServiceVF = 6;
                                }
                            }
                            response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_KEY, jurisdiction.getJurisdiction() +
                                            FeeTypes.VF + VehicleTypes.AA + 0.ToString() +
                                            CarrierTypes.ALL + CommadityClasses.A + yearsInServiceVF.ToString() +
                                            vehicle.getFeeComputationDate() + maximumRegisteredWeight.ToString() +
                                            months.ToString() + true.ToString());

                            double vehFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.VF, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, yearsInServiceVF, vehicle.getFeeComputationDate(), maximumRegisteredWeight, months, true);

                            response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_RATE, vehFeeRate.ToString());
                            logger.Debug("vehfeeRate = " + vehFeeRate.ToString() + debugNum);

                            response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE_COMPUTE, vehFeeRate.ToString() + "*(" + percentPermile.ToString() + "/" + 100.ToString() + ")");
                            // This VF credit is the only amount that feesCredit carries into
                            // creditFees.
                            feesCredit = (vehFeeRate * percentPermile) / 100;
                            response.set(HandCalcKeys.OLD_COMMERCIAL_VEH_FEE, feesCredit.ToString());
                        }
                    // Sum of the registration credit and the VF credit. Either may be 0: the first
                    // when isRegFeeCharged is false, the second in the base jurisdiction.
                    creditFees = fees + feesCredit;
                }
            }
            // Recorded unrounded, as NEW_FEE_BEFORE_ROUND is in getNewFees; it stays 0 when months
            // is not positive or isReg is false.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString());

            logger.Debug("newFees = " + creditFees.ToString() + debugNum);


            logger.Debug("VehicleFeeResponse = " + (response == null ? null : response.ToString()) + debugNum);
            logger.Debug("EXIT" + debugNum);


        }
        /// <summary>
        /// #483
        /// </summary>
        /// <param name="vehicle"></param>
        /// <param name="registrationType"></param>
        protected string getFeeType(VehicleBase vehicle, string registrationType)
        {
            //TTP 6060
            if (StringUtils.equalsIgnoreCase(registrationType, "M"))
            {
                // Matches the flag case-insensitively: "M" gives LF, "L" gives CH, and anything
                // else gives CF, including the empty flag used outside the base jurisdiction. The
                // vehicle argument is not read.
                return FeeTypes.LF;

            }
            else if (StringUtils.equalsIgnoreCase(registrationType, "L"))
            {
                // CH is also the fee type that the custom-harvester branch of getNewFees looks up
                // directly.
                return FeeTypes.CH;

            }
            else
            {
                return FeeTypes.CF; //6126 

            }
        }
    }


}
