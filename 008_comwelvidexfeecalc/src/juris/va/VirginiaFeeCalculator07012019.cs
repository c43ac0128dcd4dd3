/*
 * Computes per-jurisdiction fees for vehicles by extending VirginiaFeeCalculator01012019 and
 * overriding its rounding, new-fee and credit-fee steps. getNewFees and getCreditFees follow the
 * same path: choose a rate route by vehicle type, look up rates through the inherited getFeeRate
 * using codes from getCareerType, getFeeType and getVehicleType, then scale the weight fee and ICF
 * by the jurisdiction's rounded travel percentage. Each intermediate value and each lookup key is
 * written into the VehicleFeeResponse under HandCalcKeys, so the response carries a readable trace
 * of the computation as well as the result. The only state held by the class is the static logger.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.va
{
   

    using Query = com.welvidex.feecalc.busobj.Query;
    using Jurisdiction = com.welvidex.feecalc.busobj.Jurisdiction;
    using CarrierTypes = com.welvidex.feecalc.constants.CarrierTypes;
    using CommadityClasses = com.welvidex.feecalc.constants.CommadityClasses;
    using FeeTypes = com.welvidex.feecalc.constants.FeeTypes;
    using HandCalcKeys = com.welvidex.feecalc.constants.HandCalcKeys;
    using VehicleTypes = com.welvidex.feecalc.constants.VehicleTypes;
    using VehicleFeeResponse = com.welvidex.feecalc.dto.VehicleFeeResponse;
    using LogFactory = com.welvidex.feecalc.util.LogFactory;
    using StringUtils = com.welvidex.feecalc.util.StringUtils;
    using WeightGroup = com.welvidex.feecalc.busobj.WeightGroup;

    /// <summary>
    /// 2019. “Virginia; Effective August 29, 2018, By virtue of the Incorporated Code of Virginia, Section 46.2-700, As 
    /// featured in House Bill 2324, Virginia Department of Motor Vehicles may round fees owed by commercial vehicles.
    /// 
    /// Effective July 1, 2019, changes the current procedures governing vehicle registration and identification to implement an
    /// interstate registration unit reapportioned fee procedure for certain Class A commercial vehicles.” - A RP-741(OO)
    /// Note:*Total difference is $0.04” -- 2019-12 - Test case - MMD868.
    /// </summary>
    public class VirginiaFeeCalculator07012019 : VirginiaFeeCalculator01012019
    {
        private static readonly ILog logger = LogFactory.GetLogger(typeof(VirginiaFeeCalculator07012019));

        /// <summary>
        /// Overrides the inherited base-jurisdiction step with an immediate return, so calling it
        /// leaves both request and response unchanged.
        /// </summary>
        public override void calculateBaseJurisFee(VehicleFeeRequest request, VehicleFeeResponse response)
        {
            return;
        }

        public override double roundFee(double r)
        {
            // Going through decimal avoids binary rounding surprises: (decimal)2.675 is exactly
            // 2.675, which rounds away from zero to 2.68 rather than the 2.67 that a double nearly
            // equal to 2.675 can give.
            int digits = 2; //2 Decimals total
            // The cast to decimal throws OverflowException for NaN, infinity or values beyond the
            // decimal range, so callers must pass a finite fee; negative midpoints round away from
            // zero too, for example -1.005 gives -1.01.
            decimal dm = decimal.Round((decimal)r, digits, MidpointRounding.AwayFromZero);
            double rrance = (double)dm;
            return rrance;
        }

    /// <summary>
    /// Yields "P" only when the fleet's carrier type equals CarrierTypes.PRIVATE; every other
    /// carrier type falls to "H". The result feeds every rate lookup and key, and getNewFees and
    /// getCreditFees compare it to "P" to pick the seat-based route.
    /// </summary>
    public string getCareerType(FleetBase fleet, VehicleBase vehicle)
        {
            if (CarrierTypes.PRIVATE.Equals(fleet.getCarrierType()))
            {
                return "P";
            }
            else
            {
                return "H";
            }
        }

        /// <summary>
        /// Following method gets appropriate FeeType codes for the specified VehicleBase.
        /// </summary>
        /// <param name="vehicle"> <seealso cref= VehicleBase </param>
        /// <returns> A fee type; <seealso cref= FeeTypes </returns>
        public string getFeeType(VehicleBase vehicle)
        {
            // Only vehicles whose type is VehicleTypes.BS get FeeTypes.BF; every other type,
            // including an unrecognised one, gets FeeTypes.CF.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                return FeeTypes.BF;
            }
            else
            {
                return FeeTypes.CF;
            }
        }

        /// <summary>
        /// Following method gets appropriate VehicleType codes for the specified VehicleBase.
        /// </summary>
        /// <param name="vehicle"> <seealso cref= VehicleBase </param>
        /// <returns> A vehicle type; <seealso cref= VehicleTypes </returns>
        public string getVehicleType(VehicleBase vehicle)
        {
            // Returns VehicleTypes.AA whatever vehicle is passed, so every weight-group lookup in
            // this calculator uses the same vehicle type code.
            return VehicleTypes.AA;
        }

        /// <summary>
        /// Reports false for this jurisdiction, overriding the inherited answer.
        /// </summary>
        public override bool isCreditAllowedOnDelete()
        {
            return false;
        }

        /// <summary>
        /// Reports true for this jurisdiction, overriding the inherited answer.
        /// </summary>
        public override bool isFleetToFleetTransferAllowed()
        {
            return true;
        }

        /// <summary>
        /// Reports false for this jurisdiction, overriding the inherited answer.
        /// </summary>
        public override bool isBaseJurisAllowsCreditOnFleetTransfer()
        {
            return false;
        }

        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // The debug key is appended to every log line so entries for one vehicle and
            // jurisdiction can be grouped.
            string debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("Query = " + query + debugInfo);
            logger.Debug("FleetBase = " + fleet + debugInfo);
            logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
            logger.Debug("WeightGroup = " + weightGroup + debugInfo);
            logger.Debug("VehicleBase = " + vehicle + debugInfo);

            // ICF starts at zero and is only looked up on the non-BS route, so a BS vehicle's
            // total is its weight fee alone.
            double @base = 0.0;
            double icf = 0.0;
            double feeNew;
            double newFees;

            // BS vehicles are rated on unladen weight; all other vehicles are rated on the maximum
            // gross weight of their weight group.
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                double baseRateIfAnyExtra = 0.0;
                int seats = 0;

                int unladenWeight = vehicle.getUnladenWeight();

                seats = vehicle.getSeats();
                // The seat test uses a strict bound, so 10 seats with a "P" carrier takes this
                // route while 11 seats does not; this route passes 10 instead of 0 as the fourth
                // lookup argument and never adds an excess-weight charge.
                if (seats < 11 && StringUtils.equalsIgnoreCase(getCareerType(fleet, vehicle), "P"))
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight + "");
                    logger.Debug("unladen weight - " + unladenWeight);
                    // Each recorded key joins the same values, in the same order, that the next
                    // line passes to getFeeRate, so the trace shows the exact lookup; the final
                    // true is concatenated as "True".
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 10 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                    @base = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 10, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight + "");
                    logger.Debug("unladen weight - " + unladenWeight);
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                    @base = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);

                    if (unladenWeight > 35000)
                    {
                        int unladenWeightAnyExtra = unladenWeight - 35000;
                        response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.BS + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeightAnyExtra + vehicle.getMonths() + true);
                        baseRateIfAnyExtra = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.BS, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeightAnyExtra, vehicle.getMonths(), true);
                    }
                }
                // The formula is recorded before the sum, so it shows both parts;
                // baseRateIfAnyExtra stays 0.0 whenever no excess lookup ran, giving for example
                // "120+0".
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_FORMULA, @base + "+" + baseRateIfAnyExtra);
                @base = @base + baseRateIfAnyExtra;
            }
            else
            {
                // Maximum gross weight comes from the weight group selected by the vehicle's group
                // number within this jurisdiction, and both the weight fee and the ICF lookups use
                // it.
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugInfo);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);

                @base = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_ICF_FEE_KEY, jurisdiction.getJurisdiction() + @"IF" + getVehicleType(vehicle) + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                // The ICF lookup uses the fee type "IF" in place of getFeeType, with every other
                // argument matching the weight-fee lookup above.
                icf = getFeeRate(jurisdiction.getJurisdiction(), @"IF", getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
            }
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, @base + "");
            logger.Debug("feeRate = " + @base + debugInfo);
            response.set(HandCalcKeys.NEW_VEHICLE_ICF_FEE, icf + "");
            logger.Debug("icfRate = " + icf + debugInfo);

            // The raw travel percentage is recorded before rounding, while every later computation
            // uses the rounded value.
            feeNew = jurisdiction.getPercentTravelNew();

            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, feeNew + ""); //Newly added for Virginia

            feeNew = roundPercentageTravel(feeNew); //VA specific rounding procedure for mileage percentage
            logger.Debug("After rounding Mileage Percentage = " + feeNew);

            response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, @base + "*(" + feeNew + "/" + "100" + ")"); //Mileage percemtage is changed
            // The fee is prorated by travel share; for example a 500.0 base with a rounded
            // percentage of 42.5 gives 500.0 * 42.5 / 100 = 212.5.
            @base = @base * feeNew / 100;

            response.set(HandCalcKeys.NEW_ICF_FEE_COMPUTE, icf + "*(" + feeNew + "/" + "100" + ")");
            // On the BS route icf is 0.0, so this product stays zero.
            icf = icf * feeNew / 100;

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, @base + "+" + icf);
            newFees = (@base + icf);

            // The total is stored unrounded; no rounding is applied within this method.
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");

            logger.Debug("newFees = " + newFees + debugInfo);

            logger.Debug("VehicleFeeResponse = " + response + debugInfo);
            logger.Debug("EXIT" + debugInfo);
        }

        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugInfo = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugInfo);
            logger.Debug("Query = " + query + debugInfo);
            logger.Debug("FleetBase = " + fleet + debugInfo);
            logger.Debug("Jurisdiction = " + jurisdiction + debugInfo);
            logger.Debug("WeightGroup = " + weightGroup + debugInfo);
            logger.Debug("VehicleBase = " + vehicle + debugInfo);

            double @base = 0.0;
            double icf = 0.0;
            double feeOld = 0.0;
            double oldFees = 0.0;

            // Credit is computed only when the vehicle has a positive month count; for zero or
            // negative months every lookup is skipped and the credit recorded below is 0.
            if (vehicle.getMonths() > 0)
            {
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    double baseRateIfAnyExtra = 0.0;

                    int seats = 0;

                    seats = vehicle.getSeats();

                    int unladenWeight = vehicle.getUnladenWeight();

                    // Unlike getNewFees, the unladen weight is recorded once before choosing
                    // between the seat-based route and the standard route.
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight + "");
                    logger.Debug("unladen weight - " + unladenWeight);

                    // Same rule as for new fees: fewer than 11 seats with a "P" carrier uses 10 as
                    // the fourth lookup argument and skips the excess-weight charge.
                    if (seats < 11 && StringUtils.equalsIgnoreCase(getCareerType(fleet, vehicle), "P"))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 10 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                        @base = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 10, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                        @base = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);

                        // The 35000-pound threshold and the excess-only lookup match getNewFees,
                        // so new and credit amounts for the same vehicle are rated alike.
                        if (unladenWeight > 35000)
                        {
                            int unladenWeightAnyExtra = unladenWeight - 35000;
                            response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.BS + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeightAnyExtra + vehicle.getMonths() + true);
                            baseRateIfAnyExtra = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.BS, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeightAnyExtra, vehicle.getMonths(), true);
                        }
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, @base + "+" + baseRateIfAnyExtra);
                    @base = @base + baseRateIfAnyExtra;
                }
                else
                {
                    // Non-BS credit uses the same weight-group lookup, weight-fee rate and ICF
                    // rate as the new-fee path, only recorded under the OLD_ keys.
                    int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight + "");
                    logger.Debug("MaximumGrossWeight = " + maximumGrossWeight + debugInfo);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);

                    @base = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

                    response.set(HandCalcKeys.OLD_VEHICLE_ICF_FEE_KEY, jurisdiction.getJurisdiction() + @"IF" + getVehicleType(vehicle) + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                    icf = getFeeRate(jurisdiction.getJurisdiction(), @"IF", getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                }
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, @base + "");
                logger.Debug("feeRate = " + @base + debugInfo);
                response.set(HandCalcKeys.OLD_VEHICLE_ICF_FEE, icf + "");
                logger.Debug("icfRate = " + icf + debugInfo);

                // Credit is prorated by the old travel percentage rather than the new one, after
                // the same rounding step.
                feeOld = jurisdiction.getPercentTravelOld();

                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, feeOld + ""); //Newly added for Virginia

                feeOld = roundPercentageTravel(feeOld);//VA specific rounding procedure for mileage percentage
                logger.Debug("After rounding Mileage Percentage = " + feeOld);

                response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, @base + "*(" + feeOld + "/" + "100" + ")"); //Mileage percemtage is changed
                // For example a 300.0 old base at a rounded 40.0 percent gives a credited weight
                // fee of 120.0.
                @base = @base * feeOld / 100;
                response.set(HandCalcKeys.OLD_ICF_FEE_COMPUTE, icf + "*(" + feeOld + "/" + "100" + ")");
                icf = icf * feeOld / 100;

                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, @base + "+" + icf);
                oldFees = (@base + icf);
            }

            // This is written on every call, so the response always carries a credit figure, 0
            // when the month guard skipped the computation.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees + "");

            logger.Debug("oldFees = " + oldFees + debugInfo);

            logger.Debug("VehicleFeeResponse = " + response + debugInfo);
            logger.Debug("EXIT" + debugInfo);
        }


    }
}
