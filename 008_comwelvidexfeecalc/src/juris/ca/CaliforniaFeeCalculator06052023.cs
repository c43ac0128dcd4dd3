/*
 * Computes California fee lines for a vehicle twice over: getNewFees fills the NEW_ keys of a
 * VehicleFeeResponse, and getCreditFees fills the OLD_ and CREDIT_ keys. Both follow the same
 * path. They derive years since purchase, maximum gross weight from the weight group, and unladen
 * weight, then choose fee lines by a 10000 weight threshold and by the business service on the
 * query, fetching each rate through the inherited getFeeRate. Every intermediate value and the
 * concatenated lookup parameters are written into the response for a hand calculation. The licence
 * line is the only one built by arithmetic here. Each method ends by summing six fee variables
 * into a total that neither method rounds.
 */
using System;
using com.welvidex.feecalc.busobj;
using com.welvidex.feecalc.constants;
using com.welvidex.feecalc.dto;
using com.welvidex.feecalc.util;

namespace com.welvidex.feecalc.juris.ca
{
    /// <summary>
    /// Overrides only the new-fee and credit-fee steps of CaliforniaFeeCalculator04012023. The rate
    /// lookup, date, rounding and debug-key helpers it calls are not declared in this class and
    /// come from its base chain.
    /// </summary>
    public class CaliforniaFeeCalculator06052023 : CaliforniaFeeCalculator04012023
    {
        /// <summary>
        /// A single static logger shared by all instances; every debug line in both methods goes
        /// through it.
        /// </summary>
        private static readonly ILog logger = LogFactory.GetLogger(typeof(CaliforniaFeeCalculator06052023));
        /// <summary>
        /// Returns nothing, so the response is the only output, and the total ends up under
        /// NEW_FEE_BEFORE_ROUND. A fee line whose branch is skipped stays at 0 and its keys are not
        /// written. At or under 10000, only the unladen-weight, registration and licence lines can
        /// be non-zero. Above 10000, the unladen-weight line is always 0.
        /// </summary>
        public override void getNewFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            // DEBUG_KEY is appended to the entry log lines to tag them with the vehicle and
            // jurisdiction.
            string DEBUG_KEY = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + DEBUG_KEY);
            logger.Debug("FleetBase = " + fleet + DEBUG_KEY);
            logger.Debug("Jurisdiction = " + jurisdiction + DEBUG_KEY);
            logger.Debug("WeightGroup = " + weightGroup + DEBUG_KEY);
            logger.Debug("VehicleBase = " + vehicle + DEBUG_KEY);

