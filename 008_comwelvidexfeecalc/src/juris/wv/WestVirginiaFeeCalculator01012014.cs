/*
 * Computes West Virginia fees for a vehicle twice: once for its new state and once for the credit
 * of its old state. Each pass writes every intermediate figure, and a readable formula, into the
 * VehicleFeeResponse under HandCalcKeys entries. Each pass gets a weight fee from the inherited
 * getFeeRate, using the weight group weight or, for VehicleTypes.BS, a weight built from seats and
 * unladen weight. A tax part, purchase price times a years-in-service rate, is added unless the
 * supplement is a weight change or an amendment that altered the weight. The sum is scaled by the
 * rounded travel percentage and stored unrounded.
 */
using System;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;

namespace com.welvidex.feecalc.juris.wv
{
    /// <summary>
    /// Overrides only getNewFees and getCreditFees; everything else, including getFeeRate,
    /// roundFee, roundPercentageTravel and getYearsSincePurchage, comes from
    /// WestVirginiaFeeCalculator01012000.
    /// </summary>
    public class WestVirginiaFeeCalculator01012014 : WestVirginiaFeeCalculator01012000
    {
        // DEBUG ONLY
        private static readonly ILog logger = LogFactory.GetLogger(typeof(WestVirginiaFeeCalculator01012014));

