/*
 * Computes a vehicle's new fee and the credit for its old fee, each scaled by a jurisdiction
 * percentage, and writes every lookup key, raw rate, formula string and unrounded total into the
 * response as it goes. Buses are priced from seat count, carrier type and unladen weight, with a
 * surcharge per started 100 pounds over a weight limit. Other vehicles are priced from the weight
 * group's maximum gross weight, plus a second rate looked up under fee type "IF". getNewFees has
 * to run before getCreditFees on the same response, because the credit reads the new IF fee back
 * out of it and computes an old IF credit only when that value is positive. Rate lookups, rounding
 * helpers and the key and type accessors all come from the base class.
 */
using System;

using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.va
{
	/// <summary>
	/// Overrides only the new-fee and credit-fee steps of VirginiaFeeCalculator07012019. The two
	/// methods keep no instance state between them; they exchange data only through the response
	/// object.
	/// </summary>
	public class VirginiaFeeCalculator08012019 : VirginiaFeeCalculator07012019
	{
        /// <summary>
        /// Every debug line is suffixed with the debugKey string so that lines from one vehicle and
        /// jurisdiction can be picked out together.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(VirginiaFeeCalculator08012019));
        /// <summary>
        /// Fills the NEW_* response entries and ends with NEW_FEE_BEFORE_ROUND, which is the scaled
        /// weight fee plus the scaled IF fee. Buses never get an IF lookup, so their IF part stays
        /// 0.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);
            double fee = 0;
            double newIcfFee = 0;
            if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
            {
                double busFee = 0;
                int seats = 0;
                int unladenWeight = vehicle.getUnladenWeight();
                seats = vehicle.getSeats();
                if (seats < 11 && StringUtils.equalsIgnoreCase(getCareerType(fleet, vehicle), "P"))
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
                    logger.Debug("unladen weight - " + "" + unladenWeight);
                    // The stored key is the lookup's own arguments joined with no separators. This
                    // lookup passes 10 in the fourth slot, where the other lookups pass 0.
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 10 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                    fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 10, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
                    logger.Debug("unladen weight - " + "" + unladenWeight);
                    int middleUnladenWeight = 0;
                    int maxLimitUnladenWeight = 0;
                    if (getCareerType(fleet, vehicle) == "P")
                    {
                        // Carrier "P" buses compare against a middle weight of 9,350, and any
                        // weight at or above it is priced at the 10,000 limit plus a surcharge.
                        middleUnladenWeight = 9350;
                        maxLimitUnladenWeight = 10000;
                        if (unladenWeight >= 9350)
                        {
                            // This rounds to the nearest 100, with halves rounded up. For example,
                            // 9,449 becomes 9,400 and 9,450 becomes 9,500. Weights under 9,350 are
                            // used exactly as given.
                            unladenWeight = (int)Math.Round((decimal)unladenWeight / 100, 0, MidpointRounding.AwayFromZero) * 100;
                        }
                    }
                    else
                    {
                        // Here the weight is rounded before the 4,000 test. So 4,049 becomes 4,000
                        // and falls in the lower band (limit 3,400), while 4,050 becomes 4,100 and
                        // falls in the upper band (limit 4,200).
                        unladenWeight = (int)Math.Round((decimal)unladenWeight / 100, 0, MidpointRounding.AwayFromZero) * 100;
                        if (unladenWeight <= 4000)
                        {
                            middleUnladenWeight = 0;
                            maxLimitUnladenWeight = 3400;
                        }
                        else
                        {
                            middleUnladenWeight = 4001;
                            maxLimitUnladenWeight = 4200;
                        }
                    }

                    // Below the middle weight, the rate is looked up at the bus's own weight, and
                    // there is no surcharge.
                    if (unladenWeight < middleUnladenWeight)
                    {
                        response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                        fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
                    }
                    else
                    {
                        // At or above the middle weight, the base rate is always looked up at the
                        // limit weight rather than the actual one. The excess is charged
                        // separately below.
                        response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxLimitUnladenWeight + vehicle.getMonths() + true);
                        fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxLimitUnladenWeight, vehicle.getMonths(), true);

                        var diff = unladenWeight - maxLimitUnladenWeight;
                        // This counts the started 100-pound units over the limit. For example, a
                        // "P" bus of 10,260 rounds to 10,300, giving diff 300 and 3 units.
                        var busCondition200 = (int)Math.Ceiling((decimal)diff / 100);
                        response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.BS + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 200 + vehicle.getMonths() + true);
                        busFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.BS, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 200, vehicle.getMonths(), true);
                        // The BS rate found at weight 200 is multiplied by half the unit count.
                        // For example, a non-"P" bus of 4,350 rounds to 4,400, which is 200 over
                        // 4,200. That gives 2 units, so the surcharge is one BS rate. Three units
                        // would give 1.5 rates.
                        busFee = busFee * busCondition200 / 2;
                    }
                }
                // roundFee is applied once, to the base rate plus the surcharge, and only for
                // buses. The non-bus weight fee is left as getFeeRate returned it.
                fee = roundFee(fee + busFee);
            }
            else
            {
                // The maximum gross weight is taken from the weight group table using the
                // vehicle's group number and jurisdiction. That weight then drives both the
                // weight-fee lookup and the IF lookup.
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
                logger.Debug("MaximumGrossWeight = " + "" + maximumGrossWeight + key);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_ICF_FEE_KEY, jurisdiction.getJurisdiction() + "IF" + getVehicleType(vehicle) + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                // This uses the same arguments as the weight-fee lookup, except the fee type is
                // the literal "IF".
                newIcfFee = getFeeRate(jurisdiction.getJurisdiction(), "IF", getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
            }
            // Both raw rates are recorded here, before scaling, so the response holds both the
            // rate and the scaled result.
            response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, "" + fee);
            logger.Debug("feeRate = " + fee + key);

            response.set(HandCalcKeys.NEW_VEHICLE_ICF_FEE, "" + newIcfFee);
            logger.Debug("icfRate = " + newIcfFee + key);

            double newPercent = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, "" + newPercent);
            // The response keeps the percentage as given. Only the rounded value from
            // roundPercentageTravel is used in the formula strings and in the arithmetic below.
            newPercent = roundPercentageTravel(newPercent);
            logger.Debug("After rounding Mileage Percentage = " + newPercent);
            response.set(HandCalcKeys.NEW_WGT_FEE_COMPUTE, "" + fee + "*(" + newPercent + "/" + 100 + ")");

            fee = fee * newPercent / 100;
            response.set(HandCalcKeys.NEW_ICF_FEE_COMPUTE, "" + newIcfFee + "*(" + newPercent + "/" + 100 + ")");
            newIcfFee = newIcfFee * newPercent / 100;
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "" + fee + "+" + newIcfFee);
            // The sum is not rounded here. It is stored only as the before-round value.
            double newFees = fee + newIcfFee;
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, "" + newFees);
            logger.Debug("newFees = " + newFees + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }
        /// <summary>
        /// Fills the OLD_* and CREDIT_* response entries, ending with CREDIT_FEE_BEFORE_ROUND. The
        /// bus and weight-group pricing is the same as in getNewFees, but driven by the old
        /// percentage. Whether an IF credit exists depends on the new IF fee that getNewFees left
        /// in the response.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string key = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + key);
            logger.Debug("Query = " + query + key);
            logger.Debug("FleetBase = " + fleet + key);
            logger.Debug("Jurisdiction = " + jurisdiction + key);
            logger.Debug("WeightGroup = " + weightGroup + key);
            logger.Debug("VehicleBase = " + vehicle + key);
            double fee = 0;
            double oldFees = 0;
            double oldIcfFee = 0;
            double secondBusFee = 0;
            // This is the value getNewFees wrote under NEW_VEHICLE_ICF_FEE. If that method has not
            // run on this response, the value is empty and no IF credit is computed.
            string icfFee = response.get(HandCalcKeys.NEW_VEHICLE_ICF_FEE);
            // When the vehicle's months are zero or fewer, nothing is looked up, and the credit is
            // recorded as 0.
            if (vehicle.getMonths() > 0)
            {
                if (VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                {
                    double busFee = 0;
                    int seats = 0;
                    seats = vehicle.getSeats();
                    int unladenWeight = vehicle.getUnladenWeight();
                    // Unlike getNewFees, the unladen weight is recorded before the seat and
                    // carrier test, so it is stored on both branches.
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, "" + unladenWeight);
                    logger.Debug("unladen weight - " + "" + unladenWeight);
                    // The classification and rounding below repeat getNewFees exactly, so a change
                    // to either copy must be made in both. See the examples there.
                    if (seats < 11 && StringUtils.equalsIgnoreCase(getCareerType(fleet, vehicle), "P"))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 10 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                        fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 10, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
                    }
                    else
                    {
                        int middleUnladenWeight = 0;
                        int maxLimitUnladenWeight = 0;
                        if (getCareerType(fleet, vehicle) == "P")
                        {
                            middleUnladenWeight = 9350;
                            maxLimitUnladenWeight = 10000;
                            if (unladenWeight >= 9350)
                            {
                                unladenWeight = (int)Math.Round((decimal)unladenWeight / 100, 0, MidpointRounding.AwayFromZero) * 100;
                            }
                        }
                        else
                        {
                            unladenWeight = (int)Math.Round((decimal)unladenWeight / 100, 0, MidpointRounding.AwayFromZero) * 100;
                            if (unladenWeight <= 4000)
                            {
                                middleUnladenWeight = 0;
                                maxLimitUnladenWeight = 3400;
                            }
                            else
                            {
                                middleUnladenWeight = 4001;
                                maxLimitUnladenWeight = 4200;
                            }
                        }

                        if (unladenWeight < middleUnladenWeight)
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                            fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
                        }
                        else
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.AA + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxLimitUnladenWeight + vehicle.getMonths() + true);
                            fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.AA, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxLimitUnladenWeight, vehicle.getMonths(), true);

                            var diff = unladenWeight - maxLimitUnladenWeight;
                            var busCondition200 = (int)Math.Ceiling((decimal)diff / 100);
                            response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + VehicleTypes.BS + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 200 + vehicle.getMonths() + true);
                            busFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), VehicleTypes.BS, 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 200, vehicle.getMonths(), true);
                            busFee = busFee * busCondition200 / 2;
                        }
                    }
                    // Here the base-plus-surcharge formula is recorded before roundFee, which
                    // getNewFees does not do.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_FORMULA, "" + fee + "+" + busFee);
                    fee = roundFee(fee + busFee);
                }
                else
                {
                    int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, "" + maximumGrossWeight);
                    logger.Debug("MaximumGrossWeight = " + "" + maximumGrossWeight + key);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + getFeeType(vehicle) + getVehicleType(vehicle) + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                    fee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(vehicle), getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                    if (!StringUtils.isEmpty(icfFee))
                    {
                        oldIcfFee = Convert.ToDouble(icfFee);
                    }
                    // The old IF rate is looked up only when the new IF fee was positive. Despite
                    // its name, secondBusFee holds this old IF rate, not a bus surcharge.
                    if (oldIcfFee > 0)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_ICF_FEE_KEY, jurisdiction.getJurisdiction() + "IF" + getVehicleType(vehicle) + 0 + getCareerType(fleet, vehicle) + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maximumGrossWeight + vehicle.getMonths() + true);
                        secondBusFee = getFeeRate(jurisdiction.getJurisdiction(), "IF", getVehicleType(vehicle), 0, getCareerType(fleet, vehicle), CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);
                    }
                }
                response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, "" + fee);
                logger.Debug("feeRate = " + fee + key);
                // When there is no old IF rate, OLD_VEHICLE_ICF_FEE is left unset rather than set
                // to 0.
                if (oldIcfFee > 0)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_ICF_FEE, "" + secondBusFee);
                    logger.Debug("icfRate = " + secondBusFee + key);
                }
                double oldPercent = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, "" + oldPercent);
                oldPercent = roundPercentageTravel(oldPercent);
                logger.Debug("After rounding Mileage Percentage = " + oldPercent);
                response.set(HandCalcKeys.OLD_WGT_FEE_COMPUTE, "" + fee + "*(" + oldPercent + "/" + 100 + ")");

                // This scales by the rounded old percentage, the same way the new fee is scaled.
                fee = fee * oldPercent / 100;
                if (oldIcfFee > 0)
                {
                    response.set(HandCalcKeys.OLD_ICF_FEE_COMPUTE, "" + secondBusFee + "*(" + oldPercent + "/" + 100 + ")");
                    secondBusFee = secondBusFee * oldPercent / 100;
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "" + fee + "+" + secondBusFee);
                    oldFees = fee + secondBusFee;
                }
                else
                {
                    // Unlike the other entries, this passes the numeric fee itself rather than a
                    // string built from it.
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, fee);
                    oldFees = fee;
                }

            }
            // This is recorded on every call, as 0 when months are zero or fewer. It is left
            // unrounded, matching NEW_FEE_BEFORE_ROUND.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, "" + oldFees);
            logger.Debug("oldFees = " + oldFees + key);
            logger.Debug("VehicleFeeResponse = " + response + key);
            logger.Debug("EXIT" + key);
        }
    }
}