            // Years are counted from purchase to the fleet's effective date here, whereas
            // getCreditFees counts to the vehicle's fee computation date. The value feeds the UR
            // or TR licence-rate lookup in the position other lookups use for weight.
            int YearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), fleet.getEffectiveDate());
            response.set(HandCalcKeys.NEW_VEHICLE_YEARS_SINCE_PURCHASE, YearsInService.ToString());
            logger.Debug("YearsInService = " + YearsInService.ToString());
            // Maximum gross weight comes from the weight group by the vehicle's group number and
            // jurisdiction, not from the vehicle itself. Through the 10000 threshold it decides
            // every weight branch below.
            int MaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
            response.set(HandCalcKeys.NEW_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight.ToString());
            logger.Debug("MaximumGrossWeight = " + MaximumGrossWeight.ToString());
            // Unladen weight is used only by the UF lookup, which runs only at or below 10000.
            int VehicleUnlaedenWeight = vehicle.getUnladenWeight();
            response.set(HandCalcKeys.NEW_VEHICLE_UNLADEN_WEIGHT, VehicleUnlaedenWeight.ToString());
            logger.Debug("VehicleUnlaedenWeight = " + VehicleUnlaedenWeight.ToString());
            double VehicleUnlaedenWeightFee = 0;
            // Integer test: 10000 and below take this branch, and 10001 and above take the block
            // under the later greater-than-10000 test, so exactly one of the two runs for any
            // weight.
            if (MaximumGrossWeight < 10001)
            {
                // The key string records the same parameters passed to getFeeRate, concatenated
                // with no separators. C# string concatenation renders the bool true as True.
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                                                   FeeTypes.UF +
                                                   VehicleTypes.AA +
                                                   getVehicleAxles(vehicle) +
                                                   CarrierTypes.ALL +
                                                   CommadityClasses.A +
                                                   "0" +
                                                   vehicle.getFeeComputationDate() +
                                                   VehicleUnlaedenWeight +
                                                   vehicle.getMonths() +
                                                   true);
                // Like the CF lookup, this passes the month count uncapped, unlike the RF, GF and
                // AF lookups, which cap it at 12. It is also the only lookup that passes the axle
                // bucket from getVehicleAxles instead of 0.
                VehicleUnlaedenWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, VehicleTypes.AA,
                        getVehicleAxles(vehicle), CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), VehicleUnlaedenWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_UNLEADEN_WEIGHT_FEE, VehicleUnlaedenWeightFee.ToString()??"");
                logger.Debug("VehicleUnlaedenWeightFee = " + VehicleUnlaedenWeightFee.ToString());
            }
            double VehicleRegistrationFee = 0;
            // Registration is skipped for the AMEND_VEHICLE, CHANGE_CARRIER_TYPE and WEIGHT_CHANGE
            // services. The same three-way exclusion guards the GF and AF lines and the licence
            // fee, but not the UF or CF lines.
            if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) &&
                    !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) &&
                !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
            {
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE_KEY,
                    jurisdiction.getJurisdiction() +
                             FeeTypes.RF +
                             (MaximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA) +
                                                   "0" +
                                                   CarrierTypes.ALL +
                                                   CommadityClasses.A +
                                                   "0" +
                                                   vehicle.getFeeComputationDate() +
                                                   MaximumGrossWeight +
                                                   vehicle.getMonths()+
                                                   true
                    );
                // Vehicle type switches to TT above 10000 and to AA otherwise. Months are capped
                // at 12, so a 15-month request is rated as 12 and a 7-month one as 7.
                VehicleRegistrationFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF,
                        MaximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), MaximumGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_REGISTRATION_FEE, VehicleRegistrationFee.ToString()??"");
                logger.Debug("VehicleRegistrationFee = " + VehicleRegistrationFee.ToString());
            }
            double CVRAMotorVehicleFee = 0;
            double CTIPMotorVehicleFee = 0;
            double CVRAMotorVehicleWeightFee = 0;
            // Only vehicles over 10000 reach the CF, GF and AF lines. The CF line runs for every
            // service, while GF and AF sit inside the service exclusion.
            if (MaximumGrossWeight > 10000)
            {
                response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                                                                       FeeTypes.CF +
                                                                       VehicleTypes.AA +
                                                                       "0" +
                                                                       CarrierTypes.ALL +
                                                                       CommadityClasses.A +
                                                                       "0" +
                                                                       vehicle.getFeeComputationDate() +
                                                                       MaximumGrossWeight +
                                                                       vehicle.getMonths() +
                                                                       true);
                // Passes the uncapped month count, so a value above 12 reaches getFeeRate as it
                // is.
                CVRAMotorVehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), MaximumGrossWeight, vehicle.getMonths(), true);
                response.set(HandCalcKeys.NEW_VEHICLE_CVRA_WEIGHT_FEE, CVRAMotorVehicleWeightFee.ToString()??"");
                logger.Debug("CVRAMotorVehicleWeightFee = " + CVRAMotorVehicleWeightFee.ToString());

                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) &&
                        !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) &&
                       !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    // The GF key and lookup pass 0 in the weight position, so none of this
                    // lookup's arguments carry the vehicle's weight; only the date and the capped
                    // months vary.
                    response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE_KEY, jurisdiction.getJurisdiction() +
                                  FeeTypes.GF +
                                  VehicleTypes.AA +
                                  "0" +
                                  CarrierTypes.ALL +
                                  CommadityClasses.A +
                                  "0" +
                                  vehicle.getFeeComputationDate() +
                                  "0" +
                                  vehicle.getMonths() +
                                  true);
                    CVRAMotorVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), 0, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                    response.set(HandCalcKeys.NEW_VEHICLE_CVRA_FEE, CVRAMotorVehicleFee.ToString()??"");
                    logger.Debug("CVRAMotorVehicleFee = " + CVRAMotorVehicleFee.ToString());

                    // The AF line needs three tests to pass in turn: the vehicle type is not BS,
                    // the mainframe body style matches neither TOW nor PICK (ignoring case), and
                    // IsWrecker is false. Failing any of them leaves CTIPMotorVehicleFee at 0.
                    if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                    {
                        if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW, TnRVehicleTypes.PICK))
                        {
                            if (!vehicle.IsWrecker)
                            {
                                response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE_KEY, jurisdiction.getJurisdiction() +
                                              FeeTypes.AF +
                                              VehicleTypes.AA +
                                              "0" +
                                              CarrierTypes.ALL +
                                              CommadityClasses.A +
                                              "0" +
                                              vehicle.getFeeComputationDate() +
                                              MaximumGrossWeight +
                                              vehicle.getMonths() +
                                              "true");
                                // Rated by maximum gross weight with months capped at 12, in the
                                // same way as the registration line.
                                CTIPMotorVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                    vehicle.getFeeComputationDate(), MaximumGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                                response.set(HandCalcKeys.NEW_VEHICLE_CTIP_FEE, CTIPMotorVehicleFee.ToString()??"");
                                logger.Debug("CTIPMotorVehicleFee = " + CTIPMotorVehicleFee.ToString());
                            }
                        }
                    }
                }
            }

            double VehicleLicenceFee = 0;

            // The licence fee follows the same service exclusion. Its rate comes from UR at or
            // below 10000 and from TR above it, keyed on YearsInService with a fixed 12 months.
            // The rate is therefore looked up for a full year, and proration by months happens
            // afterwards.
            if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) &&
                        !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) &&
                       !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
            {
                if (MaximumGrossWeight < 10001)
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() +
                                                      FeeTypes.UR +
                                                      VehicleTypes.AA +
                                                      "0" +
                                                      CarrierTypes.ALL +
                                                      CommadityClasses.A +
                                                      "0" +
                                                      vehicle.getFeeComputationDate() +
                                                      YearsInService +
                                                      "12" +
                                                      true);
                    VehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR, VehicleTypes.AA, 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), YearsInService, 12, true);
                    logger.Debug("VehicleLicenceFee from database = " + VehicleLicenceFee.ToString());
                }
                else
                {
                    response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() +
                                                           FeeTypes.TR +
                                                           VehicleTypes.AA +
                                                           "0" +
                                                           CarrierTypes.ALL +
                                                           CommadityClasses.A +
                                                           "0" +
                                                           vehicle.getFeeComputationDate() +
                                                           YearsInService +
                                                           "12" +
                                                           true
                            );
                    VehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0,
                        CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), YearsInService, 12, true);
                    logger.Debug("VehicleLicenceFee from database = " + VehicleLicenceFee.ToString());
                }

                // The purchase price is stored both before and after getRoundedPurchasePrice, so
                // the hand calculation shows the rounding step.
                double VehiclePurchasePrice = vehicle.getPurchasePrice();
                logger.Debug("Vehicle Purchase price = " + VehiclePurchasePrice.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, VehiclePurchasePrice.ToString()??"");
                VehiclePurchasePrice = getRoundedPurchasePrice(VehiclePurchasePrice);
                logger.Debug("Rounded Vehicle Purchase price = " + VehiclePurchasePrice.ToString());
                response.set(HandCalcKeys.NEW_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, VehiclePurchasePrice.ToString()??"");
                // The looked-up rate is scaled by 1/10000, multiplied by the rounded price, then
                // rounded. For example, a rate of 65 and a rounded price of 20000 give 0.0065 *
                // 20000 = 130 before roundFee.
                VehicleLicenceFee = VehicleLicenceFee / 10000;
                logger.Debug("VehicleLicenceFee = " + VehicleLicenceFee.ToString() + " * " + VehiclePurchasePrice.ToString());
                // This formula entry shows rate times price. The same key is set again below with
                // the proration formula, so what remains under it depends on how response.set
                // treats a repeated key; the same holds for NEW_VEHICLE_LICENCE_FEE.
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, VehicleLicenceFee.ToString() + " * " + VehiclePurchasePrice.ToString());
                VehicleLicenceFee *= VehiclePurchasePrice;

                // Rounding the annual amount before prorating means the month split works from the
                // rounded figure, not from the raw product.
                VehicleLicenceFee = roundFee(VehicleLicenceFee);
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, VehicleLicenceFee.ToString()??"");

                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE_FORMULA, VehicleLicenceFee.ToString() + " * " + vehicle.getMonths() + " / " + 12);
                // VehicleLicenceFee is a double, so the division by 12 is floating-point.
                // Continuing the example, 130 * 6 / 12 = 65, and 130 * 5 / 12 is about 54.17
                // before roundFee; a month count of 0 gives 0.
                VehicleLicenceFee = VehicleLicenceFee * vehicle.getMonths() / 12;
                VehicleLicenceFee = roundFee(VehicleLicenceFee);
                response.set(HandCalcKeys.NEW_VEHICLE_LICENCE_FEE, VehicleLicenceFee.ToString()??"");
                logger.Debug("VehicleLicenceFee = " + VehicleLicenceFee.ToString());
            }

            // Percent travel is rounded and stored in the response only; it does not enter the
            // total below.
            double percentageTravel = jurisdiction.getPercentTravelNew();
            percentageTravel = roundPercentageTravel(percentageTravel);
            response.set(HandCalcKeys.NEW_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString()??"");

            // NEW_FEE_COMPUTE lists the six lines in display order, which differs from the order
            // of the sum and of the debug line; the values are the same.
            response.set(HandCalcKeys.NEW_FEE_COMPUTE, VehicleUnlaedenWeightFee + "+" + VehicleRegistrationFee + "+" + CVRAMotorVehicleWeightFee + "+"
                    + CVRAMotorVehicleFee + "+" + CTIPMotorVehicleFee + "+" + VehicleLicenceFee);

            // The total is a plain sum of all six lines, with skipped lines contributing 0. It is
            // stored without rounding.
            double newFees = VehicleUnlaedenWeightFee + CVRAMotorVehicleWeightFee + VehicleRegistrationFee + VehicleLicenceFee + CTIPMotorVehicleFee + CVRAMotorVehicleFee;

            logger.Debug("newFees = (" + VehicleUnlaedenWeightFee + "+" + CVRAMotorVehicleWeightFee + "+" + VehicleRegistrationFee + "+"
                    + VehicleLicenceFee + "+" + CTIPMotorVehicleFee + "+" + CVRAMotorVehicleFee + ")");

            response.set(HandCalcKeys.NEW_FEE_BEFORE_ROUND, newFees.ToString()??"");
            logger.Debug("newFees = " + newFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }

        /// <summary>
        /// Buckets the axle count for the UF lookup: more than two axles gives 3, and anything
        /// else, including 0 or a negative count, gives 2. For example, 5 axles give 3 and 2 axles
        /// give 2.
        /// </summary>
        private int getVehicleAxles(VehicleBase vehicle)
        {
            if (vehicle.getAxels() > 2)
                return 3;
            return 2;
        }

        /// <summary>
        /// Mirrors getNewFees for the OLD_ keys and stores its total under CREDIT_FEE_BEFORE_ROUND.
        /// The differences are: nothing is computed unless the month count is positive; years run
        /// to the fee computation date; PLATE_TRANSFER joins the service exclusion; the UF and CF
        /// lines may use one month fewer; the UF fee is always written; and the registration lookup
        /// passes false as its last argument.
        /// </summary>
        public override void getCreditFees(Query query, FleetBase fleet, Jurisdiction jurisdiction, WeightGroupBase weightGroup, VehicleBase vehicle, VehicleFeeResponse response)
        {
            string DEBUG_KEY = debugKey(vehicle, jurisdiction);
            logger.Debug("ENTRY" + DEBUG_KEY);
            logger.Debug("feeCalcBusinessService = " + query.getFeeCalcBusinessService());
            logger.Debug("FleetBase = " + fleet + DEBUG_KEY);
            logger.Debug("Jurisdiction = " + jurisdiction + DEBUG_KEY);
            logger.Debug("WeightGroup = " + weightGroup + DEBUG_KEY);
            logger.Debug("VehicleBase = " + vehicle + DEBUG_KEY);

            // oldFees stays 0 when months are 0 or negative, and that 0 is still written to
            // CREDIT_FEE_BEFORE_ROUND after the block.
            double oldFees = 0;
            if (vehicle.getMonths() > 0)
            {

                // Years run to the vehicle's fee computation date rather than to the fleet's
                // effective date used in getNewFees.
                int YearsInService = getYearsSincePurchage(vehicle.getPurchaseDate(), vehicle.getFeeComputationDateAsDate());
                response.set(HandCalcKeys.OLD_VEHICLE_YEARS_SINCE_PURCHASE, YearsInService.ToString());
                logger.Debug("YearsInService = " + YearsInService.ToString());
                int MaximumGrossWeight = weightGroup.getWeight(vehicle.getWeightGroupNumber(), jurisdiction.getJurisdiction());
                response.set(HandCalcKeys.OLD_VEHICLE_MAX_GROSS_WEIGHT, MaximumGrossWeight.ToString());
                logger.Debug("MaximumGrossWeight = " + MaximumGrossWeight.ToString());
                int VehicleUnlaedenWeight = vehicle.getUnladenWeight();
                response.set(HandCalcKeys.OLD_VEHICLE_UNLADEN_WEIGHT, VehicleUnlaedenWeight.ToString());
                logger.Debug("VehicleUnlaedenWeight = " + VehicleUnlaedenWeight.ToString());

                double VehicleUnlaedenWeightFee = 0;
                int fees_effective_months = 0;
                // isPLateTransfer holds only when the supplement type matches COMBINED and the
                // business service matches PLATE_TRANSFER, both compared through
                // equalsIgnoreCaseOr.
                bool isPLateTransfer = StringUtils.equalsIgnoreCaseOr(query.getSupplementType(), SupplementServiceTypes.COMBINED) && StringUtils.equalsIgnoreCaseOr(query.getFeeCalcBusinessService(), ServiceTypes.PLATE_TRANSFER);
                // ADD_WITH_TRANSFER is tested with Equals rather than equalsIgnoreCaseOr. Either
                // case drops one month, so 6 months become 5 and 1 month becomes 0; because this
                // block runs only for a positive month count, the result is never negative. Only
                // the UF and CF lines use the reduced count.
                if (SupplementServiceTypes.ADD_WITH_TRANSFER.Equals(query.getSupplementType()) || isPLateTransfer)
                {
                    fees_effective_months = vehicle.getMonths() - 1;
                }
                else {
                    fees_effective_months = vehicle.getMonths();
                }

                // Same 10000 split as in getNewFees, but the lookup receives
                // fees_effective_months.
                if (MaximumGrossWeight < 10001)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                                                   FeeTypes.UF +
                                                   VehicleTypes.AA +
                                                   getVehicleAxles(vehicle) +
                                                   CarrierTypes.ALL +
                                                   CommadityClasses.A +
                                                   "0" +
                                                   vehicle.getFeeComputationDate() +
                                                   VehicleUnlaedenWeight +
                                                   fees_effective_months +
                                                   true);
                    VehicleUnlaedenWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UF, VehicleTypes.AA, getVehicleAxles(vehicle), CarrierTypes.ALL, CommadityClasses.A, 0,
                    vehicle.getFeeComputationDate(), VehicleUnlaedenWeight, fees_effective_months, true);
                }

                // Unlike getNewFees, the UF fee is written even when its branch is skipped, so
                // OLD_VEHICLE_UNLEADEN_WEIGHT_FEE reads 0 for vehicles above 10000.
                response.set(HandCalcKeys.OLD_VEHICLE_UNLEADEN_WEIGHT_FEE, VehicleUnlaedenWeightFee.ToString()??"");
                logger.Debug("VehicleUnlaedenWeightFee = " + VehicleUnlaedenWeightFee.ToString());

                double VehicleRegistrationFee = 0;
                // PLATE_TRANSFER is excluded here on top of the three services excluded in
                // getNewFees. The same four-way test guards the GF, AF and licence lines below.
                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) &&
                        !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) &&
                        !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) &&
                    !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE_KEY, jurisdiction.getJurisdiction() +
                             FeeTypes.RF +
                             (MaximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA) +
                                                   "0" +
                                                   CarrierTypes.ALL +
                                                   CommadityClasses.A +
                                                   "0" +
                                                   vehicle.getFeeComputationDate() +
                                                   MaximumGrossWeight +
                                                   vehicle.getMonths()+
                                                   false
                             );
                    // Passes false as the final argument, where every other lookup in this class
                    // passes true. Registration months are still capped at 12 from the raw count,
                    // not from fees_effective_months.
                    VehicleRegistrationFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.RF, MaximumGrossWeight > 10000 ? VehicleTypes.TT : VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), MaximumGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), false);

                    response.set(HandCalcKeys.OLD_VEHICLE_REGISTRATION_FEE, VehicleRegistrationFee.ToString()??"");
                    logger.Debug("VehicleRegistrationFee = " + VehicleRegistrationFee.ToString());
                }


                double CVRAMotorVehicleFee = 0;
                double CTIPMotorVehicleFee = 0;
                double CVRAMotorVehicleWeightFee = 0;
                if (MaximumGrossWeight > 10000)
                {
                    response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE_KEY, jurisdiction.getJurisdiction() +
                                                                       FeeTypes.CF +
                                                                       VehicleTypes.AA +
                                                                       "0" +
                                                                       CarrierTypes.ALL +
                                                                       CommadityClasses.A +
                                                                       "0" +
                                                                       vehicle.getFeeComputationDate() +
                                                                       MaximumGrossWeight +
                                                                       fees_effective_months +
                                                                       true);
                    // A zero effective month count, as from a one-month transfer, skips the lookup
                    // and gives 0; the key above is still recorded.
                    if (fees_effective_months == 0)
                        CVRAMotorVehicleWeightFee = 0;
                    else
                        CVRAMotorVehicleWeightFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.CF, VehicleTypes.AA, 0,
                    CarrierTypes.ALL, CommadityClasses.A, 0,
                        vehicle.getFeeComputationDate(), MaximumGrossWeight, fees_effective_months, true);
                    response.set(HandCalcKeys.OLD_VEHICLE_CVRA_WEIGHT_FEE, CVRAMotorVehicleWeightFee.ToString()??"");
                    logger.Debug("CVRAMotorVehicleWeightFee = " + CVRAMotorVehicleWeightFee.ToString());

                    if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) &&
                            !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) &&
                        !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) &&
                            !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE_KEY, jurisdiction.getJurisdiction() +
                                  FeeTypes.GF +
                                  VehicleTypes.AA +
                                  "0" +
                                  CarrierTypes.ALL +
                                  CommadityClasses.A +
                                  "0" +
                                  vehicle.getFeeComputationDate() +
                                  "0" +
                                  vehicle.getMonths() +
                                  true);
                        // GF and AF use the raw month count capped at 12, not
                        // fees_effective_months, so the transfer month reduction does not reach
                        // them.
                        CVRAMotorVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.GF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), 0, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                        response.set(HandCalcKeys.OLD_VEHICLE_CVRA_FEE, CVRAMotorVehicleFee.ToString()??"");
                        logger.Debug("CVRAMotorVehicleFee = " + CVRAMotorVehicleFee.ToString());
                        // The same three tests as in getNewFees must pass before the AF line is
                        // charged.
                        if (!VehicleTypes.BS.Equals(vehicle.getVehicleType()))
                        {
                            if (!StringUtils.equalsIgnoreCaseOr(vehicle.MainFrameBodyStyle, TnRVehicleTypes.TOW, TnRVehicleTypes.PICK))
                            {
                                if (!vehicle.IsWrecker)
                                {
                                    response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE_KEY, jurisdiction.getJurisdiction() +
                                                  FeeTypes.AF +
                                                  VehicleTypes.AA +
                                                  "0" +
                                                  CarrierTypes.ALL +
                                                  CommadityClasses.A +
                                                  "0" +
                                                  vehicle.getFeeComputationDate() +
                                                  MaximumGrossWeight +
                                                  vehicle.getMonths() +
                                                  true);
                                    CTIPMotorVehicleFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.AF, VehicleTypes.AA, 0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                        vehicle.getFeeComputationDate(), MaximumGrossWeight, vehicle.getMonths() >= 12 ? 12 : vehicle.getMonths(), true);
                                    response.set(HandCalcKeys.OLD_VEHICLE_CTIP_FEE, CTIPMotorVehicleFee.ToString()??"");
                                    logger.Debug("CTIPMotorVehicleFee = " + CTIPMotorVehicleFee.ToString());
                                }
                            }
                        }
                    }
                }

                double VehicleLicenceFee = 0;

                // The licence credit uses the four-way exclusion and the same steps as getNewFees:
                // rate times rounded price, round, then prorate by the raw month count and round
                // again.
                if (!ServiceTypes.AMEND_VEHICLE.Equals(query.getFeeCalcBusinessService()) && !ServiceTypes.PLATE_TRANSFER.Equals(query.getFeeCalcBusinessService()) &&
                    !ServiceTypes.CHANGE_CARRIER_TYPE.Equals(query.getFeeCalcBusinessService()) &&
                    !ServiceTypes.WEIGHT_CHANGE.Equals(query.getFeeCalcBusinessService()))
                {

                    if (MaximumGrossWeight < 10001)
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() +
                                                          FeeTypes.UR +
                                                          VehicleTypes.AA +
                                                          "0" +
                                                          CarrierTypes.ALL +
                                                          CommadityClasses.A +
                                                          "0" +
                                                          vehicle.getFeeComputationDate() +
                                                          YearsInService +
                                                          "12" +
                                                          true);
                        VehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.UR, VehicleTypes.AA,
                            0, CarrierTypes.ALL, CommadityClasses.A, 0,
                                vehicle.getFeeComputationDate(), YearsInService, 12, true);
                        logger.Debug("VehicleLicenceFee from database = " + VehicleLicenceFee.ToString());
                    }
                    else
                    {
                        response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_KEY, jurisdiction.getJurisdiction() +
                                                               FeeTypes.TR +
                                                               VehicleTypes.AA +
                                                               "0" +
                                                               CarrierTypes.ALL +
                                                               CommadityClasses.A +
                                                               "0" +
                                                               vehicle.getFeeComputationDate() +
                                                               YearsInService +
                                                               "12" +
                                                               true);
                        VehicleLicenceFee = getFeeRate(jurisdiction.getJurisdiction(), FeeTypes.TR, VehicleTypes.AA, 0,
                            CarrierTypes.ALL, CommadityClasses.A, 0,
                            vehicle.getFeeComputationDate(), YearsInService, 12, true);
                        logger.Debug("VehicleLicenceFee from database = " + VehicleLicenceFee.ToString());
                    }
                    // As in getNewFees, the price is stored both before and after rounding so the
                    // formula entries below can be checked against it.
                    double VehiclePurchasePrice = vehicle.getPurchasePrice();
                    response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_BEFORE_ROUND, VehiclePurchasePrice.ToString()??"");
                    logger.Debug("Vehicle Purchase price = " + VehiclePurchasePrice.ToString());
                    VehiclePurchasePrice = getRoundedPurchasePrice(VehiclePurchasePrice);
                    response.set(HandCalcKeys.OLD_VEHICLE_PURCHASE_PRICE_AFTER_ROUND, VehiclePurchasePrice.ToString()??"");
                    logger.Debug("Rounded Vehicle Purchase price = " + VehiclePurchasePrice.ToString());
                    VehicleLicenceFee = VehicleLicenceFee / 10000;
                    logger.Debug("VehicleLicenceFee = " + VehicleLicenceFee.ToString() + " * " + VehiclePurchasePrice.ToString());
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, VehicleLicenceFee.ToString() + " * " + VehiclePurchasePrice.ToString());
                    VehicleLicenceFee *= VehiclePurchasePrice;

                    VehicleLicenceFee = roundFee(VehicleLicenceFee);
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, VehicleLicenceFee.ToString()??"");
                    // The fee and formula keys are set a second time here with the prorated
                    // values, matching the pattern in getNewFees.
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE_FORMULA, VehicleLicenceFee.ToString() + " * " + vehicle.getMonths() + " / " + 12);
                    VehicleLicenceFee = VehicleLicenceFee * vehicle.getMonths() / 12;
                    VehicleLicenceFee = roundFee(VehicleLicenceFee);
                    response.set(HandCalcKeys.OLD_VEHICLE_LICENCE_FEE, VehicleLicenceFee.ToString()??"");
                    logger.Debug("VehicleLicenceFee = " + VehicleLicenceFee.ToString());
                }
                // Uses the old percent travel; as in getNewFees, it is only stored, not summed.
                double percentageTravel = jurisdiction.getPercentTravelOld();
                percentageTravel = roundPercentageTravel(percentageTravel);
                response.set(HandCalcKeys.OLD_VEHICLE_PERCENT_TRAVEL, percentageTravel.ToString()??"");


                // CREDIT_FEE_COMPUTE lists the six lines in the same display order as
                // NEW_FEE_COMPUTE.
                response.set(HandCalcKeys.CREDIT_FEE_COMPUTE, VehicleUnlaedenWeightFee + "+" + VehicleRegistrationFee + "+" + CVRAMotorVehicleWeightFee + "+" +
                        CVRAMotorVehicleFee + "+" + CTIPMotorVehicleFee + "+" + VehicleLicenceFee);
                logger.Debug("newFees = (" + VehicleUnlaedenWeightFee + "+" + CVRAMotorVehicleWeightFee + "+" + VehicleRegistrationFee + "+"
                        + VehicleLicenceFee + "+" + CTIPMotorVehicleFee + "+" + CVRAMotorVehicleFee + ")");

                // Unrounded sum of the six credit lines; lines skipped by weight, service or
                // vehicle tests add 0.
                oldFees = VehicleUnlaedenWeightFee + CVRAMotorVehicleWeightFee + VehicleRegistrationFee + VehicleLicenceFee + CTIPMotorVehicleFee + CVRAMotorVehicleFee;
            }
            response.set(HandCalcKeys.CREDIT_FEE_BEFORE_ROUND, oldFees.ToString()??"");
            logger.Debug("creditFees = " + oldFees);
            logger.Debug("VehicleFeeResponse = " + response);
            logger.Debug("EXIT");
        }
    }
}