        /// <summary>
        /// Fills the NEW_* keys, NEW_FEE_COMPUTE and NEW_FEE_BEFORE_ROUND for the vehicle's new
        /// state. The result is written only into response; nothing is returned and no final
        /// rounding is applied here.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugText);
            logger.Debug("Query = " + query + debugText);
            logger.Debug("FleetBase = " + fleet + debugText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugText);
            logger.Debug("WeightGroup = " + weightGroup + debugText);
            logger.Debug("VehicleBase = " + vehicle + debugText);
            // The raw percentage is stored before rounding, so NEW_VEHICLE_PERCENT_TRAVEL keeps
            // the unrounded value while the formula string and the fee use the rounded one.
            double percentage2 = jurisdiction.getPercentTravelNew();
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentage2.ToString() ?? "");
            percentage2 = roundPercentageTravel(percentage2);
            logger.Debug("After rounding Mileage Percentage = " + percentage2);
            // The price is held as decimal for display in the response, but is cast back to double
            // when the tax is multiplied out.
            decimal purchasePrice = (decimal)vehicle.getPurchasePrice();
            response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
            logger.Debug("purchasePrice = " + purchasePrice);
            // The fleet effective date is the end point here, while getCreditFees measures to the
            // vehicle's fee computation date. Adding one makes the count start at one when
            // getYearsSincePurchage returns zero, and the result is passed to getFeeRate in the
            // weight position for the tax lookup.
            int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate()) + 1;
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
            logger.Debug("YearsInService :: " + yearsInService);
            double taxRate = 0;
            // This weight is read before the branch on vehicle type, so the weight-change test
            // below uses the weight group weight even for a BS vehicle whose fee uses a computed
            // weight.
            int weight18 = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            bool requireTax = false;
            // Because && binds tighter than ||, this is true when the supplement type matches
            // AMEND_VEHICLE, or when it is COMBINED and this response's service type is
            // AMEND_VEHICLE.
            if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE) || StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
            {
                // The old vehicle and old weight group must be present on the response in these
                // supplement cases. Their weight is compared with the current vehicle's weight.
                int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                if (oldWeight != weight18)
                {
                    // When true, the tax part below is skipped, so an amendment that changes the
                    // weight is charged only the weight fee.
                    requireTax = true;
                }
            }
            string supplementType = query.getSupplementType();
            // Vehicles other than BS use the weight group weight directly; the else branch derives
            // a weight for BS vehicles from seats.
            if (!(VehicleTypes.BS.Equals(vehicle.getVehicleType())))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, weight18.ToString());
                logger.Debug("MaximumRegisteredWeight = " + weight18 + debugText);
                // The key joins, without separators, exactly the arguments of the getFeeRate call
                // that follows: jurisdiction, fee type, vehicle type, two zeros, CarrierTypes.ALL,
                // CommadityClasses.A, fee computation date, weight, months and true. A hand check
                // can therefore see which lookup produced the fee.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() ?? "") + (getFeeType(false) ?? "") + (getVehicleType(vehicle) ?? "") + 0.ToString() + (CarrierTypes.ALL ?? "") + (CommadityClasses.A ?? "") + 0.ToString() + (vehicle.getFeeComputationDate() ?? "") + weight18.ToString() + vehicle.getMonths().ToString() + true.ToString());
                double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight18, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                logger.Debug("weightFee = " + weightFee + debugText);
                double taxFees = 0;
                // Tax is skipped for a weight change supplement or when requireTax was set;
                // taxFees then stays 0 and only the weight fee is scaled.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !requireTax)
                {
                    // The tax key mirrors the next call, which differs from the weight fee call
                    // only in getFeeType(true) and in passing yearsInService where the weight was.
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, (jurisdiction.getJurisdiction() ?? "") + (getFeeType(true) ?? "") + (getVehicleType(vehicle) ?? "") + 0.ToString() + (CarrierTypes.ALL ?? "") + (CommadityClasses.A ?? "") + 0.ToString() + (vehicle.getFeeComputationDate() ?? "") + yearsInService.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, taxRate.ToString() ?? "");
                    // The rate is treated as units per 100000 of price. For example, a rate of
                    // 1500 becomes 0.015, and on a price of 40000 gives 600 before roundFee.
                    taxRate = taxRate / 100000;
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, (taxRate.ToString() ?? "") + "/100000" + "*" + (purchasePrice.ToString() ?? ""));
                    logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);
                    taxFees = roundFee(taxRate * (double)purchasePrice);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFees.ToString() ?? "");
                    logger.Debug("taxFees = " + taxFees);
                }
                // The formula string records the same numbers used on the next line. For example,
                // a weight fee of 1200 with tax of 600 at 25 percent gives (1200+600)*(25/100),
                // which is 450.
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + (weightFee.ToString() ?? "") + "+" + (taxFees.ToString() ?? "") + ")" + "*" + "(" + (percentage2.ToString() ?? "") + "/" + 100.ToString() + ")");
                // The tax is rounded but the scaled total is not; it goes into
                // NEW_FEE_BEFORE_ROUND as is.
                double newFees = (weightFee + taxFees) * (percentage2 / 100);
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                logger.Debug("newFees = " + newFees + debugText);
                logger.Debug("VehicleFeeResponse = " + response + debugText);
                logger.Debug("EXIT" + debugText);
            }
            else
            {
                // For BS vehicles the weight group weight is not used for the fee. The weight is
                // taken as 150 per seat plus one more 150, added to the unladen weight.
                int numSeats = vehicle.getSeats();
                logger.Debug("noOfSeats = " + numSeats);
                int unladen = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, (unladen.ToString() ?? ""));
                logger.Debug("unladenWeight = " + unladen);
                // For example, 40 seats and an unladen weight of 20000 give (41*150)+20000, which
                // is 26150. The int arithmetic would overflow only for very large seat or weight
                // values.
                int weight19 = ((numSeats + 1) * 150) + unladen;
                response.set(HandCalcKeys.NEW_VEHICLE_GROSS_WEIGHT, "((" + (numSeats.ToString() ?? "") + "+" + 1.ToString() + ")" + "*" + 150.ToString() + ")" + " +" + (unladen.ToString() ?? ""));
                logger.Debug("weight = " + weight19);
                // Same key layout as the non-BS branch, with the computed weight in place of the
                // weight group weight.
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() ?? "") + (getFeeType(false) ?? "") + (getVehicleType(vehicle) ?? "") + 0.ToString() + (CarrierTypes.ALL ?? "") + (CommadityClasses.A ?? "") + 0.ToString() + (vehicle.getFeeComputationDate() ?? "") + weight19.ToString() + vehicle.getMonths().ToString() + true.ToString());
                double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight19, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                logger.Debug("weightFee = " + weightFee + debugText);

                double taxFees = 0;
                // Same tax rule as the non-BS branch: it depends only on supplement type and
                // requireTax, not on vehicle type.
                if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !requireTax)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_KEY, (jurisdiction.getJurisdiction() ?? "") + (getFeeType(true) ?? "") + (getVehicleType(vehicle) ?? "") + 0.ToString() + (CarrierTypes.ALL ?? "") + (CommadityClasses.A ?? "") + 0.ToString() + (vehicle.getFeeComputationDate() ?? "") + yearsInService.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_FEE_RATE, taxRate.ToString() ?? "");
                    // The same per-100000 scaling as in the non-BS branch applies before the
                    // purchase price is multiplied in.
                    taxRate = taxRate / 100000;
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE_FORMULA, (taxRate.ToString() ?? "") + "/100000" + "*" + (purchasePrice.ToString() ?? ""));
                    logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);
                    taxFees = roundFee(taxRate * (double)purchasePrice);
                    response.set(HandCalcKeys.NEW_VEHICLE_TAX_RATE, taxFees.ToString() ?? "");
                    logger.Debug("taxFees = " + taxFees);
                }
                response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + (weightFee.ToString() ?? "") + "+" + (taxFees.ToString() ?? "") + ")" + "*" + "(" + (percentage2.ToString() ?? "") + "/" + 100.ToString() + ")");
                // Both branches end with the same total; only the weight fed to getFeeRate and the
                // keys written before it differ.
                double newFees = (weightFee + taxFees) * (percentage2 / 100);
                response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");
                logger.Debug("newFees = " + newFees + debugText);
                logger.Debug("VehicleFeeResponse = " + response + debugText);
                logger.Debug("EXIT" + debugText);
            }
        }

        /// <summary>
        /// Mirrors getNewFees for the old state, writing OLD_* keys, CREDIT_FEE_COMPUTE and
        /// CREDIT_FEE_BEFORE_ROUND. When the vehicle has no months, nothing is written at all, so
        /// those keys stay unset.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugText = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugText);
            logger.Debug("Query = " + query + debugText);
            logger.Debug("FleetBase = " + fleet + debugText);
            logger.Debug("Jurisdiction = " + jurisdiction + debugText);
            logger.Debug("WeightGroup = " + weightGroup + debugText);
            logger.Debug("VehicleBase = " + vehicle + debugText);

            // A months value of zero or less skips every step, including the weight and tax
            // lookups that take months as an argument.
            if (vehicle.getMonths() > 0)
            {
                // The old travel percentage is used here, stored raw and then rounded, as in
                // getNewFees.
                double percentage2 = jurisdiction.getPercentTravelOld();
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentage2.ToString() ?? "");
                percentage2 = roundPercentageTravel(percentage2);
                logger.Debug("After rounding Mileage Percentage = " + percentage2);
                decimal purchasePrice = (decimal)vehicle.getPurchasePrice();
                response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE, purchasePrice.ToString() ?? "");
                logger.Debug("purchasePrice = " + purchasePrice);
                // Unlike getNewFees, years are counted to the vehicle's fee computation date
                // rather than the fleet effective date, so the two passes can use different year
                // counts for the same purchase date.
                int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate()) + 1;
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
                logger.Debug("YearsInService :: " + yearsInService);

                double taxRate = 0;

                string supplementType = query.getSupplementType();

                bool requireTax = false;
                // This weight feeds only the non-BS fee; the weight-change test below does not use
                // it.
                int weight32 = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                // Same supplement test as in getNewFees, with && grouping the COMBINED and service
                // type checks.
                if (StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.AMEND_VEHICLE)
                    || StringUtils.equalsIgnoreCase(query.getSupplementType(), SupplementServiceTypes.COMBINED)
                        && StringUtils.equalsIgnoreCase(response.getServiceType(), SupplementServiceTypes.AMEND_VEHICLE))
                { 
                    // Here both sides of the comparison come from the response: the new vehicle
                    // with the current weight group against the old vehicle with the old weight
                    // group. The response must therefore carry both vehicles and both groups in
                    // these cases.
                    int newWeight = response.getWeightGroup().getWeight(response.getNewVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    int oldWeight = response.getOldWeightGroup().getWeight(response.getOldVehicle().getWeightGroupNumber(), jurisdiction.getJurisdiction());
                    if (oldWeight != newWeight)
                    {
                        // As in getNewFees, setting this suppresses the tax part of the credit.
                        requireTax = true;
                    }
                }

                // BS vehicles again use the seat-based weight in the else branch.
                if (!(VehicleTypes.BS.Equals(vehicle.getVehicleType())))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, weight32.ToString());
                    logger.Debug("MaximumRegisteredWeight = " + weight32 + debugText);
                    // Key built from the same arguments as the getFeeRate call below, with
                    // weight32 as the weight.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() ?? "") + (getFeeType(false) ?? "") + (getVehicleType(vehicle) ?? "") + 0.ToString() + (CarrierTypes.ALL ?? "") + (CommadityClasses.A ?? "") + 0.ToString()
                        + (vehicle.getFeeComputationDate() ?? "") + weight32.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight32, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                    logger.Debug("weightFee = " + weightFee + debugText);
                    double taxFees = 0;
                    // The credit includes tax only under the same conditions as the new fee, so a
                    // weight-changing amendment credits the weight fee alone.
                    if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !requireTax)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, (jurisdiction.getJurisdiction() ?? "") + (getFeeType(true) ?? "") + (getVehicleType(vehicle) ?? "") + 0.ToString() + (CarrierTypes.ALL ?? "") + (CommadityClasses.A ?? "") + 0.ToString()
                            + (vehicle.getFeeComputationDate() ?? "") + yearsInService.ToString() + vehicle.getMonths().ToString() + true.ToString());
                        taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, taxRate.ToString() ?? "");
                        // The per-100000 scaling matches getNewFees, so the same rate and price
                        // give the same tax on both sides.
                        taxRate = taxRate / 100000;
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, (taxRate.ToString() ?? "") + "/100000" + "*" + (purchasePrice.ToString() ?? ""));
                        logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);
                        taxFees = roundFee(taxRate * (double)purchasePrice);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFees.ToString() ?? "");
                        logger.Debug("taxFees = " + taxFees);
                    }
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + (weightFee.ToString() ?? "") + "+" + (taxFees.ToString() ?? "") + ")" + "*" + "(" + (percentage2.ToString() ?? "") + "/" + 100.ToString() + ")");
                    // The credit total uses the old travel percentage. For example, a weight fee
                    // of 1000 plus tax of 400 at 50 percent gives 700, left unrounded.
                    double oldFees = (weightFee + taxFees) * (percentage2 / 100);
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
                    logger.Debug("newFees = " + oldFees + debugText);
                    logger.Debug("VehicleFeeResponse = " + response + debugText);
                    logger.Debug("EXIT" + debugText);
                }
                else
                {
                    int numSeats = vehicle.getSeats();
                    logger.Debug("noOfSeats = " + numSeats);
                    int unladen = vehicle.getUnladenWeight();
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, (unladen.ToString() ?? ""));
                    logger.Debug("unladenWeight = " + unladen);
                    // The same seat formula as getNewFees, applied to the vehicle passed in. For
                    // example, 20 seats and an unladen weight of 15000 give 21*150+15000, which is
                    // 18150.
                    int weight33 = ((numSeats + 1) * 150) + unladen;
                    response.set(HandCalcKeys.OLD_VEHICLE_GROSS_WEIGHT, "((" + (numSeats.ToString() ?? "") + "+" + 1.ToString() + ")" + "*" + 150.ToString() + ")" + " +" + (unladen.ToString() ?? ""));
                    logger.Debug("weight = " + weight33);
                    // Key layout matches the BS branch of getNewFees, with weight33 as the weight
                    // argument.
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE_KEY, (jurisdiction.getJurisdiction() ?? "") + (getFeeType(false) ?? "") + (getVehicleType(vehicle) ?? "") + 0.ToString()
                        + (CarrierTypes.ALL ?? "") + (CommadityClasses.A ?? "") + 0.ToString() + (vehicle.getFeeComputationDate() ?? "") + weight33.ToString() + vehicle.getMonths().ToString() + true.ToString());
                    double weightFee = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(false), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), weight33, vehicle.getMonths(), true);
                    response.set(HandCalcKeys.OLD_VEHICLE_WEIGHT_FEE, weightFee.ToString());
                    logger.Debug("weightFee = " + weightFee + debugText);
                    double taxFees = 0;
                    // Tax inclusion follows the same supplement type and requireTax rule as the
                    // other branches.
                    if (!StringUtils.equalsIgnoreCaseOr(supplementType, SupplementServiceTypes.WEIGHT_CHANGE) && !requireTax)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_KEY, (jurisdiction.getJurisdiction() ?? "") + (getFeeType(true) ?? "") + (getVehicleType(vehicle) ?? "") + 0.ToString() + (CarrierTypes.ALL ?? "") + (CommadityClasses.A ?? "") + 0.ToString()
                            + (vehicle.getFeeComputationDate() ?? "") + yearsInService.ToString() + vehicle.getMonths().ToString() + true.ToString());
                        taxRate = getFeeRate(jurisdiction.getJurisdiction(), getFeeType(true), getVehicleType(vehicle), 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_FEE_RATE, taxRate.ToString() ?? "");
                        taxRate = taxRate / 100000;
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE_FORMULA, (taxRate.ToString() ?? "") + "/100000" + "*" + (purchasePrice.ToString() ?? ""));
                        logger.Debug("taxRate = " + taxRate + "*" + purchasePrice);
                        taxFees = roundFee(taxRate * (double)purchasePrice);
                        response.set(HandCalcKeys.OLD_VEHICLE_TAX_RATE, taxFees.ToString() ?? "");
                        logger.Debug("taxFees = " + taxFees);
                    }
                    response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + (weightFee.ToString() ?? "") + "+" + (taxFees.ToString() ?? "") + ")" + "*" + "(" + (percentage2.ToString() ?? "") + "/" + 100.ToString() + ")");
                    // Stored unrounded under CREDIT_FEE_BEFORE_ROUND, like the new fee total.
                    double oldFees = (weightFee + taxFees) * (percentage2 / 100);
                    response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString() ?? "");
                    logger.Debug("oldFees = " + oldFees + debugText);
                    logger.Debug("VehicleFeeResponse = " + response + debugText);
                    logger.Debug("EXIT" + debugText);
                }
            }
        }
    }
}
