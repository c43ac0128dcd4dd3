/*
 * Computes one vehicle's California registration fees for a new registration and for a credit on
 * the vehicle it replaces, then combines the two into a final fee. Each charge is looked up with
 * getFeeRate using the jurisdiction, a fee type, the fee computation date, a weight or year value
 * and a month count. Each chosen lookup and its result are written into the response under paired
 * key and value entries. The new and credit totals recorded there are later passed to
 * roundFinalFees, which applies the new-travel percentage and splits off any excess credit.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ca
{
    /// <summary>
    /// CA Jurisdiction specific implementations of FeeCalculator
    /// </summary>
    public class CaliforniaFeeCalculator06012020 : CaliforniaFeeCalculator01012018
    {
        /// <summary>
        /// Shared by every instance; each debug line in the fee methods ends with debugKey so lines
        /// for different vehicles and jurisdictions can be told apart.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CaliforniaFeeCalculator06012020));

        /// <summary>
        /// Runs each charge in a fixed order: UF, RF, CF, GF, AF and then the licence charge. It
        /// records each lookup in the response and finally stores their unrounded sum under
        /// NEW_FEE_BEFORE_ROUND. A charge that is skipped keeps its initial 0.0, so it still
        /// appears as 0 in NEW_FEE_COMPUTE and adds nothing to the sum.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, busobj.VehicleBase vehicle, VehicleFeeResponse response)
        {
            String DEBUG_KEY = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + DEBUG_KEY);
            logger.Debug("FleetBase = " + fleet + DEBUG_KEY);
            logger.Debug("Jurisdiction = " + jurisdiction + DEBUG_KEY);
            logger.Debug("WeightGroup = " + weightGroup + DEBUG_KEY);
            logger.Debug("VehicleBase = " + vehicle + DEBUG_KEY);

            // Measured up to the fleet effective date, not the fee computation date that
            // getCreditFees uses. The result later becomes the weight argument of the licence rate
            // lookup.
            int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
            logger.Debug("YearsInService = " + yearsInService.ToString());

            // Every weight-based branch below tests this value. The tests < 10001 and > 10000 are
            // exact complements for an int, so a value of 10000 takes only the UF path and 10001
            // takes only the CF path.
            int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + maxGrossWeight.ToString());

            int unladenWeight = vehicle.getUnladenWeight();
            response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
            logger.Debug("VehicleUnlaedenWeight = " + unladenWeight.ToString());

            double newVehicleUFFee = 0.0;
            // UF is looked up by unladen weight and axle class, and it runs for every service
            // type, including amendments and weight changes.
            if (maxGrossWeight < 10001)
            {
                // The key entry is the plain concatenation of the arguments passed to getFeeRate
                // on the next line, so the response shows which rate row was asked for.
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + VehicleTypes.AA + getVehicleAxles(vehicle) + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                newVehicleUFFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, VehicleTypes.AA, getVehicleAxles(vehicle), CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, newVehicleUFFee.ToString() ?? "");
                logger.Debug("VehicleUnlaedenWeightFee = " + newVehicleUFFee.ToString());
            }

            double newVehicleRFFee = 0.0;
            // RF, GF, AF and the licence charge are skipped for amend, carrier-type-change and
            // weight-change services, so those services charge only the weight fees.
            if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + (maxGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
                // The vehicle type is TT above 10000 pounds and AA at or below it. The month count
                // is capped at 12, so a 15-month registration is charged as 12, while UF and CF
                // pass the raw month count.
                newVehicleRFFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, maxGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, newVehicleRFFee.ToString() ?? "");
                logger.Debug("VehicleRegistrationFee = " + newVehicleRFFee.ToString());
            }
            double newVehicleGFFee = 0.0;
            double newVehicleCVRAFee = 0.0;
            double newVehicleCTIPFee = 0.0;
            // Only vehicles heavier than 10000 can carry CF, GF or AF. GF and AF are further gated
            // by service type, and AF is also gated by vehicle kind.
            if (maxGrossWeight > 10000)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
                newVehicleCVRAFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE, newVehicleCVRAFee.ToString() ?? "");
                logger.Debug("CVRAMotorVehicleWeightFee = " + newVehicleCVRAFee.ToString());
                // The same service exclusion as RF. GF is looked up with a weight of 0, so its
                // rate depends only on the date and the month count, which is capped at 12.
                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
                    newVehicleGFFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE, newVehicleGFFee.ToString() ?? "");
                    logger.Debug("CVRAMotorVehicleFee = " + newVehicleGFFee.ToString());
                    // AF is skipped for vehicle type BS, for a MainFrameBodyStyle equal to TOW or
                    // PICK in any letter case, and for any vehicle flagged IsWrecker.
                    if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()) && !com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, new string[] { TnRVehicleTypes.TOW, TnRVehicleTypes.PICK }) && !vehicle.IsWrecker)
                    {
                        response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + "true");
                        newVehicleCTIPFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                        response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE, newVehicleCTIPFee.ToString() ?? "");
                        logger.Debug("CTIPMotorVehicleFee = " + newVehicleCTIPFee.ToString());
                    }
                }
            }

            double newVehicleLicenceFee = 0.0;
            // The licence charge is a rate per 10000 of rounded purchase price. The rate is looked
            // up with yearsInService in the weight slot and a fixed 12 months, and it is prorated
            // by months afterwards.
            if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
            {
                if (maxGrossWeight < 10001)
                {
                    // The UR table is used at or below 10000 and TR above it. Both are keyed by
                    // years in service, not by weight.
                    response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + true);
                    newVehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
                    logger.Debug("VehicleLicenceFee from database = " + newVehicleLicenceFee.ToString());
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + true);
                    newVehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
                    logger.Debug("VehicleLicenceFee from database = " + newVehicleLicenceFee.ToString());
                }

                // The price used is the plain purchase price when the Canadian-fee-in-US-dollar
                // setting is on. Otherwise it is the CAD price times the query exchange rate, so a
                // rate of 0 yields a price of 0, which rounds up to 100.
                double purchasePrice = vehicle.getPurchasePrice();

                bool calcCanadinFeeInUSDFlag = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                double exchangeRate = 0;
                if (!calcCanadinFeeInUSDFlag)
                {
                    exchangeRate = query.getExchangeRate();
                    logger.Debug("exchangeRate = " + exchangeRate.ToString());
                    purchasePrice = vehicle.getPurchasePriceCad();
                    purchasePrice = purchasePrice * exchangeRate;
                }

                logger.Debug("Vehicle Purchase price = " + purchasePrice.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, purchasePrice.ToString() ?? "");
                // Rounds down to the hundred and then forces an odd hundred, as traced in
                // getRoundedPurchasePrice.
                purchasePrice = getRoundedPurchasePrice(purchasePrice);
                logger.Debug("Rounded Vehicle Purchase price = " + purchasePrice.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, purchasePrice.ToString() ?? "");

                // Converts the table rate to a fraction of price. For example, a rate of 65 gives
                // 0.0065, and 0.0065 × 12300 = 79.95 before roundFee.
                newVehicleLicenceFee = newVehicleLicenceFee / 10000;
                logger.Debug("VehicleLicenceFee = " + newVehicleLicenceFee.ToString() + " * " + purchasePrice.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, newVehicleLicenceFee.ToString() + " * " + purchasePrice.ToString());
                newVehicleLicenceFee = newVehicleLicenceFee * purchasePrice;
                newVehicleLicenceFee = roundFee(newVehicleLicenceFee);
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, newVehicleLicenceFee.ToString() ?? "");
                // Writes the proration formula over the same formula key set above, and the fee
                // value is set again two lines below, so only the prorated values remain in the
                // response. For example, 79.95 × 6 / 12 = 39.975, which then goes through
                // roundFee.
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, newVehicleLicenceFee.ToString() + " * " + vehicle.getMonths() + " / " + 12);
                newVehicleLicenceFee = (newVehicleLicenceFee * vehicle.getMonths()) / 12;
                newVehicleLicenceFee = roundFee(newVehicleLicenceFee);
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, newVehicleLicenceFee.ToString() ?? "");
                logger.Debug("VehicleLicenceFee = " + newVehicleLicenceFee.ToString());
            }

            // The travel percentage is rounded and recorded here only. newFees is not scaled by it
            // in this method, and roundFinalFees applies getPercentTravelNew later.
            double percentageTravel = jurisdiction.getPercentTravelNew();
            percentageTravel = roundPercentageTravel(percentageTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, newVehicleUFFee.ToString() + "+" + newVehicleRFFee.ToString() + "+" + newVehicleCVRAFee.ToString() + "+" + newVehicleGFFee.ToString() + "+" + newVehicleCTIPFee.ToString() + "+" + newVehicleLicenceFee.ToString());

            // The sum of all six charges, with zero for any charge that was skipped. No rounding
            // happens here.
            double newFees = newVehicleUFFee + newVehicleCVRAFee + newVehicleRFFee + newVehicleLicenceFee + newVehicleCTIPFee + newVehicleGFFee;
            logger.Debug("newFees = (" + newVehicleUFFee.ToString() + "+" + newVehicleCVRAFee.ToString() + "+" + newVehicleRFFee.ToString() + "+" + newVehicleLicenceFee.ToString() + "+" + newVehicleCTIPFee.ToString() + "+" + newVehicleGFFee.ToString() + ")");
            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString() ?? "");

            logger.Debug("newFees = " + newFees.ToString());

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Collapses the axle count to the two classes used by the UF table. For example, 5 axles
        /// become 3 and 1 axle becomes 2; any count above 2 is 3.
        /// </summary>
        private int getVehicleAxles(VehicleBase vehicle)
        {
            if (vehicle.getAxels() > 2)
            {
                return 3;
            }
            return 2;
        }

        /// <summary>
        /// Builds the same six charges as getNewFees for the vehicle being credited, with three
        /// differences. PLATE_TRANSFER is also excluded from RF, GF, AF and the licence charge. RF
        /// is looked up with a final argument of false. CF uses a month count that is one lower for
        /// transfer supplements. Only CREDIT_FEE_BEFORE_ROUND is written when the vehicle has no
        /// months.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, busobj.VehicleBase vehicle, VehicleFeeResponse response)
        {
            String DEBUG_KEY = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + DEBUG_KEY);
            logger.Debug("feeCalcBusinessService = " + query.getFeeCalcBusinessService());
            logger.Debug("FleetBase = " + fleet + DEBUG_KEY);
            logger.Debug("Jurisdiction = " + jurisdiction + DEBUG_KEY);
            logger.Debug("WeightGroup = " + weightGroup + DEBUG_KEY);
            logger.Debug("VehicleBase = " + vehicle + DEBUG_KEY);

            double creditFees = 0.0;
            // A vehicle with 0 or fewer months gets no lookups at all, and creditFees stays 0.0.
            if (vehicle.getMonths() > 0)
            {
                // Unlike getNewFees, years are counted to the fee computation date rather than the
                // fleet effective date.
                int yearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, yearsInService.ToString());
                logger.Debug("YearsInService = " + yearsInService.ToString());

                int maxGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, maxGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + maxGrossWeight.ToString());

                int unladenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, unladenWeight.ToString());
                logger.Debug("VehicleUnlaedenWeight = " + unladenWeight.ToString());

                double creditVehicleUFFee = 0.0;
                if (maxGrossWeight < 10001)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UF + VehicleTypes.AA + getVehicleAxles(vehicle) + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + unladenWeight + vehicle.getMonths() + true);
                    creditVehicleUFFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, VehicleTypes.AA, getVehicleAxles(vehicle), CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), unladenWeight, vehicle.getMonths(), true);
                }
                // The UF value entry is written even when the weight branch was skipped, so it
                // reads 0 for heavy vehicles. getNewFees omits this entry in that case.
                response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, creditVehicleUFFee.ToString() ?? "");
                logger.Debug("VehicleUnlaedenWeightFee = " + creditVehicleUFFee.ToString());

                double creditVehicleRFFee = 0.0;
                // The same exclusion list as in getNewFees, plus PLATE_TRANSFER, so a plate
                // transfer gives no RF, GF, AF or licence credit.
                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.RF + (maxGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA) + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + false);
                    creditVehicleRFFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, maxGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), false);
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, creditVehicleRFFee.ToString() ?? "");
                    logger.Debug("VehicleRegistrationFee = " + creditVehicleRFFee.ToString());
                }

                double creditVehicleGFFee = 0.0;
                double creditVehicleCVRAFee = 0.0;
                double creditVehicleCTIPFee = 0.0;
                // months is used only for the CF credit. GF, AF and the licence charge still use
                // vehicle.getMonths().
                int months = 0;
                bool transferedAddedCombined = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), new string[] { SupplementServiceTypes.COMBINED }) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), new string[] { ServiceTypes.PLATE_TRANSFER });
                // One month is dropped for an add-with-transfer supplement, or for a combined
                // supplement whose service is PLATE_TRANSFER. The single | evaluates both operands
                // but gives the same result as ||.
                if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) | transferedAddedCombined)
                {
                    months = vehicle.getMonths() - 1;
                }
                else
                {
                    months = vehicle.getMonths();
                }
                // Only vehicles above 10000 get CF, GF and AF credits, mirroring the new-fee side.
                if (maxGrossWeight > 10000)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.CF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + months + true);
                    // A one-month vehicle on a transfer supplement drops to 0 months, so its CF
                    // credit is 0 with no lookup.
                    if (months == 0)
                    {
                        creditVehicleCVRAFee = 0.0;
                    }
                    else
                    {
                        creditVehicleCVRAFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, months, true);
                    }
                    response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE, creditVehicleCVRAFee.ToString() ?? "");
                    logger.Debug("CVRAMotorVehicleWeightFee = " + creditVehicleCVRAFee.ToString());
                    // Gates GF and AF with the same four-service exclusion as RF on the credit
                    // side.
                    if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.GF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + 0 + vehicle.getMonths() + true);
                        creditVehicleGFFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), 0, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE, creditVehicleGFFee.ToString() ?? "");
                        logger.Debug("CVRAMotorVehicleFee = " + creditVehicleGFFee.ToString());
                        // Applies the same BS, TOW or PICK, and wrecker exclusions as the new-fee
                        // side.
                        if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()) && !com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, new string[] { TnRVehicleTypes.TOW, TnRVehicleTypes.PICK }) && !vehicle.IsWrecker)
                        {
                            response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.AF + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + maxGrossWeight + vehicle.getMonths() + true);
                            creditVehicleCTIPFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), maxGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                            response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE, creditVehicleCTIPFee.ToString() ?? "");
                            logger.Debug("CTIPMotorVehicleFee = " + creditVehicleCTIPFee.ToString());
                        }
                    }
                }

                // The licence credit is built exactly like the new licence fee, except that years
                // are counted to the fee computation date and PLATE_TRANSFER is also excluded.
                double creditVehicleLicenceFee = 0.0;
                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    if (maxGrossWeight < 10001)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.UR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + true);
                        creditVehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
                        logger.Debug("VehicleLicenceFee from database = " + creditVehicleLicenceFee.ToString());
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() + FeeTypes.TR + VehicleTypes.AA + 0 + CarrierTypes.ALL + CommadityClasses.A + 0 + vehicle.getFeeComputationDate() + yearsInService + 12 + true);
                        creditVehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0, vehicle.getFeeComputationDate(), yearsInService, 12, true);
                        logger.Debug("VehicleLicenceFee from database = " + creditVehicleLicenceFee.ToString());
                    }


                    // The price switch and the exchange-rate conversion repeat the new-fee branch,
                    // so the credit for a vehicle uses the same price basis as its new fee.
                    double purchasePrice = vehicle.getPurchasePrice();

                    bool calcCanadinFeeInUSDFlag = ConfigManager.getBooleanValue(ConfigManager.FEECALC_CONFIG, "calc-canadian-fee-in-us-dollar");
                    double exchangeRate = 0;
                    if (!calcCanadinFeeInUSDFlag)
                    {
                        exchangeRate = query.getExchangeRate();
                        logger.Debug("exchangeRate = " + exchangeRate.ToString());
                        purchasePrice = vehicle.getPurchasePriceCad();
                        purchasePrice = purchasePrice * exchangeRate;
                    }

                    response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, purchasePrice.ToString() ?? "");
                    logger.Debug("Vehicle Purchase price = " + purchasePrice.ToString());
                    purchasePrice = getRoundedPurchasePrice(purchasePrice);
                    response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, purchasePrice.ToString() ?? "");
                    logger.Debug("Rounded Vehicle Purchase price = " + purchasePrice.ToString());
                    // This is the rate-to-fraction, price multiplication, roundFee, and months/12
                    // proration sequence used in getNewFees, applied to the credited vehicle's
                    // months.
                    creditVehicleLicenceFee = creditVehicleLicenceFee / 10000;
                    logger.Debug("VehicleLicenceFee = " + creditVehicleLicenceFee.ToString() + " * " + purchasePrice.ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, creditVehicleLicenceFee.ToString() + " * " + purchasePrice.ToString());

                    creditVehicleLicenceFee = creditVehicleLicenceFee * purchasePrice;
                    creditVehicleLicenceFee = roundFee(creditVehicleLicenceFee);
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, creditVehicleLicenceFee.ToString() ?? "");
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, creditVehicleLicenceFee.ToString() + " * " + vehicle.getMonths() + " / " + 12);
                    creditVehicleLicenceFee = (creditVehicleLicenceFee * vehicle.getMonths()) / 12;
                    creditVehicleLicenceFee = roundFee(creditVehicleLicenceFee);
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, creditVehicleLicenceFee.ToString() ?? "");
                    logger.Debug("VehicleLicenceFee = " + creditVehicleLicenceFee.ToString());
                }

                // The old-travel percentage is recorded only, and the credit total below is not
                // scaled by it.
                double percentageTravel = jurisdiction.getPercentTravelOld();
                percentageTravel = roundPercentageTravel(percentageTravel);
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString() ?? "");
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, creditVehicleUFFee.ToString() + "+" + creditVehicleRFFee.ToString() + "+" + creditVehicleCVRAFee.ToString() + "+" + creditVehicleGFFee.ToString() + "+" + creditVehicleCTIPFee.ToString() + "+" + creditVehicleLicenceFee.ToString());
                logger.Debug("newFees = (" + creditVehicleUFFee.ToString() + "+" + creditVehicleCVRAFee.ToString() + "+" + creditVehicleRFFee.ToString() + "+" + creditVehicleLicenceFee.ToString() + "+" + creditVehicleCTIPFee.ToString() + "+" + creditVehicleGFFee.ToString() + ")");

                // Sums all six credit charges. A credit lookup that is skipped leaves 0.0 in the
                // sum.
                creditFees = creditVehicleUFFee + creditVehicleCVRAFee + creditVehicleRFFee + creditVehicleLicenceFee + creditVehicleCTIPFee + creditVehicleGFFee;
            }
            // This is written even when months is 0 or less, so the response always has a credit
            // total, which may be "0".
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, creditFees.ToString() ?? "");
            logger.Debug("creditFees = " + creditFees.ToString());

            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Returns an odd multiple of 100 at or near the price. For example, 12345.67 gives
        /// interval 123, which is odd, so the result is 12300. A price of 12450 gives 124, which is
        /// even, so it rises to 125 and the result is 12500. Any price below 100 gives 100.
        /// </summary>
        public double getRoundedPurchasePrice(double x)
        {
            // The cast applies to x before the division, so the cents are truncated first and then
            // integer division drops the last two digits.
            int interval = (int)x / 100;
            // An even hundreds count is raised by one, never lowered, so the result is at most 100
            // above the truncated hundred.
            if (interval % 2 == 0)
            {
                interval++;
            }
            x = interval * 100;
            return x;
        }

        public double calculateInterest(InterestReateObj[] interestReateObj, double totalDueCalc, DateTime startDate, DateTime endDate)
        {
            return 0;

        }

        /// <summary>
        /// The parameters are doubles passed by value, so the reassignments in this method stay
        /// local and results reach the caller only through the response entries set here. A stored
        /// credit without percentage, if present, overrides the creditFees argument. DELETE_VEHICLE
        /// turns the credit into a final amount. Other services charge new minus credit at the
        /// new-travel percentage, and a credit supplement also splits out the credit applied and
        /// any excess.
        /// </summary>
        public override void roundFinalFees(double newFees, double creditFees, double finalFees, double excessCreditFees, Jurisdiction jurisdiction, VehicleFeeResponse response, bool creditSupplement, VehicleFeeRequest request)
        {
            string tmpStg = response.get(HandCalcKeys.CREDIT_FEE_WITHOUT_PERC);
            double withoutPem = 0;
            if (!com.welvidex.feecalc.util.StringUtils.isEmpty(tmpStg))
            {
                withoutPem = Convert.ToDouble(tmpStg);
                creditFees = withoutPem;
                // Credit is capped at the new fees and the remainder becomes excess. For example,
                // a credit of 700 against new fees of 500 leaves a credit of 500 and an excess of
                // 200.
                if (creditFees > newFees)
                {
                    excessCreditFees = creditFees - newFees;
                    creditFees = newFees;
                }
            }
            // Keeps the capped, unscaled credit for the excess calculation at the end, before
            // creditFees is reused for the supplement split.
            double origCreditFees = creditFees;

            // Deleting a vehicle charges nothing new: the final amount is the credit scaled by the
            // new-travel percentage, and the credit final fee is set to 0.
            if (com.welvidex.feecalc.util.StringUtils.equalsIgnoreCaseOr(response.getServiceType(), new String[] { SupplementServiceTypes.DELETE_VEHICLE }))
            {
                // For example, a credit of 200 at 50 percent travel gives roundFee(100).
                finalFees = roundFee(creditFees * (jurisdiction.getPercentTravelNew() / 100));
                response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, 0.ToString() ?? "");

                // When the request jurisdiction differs from the query base jurisdiction and
                // AllowForeignJurStoredCredit is on, a positive amount is moved to
                // CREDIT_EXCESS_FEE and the final amount becomes 0.
                if (!request.getJurisdiction().getJurisdiction().Equals(request.getQuery().getBaseJurisdiction()) && Settings.AllowForeignJurStoredCredit)
                {
                    if (finalFees > 0)
                    {
                        response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, finalFees.ToString() ?? "");
                        finalFees = 0;

                    }
                }

                response.setExistingValue(HandCalcKeys.CREDIT_FEE_AFTER_ROUND, finalFees.ToString() ?? "");
            }
            else
            {
                // For example, new fees of 500, a credit of 200 and 40 percent travel give (500 −
                // 200) × 0.4 = 120 before roundFee. A credit larger than new fees can only arrive
                // here when no stored credit string was found, since otherwise the cap above
                // applies; in that case the result is negative.
                finalFees = (newFees - creditFees) * (jurisdiction.getPercentTravelNew() / 100);
                response.setExistingValue(HandCalcKeys.FINAL_FEE_COMPUTE, "(" + newFees.ToString() + "-" + creditFees.ToString() + ") * (" + jurisdiction.getPercentTravelNew().ToString() + "/" + 100 + ")");
                response.setExistingValue(HandCalcKeys.FINAL_FEE_BEFORE_ROUND, finalFees.ToString() ?? "");
                finalFees = roundFee(finalFees);
                response.setExistingValue(HandCalcKeys.FINAL_FEE_AFTER_ROUND, finalFees.ToString() ?? "");
                response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, finalFees.ToString() ?? "");
                // For a credit supplement, the new fee is restated at the travel percentage, and
                // the credit shown is whatever separates that from the rounded final fee.
                if (creditSupplement)
                {
                    // With the numbers above, roundToCents(500 × 40 / 100) = 200, which replaces
                    // the NEW_FEE_AFTER_ROUND value set just before.
                    newFees = roundToCents(newFees * jurisdiction.getPercentTravelNew() / 100);
                    response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFees.ToString() ?? "");
                    // With the numbers above, the credit applied is 200 − 120 = 80.
                    creditFees = newFees - finalFees;
                    // This happens when the rounded final fee exceeds the restated new fee. For
                    // example, with a new fee of 119.60 and a final fee of 120, the credit is
                    // −0.40, the new fee becomes 120 and the credit becomes 0.
                    if (creditFees < 0)
                    {
                        newFees -= creditFees;
                        creditFees -= creditFees;
                        response.setExistingValue(HandCalcKeys.NEW_FEE_AFTER_ROUND, newFees.ToString() ?? "");
                    }
                    response.setExistingValue(HandCalcKeys.CREDIT_FINAL_FEE, creditFees.ToString() ?? "");
                    // The excess is positive only when the stored credit was capped above. It is
                    // the full credit scaled by travel, minus the credit applied. For example,
                    // (500 + 200) × 0.4 = 280, and 280 − 200 = 80.
                    if (excessCreditFees > 0)
                    {
                        origCreditFees = (origCreditFees + excessCreditFees) * jurisdiction.getPercentTravelNew() / 100;
                        excessCreditFees = roundToCents(origCreditFees - creditFees);
                        response.setExistingValue(HandCalcKeys.CREDIT_EXCESS_FEE, excessCreditFees.ToString() ?? "");
                    }
                }
            }
        }

        /// <summary>
        /// Returns the recorded new fees as they are, with no rounding step in this override.
        /// </summary>
        public override double roundLogic(com.welvidex.feecalc.busobj.VehicleBase newVehicle, VehicleFeeResponse response, VehicleFeeCalculator newCalculator)
        {
            return response.getNewFees();
        }

        /// <summary>
        /// Returns the credit fee passed in, unchanged.
        /// </summary>
        public override double creditRoundLogic(com.welvidex.feecalc.busobj.VehicleBase newVehicle, double creditFee)
        {
            return creditFee;
        }
    }
}
