/*
 * Computes California fee components for one vehicle in two passes: getNewFees covers the new
 * registration and getCreditFees the credit against the old one. Every intermediate value, lookup
 * key and formula is written into the VehicleFeeResponse as hand-calculation entries. Both methods
 * follow the same path: they derive years in service and maximum gross weight, then branch on a
 * gross weight of 10000 to choose which table rates apply. They skip several components for
 * certain business service types, compute a price-based licence fee prorated by months, and sum
 * the components scaled by percent of travel. getRoundedPurchasePrice and getVehicleAxles feed
 * these steps, while getFeeRate, roundFee, roundPercentageTravel and getYearsSincePurchage are
 * called from the base class.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ca
{
    /// <summary>
    /// Overrides the new-fee and credit-fee entry points of CaliforniaFeeCalculator05012014;
    /// neither override returns a value, and all results reach the caller only through the response
    /// object passed in.
    /// </summary>
    public class CaliforniaFeeCalculator01012018 : CaliforniaFeeCalculator05012014
    {
        /// <summary>
        /// Static logger shared by both entry points; the entry trace lines append the debugKey
        /// built from the vehicle and jurisdiction.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CaliforniaFeeCalculator01012018));

        /// <summary>
        /// Produces NEW_FEE_BEFORE_ROUND from six components; any component whose branch is skipped
        /// stays 0 but still appears in the sum and in the recorded NEW_FEE_COMPUTE formula.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
            WeightGroupBase weightGroup, VehicleBase vehicle,
            VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);

            logger.Debug("ENTRY" + debugKey);
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // Years are counted from the purchase date to the fleet's effective date here, whereas
            // getCreditFees counts to the vehicle's fee computation date; the result becomes the
            // lookup value for the UR or TR licence rate further down.
            int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
            logger.Debug("YearsInService = " + yearsInService);

            // This weight drives every branch below: 10000 or less selects the UF fee, vehicle
            // type AA for RF and the UR licence table, while anything above selects TT for RF, the
            // CF, GF and AF fees and the TR licence table.
            int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

            int vehicleUnladenWeight = vehicle.getUnladenWeight();
            response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, vehicleUnladenWeight.ToString());
            logger.Debug("VehicleUnlaedenWeight = " + vehicleUnladenWeight);

            double vehicleUnladenWeightFee = 0;
            // Only vehicles at or under 10000 get this fee, looked up by unladen weight and the
            // two-or-three axle bucket; above the threshold it stays 0 and, unlike in
            // getCreditFees, no fee entry is written for it.
            if (maximumGrossWeight <= 10000)
            {
                // The key string concatenates the lookup inputs so the hand calculation shows
                // which table row the rate came from.
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF
                    + VehicleTypes.AA + getVehicleAxles(vehicle) + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                    + vehicle.getFeeComputationDate() + vehicleUnladenWeight.ToString() + vehicle.getMonths().ToString() + true);

                // Months are passed to this lookup without the clamp to 12 that the RF, GF and AF
                // lookups apply.
                vehicleUnladenWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, VehicleTypes.AA,
                getVehicleAxles(vehicle), CarrierTypes.ALL, CommadityClasses.A, 0,
                vehicle.getFeeComputationDate(), vehicleUnladenWeight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, vehicleUnladenWeightFee + "");
                logger.Debug("VehicleUnlaedenWeightFee = " + vehicleUnladenWeightFee);
            }

            double vehicleRegistrationFee = 0;
            // Registration is charged for every service except AMEND_VEHICLE, CHANGE_CARRIER_TYPE
            // and WEIGHT_CHANGE; the same three exclusions guard the GF, AF and licence blocks
            // below, while UF and CF ignore service type.
            if(!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) 
                &&  !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) 
                && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF
                    + (maximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                    + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true);

                // Months are clamped for this lookup, so 14 months is looked up as 12 while 7
                // stays 7; the vehicle type flips from AA to TT once the gross weight exceeds
                // 10000.
                vehicleRegistrationFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, maximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA,
                   0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, vehicleRegistrationFee + "");
                logger.Debug("VehicleRegistrationFee = " + vehicleRegistrationFee);
            }

            double cVRAMotorVehicleFee = 0;
            double cVRAMotorVehicleWeightFee = 0;
            double cCTIPMotorVehicleFee = 0d;

            // Vehicles above 10000 always get the CF weight fee; the GF and AF fees nested inside
            // carry further service and vehicle conditions.
            if (maximumGrossWeight > 10000)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF
                    + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                    + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true);

                // Looked up by maximum gross weight with the actual months count.
                cVRAMotorVehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                                       vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths(), true);

                response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE, cVRAMotorVehicleWeightFee + "");
                logger.Debug("CVRAMotorVehicleWeightFee = " + cVRAMotorVehicleWeightFee);

                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) 
                    && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) 
                    && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    // Both the key and the lookup pass 0 as the weight value, so this rate depends
                    // only on the computation date and the clamped months.
                    response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF
                        + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                        + vehicle.getFeeComputationDate() + 0.ToString() + vehicle.getMonths().ToString() + true);

                    cVRAMotorVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 
                                                     0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);

                    response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE, cVRAMotorVehicleFee + "");
                    logger.Debug("CVRAMotorVehicleFee = " + cVRAMotorVehicleFee);

                    // AF is added only when all three checks pass: the vehicle type is not BS,
                    // MainFrameBodyStyle matches neither TOW nor PICK ignoring case, and IsWrecker
                    // is false; failing any one leaves cCTIPMotorVehicleFee at 0.
                    if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    { 
                        if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW,
                                                                       TnRVehicleTypes.PICK))
                        {
                            if (!vehicle.IsWrecker)
                            {
                                response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF
                                    + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                                    + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + "true");

                                cCTIPMotorVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A,
                                                                  0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);

                                response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE, cCTIPMotorVehicleFee + "");
                                logger.Debug("CTIPMotorVehicleFee = " + cCTIPMotorVehicleFee);
                            }
                        }
                        
                    }
                }
            }
            // One variable carries three stages in turn: the table rate, then the annual
            // price-based fee, then the prorated fee that enters the total.
            double vehicleLicenceFeeRate = 0;
            if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) 
                && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) 
                && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
            {
                // Both branches look up by yearsInService with months fixed at 12, giving an
                // annual rate; proration by the actual months happens only after the price
                // multiplication.
                if (maximumGrossWeight <= 10000)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UR
                        + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                        + vehicle.getFeeComputationDate() + yearsInService.ToString() + 12.ToString() + true);

                    vehicleLicenceFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                                      vehicle.getFeeComputationDate(), yearsInService, 12, true);

                    logger.Debug("VehicleLicenceFee from database = " + vehicleLicenceFeeRate);
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR
                        + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                        + vehicle.getFeeComputationDate() + yearsInService.ToString() + 12.ToString() + true);

                    vehicleLicenceFeeRate = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                                      vehicle.getFeeComputationDate(), yearsInService, 12, true);

                    logger.Debug("VehicleLicenceFee from database = " + vehicleLicenceFeeRate);
                }

                double vehiclePurchasePrice = vehicle.getPurchasePrice();

                // When this flag is true, the plain purchase price is used as is; when false, the
                // CAD price is multiplied by the query's exchange rate, e.g. 30000 × 0.75 = 22500.
                bool onlyCad = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0;

                if (!onlyCad)
                {
                    exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate);
                    vehiclePurchasePrice = vehicle.getPurchasePriceCad();
                    vehiclePurchasePrice *= exchangeRate;
                }
                logger.Debug("Vehicle Purchase price = " + vehiclePurchasePrice);

                // Stored before rounding, so the response shows both the unrounded and the rounded
                // price.
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, vehiclePurchasePrice + "");
                vehiclePurchasePrice = getRoundedPurchasePrice(vehiclePurchasePrice);
                logger.Debug("Rounded Vehicle Purchase price = " + vehiclePurchasePrice);

                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, vehiclePurchasePrice + "");

                // The stored rate is divided by 10000 to get a multiplier, e.g. 65 becomes 0.0065,
                // which times a rounded price of 25500 gives 165.75 before roundFee.
                vehicleLicenceFeeRate = vehicleLicenceFeeRate / 10000;

                logger.Debug("VehicleLicenceFee = " + vehicleLicenceFeeRate + " * " + vehiclePurchasePrice);

                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, vehicleLicenceFeeRate + " * " + vehiclePurchasePrice);

                vehicleLicenceFeeRate = vehicleLicenceFeeRate * vehiclePurchasePrice;

                vehicleLicenceFeeRate = roundFee(vehicleLicenceFeeRate);

                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, vehicleLicenceFeeRate + "");

                // The annual fee is scaled by months/12 and rounded again, e.g. 165.75 for 6
                // months gives 82.875 before the second roundFee; the fee and formula entries are
                // written a second time with these prorated figures. A months value of 0 yields 0.
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, vehicleLicenceFeeRate + " * " + vehicle.getMonths() + " / " + 12);

                vehicleLicenceFeeRate = (vehicleLicenceFeeRate * vehicle.getMonths()) / 12;

                vehicleLicenceFeeRate = roundFee(vehicleLicenceFeeRate);

                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, vehicleLicenceFeeRate + "");


                logger.Debug("VehicleLicenceFee = " + vehicleLicenceFeeRate);
            }

            // Uses the new-registration travel percentage, normalised by roundPercentageTravel
            // before it scales the total.
            double percentTravel = jurisdiction.getPercentTravelNew();

            percentTravel = roundPercentageTravel(percentTravel);

            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentTravel + "");

            response.set(HandCalcKeys.NEW_FEE_COMPUTE, "(" + vehicleUnladenWeightFee + "+" + vehicleRegistrationFee + "+" + cVRAMotorVehicleWeightFee + "+" +
                                                      cVRAMotorVehicleFee + "+" + cCTIPMotorVehicleFee + "+" + vehicleLicenceFeeRate + ")*(" + percentTravel + "/" + 100 + ")");

            // The sum of all six components times percentTravel/100, e.g. components totalling 500
            // at 80 percent give 400; the result is not rounded here.
            double newFees = (vehicleUnladenWeightFee + cVRAMotorVehicleWeightFee + vehicleRegistrationFee + vehicleLicenceFeeRate + cCTIPMotorVehicleFee + cVRAMotorVehicleFee) * (percentTravel / 100);

            logger.Debug("newFees = (" + vehicleUnladenWeightFee + "+" + cVRAMotorVehicleWeightFee + "+" + vehicleRegistrationFee + "+" + vehicleLicenceFeeRate + "+" + cCTIPMotorVehicleFee + "+" + cVRAMotorVehicleFee + ")*" + (percentTravel / 100));

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees + "");
            logger.Debug("newFees = " + newFees);

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Reduces the axle count to one of two buckets for the UF lookup: more than 2 axles gives
        /// 3, and anything else, including 0, gives 2.
        /// </summary>
        private int getVehicleAxles(VehicleBase vehicle)
        {
            if (vehicle.getAxels() > 2)
            {
                return 3;
            }
            else
            {
                return 2;
            }
        }

        /// <summary>
        /// Computes the old-registration credit with the same structure as getNewFees, except that
        /// PLATE_TRANSFER joins the excluded services for RF, GF, AF and the licence fee. The RF
        /// lookup also passes false as its last argument where getNewFees passes true.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction,
           WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string debugKey = this.debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + debugKey);
            logger.Debug("feeCalcBusinessService = " + query.getFeeCalcBusinessService());
            logger.Debug("FleetBase = " + fleet + debugKey);
            logger.Debug("Jurisdiction = " + jurisdiction + debugKey);
            logger.Debug("WeightGroup = " + weightGroup + debugKey);
            logger.Debug("VehicleBase = " + vehicle + debugKey);

            // Stays 0 unless the months check passes; in that case the only fee entry written is
            // CREDIT_FEE_BEFORE_ROUND with 0.
            double oldfees = 0;

            // A vehicle with no remaining months, or a negative count, receives no credit and none
            // of the component entries are recorded.
            if (vehicle.getMonths() > 0)
            {
                // Years are counted to the vehicle's fee computation date rather than the fleet
                // effective date used for new fees.
                int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
                logger.Debug("YearsInService = " + yearsInService);
                int maximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maximumGrossWeight);

                int vehicleUnladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, vehicleUnladenWeight.ToString());
                logger.Debug("VehicleUnlaedenWeight = " + vehicleUnladenWeight);

                double vehicleUnladenWeightFee = 0;
                if (maximumGrossWeight <= 10000)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF
                        + VehicleTypes.AA + getVehicleAxles(vehicle) + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                        + vehicle.getFeeComputationDate() + vehicleUnladenWeight.ToString() + vehicle.getMonths().ToString() + true);

                    vehicleUnladenWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, VehicleTypes.AA,
                    getVehicleAxles(vehicle), CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), vehicleUnladenWeight, vehicle.getMonths(), true);
                }
                // Written even when the weight branch was skipped, so vehicles above 10000 record
                // a 0 here.
                response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, vehicleUnladenWeightFee + "");

                logger.Debug("VehicleUnlaedenWeightFee = " + vehicleUnladenWeightFee);

                double vehicleRegistrationFee = 0;

                // Unlike getNewFees, a PLATE_TRANSFER service also receives no registration
                // credit.
                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) 
                    && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) 
                    && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) 
                    && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF
                        + (maximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA) + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                        + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + false);

                    vehicleRegistrationFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, maximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA,
                        0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), false);

                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, vehicleRegistrationFee + "");
                    logger.Debug("VehicleRegistrationFee = " + vehicleRegistrationFee);
                }

                double cVRAMotorVehicleFee = 0;
                double cVRAMotorVehicleWeightFee = 0;
                double cCTIPMotorVehicleFee = 0;
                int monthForCVRA = 0;

                // True only when the supplement type is COMBINED and the service is
                // PLATE_TRANSFER, both compared ignoring case.
                bool cb_combinedTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) 
                    && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
      
                // For an exact ADD_WITH_TRANSFER match or a combined plate transfer, one month
                // fewer counts toward the CF credit, e.g. 5 months gives 4. Only the CF lookup
                // uses this reduced count; GF and AF still use the full months.
                if( SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) || cb_combinedTransfer) {
                    monthForCVRA = vehicle.getMonths() - 1;
                }else {
                    monthForCVRA = vehicle.getMonths();
                }
                if (maximumGrossWeight > 10000)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF
                        + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                        + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + monthForCVRA.ToString() + true);

                    // Because months is at least 1 inside this block, the count is never negative;
                    // a count of 0 (1 month reduced by the transfer rule) skips the lookup and
                    // gives no CF credit.
                    if (monthForCVRA == 0)
                    {
                        cVRAMotorVehicleWeightFee = 0;
                    }
                    else
                    {
                        cVRAMotorVehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                                               vehicle.getFeeComputationDate(), maximumGrossWeight, monthForCVRA, true);
                    }

                    response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE, cVRAMotorVehicleWeightFee + "");
                    logger.Debug("CVRAMotorVehicleWeightFee = " + cVRAMotorVehicleWeightFee);

                    // Same four-service exclusion as the registration credit; CF above is credited
                    // for every service type.
                    if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) 
                        && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) &&
                        !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) &&
                        !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                    {
                        // Months in this key are not clamped, while the lookup below clamps them
                        // to 12.
                        response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF
                            + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                            + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);

                        cVRAMotorVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), 0, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);

                        response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE, cVRAMotorVehicleFee + "");
                        logger.Debug("CVRAMotorVehicleFee = " + cVRAMotorVehicleFee);

                        // Same three vehicle conditions as in getNewFees decide whether an AF
                        // credit is included.
                        if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                        {
                            if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW, TnRVehicleTypes.PICK))
                            {
                                if (!vehicle.IsWrecker)
                                {
                                    response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF
                                        + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0
                                        + vehicle.getFeeComputationDate() + maximumGrossWeight.ToString() + vehicle.getMonths().ToString() + true);

                                    cCTIPMotorVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                                                     vehicle.getFeeComputationDate(), maximumGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);

                                    response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE, cCTIPMotorVehicleFee + "");
                                    logger.Debug("CTIPMotorVehicleFee = " + cCTIPMotorVehicleFee);
                                }
                            }
                            
                        }
                    }
                }
                double vehicleLicenceFee = 0;
                // The licence credit mirrors the new licence fee but is also withheld for
                // PLATE_TRANSFER.
                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) 
                    && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) 
                    && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) 
                    && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    // As in getNewFees, years in service select the row with months fixed at 12;
                    // the UR or TR table again depends on the 10000 threshold.
                    if (maximumGrossWeight <= 10000)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UR
                            + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                            + vehicle.getFeeComputationDate() + yearsInService.ToString() + 12.ToString() + true);

                        vehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                                           vehicle.getFeeComputationDate(), yearsInService, 12, true);
                        logger.Debug("VehicleLicenceFee from database = " + vehicleLicenceFee);
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR
                            + VehicleTypes.AA + 0.ToString() + CarrierTypes.ALL + CommadityClasses.A + 0.ToString()
                            + vehicle.getFeeComputationDate() + yearsInService.ToString() + 12.ToString() + true);

                        vehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                                                 vehicle.getFeeComputationDate(), yearsInService, 12, true);
                        logger.Debug("VehicleLicenceFee from database = " + vehicleLicenceFee);
                    }

                    double purchasePrice = vehicle.getPurchasePrice();

                    // Same flag as in getNewFees: true keeps the plain price, false converts the
                    // CAD price with the query's exchange rate.
                    bool onlyCad = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                    double exchangeRate = 0;

                    if (!onlyCad)
                    {
                        exchangeRate = query.getExchangeRate();

                        logger.Debug("exchangeRate = " + exchangeRate);

                        purchasePrice = vehicle.getPurchasePriceCad();

                        purchasePrice *= exchangeRate;
                    }

                    response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, purchasePrice + "");

                    logger.Debug("Vehicle Purchase price = " + purchasePrice);
                    
                    
                    // Rounded to an odd multiple of 100 before the rate is applied, e.g. 22500
                    // stays 22500 and 22431 becomes 22500.
                    purchasePrice = getRoundedPurchasePrice(purchasePrice);
                    response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, purchasePrice + "");
                    logger.Debug("Rounded Vehicle Purchase price = " + purchasePrice);

                

                    // Same conversion of the stored rate into a multiplier as in getNewFees.
                    vehicleLicenceFee = vehicleLicenceFee / 10000;

                    logger.Debug("VehicleLicenceFee = " + vehicleLicenceFee + " * " + purchasePrice);

                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, vehicleLicenceFee + " * " + purchasePrice);

                    vehicleLicenceFee = vehicleLicenceFee * purchasePrice;

                    vehicleLicenceFee = roundFee(vehicleLicenceFee);
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, vehicleLicenceFee + "");
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, vehicleLicenceFee + " * " + vehicle.getMonths() + " / " + 12);

                    // Prorated by the vehicle's months over 12 and rounded again; the fee and
                    // formula entries are rewritten with the prorated figures.
                    vehicleLicenceFee = (vehicleLicenceFee * vehicle.getMonths()) / 12;

                    vehicleLicenceFee = roundFee(vehicleLicenceFee);
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, vehicleLicenceFee + "");
                    logger.Debug("VehicleLicenceFee = " + vehicleLicenceFee);
                }
                // Uses the old-registration travel percentage instead of the new one.
                double percentageTravel = jurisdiction.getPercentTravelOld();

                percentageTravel = roundPercentageTravel(percentageTravel);


                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel + "");
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, "(" + vehicleUnladenWeightFee + "+" + vehicleRegistrationFee + "+"
                    + cVRAMotorVehicleWeightFee + "+" + cVRAMotorVehicleFee + "+" + cCTIPMotorVehicleFee + "+" + vehicleLicenceFee + ")*("
                    + percentageTravel + "/" + 100 + ")");
                logger.Debug("newFees = (" + vehicleUnladenWeightFee + "+" + cVRAMotorVehicleWeightFee + "+"
                    + vehicleRegistrationFee + "+" + vehicleLicenceFee + "+" + cCTIPMotorVehicleFee + "+" + cVRAMotorVehicleFee + ")*" + (percentageTravel / 100));


                // The credit is the component sum scaled by the old travel percentage, left
                // unrounded.
                oldfees = (vehicleUnladenWeightFee + cVRAMotorVehicleWeightFee + vehicleRegistrationFee + vehicleLicenceFee + cCTIPMotorVehicleFee + cVRAMotorVehicleFee)
                    * (percentageTravel/100);

                // Records the component sum before the percentage scaling, next to the scaled
                // oldfees stored afterwards.
                response.set(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC, (vehicleUnladenWeightFee + cVRAMotorVehicleWeightFee + vehicleRegistrationFee + vehicleLicenceFee + 
                                                              cCTIPMotorVehicleFee + cVRAMotorVehicleFee) + "");
               
            }
            // Written on every path, including the months check failing, where it is 0.
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldfees + "");
            logger.Debug("creditFees = " + oldfees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Rounds a price to an odd multiple of 100: x is cast to int before the division, so cents
        /// are dropped, and an even hundreds count is bumped by one. E.g. 25432.75 → 254 → 255 →
        /// 25500, and 25532 → 255 → 25500, so everything from 25400 to 25599.99 gives 25500. Any
        /// price below 100, including 0, becomes 100.
        /// </summary>
        public double getRoundedPurchasePrice(double x)
        {
            int y = (int)x / 100;
            if (y % 2 == 0)
            {
                y++;
            }
            x = y * 100;
            return x;
        }

        public double calculateInterest(InterestReateObj[] interestReateObj, double totalDueCalc, DateTime startDate, DateTime endDate)
        {
            return 0;
        }
    }
}
